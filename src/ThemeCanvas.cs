using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Theme carousel. number is the selected theme index, and the whole strip slides so that index
/// sits at changedPos.
/// </summary>
public class ThemeCanvas : MonoBehaviour {
    public Transform[] themes;
    public Button leftButton, rightButton;
    public Transform themeParent;
	public int numberOfThemes, number;
    Vector3 changedPos;
    public Vector3 changeInValue = new Vector3(639, 0, 0);
    public Text totalStars;
    Fading fading;
	bool spinStore, store, back; float timer;
    new AudioSource audio;
    public Vector3 changedScale = new Vector3(0.5f, 0.5f, 0.5f);
    public Sprite unlockedSprite;

	void Start () {
        audio = GetComponent<AudioSource>();
        // A missing key reads as 0, so a first run starts on the first theme.
        number = PlayerPrefs.GetInt("ThemeSelectionNumber");
        totalStars.text = PlayerPrefs.GetInt("TotalStars").ToString();
        // Captured once as the rest position for theme 0. Every other theme's target is an offset
        // from it.
        changedPos = themeParent.transform.position;
        fading = GetComponent<Fading>();

        CheckThemeUnlock();

        // Volume 1 mutes by disabling the camera's AudioListener and 0 unmutes it. Any other value
        // leaves the listener as it is.
        if (PlayerPrefs.GetInt("Volume") == 1) Camera.main.GetComponent<AudioListener>().enabled = false;
        else if (PlayerPrefs.GetInt("Volume") == 0) Camera.main.GetComponent<AudioListener>().enabled = true;
    }

    void Update() {

        CheckPos();

        // Each frame the selected theme closes 20% of the gap to scale 1 and the others ease
        // toward changedScale. From 0.5 the first step gives 0.6. The rate depends on frame rate.
        for (int i = 0; i <= themes.Length - 1; i++) {
            if (i != number) themes[i].localScale = Vector3.Lerp(themes[i].localScale, changedScale, 0.2f);
            else themes[i].localScale = Vector3.Lerp(themes[i].localScale, new Vector3(1, 1, 1), 0.2f);
        }

#if UNITY_EDITOR
        if (Input.GetKey(KeyCode.A)) PlayerPrefs.DeleteAll();
#endif



        // A click only sets a flag. The fade is requested every frame and the scene loads after
        // 0.8 s of accumulated time.
        if (spinStore || store || back) {
            fading.BeginFade(1);
            timer += Time.deltaTime;
            if (timer >= 0.8f) {
                if (spinStore) {
                    SceneManager.LoadScene("SpinWheel");
                    spinStore = false;
                }
                if (store) {
                    SceneManager.LoadScene("Store");
                    store = false;
                }
				if (back){
					SceneManager.LoadScene("MainMenu");
					back = false;
				}
                timer = 0;
            }
        }

        if (Input.GetKey(KeyCode.A)) PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 10);
#if UNITY_EDITOR
        if (Input.GetKey(KeyCode.S)) PlayerPrefs.SetInt("TotalStars", 0);
        if (Input.GetKey(KeyCode.D)) PlayerPrefs.DeleteAll();
#endif
    }

    /// <summary>
    /// The scene name comes from the caller and must be in the build's scene list for LoadScene to
    /// find it.
    /// </summary>
    public void ThemeSelection(string respectiveLevelSelection) {
        SceneManager.LoadScene(respectiveLevelSelection);
        audio.Play();
    }

    public void LeftButton() {
        // Stops at the first theme with no wraparound.
        if (number != 0) {
			number--; audio.Play();
            Debug.Log("Left");
        }
    }

    public void RightButton() {
        // The upper bound comes from numberOfThemes, not themes.Length, so the two must agree.
        if (number != numberOfThemes - 1) {
            number++; audio.Play();
            Debug.Log("Right");
        }
    }

    /// <summary>
    /// The target is changedPos minus number times changeInValue. With 639, theme 3 sits at
    /// changedPos minus (1917, 0, 0). Only indices 0 to 9 have a target, and any other number
    /// leaves the strip where it is.
    /// </summary>
    void CheckPos() {
        if (number == 0) themeParent.position = Vector3.Lerp(themeParent.position, changedPos, 0.2f);
        if (number == 1) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - changeInValue, 0.2f);
        if (number == 2) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (2 * changeInValue), 0.2f);
        if (number == 3) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (3 * changeInValue), 0.2f);
        if (number == 4) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (4 * changeInValue), 0.2f);
        if (number == 5) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (5 * changeInValue), 0.2f);
        if (number == 6) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (6 * changeInValue), 0.2f);
        if (number == 7) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (7 * changeInValue), 0.2f);
        if (number == 8) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (8 * changeInValue), 0.2f);
        if (number == 9) themeParent.position = Vector3.Lerp(themeParent.position, changedPos - (9 * changeInValue), 0.2f);
    }

    //OnClicks
    public void SpinStore() {
        spinStore = true; 	audio.Play();
    }
	public void Store(){
		store = true;		audio.Play();
	}
    public void OnBack(){
        back = true;        audio.Play();
    }
    /// <summary>
    /// Star thresholds are 30, 65, 95, 135, 165 and 200 for themes[1] to themes[6], and themes[0]
    /// is not touched. Each unlock is saved, so a theme stays unlocked if TotalStars later falls.
    /// </summary>
    void CheckThemeUnlock() {
        if (PlayerPrefs.GetInt("TotalStars") >= 30 || PlayerPrefs.GetInt("Theme2Unlocked") == 1) {
            // This relies on a fixed child layout: child 0 holds a Text, and child 1's own or
            // first child Text is shown while its third child's Text is hidden.
            themes[1].GetComponent<Image>().sprite = unlockedSprite;
            themes[1].GetChild(0).GetComponent<Text>().enabled = true;
            themes[1].GetChild(1).GetComponentInChildren<Text>().enabled = true;
            themes[1].GetChild(1).GetChild(2).GetComponent<Text>().enabled = false;
            themes[1].GetComponent<Button>().interactable = true;
            PlayerPrefs.SetInt("Theme2Unlocked", 1);
        }
        if (PlayerPrefs.GetInt("TotalStars") >= 65 || PlayerPrefs.GetInt("Theme3Unlocked") == 1) {
            themes[2].GetComponent<Image>().sprite = unlockedSprite;
            themes[2].GetChild(0).GetComponent<Text>().enabled = true;
            themes[2].GetChild(1).GetComponentInChildren<Text>().enabled = true;
            themes[2].GetChild(1).GetChild(2).GetComponent<Text>().enabled = false;
            themes[2].GetComponent<Button>().interactable = true;
            PlayerPrefs.SetInt("Theme3Unlocked", 1);
        }
        if (PlayerPrefs.GetInt("TotalStars") >= 95 || PlayerPrefs.GetInt("Theme4Unlocked") == 1) {
            themes[3].GetComponent<Image>().sprite = unlockedSprite;
            themes[3].GetChild(0).GetComponent<Text>().enabled = true;
            themes[3].GetChild(1).GetComponentInChildren<Text>().enabled = true;
            themes[3].GetChild(1).GetChild(2).GetComponent<Text>().enabled = false;
            themes[3].GetComponent<Button>().interactable = true;
            PlayerPrefs.SetInt("Theme4Unlocked", 1);
        }
        if (PlayerPrefs.GetInt("TotalStars") >= 135 || PlayerPrefs.GetInt("Theme5Unlocked") == 1) {
            themes[4].GetComponent<Image>().sprite = unlockedSprite;
            themes[4].GetChild(0).GetComponent<Text>().enabled = true;
            themes[4].GetChild(1).GetComponentInChildren<Text>().enabled = true;
            themes[4].GetChild(1).GetChild(2).GetComponent<Text>().enabled = false;
            themes[4].GetComponent<Button>().interactable = true;
            PlayerPrefs.SetInt("Theme5Unlocked", 1);
        }
        if (PlayerPrefs.GetInt("TotalStars") >= 165 || PlayerPrefs.GetInt("Theme6Unlocked") == 1) {
            themes[5].GetComponent<Image>().sprite = unlockedSprite;
            themes[5].GetChild(0).GetComponent<Text>().enabled = true;
            themes[5].GetChild(1).GetComponentInChildren<Text>().enabled = true;
            themes[5].GetChild(1).GetChild(2).GetComponent<Text>().enabled = false;
            themes[5].GetComponent<Button>().interactable = true;
            PlayerPrefs.SetInt("Theme6Unlocked", 1);
        }
        if (PlayerPrefs.GetInt("TotalStars") >= 200 || PlayerPrefs.GetInt("Theme7Unlocked") == 1) {
            themes[6].GetComponent<Image>().sprite = unlockedSprite;
            themes[6].GetChild(0).GetComponent<Text>().enabled = true;
            themes[6].GetChild(1).GetComponentInChildren<Text>().enabled = true;
            themes[6].GetChild(1).GetChild(2).GetComponent<Text>().enabled = false;
            themes[6].GetComponent<Button>().interactable = true;
            PlayerPrefs.SetInt("Theme7Unlocked", 1);
        }
    }
}

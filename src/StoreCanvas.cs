/*
 * Store screen that shows the saved star total each frame and fades back to the main menu after
 * OnBack, using the same 0.8 second wait as the settings screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoreCanvas : MonoBehaviour
{
    public Text numberOfStars;
    bool back;
    public Fading fading;
    float timer;

    private void Start()
    {
        // The Fading on this object replaces any value set in the inspector.
        fading = GetComponent<Fading>();
    }

    public void BuyStars()
    {

    }

    public void BuyTicket()
    {

    }

    public void OnBack()
    {
        back = true;
    }

    // Update is called once per frame
    void Update()
    {
        FadingOut();
        // Read every frame, so a change shows at once.
        numberOfStars.text = PlayerPrefs.GetInt("TotalStars").ToString();

        // Each right mouse button press adds one star to the saved total.
        if(Input.GetMouseButtonDown(1))
        {
            PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 1);
        }
    }

    void FadingOut()
    {
        if (back)
        {
            // BeginFade is called on every frame of the wait; MainMenu loads after 0.8 seconds and
            // the state resets.
            fading.BeginFade(1);
            timer += Time.deltaTime;

            if (timer >= 0.8f)
            {
                SceneManager.LoadScene("MainMenu");
                back = false;
                timer = 0;
            }
        }
    }
}

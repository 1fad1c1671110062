using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Level and theme navigation with the same 0.8 second fade-then-load delay as ButtonCanvas.
/// </summary>
public class LevelSelectionCanvas : MonoBehaviour {

	//For switching scene/level through levelUnlock script
	string levelNumberName;
	private bool loadLevel;

	//BackToThemeSelection
	private bool goBack;
	

	private float timer;
	//for scene fading
	Fading fading;
	public int themeSelectionNumber = 1;
	AudioSource aS;

	// Use this for initialization
	void Start ()
	{
		
		aS = GetComponent<AudioSource>();
		fading = GetComponent<Fading>();

		// Same Volume mapping as ButtonCanvas: 1 disables the listener.
		if(PlayerPrefs.GetInt("Volume") == 1)
		{
			Camera.main.GetComponent<AudioListener>().enabled = false;
		}
		else if(PlayerPrefs.GetInt("Volume") == 0)
		{
			Camera.main.GetComponent<AudioListener>().enabled = true;
		}
	}

	void Update()
	{
		//Loading Scenes after the fading out of the screen
		if(loadLevel || goBack)
		{
			fading.BeginFade(1);
			timer += Time.deltaTime;
			if(timer >= 0.8f)
			{
				if(loadLevel)
				{
					SceneManager.LoadScene(levelNumberName);
					loadLevel = false;
					timer = 0;
				}
				else if(goBack)
				{
					SceneManager.LoadScene("ThemeSelection");
					goBack = false;
					timer = 0;
				}
			}
		}


		//cheats for removing everything
#if UNITY_EDITOR
		if(Input.GetKey(KeyCode.D))
		{
			PlayerPrefs.DeleteAll();
		}
#endif

	}

	public void LoadLevel(string levelNumber)
	{
		levelNumberName = levelNumber;
		loadLevel = true;
		aS.Play();
	}

	public void BackToThemeSelection()
	{
		// Stores the zero-based index of this theme for the theme selection scene.
		PlayerPrefs.SetInt("ThemeSelectionNumber", themeSelectionNumber-1);
		goBack = true;
		aS.Play();
	}

}

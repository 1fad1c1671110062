/*
 * Runs the main menu. Each button handler raises a flag and plays the click sound, and Update
 * keeps fading out and counting time while any flag is set. Once 0.8 s have passed, it loads the
 * chosen scene. The saved Volume setting decides at start whether the main camera's audio listener
 * hears anything.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenuCanvas : MonoBehaviour
{
    private Fading fading;
    private bool play, store, settings;
    private float timer;
    private AudioSource aS;

    // Start is called before the first frame update
    void Start()
    {
        // Volume 1 mutes by disabling the listener and 0 enables it. A missing key reads as 0, and
        // any other value leaves the listener as it is.
        if(PlayerPrefs.GetInt("Volume") == 1)
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }else if(PlayerPrefs.GetInt("Volume") == 0)
        {
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }

        aS = GetComponent<AudioSource>();

        fading = GetComponent<Fading>();
    }

    // Update is called once per frame
    void Update()
    {
        FadingOut();
    }

    // Fading animations from scene to scene
    void FadingOut()
    {
        if (play == true || store == true || settings == true)
        {
            // BeginFade is called on every frame while a flag is set, not just once.
            fading.BeginFade(+1);
            timer += Time.deltaTime;

            if(timer >= 0.8f)
            {
                if(play == true)
                {
                    SceneManager.LoadScene("ThemeSelection");
                    play = false;
                }

                if(store == true)
                {
                    SceneManager.LoadScene("Store");
                    store = false;
                }

                if(settings == true)
                {
                    SceneManager.LoadScene("Settings");
                    settings = false;
                }

                timer = 0;
            }

        }
        
    }

    public void PlayMainMenu()
    {
        play = true;
        aS.Play();
    }

    public void Store()
    {
        store = true;
        aS.Play();
    }

    public void Settings()
    {
        settings = true;
        aS.Play();
    }

    public void Quit()
    {
        Application.Quit();
    }

}

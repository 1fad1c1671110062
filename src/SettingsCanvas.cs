/*
 * Keeps the saved "Volume" flag (1 muted, 0 sound on) in step with a slider animation and the
 * global listener volume, and fades back to the main menu. Start plays the slider trigger that
 * matches the stored flag, Update applies the flag to AudioListener.volume every frame and runs
 * the fade, Mute flips the flag, and Back starts the fade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingsCanvas : MonoBehaviour
{

    bool back;
    Fading fading;
    float timer;

    public Animator slider;
    AudioSource aS;

    // Use this for initialization
    void Start ()
    {
        aS = GetComponent<AudioSource>();
        fading = GetComponent<Fading>();

        // A key that was never saved reads as 0, so a first visit plays "UnMute".
        if(PlayerPrefs.GetInt("Volume") == 1)
        {
            slider.SetTrigger("Mute");
        }

        else if (PlayerPrefs.GetInt("Volume") == 0)
        {
            slider.SetTrigger("UnMute");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Applying the flag every frame lets a change made by Mute take effect on the next frame
        // with no extra call.
        if(PlayerPrefs.GetInt("Volume") == 0)
        {
            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetInt("Volume") == 1)
        {
            AudioListener.volume = 0;
        }

        FadingOut();

    }

    public void Mute()
    {
        // 0 becomes 1 and 1 becomes 0; any other stored value leaves the flag alone, but the click
        // sound still plays.
        if(PlayerPrefs.GetInt("Volume") == 0)
        {
            slider.SetTrigger("Mute");
            PlayerPrefs.SetInt("Volume", 1);
        } 

        else if (PlayerPrefs.GetInt("Volume") == 1)
        {
            slider.SetTrigger("UnMute");
            PlayerPrefs.SetInt("Volume", 0);
        }
        aS.Play();
    }

    public void Back()
    {
        // Only the flag is set here; FadingOut does the fade and the scene load over the following
        // frames.
        back = true;
        aS.Play();
    }

    void FadingOut()
    {
        if (back)
        {
            // BeginFade is called on every frame of the wait; after 0.8 seconds (about 48 frames
            // at 60 fps) MainMenu loads and the state resets.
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

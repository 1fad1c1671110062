using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpinWheelCanvas : MonoBehaviour
{
    public GameObject spinWheel, spinWheelParent;
    SpinWheel spinWheelScript;
    public Result resultScript;
    public Text starText;
    public Text ticketText;
    Fading fading;
    bool themeSelection, store;
    float timer;
    int totalStars;
    public GameObject lightBulb;
    public Button ticketBuy;
    public Animator ticketBuyAnim;
    AudioSource aS;
    public AudioClip onClick;
    public AudioClip ticketBuySound;
    public GameObject helpPanel;

    // Use this for initialization
    void Start ()
    {
        aS = GetComponent<AudioSource>();
        spinWheelScript = spinWheel.GetComponent<SpinWheel>();
        fading = GetComponent<Fading>();

        // A mute flag of 1 disables the camera's listener and 0 enables it. Any other value leaves
        // it as the scene set it.
        if (PlayerPrefs.GetInt("Volume") == 1)
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Volume") == 0)
        {
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }

        // The help panel shows on the first visit only. The flag is set at once, so it stays
        // hidden until PlayerPrefs is cleared.
        if(PlayerPrefs.GetInt("SpinWheelHelp") == 0)
        {
            helpPanel.SetActive(true);
            PlayerPrefs.SetInt("SpinWheelHelp", 1);
        }

    }

    // Update is called once per frame
    void Update ()
    {
        // Either navigation flag starts a 0.8 second fade. After that the matching scene loads and
        // its flag is cleared.
        if(themeSelection == true || store == true)
        {
            fading.BeginFade(1);
            timer += Time.deltaTime;

            if (timer >= 0.8f)
            {
                if (themeSelection)
                {
                    SceneManager.LoadScene("ThemeSelection");
                    themeSelection = false;
                }

                if (store)
                {
                    SceneManager.LoadScene("Store");
                    store = false;
                }

                timer = 0;
            }
        }

        // The labels are read from PlayerPrefs every frame, so purchases and spins show up without
        // a separate refresh.
        starText.text = PlayerPrefs.GetInt("TotalStars").ToString();
        ticketText.text = PlayerPrefs.GetInt("Tickets").ToString();

        // A ticket costs 3 stars. The button is disabled below that, and BuyTicket checks the
        // price again.
        if(PlayerPrefs.GetInt("TotalStars") < 3)
        {
            ticketBuy.interactable = false;
        } else
        {
            ticketBuy.interactable = true;
        }

#if UNITY_EDITOR
        // In the editor, pressing A erases every saved value, including stars, tickets, volume and
        // the help flag.
        if(Input.GetKeyDown(KeyCode.A))
        {
            PlayerPrefs.DeleteAll();
        }
#endif
    }

    /// <summary>
    /// Leaving is allowed only while the wheel is idle.
    /// </summary>
    public void BackSpinTheWheel()
    {
        if (spinWheelScript.stop)
        {
            themeSelection = true;
            aS.clip = onClick;
            aS.Play();
        }
    }

    public void SpinTheWheel()
    {
        // A spin starts only when the wheel is idle and the ticket count is not zero. Each
        // accepted press takes one ticket.
        if (!spinWheelScript.startSpinning && spinWheelScript.stop && PlayerPrefs.GetInt("Tickets") != 0)
        {
            // Result may show an outcome for this spin.
            resultScript.canShowResult = true;
            spinWheelScript.startSpinning = true;
            spinWheelScript.stop = false;
            PlayerPrefs.SetInt("Tickets", PlayerPrefs.GetInt("Tickets") - 1);
            lightBulb.SetActive(false);
            aS.clip = onClick;
            aS.Play();
        }
    }

    public void Store()
    {
        if (spinWheelScript.stop)
        {
            store = true;
            aS.clip = onClick;
            aS.Play();
        }
    }

    public void BuyTicket()
    {
        // For example, 10 stars and 2 tickets become 7 stars and 3 tickets.
        if (PlayerPrefs.GetInt("TotalStars") >= 3)
        {
            ticketBuyAnim.SetTrigger("TicketBought");
            PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars")- 3);
            PlayerPrefs.SetInt("Tickets", PlayerPrefs.GetInt("Tickets") + 1);
            aS.clip = ticketBuySound;
            aS.Play();
        }
    }

    public void CloseHelp()
    {
        helpPanel.SetActive(false);
        aS.clip = onClick;
        aS.Play();
    }
}

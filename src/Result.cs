/*
 * Awards a random prize from a spin wheel. When canShowResult is set and the SpinWheel reports
 * stop, a trigger contact rolls one of seven outcomes, updates TotalStars or Tickets in
 * PlayerPrefs, shows the matching prize object and flags a win or loss. Update plays the flagged
 * sound and hides the prizes on timers that run only while the wheel is stopped.
 */
using UnityEngine;

public class Result : MonoBehaviour
{
    public SpinWheel spinWheel;
    Vector3 startPos;
    /// <summary>
    /// Arms a single roll; OnTriggerStay2D clears it as soon as it rolls.
    /// </summary>
    public bool canShowResult = false;

    public GameObject oneStar;
    public GameObject fiveStars;
    public GameObject eightStars;
    public GameObject ticket;
    public GameObject nothing;
    public GameObject minus2Stars;
    public GameObject minus5Stars;
    public GameObject bulbLight;

    float timer = 0;
    float soundTimer = 0;
    /// <summary>
    /// Set by a roll and consumed by the next sound tick in Update.
    /// </summary>
    bool good = false;
    bool bad = false;

    AudioSource aS;
    public AudioClip winSound;
    public AudioClip loseSound;
    public AudioClip boxOpen;

    /// <summary>
    /// All prize objects and the bulb start hidden.
    /// </summary>
    void Start()
    {
        aS = GetComponent<AudioSource>();
        oneStar.SetActive(false);
        fiveStars.SetActive(false);
        eightStars.SetActive(false);
        ticket.SetActive(false);
        nothing.SetActive(false);
        minus2Stars.SetActive(false);
        minus5Stars.SetActive(false);
        bulbLight.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.D))
        {
            PlayerPrefs.SetInt("Tickets", PlayerPrefs.GetInt("Tickets") + 1);
        }
        // Both timers only count while the wheel is stopped, and they reset to zero whenever it is
        // not.
        if (spinWheel.stop)
        {
            timer += Time.deltaTime;
            soundTimer += Time.deltaTime;
            // After 5.5 seconds the prize objects are hidden again, though the bulb light stays
            // on; the timer restarts, so this repeats every 5.5 seconds while the wheel stays
            // stopped.
            if (timer >= 5.5f)
            {
                oneStar.SetActive(false);

                fiveStars.SetActive(false);
                eightStars.SetActive(false);

                ticket.SetActive(false);
                nothing.SetActive(false);
                minus2Stars.SetActive(false);
                minus5Stars.SetActive(false);
                timer = 0f;
            }
            // Every 0.9 seconds a pending win sound is played, or else a pending loss sound.
            if (soundTimer >= 0.9f)
            {
                if (good)
                {
                    aS.clip = winSound;
                    aS.Play();
                    good = false;
                }
                else if (bad)
                {
                    aS.clip = loseSound;
                    aS.Play();
                    bad = false;
                }
                soundTimer = 0;
            }
        }
        else
        {
            timer = 0;
            soundTimer = 0;
        }

    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (canShowResult && spinWheel.stop)
        {
            bulbLight.SetActive(true);
            canShowResult = false;
            // Random.Range with integers excludes the maximum, so result is 1 to 7, each with a
            // chance of 1 in 7.
            int result = Random.Range(1, 8);
            Debug.Log(result.ToString());
            if (result == 1)
            {
                PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 1);
                oneStar.SetActive(true);
            }
            else if (result == 2)
            {
                PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") - 2);
                minus2Stars.SetActive(true);
            }
            else if (result == 3)
            {
                PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 5);
                fiveStars.SetActive(true);
            }
            else if (result == 4)
            {
                PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") - 5);
                minus5Stars.SetActive(true);
            }
            else if (result == 5)
            {
                PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 8);
                eightStars.SetActive(true);
            }
            else if (result == 6)
            {
                PlayerPrefs.SetInt("Tickets", PlayerPrefs.GetInt("Tickets") + 1);
                ticket.SetActive(true);
            }
            else if (result == 7)
            {
                Debug.Log("Hitnothing");
                nothing.SetActive(true);
            }

            // Star totals never stay negative: with 3 stars, a roll of 4 gives -2, which is saved
            // as 0.
            if (PlayerPrefs.GetInt("TotalStars") < 0)
            {
                PlayerPrefs.SetInt("TotalStars", 0);
            }

            // Outcomes 1, 3, 5 and 6 count as wins; 2, 4 and 7, including the empty result, count
            // as losses.
            if(result == 1 || result == 3 || result == 5 || result == 6)
            {
                good = true;
            }
            else{ bad = true; }
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns the finish time into 0 to 3 stars and keeps only the best result per level, adding
/// improvements to the theme and overall totals.
/// </summary>
public class CollectibleManager : MonoBehaviour {

	//This Statement for UI purpose
	public Text starText;

	//Other Scripts: 
	public GameObject winPanel;
	public ButtonCanvas buttonCanvas;
	int starsCollected;
	
	//stars
	public Animator []stars;
	public GameObject particles;

	//Stars Timer Radio off
	public Image[] radios;
	public Sprite radioOff;

    //Sounds
    AudioSource aS;
    public AudioClip onOneStar;
    public AudioClip onTwoStar;
    public AudioClip onThreeStar;
    public AudioClip onLowStars;

    //Total stars
    public string themeNumberName = "TotalStarsTheme1";
    
	void Start () {
        aS = GetComponent<AudioSource>();
        buttonCanvas = GetComponent<ButtonCanvas>();
	}
	
	// Update is called once per frame
	void Update () {
		StarsGained();
		TextUpdate();

#if UNITY_EDITOR
		if(Input.GetKey(KeyCode.D))
		{
			PlayerPrefs.DeleteAll();
		}
#endif
		
	}

	void TextUpdate()
	{
        if (buttonCanvas.win && buttonCanvas.TimerForStars)
        {
		// Only the improvement is added: a best of 1 and a new result of 3 add 2 to the totals. An
		// equal result adds 0.
		if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "stars") <= starsCollected)
            {
                int starToAddTotal;
                starToAddTotal = starsCollected - PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "stars");

                PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "stars", starsCollected);
                PlayerPrefs.SetInt(themeNumberName, PlayerPrefs.GetInt(themeNumberName) + starToAddTotal);
                PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + starToAddTotal);
            }
		}
        Debug.Log(PlayerPrefs.GetInt(themeNumberName).ToString() + " - TotalThemeStars ");
        Debug.Log(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "stars").ToString() + "- TotalLevelStars");
    }

	void StarsGained()
	{	
		if(buttonCanvas.win == true && buttonCanvas.TimerForStars == true)
		{
			// Finishing within 20 seconds gives 3 stars, within 40 gives 2, and within 60 gives 1.
			// After 60 the count stays 0, which plays the low-stars sound.
			if(buttonCanvas.timeCounterForStars <= 20)
			{
				starsCollected = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "stars") + 3;
				starsCollected = 3;
			}
			else if(buttonCanvas.timeCounterForStars > 20 && buttonCanvas.timeCounterForStars <= 40)
			{
				starsCollected = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "stars") + 2;
				starsCollected = 2;
			}
			else if(buttonCanvas.timeCounterForStars > 40 && buttonCanvas.timeCounterForStars <= 60)
			{
				starsCollected = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "stars") + 1;
				starsCollected = 1;
			}
		}
	
		// Dims the radio icon for each star threshold that has passed.
		if(buttonCanvas.timeCounterForStars > 20)
		{
			radios[0].sprite = radioOff;
		}
		if(buttonCanvas.timeCounterForStars > 40)
		{
			radios[1].sprite = radioOff;
		}
		if(buttonCanvas.timeCounterForStars > 60)
		{
			radios[2].sprite = radioOff;
		}

	}

	public void StarAnimation()
	{	
		// For one star only the middle star animates; for two stars the outer two animate.
		if(starsCollected == 1)
		{
			
			stars[1].SetTrigger("StarWin");
			GameObject star2 = Instantiate(particles, stars[1].transform.position, Quaternion.identity);
			Destroy(star2, 1f);
            aS.clip = onOneStar;
            aS.volume = 0.5f;
            aS.Play();
        }

		if(starsCollected == 2)
		{
			stars[0].SetTrigger("StarWin");
			GameObject star1 = Instantiate(particles, stars[0].transform.position, Quaternion.identity);
			Destroy(star1, 1f);

			stars[2].SetTrigger("StarWin");
			GameObject star3 = Instantiate(particles, stars[2].transform.position, Quaternion.identity);
			Destroy(star3, 1f);
            aS.clip = onTwoStar;
            aS.volume = 0.5f;
            aS.Play();
        }

		if(starsCollected == 3)
		{
			stars[0].SetTrigger("StarWin");
			GameObject star1 = Instantiate(particles, stars[0].transform.position, Quaternion.identity);
			Destroy(star1, 1f);


			stars[1].SetTrigger("StarWin");
			GameObject star2 = Instantiate(particles, stars[1].transform.position, Quaternion.identity);
			Destroy(star2, 1f);

			stars[2].SetTrigger("StarWin");
			GameObject star3 = Instantiate(particles, stars[2].transform.position, Quaternion.identity);
			Destroy(star3, 1f);
            aS.clip = onThreeStar;
            aS.volume = 0.5f;
            aS.Play();
        }

		if(starsCollected == 0)
		{
			aS.clip = onLowStars;
			aS.volume = 0.6f;
			aS.Play();
		}
	}
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

/// <summary>
/// Drives the level screen: win detection, star timer, pause, restart and navigation, each
/// navigation waiting for a fade-out before loading its scene.
/// </summary>
public class ButtonCanvas : MonoBehaviour {

	public bool win;
	public bool TimerForStars = true;

	//Stars:
	public float timeCounterForStars;

	public GameObject pausePanel;
	public GameObject winPanel;
	public GameObject plane;

	//collectibles
	public Text[] levelNumber;

    //SpinStore
    public Button spinStoreButton;
    public Button planePowerUpButton;
    public GameObject spinStoreTicketNo;
    public Text spinStoreTicketNoText;

    //To make panel dark
    public Image[] blackPanels;
    public Color panelsColorToBe;

	private Fading fading;
	private float timer;
	private bool nextLevel;
	private bool restart;
	private bool levelSelection;
	private bool spinStore;

	//Rewards:
	public GameObject lootBoxPanel;
	public LootBox lootBoxScript;

	private int starsForTicket = 15;
	private int starsForLoot = 12;
	private int ticketsForWheel;

	public string respectiveThemeLevelSelection = "LevelSelection1";

	private float winTimer;

	//For scripts disabled on possible win
	public GameObject pauseButton;
	public GameObject restartButton;

	//Help
	public GameObject help1;
	public GameObject help2;
	public GameObject help3;

	public Image timerBar;

	AudioSource aS;
	public AudioClip onClick;
	//For volume UI
	public Sprite mute;
	public Sprite unmute;
	public Button muteButton;

	//Hint
	public GameObject hintObj;

    void OnEnable()
    {
        Analytics.CustomEvent("Level"+SceneManager.GetActiveScene().name);

    }

	void Start () {
		
		aS = GetComponent<AudioSource>();
		// Levels "1", "3" and "4" open frozen behind a help panel; CloseHelp restores timeScale to
		// 1.
		if(SceneManager.GetActiveScene().name == "1")
		{
			Time.timeScale = 0;	
			help1.SetActive(true);
		}
		else if(SceneManager.GetActiveScene().name == "3")
		{
			Time.timeScale = 0;	
			help2.SetActive(true);
			// Level "3" grants the two starting power-ups once, guarded by the InitialPowerUp
			// flag.
			PowerUpInitial();
		}
		else if(SceneManager.GetActiveScene().name == "4")
		{
			Time.timeScale = 0;	
			help3.SetActive(true);
		}
		else{
			Time.timeScale = 1;
		}

		//Volume
		MuteCheck();

		// A hint bought on the previous run is shown once here, then its flag is cleared.
		HintCheck();


		//For UI canvas
		Canvas canvas = GetComponent<Canvas>();
		Camera camera = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();

		canvas.worldCamera = camera;

		for(int i = 0; i <= levelNumber.Length-1 ; i++)
		{
			levelNumber[i].text = SceneManager.GetActiveScene().name;
		}

		pausePanel.SetActive(false);
		winPanel.SetActive(false);

		fading = GameObject.FindGameObjectWithTag("GameController").GetComponent<Fading>();

		//Loot box
		lootBoxScript = lootBoxPanel.GetComponentInChildren<LootBox>();
		lootBoxPanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {


		// GameManager raises win; the panel appears after 1.5 seconds of deltaTime, and
		// ShowWinPanel clears win so this runs once.
		if(win == true)
		{
			if(pausePanel.activeSelf == true)
			{
				pausePanel.SetActive(false);
			}

			//otherwise won't work
			pauseButton.GetComponent<Button>().interactable = false;

			winTimer += Time.deltaTime;

			if(winTimer >= 1.5f)
			{
				ShowWinPanel();
				// timeCounterForStars stopped at the win; clearing TimerForStars ends
				// CollectibleManager's star count.
				TimerForStars = false;
				winTimer = 0;
			}
		}

		if(TimerForStars == true && win == false)
		{
			timeCounterForStars += Time.deltaTime;
			// The bar empties over 60 seconds: after 30 seconds fillAmount has dropped by 0.5.
			timerBar.fillAmount -= (Time.deltaTime/60);

			if(timeCounterForStars > 60)
			{
				timerBar.fillAmount = 0;
			}
		}


		//planePowerUpbutton Disabling check
		if(PlayerPrefs.GetInt("PlanePowerUp") > 0)
		{
			planePowerUpButton.interactable = true;
			planePowerUpButton.GetComponent<Animator>().SetBool("Focus", true);
		}
		else{
			planePowerUpButton.interactable = false;
			planePowerUpButton.GetComponent<Animator>().SetBool("Focus", false);
		}

		planePowerUpButton.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("PlanePowerUp").ToString();

		//cheat
        if (Input.GetKey(KeyCode.Z))
        {
            PlayerPrefs.SetInt("PlanePowerUp", PlayerPrefs.GetInt("PlanePowerUp") + 1);
			
        }
#if UNITY_EDITOR
		if(Input.GetKey(KeyCode.A))
		{
			PlayerPrefs.DeleteAll();
		}
#endif

        //Spin store button Disabling check
		CheckSpinStoreButton();

		CheckingStarsForExtras();

		FadingOut();
	}

	void CheckSpinStoreButton()
	{
		if(PlayerPrefs.GetInt("Tickets") > 0)
		{
			spinStoreButton.interactable = true;

			spinStoreTicketNo.SetActive(true);
            spinStoreTicketNoText.text = PlayerPrefs.GetInt("Tickets").ToString();
            
		}
		else{
			spinStoreButton.interactable = false;
			spinStoreTicketNo.SetActive(false);
		}

		//since it's white
        if (spinStoreButton.interactable == true)
        {
            spinStoreButton.gameObject.GetComponent<Animator>().SetBool("Focus", true);
        }
        else
        {
            spinStoreButton.gameObject.GetComponent<Animator>().SetBool("Focus", false);
        }
	}
    
    /// <summary>
    /// Any navigation flag starts the fade; the scene loads once 0.8 seconds of scaled time have
    /// passed, which is why every navigation handler first sets timeScale to 1.
    /// </summary>
    void FadingOut()
	{
		//Loading Scenes after the fading out of the screen
		if(nextLevel || restart || levelSelection || spinStore)
		{
			fading.BeginFade(1);
			timer += Time.deltaTime;
			if(timer >= 0.8f)
			{
				if(nextLevel)
				{
					SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
					nextLevel = false;
				}
				
				if(restart)
				{
					SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
					restart = false;
				}

				if(levelSelection)
				{
					SceneManager.LoadScene(respectiveThemeLevelSelection);
					levelSelection = false;
				}

				if(spinStore)
				{
					SceneManager.LoadScene("SpinWheel");
					spinStore = false;
				}

				timer = 0;
			}
		}
	}

	void ShowWinPanel()
	{
		winPanel.SetActive(true);

		GetComponent<CollectibleManager>().StarAnimation();

		// LevelUnlock reads "<scene>Complete" to unlock the next level's button.
		PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Complete", 1);

		win = false;
	}

	public void PlanePowerUp()
	{
		if(PlayerPrefs.GetInt("PlanePowerUp") >= 1)
		{
			PlayerPrefs.SetInt("PlanePowerUp", PlayerPrefs.GetInt("PlanePowerUp")-1);
			plane.SetActive(true);
		}
	}

	public void CloseHelp()
	{
		help1.SetActive(false);
		help2.SetActive(false);
		help3.SetActive(false);
		Time.timeScale = 1;
		aS.clip = onClick;
		aS.Play();
	}

	public void NextLevel()
	{
		Time.timeScale = 1;
		nextLevel = true;
		AdMobManager._AdMobInstance.showInterstitial();
		aS.clip = onClick;
		aS.Play();
	}

	public void VideoForPowerUp()
	{
		PlayerPrefs.SetInt("VideoForPlane", 1);

		if(AdMobManager.rewardBasedVideo.IsLoaded())
		{
			AdMobManager._AdMobInstance.showRewardVideo();
		}
		else{
			FindObjectOfType<Rewards>().ShowAd("");
		}
		
		aS.clip = onClick;
		aS.Play();
	}

	public void LevelSelection(string currentThemeLevelSelection)
	{
		Time.timeScale = 1;
		respectiveThemeLevelSelection = currentThemeLevelSelection;
		levelSelection = true;
		aS.clip = onClick;
		aS.Play();
	}

	public void Restart()
	{
		restartButton.GetComponent<Animator>().SetTrigger("Rotate");
		Time.timeScale = 1;

		restart = true;
		
		// An interstitial shows on every third restart: the counter runs 0, 1, 2 and then resets.
		if(PlayerPrefs.GetInt("AdOnRetry") == 2)
		{
			AdMobManager._AdMobInstance.showInterstitial();
			PlayerPrefs.SetInt("AdOnRetry", 0);
		}	
		else{
			PlayerPrefs.SetInt("AdOnRetry", PlayerPrefs.GetInt("AdOnRetry")+1);
		}

		aS.clip = onClick;
		aS.Play();
		
	}

	public void Pause()
	{
		Time.timeScale = 0;
		pauseButton.GetComponent<Animator>().SetTrigger("Rotate");
		pausePanel.SetActive(true);
		aS.clip = onClick;
		aS.Play();
	}	

	public void Resume()
	{
		Time.timeScale = 1;
		pausePanel.SetActive(false);
		aS.clip = onClick;
		aS.Play();
	}

	public void SpinStore()
	{
		Time.timeScale = 1;
		spinStore = true;
		aS.clip = onClick;
		aS.Play();
	}

	/// <summary>
	/// Runs every frame. The thresholds start at 15 stars for a ticket and 12 for a loot box, each
	/// offset by its saved PlayerPrefs value.
	/// </summary>
	void CheckingStarsForExtras()
	{
		int starCheck = PlayerPrefs.GetInt("TotalStarsTheme1")+PlayerPrefs.GetInt("TotalStarsTheme2")
						+PlayerPrefs.GetInt("TotalStarsTheme3")+PlayerPrefs.GetInt("TotalStarsTheme4")
							+PlayerPrefs.GetInt("TotalStarsTheme5")+PlayerPrefs.GetInt("TotalStarsTheme6")
								+PlayerPrefs.GetInt("TotalStarsTheme7")+PlayerPrefs.GetInt("TotalStarsTheme8")
									+PlayerPrefs.GetInt("TotalStarsTheme9");
		
		if(starCheck >= starsForTicket + PlayerPrefs.GetInt("StarsForTicket"))
		{
			// Each award raises the saved offset by the field, so a ticket comes every 15 stars.
			PlayerPrefs.SetInt("StarsForTicket", PlayerPrefs.GetInt("StarsForTicket") + starsForTicket);
			AddTickets(1);
		}

		if(starCheck >= starsForLoot + PlayerPrefs.GetInt("StarsForLoot"))
		{
			lootBoxPanel.SetActive(true);
			PlayerPrefs.SetInt("StarsForLoot", PlayerPrefs.GetInt("StarsForLoot") + starsForLoot);
		}
	}

	public void LootBoxDone()
	{
		if(lootBoxScript.done == true)
		{
			lootBoxPanel.SetActive(false);
			aS.clip = onClick;
			aS.Play();
		}
	}

	public void AddTickets(int value)
	{
		ticketsForWheel = PlayerPrefs.GetInt("Tickets"); 
		ticketsForWheel += value;
		PlayerPrefs.SetInt("Tickets",ticketsForWheel);
	}
	
	public void Store()
	{
		SceneManager.LoadScene("Store");
		aS.clip = onClick;
		aS.Play();
	}

	public void GameOverMainMenu()
	{
		SceneManager.LoadScene("MainMenu");
	}

	//Sound
	public void Mute()
	{
		// Volume 1 means muted and 0 means sound on; MuteCheck applies the same mapping again.
		if(PlayerPrefs.GetInt("Volume") == 1)
		{
	        AudioListener.volume = 0;
			PlayerPrefs.SetInt("Volume", 0);
		}
		else if(PlayerPrefs.GetInt("Volume") == 0)
		{
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("Volume", 1);
		}

		MuteCheck();

		aS.clip = onClick;
		aS.Play();
	}

	void MuteCheck()
	{

		if(PlayerPrefs.GetInt("Volume") == 1)
		{
			AudioListener.volume = 0;
			muteButton.image.sprite = mute; 
		}
		else if(PlayerPrefs.GetInt("Volume") == 0)
		{
			AudioListener.volume = 1;
			muteButton.image.sprite = unmute;
		}

	}

	public void Hint()
	{
		if(PlayerPrefs.GetInt("Hint") == 0)
		{
			PlayerPrefs.SetInt("Hint", 1);
		}
		// Restarts the level so HintCheck shows the hint on the next load.
		restart = true;
		aS.clip = onClick;
		aS.Play();
		AdMobManager._AdMobInstance.showRewardVideo();

	}

	void HintCheck()
	{
		if(PlayerPrefs.GetInt("Hint") == 1)
		{
			hintObj.SetActive(true);
			PlayerPrefs.SetInt("Hint", 0);
		}
	}

	void PowerUpInitial()
	{
		if(PlayerPrefs.GetInt("InitialPowerUp") == 0)
		{
			PlayerPrefs.SetInt("PlanePowerUp", 2);
			PlayerPrefs.SetInt("InitialPowerUp", 1);
		}
	}
}

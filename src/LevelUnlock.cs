/*
 * Sets a level button's lock state and star sprite from PlayerPrefs. Unless unlocked is preset,
 * the button becomes interactable only when "<levelName>Complete" is above zero. StarsCheck reads
 * the star count saved under levelName plus one: with levelName 4 it reads "5stars". Counts 0 to 3
 * pick the matching sprite, and any other value keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlock : MonoBehaviour {

	public int levelName;
	public Sprite lockedSprite;

	public Sprite noStar;
	public Sprite oneStar;
	public Sprite twoStar;
	public Sprite threeStar;

	public bool unlocked;
	// Use this for initialization
	void Start ()
	{
		if(unlocked == false)
		{
			if(PlayerPrefs.GetInt(levelName.ToString()+"Complete") > 0)
			{
				GetComponent<Button>().interactable = true;
				GetComponent<Image>().sprite = noStar;
				GetComponentInChildren<Text>().enabled = true;
			}
			else
			{
				GetComponent<Button>().interactable = false;
				GetComponent<Image>().sprite = lockedSprite;
				GetComponentInChildren<Text>().enabled = false;
			}	
		}

		if(GetComponent<Button>().IsInteractable())
		{	
			StarsCheck();
		}

	}

	void StarsCheck()
	{
		int starGain = PlayerPrefs.GetInt((levelName+1).ToString()+"stars");
		if(starGain == 0)
		{
			GetComponent<Image>().sprite = noStar;
		}

		if(starGain == 1)
		{
			GetComponent<Image>().sprite = oneStar;
		}

		if(starGain == 2)
		{
			GetComponent<Image>().sprite = twoStar;
		}

		if(starGain == 3)
		{
			GetComponent<Image>().sprite = threeStar;
		}
	}
	
}

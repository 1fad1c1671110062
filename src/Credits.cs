/*
 * Toggles the credits display. OnCredits activates the artist and developer animators, swaps the
 * credits object for the radio and plays the show clips. OnRadio swaps the objects back and plays
 * the hide clips, leaving both animators active.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	//Show Credits
	public Animator artist;
	public Animator developer;
	public GameObject radio;
	public GameObject credits;


	// Use this for initialization
	void Start ()
	{
		artist.transform.gameObject.SetActive(false);
		developer.transform.gameObject.SetActive(false);
	}


	public void OnCredits()
	{
		artist.transform.gameObject.SetActive(true);
		developer.transform.gameObject.SetActive(true);
		credits.SetActive(false);
		radio.SetActive(true);
		artist.Play("ArtistShow");
		developer.Play("DevShow");

	}

	public void OnRadio()
	{
		credits.SetActive(true);
		radio.SetActive(false);
		artist.Play("ArtistHide");
		developer.Play("DevHide");
	}
}

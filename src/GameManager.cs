using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

//Make sure that this scripts is attached to an empty gameobject and not the camera 
//as sometimes the script doesn't work fully.
//this script works regardless of every level, you don't to make any changes to it.

public class GameManager : MonoBehaviour {

	public GameObject [] numberOfPlayer;
	
	//For the timerScript
	ButtonCanvas buttonCanvas;
	
	float timer;

	public GameObject fireworks;

	bool checkOnce;

	// Use this for initialization
	void Start () {
			
		numberOfPlayer = GameObject.FindGameObjectsWithTag("Player");
		
		buttonCanvas = GameObject.Find("ButtonCanvas").GetComponent<ButtonCanvas>();
		buttonCanvas.win = false; 
	}

	// Update is called once per frame
	void Update () 
	{
		numberOfPlayer = GameObject.FindGameObjectsWithTag("Player");
		
		//the level is won once at most one player is left
		if(checkOnce == false)
		{
			// Win means at most one Player-tagged object remains. checkOnce limits this to one win
			// and one set of fireworks per load.
			if(numberOfPlayer.Length <= 1)
			{
				buttonCanvas.win = true;
				Instantiate(fireworks);
				checkOnce = true;

			}
			else
			{
				// Until the win, this keeps win false every frame.
				buttonCanvas.win = false;
			}
		}
	}

}

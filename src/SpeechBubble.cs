/*
 * Shows a speech bubble once the left mouse button has been left alone for a while, and hides it
 * and restarts the count whenever the button is pressed or held.
 */
using UnityEngine;

public class SpeechBubble : MonoBehaviour {

    public GameObject speechBubble;
    float timer;
    bool input;

	// Use this for initialization
	void Start () {
        speechBubble.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

	    if(Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
        {
            input = true;
        }
        else
        {
            input = false;
        }

        if (!input)
        {
            timer += Time.deltaTime;

            // The limit is drawn anew each frame as a whole number from 20 to 29, so the bubble
            // appears somewhere in that span and surely once the timer reaches 29 seconds.
            if (timer >= Random.Range(20, 30))
            {
                speechBubble.SetActive(true);
                timer = 0;
            }
        }
        else 
        {
            timer = 0;
            speechBubble.SetActive(false);
        }

	}
}

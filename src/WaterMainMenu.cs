/*
 * Scrolls the object sideways at scrollSpeed units per second, rightward unless reverse is set,
 * and snaps it back to startPosition once it passes snapAfter.x.
 */
using UnityEngine;

public class WaterMainMenu : MonoBehaviour {

    public float scrollSpeed;
    public Vector3 startPosition;
    Transform newPos;
    public Vector3 snapAfter;
    public bool reverse;


	// Use this for initialization
	void Start () {
        // Only y is taken from the scene, so startPosition's x and z come from the inspector.
        startPosition.y = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () {

        if (reverse == false)
        {
            // The test runs before the move, so the object can overshoot by one frame's step.
            if (transform.localPosition.x > snapAfter.x)
            {
                transform.localPosition = startPosition;
                Debug.Log("BacktoStart");
            }
            transform.localPosition += Vector3.right * scrollSpeed * Time.deltaTime;
        }
        else
        {
            if (transform.localPosition.x < snapAfter.x)
            {
                transform.localPosition = startPosition;
                Debug.Log("BacktoStart");
            }
			transform.localPosition -= Vector3.right * scrollSpeed * Time.deltaTime;
        }
	}
}

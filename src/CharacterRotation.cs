using UnityEngine;

/// <summary>
/// Spins the character 50 degrees every frame while it is moving, so the speed depends on frame
/// rate; it resets to upright when the character stops.
/// </summary>
public class CharacterRotation : MonoBehaviour 
{

	PlayerController playerController;
	Rigidbody2D rb;
	// Use this for initialization
	void Start ()
	{
		playerController = GetComponent<PlayerController>();
	}

	// Update is called once per frame
	void Update () 
	{
		if(playerController.moving == true)
		{
			transform.rotation *= Quaternion.Euler(0,0,50);
		}
		else
		{
			transform.rotation = Quaternion.identity;
		}
    }
}

/*
 * Spawns a short-lived puff effect where a moving player touches this trigger, placed and rotated
 * by whichever side flag is set. The effect is destroyed after one second.
 */
using UnityEngine;

// Used for player outpuffs at collision
public class OutPuff : MonoBehaviour
{
    public GameObject outPuff;
    /// <summary>
    /// Only the first true flag in the order right, left, up, down is used; with none set, nothing
    /// spawns.
    /// </summary>
    public bool right, left, up, down;

    private Vector3 rotateRight = new Vector3(0, 0, 90);
    private Vector3 rotateleft = new Vector3(0, 0, -90);
    private Vector3 rotateUp = new Vector3(0, 0, 180);

    /// <summary>
    /// Distance between the player's position and the spawned puff along the chosen axis. For
    /// example, with offset 0.5 and a player at (3, 0), right places it at (2.5, 0).
    /// </summary>
    public float offset;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.CompareTag("Player"))
        {
            PlayerController playerScript = other.transform.GetComponent<PlayerController>();

            // Touches while the player stands still spawn nothing.
            if (playerScript.moving == true)
            {
                Debug.Log("Touched");

                if (right == true)
                {
                    Debug.Log("OutPuff");

                    GameObject OutPuffParticles = Instantiate(outPuff, other.transform.position - (Vector3.right * offset), Quaternion.Euler(rotateRight));
                    Destroy(OutPuffParticles, 1);
                }
                else if (left == true)
                {
                    Debug.Log("OutPuff");

                    GameObject OutPuffParticles = Instantiate(outPuff, other.transform.position + (Vector3.right * offset), Quaternion.Euler(rotateleft));
                    Destroy(OutPuffParticles, 1);
                }
                else if (up == true)
                {
                    Debug.Log("OutPuff");

                    GameObject OutPuffParticles = Instantiate(outPuff, other.transform.position - (Vector3.up * offset), Quaternion.Euler(rotateUp));
                    Destroy(OutPuffParticles, 1);
                }
                else if (down == true)
                {
                    Debug.Log("OutPuff");

                    // Down uses no rotation, while right, left and up turn the effect by 90, -90
                    // and 180 degrees about z.
                    GameObject OutPuffParticles = Instantiate(outPuff, other.transform.position + (Vector3.up * offset), Quaternion.identity);
                    Destroy(OutPuffParticles, 1);
                }
            }
        }
    }

}

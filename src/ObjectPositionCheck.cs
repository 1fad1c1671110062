/*
 * Decides on each physics step whether the PlayerController on the same object may move right,
 * left, up or down. It raycasts from its position and writes the four free flags on that
 * controller, and only runs while the controller reports it is not moving. CheckRaycasting first
 * sets every flag from rays limited to playerLayerMask. CheckRaycastingForTeleport then casts
 * unmasked rays and can only clear flags, so its blocks win. Horizontal rays reach 20 units and
 * vertical rays 50.
 */
using UnityEngine;

public class ObjectPositionCheck : MonoBehaviour
{
    private PlayerController playerController;

    // Layermask to make raycast only collide with certain gameobjects (player and objects)
    public LayerMask playerLayerMask;

    /// <summary>
    /// nothingIsMoving gates the near-hit delay in CheckRaycasting and holds the value read in
    /// Start.
    /// </summary>
    private bool nothingIsMoving, moving;
    /// <summary>
    /// timer is shared by all four directions in CheckRaycasting, so near hits in several
    /// directions add to the same count.
    /// </summary>
    private float timer, timer2;

    // Start is called before the first frame update
    void Start()
    {
        playerController = GetComponent<PlayerController>();
        nothingIsMoving = playerController.nothingIsMoving;
        moving = playerController.moving;
    }

    void FixedUpdate()
    {
        // Checks are skipped during a move, so the free flags keep the values from the last step
        // before the move began.
        if (!playerController.moving)
        {
            CheckRaycasting();
            CheckRaycastingForTeleport();
        }
    }

    //Checks raycasting in all positions
    void CheckRaycasting()
    {
        //Right
        RaycastHit2D FreeRight = Physics2D.Raycast(transform.position, Vector3.right, 20f, playerLayerMask);

        // No masked hit within 20 units leaves the way right open. Otherwise the branches below
        // decide by distance, then tag, then what lies beyond the hit object.
        if (FreeRight.collider != null)
        {
            // A hit closer than 1.75 units only blocks after 0.8 s of near hits have been counted.
            // In FixedUpdate Time.deltaTime is the fixed step, so at 0.02 s that takes 40 steps.
            // Until then freeRight keeps its earlier value.
            if (FreeRight.distance < 1.75f && nothingIsMoving)
            {
                timer += Time.deltaTime;

                if (timer >= 0.8f)
                {
                    playerController.freeRight = false;
                    timer = 0;
                }
            }
            else if (FreeRight.collider.CompareTag("Bounce") || FreeRight.collider.CompareTag("Teleport"))
            {
                // Bounce and Teleport objects never block in this pass; teleports are judged by
                // their entry flags in CheckRaycastingForTeleport.
                playerController.freeRight = true;
            }
            else
            {
                // A second ray runs from the hit object's position in the same direction. Anything
                // further along blocks, and an empty line beyond it leaves the direction free.
                RaycastHit2D freeRight2 = Physics2D.Raycast(FreeRight.collider.transform.position, Vector3.right, 20f, playerLayerMask);

                if (freeRight2.collider != null)
                {
                    playerController.freeRight = false;
                }
                else if (freeRight2.collider == null)
                {
                    playerController.freeRight = true;
                }
            }
        }
        else
        {
            playerController.freeRight = true;
        }

        //Left
        RaycastHit2D FreeLeft = Physics2D.Raycast(transform.position, -Vector2.right, 20f, playerLayerMask);

        if (FreeLeft.collider != null)
        {
            // Same rules as the right case, mirrored to the left.
            if (FreeLeft.distance < 1.75f && nothingIsMoving)
            {
                timer += Time.deltaTime;

                if (timer >= 0.8f)
                {
                    playerController.freeLeft = false;
                    timer = 0;
                }
            }
            else if (FreeLeft.collider.CompareTag("Bounce") || FreeLeft.collider.CompareTag("Teleport"))
            {
                playerController.freeLeft = true;
            }
            else
            {
                RaycastHit2D freeLeft2 = Physics2D.Raycast(FreeLeft.collider.transform.position, -Vector2.right, 20f, playerLayerMask);

                if (freeLeft2.collider != null)
                {
                    playerController.freeLeft = false;
                }
                else if (freeLeft2.collider == null)
                {
                    playerController.freeLeft = true;
                }
            }
        }
        else
        {
            playerController.freeLeft = true;
        }

        //Up
        RaycastHit2D FreeUpward = Physics2D.Raycast(transform.position, Vector2.up, 50f, playerLayerMask);

        if (FreeUpward.collider != null)
        {
            // Vertical checks use a 1.15-unit near distance and a 50-unit reach, in place of 1.75
            // and 20.
            if (FreeUpward.distance < 1.15f && nothingIsMoving)
            {
                timer += Time.deltaTime;

                if (timer >= 0.8f)
                {
                    playerController.freeUp = false;
                    timer = 0;
                }
            }
            else if (FreeUpward.collider.CompareTag("Bounce") || FreeUpward.collider.CompareTag("Teleport"))
            {
                playerController.freeUp = true;
            }
            else
            {
                RaycastHit2D freeUpward2 = Physics2D.Raycast(FreeUpward.collider.transform.position, Vector2.up, 50f, playerLayerMask);

                if (freeUpward2.collider != null)
                {
                    playerController.freeUp = false;
                }
                else if (freeUpward2.collider == null)
                {
                    playerController.freeUp = true;
                }
            }
        }
        else
        {
            playerController.freeUp = true;
        }

        //Down
        RaycastHit2D FreeDown = Physics2D.Raycast(transform.position, -Vector2.up, 50f, playerLayerMask);

        if (FreeDown.collider != null)
        {
            // Mirror of the upward check, pointing down.
            if (FreeDown.distance < 1.15f && nothingIsMoving)
            {
                timer += Time.deltaTime;

                if (timer >= 0.8f)
                {
                    playerController.freeDown = false;
                    timer = 0;
                }
            }
            else if (FreeDown.collider.CompareTag("Bounce") || FreeDown.collider.CompareTag("Teleport"))
            {
                playerController.freeDown = true;
            }
            else
            {
                RaycastHit2D FreeDown2 = Physics2D.Raycast(FreeDown.collider.transform.position, -Vector2.up, 50f, playerLayerMask);

                if (FreeDown2.collider != null)
                {
                    playerController.freeDown = false;
                }
                else if (FreeDown2.collider == null)
                {
                    playerController.freeDown = true;
                }
            }
        }
        else
        {
            playerController.freeDown = true;
        }

    }

    //Checks raycasting if there is a teleport and adjust for the entry point
    void CheckRaycastingForTeleport()
    {
        //Right
        RaycastHit2D freeRight = Physics2D.Raycast(transform.position, Vector3.right, 20f);

        // This ray has no layer mask, so it reports the nearest collider on the default raycast
        // layers; only a Teleport there can block.
        if (freeRight.collider != null)
        {
            if (freeRight.collider.CompareTag("Teleport"))
            {
                // The Teleport-tagged collider is expected to carry a Teleport component.
                // entryRight false clears freeRight even when CheckRaycasting had set it.
                Teleport teleportScript = freeRight.collider.GetComponent<Teleport>();

                if (teleportScript.entryRight == false)
                {
                    playerController.freeRight = false;
                }
            }
        }

        //Left
        RaycastHit2D freeLeft = Physics2D.Raycast(transform.position, -Vector3.right, 20f);

        // Left, up and down repeat the same test with their own entry flags, and up and down reach
        // 50 units.
        if (freeLeft.collider != null)
        {
            if (freeLeft.collider.CompareTag("Teleport"))
            {
                Teleport teleportScript = freeLeft.collider.GetComponent<Teleport>();

                if (teleportScript.entryLeft == false)
                {
                    playerController.freeLeft = false;
                }
            }
        }

        //Up
        RaycastHit2D freeUp = Physics2D.Raycast(transform.position, Vector3.up, 50f);

        if (freeUp.collider != null)
        {
            if (freeUp.collider.CompareTag("Teleport"))
            {
                Teleport teleportScript = freeUp.collider.GetComponent<Teleport>();

                if (teleportScript.entryUp == false)
                {
                    playerController.freeUp = false;
                }
            }
        }

        //Down
        RaycastHit2D freeDown = Physics2D.Raycast(transform.position, -Vector3.up, 50f);

        if (freeDown.collider != null)
        {
            if (freeDown.collider.CompareTag("Teleport"))
            {
                Debug.Log("Test1");
                Teleport teleportScript = freeDown.collider.GetComponent<Teleport>();

                if (teleportScript.entryDown == false)
                {
                    playerController.freeDown = false;
                    Debug.Log("Test2");
                }
            }
        }
    }

}

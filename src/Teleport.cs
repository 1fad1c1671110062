/*
 * Links this teleporter to a target and tracks which entry side is active. Entry flags give the
 * current side, recorded flags keep the last side so it can be brought back, and exit flags pick
 * the directions in which rays are cast from the target's position to look for objects on
 * playerMask. CheckRaycast runs every frame and clears or restores the entry flags. Clicking a
 * rotateable teleporter turns it by -90 degrees and moves its entry side and the target's exit
 * side together. A Player touching it sets bhasm and switches off the target's collider for half a
 * second.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public bool rotateable;
    /// <summary>
    /// Starts true so the first Player contact is taken; false during the 0.5 second wait.
    /// </summary>
    public bool readyToTeleport = true;
    [HideInInspector]
    public bool bhasm;

    public bool exitRight, exitLeft, exitUp, exitDown;
    public bool entryRight, entryLeft, entryUp, entryDown;

    public Transform teleportTarget;
    /// <summary>
    /// OnMouseDown writes the target's exit flags through this reference.
    /// </summary>
    Teleport teleportTargetScript;
    public LayerMask playerMask;

    /// <summary>
    /// CheckChangeInEntry leaves exactly one of these set whenever an entry flag is set. They
    /// survive while CheckRaycast clears the entries, so CheckEntry can restore them.
    /// </summary>
    public bool recordedRight, recordedLeft, recordedUp, recordedDown;
    float timer;
    

    // Use this for initialization
    void Start()
    {
        // OnMouseDown needs teleportTarget to carry a Teleport component.
        teleportTargetScript = teleportTarget.GetComponent<Teleport>();
        // The side is recorded before the first raycast, because the raycast may clear all entries
        // and CheckEntry restores only from recorded flags.
        CheckChangeInEntry();
        CheckRaycast();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only a Player contact while ready counts; others are ignored, and so is any contact
        // during the wait.
        if (readyToTeleport && other.gameObject.CompareTag("Player"))
                 
        {
            // Update switches the target's CapsuleCollider2D back on after 0.5 seconds.
            teleportTarget.GetComponent<CapsuleCollider2D>().enabled = false;
            readyToTeleport = false;
            bhasm = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so objects moving into or out of a ray's path update the entry flags
        // without a click.
        CheckRaycast();

        if (!readyToTeleport)
        {
            timer += Time.deltaTime;

            // At 60 fps this is about 30 frames after the contact.
            if (timer >= 0.5f)
            {
                teleportTarget.gameObject.GetComponent<CapsuleCollider2D>().enabled = true;
                readyToTeleport = true;
                timer = 0;
            }
        }

    }

    void OnMouseDown()
    {
        if (rotateable)
        {
            transform.Rotate(0, 0, -90);
            Debug.Log("Rotate");


            // The recorded flags are checked too, so a side cleared by CheckRaycast still rotates
            // from its last value. The cycle is right, down, left, up, and the target's exit side
            // moves left, up, right, down, always opposite this entry side. Only the target's exit
            // paired with the old side is cleared.
            if (entryRight || recordedRight)
            {
                entryRight = false;
                entryDown = true;

                teleportTargetScript.exitLeft = false;
                teleportTargetScript.exitUp = true;
            }

            else if (entryDown || recordedDown)
            {
                entryDown = false;
                entryLeft = true;

                teleportTargetScript.exitUp = false;
                teleportTargetScript.exitRight = true;
            }

            else if (entryLeft || recordedLeft)
            {
                entryLeft = false;
                entryUp = true;

                teleportTargetScript.exitRight = false;
                teleportTargetScript.exitDown = true;
            }

            else if (entryUp || recordedUp)
            {
                entryUp = false;
                entryRight = true;

                teleportTargetScript.exitDown = false;
                teleportTargetScript.exitLeft = true;
            }

            // The new side is recorded first, then tested at once against the current exit flags.
            CheckChangeInEntry();
            CheckRaycast();
        }
    }


    /// <summary>
    /// For each set exit flag, a ray of up to 20 units goes from the target's position on
    /// playerMask. A hit closer than the limit (1.8 sideways, 1.1 up or down) clears every entry; a
    /// hit farther away restores the entry, then casts a second ray from the hit object's position;
    /// no hit restores. For example, with exitUp a hit at 0.9 clears the entries, while a hit at
    /// 2.0 restores them before the second ray.
    /// </summary>
    void CheckRaycast()
    {
        if (exitRight)
        {
            RaycastHit2D hitCollider = Physics2D.Raycast(teleportTarget.position, Vector3.right, 20, playerMask);

            if (hitCollider.collider != null)
            {


                if (hitCollider.distance < 1.8f)
                {
                    entryRight = false;
                    entryLeft = false;
                    entryUp = false;
                    entryDown = false;
                }
                else
                {
                    CheckEntry();
                }

                // CheckEntry has already run for this distance in the else above; this second ray
                // can still clear the result.
                if (hitCollider.distance >= 1.8f)
                {
                    RaycastHit2D hitCollider2 = Physics2D.Raycast(hitCollider.collider.transform.position, Vector3.right, 20, playerMask);
                    if (hitCollider2.collider != null)
                    {
                        entryRight = false;
                        entryLeft = false;
                        entryUp = false;
                        entryDown = false;
                        Debug.Log(hitCollider2.collider.name);
                    }
                    else
                    {
                        CheckEntry();
                    }

                }
            }
            else
            {
                CheckEntry();
            }


        }


        // Each block runs after the earlier ones, so when several exit flags are set, later
        // directions can override the earlier result.
        if (exitLeft)
        {
            RaycastHit2D hitCollider = Physics2D.Raycast(teleportTarget.position, -Vector3.right, 20, playerMask);

            if (hitCollider.collider != null)
            {


                if (hitCollider.distance < 1.8f)
                {
                    entryRight = false;
                    entryLeft = false;
                    entryUp = false;
                    entryDown = false;
                }
                else
                {
                    CheckEntry();
                }

                if (hitCollider.distance >= 1.8f)
                {
                    RaycastHit2D hitCollider2 = Physics2D.Raycast(hitCollider.collider.transform.position, -Vector3.right, 20, playerMask);
                    if (hitCollider2.collider != null)
                    {
                        entryRight = false;
                        entryLeft = false;
                        entryUp = false;
                        entryDown = false;
                    }
                    else
                    {
                        CheckEntry();
                    }

                }
            }
            else
            {
                CheckEntry();
            }
        }

        if (exitUp)
        {
            RaycastHit2D hitCollider = Physics2D.Raycast(teleportTarget.position, Vector3.up, 20, playerMask);

            if (hitCollider.collider != null)
            {

                // Up and down use a shorter limit than left and right.
                if (hitCollider.distance < 1.1f)
                {
                    entryRight = false;
                    entryLeft = false;
                    entryUp = false;
                    entryDown = false;
                }
                else
                {
                    CheckEntry();
                }
                if (hitCollider.distance >= 1.1f)
                {
                    RaycastHit2D hitCollider2 = Physics2D.Raycast(hitCollider.collider.transform.position, Vector3.up, 20, playerMask);
                    if (hitCollider2.collider != null)
                    {
                        entryRight = false;
                        entryLeft = false;
                        entryUp = false;
                        entryDown = false;
                    }
                    else
                    {
                        CheckEntry();
                    }

                }
            }
            else
            {
                CheckEntry();
            }
        }

        if (exitDown)
        {
            RaycastHit2D hitCollider = Physics2D.Raycast(teleportTarget.position, -Vector3.up, 20, playerMask);

            if (hitCollider.collider != null)
            {


                if (hitCollider.distance < 1.1f)
                {
                    entryRight = false;
                    entryLeft = false;
                    entryUp = false;
                    entryDown = false;
                }
                else
                {
                    CheckEntry();
                }

                if (hitCollider.distance >= 1.1f)
                {
                    RaycastHit2D hitCollider2 = Physics2D.Raycast(hitCollider.collider.transform.position, -Vector3.up, 20, playerMask);
                    if (hitCollider2.collider != null)
                    {
                        entryRight = false;
                        entryLeft = false;
                        entryUp = false;
                        entryDown = false;
                    }
                    else
                    {
                        CheckEntry();
                    }

                }
            }
            else
            {
                CheckEntry();
            }
        }
    }

    /// <summary>
    /// Turns the recorded side back into the one entry flag, checking right, left, up, down in that
    /// order; with no recorded flag set, the entries stay as they are.
    /// </summary>
    void CheckEntry()
    {
        if (recordedRight)
        {
            entryRight = true;
            entryLeft = false;
            entryUp = false;
            entryDown = false;
        }
        else if (recordedLeft)
        {
            entryRight = false;
            entryLeft = true;
            entryUp = false;
            entryDown = false;
        }
        else if (recordedUp)
        {
            entryRight = false;
            entryLeft = false;
            entryUp = true;
            entryDown = false;
        }
        else if (recordedDown)
        {
            entryRight = false;
            entryLeft = false;
            entryUp = false;
            entryDown = true;
        }
    }

    /// <summary>
    /// Records the current entry side with the same priority order. With no entry set, the recorded
    /// flags keep their old values, which lets CheckEntry bring a side back after CheckRaycast
    /// cleared all entries.
    /// </summary>
    void CheckChangeInEntry()
    {
        if (entryRight)
        {
            recordedRight = true;
            recordedLeft = false;
            recordedUp = false;
            recordedDown = false;
        }
        else if (entryLeft)
        {
            recordedRight = false;
            recordedLeft = true;
            recordedUp = false;
            recordedDown = false;
        }
        else if (entryUp)
        {
            recordedRight = false;
            recordedLeft = false;
            recordedUp = true;
            recordedDown = false;
        }

        else if (entryDown)
        {
            recordedRight = false;
            recordedLeft = false;
            recordedUp = false;
            recordedDown = true;
        }
    }
}

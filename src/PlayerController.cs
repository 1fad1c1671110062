/*
 * Drives a piece moved by swipes. OnMouseDown and OnMouseUp set flags that Update turns into a
 * swipe vector, and FixedUpdate pushes the Rigidbody2D along the dominant axis when the matching
 * free flag allows, freezing the other axis. Trigger tags steer the piece: Stand holds it in
 * place, Bounce reverses it, Teleport relaunches it elsewhere, Fire destroys it at rest, and
 * Outside resets it or sends it off. A moving piece that hits another sets that piece's out flags,
 * and its own ThrowOut then slides that piece away while a timer returns the hitter to Stand
 * snapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Screen position of the pointer when Update takes a press; the release position minus this
    /// gives currentSwipe.
    /// </summary>
    private Vector2 firstPressPos;
    /// <summary>
    /// Set on release and read by FixedUpdate on every physics step; zeroing it anywhere stops
    /// further force, because neither axis branch matches a zero vector.
    /// </summary>
    private Vector2 currentSwipe;
    /// <summary>
    /// Set by OnMouseDown and OnMouseUp and consumed on the next Update, so input is applied inside
    /// the frame loop rather than in the mouse callbacks.
    /// </summary>
    private bool mouseDown = false;
    private bool mouseUp = false;

    /// <summary>
    /// Travel direction of this piece; every block that sets one true clears the other three.
    /// Bounced, the collision handlers, ForceBackAfterCollision and SnapAfterCollision read them.
    /// </summary>
    [HideInInspector] public bool right = false;
    [HideInInspector] public bool left = false;
    [HideInInspector] public bool up = false;
    [HideInInspector] public bool down = false;
    /// <summary>
    /// Set on this piece by another piece that ran into it; while any is true, the other piece's
    /// ThrowOut moves this transform that way, and ToMonster clears them.
    /// </summary>
    [HideInInspector] public bool outRight = false;
    [HideInInspector] public bool outLeft = false;
    [HideInInspector] public bool outUp = false;
    [HideInInspector] public bool outDown = false;

    public float speed = 30;
    /// <summary>
    /// Whether a swipe in each direction may move the piece; a swipe toward a false one cancels the
    /// move and plays onNo.
    /// </summary>
    public bool freeRight = false;
    public bool freeLeft = false;
    public bool freeUp = false;
    public bool freeDown = true;
    /// <summary>
    /// Set when this piece hits another while moving; it starts the countdown in
    /// SnapAfterCollision.
    /// </summary>
    public bool collided = false;
    /// <summary>
    /// True from a press until the move is cancelled, blocked or settled; it gates the force in
    /// FixedUpdate, the hitter logic in the collision handlers, Stand holding and Fire.
    /// </summary>
    public bool moving;
    /// <summary>
    /// One-shot flags from the trigger handlers; while either is set, FixedUpdate leaves the
    /// direction flags and constraints as Bounced or Teleported set them.
    /// </summary>
    private bool bounce = false;
    private bool teleport = false;
    public bool nothingIsMoving = false;
    /// <summary>
    /// Makes the first Stand contact place the piece exactly on the stand, even if it is moving.
    /// </summary>
    private bool starting = true;

    /// <summary>
    /// Position at the last press; an Outside trigger puts the piece back here.
    /// </summary>
    private Vector3 startPos;

    private Rigidbody2D rb;

    private float timer = 0.0f;
    /// <summary>
    /// While false, Stand triggers do not hold the piece and Outside does not reset it; a hitting
    /// piece clears it on the piece it hits, and SnapAfterCollision sets it again.
    /// </summary>
    public bool snap = true;
    /// <summary>
    /// After each accepted release, further presses and releases are ignored until bufferTimeInput
    /// reaches 0.5 seconds.
    /// </summary>
    private float bufferTimeInput = 0f;
    bool bufferComplete = true;

    /// <summary>
    /// Seconds a piece moving horizontally or vertically keeps its move state after a collision
    /// before SnapAfterCollision hands it back to Stand snapping.
    /// </summary>
    public float horizontalSnapTimer = 0.8f;
    public float verticalSnapTimer = 0.3f;

    /// <summary>
    /// Last Player-tagged piece touched; ThrowOut pushes it while its out flags are set, and a
    /// non-null value makes Outside send this piece to ToMonster instead of back to startPos.
    /// </summary>
    public PlayerController collidedObj;
    public GameObject hitPoof;
    private Transform teleportObj;
    /// <summary>
    /// ToMonster picks one entry at random, so the array needs at least one element:
    /// Random.Range(0, 0) returns 0, which would be out of range.
    /// </summary>
    public Transform[] monsterPositions;
    bool toMonster = false;

    public GameObject burstDeath;

    AudioSource aS;
    public AudioClip onMove;
    public AudioClip onCollision;
    public AudioClip onNo;
    public AudioClip onBounce;
    public AudioClip onTeleport;

    Animator anim;

    SpriteRenderer sr;
    /// <summary>
    /// Sprite name captured at Start; it picks the animator triggers in Update, CheckBlinks and
    /// CheckSelection.
    /// </summary>
    string initialSpriteName;

    /// <summary>
    /// Stand the piece glides to after a collision; OnTriggerStay2D sets it while lerpToPos is
    /// true, and LerpAfterCollision clears it on arrival. While non-null it also stops
    /// OnTriggerStay2D from jumping the piece straight onto the stand.
    /// </summary>
    public Transform posAfterCollision;
    public bool lerpToPos = false;
    private float timerForLerp;
    /// <summary>
    /// Recoil force applied against the travel direction after hitting another piece; vertical
    /// recoil adds 10, giving 65 with the default 55.
    /// </summary>
    public float forceBackAmount = 55f;

    /// <summary>
    /// Caches components; the SpriteRenderer must have a sprite at this point, and the first
    /// CheckBlinks call fires the blink trigger for that sprite.
    /// </summary>
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();
        initialSpriteName = sr.sprite.name;
        aS = GetComponent<AudioSource>();

        CheckBlinks();
    }

    void Update()
    {
        // Rotation is forced back to zero every frame, so contact torque never leaves the piece
        // tilted.
        transform.localEulerAngles = Vector3.zero;
        if (rb.velocity == Vector2.zero && rb.angularVelocity == 0)
        {
            nothingIsMoving = true;
        }
        else { nothingIsMoving = false; }

        // Handles a press: it stops the body and clears currentSwipe, so although moving becomes
        // true, FixedUpdate adds no force until the release supplies a swipe.
        if (mouseDown)
        {
            if (initialSpriteName == "Red")
            {
                anim.SetTrigger("Red");
            }
            startPos = transform.position;
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0;
            currentSwipe = Vector2.zero;
            mouseDown = false;
            moving = true;
        }

        // Handles a release. For a press at (100, 200) and a release at (160, 190) the swipe is
        // (60, -10), which is horizontal and to the right; a tap with no pointer movement gives
        // zero and cancels the move.
        if (mouseUp)
        {
            if (initialSpriteName == "Red")
            {
                anim.SetTrigger("RedBlink");
            }
            currentSwipe = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - firstPressPos;
            if (currentSwipe == Vector2.zero)
            {
                moving = false;
            }
            mouseDown = false;
            mouseUp = false;
            // Starts the 0.5 second input lockout and plays the move sound, even for a tap.
            bufferComplete = false;
            aS.clip = onMove;
            aS.Play();
        }
        // At 60 frames per second the lockout ends after about 30 frames.
        if (bufferComplete == false)
        {
            bufferTimeInput += Time.deltaTime;
            if (bufferTimeInput >= 0.5f)
            {
                bufferTimeInput = 0f;
                bufferComplete = true;
            }
        }
        // These run in this order every frame: a pending bounce is resolved before pieces are
        // pushed, collision timers run next, and any post-collision glide moves last.
        Bounced();
        ThrowOut();
        SnapAfterCollision();
        LerpAfterCollision();
    }

    /// <summary>
    /// Resolves a Bounce trigger once. The first true flag in the order right, left, up, down is
    /// swapped for its opposite, and velocity and angular velocity are negated. Because the trigger
    /// zeroed currentSwipe, FixedUpdate adds no more force and the piece coasts back at the speed
    /// it had.
    /// </summary>
    private void Bounced()
    {
        if (bounce)
        {
            if (right)
            {
                right = false;
                left = true;
                up = false;
                down = false;
            }
            else if (left)
            {
                right = true;
                left = false;
                up = false;
                down = false;
            }
            else if (up)
            {
                right = false;
                left = false;
                up = false;
                down = true;
            }
            else if (down)
            {
                right = false;
                left = false;
                up = true;
                down = false;
            }
            rb.velocity = -rb.velocity;
            rb.angularVelocity = -rb.angularVelocity;
            bounce = false;
        }
    }

    /// <summary>
    /// While moving, force is added on every physics step, so the piece keeps accelerating until
    /// something zeroes currentSwipe or clears moving. The axis with the larger absolute swipe
    /// wins; with equal magnitudes, such as (50, 50), neither branch runs and no force is added.
    /// </summary>
    private void FixedUpdate()
    {
        if (moving)
        {
            if (Mathf.Abs(currentSwipe.x) > Mathf.Abs(currentSwipe.y))
            {
                if (currentSwipe.x > 0 && freeRight)
                {
                    rb.AddForce(Vector3.right * speed);

                    // The direction flags and the frozen axis are only set when no bounce or
                    // teleport is pending; freezing Y keeps a horizontal slide in its row.
                    if (!bounce && !teleport)
                    {
                        right = true;
                        left = false;
                        up = false;
                        down = false;
                        rb.constraints = RigidbodyConstraints2D.FreezePositionY;
                    }
                }
                else if(currentSwipe.x > 0 && freeRight == false)
                {
                    moving = false;

                    if (SceneManager.GetActiveScene().name == "4")
                        GameObject.FindGameObjectWithTag("ButtonCanvas").GetComponent<Spoonfeeding>().Show();

                    aS.clip = onNo;
                    aS.Play();
                }
                if (currentSwipe.x < 0 && freeLeft)
                {
                    rb.AddForce(-Vector3.right * speed);

                    if (!bounce && !teleport)
                    {
                        right = false;
                        left = true;
                        up = false;
                        down = false;
                        rb.constraints = RigidbodyConstraints2D.FreezePositionY;
                    }
                }
                else if (currentSwipe.x < 0 && freeLeft == false)
                {
                    moving = false;

                    if (SceneManager.GetActiveScene().name == "4")
                        GameObject.FindGameObjectWithTag("ButtonCanvas").GetComponent<Spoonfeeding>().Show();

                    aS.clip = onNo;
                    aS.Play();
                }
            }
            // Vertical swipes mirror the horizontal case, freezing X instead of Y.
            if (Mathf.Abs(currentSwipe.x) < Mathf.Abs(currentSwipe.y))
            {
                if (currentSwipe.y > 0 && freeUp)
                {
                    rb.AddForce(Vector3.up * speed);
                    
                    if (!bounce && !teleport)
                    {
                        right = false;
                        left = false;
                        up = true;
                        down = false;
                        rb.constraints = RigidbodyConstraints2D.FreezePositionX;
                    }
                }
                else if (currentSwipe.y > 0 && freeUp == false)
                {
                    moving = false;

                    if (SceneManager.GetActiveScene().name == "4")
                        GameObject.FindGameObjectWithTag("ButtonCanvas").GetComponent<Spoonfeeding>().Show();

                    aS.clip = onNo;
                    aS.Play();
                }
                if (currentSwipe.y < 0 && freeDown)
                {
                    rb.AddForce(-Vector3.up * speed);

                    if (!bounce && !teleport)
                    {
                        right = false;
                        left = false;
                        up = false;
                        down = true;
                        rb.constraints = RigidbodyConstraints2D.FreezePositionX;
                    }
                }
                else if (currentSwipe.y < 0 && freeDown == false)
                {
                    moving = false;

                    if (SceneManager.GetActiveScene().name == "4")
                        GameObject.FindGameObjectWithTag("ButtonCanvas").GetComponent<Spoonfeeding>().Show();

                    aS.clip = onNo;
                    aS.Play();
                }
            }
        }
        // Runs on every physics step regardless of moving, so a piece flagged by an Outside
        // trigger leaves on the next step.
        ToMonster();
    }

    /// <summary>
    /// Both pieces in a contact receive this. Each stops and drops its swipe, but only the one that
    /// was moving acts as the hitter. The hitter starts the SnapAfterCollision countdown, spawns a
    /// hit effect at the other piece that is removed after 1 second, and disables the other piece's
    /// snapping. It also sets the out flag matching its own direction, so its ThrowOut pushes that
    /// piece away.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.gameObject.CompareTag("Player"))
        {
            collidedObj = other.collider.gameObject.GetComponent<PlayerController>();

            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0;
            currentSwipe = Vector2.zero;
            if (moving)
            {
                collided = true;
                GameObject spawnedHitPoof = Instantiate(hitPoof, other.collider.transform.position, other.collider.transform.rotation);
                Destroy(spawnedHitPoof, 1f);

                if(collidedObj != null)
                {
                    collidedObj.snap = false;
                    if (right)
                    {
                        collidedObj.outRight = true;
                    }
                    if (left)
                    {
                        collidedObj.outLeft = true;
                    }
                    if (up)
                    {
                        collidedObj.outUp = true;
                    }
                    if (down)
                    {
                        collidedObj.outDown = true;
                    }
                    aS.clip = onCollision;
                    aS.Play();
                }
                // The recoil pushes this piece back against its travel direction.
                StartCoroutine(ForceBackAfterCollision());
                aS.Play();
            }
        }
    }

    /// <summary>
    /// Repeats the hitter logic on every frame of contact, without the effect or sound, so the out
    /// flags and the recoil force keep being reapplied while the pieces touch.
    /// </summary>
    private void OnCollisionStay2D(Collision2D other)
    {
        if (other.collider.gameObject.CompareTag("Player"))
        {
            collidedObj = other.collider.gameObject.GetComponent<PlayerController>();

            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0;
            currentSwipe = Vector2.zero;
            if (moving)
            {
                collided = true;

                if (collidedObj != null)
                {
                    collidedObj.snap = false;
                    if (right)
                    {
                        collidedObj.outRight = true;
                    }
                    if (left)
                    {
                        collidedObj.outLeft = true;
                    }
                    if (up)
                    {
                        collidedObj.outUp = true;
                    }
                    if (down)
                    {
                        collidedObj.outDown = true;
                    }
                }
                StartCoroutine(ForceBackAfterCollision());
            }
        }
    }

    /// <summary>
    /// Only Stand triggers matter, and only while snap is true, so a piece being pushed out after a
    /// hit passes over stands.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Stand"))
        {
            if (snap)
            {
                if (starting)
                {
                    currentSwipe = Vector2.zero;
                    rb.velocity = Vector3.zero;
                    rb.angularVelocity = 0;
                    transform.position = other.gameObject.transform.position;
                    starting = false;
                }

                // A resting piece is stopped on every contact frame; after a collision, lerpToPos
                // makes it record the stand as its glide target instead of jumping there.
                if (moving == false)
                {
                    currentSwipe = Vector2.zero;
                    rb.velocity = Vector3.zero;
                    rb.angularVelocity = 0;
                    if (lerpToPos)
                        posAfterCollision = other.gameObject.transform;
                }
                // Without a glide target, a resting piece is placed exactly on the stand on each
                // frame it overlaps one.
                if(moving == false && posAfterCollision == null)
                {
                    transform.position = other.gameObject.transform.position;
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // A Bounce trigger only sets a flag that Bounced consumes on the next Update, and clearing
        // the swipe stops further pushing. The trigger object needs an AudioSource.
        if (other.gameObject.CompareTag("Bounce"))
        {
            bounce = true;
            currentSwipe = Vector2.zero;
            other.GetComponent<AudioSource>().Play();
        }
        if (other.gameObject.CompareTag("Teleport"))
        {
            // Clears constraints so the exit push can act on either axis, jumps to the target of
            // the Teleport component on the trigger, then Teleported applies the exit push at
            // once.
            rb.constraints = RigidbodyConstraints2D.None;
            teleportObj = other.gameObject.transform;
            currentSwipe = Vector2.zero;
            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0;
            transform.position = teleportObj.GetComponent<Teleport>().teleportTarget.position;
            teleport = true;
            Teleported();
            other.GetComponent<AudioSource>().Play();
        }
        // Fire only destroys a piece that is not moving, so a sliding piece passes over it.
        if (other.gameObject.CompareTag("Fire") && !moving)
        {
            GameObject spawnedBurstDeath = Instantiate(burstDeath, transform.position, Quaternion.identity);
            Destroy(spawnedBurstDeath, 5f);
            Destroy(gameObject);
        }
        // Outside stops the piece. A piece with no collidedObj that still has snap returns to
        // where the last press happened. One that has a collidedObj, like a piece pushed out by a
        // hit, is sent to ToMonster on the next physics step.
        if (other.gameObject.CompareTag("Outside"))
        {
            rb.velocity = Vector3.zero;
            rb.angularVelocity = 0;
            currentSwipe = Vector2.zero;
            if (collidedObj == null)
            {
                if (snap)
                {
                    transform.position = startPos;
                    moving = false;
                }
            }
            else
            {
                toMonster = true;
            }
            other.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Runs from FixedUpdate. A piece with any out flag set jumps to a random monster position and
    /// clears its flags, so the hitter's ThrowOut stops moving it. In every case the sprite is
    /// drawn at sorting order 60 and the object is destroyed after 1.5 seconds.
    /// </summary>
    private void ToMonster()
    {
        if (toMonster)
        {
            if (outRight || outLeft || outUp || outDown)
            {
                transform.position = monsterPositions[Random.Range(0, monsterPositions.Length)].position;
                outRight = false;
                outLeft = false;
                outUp = false;
                outDown = false;
            }
            transform.GetComponent<SpriteRenderer>().sortingOrder = 60;
            Destroy(gameObject, 1.5f);
            toMonster = false;
        }
    }

    /// <summary>
    /// Called straight from OnTriggerEnter2D after teleport is set. Each exit flag adds speed times
    /// 30, which is 900 with the default speed of 30. The flags are checked independently, so with
    /// several set the forces add and the last one sets the direction flags.
    /// </summary>
    private void Teleported()
    {
        if (teleport)
        {
            Teleport teleportScript = teleportObj.GetComponent<Teleport>();
            if (teleportScript.exitRight)
            {
                rb.AddForce(Vector3.right * speed * 30);
                right = true;
                left = false;
                up = false;
                down = false;
            }
            if (teleportScript.exitLeft)
            {
                rb.AddForce(-Vector3.right * speed * 30);
                right = false;
                left = true;
                up = false;
                down = false;
            }
            if (teleportScript.exitUp)
            {
                rb.AddForce(Vector3.up * speed * 30);
                right = false;
                left = false;
                up = true;
                down = false;
            }
            if (teleportScript.exitDown)
            {
                rb.AddForce(-Vector3.up * speed * 30);
                right = false;
                left = false;
                up = false;
                down = true;
                print("Down");
            }
            teleport = false;
        }
    }

    /// <summary>
    /// Runs on the hitter every frame, moving the other piece's transform directly at speed / 2
    /// units per second, 15 with the default speed, independent of frame rate. It stops when the
    /// other piece's flags are cleared or that piece is destroyed, since a destroyed object
    /// compares equal to null.
    /// </summary>
    private void ThrowOut()
    {
        if (collidedObj != null)
        {
            if (collidedObj.outRight)
            {
                collidedObj.transform.position += Vector3.right * Time.deltaTime * speed / 2;
            }
            if (collidedObj.outLeft)
            {
                collidedObj.transform.position += -Vector3.right * Time.deltaTime * speed / 2;
            }
            if (collidedObj.outUp)
            {
                collidedObj.transform.position += Vector3.up * Time.deltaTime * speed / 2;
            }
            if (collidedObj.outDown)
            {
                collidedObj.transform.position += -Vector3.up * Time.deltaTime * speed / 2;
            }
        }
    }

    /// <summary>
    /// The forces are applied when StartCoroutine runs the body up to its first yield, which
    /// happens within the same call; each force opposes the current travel direction.
    /// </summary>
    IEnumerator ForceBackAfterCollision()
    {
        if (right)
        {
            rb.AddForce(-Vector3.right * forceBackAmount);
        }
        if (left)
        {
            rb.AddForce(Vector3.right * forceBackAmount);
        }
        if (up)
        {
            rb.AddForce(-Vector3.up * (forceBackAmount + 10f));
        }
        if (down)
        {
            rb.AddForce(Vector3.up * (forceBackAmount + 10f));
        }

        yield return null;
    }

    /// <summary>
    /// Once collided is set, timer counts up. With the defaults, after 0.8 seconds for a horizontal
    /// mover or 0.3 for a vertical one, the move state is cleared and snap and lerpToPos are turned
    /// on, so the next Stand contact records a glide target.
    /// </summary>
    private void SnapAfterCollision()
    {
        if (collided)
        {
            timer += Time.deltaTime;

            if (right || left)
            {
                if (timer >= horizontalSnapTimer)
                {
                    collided = false;
                    moving = false;
                    right = false;
                    left = false;
                    up = false;
                    down = false;
                    snap = true;
                    lerpToPos = true;
                    timer = 0;
                }
            }
            if (up || down)
            {
                if (timer >= verticalSnapTimer)
                {
                    collided = false;
                    moving = false;
                    right = false;
                    left = false;
                    up = false;
                    down = false;
                    snap = true;
                    lerpToPos = true;
                    timer = 0;
                }
            }
        }
    }

    /// <summary>
    /// The selection animation plays on every press, but the press is only taken once the lockout
    /// has ended.
    /// </summary>
    private void OnMouseDown()
    {
        CheckSelection();
        if (bufferComplete)
        {
            mouseDown = true;
        }
    }

    /// <summary>
    /// Reverts to the blink animation on release; the release itself is ignored during the lockout.
    /// </summary>
    void OnMouseUp()
    {
        CheckBlinks();
        if (bufferComplete)
        {
            mouseUp = true;
        }
    }

    /// <summary>
    /// Maps the start sprite name to its blink trigger; Black has no blink trigger here, and any
    /// other unlisted name fires none.
    /// </summary>
    private void CheckBlinks()
    {
        if (initialSpriteName == "Red")
        {
            anim.SetTrigger("RedBlink");
        }
        else if (initialSpriteName == "Purple")
        {
            anim.SetTrigger("PurpleBlink");
        }
        else if (initialSpriteName == "BlueWhite")
        {
            anim.SetTrigger("BlueWhiteBlink");
        }
        else if (initialSpriteName == "Green")
        {
            anim.SetTrigger("GreenBlink");
        }
        else if (initialSpriteName == "Penguin")
        {
            anim.SetTrigger("PenguinBlink");
        }
    }

    /// <summary>
    /// Maps the start sprite name to its selection trigger; unlisted names fire none.
    /// </summary>
    private void CheckSelection()
    {
        if (initialSpriteName == "Red")
        {
            anim.SetTrigger("Red");
        }
        else if (initialSpriteName == "Purple")
        {
            anim.SetTrigger("Purple");
        }
        else if (initialSpriteName == "BlueWhite")
        {
            anim.SetTrigger("BlueWhite");
        }
        else if (initialSpriteName == "Green")
        {
            anim.SetTrigger("Green");
        }
        else if (initialSpriteName == "Penguin")
        {
            anim.SetTrigger("Penguin");
        }
        else if (initialSpriteName == "Black")
        {
            anim.SetTrigger("Black");
        }
    }

    /// <summary>
    /// Moves 20 percent of the remaining distance each frame, so a gap of 1 shrinks to 0.8, 0.64
    /// and so on. Once 0.21 seconds have passed, about 13 frames at 60 frames per second, the piece
    /// is set exactly on the target and the glide state is cleared.
    /// </summary>
    private void LerpAfterCollision()
    {
        if(posAfterCollision != null)
        {
            Vector3 pos = Vector3.Lerp(transform.position, posAfterCollision.position, 0.2f);
            transform.position = pos;

            timerForLerp += Time.deltaTime;
            if(timerForLerp >= 0.21f)
            {
                transform.position = posAfterCollision.position;
                timerForLerp = 0;
                lerpToPos = false;
                posAfterCollision = null;
            }
        }
    }
}

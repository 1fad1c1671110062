/*
 * Spins this object about z while startSpinning is set. It speeds up for spinTime seconds, then
 * slows until the speed falls below 50 degrees per second, and then stops, clearing startSpinning.
 * The audio pitch rises and falls with the speed. CheckStop runs first every frame, so stop always
 * mirrors !startSpinning, and other objects start a spin by setting startSpinning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpinWheel : MonoBehaviour
{
    public float spinTime;
    public float speed;
    float timer;
    public bool startSpinning;
    public bool stop;
    AudioSource aS;

    // Use this for initialization
    void Start()
    {
        // The inspector value is the upper bound: 12 gives a spin time between 5 and 12 seconds.
        spinTime = Random.Range(5f, spinTime);
        aS = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update()
    {
        CheckStop();

        if (startSpinning)
        {
            transform.Rotate(0, 0, speed * Time.deltaTime);

            if (!aS.isPlaying)
            {
                aS.pitch = 0.2f;
                aS.Play();
            }


            timer += Time.deltaTime;

            if (timer >= spinTime)
            {
                // Below 50 degrees per second counts as stopped; resetting timer makes the next
                // spin speed up again from the start.
                if (speed < 50)
                {
                    speed = 0;
                    stop = true;
                    startSpinning = false;
                    timer = 0;
                    aS.Stop();
                }
                else
                {
                    // The slowdown is drawn each frame from 700 to 999 degrees per second squared,
                    // so the stop comes at a slightly random angle.
                    speed -= Random.Range(700, 1000) * Time.deltaTime;

                    aS.pitch -= 0.5f * Time.deltaTime;
                }
            }
            else
            {
                speed += Random.Range(500, 1000) * Time.deltaTime;
                aS.pitch += 0.5f * Time.deltaTime;
            }
        }
    }

    void CheckStop()
    {
        if (startSpinning)
        {
            stop = false;
        }
        else
        {
            stop = true;
        }
    }
}

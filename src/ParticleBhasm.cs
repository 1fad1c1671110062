using UnityEngine;

public class ParticleBhasm : MonoBehaviour
{
    public ParticleSystem.MinMaxCurve newSize = 4;
    private ParticleSystem particles;

    private bool bhasm;
    private ParticleSystem.MinMaxCurve initialSize;
    private float timer;
    private AudioSource aS;

    // Start is called before the first frame update
    void Start()
    {
        particles = GetComponent<ParticleSystem>();
        ParticleSystem.MainModule MainModule = particles.main;
        // The original size is kept so it can be restored after each enlargement.
        initialSize = MainModule.startSize;

        aS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (bhasm == true)
        {
            timer += Time.deltaTime;

            // The enlarged size lasts 0.4 s. A new hit within that time resets the size but not
            // the timer, so it may end early.
            if (timer >= 0.4f)
            {
                ParticleSystem.MainModule MainModule = particles.main;
                MainModule.startSize = initialSize;
                bhasm = false;

                timer = 0;
            }
        }
    }

    // Triggered when the player is hitting the bouncing wall, increases the size of the particles emitter
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ParticleSystem.MainModule MainModule = particles.main;
            MainModule.startSize = newSize;

            bhasm = true;

            // The AudioSource is optional on this emitter.
            if(aS != null)
            {
                aS.Play();
            }
        }
    }
}

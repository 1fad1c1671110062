/*
 * Enlarges this particle emitter for 0.4 s whenever the parent Teleport's bhasm flag is set. It
 * then restores the start size read in Start and clears that flag.
 */
using UnityEngine;

public class ParticleBhasmTeleport : MonoBehaviour
{
    public ParticleSystem.MinMaxCurve newSize = 4;
    private ParticleSystem particles;
    private ParticleSystem.MinMaxCurve initialSize;
    private float timer;

    private Teleport teleportScript;

    // Start is called before the first frame update
    void Start()
    {
        particles = GetComponent<ParticleSystem>();
        ParticleSystem.MainModule MainModule = particles.main;
        initialSize = MainModule.startSize;

        teleportScript = GetComponentInParent<Teleport>();
    }

    // Update is called once per frame
    void Update()
    {
        // The size is reapplied on every frame of the pulse; at 60 fps the pulse lasts about 24
        // frames.
        if (teleportScript.bhasm == true)
        {
                ParticleSystem.MainModule MainModule = particles.main;
                MainModule.startSize = newSize;

            timer += Time.deltaTime;

            if (timer >= 0.4f)
            {
                MainModule = particles.main;
                MainModule.startSize = initialSize;
                teleportScript.bhasm = false;
                timer = 0;
            }
        }
    }

}

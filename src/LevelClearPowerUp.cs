using UnityEngine;

/// <summary>
/// Drops random bombs every interval seconds and deactivates itself after 2.2 seconds. Its audio
/// fades in for the first 1.1 seconds and fades out afterwards.
/// </summary>
public class LevelClearPowerUp : MonoBehaviour {
    public GameObject[] bombs;
    public Transform spawnPoint;
    public float interval;
	private float timer = 0f;
	private bool stopInstantiating = false;

	private AudioSource aS;

	// Use this for initialization
	void Start () 
	{
		aS = GetComponent<AudioSource>();
		InvokeRepeating("Spawn", interval, interval);
	}

	// Each activation is a new flight of 2.2 seconds.
	void OnEnable()
	{
		timer = 0f;
		stopInstantiating = false;
	}

	void Spawn()
	{
        if (stopInstantiating == false)
        {
            GameObject newBomb = Instantiate(bombs[Random.Range(0, bombs.Length)], spawnPoint.position, spawnPoint.rotation);
            Destroy(newBomb, 2.5f);
        }
	}

	void Update()
	{
		timer += Time.deltaTime;
		if(timer >= 2.2f)
		{
			// Deactivating the object stops Update but not InvokeRepeating, so Spawn is told to stop.
			gameObject.SetActive(false);
			stopInstantiating = true;
		}

		if(timer > 1.1f)
		{
			aS.volume -= 0.5f*Time.deltaTime;
		}
		else
		{
			aS.volume += 0.5f*Time.deltaTime;
		}
	}
}

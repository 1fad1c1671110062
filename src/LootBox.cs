/*
 * Turns a three-click box opening into a reward. Each call to OnClickEvent counts a click, swaps
 * the box sprite, fires the matching animator trigger and plays a sound. The third click marks the
 * box done, starts the staggered confetti coroutine and activates one random loot object. It then
 * credits the saved player totals for whichever loot is active. Later clicks match no branch and
 * change nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LootBox : MonoBehaviour
{
    /// <summary>
    /// Counts OnClickEvent calls; only the values 1, 2 and 3 have any effect.
    /// </summary>
    private int clicksMade;
    private Image image;
    public Sprite sprite1, sprite2, sprite3;
    public bool done;

    public GameObject[] loots;

    public GameObject confetti;
    public Transform spawn1, spawn2, spawn3, spawn4;

    public Animator winPanelAnim;
    private AudioSource aS;
    public AudioClip boxOpening, boxOpened;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        aS = GetComponent<AudioSource>();
    }

    public void OnClickEvent()
    {
        clicksMade += 1;
        Debug.Log("Clicked++");

        if (clicksMade == 1)
        {
            image.sprite = sprite1;
            winPanelAnim.SetTrigger("Press1");
            aS.clip = boxOpening;
            aS.Play();

            Debug.Log("1");
        }

        if (clicksMade == 2)
        {
            image.sprite = sprite2;
            winPanelAnim.SetTrigger("Press2");
            aS.clip = boxOpening;
            aS.Play();
            Debug.Log("2");
        }

        if (clicksMade == 3)
        {
            image.sprite = sprite3;
            winPanelAnim.SetTrigger("Press3");
            aS.clip = boxOpened;
            aS.Play();
            Debug.Log("3");

            done = true;

            StartCoroutine(Confetti());

            // Random.Range with ints excludes the upper bound, so any index from 0 to loots.Length
            // - 1 can be picked. This has to run before CheckWhichLoot, which reads activeSelf.
            loots[Random.Range(0, loots.Length)].SetActive(true);

            CheckWhichLoot();
        }
    }

    // Checks which loot the player landed on and adds the loot value of that loot
    // 0 = Stars
    // 1 = Tickets
    void CheckWhichLoot()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first award stores 2. Loot
        // objects past index 1 credit nothing here.
        if (loots[0].activeSelf)
        {
            Debug.Log("Add 2 Stars");
            PlayerPrefs.SetInt("TotalStars", PlayerPrefs.GetInt("TotalStars") + 2);
        }

        if (loots[1].activeSelf)
        {
            Debug.Log("Add 1 ticket");
            PlayerPrefs.SetInt("Tickets", PlayerPrefs.GetInt("Tickets") + 1);
        }
    }

    // Confetti
    IEnumerator Confetti()
    {
        GameObject particles1 = Instantiate(confetti, spawn1.position, Quaternion.identity);
        Destroy(particles1, 2);

        // Four bursts 0.3 s apart: the last spawns 0.9 s after the first, and each is removed 2 s
        // after it spawns.
        yield return new WaitForSeconds(0.3f);

        GameObject particles2 = Instantiate(confetti, spawn2.position, Quaternion.identity);
        Destroy(particles2, 2);

        yield return new WaitForSeconds(0.3f);

        GameObject particles3 = Instantiate(confetti, spawn3.position, Quaternion.identity);
        Destroy(particles3, 2);

        yield return new WaitForSeconds(0.3f);

        GameObject particles4 = Instantiate(confetti, spawn4.position, Quaternion.identity);
        Destroy(particles4, 2);


    }

}

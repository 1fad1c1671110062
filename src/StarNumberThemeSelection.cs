/*
 * Writes the star count saved under nameOfPlayerPrefs into a child Text, so 12 shows as "12/ 36".
 */
using UnityEngine;
using UnityEngine.UI;

public class StarNumberThemeSelection : MonoBehaviour {

    public Text totalStar;
    public string nameOfPlayerPrefs;

	// Use this for initialization
	void Start ()
    {
        totalStar = GetComponentInChildren<Text>();
        totalStar.text = PlayerPrefs.GetInt(nameOfPlayerPrefs).ToString()+"/ 36";
    }
}

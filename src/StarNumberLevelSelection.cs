/*
 * Shows a star sprite for a level once the level is marked complete. It reads levelName +
 * "Complete" and levelName + "stars" from PlayerPrefs and picks the sprite for 0, 1, 2 or 3 stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarNumberLevelSelection : MonoBehaviour {

    public Image starNumber;
    public string levelName;
    public Sprite noStar;
    public Sprite oneStar;
    public Sprite twoStar;
    public Sprite threeStar;


    // Use this for initialization
    void Start () {

        if(PlayerPrefs.GetInt(levelName + "Complete") > 0)
        {
            // Only for completed levels, the Image found on this object or a parent replaces the
            // inspector value.
            starNumber = GetComponentInParent<Image>();


            // A count outside 0 to 3 matches no branch and leaves the sprite as it was, as does an
            // incomplete level.
            int levelStars = PlayerPrefs.GetInt(levelName + "stars");

            if (levelStars == 0)
            {
                starNumber.sprite = noStar;
            }

            if (levelStars == 1)
            {
                starNumber.sprite = oneStar;
            }
             
            if (levelStars == 2)
            {
                starNumber.sprite = twoStar;
            }

            if (levelStars == 3)
            {
                starNumber.sprite = threeStar;
            }
            
        }
            
    }
}

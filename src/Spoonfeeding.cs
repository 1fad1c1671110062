/*
 * Plays the SpoonfeedingShow state on the instruction animator whenever Show is called.
 */
using UnityEngine;

public class Spoonfeeding : MonoBehaviour {

    public Animator instructionAnim;

    public void Show()
    {
        instructionAnim.Play("SpoonfeedingShow");
    }
}

/*
 * Shows pressedSprite while the mouse is held on this object and puts back the sprite it had at
 * Start when the button is released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpriteChange : MonoBehaviour {

    SpriteRenderer sr;
    Sprite currentSprite;
    public Sprite pressedSprite;
    Animator anim;

    // Use this for initialization
    void Start ()
    {
        sr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        // OnMouseUp restores this sprite as saved at Start, even if something changed the sprite
        // in between.
        currentSprite = sr.sprite;
    }

    private void OnMouseDown()
    {
        sr.sprite = pressedSprite;
    }

    private void OnMouseUp()
    {
        sr.sprite = currentSprite;
    }
}

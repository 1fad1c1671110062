using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Full-screen texture overlay. The overlay starts opaque and fades in. BeginFade(1) fades to
/// black.
/// </summary>
public class Fading : MonoBehaviour {

	public Texture2D fadeOutTexture;    //texture that will overlay the screen.
	public GameObject loadingAnim;
	public float fadeSpeed = 0.8f;      //Fading speed
	int drawDepth = -1000;              //order in the hierarchy; 0 at the back drawn first.
	float alpha = 1.0f;                 //transparency of the texture.
	int fadeDir = -1;                   // Direction of fade

	void OnGUI()    // GUI is called multiple times per frame
	{

		// Unscaled time keeps the fade running while timeScale is 0. At speed 0.8 a full fade
		// takes 1.25 seconds.
		// Only the repaint event advances alpha, once per frame.
		if (Event.current.type == EventType.Repaint)
			alpha += fadeDir * fadeSpeed * Time.unscaledDeltaTime;  //fade in color alpha of the black image texture
		alpha = Mathf.Clamp01(alpha);

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);    //setting the transparency of the "fadeOutTexture";
		// A lower GUI.depth draws on top, so -1000 keeps the overlay above other OnGUI output.
		GUI.depth = drawDepth;  //make black texture render on top 
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen .height), fadeOutTexture);

	}

	public void BeginFade(int direction)
	{
		fadeDir = direction;

	}

	void Enable()
	{
		BeginFade(-1);
	}

}

using UnityEngine;

/// <summary>
/// Fades a blank full-screen texture, drawn in OnGUI, to black or back.
/// </summary>
public class Fading : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public float fadeSpeed = 2f;
	private float alpha;
	private int fadeDir = -1;

	void OnGUI(){
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	/// <summary>
	/// 1 fades to black, -1 back. Returns the speed.
	/// </summary>
	public float BeginFade(int direction){
		fadeDir = direction;
		return fadeSpeed;
	}
}

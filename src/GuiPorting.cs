using UnityEngine;

/// <summary>
/// Fits the level's GUI to the screen: the GUITextures below this object are laid out for 1280x720.
/// Then, after every Awake, tells the scripts that hide what must wait.
/// </summary>
public class GuiPorting : MonoBehaviour {

	public delegate void PortingAction();
	public static event PortingAction OnPortingDone;

	void Start(){
		float ScaleX = Screen.width / 1280f;
		float ScaleY = Screen.height / 720f;
		foreach(GUITexture Element in GetComponentsInChildren<GUITexture>()){
			Rect Inset = Element.pixelInset;
			Element.pixelInset = new Rect(Inset.x * ScaleX, Inset.y * ScaleY, Inset.width * ScaleX, Inset.height * ScaleY);
		}
		if(OnPortingDone != null)
			OnPortingDone();
	}
}

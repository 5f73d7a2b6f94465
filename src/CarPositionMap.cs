using UnityEngine;

/// <summary>
/// A car's indicator on the HUD's map bar.
/// </summary>
public class CarPositionMap : MonoBehaviour {

	private float StartX;

	void Awake(){
		StartX = guiTexture.pixelInset.x;
	}

	public void UpdateMapPosition(float Pixels_){
		Rect Inset = guiTexture.pixelInset;
		Inset.x = StartX + Pixels_;
		guiTexture.pixelInset = Inset;
	}
}

using UnityEngine;

/// <summary>
/// Takes a picture for the result screen. There is no renderer here, so the picture is blank.
/// </summary>
public class ScreenCapture : MonoBehaviour {

	private Texture2D CapturedTexture;
	private bool isCaptured;

	public void TakeScreenshot(int x, int y, int width, int height){
		CapturedTexture = new Texture2D(width, height);
		isCaptured = true;
	}

	public bool isPictureCaptured(){ return isCaptured; }
	public void SetPictureCaptured(bool isCaptured_){ isCaptured = isCaptured_; }
	public Texture2D GetCatpuredTexture(){ return CapturedTexture; }
}

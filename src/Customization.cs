using UnityEngine;

/// <summary>
/// Paints a car's body and sets its glass.
/// </summary>
public class Customization : MonoBehaviour {

	public Renderer Body;
	public Renderer Glass;

	// By colour index; 0 is the car's own paint.
	public static readonly Color[] CarColors = {
		Color.white, Color.red, Color.blue, Color.black, Color.yellow, Color.green, new Color(1f, 0.5f, 0f)
	};

	public void SetCarColor(int ColorIndex_){
		Body.material.color = CarColors[ColorIndex_];
	}

	public void SetGlassTransperency(bool isTransparent_){
		Color GlassColor = Glass.material.color;
		GlassColor.a = isTransparent_ ? 0.3f : 1f;
		Glass.material.color = GlassColor;
	}
}

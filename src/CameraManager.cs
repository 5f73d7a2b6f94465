using UnityEngine;

/// <summary>
/// Holds the race cameras, one for each Index, and keeps one of them on.
/// </summary>
public class CameraManager : MonoBehaviour {

	public enum Index { Cinematics_First, Chase_Second, Side_Third, Finisline_Forth }

	// In the order of Index.
	public Camera[] Cameras = new Camera[4];
	private Index ActiveCamera;

	void Awake(){
		PlayerController.OnGearChange += OnGearChange;
	}

	public void ActivateCamera(Index Index_){
		ActiveCamera = Index_;
		for(int CameraIndex = 0; CameraIndex < Cameras.Length; CameraIndex++)
			Cameras[CameraIndex].enabled = CameraIndex == (int)Index_;
	}

	/// <summary>
	/// The launch cuts to the chase camera; each shift after it cuts between chase and side.
	/// </summary>
	void OnGearChange(){
		ActivateCamera(ActiveCamera == Index.Chase_Second ? Index.Side_Third : Index.Chase_Second);
	}

	public void DeregisterCameraEvents(){
		PlayerController.OnGearChange -= OnGearChange;
	}
}

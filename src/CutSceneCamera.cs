/*
 * Holds inspector-set endpoints, speed and field of view for one camera move.
 */
using UnityEngine;

public class CutSceneCamera : MonoBehaviour {
	
	public Transform StartPosition,EndPosition;
	public float TravelSpeed;
	public int EndFieldView;
}

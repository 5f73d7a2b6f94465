using UnityEngine;

/// <summary>
/// Uses the GUITexture on the same GameObject and tests only the first touch's Began phase.
/// </summary>
public class TempGUI : MonoBehaviour
{

  GUITexture GearBox;

  // Use this for initialization
  void Start ()
  {
    GearBox = transform.gameObject.GetComponent<GUITexture> ();
  }
  
  // Update is called once per frame
  void Update ()
  {
    if (Input.touchCount > 0) {
      if (Input.GetTouch (0).phase.Equals (TouchPhase.Began)) {
        if (GearBox.HitTest (Input.GetTouch (0).position)) {
        }
      }
    }
  }
}

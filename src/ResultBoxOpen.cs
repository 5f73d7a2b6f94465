/*
 * Animates a result panel in two phases, driven only by another script's per-frame calls because
 * Start and Update are empty. ShowBox eases the box's vertical scale and both line textures toward
 * their targets until isBoxShown reports all three settled. TranslateBoxDown then moves the bottom
 * line down and stretches the box's pixel inset with it until isBoxSlided reports that the line
 * has passed Translate_Y_Point.
 */
using UnityEngine;

public class ResultBoxOpen : MonoBehaviour
{

  public GUITexture Box;
  public GUITexture BottomLine;
  public GUITexture TopLine;

  public float BoxScaleY = 0.45f;
  public float TopLineY = 0.3f;
  public float BottomLineY = 0.8f;

  bool isBoxScaled;
  bool TopLineReached;
  bool BottomLineReached;

  /// <summary>
  /// Viewport units the bottom line moves per TranslateBoxDown call. It is recomputed each call as
  /// deltaTime / ReduceSpeed, so ReduceSpeed must be nonzero, and a larger value slows the slide.
  /// </summary>
  float Relative_Y_Pos_Inc = 0.01f;
  float RelativeHeight;
  public float Translate_Y_Point;

  bool isBoxSlidingDone;

  public int ReduceSpeed = 1;

  // Use this for initialization
  void Start ()
  {

  }
  
  // Update is called once per frame
  void Update ()
  {

  }

  public void ShowBox ()
  {
    // Each branch eases by deltaTime*4 of the remaining gap per call and snaps to its target once
    // within 0.01, so the three parts finish independently. The box and top line are expected to
    // approach from below, and the bottom line from above.
    if (!isBoxScaled) {
      Vector3 ScaleVector = Box.transform.localScale;
      ScaleVector = Vector3.Lerp (ScaleVector, new Vector3(ScaleVector.x, BoxScaleY, ScaleVector.z ), Time.deltaTime * 4f);
      Box.transform.localScale = ScaleVector;
      if (Box.transform.localScale.y > BoxScaleY - 0.01f) {
        Box.transform.localScale = new Vector3 (ScaleVector.x, BoxScaleY, ScaleVector.z);
        isBoxScaled = true;
      }
    }

    if (!TopLineReached) {
      TopLine.transform.position = Vector3.Lerp (TopLine.transform.position, new Vector3 (TopLine.transform.position.x, TopLineY, TopLine.transform.position.z), Time.deltaTime * 4f);
      if (TopLine.transform.position.y > TopLineY - 0.01f) {
        TopLine.transform.position = new Vector3 (TopLine.transform.position.x, TopLineY, TopLine.transform.position.z);
        TopLineReached = true;
      }
    }

    if (!BottomLineReached) {
      BottomLine.transform.position = Vector3.Lerp (BottomLine.transform.position, new Vector3 (BottomLine.transform.position.x, BottomLineY, BottomLine.transform.position.z), Time.deltaTime * 4f);
      if (BottomLine.transform.position.y <= BottomLineY + 0.01f) {
        BottomLine.transform.position = new Vector3 (BottomLine.transform.position.x, BottomLineY, BottomLine.transform.position.z);
        BottomLineReached = true;
      }
    }
  }

  public bool isBoxShown ()
  {
    return isBoxScaled && BottomLineReached && TopLineReached;
  }

  public void TranslateBoxDown ()
  {
    if (Translate_Y_Point <= BottomLine.transform.position.y) {
      Relative_Y_Pos_Inc = Time.deltaTime / ReduceSpeed;
      // Converts the same fraction to pixels. Example: deltaTime 0.02, ReduceSpeed 1 and screen
      // height 720 give 0.02 units and 14.4 pixels per call.
      RelativeHeight = Screen.height * Relative_Y_Pos_Inc;
      Vector3 R_BottomLine_Pos = BottomLine.transform.position;
      R_BottomLine_Pos.y = R_BottomLine_Pos.y - Relative_Y_Pos_Inc;
      BottomLine.transform.position = R_BottomLine_Pos;

      Rect RBoxPixelInset = Box.pixelInset;
      // Lowering the inset's y while adding the same amount to its height keeps the box's top edge
      // fixed and extends the box downward under the moving line.
      RBoxPixelInset.y = RBoxPixelInset.y - RelativeHeight;
      RBoxPixelInset.height = RBoxPixelInset.height + RelativeHeight;
      Box.pixelInset = RBoxPixelInset;
    } else {
      isBoxSlidingDone = true;
    }
  }

  public bool isBoxSlided ()
  {
    return isBoxSlidingDone;
  }
}

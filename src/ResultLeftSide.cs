/*
 * Runs the left result panel's reveal as a one-way sequence of stages, advancing at most one stage
 * per frame until stage 9 finishes. It opens the box through ResultBoxOpen, shows the stats and
 * waits for their finish-time count, and drops this panel into place. It then slides the box down,
 * places the bottom stats, waits 0.8 s in a coroutine and slides the panel left. The static
 * AreStagesCompleted flag, cleared in Start, tells ResultRightSide when to begin.
 */
using UnityEngine;
using System.Collections;

public class ResultLeftSide : MonoBehaviour
{
  public GameObject LeftBox;
  public GameObject WinStats;
  public GameObject BottomStats;
  bool isDelayStarted;
  float PlayerTime;
  float AiTime;
  int Stage = -1;
  public static bool AreStagesCompleted = false;

  // Use this for initialization
  void Start ()
  {
    AreStagesCompleted = false;
    Stage = 0;
  }
  
  // Update is called once per frame
  void Update ()
  {
    if (Stage <= 9) {
      ShowStages ();
    }
  }

  void ShowStages ()
  {
    switch (Stage) {
      case 0:
      LeftBox.GetComponent<ResultBoxOpen> ().ShowBox ();
      if (LeftBox.GetComponent<ResultBoxOpen> ().isBoxShown ()) {
        Stage++;
      }
      break;
      case 1:
      WinStats.SetActive (true);
      Stage++;
      break;
      case 2:
      // Stages 2 and 3 only advance, adding two idle frames after the stats object is activated.
      Stage++;
      break;
      case 3:
      Stage++;
      break;
      case 4:
      if (WinStats.GetComponent<ResultLeftStats> ().DisplayFinishingTime ()) {
        Stage++;
      }
      break;
      case 5:  

      transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, 0.063f, transform.position.z),Time.deltaTime * 8f);
      if (transform.position.y >= 0.059f) {
        transform.position = new Vector3 (transform.position.x, 0.063f, transform.position.z);
        Stage++;
      }
      break;
      case 6:
      LeftBox.GetComponent<ResultBoxOpen> ().TranslateBoxDown ();
      if (LeftBox.GetComponent<ResultBoxOpen> ().isBoxSlided ()) {
        Stage++;
      }
      break;
      case 7:
      BottomStats.transform.position = new Vector3 (BottomStats.transform.position.x,0.02f, BottomStats.transform.position.z);
      Stage++;
      break;
      case 8:
      // The flag keeps the coroutine from starting again on later frames while it waits. Delay
      // advances the stage itself.
      if (!isDelayStarted) {
        isDelayStarted = true;
        StartCoroutine (Delay (0.8f));
      }
      break;
      case 9:
      transform.position = Vector3.Lerp (transform.position, new Vector3 (-0.18f, transform.position.y, transform.position.z),Time.deltaTime * 2f);
      // Snaps to -0.18 as soon as x reaches -0.017 or less, well short of the lerp target. It then
      // sets the flag and moves to stage 10, which Update ignores.
      if (transform.position.x <= -0.017f) {
        transform.position = new Vector3 (-0.18f, transform.position.y, transform.position.z);
        AreStagesCompleted = true;
        Stage++;
      }
      break;
    }
  }

  IEnumerator Delay (float time_)
  {
    yield return new WaitForSeconds (time_);
    isDelayStarted = false;
    Stage++;
  }

}

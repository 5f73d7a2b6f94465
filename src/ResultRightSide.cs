/*
 * Starts the right result panel once ResultLeftSide.AreStagesCompleted is set. It activates and
 * opens the box each frame, then slides the reward bars in through ResultRightStat, and it relays
 * ResultScreenManager's total-value and go-ahead calls to that component.
 */
using UnityEngine;

public class ResultRightSide : MonoBehaviour
{

  public GameObject BoxOpen;
  public GameObject BarStats;

  ResultBoxOpen BoxRef;
  ResultRightStat RightStatRef;

  // Use this for initialization
  void Awake ()
  {
    GuiPorting.OnPortingDone += DisableAfterPorting;
  }

  void Start ()
  {
    BoxRef = BoxOpen.GetComponent<ResultBoxOpen> ();
    RightStatRef = BarStats.GetComponent<ResultRightStat> ();
  }
  
  // Update is called once per frame
  void Update ()
  {
    if (ResultLeftSide.AreStagesCompleted) {	// Wait the completion of Left Box Processing
      if (!BoxOpen.activeSelf) {
        BoxOpen.SetActive (true);	// Enable Box
      }
      // Called every frame. Once the box is shown, ShowBox does nothing more.
      BoxRef.ShowBox ();
      if (BoxRef.isBoxShown ()) {
        RightStatRef.TakeBarsInside ();
      }	
    }
  }

  void DisableAfterPorting ()
  {
    BoxOpen.SetActive (false);
    GuiPorting.OnPortingDone -= DisableAfterPorting;
  }

  public void SetTotalRewardValue ()
  {
    RightStatRef.SetTotalValue ();
  }

  public bool isGoAheadSignalRecieved ()
  {
    return RightStatRef.isGoAheadSignalRecieved ();
  }
}

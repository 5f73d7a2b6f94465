/*
 * Sets up the result screen's buttons from the game mode and tutorial state and turns touches on
 * them into scene loads. Input is accepted only after ResultRightStat's go-ahead signal, once the
 * tutorial is shown, or in mode 0. Each accepted touch also asks the right side to credit the
 * reward total, which it does once.
 */
using UnityEngine;

public class ResultScreenManager : MonoBehaviour
{
	
  public GameObject LeftSide;
  public GameObject RightSide;
  public GUITexture NextButton;
  public GUITexture RestartButton;
  public GUITexture BackButton;

  Singleton singletonObj;

  void Awake ()
  {
    Singleton.CurrentScene = 6;
    // Any restart counted since the last Next press flags an ad for this screen.
    if (Singleton.RestartCount >= 1) {
      Singleton.ShowResultScreenAd = true;
    }
  }

  void Start ()
  {
    singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();

    if (singletonObj.GetUserSelectedMode () == 0) {
      RestartButton.enabled = false;
    }
    BackButton.enabled = false;
    // During the mode 1 tutorial only one button is offered: Next after a win, Restart after a
    // loss.
    if (singletonObj.GetUserSelectedMode () == 1 && !Singleton.isTutorialShown) {
      if (singletonObj.isPlayerFirst) {
        RestartButton.enabled = false;
        NextButton.enabled = true;
      } else {
        NextButton.enabled = false;
        RestartButton.enabled = true;
      }
    }

    // Consumes the flag. The restart count resets and the ads manager's request flag is cleared.
    if (Singleton.ShowResultScreenAd) {
      Singleton.ShowResultScreenAd = false;
      Singleton.RestartCount = 0;
      UnityAdsManager.isShowAdRequired = false;
    }
  }

  void Update ()
  {
    if (RightSide.GetComponent<ResultRightSide> ().isGoAheadSignalRecieved () || Singleton.isTutorialShown || singletonObj.GetUserSelectedMode () == 0 ) {
      if (Input.touchCount > 0) {
        if (Input.GetTouch (0).phase.Equals (TouchPhase.Began)) {
          if (NextButton.HitTest (Input.GetTouch (0).position) && NextButton.enabled) {
            Singleton.RestartCount = 0;
            // Next goes to scene 7 in mode 0. Otherwise it goes to scene 2 while the tutorial is
            // not shown, and to scene 1 after.
            if (singletonObj.GetUserSelectedMode () == 0) {
              Application.LoadLevel (7);
            } else {
              if (!Singleton.isTutorialShown) {
                Application.LoadLevel (2);
              } else {
                Application.LoadLevel (1);
              }
            }
          }
          if (singletonObj.GetUserSelectedMode () == 1) {
            if (RestartButton.HitTest (Input.GetTouch (0).position) && RestartButton.enabled) {
              Application.LoadLevel (5);
              // The scene loads at the end of the frame, so this increment still runs and carries
              // into the next result screen's Awake.
              Singleton.RestartCount ++;
            }
          }
          RightSide.GetComponent<ResultRightSide> ().SetTotalRewardValue ();					
        }
      }
    }
  }
}

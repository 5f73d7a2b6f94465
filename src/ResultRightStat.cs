/*
 * Computes the race reward and its bonus lines from Singleton in Start and shows them with their
 * total. Each TakeBarsInside call then slides the current bar in, one bar at a time. When the last
 * bar becomes current, SetTotalValue credits the total to the HUD once and restarts the background
 * music. After the last bar lands, and only when the result tutorial is due, it raises the
 * go-ahead signal and may show a guide dialogue.
 */
using UnityEngine;

public class ResultRightStat : MonoBehaviour
{
	
  public GameObject[] Bars = new GameObject[1];
  public float FinalXpos = -0.5f;
  int BarIndex;
  public GUIText RewardText ;
  public GUIText PerfectStartText ;
  public GUIText PerfectShiftText ;
  public GUIText GoodShiftText ;
  public GUIText Total ;
  bool GoAheadSignalReceived;
	
  Singleton singletonObj;
  TopHudManager TopHudManagerObj;

  private AudioSource[] AudioBuffer;

  /// <summary>
  /// Starting value only; Start replaces it with GetRewardAmount.
  /// </summary>
  private int FinalRewardAmount = 1000;
  bool isSlideInFirstBar = true;

  // Use this for initialization
  void Start ()
  {
    singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
    TopHudManagerObj = GameObject.Find ("TopHudManager").GetComponent<TopHudManager> ();
    AudioBuffer = transform.GetComponents<AudioSource> ();
    FinalRewardAmount = GetRewardAmount ();
    RewardText.text = string.Empty + GetFinalRewardAmount ();
    PerfectStartText.text = string.Empty + GetPerfectStartAmount ();
    PerfectShiftText.text = string.Empty + GetPerfectShiftAmount ();
    GoodShiftText.text = string.Empty + GetGoodShiftAmount ();
    // The sum of the four displayed lines. E.g. reward 1000, base 1000, a perfect start, 3 perfect
    // shifts and 3 good shifts give 1000+70+42+36 = 1148.
    totalAmount = GetRewardAmount () + GetPerfectStartAmount () + GetPerfectShiftAmount () + GetGoodShiftAmount ();
    Total.text = string.Empty + totalAmount;
    // Cleared here so the tutorial check after the last bar can fire on each visit to this screen.
    singletonObj.isResultTutorialShown = false;
  }
  
  public void TakeBarsInside ()
  {
    if (isSlideInFirstBar) {
      AudioBuffer [0].Play ();
      isSlideInFirstBar = false;
    }
    // Runs every frame once the last bar is current. The isTotalValueSet flag in SetTotalValue
    // limits the credit to one.
    if (BarIndex == Bars.Length - 1) {
      SetTotalValue ();
    } 
    if (BarIndex <= Bars.Length - 1) {
      Bars [BarIndex].transform.position = Vector3.Lerp (Bars [BarIndex].transform.position, new Vector3 (FinalXpos, Bars [BarIndex].transform.position.y, Bars [BarIndex].transform.position.z), Time.deltaTime * 11f);
      // Bars move left toward FinalXpos and snap once within 0.005. The slide sound plays on each
      // arrival except the last bar's, and once BarIndex passes the end no bar moves.
      if (Bars [BarIndex].transform.position.x < FinalXpos + 0.005f) {
        if (BarIndex < Bars.Length - 1) {
          AudioBuffer [0].Play ();
        }
        Bars [BarIndex].transform.position = new Vector3 (FinalXpos, Bars [BarIndex].transform.position.y, Bars [BarIndex].transform.position.z);			
        BarIndex ++;
        // The go-ahead signal is raised only here, so ResultScreenManager also accepts input
        // without it when the tutorial is shown or in mode 0.
        if (BarIndex > Bars.Length - 1 && TutorialManager.TutObj != null && !singletonObj.isResultTutorialShown && !Singleton.isTutorialShown ) {
          GoAheadSignalReceived = true;						
          if (singletonObj.isPlayerFirst) {
            singletonObj.isResultTutorialShown = true;
            if (!Singleton.isGamePlayTutorialShown) {
              TutorialManager.TutObj.ShowGuidDialogue (3);
            }
            Singleton.isGamePlayTutorialShown = true;
          } else {
            if (!Singleton.isGamePlayTutorialShown) {
              TutorialManager.TutObj.ShowGuidDialogue (4);
            }
          }
        }
      }
    }
  }
	
  bool isTotalValueSet;
  int totalAmount;

  public void SetTotalValue ()
  {
    if (!isTotalValueSet) {
      AudioBuffer [1].Play ();
      isTotalValueSet = true;
      // Also reached from ResultScreenManager on any tap, so the credit can happen before the bars
      // finish. Either way it happens once.
      TopHudManagerObj.SetDollarValue (totalAmount, false, true);
      if (Singleton.isAudioON) {
        singletonObj.EnableAudio ();
        singletonObj.GetComponent<AudioSource> ().volume = 1f;
        singletonObj.PlayBackgroundMusic ();
      }
    }
  }
	
  public bool isGoAheadSignalRecieved ()
  {
    return GoAheadSignalReceived;
  }

  public int GetRewardAmount ()
  {
    if (singletonObj.GetUserSelectedMode () == 0) {
      if (singletonObj.isPlayerFirst) {
        return singletonObj.GetRewardAmount ();
      }	
      // A mode 0 loss earns 18% of the lost amount, truncated.
      return (int)(singletonObj.GetLostAmount () * 0.18f);
    } else {
      if (singletonObj.isPlayerFirst) {
        return singletonObj.GetRewardAmount ();
      }

      // A loss in other modes pays a share of the reward set by difficulty 0, 1 or 2: 20%, 18% or
      // 14%. Any other level gives 0. Example: reward 2000 at level 1 gives 360.
      float rate = 0f;
      if (singletonObj.GetModeDifficultyLevel () == 0) {
        rate = 0.2f;
      }
      if (singletonObj.GetModeDifficultyLevel () == 1) {
        rate = 0.18f;
      }						
      if (singletonObj.GetModeDifficultyLevel () == 2) {
        rate = 0.14f;
      }						

      return (int)(singletonObj.GetRewardAmount () * rate);							
    }
  }

  public int GetFinalRewardAmount ()
  {
    if (singletonObj.GetUserSelectedMode () == 0) {
      return FinalRewardAmount;
    } else {
      return FinalRewardAmount;
    }
  }

  public int GetPerfectStartAmount ()
  {
    if (singletonObj.isPefectStart > 0) {
      return (int)(GetOtherElementsReward () * 0.07f);				
    } else
      return 0;
  }
  public int GetPerfectShiftAmount ()
  {
    // Multiplies before truncating, so 2 perfect shifts on a base of 500 give (int)(2 * 7) = 14.
    // Each good shift likewise adds 1.2%.
    return (int)(singletonObj.NumberOfPerfectShifts * (GetOtherElementsReward () * 0.014f));
  }
  public int GetGoodShiftAmount ()
  {
    return (int)(singletonObj.NumberOfGoodShifts * (GetOtherElementsReward () * 0.012f));
  }

  int GetOtherElementsReward ()
  {
    int Amount = 0;
    if (singletonObj.GetUserSelectedMode () == 0) {
      Amount = singletonObj.GetLostAmount ();
    } else {
      Amount = singletonObj.GetRewardAmount ();
    }
    // Until the gameplay tutorial has been shown, the bonus base is fixed at 500.
    if (!Singleton.isGamePlayTutorialShown) {
      Amount = 500;
    }
    return Amount;
  }

}

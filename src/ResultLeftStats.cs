/*
 * Fills in the left result panel. On Start it records the game and the win or loss in Singleton,
 * plays the matching sound, writes the speed stats and sets both car images. ResultLeftSide calls
 * DisplayFinishingTime each frame, and it counts both finish times up until both are shown, then
 * marks the winner. AudioBuffer follows the order of the object's AudioSource components, indexes
 * 0 to 3: win, lose, counting, final. The object deactivates itself when GuiPorting.OnPortingDone
 * fires.
 */
using UnityEngine;

public class ResultLeftStats : MonoBehaviour
{

  Singleton singletonObj;

  public GUITexture PlayerTexture;
  public GUITexture AiTexture;

  public GUIText[] StatsText = new GUIText[1];
  public GUIText PlayerTime;
  public GUIText AiTime;
  float PlayerIncValue;
  float AiIncValue;
  float PlayerTimeCounter;
  float AiTimeCounter;
  bool PlayerCounterReached;
  bool AiCounterReached;

  bool isPlayerFinishTimeSoundPlayed;
  bool isAiFinishTimeSoundPlayed;

  public Texture2D WinnerImage;
  public Texture2D LoserImage;
  public GameObject WinnerObj; 
  public GameObject LoserObj; 

  private AudioSource[] AudioBuffer;

  void Awake ()
  {
    GuiPorting.OnPortingDone += DisableAfterPorting;
  }

  // Use this for initialization
  void Start ()
  {
    singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
    singletonObj.SetNumberOfGamesPlayed (singletonObj.GetNumberOfGamesPlayed () + 1);
    // Must be filled before SetDisplayStats, which plays from it.
    AudioBuffer = transform.GetComponents<AudioSource> ();
    SetDisplayStats ();
    PlayerTexture.texture = singletonObj.PlayerCarTexture;
    AiTexture.texture = singletonObj.AiCarTexture;
    // A fortieth of each finish time, so each counter reaches its final value after about 40 calls
    // whatever the race length. Example: 12.5 s gives steps of 0.3125 s.
    PlayerIncValue = singletonObj.PlayerFinishTime / 40f;
    AiIncValue = singletonObj.AiFinishTime / 40f;
  }

  void DisableAfterPorting ()
  {
    transform.gameObject.SetActive (false);
    // Unsubscribes so the static event holds no handler for this object once it has fired.
    GuiPorting.OnPortingDone -= DisableAfterPorting;
  }

  void SetDisplayStats ()
  {     
    if (singletonObj.isPlayerFirst) {
      // Only mode 0 also counts defeated opponents and logs a custom event carrying the running
      // total.
      if (singletonObj.GetUserSelectedMode () == 0) {
        singletonObj.SetNumberOfOpponentsDefeated (singletonObj.GetNumberOfOpponentsDefeated () + 1);
        int NumberOfOpponentsDefeated = singletonObj.GetNumberOfOpponentsDefeated ();
        string OpponentDefeatedFlurryEvents = "Times Gangster " + NumberOfOpponentsDefeated + " Defeated";
        FlurryManager.FlurryManagerObj.LogCustomEvent (OpponentDefeatedFlurryEvents);
      }
      AudioBuffer [0].Play ();
      Singleton.PlayerGameCount_Win ++;
    } else {
      Singleton.PlayerGameCount_Lose ++;
      AudioBuffer [1].Play ();
    }

    StatsText [0].guiText.text = string.Empty + singletonObj.PlayerTopSpeed;
    StatsText [1].guiText.text = string.Empty + singletonObj.PlayerCrossSpeedSixty.ToString ("F2") + " s";
    // A crossing time of zero or less is shown as a dash.
    if (singletonObj.PlayerCrossSpeedHundered > 0f) {
      StatsText [2].guiText.text = string.Empty + singletonObj.PlayerCrossSpeedHundered.ToString ("F2") + " s";
    } else {
      StatsText [2].guiText.text = "   -";	
    }
    StatsText [3].guiText.text = string.Empty + singletonObj.AiTopSpeed;
    if (singletonObj.AiCrossSpeedSixty > 0f) {
      StatsText [4].guiText.text = string.Empty + singletonObj.AiCrossSpeedSixty.ToString ("F2") + " s";
    } else {
      StatsText [4].guiText.text = "  -";
    }
    if (singletonObj.AiCrossSpeedHundered > 0f) {
      StatsText [5].guiText.text = string.Empty + singletonObj.AiCrossSpeedHundered.ToString ("F2") + " s";
    } else {
      StatsText [5].guiText.text = "  -";	  
    }
  }

  public bool DisplayFinishingTime ()
  {
    if (!PlayerCounterReached) {
      if (!isPlayerFinishTimeSoundPlayed) {
        isPlayerFinishTimeSoundPlayed = true;
        AudioBuffer [2].Play ();
      }
      // Adds a step only while another step stays within the finish time. Otherwise it stops the
      // counting sound and shows the exact finish time, so the display never overshoots.
      if (PlayerTimeCounter <= singletonObj.PlayerFinishTime - PlayerIncValue) {
        PlayerTimeCounter += PlayerIncValue;
        PlayerTime.text = string.Empty + PlayerTimeCounter.ToString ("F3") + " s";
      } else {
        AudioBuffer [2].Stop ();
        PlayerCounterReached = true;
        PlayerTime.text = string.Empty + singletonObj.PlayerFinishTime.ToString ("F3") + " s";
      }
    }
    if (!AiCounterReached) {
      if (!isAiFinishTimeSoundPlayed) {
      }
      if (AiTimeCounter <= singletonObj.AiFinishTime - AiIncValue) {
        AiTimeCounter += AiIncValue;
        AiTime.text = string.Empty + AiTimeCounter.ToString ("F3") + " s";
      } else {
        AiCounterReached = true;
        AiTime.text = string.Empty + singletonObj.AiFinishTime.ToString ("F3") + " s";
      }
    }
    // Returns true once both counters are done. ResultLeftSide then moves on, so the final sound
    // and images are set once.
    if (PlayerCounterReached && AiCounterReached) {
      AudioBuffer [3].Play ();
      SetWinnerLoserText ();
      return true;
    }
    return false;
  }

  void SetWinnerLoserText ()
  {
    // WinnerObj and LoserObj keep their slots. A player loss swaps the two images between them
    // instead.
    if (singletonObj.isPlayerFirst) {
      WinnerObj.GetComponent<GUITexture> ().guiTexture.texture = WinnerImage;
      LoserObj.GetComponent<GUITexture> ().guiTexture.texture = LoserImage;
    } else {
      WinnerObj.GetComponent<GUITexture> ().guiTexture.texture = LoserImage;
      LoserObj.GetComponent<GUITexture> ().guiTexture.texture = WinnerImage;	
    }
  }

}

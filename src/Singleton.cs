using UnityEngine;

/// <summary>
/// Kept across levels. Holds the player's selections and progress, the last race's results and the
/// tutorial flags. In career (mode 0) the race's values come from the rival that GangDetails picks.
/// </summary>
public class Singleton : MonoBehaviour {

	public static int CurrentScene;
	public static bool isTutorialShown,isGamePlayTutorialShown;
	public static bool isAudioON = true;
	public static int NumberOfGamePlayedBeforeAds,LoseCount,RestartCount;
	public static int PlayerGameCount_Win,PlayerGameCount_Lose;
	public static bool ShowResultScreenAd;

	// The player's selections: mode 0 career, 1 quick race; distance 1 quarter mile, 2 half mile;
	// difficulty 0 to 2.
	public int SelectedCar,SelectedMode,QuickRaceDistance = 1,DifficultyLevel;
	public int NumberOfOpponentsDefeated,NumberOfGamesPlayed,Dollars;
	// Per car, indexed by car id.
	public int[] EngineLevel = new int[9],TurboLevel = new int[9],Int_Ex_Level = new int[9],BodyLevel = new int[9],TyreLevel = new int[9];
	public int[] NitroLevel = new int[9],CarColor = new int[9];

	// The last race.
	public bool isPlayerFirst;
	public int isPefectStart,NumberOfGoodShifts,NumberOfPerfectShifts;
	public float PlayerFinishTime,AiFinishTime;
	public int PlayerTopSpeed,AiTopSpeed;
	public float PlayerCrossSpeedSixty,PlayerCrossSpeedHundered,AiCrossSpeedSixty,AiCrossSpeedHundered;
	public Texture2D PlayerCarTexture,AiCarTexture;
	public int QuickRaceCarColor = -1;
	public bool isPedalTutorialShown,isGuideIntroShown,isGearTutorialShown,isResultTutorialShown;

	// A quick race's prize by difficulty.
	private static readonly int[] QuickRacePrize = {2000,3000,5000};

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The rival of this race: each level holds a GangDetails, which picks it in its Awake.
	/// </summary>
	private GangDetails GetRival(){
		return GameObject.Find("GangDetails").GetComponent<GangDetails>();
	}

	public int GetUserSelectedCar(){ return SelectedCar; }
	public int GetUserSelectedMode(){ return SelectedMode; }
	public int GetModeDifficultyLevel(){ return DifficultyLevel; }

	public int GetModeRaceDistance(){
		if(SelectedMode == 0)
			return GetRival().GetDistanceType();
		return QuickRaceDistance;
	}

	/// <summary>
	/// Career races the rival's car; a quick race the player's own.
	/// </summary>
	public int GetAiCarSpwanId(){
		if(SelectedMode == 0)
			return GetRival().GetCarID();
		return SelectedCar;
	}

	public int GetRewardAmount(){
		if(SelectedMode == 0)
			return GetRival().GetRewardAmount();
		return QuickRacePrize[DifficultyLevel];
	}

	/// <summary>
	/// The base of a lost race's pay and of the start and shift bonuses.
	/// </summary>
	public int GetLostAmount(){
		return GetRewardAmount();
	}

	public int GetEngineLevel(int CarID_){ return EngineLevel[CarID_]; }
	public int GetTurboLevel(int CarID_){ return TurboLevel[CarID_]; }
	public int GetInt_Ex_Level(int CarID_){ return Int_Ex_Level[CarID_]; }
	public int GetBodyLevel(int CarID_){ return BodyLevel[CarID_]; }
	public int GetTyreLevel(int CarID_){ return TyreLevel[CarID_]; }
	public int GetCarNitroLevel(int CarID_){ return NitroLevel[CarID_]; }
	public int GetCarCustomizedColor(int CarID_){ return CarColor[CarID_]; }

	public int GetNumberOfGamesPlayed(){ return NumberOfGamesPlayed; }
	public void SetNumberOfGamesPlayed(int Count_){ NumberOfGamesPlayed = Count_; }
	public int GetNumberOfOpponentsDefeated(){ return NumberOfOpponentsDefeated; }
	public void SetNumberOfOpponentsDefeated(int Count_){ NumberOfOpponentsDefeated = Count_; }

	// The background music is this object's own AudioSource.
	public void MuteBackgroundMusic(){ audio.volume = 0; }
	public void PlayBackgroundMusic(){ audio.Play(); }
	public void DisableAudio(){ audio.enabled = false; }
	public void EnableAudio(){ audio.enabled = true; }
}

/*
 * Runs one race scene. Awake resets the per-race stats held in Singleton and, after a 1 s delay,
 * spawns the AI car, the player car and the camera manager. isCinematicsRunning holds the HUD back
 * until the intro camera clears it. Update watches the player's finish and status-line flags. On
 * finish it fills Singleton with both cars' times and speeds, shows a win or lose message and
 * photographs each car. After both pictures are taken it may show an interstitial ad, then loads
 * scene 6.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {

	private Singleton singletonObj;
	public int SelectedCar;
	private CarList CarListObj;
	public static bool isCinematicsRunning = false;
	public Transform PlayerCarSpwanPos,AiCarSpwanPos;
	public Transform FinishLine_1_4_mile,FinishLine_1_2_mile,FinishStatusTriggerLine_1_4_mile,FinishStatusTriggerLine_1_2_mile;
	public GameObject FinishLineMark_1_4_Mile,FinishLineMark_1_2_Mile;
	[HideInInspector]
	public GameObject PlayerCarObject;
	private GameObject AiCarObject;
	private PlayerController playerControllerRef;
    private AiController AiControllerRef;
	private CameraManager CameraManagerRef;
	public GameObject CameraManagerObj,HudObj;
	public static bool isRaceStarted;
	private bool isHudActivated;
	public Transform CarPictureSpwanPos;
	public GameObject ScreenshotCamera;
	/// <summary>
	/// Stays 0 unless the player finishes while the AI is below 0.85 progress; PrepareResultScreen
	/// treats 0 or less as having no estimate.
	/// </summary>
	private float EstimatedAiFinishTime;
	private Vector3 FinishLine;
	private AudioSource[] AudioBuffer;
	private int AiCarIDSpawn;
	public GameObject FinishMessgae,FinishBackground;
	private Animator AnimatorObj;
	/// <summary>
	/// Reused for the finish message: z is 0 when the background is placed, then raised to 50 for
	/// the message text.
	/// </summary>
	private Vector3 TempPosition = Vector3.zero;

	private int SelectedTrackLength = 1;

	private bool isResultSoundPlayed;
	private bool isIntroTutorialShown,isFinishCameraActivated,isFinishMessageShown;
	private bool isLoseGuideShown;
	private bool isPlayerCarPictureCaptured,isAiCarPictureCaptured,isScreenCapturing;

	void Awake () {
		// The handler unsubscribes itself, so it runs once.
		GuiPorting.OnPortingDone += DisableAfterPorting;
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		CarListObj = GameObject.FindGameObjectWithTag("CarList").GetComponent<CarList>();
		Singleton.CurrentScene = 5;
		singletonObj.MuteBackgroundMusic();
		singletonObj.DisableAudio();
		AnimatorObj = FinishMessgae.GetComponent<Animator>();
		singletonObj.isPlayerFirst = false;
		singletonObj.isPefectStart=0;
		singletonObj.NumberOfGoodShifts=0;
		singletonObj.NumberOfPerfectShifts = 0;

		// Until the gameplay tutorial has been shown, the player always gets car 4 instead of
		// their own selection.
		if(Singleton.isGamePlayTutorialShown == false)
		{
			SelectedCar = 4;
		}
		else
		{
			SelectedCar = singletonObj.GetUserSelectedCar();
		}
		isCinematicsRunning = true;
		StartCoroutine(SpwanCars(1));
	}

	private void DisableAfterPorting(){
		FinishMessgae.SetActive(false);
		FinishBackground.SetActive(false);
		GuiPorting.OnPortingDone -= DisableAfterPorting;
	}
	
	void Start () {
	
		// The object needs at least two AudioSources, because index 1 plays on a loss.
		AudioBuffer = GetComponents<AudioSource>();
		SetupFinishLines();

		// Counts races toward the interstitial ad in CaptureCarScreenshots, which resets the count
		// to 0.
		Singleton.NumberOfGamePlayedBeforeAds++;
		
		
	}

	void Update () {
		

		// Nothing is checked while time is paused at timeScale 0, but the finish slow-motion at
		// 0.6 still passes.
		if(Time.timeScale != 0)
		{
			if(playerControllerRef != null)
			{
				// While this flag stays set, PrepareResultScreen runs every frame and each call
				// starts a new Delay coroutine. The one-shot flags in the result path stop the
				// sound and the message from repeating.
				if(playerControllerRef.isFinishLineReached)
				{
					CameraManagerRef.DeregisterCameraEvents();

					// The player finished first, so the AI time is estimated from its progress.
					// With spawn z 0, finish z 400, AI at z 300 and a player time of 12 s: AiProgress
					// 0.75, estimate 12*(2-0.75)=15 s. At 0.85 or more no estimate is made and the
					// AI's own time is used.
					if(AiControllerRef.isFinishLineReached==false)
					{
						singletonObj.isPlayerFirst = true;
						float AiProgress = (GetAiCarObject().transform.position.z - AiCarSpwanPos.position.z) / (FinishLine.z - PlayerCarSpwanPos.position.z);
						
						if(AiProgress < 0.85f)
						{
							EstimatedAiFinishTime = playerControllerRef.GetFinishTime() * (2 - AiProgress);
						}
					}
					
					isRaceStarted = false;
					PrepareResultScreen();
				}
				// Time slows to 0.6 and the finish camera takes over, once per race through
				// isFinishCameraActivated.
				if(playerControllerRef.isStatusLineReached && !isFinishCameraActivated){
					isFinishCameraActivated = true;
					Time.timeScale = 0.6f;
					CameraManagerRef.ActivateCamera(CameraManager.Index.Finisline_Forth);
				}
				
			}
			
			// Runs once after CinematicsManager clears isCinematicsRunning. The pedal dialogue
			// appears only while both tutorial flags are false.
			if(isCinematicsRunning==false && isHudActivated==false)
			{
				ActivateHUD();
				if(TutorialManager.TutObj != null && singletonObj.isPedalTutorialShown==false && Singleton.isTutorialShown==false)
				{
					singletonObj.isPedalTutorialShown = true;
					TutorialManager.TutObj.ShowNormalDialogue (1);
				}
			}
		}

	}

	public void SetupFinishLines()
	{
		// Distance mode 1 selects the quarter-mile line, and any other value selects the half
		// mile. Only the chosen line keeps its trigger colliders enabled, and its position is
		// stored in FinishLine for the AI progress estimate.
		if(singletonObj.GetModeRaceDistance()==1){
			FinishLine_1_2_mile.transform.collider.enabled = false;
			FinishStatusTriggerLine_1_2_mile.transform.collider.enabled = false;
			FinishLineMark_1_2_Mile.SetActive(false);
			FinishLineMark_1_4_Mile.SetActive(true);
			FinishLine = FinishLine_1_4_mile.position;
		}
		else{
			FinishLine_1_4_mile.transform.collider.enabled = false;
			FinishStatusTriggerLine_1_4_mile.transform.collider.enabled = false;
			FinishLineMark_1_4_Mile.SetActive(false);
			FinishLineMark_1_2_Mile.SetActive(true);
			FinishLine = FinishLine_1_2_mile.position;
		}
	}

	private void PrepareResultScreen()
	{
		singletonObj.PlayerFinishTime = playerControllerRef.GetFinishTime();
		singletonObj.PlayerTopSpeed = playerControllerRef.GetTopSpeed();
		singletonObj.PlayerCrossSpeedSixty = playerControllerRef.GetCrossSixtySpeed();
		singletonObj.PlayerCrossSpeedHundered = playerControllerRef.GetCrossHunderedSpeed();

		// A value of 0 or less means no estimate was made, so the AI's own recorded finish time is
		// used.
		if(EstimatedAiFinishTime <=0){
			singletonObj.AiFinishTime = AiControllerRef.GetFinishTime();
		}else{
			singletonObj.AiFinishTime = EstimatedAiFinishTime;
		}
		// Times are compared as displayed, to 3 decimals. A visible tie goes to the player, and
		// the AI time gains 0.001. For example, 12.3454 and 12.3451 both show 12.345, so the AI
		// time becomes 12.3461, which shows as 12.346.
		string PlayerFinishtime = "" + singletonObj.PlayerFinishTime.ToString("F3");
		string AiFinishtime = "" + singletonObj.AiFinishTime.ToString("F3");
		if(PlayerFinishtime == AiFinishtime){
			singletonObj.isPlayerFirst = true;
			singletonObj.AiFinishTime+=0.001f;
		}
		if(singletonObj.isPlayerFirst == false && isResultSoundPlayed == false)
		{
			isResultSoundPlayed = true;
			// isResultSoundPlayed keeps the loss sound from restarting on later calls.
			AudioBuffer[1].Play();
		}
		singletonObj.AiTopSpeed = AiControllerRef.GetTopSpeed();
		singletonObj.AiCrossSpeedSixty = AiControllerRef.GetCrossSixtySpeed();
		singletonObj.AiCrossSpeedHundered = AiControllerRef.GetCrossHunderedSpeed();

		PlayerCarObject.transform.GetComponent<AudioSource>().audio.Stop();

		// The finish message waits 0.7 s, and the picture sequence then waits a further 1.5 s.
		StartCoroutine(Delay(0.7f));
	}

	IEnumerator Delay(float time_)
	{
		yield  return new WaitForSeconds(time_);

		if(isFinishMessageShown == false)
		{
			isFinishMessageShown = true;
			ShowFinishMessage();
		}
		StartCoroutine(MessageDisplayTime(1.5f));
	}

	void ShowFinishMessage(){
		Time.timeScale = 1.0f;
		FinishBackground.transform.position = TempPosition;
		FinishBackground.SetActive(true);

		TempPosition.z = 50;

		GUIText MessageTxtObj = FinishMessgae.GetComponent<GUIText>();
		
		if(singletonObj.isPlayerFirst == true)
		{
			MessageTxtObj.text = "YOU WIN!";
			MessageTxtObj.color = Color.green;
		}
		else{
			Singleton.LoseCount++;		
			MessageTxtObj.text = "YOU LOSE!";
			MessageTxtObj.color = Color.red;
		}
		FinishMessgae.transform.position = TempPosition;
		FinishMessgae.SetActive(true);
		AnimatorObj.SetBool("ShowMessage",true);
	}

	IEnumerator MessageDisplayTime(float time_)
	{
		yield  return new WaitForSeconds(time_);

		// LoseCount is static, so losses add up across races. From three losses on, guide dialogue
		// 8 is shown at most once per race and the count starts again.
		if(Singleton.isTutorialShown == true && TutorialManager.TutObj != null && isLoseGuideShown == false && singletonObj.isPlayerFirst == false && Singleton.LoseCount >= 3)
		{
			isLoseGuideShown = true;
			TutorialManager.TutObj.ShowGuidDialogue(8);
			Singleton.LoseCount = 0;
		}

		CaptureCarScreenshots();
	}

	IEnumerator SpwanCars(float time_)
	{
		yield  return new WaitForSeconds(time_);

		GetCarsReadyForRace();
	}

	void GetCarsReadyForRace()
	{
		SetupAiCar();
		SetupPlayerCar();
		var CameraObject = Instantiate(CameraManagerObj, PlayerCarSpwanPos.position, PlayerCarSpwanPos.rotation)as GameObject;
		CameraManagerRef = CameraObject.GetComponent<CameraManager>();
	}

	void ActivateHUD()
	{
		isHudActivated = true;
		Instantiate(HudObj, new Vector3(0,0,0), PlayerCarSpwanPos.rotation);
	}

	private void SetupPlayerCar(){

		// The player car is renamed VehiclePlayer and its engine audio starts; PrepareResultScreen
		// stops that audio later.
		PlayerCarObject = Instantiate(CarListObj.GetCar(SelectedCar), PlayerCarSpwanPos.position, PlayerCarSpwanPos.rotation) as GameObject;
		PlayerCarObject.name = "VehiclePlayer";
		PlayerCarObject.transform.localScale = new Vector3(1,1,1);
		PlayerCarObject.transform.GetComponent<AudioSource>().audio.Play();
		playerControllerRef = PlayerCarObject.GetComponent<PlayerController>();
		playerControllerRef.enabled = true;
		
	}

	private void SetupAiCar()
	{
		AiCarObject = Instantiate(CarListObj.GetCar(singletonObj.GetAiCarSpwanId()), AiCarSpwanPos.position, AiCarSpwanPos.rotation) as GameObject;
		AiCarObject.name = "VehicleAi";
		AiCarObject.transform.localScale = new Vector3(1,1,1);
		AiControllerRef = AiCarObject.GetComponent<AiController>();
		AiControllerRef.enabled = true;
	}

	public GameObject GetPlayerCarObject(){
		return PlayerCarObject;
	}

	public GameObject GetAiCarObject()
	{
		return AiCarObject;
	}

	/// <summary>
	/// Works as a sequence polled over repeated calls from MessageDisplayTime. The first call moves
	/// the player car to CarPictureSpwanPos and starts a capture. A later call collects the texture
	/// and hides the car, and the AI car then goes through the same steps. isScreenCapturing marks
	/// a capture in progress so that it is not restarted.
	/// </summary>
	void CaptureCarScreenshots(){

		ScreenshotCamera.SetActive(true);
		// Physics no longer moves kinematic bodies, so each car stays where it is placed for its
		// picture.
		if(AiCarObject != null){
			AiCarObject.rigidbody.isKinematic = true;
		}
		if(PlayerCarObject != null){
			PlayerCarObject.rigidbody.isKinematic = true;
		}

		if(PlayerCarObject != null && !isPlayerCarPictureCaptured){
			
			if(!isScreenCapturing){
				PlayerCarObject.transform.position = CarPictureSpwanPos.position;
				ScreenshotCamera.GetComponent<ScreenCapture>().TakeScreenshot(0,0,Screen.width,Screen.height);
				isScreenCapturing = true;
			}
			
			if(ScreenshotCamera.GetComponent<ScreenCapture>().isPictureCaptured()){
				singletonObj.PlayerCarTexture = ScreenshotCamera.GetComponent<ScreenCapture>().GetCatpuredTexture();
				PlayerCarObject.SetActive(false);
				isPlayerCarPictureCaptured = true;
				isScreenCapturing = false;
			}
		}
		
		if(isPlayerCarPictureCaptured && AiCarObject != null && !isAiCarPictureCaptured)
		{
			if(!isScreenCapturing){
				AiCarObject.transform.position = CarPictureSpwanPos.position;
				// Clears the captured flag left over from the player's picture, so the check below
				// waits for the AI shot.
				ScreenshotCamera.GetComponent<ScreenCapture>().SetPictureCaptured(false);
				ScreenshotCamera.GetComponent<ScreenCapture>().TakeScreenshot(0,0,Screen.width,Screen.height);
				isScreenCapturing = true;
			}
			if(ScreenshotCamera.GetComponent<ScreenCapture>().isPictureCaptured()){
				singletonObj.AiCarTexture = ScreenshotCamera.GetComponent<ScreenCapture>().GetCatpuredTexture();
				AiCarObject.SetActive(false);
				isAiCarPictureCaptured = true;
				isScreenCapturing = false;
		
				Time.timeScale = 1;
				if(TutorialManager.TutObj != null && singletonObj.isGearTutorialShown==false)
				{
					singletonObj.isGearTutorialShown = true;
				}
				singletonObj.EnableAudio();
				
				// && binds before ||, so an ad shows after 2 or more races, or after 1 while the
				// tutorial flag is false.
				if(Singleton.NumberOfGamePlayedBeforeAds >= 2 || Singleton.isTutorialShown == false && Singleton.NumberOfGamePlayedBeforeAds >= 1){
					
					// When no interstitial is loaded, UnityAdsManager is used instead.
					if(Advertisment.AdvertismentManagerRef.isInterstitialsLoaded())
					{
						Advertisment.AdvertismentManagerRef.ShowInterstitialAd();
					}
					else
					{
						UnityAdsManager.UnityAdsManagerRef.ShowIntertialAds();
					}

					if(Singleton.isTutorialShown == false)
					{
						Singleton.NumberOfGamePlayedBeforeAds=0;
					}
					else
					{
						Singleton.NumberOfGamePlayedBeforeAds=0;
					}
					
				}
				
				// Reached only after both car textures are stored in Singleton.
				Application.LoadLevel(6);
			}
		}
	}

}

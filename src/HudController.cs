/*
 * Runs the race HUD. Before the start, it turns a touch on the pedal into a level from 0 to 1,
 * which sets the shown RPM, and it blinks the pedal until the first touch. That first touch starts
 * a 3-2-1-GO countdown, and the race starts when it ends. During the race, LateUpdate reads
 * gearbox and nitro taps, updates the race time, RPM, speed text and track map. OnGUI draws the
 * rev dial and needle, and it calls CalculateShiftPoint, whose ShiftPointPhase sets the bulb
 * colours and is passed to the player car on every shift. Start must run first, because it finds
 * the Singleton, the GameManager and both car controllers that every later method uses.
 */
using UnityEngine;

public class HudController : MonoBehaviour
{
	
	public GameObject HudBottomGUI;
	public GameObject HudTopGUI;
    /// <summary>
    /// One dial texture per speedometer range; Start sets values above 3 to 3, so indices 0 to 3
    /// are read.
    /// </summary>
    public Texture2D[] dialTex = new Texture2D[4];
    /// <summary>
    /// Start replaces this with the car's maximum RPM. It is the divisor for both the needle angle
    /// and the shift-bulb percentages.
    /// </summary>
    public float MaximumCarRPM = 2000f;
    private int dialTexIndex;
	public Texture2D needleTex ;
	private Vector2 dialPos;
	/// <summary>
	/// The needle angle is stopAngle at 0 RPM and rises by (|stopAngle| + topRPMAngle) /
	/// MaximumCarRPM per RPM. For example, with stopAngle -120, topRPMAngle 120 and a maximum of
	/// 2000, 1000 RPM gives 1000 × 0.12 - 120 = 0 degrees.
	/// </summary>
	public float stopAngle;
	public float lastNeedleAngle;
	public float topRPMAngle; 
	
	public GUIText SpeedText;
	public GUIText TimeText;
	public GUIText GearNumText;
	public GUITexture Pedal;
	public GUITexture GearBox;
	public GUITexture NitroButton;
	public GUITexture NitroAvailableICon;
	public GameObject CountDownObj;
	public GUITexture CountDownBackground;
	public Texture[] CountDownTextures = new Texture[1];
	public GUITexture[] ShiftPointTextures = new GUITexture[1];
	public Texture[] ShiftPointColors = new Texture[1];
	public GameObject GearChangeStatusEffectObj;
	private AudioSource[] AudioBuffer;
	/// <summary>
	/// Static, so it is shared by every HUD and is read through GetCurrentRaceTime.
	/// </summary>
	public static float GameTime ;
	private int CarSpeed;
	public float CarRPM = 0 ;
	private GameManager GameManagerObj;
	private PlayerController PlayerObj;
	private AiController AiObj;
	private Touch touch;
	/// <summary>
	/// Blink state of the pedal before the countdown: 1 fades toward one colour and 2 toward grey,
	/// each for one second.
	/// </summary>
	private int Color_token = 1;
	public GameObject MapPlayerIndicator;
	public GameObject MapAiIndicator;
	
	private Vector3 PlayerCarStartPos;
	private Vector3 AiCarStartPos;
	private Vector3 FinishLinePos;
	
	/// <summary>
	/// Which countdown step comes next. It is 3 both before the countdown and after GO is shown.
	/// </summary>
	private int CountdownNumber = 3;
	
	public GUITexture SpeedoMeterTexture;
	public GUITexture SpeedoMeterNeedleTexture;
	
	/// <summary>
	/// Read again on each OnGUI, so dial and needle sizes follow the live Screen size as their
	/// positions do.
	/// </summary>
	private float ScreenHeight = Screen.height;
	private float ScreenWidth = Screen.width;
	
	
	private Singleton singletonObj;
	

	void Start()

		{
			// Static fields outlive a scene load, so the race time is cleared here.
			GameTime = 0;
			
			singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
			GameManagerObj = GameObject.Find("GAME MANAGER").GetComponent<GameManager>();
			PlayerObj = GameManagerObj.GetPlayerCarObject().transform.gameObject.GetComponent<PlayerController>();
			AiObj = GameManagerObj.GetAiCarObject().transform.gameObject.GetComponent<AiController>();
			
			dialTexIndex = PlayerObj.GetSpeedoMeterHudRangeId();
            if (dialTexIndex > 3)
                dialTexIndex = 3;
			// Read after the dial index, because OnGUI and CalculateShiftPoint divide by it.
			MaximumCarRPM = PlayerObj.GetCarMaxRPM();

            PlayerCarStartPos = GameManagerObj.PlayerCarSpwanPos.position;
			AiCarStartPos = GameManagerObj.AiCarSpwanPos.position;
			
			// Mode 1 uses the FinishLine_1_4_mile transform, and any other value uses
			// FinishLine_1_2_mile. UpdateMap measures track length against the chosen one.
			if(singletonObj.GetModeRaceDistance() == 1)
				FinishLinePos = GameManagerObj.FinishLine_1_4_mile.position;
			else		
				FinishLinePos = GameManagerObj.FinishLine_1_2_mile.position;
		
			GearNumText.text = "" + PlayerObj.GetCurrentGearNumber();
			
			// Keeps the pedal's own colour so that a release can undo the dimming. The gearbox and
			// nitro handlers later overwrite this same field.
			BackupColor = Pedal.color;
			// Indices 0 to 4 are used below, so this object needs at least five AudioSources:
			// 0 countdown beep, 1 "GO", 2 nitro, 3 shift, 4 near-finish lead.
			AudioBuffer = GetComponents<AudioSource>();
			
		}

        /// <summary>
        /// StartCountDownTimer keeps setting this to the current real time on every countdown frame
        /// except the last, so race time counts from about the frame the race starts.
        /// </summary>
        public static float LaunchTime = 0;

/// <summary>
/// With true, the time is recomputed from realtimeSinceStartup, which timeScale does not slow. With
/// false, the last stored value is returned unchanged.
/// </summary>
public static float GetCurrentRaceTime(bool isUpdate_)
	{
		if(isUpdate_ == true)
         GameTime = (Time.realtimeSinceStartup - LaunchTime);
     	return GameTime;
		
	}

/// <summary>
/// Times under 10 get a leading zero: 7.25 shows "07.250" and 12.5 shows "12.500". Nothing is
/// written while GameTime is 0 or less.
/// </summary>
public void ShowCurrentGameTime()
	{
		if(GameTime > 0)
			{
				if(GameTime >= 10)
					TimeText.text = "" + GameTime.ToString("F3");
				else
					TimeText.text = "0" + GameTime.ToString("F3");
			}
	}
/// <summary>
/// HUD UPDATE 
/// </summary>
void LateUpdate()

{
	// During cinematics only the time text is refreshed. Before the start, only the pedal and
	// countdown run. After the start, the pedal is hidden and gearbox, nitro, time, RPM and map
	// update.
	if(GameManager.isCinematicsRunning == false)
		{		
			if(GameManager.isRaceStarted == false)
				{
				GetPedalInput();
				
				// Once the pedal has first been touched, the countdown advances on every frame
				// until it sets isCounterPlayed.
				if((isCountDownStarted == true) && (isCounterPlayed == false))
				StartCountDownTimer();		
				
				}
			else
				{
				Pedal.enabled = false;
				GetGearBoxInput();
				GetNitroButtonInput();
				GetCurrentRaceTime(true);
				
				// After the start, the needle follows the car's own RPM instead of the pedal
				// level.
				SetCarRPM(PlayerObj.GetCaRPM());
						
				// CarSpeed is only refreshed on the line after this block, so the text shows last
				// frame's speed.
				SpeedText.text= "" + CarSpeed;		
				
				UpdateMap();
				
				}
			CarSpeed = PlayerObj.GetCarSpeed();
		}
		ShowCurrentGameTime();
}

bool isCounterPlayed = false;
Color BackupColor;
/// <summary>
/// Pedal press amount, kept between 0 and 1. It scales the car's maximum RPM before the race.
/// </summary>
float PedalLevel=0;
private bool isPedalReleased=false;

private bool isCountDownStarted;
private float PedalBlinkTime;
////////////////////////////////////////PEDAL INPUT /////////////////////////////
void GetPedalInput()
	{
		
			if(Application.platform != RuntimePlatform.Android)
		
			{
				if(Input.GetMouseButtonDown(0))
					{}
			}
			// Only the first touch is read. A touch that begins on the enabled pedal starts the
			// countdown, hides the tutorial box and dims the pedal to alpha 0.2.
			if (Input.touchCount > 0)

				{
					touch = Input.GetTouch(0);
	
					if (touch.phase == TouchPhase.Began)
						{
							if(	Pedal.HitTest(Input.GetTouch(0).position) == true)
								{
									  if(Pedal.enabled == true)
											{
													if(isCountDownStarted == false)
														isCountDownStarted = true;
													
													if(TutorialManager.TutObj != null) 
														TutorialManager.TutObj.HideNormalDialogueBox();
												
												    isPedalReleased = false;
													Color TempColor = BackupColor;
													TempColor.a = 0.2f;
													Pedal.color = TempColor;
													
											}
								}
								else
									if(Input.GetMouseButtonDown(0))
										{
										}
							
						}
									
					
					// Any frame with the first touch over the pedal, whatever its phase, raises
					// the level by 2 per second, so a full press takes 0.5 s.
					if((Pedal.HitTest(Input.GetTouch(0).position) == true))
						{
							PedalLevel+= (Time.deltaTime * 2);
							if(PedalLevel > (1)) PedalLevel = 1;			
									
						}		
					
						
					// On lift or cancel, the colour is restored and the level is allowed to fall.
					if((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled))
							{		
								isPedalReleased = true;
								if(Pedal.color != BackupColor)
									Pedal.color = BackupColor;
							}
				}
				
				// The blink runs only until the first pedal touch starts the countdown.
				if(!isCountDownStarted)
					{

						if(Color_token == 1)
							{
								PedalBlinkTime+=Time.deltaTime;
								Pedal.color = Color.Lerp(Pedal.color, new Color((0.24609375f),(0.609375f),(0)), Time.deltaTime* 2);
								if(PedalBlinkTime >= 1)	
									{
										PedalBlinkTime=0;
										Color_token = 2;
									}
							}
						if(Color_token == 2)
							{
								PedalBlinkTime+=Time.deltaTime;
								Pedal.color = Color.Lerp(Pedal.color, new Color((0.5f),(0.5f),(0.5f)), Time.deltaTime* 2);
								if(PedalBlinkTime >= 1)	
									{
										PedalBlinkTime=0;
										Color_token = 1;
									}
							}
					}
			
			
				// After release the level falls at 1 per second, half the rise rate, so it drops
				// from 1 to 0 in one second.
				if((PedalLevel > (0)) && (isPedalReleased == true))
							{
								PedalLevel-= (Time.deltaTime * 1);
								if(PedalLevel < 0) PedalLevel = 0;			
									
							}
							
			// For example, a maximum of 2000 RPM at level 0.5 shows 1000 RPM. Before the start,
			// OnGUI copies this value into PedalRPM.
			SetCarRPM(PlayerObj.GetCarMaxRPM() * PedalLevel);
	}
	
//////////////////////////GEARBOX INPUT/////////////////////////////////
void GetGearBoxInput()
	{
		
				   if (Input.touchCount > 0)

				{
					touch = Input.GetTouch(0);
	
					if (touch.phase == TouchPhase.Began)
						{
							
							
										if((GearBox.HitTest(Input.GetTouch(0).position) == true))
									{	if(GearBox.enabled == true)
											{
												// A shift happens only while the current gear number
												// plus one is below 6, so no shift happens from gear
												// number 5 or above.
												if(PlayerObj.GetCurrentGearNumber() + 1 < 6)
													{
														// The two ifs are nested without braces, so the
														// tutorial box is hidden only while the game is
														// paused. The sound, shift and message below run
														// either way.
														if(Time.timeScale == 0)
														if(TutorialManager.TutObj != null) 
														TutorialManager.TutObj.HideNormalDialogueBox();
														AudioBuffer[3].Play();
														PlayerObj.UpdateGearOnTouch(true);
														// Runs after the car has shifted, so the
														// ShiftPointPhase reached at the moment of the tap
														// rates this shift.
														ShowShiftPointMessage();
														BackupColor = GearBox.color;
														GearBox.color = Color.green;
														// Shows the gear number plus one.
														GearNumText.text = "" + (PlayerObj.GetCurrentGearNumber() + 1);
														
													}	
											}
									}
						}
						
					
					// Only a gearbox still shown in the press colour gets BackupColor back.
					if((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled))
							{		
								if(GearBox.color == Color.green)
								GearBox.color = BackupColor;
							}
			}
			
			
				// Off Android, any left click anywhere shifts up, with no hit test on the gearbox. A
				// touch is also seen as a click, so the click counts only while nothing is touched.
				if(Application.platform != RuntimePlatform.Android && Input.touchCount == 0) 
					{
						// The same upshift as the touch path, but the gearbox colour is not
						// changed.
						if(Input.GetMouseButtonDown(0))
								{
									
										if((PlayerObj.GetCurrentGearNumber() + 1 < 6))
												{	
													if(Time.timeScale == 0)
											if(TutorialManager.TutObj != null) 
														TutorialManager.TutObj.HideNormalDialogueBox();
													
											        AudioBuffer[3].Play();
													PlayerObj.UpdateGearOnTouch(true);
													ShowShiftPointMessage();
													GearNumText.text = "" + (PlayerObj.GetCurrentGearNumber() + 1);
												}
										
								}
					}
				
				
						
	}

//////////////////////NITRO BUTTON INPUT//////////////////////////

bool isNitroPressed = false;

void GetNitroButtonInput()
	{
		// Nitro input and its end check both stop while time is paused.
		if(Time.timeScale != 0)
			{
				
				
				if(Input.touchCount > 0)
				{
					touch = Input.GetTouch(0);
	
					
					if (touch.phase == TouchPhase.Began)
						{
							
							
										if((NitroButton.HitTest(Input.GetTouch(0).position) == true))
									{	if((NitroButton.enabled == true) && (isNitroPressed == false))
											{
												AudioBuffer[2].Play();
												BackupColor = NitroButton.color;
													Color TempColor = NitroButton.color;
													TempColor.a = 0.2f;
													NitroButton.color = TempColor;
													
													PlayerObj.ApplyNitro();
													
													isNitroPressed = true;
											}
									}
						}
						
					
						
				
				}
				
					
			
			    if(Application.platform != RuntimePlatform.Android) {if(Input.GetMouseButtonDown(2)){}}

				
				// When the car reports nitro as no longer active, the sound stops and the button
				// and icon are hidden. Nothing here shows them again.
				if((isNitroPressed == true) && (PlayerObj.IsNitroActivated() == false))
				{
					AudioBuffer[2].Stop();
					
					NitroAvailableICon.enabled = false;
					NitroButton.enabled = false;
					
					isNitroPressed = false;
				}
			}
	}	

//////////////////////////////////////GAME START COUNT DOWN STUFF///////////////////////////////////////////

	private float timeCounter = 0;
	/// <summary>
	/// Called on every pre-race frame after the first pedal touch. Each step waits for timeCounter
	/// to pass 1, 2, 3 and then 4 seconds, and the CountdownNumber check makes each step run only
	/// once.
	/// </summary>
	void StartCountDownTimer()

	{
		// Only on the first frame: the AI engine sound is silenced and "3" is shown with a beep.
		if((timeCounter == 0) && (CountdownNumber == 3))
				{
					AiObj.DisableAiEngineSound();

					CountDownBackground.enabled = true;
					CountDownObj.GetComponent<GUIText>().text = "3";
					CountdownNumber = 2;
				    AudioBuffer[0].Play();
				 }
		timeCounter += Time.deltaTime;
		
		if((timeCounter > 1) &&  (CountdownNumber == 2))
				{
					
					// The beep is restarted so that each number gets a fresh sound.
					if(AudioBuffer[0].isPlaying)
						AudioBuffer[0].Stop();
					
					CountdownNumber = 1;
					AudioBuffer[0].Play();
					CountDownObj.GetComponent<GUIText>().text = "2";
				    CountDownObj.GetComponent<GUIText>().color = new Color(1,1,1,1); 
			   	}
	
		if((timeCounter > 2 ) && (CountdownNumber == 1))
			{
					if(AudioBuffer[0].isPlaying)
						AudioBuffer[0].Stop();
				
					CountdownNumber = 0; 
					AudioBuffer[0].Play();	
				    CountDownObj.GetComponent<GUIText>().color = new Color(111f/255f,255f/255f ,255f/255f,1); 
					CountDownObj.GetComponent<GUIText>().text = "1";
			
			}	

		if((timeCounter > 3 ) && (CountdownNumber == 0))
		{
					if(AudioBuffer[0].isPlaying)
						AudioBuffer[0].Stop();
						
					// Set back to 3, but timeCounter is already above 0 by now, so the first step
					// cannot run again.
					CountdownNumber = 3; 
					AudioBuffer[1].Play();	
					CountDownObj.GetComponent<GUIText>().color = new Color(116f/255f, 255f/255f ,111f/255f,1); 
					CountDownObj.GetComponent<GUIText>().text = "GO";
			
		}
		
		// After 4 s the countdown is hidden. The pedal RPM is passed on as burnout RPM, both cars
		// move into their first gear, and the launch is rated with the current ShiftPointPhase
		// before isCounterPlayed is set. This order lets ShowShiftPointMessage record the
		// perfect-start flag. Every earlier frame instead resets LaunchTime.
		if(timeCounter > 4)
		{
			timeCounter = 0;
			
		   	CountDownBackground.enabled = false;
			CountDownObj.SetActive(false);
			
			PlayerObj.SetBurnOutRPM(CarRPM);
			PlayerObj.UpdateGearOnTouch(true);
			AiObj.UpdatedGear();
			GearNumText.text = "" + (PlayerObj.GetCurrentGearNumber() + 1);
			ShowShiftPointMessage();
			GameManager.isRaceStarted = true;
			
			isCounterPlayed = true;
		}
	    else
            LaunchTime = Time.realtimeSinceStartup;
	}




	//////////////////////////////Car Speedo METER  NEEDLE /////////////////////////////////////////////
	
	private float needleAngle;
	
	/// <summary>
	/// Sizes scale against a 1280 × 720 reference: a 400 px wide dial on a 1920 px wide screen is
	/// drawn 600 px wide, centred on the bottom edge. After the player crosses the finish line,
	/// both HUD groups are deactivated instead.
	/// </summary>
	public void OnGUI()
	{
		if(PlayerObj.isFinishLineCrossed() == false)
		{	 
			 ScreenWidth = Screen.width;
			 ScreenHeight = Screen.height;
			 float nWidth  = needleTex.width * (ScreenWidth / 1280);
             float nHeight = needleTex.height * (ScreenHeight / 720);
		
			 dialPos.x = dialTex[dialTexIndex].width  * (ScreenWidth / 1280);
			 dialPos.y = dialTex[dialTexIndex].height * (ScreenHeight / 720);
			 GUI.DrawTexture(new Rect(Screen.width / 2 - dialPos.x / 2, Screen.height - dialPos.y, dialPos.x, dialPos.y), dialTex[dialTexIndex]);
			
							
			// Create a point to rotate the needle around
			 Vector2 pivotPoint = new Vector2(Screen.width / 2, Screen.height);
			 // Backup the GUI.matrix variable
			 Matrix4x4 backupMatrix = GUI.matrix;
			 
			// In gear number 0 after the start, while the car's RPM has not passed the held pedal
			// RPM, the needle shows that pedal RPM plus a random jitter of up to 200 either way.
			if((PlayerObj.GetCurrentGearNumber() == 0) && (PlayerObj.GetCaRPM() <= PedalRPM) && (GameManager.isRaceStarted == true))
			{
					float tempPedalRPM = PedalRPM + Random.Range(-200f, 200f);
					 needleAngle =  (tempPedalRPM) * ((Mathf.Abs(stopAngle) + topRPMAngle) / MaximumCarRPM);
					// Include our manual offset in the final angle value
					 needleAngle += stopAngle;
			 }
			else
				{
			 			needleAngle =  (CarRPM) * ((Mathf.Abs(stopAngle) + topRPMAngle) / MaximumCarRPM);
						 // Before the start, this keeps PedalRPM equal to the latest pedal RPM, so
						 // the branch above has the launch value.
						 if((GameManager.isRaceStarted == false))
							PedalRPM = CarRPM;
						// Include our manual offset in the final angle value
						 needleAngle += stopAngle;
				}
			// Calculate Shift Points Here
 			CalculateShiftPoint(); 
			
			 
			 
			 // Smoothly rotate the needle based on the servo control value
			 lastNeedleAngle = Mathf.Lerp(lastNeedleAngle, needleAngle, 0.2f);
			// Clamp the value down to a range the dial can cope with
			 lastNeedleAngle = Mathf.Clamp(lastNeedleAngle, stopAngle, topRPMAngle);
			
			 // The rotation changes GUI.matrix. Restoring the backup afterwards keeps later GUI
			 // drawing unrotated. The needle is drawn from the pivot toward the right, centred
			 // vertically on it.
			 GUIUtility.RotateAroundPivot(lastNeedleAngle, pivotPoint);
			 GUI.DrawTexture(new Rect(pivotPoint.x,pivotPoint.y - nHeight / 2f , nWidth, nHeight), needleTex);
			 GUI.matrix = backupMatrix;
		}
		else
		{
			HudBottomGUI.SetActive(false);	
			HudTopGUI.SetActive(false);	
		}
			 
    }
	
	
	////////////////////////////SHIFT POINT BULBS EFFECT//////////////////////////////////
	private float PedalRPM; 
	/// <summary>
	/// 0 after a reset and 1 to 7 from CalculateShiftPoint, from lowest RPM band to highest.
	/// ShowShiftPointMessage reports it when a shift happens.
	/// </summary>
	int ShiftPointPhase = 0;

	/// <summary>
	/// Below MainShiftPoint minus this value, all bulbs are reset.
	/// </summary>
	float SumOfShiftPointOffsets = 0;
	
	float MainShiftPoint = 0;
	float FirstBulbLimit = 0;
	float SecondBulbLimit = 0;
	float ThirdBulbLimit = 0;
	float GoodBulbLimit = 0;
	float PerfectBulbLimit = 0;

	/// <summary>
	/// Each flag lets its band set load once. The launch set loads while the gear number is 0 or
	/// less, and the other set on the first call with a higher gear. Neither flag is cleared here.
	/// </summary>
	bool isInitalLaunchShiftPointSet = false;
	bool isOtherLaunchShiftPointSet = false;
		
	/// <summary>
	/// ShiftPointTextures needs at least four entries, and ShiftPointColors needs indices 0 to 3
	/// across this class.
	/// </summary>
	public void ResetShiftPoints()
	{
		for(int bulbIndex = 0; bulbIndex < 4; bulbIndex++)
				ShiftPointTextures[bulbIndex].texture  = ShiftPointColors[0];
		
		ShiftPointPhase = 0;
	}	
		public void CalculateShiftPoint()
	{
		// RPM as a percentage of the maximum: 1500 of 2000 gives 75.
		float StdCarRpm = (CarRPM / MaximumCarRPM) * 100;
		
		// Keeps the engine pitch following the HUD RPM from the countdown onward, which includes
		// the pedal-driven RPM before the start.
		if(isCountDownStarted == true)
			PlayerObj.EngineSound(CarRPM);
		
		
		// Launch bands, in percent: below 40 all off, up to 45 one bulb, up to 50 two, up to 55
		// three, up to 65 phase 5, up to 75 phase 6 with bulb four in colour 2, above 75 phase 7
		// with colour 3. In later gears the same steps sit at 55, 60, 65, 70, 77 and 85.
		if(PlayerObj.GetCurrentGearNumber() <= 0)
			{
				if(isInitalLaunchShiftPointSet == false)
				{	
					isInitalLaunchShiftPointSet = true;
					SumOfShiftPointOffsets =  35;
					MainShiftPoint =   75;
									
					FirstBulbLimit 	      =  MainShiftPoint - 30;
					SecondBulbLimit       =  MainShiftPoint - 25;
					ThirdBulbLimit    =  MainShiftPoint - 20;
					GoodBulbLimit		  =  MainShiftPoint - 10;
				}
			}
		else
			{		
				
				 if(isOtherLaunchShiftPointSet == false)
					{
						isOtherLaunchShiftPointSet = true;
						SumOfShiftPointOffsets =  30;
						MainShiftPoint =   85;
						
						FirstBulbLimit 	       =  MainShiftPoint - 25;
						SecondBulbLimit       =  MainShiftPoint - 20;
						ThirdBulbLimit    =  MainShiftPoint - 15;
						GoodBulbLimit		  =  MainShiftPoint - 8;
					}
			}
		
		
		// Every branch repaints only when the phase changes, so the textures are not reassigned on
		// each frame.
		if(StdCarRpm < (MainShiftPoint - SumOfShiftPointOffsets))
			{
				if(ShiftPointPhase != 1)
				ResetShiftPoints();
				ShiftPointPhase = 1;
			}
		else
		if(StdCarRpm <= FirstBulbLimit)
			{
				if(ShiftPointPhase != 2)
				{
					ShiftPointTextures[0].texture  = ShiftPointColors[1];
					ShiftPointTextures[1].texture  = ShiftPointColors[0];
					ShiftPointTextures[2].texture  = ShiftPointColors[0];
					ShiftPointTextures[3].texture  = ShiftPointColors[0];
				}
			   ShiftPointPhase = 2;
			}
		else
		if(StdCarRpm <= SecondBulbLimit)
			{
				if(ShiftPointPhase != 3)
				{	
				   ShiftPointTextures[0].texture  = ShiftPointColors[1];
				   ShiftPointTextures[1].texture  = ShiftPointColors[1];
				   ShiftPointTextures[2].texture  = ShiftPointColors[0];
				   ShiftPointTextures[3].texture  = ShiftPointColors[0];
				}
			   ShiftPointPhase = 3;
			}
		else
		if(StdCarRpm <= ThirdBulbLimit)
			{
				if(ShiftPointPhase != 4)
				{
					ShiftPointTextures[0].texture  = ShiftPointColors[1];
					ShiftPointTextures[1].texture  = ShiftPointColors[1];
					ShiftPointTextures[2].texture  = ShiftPointColors[1];
					ShiftPointTextures[3].texture  = ShiftPointColors[0];
				}
				
			   ShiftPointPhase = 4;
			}
		else
		if(StdCarRpm <= GoodBulbLimit)
			{
				// Phase 5 keeps whatever the bulbs last showed.
				ShiftPointPhase = 5;
			}
		else
		if(StdCarRpm <= MainShiftPoint)
			{
				if(ShiftPointPhase != 6)
				{
					ShiftPointTextures[0].texture  = ShiftPointColors[1];
				ShiftPointTextures[1].texture  = ShiftPointColors[1];
				ShiftPointTextures[2].texture  = ShiftPointColors[1];
				ShiftPointTextures[3].texture  = ShiftPointColors[2];
				
					// On first entering phase 6 during the race, tutorial dialogue 2 appears if
					// the tutorial has not been shown.
					if(GameManager.isRaceStarted == true)
						{	
							if(TutorialManager.TutObj != null) 
								{
									if(Singleton.isTutorialShown == false)
									   { TutorialManager.TutObj.ShowNormalDialogue(2);}
								}
						}	
				}
				ShiftPointPhase = 6;
			}
		else
		if(StdCarRpm > MainShiftPoint)
			{
				if(ShiftPointPhase != 7)
				{
					ShiftPointTextures[0].texture  = ShiftPointColors[1];
					ShiftPointTextures[1].texture  = ShiftPointColors[1];
					ShiftPointTextures[2].texture  = ShiftPointColors[1];
					ShiftPointTextures[3].texture  = ShiftPointColors[3];
				}
					ShiftPointPhase = 7;
			}
	}
	
	/// <summary>
	/// Before the countdown has finished, this records isPefectStart as 1 only for a launch in
	/// phase 6, and as 0 otherwise. The phase then goes to the car's acceleration setting and to
	/// the gear-change effect.
	/// </summary>
	public void ShowShiftPointMessage()
	{
		if(isCounterPlayed == false)
		{
			singletonObj.isPefectStart = 0;
			if(ShiftPointPhase == 6)
				singletonObj.isPefectStart = 1;
		}
			PlayerObj.SetPlayerGearChangeStatus(ShiftPointPhase);
	    	GearChangeStatusEffectObj.GetComponent<GearChangeStatusEffect>().ShowGearChangeStatus(ShiftPointPhase);
	}
	
	public void SetShiftPoint(int Phase)
	{
	}
	
	/////////////////SET///////SPEED/////RPM //////////
	public void SetCarSpeed(int carSpeed_)
	{
		CarSpeed = carSpeed_;
	}
	
	public int GetCarSpeed()
	{
		return CarSpeed;
	}
	
	/// <summary>
	/// Every branch multiplies by 1, so CarRPM always ends equal to the argument, whatever the
	/// acceleration factor.
	/// </summary>
	public void SetCarRPM(float carRPM_)
	{
		CarRPM = carRPM_;
		
		   if(PlayerObj.GetAccelFactor() < 300)
		  CarRPM =  carRPM_ * 1;
		else
		   if(PlayerObj.GetAccelFactor() < 450)
		  CarRPM =  carRPM_ * 1;
		else
		   if(PlayerObj.GetAccelFactor() < 550)
		  CarRPM =  carRPM_ * 1;
		else
		  CarRPM =  carRPM_ * 1;
	}
	
	public float GetCarRPM()
	{
		return CarRPM;
	}
	
	
	/// <summary>
	/// Only the z distance from the player's spawn to the chosen finish line is used.
	/// </summary>
	public float TotalTrackDistance() 
	          {
				   return (Mathf.Abs(FinishLinePos.z - PlayerCarStartPos.z));
					  
			  }
	
	
	//MAP UPDATE ==============
	
	bool isInitialSetupDone = false;
	float TotalDistance;
	float MapIndicatorFraction;
	float RelativeDiff;
	float ScaleValue;
	
	public GUITexture MapIndicatorBarTexture;
	bool isEightyFivePercentDistanceCovered = false;
	
	/// <summary>
	/// The first call fixes the track length and the map scale. For example, a 300 px bar over 400
	/// units gives 0.75 px per unit, so a car 200 units along is placed at 150 px.
	/// </summary>
	void UpdateMap()
	{	
		if(isInitialSetupDone == false)
		{
			isInitialSetupDone = true;
			TotalDistance = Mathf.Abs(FinishLinePos.z - PlayerCarStartPos.z);
			
			MapIndicatorFraction = MapIndicatorBarTexture.pixelInset.width / TotalDistance;
		}
			
	   		if(PlayerObj.isFinishLineCrossed() == false)
				{
				// Each indicator stops moving once its car has crossed the finish line.
				RelativeDiff = Mathf.Abs(GameManagerObj.GetPlayerCarObject().transform.position.z - PlayerCarStartPos.z );
				MapPlayerIndicator.gameObject.GetComponent<CarPositionMap>().UpdateMapPosition( MapIndicatorFraction * RelativeDiff );	
				}
			
			
			if(AiObj.isFinishLineCrossed() == false)
				{
				RelativeDiff = Mathf.Abs(GameManagerObj.GetAiCarObject().transform.position.z - AiCarStartPos.z );
				MapAiIndicator.gameObject.GetComponent<CarPositionMap>().UpdateMapPosition( MapIndicatorFraction * RelativeDiff );
				}
	
			
			// The player's distance from start against 85 % of the track length. Once set, the flag
			// stays set.
			if(((GameManagerObj.GetPlayerCarObject().transform.position.z - PlayerCarStartPos.z) / TotalDistance) >= 0.85)
			{
					isEightyFivePercentDistanceCovered = true;
			}
			
			
			if(isEightyFivePercentDistanceCovered == true) // SHOW GOOD COMPETITION is about to come
			{
				// The player's z minus the AI's z. Above 1, the lead sound plays once. Within 2
				// either way, both cars get the close-finish flag.
				float Diff = (GameManagerObj.GetPlayerCarObject().transform.position.z - GameManagerObj.GetAiCarObject().transform.position.z);
				
				if(Diff > 1 && (isLeadSoundPlayed == false))
					{
					isLeadSoundPlayed = true;
					 AudioBuffer[4].Play();  
					}
				
				if(Mathf.Abs(Diff) <= 2)
						{
							PlayerObj.isTouchCompetitionAtFinishLine = true;
							AiObj.isTouchCompetitionAtFinishLine = true;
						}
			}
			
		
	}
		   
/// <summary>
/// Keeps the near-finish lead sound to a single play per race.
/// </summary>
bool isLeadSoundPlayed = false;
	
}

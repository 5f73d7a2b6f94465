/*
 * Adds player-only behaviour to CarController. On each unpaused frame after the race starts, it
 * sets engine RPM from the current gear, updates the engine pitch and drives the front and rear
 * wheel pairs. Gears change through UpdateGearOnTouch, which the HUD calls.
 * SetPlayerGearChangeStatus turns the HUD's shift phase into an acceleration level.
 */
using UnityEngine;

public class PlayerController : CarController {
	public delegate void ClickAction();
	public static event ClickAction OnGearChange;
	public bool isPlayerCar = true;	
	
	GUITexture Pedal;
	GUITexture GearBox;
	int PlayerLastGearChangeStatus = -1;
	
	// Use this for initialization
	void Start () {
		carSpecObj.SetUpgradedPlayerCarSpecification();
		// Read after the upgraded specification is applied, so the stored value already includes
		// the upgrades.
		originalAcclerationValue = carSpecObj.GetEngineObj().AccelerationFactor;
	}
	
	// Update is called once per frame
	void LateUpdate () {

		  if(Time.timeScale != 0)
		  {
			if(GameManager.isRaceStarted == true)
			{	
				//Calculate Engine Power
				carSpecObj.GetEngineObj().RPM = CalcEngineRPM(carSpecObj.GetEngineObj().currentGear);
			 	EngineSound(carSpecObj.GetEngineObj().RPM);
				
				WheelActions(carSpecObj.GetWheelObj_FL() , true);
				WheelActions(carSpecObj.GetWheelObj_FR() , true);
				
				WheelActions(carSpecObj.GetWheelObj_RL() , false);
				WheelActions(carSpecObj.GetWheelObj_RR() , false);
				
			}
		  }

	}
	
	void ShiftGears() {
		if (carSpecObj.GetEngineObj().RPM / carSpecObj.GetEngineObj().maxRPM > 0.8f && carSpecObj.GetEngineObj().currentGear < carSpecObj.GetEngineObj().gearRatios.Length - 1)
		{	
			carSpecObj.GetEngineObj().currentGear++;
		}
	}

	public float GetAccelFactor() { return carSpecObj.GetEngineObj().AccelerationFactor; }
	
	
	public void EngineSound(float Rpm_)
	{
		// Pitch is 0.5 plus the RPM ratio: 3000 of 6000 gives 1.0. It is capped at 2 and then
		// scaled by timeScale, so a pause brings it to 0.
		AudioBuffer[0].pitch = Mathf.Abs(Rpm_ / carSpecObj.GetEngineObj().maxRPM) + 0.5f;
		if(AudioBuffer[0].pitch > 2) AudioBuffer[0].pitch = 2;
		AudioBuffer[0].pitch *= Time.timeScale;
	}
	
	
	public void SetBurnOutRPM(float Rpm_)
	{
	}	
	


	/// <summary>
	/// Starts at -1, so the first shift, made when the countdown ends, selects gear 0.
	/// </summary>
	int SelectedGear = -1;
	public void UpdateGearOnTouch(bool isGearChanged_ = false)
	{
		if(isGearChanged_)
		{
		// Stops at the last index of gearRatios. Subscribers to OnGearChange are told before the
		// engine's gear is changed.
		if(SelectedGear < ( (carSpecObj.GetEngineObj().gearRatios.Length) - 1))
				{
				SelectedGear++;
				
					if(OnGearChange != null)
						OnGearChange();
				 		carSpecObj.GetEngineObj().currentGear = SelectedGear;
				}
		}

	}


	public void SetPlayerGearChangeStatus(int Status_)
	{
		PlayerLastGearChangeStatus = Status_;
		
			// Phases 0 to 4 give level 3, 5 gives 2, 6 gives 1, 7 gives 0, and any other value
			// gives -1.
			switch(PlayerLastGearChangeStatus)
		{
		case 0:
		case 1:
		case 2:
		case 3:
			UpdateAccelrationValue(3);break;
		case 4:
			UpdateAccelrationValue(3);break;
		case 5:
			UpdateAccelrationValue(2);break;
		case 6:
			UpdateAccelrationValue(1);break;
		case 7:
			UpdateAccelrationValue(0);break;
		default:
			UpdateAccelrationValue(-1); break;
		}
	}
}

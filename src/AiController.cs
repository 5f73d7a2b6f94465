using UnityEngine;

/// <summary>
/// The AI car: takes its spec by mode, launches in first gear and shifts up by itself, each shift
/// graded by the difficulty.
/// </summary>
public class AiController : CarController {

	// The shift grade by difficulty 0 to 2: early, good, perfect.
	private static readonly int[] ShiftGrades = {3,2,1};
	private int ShiftGrade;

	void Start () {
		if(singletonObj.GetUserSelectedMode() == 0)
			carSpecObj.SetUpgradedAiCarSpecification();
		else
			carSpecObj.SetQuickRaceSpecifications();
		originalAcclerationValue = carSpecObj.GetEngineObj().AccelerationFactor;
		ShiftGrade = ShiftGrades[singletonObj.GetModeDifficultyLevel()];
	}

	void Update () {
		if(Time.timeScale != 0 && GameManager.isRaceStarted)
		{
			CarSpecifications.Engine engine = carSpecObj.GetEngineObj();
			engine.RPM = CalcEngineRPM(engine.currentGear);
			// PlayerController.ShiftGears' rule: up a gear past 80 % of max RPM.
			if(engine.RPM / engine.maxRPM > 0.8f && engine.currentGear < engine.gearRatios.Length - 1)
			{
				engine.currentGear++;
				UpdateAccelrationValue(ShiftGrade);
			}
			WheelActions(carSpecObj.GetWheelObj_FL(), true);
			WheelActions(carSpecObj.GetWheelObj_FR(), true);
			WheelActions(carSpecObj.GetWheelObj_RL(), false);
			WheelActions(carSpecObj.GetWheelObj_RR(), false);
		}
	}

	/// <summary>
	/// The launch: first gear.
	/// </summary>
	public void UpdatedGear(){
		carSpecObj.GetEngineObj().currentGear = 0;
		UpdateAccelrationValue(ShiftGrade);
	}

	public void DisableAiEngineSound(){
		AudioBuffer[0].Stop();
	}
}

using UnityEngine;

/// <summary>
/// Drives a car through its Rigidbody while the race runs: the engine's pull in the current gear,
/// against the car's mass and limited by the wheels' grip. Base of PlayerController and AiController.
/// </summary>
public class CarController : MonoBehaviour {

	protected CarSpecifications carSpecObj;
	protected AudioSource[] AudioBuffer;
	protected float originalAcclerationValue;
	protected Singleton singletonObj;
	[HideInInspector]
	public bool isFinishLineReached,isStatusLineReached,isTouchCompetitionAtFinishLine;

	// RPM for each metre a second of speed at gear ratio 1.
	private const float RPMPerSpeed = 100f;
	// Pull for each unit of acceleration factor and gear ratio, divided by the mass.
	private const float PullFactor = 10f;
	private const float PeakPullShare = 0.75f;
	// Wheel stiffness 1 holds this acceleration, in metres a second squared.
	private const float GripAcceleration = 8f;
	private const float BrakeDeceleration = 6f;
	private const float WheelRadius = 0.35f;
	private const float MphPerMetreSecond = 2.237f;
	// AccelerationFactor as a share of originalAcclerationValue, by shift grade + 1: none, over-rev,
	// perfect, good, early.
	private static readonly float[] ShiftGradeFactors = {1f,0.9f,1.15f,1f,0.85f};

	private float FinishTime,CrossSixtyTime,CrossHunderedTime;
	private int TopSpeed;
	private float NitroTimeLeft;
	private bool isWheelSpinning;

	void Awake(){
		carSpecObj = GetComponent<CarSpecifications>();
		AudioBuffer = GetComponents<AudioSource>();
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
	}

	/// <summary>
	/// Once the car has finished, or the race is over, it no longer drives and brakes to a stop.
	/// </summary>
	void FixedUpdate(){
		float Speed = rigidbody.velocity.z;
		isWheelSpinning = false;
		if(GameManager.isRaceStarted && !isFinishLineReached){
			CarSpecifications.Engine engine = carSpecObj.GetEngineObj();
			// The pull fades from full at PeakPullShare of max RPM to none at max RPM.
			float PullShare = Mathf.Clamp01((1 - CalcEngineRPM(engine.currentGear) / engine.maxRPM) / (1 - PeakPullShare));
			float Pull = engine.AccelerationFactor * engine.gearRatios[engine.currentGear] * PullFactor / rigidbody.mass * PullShare;
			float GripLimit = carSpecObj.GetWheelObj_RL().collider.forwardFriction.stiffness * GripAcceleration;
			isWheelSpinning = Pull > GripLimit;
			Pull = Mathf.Min(Pull, GripLimit);
			if(IsNitroActivated()){
				Pull += 2 + engine.NitroLevel;
				NitroTimeLeft -= Time.deltaTime;
			}
			Speed += Pull * Time.deltaTime;
			RecordSpeeds();
		}
		else
			Speed = Mathf.Max(0, Speed - BrakeDeceleration * Time.deltaTime);
		rigidbody.velocity = new Vector3(0, 0, Speed);
	}

	private void RecordSpeeds(){
		int CarSpeed = GetCarSpeed();
		if(CarSpeed > TopSpeed)
			TopSpeed = CarSpeed;
		if(CarSpeed >= 60 && CrossSixtyTime == 0)
			CrossSixtyTime = HudController.GetCurrentRaceTime(true);
		if(CarSpeed >= 100 && CrossHunderedTime == 0)
			CrossHunderedTime = HudController.GetCurrentRaceTime(true);
	}

	/// <summary>
	/// The RPM from the speed and the gear's ratio, between minRPM and maxRPM.
	/// </summary>
	protected float CalcEngineRPM(int Gear_){
		CarSpecifications.Engine engine = carSpecObj.GetEngineObj();
		return Mathf.Clamp(rigidbody.velocity.z * engine.gearRatios[Gear_] * RPMPerSpeed, engine.minRPM, engine.maxRPM);
	}

	/// <summary>
	/// Every wheel turns with the road speed; a rear wheel smokes while the drive spins it.
	/// </summary>
	protected void WheelActions(CarSpecifications.Wheel Wheel_, bool isFrontWheel_){
		Wheel_.rotationValue = (Wheel_.rotationValue + rigidbody.velocity.z / WheelRadius * Mathf.Rad2Deg * Time.deltaTime) % 360;
		Wheel_.transform.rotation = Quaternion.Euler(Wheel_.rotationValue, 0, 0);
		if(!isFrontWheel_ && Wheel_.psSmoke != null)
			Wheel_.psSmoke.enableEmission = isWheelSpinning;
	}

	/// <summary>
	/// Grades: 1 perfect, 2 good, 3 early, 0 over-rev, -1 none. The player's perfect and good shifts
	/// are counted for the result screen.
	/// </summary>
	protected void UpdateAccelrationValue(int Grade_){
		carSpecObj.GetEngineObj().AccelerationFactor = originalAcclerationValue * ShiftGradeFactors[Grade_ + 1];
		if(this is PlayerController){
			if(Grade_ == 1)
				singletonObj.NumberOfPerfectShifts++;
			else if(Grade_ == 2)
				singletonObj.NumberOfGoodShifts++;
		}
	}

	/// <summary>
	/// A burn of 2 + NitroLevel metres a second squared for 2 + NitroLevel / 2 seconds.
	/// </summary>
	public void ApplyNitro(){
		NitroTimeLeft = 2 + carSpecObj.GetEngineObj().NitroLevel / 2;
	}

	public bool IsNitroActivated(){ return NitroTimeLeft > 0; }

	void OnTriggerEnter(Collider other){
		if(other.tag == "StatusLine")
			isStatusLineReached = true;
		if(other.tag == "FinishLine" && !isFinishLineReached){
			isFinishLineReached = true;
			FinishTime = HudController.GetCurrentRaceTime(true);
		}
	}

	public bool isFinishLineCrossed(){ return isFinishLineReached; }
	public float GetFinishTime(){ return FinishTime; }
	public int GetCarSpeed(){ return (int)(rigidbody.velocity.magnitude * MphPerMetreSecond); }
	public int GetTopSpeed(){ return TopSpeed; }
	/// <summary>The race time at which the car first reached 60 mph; 0 if it never did.</summary>
	public float GetCrossSixtySpeed(){ return CrossSixtyTime; }
	public float GetCrossHunderedSpeed(){ return CrossHunderedTime; }
	public float GetCarMaxRPM(){ return carSpecObj.GetEngineObj().maxRPM; }
	public float GetCaRPM(){ return carSpecObj.GetEngineObj().RPM; }
	public int GetCurrentGearNumber(){ return carSpecObj.GetEngineObj().currentGear; }

	/// <summary>
	/// The HUD's four dials read up to 7000, 7500, 8000 and 8500 RPM or more.
	/// </summary>
	public int GetSpeedoMeterHudRangeId(){
		return (int)Mathf.Max(0, Mathf.Ceil((GetCarMaxRPM() - 7000) / 500));
	}
}

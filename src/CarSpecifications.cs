/*
 * Applies race stats to a car: power becomes the engine's AccelerationFactor, weight becomes the
 * rigidbody mass, and grip reaches the four wheel colliders through SetGripValueToVehicle. Each
 * public setup method finds the Singleton object, builds a fresh agent and reads values from it,
 * then sets colour and glass through the Customization component on the same object. The player
 * and quick-race paths read the user's selected car from Singleton, and the AI path reads from an
 * AiAgent. A rigidbody, a Customization component and all four wheels must be assigned before any
 * setup method runs.
 */
using UnityEngine;

public class CarSpecifications : MonoBehaviour {

	public int CarNumber;
	private Singleton singletonObj;
	public Engine engine;
	/// <summary>
	/// SetGripValueToVehicle writes to each wheel's collider, so all four must be assigned in the
	/// inspector.
	/// </summary>
	public Wheel wheelFL,wheelFR,wheelRL,wheelRR;

	private PlayerAgent PlayerAgentObj;
    private AiAgent AiAgentObj;
    private PlayerAgent AI_PlayerAgentObj;

    [System.Serializable]
	public class Wheel
	{
		public Transform transform;//Reference to wheel's transform
		public WheelCollider collider;
		public float rotationValue;
		public float skidmarkTime;
		public int lastSkidmark;
		public ParticleSystem psSmoke;//Reference to particles
		public bool isFront;//Is the wheel in front
	}

	[System.Serializable]
	public class Engine
	{
		public float intialThrust = 1f;//How much speed should be added at start
		public float[] gearRatios;//Gearbox ratios
		public int currentGear;//The current gear
		public float force;
		/// <summary>
		/// Every setup method sets this from the agent's power figure.
		/// </summary>
		public float AccelerationFactor;
		//RPM related variables
		public float maxRPM;
		public float minRPM;
		public float RPM;
		/// <summary>
		/// Copied from Singleton's stored nitro level for the selected car; the AI path leaves it
		/// unchanged.
		/// </summary>
		public float NitroLevel;
	}

	public Engine GetEngineObj(){
		return engine;
	}

	public Wheel GetWheelObj_FL(){
		return wheelFL;
	}
	
	public Wheel GetWheelObj_FR(){
		return wheelFR;
	}

	public Wheel GetWheelObj_RL(){
		return wheelRL;
	}

	public Wheel GetWheelObj_RR(){
		return wheelRR;
	}


	public void SetUpgradedPlayerCarSpecification(){
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		PlayerAgentObj = new PlayerAgent();
		PlayerAgentObj.SetPlayerInitalValues();
		// The colour is the one saved for the selected car, and glass transparency is switched
		// off.
		transform.GetComponent<Customization>().SetCarColor (singletonObj.GetCarCustomizedColor (singletonObj.GetUserSelectedCar()));
		transform.GetComponent<Customization>().SetGlassTransperency (false);

		GetEngineObj().AccelerationFactor = PlayerAgentObj.GetPowerAfterCalculation(singletonObj.GetUserSelectedCar());
		
		transform.rigidbody.mass = PlayerAgentObj.GetWeightAfterCalculation(singletonObj.GetUserSelectedCar());
		SetGripValueToVehicle (PlayerAgentObj.GetGripAfterCalculation(singletonObj.GetUserSelectedCar()));
		GetEngineObj().NitroLevel = singletonObj.GetCarNitroLevel(singletonObj.GetUserSelectedCar());
	}

	public void SetUpgradedAiCarSpecification(){
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		AiAgentObj = new AiAgent();
		AiAgentObj.SetAiLevelsAsPerMode();
		GetEngineObj().AccelerationFactor = AiAgentObj.GetAcceleration();
		transform.rigidbody.mass = AiAgentObj.GetWeight();
		SetGripValueToVehicle (AiAgentObj.GetGrip());
		transform.GetComponent<Customization>().SetCarColor (AiAgentObj.GetCarColor());
		transform.GetComponent<Customization>().SetGlassTransperency (false);
	}
	
	public void SetQuickRaceSpecifications(){
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		AI_PlayerAgentObj = new PlayerAgent();
		AI_PlayerAgentObj.SetPlayerInitalValues();

		GetEngineObj().AccelerationFactor = AI_PlayerAgentObj.GetPowerAfterCalculation(singletonObj.GetUserSelectedCar());
		transform.rigidbody.mass = AI_PlayerAgentObj.GetWeightAfterCalculation(singletonObj.GetUserSelectedCar());
		SetGripValueToVehicle(AI_PlayerAgentObj.GetGripAfterCalculation(singletonObj.GetUserSelectedCar()));
		// Unlike the player path, quick race also overwrites maxRPM from the CarProperties entry
		// for the selected car.
		GetEngineObj().maxRPM = CarProperties.CarValues[singletonObj.GetUserSelectedCar()].MaxRPM;
		GetEngineObj().NitroLevel = singletonObj.GetCarNitroLevel(singletonObj.GetUserSelectedCar());

		// -1 marks that no colour has been chosen yet. Random.Range with int bounds excludes the
		// upper bound, so the pick is 1, 2 or 3. Storing it in Singleton keeps later calls on the
		// same colour.
		if(singletonObj.QuickRaceCarColor == -1){
			singletonObj.QuickRaceCarColor = Random.Range(1, 4);
		}
		transform.GetComponent<Customization>().SetCarColor (singletonObj.QuickRaceCarColor);
		transform.GetComponent<Customization>().SetGlassTransperency (false);
	}

	/// <summary>
	/// Only the forward friction stiffness changes, and sideways friction keeps its inspector
	/// values. Grip is scaled by 1/60, so a grip of 60 gives stiffness 1 and 90 gives 1.5.
	/// WheelFrictionCurve is a struct, so each copy must be assigned back to its collider to take
	/// effect.
	/// </summary>
	void SetGripValueToVehicle(float GripAttributeValue_){
		WheelFrictionCurve FrictionValues = GetWheelObj_FL().collider.forwardFriction;
		FrictionValues.stiffness = GripAttributeValue_ / 60;
		GetWheelObj_FL().collider.forwardFriction = FrictionValues;

		FrictionValues = GetWheelObj_FR().collider.forwardFriction;
		FrictionValues.stiffness = GripAttributeValue_ / 60;
		GetWheelObj_FR().collider.forwardFriction = FrictionValues;

		FrictionValues = GetWheelObj_RL().collider.forwardFriction;
		FrictionValues.stiffness = GripAttributeValue_ / 60;
		GetWheelObj_RL().collider.forwardFriction = FrictionValues;

		FrictionValues = GetWheelObj_RR().collider.forwardFriction;
		FrictionValues.stiffness = GripAttributeValue_ / 60;
		GetWheelObj_RR().collider.forwardFriction = FrictionValues;
	}

}

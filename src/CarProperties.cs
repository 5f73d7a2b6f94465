/// <summary>
/// Each car's base values, one entry a car, indexed by car id. Power is the engine's acceleration
/// factor, weight the rigidbody's mass and grip the tyres' (60 gives wheel stiffness 1).
/// </summary>
public class CarProperties {

	public struct CarValue
	{
		public float Power,Weight,Grip,MaxRPM;

		public CarValue(float Power_, float Weight_, float Grip_, float MaxRPM_){
			Power = Power_;
			Weight = Weight_;
			Grip = Grip_;
			MaxRPM = MaxRPM_;
		}
	}

	public static readonly CarValue[] BaseCarValues = {
		new CarValue(300, 1350, 60, 6500),
		new CarValue(330, 1320, 63, 6800),
		new CarValue(360, 1300, 66, 7000),
		new CarValue(400, 1300, 70, 7200),
		new CarValue(420, 1250, 72, 7400),
		new CarValue(450, 1250, 75, 7600),
		new CarValue(490, 1200, 80, 7800),
		new CarValue(520, 1180, 85, 8000),
		new CarValue(560, 1150, 90, 8500),
	};

	public static readonly CarValue[] CarValues = BaseCarValues;
}

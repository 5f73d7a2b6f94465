using UnityEngine;

/// <summary>
/// The career rival's car and upgrade levels, from GangDetails, with PlayerAgent's per-level rules
/// applied to that car's base values.
/// </summary>
public class AiAgent : MonoBehaviour {

	private GangDetails GangDetailsObj;
	private int CarID;

	public void SetAiLevelsAsPerMode(){
		GangDetailsObj = GameObject.Find("GangDetails").GetComponent<GangDetails>();
		CarID = GangDetailsObj.GetCarID();
	}

	/// <summary>
	/// Engine adds 1.5 %, turbo 0.7 % and Int_Ex 0.3 % of base power a level.
	/// </summary>
	public float GetAcceleration(){
		float Power = CarProperties.BaseCarValues[CarID].Power;
		return Power + Power * (0.015f * GangDetailsObj.GetEngineUpgradeLevel() + 0.007f * GangDetailsObj.GetTurboUpgradeLevel() + 0.003f * GangDetailsObj.GetInt_Ex_UpgradeLevel());
	}

	/// <summary>
	/// Each body level removes 0.7 % of base weight.
	/// </summary>
	public float GetWeight(){
		float Weight = CarProperties.BaseCarValues[CarID].Weight;
		return Weight - Weight * 0.007f * GangDetailsObj.GetBodyUpgradeLevel();
	}

	/// <summary>
	/// Each tyre level adds 1.5 % of base grip.
	/// </summary>
	public float GetGrip(){
		float Grip = CarProperties.BaseCarValues[CarID].Grip;
		return Grip + Grip * 0.015f * GangDetailsObj.GetTyreUpgradeLevel();
	}

	public int GetCarColor(){
		return GangDetailsObj.GetCarColor();
	}
}

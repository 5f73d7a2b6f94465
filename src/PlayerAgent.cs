/*
 * Computes a car's upgraded power, weight and grip from CarProperties.BaseCarValues and the
 * upgrade levels kept by the Singleton. SetPlayerInitalValues must run first, because it finds the
 * Singleton that the getters read. Each level adds a fixed share of the base value without
 * compounding, and every getter also stores its result in the matching public field.
 */
using UnityEngine;

public class PlayerAgent : MonoBehaviour {

	public float Power;
	public float Weight;
	public float Grip;
	Singleton singletonObj;
	
	public void SetPlayerInitalValues()
	{
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		
	}
	
	/// <summary>
	/// Engine levels add 1.5% of base power each, turbo levels 0.7% and Int_Ex levels 0.3%. For
	/// example, base 200 with engine 2 and turbo 1 gives 200 + 6 + 1.4 = 207.4.
	/// </summary>
	public float GetPowerAfterCalculation(int CarID_) 
	{
			Power = CarProperties.BaseCarValues[CarID_].Power;
		
		  for(int engineIndex = 0; engineIndex < singletonObj.GetEngineLevel(CarID_); engineIndex++)
			{
				Power += CarProperties.BaseCarValues[CarID_].Power * 0.015f;
			}
		  
		for(int turboIndex = 0; turboIndex < singletonObj.GetTurboLevel(CarID_); turboIndex++)
			{
				Power += CarProperties.BaseCarValues[CarID_].Power * 0.007f;
			}
		
			for(int intExIndex = 0; intExIndex < singletonObj.GetInt_Ex_Level(CarID_); intExIndex++)
			{
				Power += CarProperties.BaseCarValues[CarID_].Power * 0.003f;
			}
		
			return Power;
	}
	
		
	public float GetWeightAfterCalculation(int CarID_) 
	{
			Weight = CarProperties.BaseCarValues[CarID_].Weight;
				
				// Each body level takes 0.7% of base weight away: base 1000 at level 3 gives 979.
				for (int bodyIndex = 0;bodyIndex < singletonObj.GetBodyLevel(CarID_); bodyIndex++)
					{
						Weight+= CarProperties.BaseCarValues[CarID_].Weight * (-0.007f);
					}
			return Weight;
	}
	
	public float GetGripAfterCalculation(int CarID_) 
	{
		Grip = CarProperties.BaseCarValues[CarID_].Grip;
		for(int tyreIndex = 0; tyreIndex < singletonObj.GetTyreLevel(CarID_); tyreIndex++)
			{
				Grip += CarProperties.BaseCarValues[CarID_].Grip * 0.015f;
			}
		
			return Grip;
	}
}

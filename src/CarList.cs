using UnityEngine;

/// <summary>
/// The car prefabs, indexed by car id (0 to 8).
/// </summary>
public class CarList : MonoBehaviour {

	public GameObject[] Cars = new GameObject[9];

	public GameObject GetCar(int CarID_){
		return Cars[CarID_];
	}
}

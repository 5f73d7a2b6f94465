using UnityEngine;

public class FinishLine : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Destroys the whole GameObject of any collider entering this trigger.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Destroy(other.gameObject);
	}
	
}

/*
 * Deactivates RearSystemObj on Awake unless Singleton.CurrentScene is 1.
 */
using UnityEngine;

public class RearSystem : MonoBehaviour
{
	public GameObject RearSystemObj;
	
	void Awake()
		{
				if(Singleton.CurrentScene != 1)
				RearSystemObj.SetActive(false);	
		}
}

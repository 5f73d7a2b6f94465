/*
 * Deactivates every object in DisableGameobjects at start when the screen is under 500 pixels in
 * either dimension; larger screens are left alone.
 */
using UnityEngine;

public class LowHandsetSupport : MonoBehaviour
{
	public GameObject[] DisableGameobjects;
	
	void Start ()
		{
			if((Screen.width >= 500) && (Screen.height >= 500))
				{
				
				}
			else
				{
					for(int disableObj= 0; disableObj < DisableGameobjects.Length; disableObj++ )
						DisableGameobjects[disableObj].SetActive(false);	
				}
		}
}

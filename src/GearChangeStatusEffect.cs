using UnityEngine;

/// <summary>
/// Shows the grade of a shift for a moment: phases up to 4 early, 5 good, 6 perfect, 7 over-rev.
/// </summary>
public class GearChangeStatusEffect : MonoBehaviour {

	public float DisplayTime = 1f;
	private float TimeLeft;

	void Update(){
		if(TimeLeft > 0){
			TimeLeft -= Time.deltaTime;
			if(TimeLeft <= 0)
				guiText.enabled = false;
		}
	}

	public void ShowGearChangeStatus(int Phase_){
		if(Phase_ <= 4)
			guiText.text = "EARLY SHIFT";
		else if(Phase_ == 5)
			guiText.text = "GOOD SHIFT";
		else if(Phase_ == 6)
			guiText.text = "PERFECT SHIFT";
		else
			guiText.text = "OVER REV";
		guiText.enabled = true;
		TimeLeft = DisplayTime;
	}
}

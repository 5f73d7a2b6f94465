/*
 * Keeps the one live instance in TutObj and drives two boxes, both hidden at Awake.
 * ShowNormalDialogue saves Time.timeScale and sets it to 0, and HideNormalDialogueBox restores the
 * saved scale. The guide box leaves time alone and closes only when Update sees a tap on it.
 */
using UnityEngine;

/// <summary>
/// Kept across levels. A tip pauses the game until the next pedal or gear tap; a guide stays until
/// it is tapped.
/// </summary>
public class TutorialManager : MonoBehaviour {

	public static TutorialManager TutObj;
	public GameObject NormalDialogueBox,GuideDialogueBox;
	private float TimeScaleBeforeTip = 1;

	private static readonly string[] NormalDialogues = {
		null,
		"Touch and hold the pedal to rev the engine.\nKeep the needle in the green to launch well.",
		"Shift now! Tap the gear while the last light is green."
	};
	private static readonly string[] GuideDialogues = {
		"Welcome to the drag strip!\nBeat your rival to the finish line.",
		null, null,
		"You won! Spend your prize on upgrades.",
		"You lost. Shift on the green light and try again.",
		null, null, null,
		"Lost again? Upgrade your car to keep up."
	};

	void Awake(){
		TutObj = this;
		DontDestroyOnLoad(gameObject);
		NormalDialogueBox.SetActive(false);
		GuideDialogueBox.SetActive(false);
	}

	void Update(){
		// Only a new tap closes the guide: the first touch, in its Began phase, inside the box's
		// GUITexture area. A held or moving finger does not close it.
		if(GuideDialogueBox.activeSelf && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && GuideDialogueBox.guiTexture.HitTest(Input.GetTouch(0).position))
			GuideDialogueBox.SetActive(false);
	}

	public void ShowNormalDialogue(int Index_){
		NormalDialogueBox.guiText.text = NormalDialogues[Index_];
		NormalDialogueBox.SetActive(true);
		TimeScaleBeforeTip = Time.timeScale;
		Time.timeScale = 0;
	}

	public void HideNormalDialogueBox(){
		// Restores the scale only while a tip is up, so a hide call with no tip showing leaves
		// Time.timeScale unchanged.
		if(NormalDialogueBox.activeSelf){
			NormalDialogueBox.SetActive(false);
			Time.timeScale = TimeScaleBeforeTip;
		}
	}

	public void ShowGuidDialogue(int Index_){
		GuideDialogueBox.guiText.text = GuideDialogues[Index_];
		GuideDialogueBox.SetActive(true);
	}
}

/*
 * Plays an intro camera sequence through the Scenes array, then hands the camera to the race.
 * Update runs a cycle driven by flags. MoveCamera eases the camera toward a scene's end point, and
 * on arrival sets isFinish and advances SceneIndex. Update then fades out, snaps the camera once
 * to the next scene's start, fades in and re-enables movement. A touch, a click or running past
 * the last scene sets isSetCameraForRace, which fades to a fixed view of the player and clears
 * GameManager.isCinematicsRunning.
 */
using UnityEngine;
using System.Collections;

public class CinematicsManager : MonoBehaviour {

	[System.Serializable]
	public class SceneList
	{
		public Transform StartPosition,EndPosition;
		public float TravelSpeed;
		public float StartFieldView,EndFieldView;
		public Transform StraightLookAtTransform;
		/// <summary>
		/// When true, the camera tracks the player every frame; when false, it is aimed once at
		/// StraightLookAtTransform.
		/// </summary>
		public bool isLookAtActive = true;
	}

	public SceneList[] Scenes = new SceneList[1];
	private GameManager GameManagerObj;
	private PlayerController PlayerObj;
	private int SceneIndex;
	public Camera CinematicsCamera;
	private Transform LookAtTransformObj;

	private Fading FadeRef;
	private bool isFinish;
	private bool IsFadingOver;
	private bool isFadeOut,isFadeIn;
	private Singleton singletonObj;
	private bool isCameraPosSet;
	private bool isReadyToMoveCamera = true;
	private bool isSetCameraForRace;

	/// <summary>
	/// Needs at least one scene and an existing player car. SceneIndex starts at 0, isFinish starts
	/// false and isReadyToMoveCamera starts true, so the first scene moves without a fade.
	/// </summary>
	private void Start () {
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		GameManagerObj = GameObject.Find ("GAME MANAGER").GetComponent<GameManager>();
		PlayerObj = GameManagerObj.GetPlayerCarObject().transform.gameObject.GetComponent<PlayerController>();
		LookAtTransformObj = PlayerObj.transform;
		CinematicsCamera.transform.position = Scenes[SceneIndex].StartPosition.position;
		CinematicsCamera.transform.camera.fieldOfView = Scenes[SceneIndex].StartFieldView;

		if(!Scenes[SceneIndex].isLookAtActive){
			CinematicsCamera.transform.LookAt(Scenes[SceneIndex].StraightLookAtTransform);
		}
		FadeRef = transform.GetComponent<Fading> ();
	}

	void Update(){ 

		if(GameManager.isCinematicsRunning == true && !isSetCameraForRace){

			if(SceneIndex < Scenes.Length && isTransitionOver()){
				if(!isFadeOut){
					StartCoroutine(FadeOutScreen());
				}
				if(isFadeOut){
					StartCoroutine(FadeInScreen());


					if(!isCameraPosSet){
						CinematicsCamera.transform.position = Scenes[SceneIndex].StartPosition.position;
						CinematicsCamera.transform.camera.fieldOfView = Scenes[SceneIndex].StartFieldView;

						if(!Scenes[SceneIndex].isLookAtActive){
							CinematicsCamera.transform.LookAt(Scenes[SceneIndex].StraightLookAtTransform);
						}
						else{
							CinematicsCamera.transform.LookAt(LookAtTransformObj);
						}
						isCameraPosSet = true;
					}
				}

				// Once the fade-in completes, clearing isFinish stops this block from running
				// again, and isCameraPosSet is freed for the next scene change.
				if(isFadeIn){
					isFinish = false;
					isReadyToMoveCamera=true;
					isCameraPosSet = false;
				}
			}

			if(isReadyToMoveCamera){
				MoveCamera();
			}

			if(Input.touchCount > 0 || Input.GetMouseButtonDown(0)){
				isSetCameraForRace = true;
			}
		}

		if(isSetCameraForRace){
			if(!isFadeOut)
			{
				StartCoroutine(FadeOutScreen());
			}
			if(isFadeOut){
				StartCoroutine(FadeInScreen());

				if(!isCameraPosSet){
					// Jumps to the last scene's end position and looks at a point 2.2 units above
					// and 2.2 ahead on z of the player.
					SceneIndex = Scenes.Length-1;
					CinematicsCamera.transform.position = Scenes[SceneIndex].EndPosition.position;
					CinematicsCamera.transform.camera.fieldOfView = Scenes[SceneIndex].StartFieldView;
					Vector3 CameraLookAtPos = LookAtTransformObj.transform.position;
					CameraLookAtPos.y += 2.2f;
					CameraLookAtPos.z += 2.2f;
					CinematicsCamera.transform.LookAt(CameraLookAtPos);
				}
			}
			if(isFadeIn){
				if(TutorialManager.TutObj != null && singletonObj.isGuideIntroShown == false && Singleton.isTutorialShown==false)
				{
					TutorialManager.TutObj.ShowGuidDialogue(0);
					singletonObj.isGuideIntroShown = true;
				}
				// Clearing this flag lets GameManager.Update activate the HUD.
				GameManager.isCinematicsRunning = false;
				isSetCameraForRace = false;
			}


		}

	}

	void MoveCamera()
	{
		if(Scenes[SceneIndex].isLookAtActive){
			CinematicsCamera.transform.LookAt(LookAtTransformObj);
		}
		// The factor deltaTime*TravelSpeed moves the camera by a share of the remaining gap each
		// frame. With TravelSpeed 2 at 60 fps it covers about 3.3% of the gap per frame, so it
		// slows as it nears the end.
		CinematicsCamera.transform.position = Vector3.Lerp(CinematicsCamera.transform.position, Scenes[SceneIndex].EndPosition.position, Time.deltaTime * Scenes[SceneIndex].TravelSpeed);
		CinematicsCamera.transform.camera.fieldOfView = Mathf.Lerp(CinematicsCamera.transform.camera.fieldOfView , Scenes[SceneIndex].EndFieldView ,Time.deltaTime * Scenes[SceneIndex].TravelSpeed); 
		
		
		// Within 0.5 units the scene counts as done, and the isFinish guard keeps SceneIndex from
		// advancing twice.
		if(Vector3.Distance(CinematicsCamera.transform.position, Scenes[SceneIndex].EndPosition.position) < 0.5f && isFinish == false){
			isFinish = true;
			isFadeIn = false;
			isFadeOut = false;
			SceneIndex++;
			if(SceneIndex >= Scenes.Length)
			{
				isSetCameraForRace = true;
			}
			isReadyToMoveCamera = false;
		}
	}

	bool isTransitionOver(){
		return isFinish;
	}

	/// <summary>
	/// The flag is raised 0.5 s after the fade starts.
	/// </summary>
	IEnumerator FadeOutScreen(){
		IsFadingOver = false;
		FadeRef.BeginFade (1);
		yield return new WaitForSeconds (0.5f);
		isFadeOut = true;
	}

	IEnumerator FadeInScreen(){
		FadeRef.BeginFade (-1);
		yield return new WaitForSeconds (0.5f);
		isFadeIn = true;
	}

}

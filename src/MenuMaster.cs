/*
 * Drives the main menu: each frame it turns completed gazes on the three buttons into actions and
 * writes changed option choices to PlayerPrefs. A completed gaze on begin starts a fade to black
 * in OnGUI that lowers the music and then loads scene 2. Calibrate and recenter hand off to
 * CalibrationMasterNew. On entry, a separate two-second fade lifts the black overlay.
 */
using UnityEngine;

public class MenuMaster : MonoBehaviour {
	public static GameObject platform;
	
	private bool changing;
	public static float buttonTime = 2;
	public static float platformMoveSpeed = 5;
	public static Locations startLoc;
	public static Locations endLoc;
	public static float changeDistance;
	public static float changeStartTime;
	public static Locations currentLoc;
	public static Vector3[] locPos;
	private lookSelector[] buttons;
	private optionSelector sensitivityOption;
	private optionSelector sceneryOption;
	
	private bool gameBeginning;
	private float t;
	private float beginStart;
	public static Texture fadeTex;
	public static GameObject endPlane;
	private float beginFadeTime = 2f;
	private float fadeIn;
	private bool fadingIn = true;
	private float fadeInTime = 2f;
	
	// Use this for initialization
	void Start () {
		platform = GameObject.Find("menuPlatform");
		// The order must match the Buttons values that checkButtons casts to index this array.
		buttons = new lookSelector[]{
			GameObject.Find("main_beginButton").GetComponent<lookSelector>(),
			GameObject.Find("main_calibrateButton").GetComponent<lookSelector>(),
			GameObject.Find("main_recenterButton").GetComponent<lookSelector>()
		};
		sensitivityOption = GameObject.Find("main_sensitivityOption").GetComponent<optionSelector>();
		sceneryOption = GameObject.Find("main_sceneryOption").GetComponent<optionSelector>();
		locPos = new Vector3[]{
			new Vector3(	0f,	0f,	-2.9f),
		};
		currentLoc = Locations.main;
		
		fadeTex = Resources.Load("textures/blackTex") as Texture;
		endPlane = GameObject.Find("endPlane");
		endPlane.SetActive(false);
	}
	
	
	void OnLevelWasLoaded() {
		
	}
	
	// Update is called once per frame
	void Update () {
		checkButtons();
		checkOptions();
		// Advanced here and not in OnGUI, which can run several times a frame.
		if(fadingIn){
			fadeIn += Time.deltaTime;
		}
		if(gameBeginning){
			// t runs from 0 at the begin gaze to 1 after beginFadeTime seconds; OnGUI reads it for
			// alpha and volume.
			t = (Time.time-beginStart)/beginFadeTime;
		}
	}
	
	void checkButtons(){
		// Once the begin fade starts, no further button is acted on.
		if(changing || gameBeginning){
			return;
		}
		
		
		if(currentLoc == Locations.main){
			// lookSelector clamps lookTime to exactly 1 once the gaze lasts maxLookTime, so this
			// exact comparison can hold.
			if(buttons[(int)Buttons.main_begin].lookTime == 1f){
				gameBeginning = true;
				beginStart = Time.time;
			}
			
			// A held gaze does not restart a running countdown or measurement.
			status calibration = CalibrationMasterNew.calibrationStatus;
			bool timed = calibration == status.recentering_wait || calibration == status.calibration_wait ||
				calibration == status.calibration_active;
			if(buttons[(int)Buttons.main_calibrate].lookTime == 1f && !timed){
				CalibrationMasterNew.changeStatus(status.calibration_wait);
			}
			if(buttons[(int)Buttons.main_recenter].lookTime == 1f && !timed){
				CalibrationMasterNew.changeStatus(status.recentering_wait);
			}
		}
		
	}
	
	
	// The choices are read by VariablePasser.updateWithPrefs when the next game starts.
	void checkOptions(){
		// Clearing changed means each selection is written once, not every frame.
		if(sensitivityOption.changed){
			PlayerPrefs.SetInt("sensitivity", sensitivityOption.selectedIndex);
			sensitivityOption.changed = false;
		}
		if(sceneryOption.changed){
			PlayerPrefs.SetInt("envCount", sceneryOption.selectedIndex);
			sceneryOption.changed = false;
		}
	}
	
	
	void OnGUI(){
		if(gameBeginning){
			Color tempColor = GUI.color;
		
			tempColor.a = Mathf.Clamp(t, 0f, 1f);

			GUI.color = tempColor;
			// The rectangle starts half a screen to the left and is twice as wide, so it reaches
			// past both screen edges.
			GUI.DrawTexture(new Rect(-1*Screen.width/2, 0, Screen.width*2, Screen.height), fadeTex, ScaleMode.StretchToFill, true, 0);
			
			// Music fades as the screen darkens, e.g. half volume at t = 0.5.
			audioMasterMenu.musicSource.volume = 1f-t;
			
			
			
			// endPlane appears just before the scene switch, once the overlay alpha passes 0.9.
			if(t>0.9f){
				endPlane.SetActive(true);
			}
			
			if(t>1.0f){
				gameBeginning = false;
				fadeIn = 0f;
				Application.LoadLevel(2);
			}
			
			return;
		}else if(fadingIn){
			Color tempColor = GUI.color;
			
			// Alpha goes from 1 to 0 over fadeInTime, e.g. 0.5 s in it is 0.75.
			tempColor.a = Mathf.Clamp(fadeIn/fadeInTime, 0f,1f);
			tempColor.a = 1f - tempColor.a;
			
			
			GUI.color = tempColor;
			GUI.DrawTexture(new Rect(-1*Screen.width/2, 0, Screen.width*2, Screen.height), fadeTex, ScaleMode.StretchToFill, true, 0);
			
			
			if(fadeIn/fadeInTime > 1f){
				fadingIn = false;
			}
		}
		
		
	}
}

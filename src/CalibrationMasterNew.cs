/*
 * Runs the gaze-driven calibration and recentering screens as a small state machine held in static
 * fields. MenuMaster.checkButtons calls changeStatus to enter a timed state, and Update then calls
 * updateStatus each frame, only in the three timed states. updateStatus counts down, rewrites the
 * countdown line and moves to the next state. The calibration pass reads
 * OrientationMaster.orientation yaw at the start and end of the active phase, and
 * calculateCalibration stores the drift rate in PlayerPrefs and in OrientationMaster.yawPerSec.
 */
using UnityEngine;
using System.Collections.Generic;

public class CalibrationMasterNew : MonoBehaviour {
	// Display text on screen in this instance.
	public static List<GameObject> textList;
	public static Transform textParent;
	public static Vector3 parentPos;
	
	/// <summary>
	/// Phase lengths in seconds; each phase ends on the first frame its countdown drops below zero,
	/// so it runs slightly longer than this.
	/// </summary>
	public static float calibrationTime = 10f;
	public static float calibrationWait = 5f;
	public static float recenterWait = 3f;
	public static float lineSpace = 0.7f;
	
	public static float yawPerSec;
	
	public static status calibrationStatus;
	public static float calibrationCountdown;
	public static float recenterCountdown;
	
	public static float startYaw;
	public static float finishYaw;
	
	// Use this for initialization
	void Start () {
		
		
		textList = new List<GameObject>();	
		textParent = GameObject.Find("calibration_textParent").transform;
		parentPos = textParent.position;
		
		// A missing key returns -1000, the sentinel the idle text tests for to report that no
		// calibration is saved.
		yawPerSec = PlayerPrefs.GetFloat("calibration", -1000f);
		
		// textList must exist before this call, since changeStatus clears it first.
		changeStatus(status.idle);
	}
	
	// Update is called once per frame
	void Update () {
		if(calibrationStatus == status.recentering_wait ||
		   calibrationStatus == status.calibration_wait ||
		   calibrationStatus == status.calibration_active ){
			   updateStatus();
		   }
	}
	
	/// <summary>
	/// Each timed state adds exactly three lines, which keeps textList[2] valid for updateStatus.
	/// It also resets its own countdown here, so re-entering a state starts from the full length.
	/// </summary>
	public static void changeStatus(status newStatus){
		calibrationStatus = newStatus;
		
		// remove current text
		for(int i = 0; i < textList.Count; i++){
			Destroy(textList[i]);
		}
		textList.Clear();
		
		// add to text
		switch(calibrationStatus){
		case status.idle:
			if(yawPerSec == -1000f){
				addText("Calibration not yet set.");
				addText("Good that you came here.");
			}else{
				addText("Calibration already set: ");
				// Rounds to two decimals for display, e.g. 0.4567 becomes 45.67, rounds to 46 and
				// shows 0.46.
				addText(Mathf.Round(yawPerSec*100f)/100f + " degrees per second");
			}
			break;
		case status.calibration_wait:
			addText("Calibration will last for "+calibrationTime+" seconds.");
			addText("Hold your device as still as possible.");
			addText("Beginning calibration in "+calibrationWait+" seconds.");
			// Zeroed before measuring; calculateCalibration writes the new rate back when the
			// active phase ends.
			OrientationMaster.yawPerSec = 0f;
			
			calibrationCountdown = calibrationWait;
			break;
		case status.calibration_active:
			addText("Calibration now active.");
			addText("Be sure not to move your device.");
			addText("Calibration completed in "+calibrationTime+" seconds.");
			
			calibrationCountdown = calibrationTime;
			break;
		case status.calibration_done:
			addText("Calibration complete:");
			addText(Mathf.Round(yawPerSec*100f)/100f + " degrees per second");
			break;
		case status.recentering_wait:
			addText("Recentering camera.");
			addText("Look in the direction that you would like to be 'forwards'.");
			addText("Recentering in "+recenterWait+" seconds.");
			
			recenterCountdown = recenterWait;
			break;
		case status.recentering_done:
			addText("Recentering complete.");
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// The text is rewritten before the decrement, so it shows the countdown rounded to the nearest
	/// second, e.g. 4.6 shows 5.
	/// </summary>
	public static void updateStatus(){
		switch(calibrationStatus){
		case status.calibration_wait:
			// update current text
			textList[2].GetComponent<TextMesh>().text = "Beginning calibration in "+Mathf.Round(calibrationCountdown)+" seconds.";

			// update variables
			calibrationCountdown -= Time.deltaTime;
			
			// change status?
			if(calibrationCountdown<0f){
				startYaw = OrientationMaster.orientation.eulerAngles.y;
				changeStatus(status.calibration_active);
			}
			break;
		case status.calibration_active:
			// update current text
			textList[2].GetComponent<TextMesh>().text = "Calibration completed in "+Mathf.Round(calibrationCountdown)+" seconds.";
			
			// update variables
			calibrationCountdown -= Time.deltaTime;
			
			// change status?
			if(calibrationCountdown<0f){
				calculateCalibration();
				changeStatus(status.calibration_done);
			}
			break;
		case status.recentering_wait:
			// update current text
			textList[2].GetComponent<TextMesh>().text = "Recentering in "+Mathf.Round(recenterCountdown)+" seconds.";
			
			// update variables
			recenterCountdown -= Time.deltaTime;
			
			
			// change status?
			if(recenterCountdown<0f){
				OrientationMaster.centerOrientation = OrientationMaster.uncenteredOrientation.eulerAngles;
				changeStatus(status.recentering_done);
			}
			break;
		default:
			break;
		}
		
		
	}
	
	public static void calculateCalibration(){
		finishYaw = OrientationMaster.orientation.eulerAngles.y;
		// Drift is the mean yaw change over the active phase, e.g. 5 degrees over 10 s gives 0.5
		// degrees per second; the signed shortest difference keeps a crossing of 0/360 small.
		float totalChange = Mathf.DeltaAngle(startYaw, finishYaw);
		float averageChange = totalChange / calibrationTime;
		yawPerSec = averageChange;
		
		// save this in the prefs
		PlayerPrefs.SetFloat("calibration", averageChange);
		OrientationMaster.yawPerSec = averageChange;
		PlayerPrefs.Save();
	}
	
	// Add in new text to the gaze calibration canvas
	public static void addText(string textString){
		// Each line sits lineSpace below the previous one: with 0.7 the lines go at +0.5, -0.2 and
		// -0.9 from the parent. The z offset of -0.01 places them just in front of it.
		float localYPos = 0.5f -  lineSpace*textList.Count;
		textList.Add(Instantiate(Resources.Load("prefabs/handyText"), new Vector3(
			parentPos.x,
			parentPos.y + localYPos,
			parentPos.z - 0.01f), Quaternion.identity) as GameObject);
		
		textList[textList.Count-1].name = textString;
		textList[textList.Count-1].GetComponent<TextMesh>().text = textString;
		// Assigning the parent keeps the world position set above.
		textList[textList.Count-1].transform.parent = textParent;
	}
}

/*
 * Runs the startup screen with two gaze buttons. Enter starts a two-second fade to black in OnGUI
 * that loads scene 1. Recenter starts a countdown that sets OrientationMaster.centerOrientation
 * from the raw orientation. The text and countdown logic mirror CalibrationMasterNew's recentering
 * states but keep their own static copies, including a separate calibrationStatus. Start also
 * switches VariablePasser to DebugSetting.legacy.
 */
using UnityEngine;
using System.Collections.Generic;

public class startupMaster : MonoBehaviour {
	public static lookSelector enterButton;
	public static lookSelector recenterButton;
	
	public static bool gameBeginning;
	public static float t;
	public static float beginStart;
	public static float beginFadeTime = 2f;
	public static Texture fadeTex;
	
	public static List<GameObject> textList;
	public static GameObject textParent;
	public static Vector3 parentPos;
	public static float lineSpace = 0.7f;
	
	// calibration variables
	public static status calibrationStatus;
	public static float recenterWait = 3f;
	public static float recenterCountdown;
	
	// Use this for initialization
	void Start () {
		enterButton = GameObject.Find("startup_enterButton").GetComponent<lookSelector>();
		recenterButton = GameObject.Find("startup_recenterButton").GetComponent<lookSelector>();
		
		fadeTex = Resources.Load("textures/blackTex") as Texture;
		
		textParent = GameObject.Find("startup_textParent");
		parentPos = textParent.transform.position;
		// Created before changeStatus, which clears and refills it.
		textList = new List<GameObject>();
		changeStatus(status.idle);
		VariablePasser.changeDebugSetting(DebugSetting.legacy);
	}
	
	// Update is called once per frame
	void Update () {
		if(enterButton.lookTime == 1f && !gameBeginning){
			gameBeginning = true;
			beginStart = Time.time;
		}
		
		// The countdown is not restarted while it is running, and a completed gaze during the fade
		// is ignored.
		if(recenterButton.lookTime == 1f && !gameBeginning && calibrationStatus != status.recentering_wait){
			changeStatus(status.recentering_wait);
		}
		
		// While fading, updateStatus is skipped, so a running recenter countdown stops where it
		// is.
		if(gameBeginning){
			t = (Time.time-beginStart)/beginFadeTime;
		}else{
			updateStatus();
		}
	}
	
	/// <summary>
	/// Each state rebuilds its text. recentering_wait adds three lines, which keeps textList[2] as
	/// the countdown line that updateStatus rewrites.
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
			addText("Fix your gaze on the left circle to begin.");
			break;
		case status.recentering_wait:
			addText("Recentering camera.");
			addText("Look in the direction that you would like to be 'forwards'.");
			addText("Recentering in "+recenterWait+" seconds.");
			
			recenterCountdown = recenterWait;
			break;
		case status.recentering_done:
			addText("Recentering complete.");
			addText("Fix your gaze on the left circle to begin.");
			break;
		default:
			break;
		}
	}
	
	public static void updateStatus(){
		switch(calibrationStatus){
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
	
	// Add in new text to the gaze calibration canvas
	public static void addText(string textString){
		// Lines step down by lineSpace from 0.5 above the parent, e.g. 0.5, -0.2 and -0.9, and sit
		// 0.01 in front of it.
		float localYPos = 0.5f -  lineSpace*textList.Count;
		textList.Add(Instantiate(Resources.Load("prefabs/handyText"), new Vector3(
			parentPos.x,
			parentPos.y + localYPos,
			parentPos.z - 0.01f), Quaternion.identity) as GameObject);
		
		textList[textList.Count-1].name = textString;
		textList[textList.Count-1].GetComponent<TextMesh>().text = textString;
		// Assigning the parent keeps the world position set above.
		textList[textList.Count-1].transform.parent = textParent.transform;
	}
	
	void OnGUI(){
		if(gameBeginning){
			Color tempColor = GUI.color;
		
			// Alpha follows t and reaches full black after beginFadeTime seconds, after which the
			// next OnGUI call loads the scene.
			tempColor.a = Mathf.Clamp(t, 0f, 1f);

			GUI.color = tempColor;
			GUI.DrawTexture(new Rect(-1*Screen.width/2, 0, Screen.width*2, Screen.height), fadeTex, ScaleMode.StretchToFill, true, 0);
			
			if(t>1.0f){
				Application.LoadLevel(1);
			}
		}
	}
}

/*
 * Shows a debug overlay that each left mouse click toggles, drawing the same text lines twice,
 * side by side: one column starts at the left edge and one at mid-screen. Update measures the
 * frame rate into the static fps field every frame. OnGUI lists that rate along with distance,
 * speed, orientation and raw compass values read from other classes' static fields.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	public GUISkin mainGUISkin;

	private bool showGUI = false;
	public static int fps;

	private float guiLeftPos;
	private float guiRightPos;
	private float guiTopPos;
	private float guiHeight;
	private float lineHeight = 20;

	// Use this for initialization
	void Start () {
		// The compass has to be enabled here so that rawVector holds readings when OnGUI prints
		// it.
		Input.compass.enabled = true;
		guiLeftPos = 0;
		guiRightPos = Screen.width/2;
	}
	
	// Update is called once per frame
	void Update () {
		// This is the rounded reciprocal of the last frame's duration, so a 0.02 s frame gives 50.
		fps = (int)Mathf.Round(1f/Time.deltaTime);
        if (Input.GetMouseButtonDown(0))
        {
            showGUI = !showGUI;
        }
	}

	void OnGUI() {
        if (!showGUI)
            return;
			
		GUI.skin = mainGUISkin;

		// # BOX #
		GUI.Box(new Rect(guiLeftPos, guiTopPos, (Screen.width-40)/2, guiTopPos+guiHeight+lineHeight), string.Empty);
		// The box heights use the guiHeight left over from the previous OnGUI pass, because it is
		// reset only below. With nine lines that value is 180, so each box is 0 + 180 + 20 = 200
		// tall, while the very first pass draws them 20 tall.
		GUI.Box(new Rect(guiRightPos, guiTopPos, (Screen.width-40)/2, guiTopPos+guiHeight+lineHeight), string.Empty);
		
		// # GUI ADDING #
		guiHeight = 0f;
		
		AddGUI("FPS: " + fps);
		AddGUI("---------------------");
		AddGUI("Stage: ZEN MODE");
		AddGUI("Distance: " + GameMaster.roundTo(gameMover.distTravelled, 0) + "m");
		AddGUI("Speed   : " + GameMaster.roundTo(gameMover.forwardSpeed.z, 1) + "m/s");
		AddGUI("---------------------");
		AddGUI("Orientation.x (pitch): " + GameMaster.roundTo(OrientationMaster.orientation.eulerAngles.x, 1) + "°");
		AddGUI("Orientation.y (yaw)  : " + GameMaster.roundTo(OrientationMaster.orientation.eulerAngles.y, 1) + "°");
		AddGUI("Orientation.z (roll) : " + GameMaster.roundTo(OrientationMaster.orientation.eulerAngles.z, 1) + "°");
		AddGUI("Compass: (" + Input.compass.rawVector.x + ", " + Input.compass.rawVector.y + ", " + Input.compass.rawVector.z + ")");
	}
	
	void AddGUI (string info) {
		GUI.Label( new Rect(guiLeftPos, guiTopPos + guiHeight, (Screen.width-40)/2, lineHeight), info);
		GUI.Label( new Rect(guiRightPos, guiTopPos + guiHeight, (Screen.width-40)/2, lineHeight), info);
		// Each label moves the next one down a row, so guiHeight ends at the number of lines times
		// 20.
		guiHeight += lineHeight;
	}
}

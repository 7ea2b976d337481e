using UnityEngine;

/// <summary>
/// Moves the craft down the tunnel each frame and sets its sideways and vertical speed from head
/// roll and pitch, scaled down as it nears a wall.
/// </summary>
public class gameMover : MonoBehaviour {		
	public static float distTravelled = 0;
	
	public static Vector3 forwardSpeed; // forward speed of the plane
	private Vector3 planeSpeed; // speed that the plane moves, dependent on it's pitch and yaw [orientation]
	private Vector3 orientationEuler; // orientation in euler angles, for dissection
	
	private float tunnelSize = 20f; // the planes playing space. Walls of the tunnel are at /pm tunnelSize/2 i.e. 10
	private float initialForwardSpeed;
	private float forwardAcceleration;
	private float maxForwardSpeed; 
	private float maxPlaneSpeed;
	
	public static float playerZ;
	
	private Quaternion orientation;
	private float maxRoll; // the max that the plane can roll (deg)
	private float maxPitch; // the max that the plane can pitch (deg)
	private float rollFactor; // the current amount of the plane's roll will the max be multiplied by [fraction] (between -1 & 1)
	private float pitchFactor; // the current amount of the plane's pitch will the max be multiplied by [fraction] (between -1 & 1) 
	private float wallDistLeft; // the current amount 
	private float wallDistRight; // the current amount 
	private float wallDistTop; // the current amount 
	private float wallDistBottom; // the current amount 
	
	// Use this for initialization
	void Start () {
		
		
		// pass in variables into gameMover from the VariablePasser
		initialForwardSpeed = VariablePasser.initialForwardSpeed;
		forwardAcceleration = VariablePasser.forwardAcceleration;
		maxForwardSpeed = VariablePasser.maxForwardSpeed;
		maxPlaneSpeed = VariablePasser.maxPlaneSpeed;
		maxRoll = VariablePasser.maxRoll;
		maxPitch = VariablePasser.maxPitch;
		
		
		orientation = Quaternion.identity;
		wallDistLeft = wallDistRight = wallDistTop = wallDistBottom = tunnelSize/2f;
		planeSpeed = new Vector3(0.0f, 0.0f, 0.0f);
		forwardSpeed = new Vector3(0.0f, 0.0f, initialForwardSpeed);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Scenes 0 and 1 are menus, where the rigidbody only follows head orientation and neither
		// moves nor accelerates.
		if(Application.loadedLevel == 0 || Application.loadedLevel == 1){
			rigidbody.MoveRotation(OrientationMaster.orientation);
			return;
		}
		getPlaneSpeed();
	
		// integrate the velocity of the player to get the new position
		rigidbody.MovePosition(rigidbody.position + (planeSpeed + forwardSpeed)*Time.deltaTime);
			
		rigidbody.MoveRotation(OrientationMaster.orientation);
		distTravelled = gameObject.transform.position.z;
		
		// Acceleration stops once the max is reached, though the last step may overshoot it by up
		// to one frame of forwardAcceleration*deltaTime.
		if(forwardSpeed.z < maxForwardSpeed){
			updateForwardSpeed();
		}
		
		playerZ = gameObject.transform.position.z;
	}
	
	void getPlaneSpeed(){
		
		// Creates a new quaternation for the orientation, as given by OrientationMaster
		orientation = OrientationMaster.orientation;
		
		// converts orientation into a euler angle that we can use
		orientationEuler = orientation.eulerAngles;
				
		
		// do some messing around to get -60 to 60
		if(orientationEuler.z>0f && orientationEuler.z<180f){
			// Maps Unity's 0..360 angles to a signed range with flipped sign, e.g. z = 30 becomes
			// -30 and z = 330 becomes +30, so small tilts either way give small signed values.
			orientationEuler.z *= -1f;
		}else if(orientationEuler.z > 180f){
			orientationEuler.z = 360f-orientationEuler.z;
		}
		if(orientationEuler.x>0f && orientationEuler.x<180f){
			orientationEuler.x *= -1f;
		}else if(orientationEuler.x > 180f){
			orientationEuler.x = 360f-orientationEuler.x;
		}
		
		// calculate the distance from the player to each wall and 'fraction' them! A value of 1 means full movement, a value of 0 means no movement
		wallDistLeft = Mathf.Clamp(Mathf.Abs(gameObject.transform.position.x+tunnelSize/2f)/10f,0.1f,1.1f)-0.1f;
		wallDistRight = Mathf.Clamp(Mathf.Abs(gameObject.transform.position.x-tunnelSize/2f)/10f,0.1f,1.1f)-0.1f;
		// Top uses y - tunnelSize/2 and bottom uses y + tunnelSize/2, mirroring right and left on
		// the x axis.
		wallDistTop = Mathf.Clamp(Mathf.Abs(gameObject.transform.position.y-tunnelSize/2f)/10f,0.1f,1.1f)-0.1f;
		wallDistBottom = Mathf.Clamp(Mathf.Abs(gameObject.transform.position.y+tunnelSize/2f)/10f,0.1f,1.1f)-0.1f;
		
		// calculate a 'fraction' of the current orientation vs the max orientation. This is will end up being a value between -1 & 1, where -1 represents max on the negative direction and 1 the max direction.
		rollFactor = Mathf.Clamp((orientationEuler.z)/maxRoll, -1.0f, 1.0f);
		pitchFactor = Mathf.Clamp((orientationEuler.x)/maxPitch, -1.0f, 1.0f);
		
		// define the plane speed
		
		// x
		float newX;
		// Only the wall on the side being steered toward damps movement; steering away from a near
		// wall keeps its full speed.
		if(rollFactor<0){
			newX = maxPlaneSpeed*rollFactor*(wallDistLeft);
		}else{
			newX = maxPlaneSpeed*rollFactor*(wallDistRight);
		}
		
		// y
		float newY;
		if(pitchFactor<0){
			newY = maxPlaneSpeed*pitchFactor*(wallDistBottom);
		}else{
			newY = maxPlaneSpeed*pitchFactor*(wallDistTop);
		}
		
		planeSpeed.Set(newX, newY, 0.0f);
		
		
	}
	
	// increase forward speed
	private void updateForwardSpeed(){
		forwardSpeed.z += forwardAcceleration*Time.deltaTime;
	}
	
}

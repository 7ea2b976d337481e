using UnityEngine;

/// <summary>
/// Spinner of 30 dots, each circling the centre at a radius equal to its stack height, so outer
/// dots move faster.
/// </summary>
public class whirligig : MonoBehaviour {
	public static float dotSpeed = 0.1f;
	public static float dotSpeedIncrease = 0.05f;
	public static float dotSpeedDecrease = 0.01f;
	
	public static float tAcc = 2f;
	public static float tRate = 3f;
	
	private int noDots = 30; // how many dots are created
	private float dotSize = 0.1f; // the distance between the dot layers
	private Vector3 centerPos; // where the center of the helix is
	
	// for creating our circles
	private GameObject[] dots;
	private float[] dotRad;
	private float[] dotFreq;
	private float t = 0; // a variable for our helix equation
	
	
	
	// Use this for initialization
	void Start () {
		centerPos = transform.parent.position;
		// The centre sits 2.5 below the parent, which is half the 30 x 0.1 stack height.
		centerPos.y -= 2.5f;
		
		dots = new GameObject[noDots];
		dotRad = new float[noDots];
		dotFreq = new float[noDots];
		
		for(int i = 0; i < noDots; i++){
			
			Vector3 pos = centerPos;
			pos.y += i*dotSize;
			// Radius equals height above centre, so dot 0 has radius 0 and stays at the centre.
			dotRad[i] = pos.y - centerPos.y;
			// Frequency is 2*pi*r*dotSpeed, e.g. with r = 1 and dotSpeed 0.1 it is about 0.63.
			dotFreq[i] = 2f*Mathf.PI * dotRad[i] / (1f/dotSpeed);
			
			dots[i] = Instantiate(Resources.Load("prefabs/whirligig_dot"), pos, Quaternion.identity) as GameObject;
			dots[i].transform.parent = this.transform;
			dots[i].name = "dot"+i;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = new Vector3();
		for(int i = 0; i < dots.Length; i++){
			// Dividing by 2*pi cancels that factor, so each angle is r*dotSpeed*t radians and the
			// dots keep their order from the centre outward.
			pos.x = centerPos.x + dotRad[i]*Mathf.Sin( (dotFreq[i] * t) / (2f*Mathf.PI));
			pos.y = centerPos.y + dotRad[i]*Mathf.Cos( (dotFreq[i] * t) / (2f*Mathf.PI));
			pos.z = centerPos.z - 0.01f;
			
			dots[i].transform.position = pos;
		}
		
		// t grows 3 units per second and is never reset.
		t += tRate*Time.deltaTime;
	}
}

/*
 * Shows gaze progress on a button: updateTime turns seconds of gaze into lookTime, a fraction
 * clamped to 1. It grows the centre up to five times its small scale and picks a frame from a 16
 * by 16 sprite sheet.
 */
using UnityEngine;

public class lookSelector : MonoBehaviour {
	private Transform centre;
	private Transform selector;
	
	public float lookTime;
	public float maxLookTime = 2f;
	public float timeIn;
	
	private Vector3 smallScale;
	
	private float noRows = 16f;
	private float noColumns = 16f;
	
	// Use this for initialization
	void Start () {
		centre = transform.FindChild("centre");
		selector = transform.FindChild("selector");
		
		smallScale = new Vector3(0.1f, 0.1f, 1f);
		
		updateTime(0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void updateTime(float time){
		timeIn = time;
		lookTime = time/maxLookTime;
		
		if(lookTime>1f){
			lookTime = 1f;
			timeIn = maxLookTime;
		}
		
		if(time == 0){
			selector.renderer.enabled = false;
			centre.localScale = smallScale;
		}else{
			
			selector.renderer.enabled = true;
			centre.localScale = smallScale*(1+4*lookTime);
		}
		
		
		// At lookTime 0.5, texNo is 127, giving row 7, column 15 and offset (0.9375, 0.5).
		int texNo = (int)(lookTime*noRows*noColumns) -1;
		
		int row = (int)(texNo/noRows);
		int col = (int)(texNo%noColumns);
		
		float y = 1f-1f/noRows - row/noRows;
		float x = col/noColumns;
		
		Vector2 offset = new Vector2(x,y);
		selector.renderer.material.SetTextureOffset("_MainTex",offset);
		
	}
}

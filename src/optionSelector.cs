/*
 * Lets the user cycle through a list of choices by gazing at left and right arrows. Awake lays out
 * one dot per option and sets the ring and label to option 0. Update steps the index when an
 * arrow's lookTime reaches 1 and slides the ring to the new dot over moveTime seconds.
 * MenuMaster.checkOptions reads and clears the changed flag.
 */
using UnityEngine;

public class optionSelector : MonoBehaviour {
	
	private lookSelector leftButton;
	private lookSelector rightButton;
	
	private LineRenderer lines;
	public string[] options;
	public int selectedIndex;
	private GameObject[] dots;
	private Transform ring;
	private Transform dotParent;
	public bool changed;
	
	private TextMesh text;
	
	private float changeStartTime;
	private bool moving;
	private Vector3 changeFrom;
	private Vector3 changeTo;
	private float moveTime = 0.75f;
	
	// Use this for initialization
	void Awake () {
		leftButton 	= transform.FindChild("lookButton_left").GetComponent<lookSelector>();
		rightButton = transform.FindChild("lookButton_right").GetComponent<lookSelector>();
		
		lines	 = transform.FindChild("option_lines").GetComponent<LineRenderer>();
		
		text = transform.FindChild("option_text").GetComponent<TextMesh>();
		
		dotParent = transform.FindChild("option_dotParent");
		ring = transform.FindChild("option_ring");
		
		selectedIndex = 0;
		
		// make the dots
		dots = new GameObject[options.Length];
		for(int i = 0; i < dots.Length; i++){
			float x;
			if(options.Length>1){
				// Dots spread evenly from -1.5 to 1.5; with three options they sit at -1.5, 0 and
				// 1.5.
				x = -1.5f + i*( 3f/(options.Length - 1f) );
			}else{
				x = 0f;
			}
			
			
			dots[i] = Instantiate(Resources.Load("prefabs/option_dot"), Vector3.zero, Quaternion.identity) as GameObject;
			dots[i].transform.parent = dotParent;
			dots[i].transform.localPosition = new Vector3(x,0,0);
		}
		
		// ring
		if(options.Length>1){
			ring.localPosition = new Vector3(-1.5f, 0.5f, 0f);
		}else{
			ring.localPosition = new Vector3(0f, 0.5f, 0f);
		}
		
		text.text = options[selectedIndex];
	}
	
	// Update is called once per frame
	void Update () {
		// While moving is set, a held gaze cannot step again until the slide finishes.
		if(!moving && leftButton.lookTime == 1f){
			changeSelectedIndex(selectedIndex, selectedIndex-1);
		}
		if(!moving && rightButton.lookTime == 1f){
			changeSelectedIndex(selectedIndex, selectedIndex+1);
		}
		
		if(moving){
			updateRingPos();
		}
	}
	
	public void changeSelectedIndex(int oldIndex, int newIndex){
		Debug.Log("changing: oldIndex = "+oldIndex + ", newIndex = "+ newIndex);
		// Indices wrap, e.g. stepping left from 0 selects the last option and stepping right from
		// the last selects 0.
		if(newIndex<0){
			newIndex = options.Length-1;
		}else if(newIndex >=options.Length){
			newIndex = 0;
		}
		
		
		// A single option sits at 0, as in Awake.
		changeFrom = new Vector3(options.Length>1 ? -1.5f + oldIndex*( 3f/(options.Length - 1f) ) : 0f, 0.5f, 0f);
		changeTo = 	 new Vector3(options.Length>1 ? -1.5f + newIndex*( 3f/(options.Length - 1f) ) : 0f, 0.5f, 0f);
		changeStartTime = Time.time;
		
		selectedIndex = newIndex;
		text.text = options[newIndex];
		changed = true;
		moving = true;
	}
	
	private void updateRingPos(){
		float t = (Time.time - changeStartTime)/moveTime;
		
		if(t>1){
			t = 1;
			moving = false;
		}
		
		// Vector3.Lerp clamps its factor, so the ring stops at changeTo once the slide time has
		// passed.
		ring.localPosition = Vector3.Lerp(changeFrom, changeTo, (Time.time-changeStartTime)/moveTime);
	}
}

/*
 * Fades the menu music in from silence along a square curve over fadeInTime seconds, e.g. volume
 * 0.25 at 1.5 s, then stops changing the volume, which leaves it to MenuMaster's begin fade.
 */
using UnityEngine;

public class audioMasterMenu : MonoBehaviour {
	
	public static AudioSource moveSoundSource;
	public static AudioSource musicSource;
	private float fadeIn;
	private float fadeInTime = 3f;
	
	
	// Use this for initialization
	void Start () {
		moveSoundSource = GameObject.Find("moveSoundSource").GetComponent<AudioSource>();
		musicSource = GameObject.Find("musicSource").GetComponent<AudioSource>();
		
		musicSource.volume = 0f;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(fadeIn < fadeInTime){
			fadeIn += Time.deltaTime;
			
			musicSource.volume = Mathf.Pow(fadeIn/fadeInTime, 2);
		}
	}
}

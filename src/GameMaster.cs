/*
 * Runs the level's fade in from black and its fade to black when the device is rolled upside down,
 * and after the fade-out it reloads level 1 through resetGame. Update advances two countdowns, and
 * OnGUI turns them into a full-screen black overlay and music volumes. Update also cycles the
 * start colour of five particle systems around the hue wheel. Other classes read the static fields
 * and call the rounding and colour helpers.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {

	public static bool fadedIn;
	
	public static float fadeInTime = 5f;
	public static float fadeOutTime = 2f;
	public static float fadeOutThreshold = 20f;
	
	public static float fadeInCountdown = 0f;
	public static float fadeOutCountdown = 0f;
	
	public static GameObject endPlane;
	public static Texture fadeTex;
	
	public static ParticleSystem[] colourParts;
	public static float partHueVariance = 0.5f;
	public static float partHueChange = 0.2f;
	public static float initialHue;
	

	// Use this for initialization
	void Start () {
		fadeTex = Resources.Load("textures/blackTex") as Texture;
		// GameObject.Find only finds active objects, so the plane is located before it is hidden;
		// OnGUI shows it again near the end of a fade-out.
		endPlane = GameObject.Find("endPlane");
		endPlane.SetActive(false);
		
		VariablePasser.changeDebugSetting(DebugSetting.demo);
		
		colourParts = new ParticleSystem[5];
		colourParts[0] = GameObject.Find("colourParts0").GetComponent<ParticleSystem>();
		colourParts[1] = GameObject.Find("colourParts1").GetComponent<ParticleSystem>();
		colourParts[2] = GameObject.Find("colourParts2").GetComponent<ParticleSystem>();
		colourParts[3] = GameObject.Find("colourParts3").GetComponent<ParticleSystem>();
		colourParts[4] = GameObject.Find("colourParts4").GetComponent<ParticleSystem>();
		
		initialHue = Random.Range(0f, 1f);
		for (int i=0; i<colourParts.Length; i++) {
			// Each system is offset from the base hue by 0.5/(i+1): that is 0.5, 0.25, 0.167,
			// 0.125 and 0.1. The base is pulled back by 1 once it passes 1, and this is checked
			// after each system, so later systems in the same pass use the wrapped value.
			colourParts[i].startColor = HSBColor.ToColor(new HSBColor(initialHue+(partHueVariance/(i+1)), 1f, 1f, 0.5f));
			if (initialHue > 1f) {
				initialHue--;
			} else {}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A roll between 160° and 200° builds up the fade-out, and any other roll cancels it.
		if ((OrientationMaster.orientation.eulerAngles.z > (180f-fadeOutThreshold)) &&
			(OrientationMaster.orientation.eulerAngles.z < (180f+fadeOutThreshold))
			) {
			fadeOutCountdown += Time.deltaTime;
		} else {
			fadeOutCountdown = 0f;
		}
		
		if (!fadedIn) {
			fadeInCountdown += Time.deltaTime;
		} else {}
		
		if (fadeInCountdown > 0.5f && !fadedIn) {
			audioMaster.musicSource.volume = audioMaster.musicSource_intro.volume = 1f;
		} else {}
		
		initialHue += partHueChange*Time.deltaTime;
		
		for (int i=0; i<colourParts.Length; i++) {
			colourParts[i].startColor = HSBColor.ToColor(new HSBColor(initialHue+(partHueVariance/(i+1)), 1f, 1f, 0.5f));
			if (initialHue > 1f) {
				initialHue--;
			} else {}
		}
	}
	
	public static void resetGame () {
		fadedIn = false;
		fadeInCountdown = 0f;
		fadeOutCountdown = 0f;
		audioMaster.musicSource.volume = 0f;
		audioMaster.musicSource_intro.volume = 0f;
		audioMaster.playingIntro = true;
	}
	
	void OnGUI () {
		if ((fadeOutCountdown == 0f) && (fadeInCountdown == 0f))
			return;
		
		
		if (fadeOutCountdown > 0f) {
			// a reaches 1 after fadeOutTime seconds. At 1 s, a is 0.5, so the overlay is half
			// opaque and the playing track's volume is (1 - 0.5)² = 0.25.
			float a = fadeOutCountdown/fadeOutTime;
			Color temp = GUI.color;
			temp.a = Mathf.Clamp((a), 0f, 1f);
			GUI.color = temp;
			GUI.DrawTexture(new Rect(-Screen.width/2, 0, Screen.width*2, Screen.height), fadeTex, ScaleMode.StretchToFill, true, 0f);
			
			if (audioMaster.playingIntro) {
				audioMaster.musicSource_intro.volume = Mathf.Pow(1f-a, 2);
			} else {
				audioMaster.musicSource.volume = Mathf.Pow(1f-a, 2);
			}
			
			if (a > .9f) {
				endPlane.SetActive(true);
			} else {}
			
			// Past 2 s the countdowns and volumes are reset before level 1 loads; the end plane
			// was already shown after 1.8 s.
			if (a > 1f) {
				fadeOutCountdown = 0f;
				resetGame();
				Application.LoadLevel(1);
			} else {}
		} else if (fadeInCountdown > 0f) {
			// Opacity falls from 1 to 0 over fadeInTime. Once it drops below 0, past 5 s, the
			// fade-in ends and Update stops counting it.
			float a = 1-(fadeInCountdown/fadeInTime);
			Color temp = GUI.color;
			temp.a = Mathf.Clamp((a), 0f, 1f);
			GUI.color = temp;
			GUI.DrawTexture(new Rect(-Screen.width/2, 0, Screen.width*2, Screen.height), fadeTex, ScaleMode.StretchToFill, true, 0f);
			
			if (a < 0f) {
				fadeInCountdown = 0;
				fadedIn = true;
			} else {}
		} else {
		}
	}
	
	
	// MISC HELPER FUNCTIONS BELOW //
	
	public static float roundTo(float input, float decimals) {
		if (decimals == 0) {
			return Mathf.Round(input);
		} else {
			// Example: 1.26 with one decimal becomes 12.6, which rounds to 13, giving 1.3.
			return (Mathf.Round(input*Mathf.Pow(10, decimals))/Mathf.Pow(10, decimals));
		}
	}
	
	public static Vector2 getOffsetFromColor (float s, float b) {
		// Capping at 0.96875 (31/32) keeps the step index at most 31. For example, s = 0.5 gives
		// step 16 and x = 0.5, and a result of zero is replaced by 0.001.
		s = Mathf.Clamp(s, 0f, 0.96875f);
		b = Mathf.Clamp(b, 0f, 0.96875f);
		int sInt = (int) Mathf.Round(s*32);
		int bInt = (int) Mathf.Round(b*32);
		float x = 0.03125f*sInt;
		float y = 0.03125f*bInt;
		if (y == 0f) { y = 0.001f;}
		if (x == 0f) { x = 0.001f;}
		return new Vector2(x, y);
	}
	
	public static Color getColorFromColor (float h, float s, float b) {
		// h is taken on a 0 to 10 scale, so 5 becomes hue 0.5.
		h /= 10;
		if (b>1f) {
			b=1f;
		}
		return HSBColor.ToColor(new HSBColor(h, s, b));
	}
}

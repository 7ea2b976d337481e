using UnityEngine;

public class audioMaster : MonoBehaviour {
	
	// PUBLIC VARIABLES
	public static float bpm = 120f;
	
	public static float[] spectrum; // FFT of mixed output
	public static float[] spectrum32; // Same FFT but downsampled to 32 bands
	public static float rms;
	
	public static int quaverCounter = 1; // 1 means right on a beat, 2 means just played the beat, 0 means not yet played the beat
	public static int barCounter = 1; // same but 4 quavers long
	public static int counter = 1; // counts from 1 to 4
	
	public static bool playingIntro = true;
	
	public static AudioSource musicSource;
	public static AudioSource musicSource_intro;
	
	public static float spb; // seconds per beat

	// Use this for initialization
	void Start () {
		// Initialise spectrum array
		spectrum = new float[1024];
		spectrum32 = new float[32];
		
		for (int i=0; i<spectrum32.Length; i++) {
			spectrum32[i] = 0f;
		}
		
		rms = 0f;
		
		// Get audio sources
		musicSource = GameObject.Find("musicSource").GetComponent<AudioSource>();
		musicSource_intro = GameObject.Find("musicSource_intro").GetComponent<AudioSource>();
		
		// At 120 bpm this is 0.5 s per beat.
		spb = 60/bpm;
		
		musicSource_intro.PlayDelayed(5f);
		// The intro starts after 5 s. The main track starts 0.05 s before the intro ends, so there
		// is no gap between them.
		musicSource.PlayDelayed(musicSource_intro.clip.length + 4.95f);
	}
	
	// Update is called once per frame
	void Update () {
		// Gets FFT from master audioListener
		AudioListener.GetSpectrumData(spectrum, 0, FFTWindow.Hanning);
		
		// Each frame the smoothed value moves 20% of the way towards the new reading.
		rms += (getRMS() - rms) * 0.2f;
		
		// COUNTING FROM 1-4
		if (
			((Time.time-(spb/2))%spb > spb/2) &&
			(((Time.time-(spb/2))-Time.deltaTime)%spb < spb/2)
			) {
			// This fires on the frame where (time - half a beat) mod spb crosses half a beat,
			// which is once per beat on the beat. With spb 0.5 that is at t = 0.5, 1.0, and so on.
			counter ++;
			if (counter > 4) {
				counter = 1;
				barCounter ++;
			} else {}
		} else {}
		
		// The intro starts 5 s after the level loads, so it ends 5 s after its length.
		if (Time.timeSinceLevelLoad > musicSource_intro.clip.length + 5f) {
			playingIntro = false;
		} else {}
	}
	
	float getRMS () {
		float rmsValue = 0f;
		for (int i = 0; i < spectrum.Length; i++) {
			rmsValue += Mathf.Pow(spectrum[i], 2);
		}
		rmsValue /= spectrum.Length;
		// The result is based on the log of the RMS amplitude. An amplitude of e^-10 or less gives
		// 0, e^-3 gives 1, and the top value is 10/7 ≈ 1.43.
		return (Mathf.Clamp((10+Mathf.Log(Mathf.Sqrt(rmsValue)))/10, 0f, 1f))*(10f/7f);
	}
	
	void update32 () {
		float coefficient = (float)spectrum.Length / spectrum32.Length;

		int counter = 0;
		for (int i=0; i<spectrum32.Length; i++) {
			for (int j=counter; j<counter+Mathf.Pow(2, i); j++) {
				spectrum32[i] += spectrum[j];
			}
			spectrum32[i] /= coefficient;
		}
	}
}

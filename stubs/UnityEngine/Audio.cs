// Engine stand-in: audio sources that keep their play position, and the spectrum of what plays.
using System;

namespace UnityEngine
{
	public enum FFTWindow { Hanning }

	public class AudioClip : Object
	{
		internal readonly float[] data;
		internal readonly int frequency;
		/// <summary>Mono samples, -1..1.</summary>
		public AudioClip(float[] samples, int frequency) { data = samples; this.frequency = frequency; }
		public float length { get { return data.Length / (float)frequency; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool playOnAwake = true;
		internal double start = double.MaxValue;

		void Awake() { if (playOnAwake) Play(); }
		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay) { start = Time.now + delay; }
	}

	public static class AudioListener
	{
		/// <summary>
		/// The magnitude spectrum of the mix that is playing now: the last 2 x samples.Length samples
		/// of each playing source, times its volume, Hann window, FFT.
		/// </summary>
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			double[] mix = new double[samples.Length * 2];
			foreach (GameObject g in GameObject.scene) {
				AudioSource s = g.GetComponent<AudioSource>();
				if (s == null || s.clip == null || !g.activeInHierarchy) continue;
				long pos = (long)((Time.now - s.start) * s.clip.frequency);
				if (pos < 0 || pos >= s.clip.data.Length) continue;
				for (int i = 0; i < mix.Length; i++) {
					long k = pos - mix.Length + 1 + i;
					if (k >= 0) mix[i] += s.clip.data[k] * s.volume;
				}
			}
			new FftSharp.Windows.Hanning().ApplyInPlace(mix);
			double[] magnitude = FftSharp.FFT.Magnitude(FftSharp.FFT.Forward(mix));
			for (int i = 0; i < samples.Length; i++) samples[i] = (float)magnitude[i];
		}
	}
}

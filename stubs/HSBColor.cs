// Replacement for the outside colour helper HSBColor, written from GameMaster's calls: hue,
// saturation and brightness (0..1, hue taken round the circle) to an RGB colour.
using System;
using UnityEngine;

public struct HSBColor
{
	public float h, s, b, a;

	public HSBColor(float h, float s, float b) : this(h, s, b, 1f) { }
	public HSBColor(float h, float s, float b, float a) { this.h = h; this.s = s; this.b = b; this.a = a; }

	public static Color ToColor(HSBColor hsb)
	{
		float h = (hsb.h - (float)Math.Floor(hsb.h)) * 6f;
		int sector = (int)h % 6;
		float f = h - (int)h;
		float p = hsb.b * (1f - hsb.s), q = hsb.b * (1f - hsb.s * f), t = hsb.b * (1f - hsb.s * (1f - f));
		switch (sector) {
		case 0: return new Color(hsb.b, t, p, hsb.a);
		case 1: return new Color(q, hsb.b, p, hsb.a);
		case 2: return new Color(p, hsb.b, t, hsb.a);
		case 3: return new Color(p, q, hsb.b, hsb.a);
		case 4: return new Color(t, p, hsb.b, hsb.a);
		default: return new Color(hsb.b, q, p, hsb.a);
		}
	}
}

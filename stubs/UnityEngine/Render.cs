// Engine stand-in: what the engine would draw. No renderer: nothing is drawn, the state is kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class GUISkin : Object { }
	public enum ScaleMode { StretchToFill }

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		internal Vector2 offset;
		public void SetTextureOffset(string propertyName, Vector2 offset) { this.offset = offset; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>The object's own copy.</summary>
		public Material material { get; private set; } = new Material();

		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.material = material.Copy();
			return r;
		}
	}

	public class Mesh : Object
	{
		Vector2[] uvs;
		public Mesh(int vertexCount) { uvs = new Vector2[vertexCount]; }
		public int vertexCount { get { return uvs.Length; } }
		/// <summary>The engine rejects a uv array whose length is not the vertex count.</summary>
		public Vector2[] uv
		{
			get { return (Vector2[])uvs.Clone(); }
			set { if (value.Length == uvs.Length) uvs = (Vector2[])value.Clone(); else Debug.Log("Mesh.uv is out of bounds."); }
		}
	}

	public class MeshFilter : Component
	{
		/// <summary>The object's own copy of the shared mesh.</summary>
		public Mesh mesh;

		internal override Component Copy()
		{
			MeshFilter f = (MeshFilter)base.Copy();
			f.mesh = new Mesh(mesh.vertexCount) { uv = mesh.uv };
			return f;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class LineRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public Color startColor = new Color(1, 1, 1, 1);
	}

	/// <summary>Moves are applied at once.</summary>
	public class Rigidbody : Component
	{
		public Vector3 position { get { return transform.position; } }
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
	}

	/// <summary>Each call is recorded for the frame, with the colour's alpha.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = new Color(1, 1, 1, 1);

		static void Record(string what, Rect r) { Player.drawn.Add(string.Format("{0} at ({1}, {2}) alpha {3:F2}", what, r.x, r.y, color.a)); }
		public static void Box(Rect position, string text) { Record("Box \"" + text + "\"", position); }
		public static void Label(Rect position, string text) { Record("Label \"" + text + "\"", position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record("Texture", position); }
	}
}

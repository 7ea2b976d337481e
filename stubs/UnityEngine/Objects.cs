// Engine stand-in: the scene's objects, components and transforms, kept in plain lists.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes the object at once, where Unity waits until after the current Update loop. A
		/// component passed in fails the cast, where Unity would destroy just that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Remove();
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every object of the open level, in the order made.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();
		/// <summary>Every behaviour of the open level, in the order added.</summary>
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal readonly List<Component> components = new List<Component>();
		internal bool alive = true;
		bool active = true;
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag. Unity would also call OnEnable or OnDisable here.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name) { return scene.Find(g => g.name == name && g.activeInHierarchy); }

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			return c;
		}

		void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b) behaviours.Add(b);
		}

		internal GameObject Copy()
		{
			GameObject g = new GameObject(name) { layer = layer, active = active };
			g.transform.localScale = transform.localScale;
			// Copies only this object's own components, not its children, unlike Unity's
			// Instantiate, which copies the whole hierarchy.
			for (int i = 1; i < components.Count; i++) g.Add(components[i].Copy());
			return g;
		}

		internal void Remove()
		{
			alive = false;
			scene.Remove(this);
			behaviours.RemoveAll(b => b.gameObject == this);
			transform.parent = null;
			foreach (Transform kid in transform.kids.ToArray()) kid.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	/// <summary>Parent scale is left out of world positions.</summary>
	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> kids = new List<Transform>();
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null) up.kids.Remove(this);
				up = value;
				if (up != null) up.kids.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform FindChild(string name) { return kids.Find(k => k.name == name); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
	}
}

// Stand-in of the Unity engine: objects, components, sound and looks. A destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }

		public static bool operator ==(Object a, Object b) { return ReferenceEquals(Live(a), Live(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		static Object Live(Object o) { return (object)o != null && o.alive ? o : null; }

		internal Object Clone() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original)
		{
			// This casts to GameObject, so any other Object throws InvalidCastException, unlike
			// Unity, which copies any Object.
			Transform from = ((GameObject)original).transform;
			return Instantiate(original, from.position, from.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// The object is marked dead at once, so it compares equal to null in the same frame.
			// Unity destroys it only after the current Update loop.
			obj.destroyed = true;
			if (obj is GameObject o)
				foreach (Transform child in o.transform.children) Destroy(child.gameObject);
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();
		internal bool inScene, kept;

		public GameObject(string name) : this(name, true) {}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			AddComponent(typeof(Transform));
			if (inScene) Player.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

		/// <summary>
		/// Only this object's flag changes. Unlike in Unity, its children stay active and still
		/// count as live.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (inScene) Player.Send(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public static GameObject Find(string name) { return Player.Live().FirstOrDefault(o => o.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return Player.Live().FirstOrDefault(o => o.tag == tag); }

		/// <summary>Calls the method on each component that has it; an inactive object gets none.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (active)
				foreach (Component c in components.ToArray()) Player.Send(c, methodName, value);
		}

		/// <summary>A live copy in the scene, with its components' field values, its own materials and its children.</summary>
		internal GameObject Copy()
		{
			GameObject copy = (GameObject)Clone();
			copy.inScene = true;
			copy.kept = false;
			copy.components = new List<Component>();
			foreach (Component c in components)
			{
				Component part = (Component)c.Clone();
				part.gameObject = copy;
				if (part is MonoBehaviour b) b.started = false;
				if (part is Renderer r) r.material = (Material)r.material.Clone();
				copy.components.Add(part);
			}
			copy.transform.children = new List<Transform>();
			foreach (Transform child in transform.children) child.gameObject.Copy().transform.parent = copy.transform;
			Player.objects.Add(copy);
			foreach (Component c in copy.components.ToArray()) Player.Send(c, "Awake");
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool alive { get { return !destroyed && gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;

		/// <summary>
		/// This is the same as localRotation whatever the parent, and position likewise ignores the
		/// parent. In Unity both are world values.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		public Transform parent
		{
			get { return up; }
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray()) child.parent = null;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield at once; a WaitForSeconds resumes it after that much scaled time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Player.Later(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
		}

		public void Invoke(string methodName, float time) { Player.Later(this, time, () => Player.Send(this, methodName)); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object {}

	/// <summary>Stands in for the speakers: playing or stopping a clip prints it.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() { Debug.Log(gameObject.name + " plays " + clip?.name); }

		public void Stop() { Debug.Log(gameObject.name + " stops " + clip?.name); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}

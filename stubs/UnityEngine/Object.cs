// Stand-in for the Unity engine's object model: objects, game objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// False for null and for what a scene load destroyed
		public static implicit operator bool(Object o)
		{
			return (object) o != null && !o.destroyed;
		}

		// Copies a game object with its children and their components; Awake runs on the copies at once
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			int first = Engine.objects.Count;
			GameObject copy = ((GameObject) original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake(Engine.objects.Skip(first).SelectMany(o => o.components).ToList());
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject) target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool active = true;

		// A new object is in the scene; the host takes prefabs out with Engine.Prefab
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform) components[0]; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject root
		{
			get { return transform.parent == null ? this : transform.parent.gameObject.root; }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		// Awake runs at once, or once the scene is built while the host builds one
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building) Engine.Awake(new Component[] { c });
			return c;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.components.Clear();
			foreach (Component c in components) copy.components.Add(c.CopyTo(copy));
			copy.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo(GameObject copy)
		{
			Component c = (Component) MemberwiseClone();
			c.gameObject = copy;
			return c;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	// The blank placeholder clip
	public class AudioClip : Object
	{
	}

	// Plays a blank placeholder clip of 0.1 s, counted in frames so that it runs on while timeScale is 0; deactivating its object stops it
	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public AudioClip clip = new AudioClip();
		internal int framesLeft;
		internal bool oneShot;

		public bool isPlaying { get { return framesLeft > 0 && gameObject.activeInHierarchy; } }

		public void Play()
		{
			framesLeft = 5;
		}

		// A new object plays the clip there and goes when it ends
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			AudioSource a = new GameObject("One shot audio").AddComponent<AudioSource>();
			a.transform.position = position;
			a.clip = clip;
			a.oneShot = true;
			a.Play();
		}
	}

	// Local values stay as they are when the parent changes; the parent's scale is not applied
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
			rotation = Quaternion.Euler((float) (pitch * 180 / Math.PI), (float) (yaw * 180 / Math.PI), 0);
		}

		internal override Component CopyTo(GameObject copy)
		{
			Transform t = (Transform) base.CopyTo(copy);
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}
	}
}

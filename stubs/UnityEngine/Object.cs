// Stand-in for the game engine's object model (the Unity 3/4 scripting API): objects, components,
// transforms and the scene that the host fills. It draws nothing; it only keeps the state the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string object_name;

		public virtual string name { get { return object_name; } set { object_name = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only the source's own components are copied, each shallowly. Children are not
			// cloned, and a copied field that pointed into the original still points there. Unity
			// clones the whole hierarchy and redirects such fields to the copies.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.attach(c.copy());
			if (original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}

		public static void Destroy(GameObject obj)
		{
			if (obj) Engine.pending_destroy.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool in_scene;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool in_scene)
		{
			this.name = name;
			this.in_scene = in_scene;
			if (in_scene) Engine.scene.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(g => g && g.name == name);
		}

		public Component AddComponent(Type type)
		{
			return attach((Component)Activator.CreateInstance(type));
		}

		internal Component attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (in_scene) wake(c);
			return c;
		}

		internal static void wake(Component c)
		{
			c.message("Awake");
			if (c is Behaviour b && b.enabled) c.message("OnEnable");
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c) && c);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>
		/// A message that no component has is dropped silently here, while Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				c.message(methodName, value);
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }

		internal virtual Component copy() { return (Component)MemberwiseClone(); }

		// Calls the named message method when this component has one.
		internal void message(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[ps.Length];
			for (int i = 0; i < ps.Length && i < args.Length; i++)
				values[i] = args[i] is IConvertible && !ps[i].ParameterType.IsInstanceOfType(args[i]) ? Convert.ChangeType(args[i], ps[i].ParameterType) : args[i];
			try
			{
				object result = m.Invoke(this, values);
				if (result is IEnumerator routine && this is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				// As the engine does, an exception in one script is logged and the frame goes on.
				Engine.write("Exception in " + GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class Behaviour : Component
	{
		private bool is_enabled = true;

		public bool enabled
		{
			get { return is_enabled; }
			set
			{
				if (value == is_enabled) return;
				is_enabled = value;
				if (gameObject != null && gameObject.in_scene) message(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component copy()
		{
			MonoBehaviour c = (MonoBehaviour)base.copy();
			c.started = false;
			return c;
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.run_coroutine(new Engine.Coroutine { owner = this, routine = routine });
		}
	}

	public class Transform : Component
	{
		private Vector3 world_position;
		private Quaternion world_rotation = Quaternion.identity;
		private Vector3 euler;
		private Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return world_position; }
			set
			{
				Vector3 delta = value - world_position;
				world_position = value;
				foreach (Transform child in children) child.position = child.position + delta;
			}
		}

		public Quaternion rotation
		{
			get { return world_rotation; }
			set { turn(value); euler = value.eulerAngles; }
		}

		// Each angle is kept in [0, 360), so -90 reads back as 270.
		public Vector3 eulerAngles
		{
			get { return euler; }
			set
			{
				euler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
				turn(Quaternion.Euler(euler.x, euler.y, euler.z));
			}
		}

		// The children are fixed to their parent: they turn about its position with it.
		void turn(Quaternion value)
		{
			Quaternion delta = value * Quaternion.Inverse(world_rotation);
			world_rotation = value;
			foreach (Transform child in children)
			{
				child.position = world_position + delta * (child.position - world_position);
				child.rotation = delta * child.rotation;
			}
		}

		public Vector3 forward { get { return world_rotation * Vector3.forward; } }

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform Find(string name)
		{
			return children.Find(c => c && c.gameObject.name == name);
		}

		public void Translate(float x, float y, float z)
		{
			position = position + world_rotation * new Vector3(x, y, z);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Quaternion.Inverse(world_rotation) * (point - world_position);
		}
	}

	// An orthographic camera: it shows orthographicSize world units above and below its position, and as
	// many more sideways as the screen's aspect gives.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The first enabled camera on an object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.scene)
					if (g && g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		float half_width { get { return orthographicSize * Screen.width / Screen.height; } }

		// A screen pixel, with z the distance in front of the camera, to a world point.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * half_width, (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
			return transform.position + transform.rotation * local;
		}

		// A world point to screen fractions from the bottom-left, with z its distance in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			return new Vector3(local.x / half_width / 2 + 0.5f, local.y / orthographicSize / 2 + 0.5f, local.z);
		}
	}
}

// Stand-in for UnityEngine's object model (Unity 4): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game calls. Objects live in the loaded
// scene (see Engine.cs); a destroyed object compares equal to null and converts to false, as in
// Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool aliveA = a, aliveB = b;
			if (!aliveA || !aliveB) return aliveA == aliveB;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name; }

		// Takes effect at the end of the frame.
		public static void Destroy (Object o) { Engine.Destroy(o); }

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.survivesLoad = true;
		}

		// Copies the whole tree of the original: the copy's root is named "X(Clone)" and fields that
		// point into the copied tree point to the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var copies = new List<GameObject>();
			CopyTree(source, map, copies);
			foreach (GameObject copy in copies)
				foreach (Component c in copy.components)
					Remap(c, map);
			GameObject root = copies[0];
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (GameObject copy in copies)
				Engine.Register(copy);
			foreach (GameObject copy in copies)
				foreach (Component c in copy.components.ToArray())
					Engine.Wake(c);
			return map[original];
		}

		static void CopyTree (GameObject source, Dictionary<Object, Object> map, List<GameObject> copies)
		{
			var copy = new GameObject(source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			copies.Add(copy);
			foreach (Component c in source.components)
			{
				var clone = (Component)c.MemberwiseClone();
				clone.OnCloned();
				map[c] = clone;
				copy.components.Add(clone);
			}
			copy.transform = (Transform)map[source.transform];
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map, copies);
		}

		static void Remap (Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o)
					{
						if (map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
					}
					else if (value is IList list)
					{
						bool copied = !(list is Array);
						for (int i = 0; i < list.Count; i++)
							if (list[i] is Object e && map.TryGetValue(e, out Object copy))
							{
								if (!copied) { list = (IList)((Array)list).Clone(); f.SetValue(c, list); copied = true; }
								list[i] = copy;
							}
					}
				}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true, survivesLoad, inScene;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name) : this(name, true) { }

		internal GameObject (string name, bool register)
		{
			this.name = name;
			if (!register) return;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Register(this);
		}

		// Unity 4's shortcut: whether the object and all its parents are active; setting it sets this
		// object's own flag.
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public Component GetComponent (string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		// The new component wakes at once, or, while a scene is being built, once all its objects exist.
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			// Unity reports a missing receiver as an error, while this stub logs it through
			// Debug.Log.
			if (!Engine.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Active objects of the loaded scene and survivors of scene loads, in creation order.
		public static GameObject Find (string name) { return Engine.Live().Find(g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Live().Find(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Live().FindAll(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Animation animation { get { return gameObject.animation; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		internal virtual void OnCloned () { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartRoutine(this, routine); }

		// Calls the named method; one that returns IEnumerator runs as a coroutine.
		public Coroutine StartCoroutine (string methodName)
		{
			Engine.Call(this, methodName, null);
			// Unity returns a Coroutine here too, so yielding the result waits for the named
			// routine to end; this stub always returns null, and Engine.Step treats a yielded null
			// as a wait of one frame only.
			return null;
		}

		public static void print (object message) { Debug.Log(message); }
	}

	public sealed class Coroutine { }

	public class Transform : Component
	{
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		internal override void OnCloned () { children = new List<Transform>(children); }

		// Setting the parent keeps the local position, rotation and scale.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Unity's parent setter keeps the world position, rotation and scale and
				// recomputes the local values instead; here the local values stay, so the object's
				// place in the world follows the new parent.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform GetChild (int index) { return children[index]; }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parent == null ? localPos : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPos); }
			set
			{
				if (parent == null) { localPos = value; return; }
				Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPos = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRot : parent.rotation * localRot; }
			set { localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		internal Vector3 lossyScale { get { return parent == null ? localScl : Vector3.Scale(parent.lossyScale, localScl); } }

		// Moves along the object's own axes.
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 1e-5f) rotation = Quaternion.LookRotation(forward, Vector3.up);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}

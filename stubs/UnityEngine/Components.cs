// Stand-in for the UnityEngine components and assets the game uses (Unity 4): renderers and
// materials, texts, animations, audio, the camera, colliders, rigidbodies and Physics. Nothing is
// drawn or heard: materials keep what they are given, sounds and animations are logged, and
// physics moves boxes in x and y.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	public class AudioClip : Object { }

	public class AnimationClip : Object
	{
		public float length;
		// Not Unity's: the one curve the stand-in plays, the object's local position from start to end.
		public Vector3 from, to;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		// The game only ever names the main texture, "_MainTex".
		public void SetTextureOffset (string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale (string propertyName, Vector2 scale) { mainTextureScale = scale; }
		internal Material Copy () { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Each renderer has its own material, also in a copy made by Instantiate.
		public Material material = new Material();
		internal override void OnCloned () { material = material.Copy(); }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class ParticleSystem : Component { }

	public class AnimationState
	{
		public float time, speed = 1, length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		bool playing;

		public AnimationState this[string name] { get { return states[name]; } }

		// The first clip added is the one Play plays.
		public void AddClip (AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { length = clip.length };
			if (this.clip == null) this.clip = clip;
		}

		public void Play ()
		{
			AnimationState state = states[clip.name];
			playing = true;
			Engine.Write("animation " + clip.name + " on " + name + " from " + state.time + " at speed " + state.speed);
			Advance(0);
		}

		// Runs the clip by the frame's scaled time, until it reaches either end.
		internal void Advance (float delta)
		{
			if (!playing) return;
			AnimationState state = states[clip.name];
			state.time = Mathf.Clamp(state.time + delta * state.speed, 0, state.length);
			float t = state.length > 0 ? state.time / state.length : 1;
			transform.localPosition = clip.from + (clip.to - clip.from) * t;
			playing = delta == 0 || (state.time > 0 && state.time < state.length);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		public bool isPlaying { get { return playing; } }

		// A destroyed source stays silent.
		public void Play ()
		{
			if (!this) return;
			playing = true;
			Engine.Write("play " + Named(clip) + " on " + name);
		}

		public void Pause ()
		{
			if (!this) return;
			playing = false;
			Engine.Write("pause " + Named(clip) + " on " + name);
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			if (this) Engine.Write("sound " + Named(oneShot) + " on " + name);
		}

		static string Named (Object o) { return o ? o.name : "(none)"; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The active camera tagged MainCamera; it is orthographic.
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// Pixels (origin bottom-left) to world units around the camera's position; z is the
		// distance in front of the camera.
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Ray ScreenPointToRay (Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The box: the collider's size times the object's scale, around its position.
		internal Vector3 extent
		{
			get
			{
				Vector3 size = this is BoxCollider box ? box.size : Vector3.one, scale = transform.lossyScale;
				return new Vector3(System.Math.Abs(size.x * scale.x), System.Math.Abs(size.y * scale.y), 0);
			}
		}

		// Whether the box, widened by a margin, holds a point in x and y.
		internal bool Holds (Vector3 p, Vector3 margin)
		{
			Vector3 e = extent, at = transform.position;
			return System.Math.Abs(p.x - at.x) * 2 <= e.x + margin.x && System.Math.Abs(p.y - at.y) * 2 <= e.y + margin.y;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		// Pushes along the object's own axes; ForceMode.Force acts for one 0.02 s step on a mass of 1.
		public void AddRelativeForce (Vector3 force, ForceMode mode)
		{
			velocity = velocity + transform.rotation * force * 0.02f;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset () { touching.Clear(); }

		static List<Collider> Colliders ()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.Live())
				foreach (Component c in go.components)
					if (c is Collider collider && collider.enabled && !c.destroyed) list.Add(collider);
			return list;
		}

		// The nearest enabled collider whose box holds the ray in x and y, within the distance.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = default(RaycastHit);
			foreach (Collider c in Colliders())
			{
				float d = c.transform.position.z - ray.origin.z;
				if (c.Holds(ray.origin, Vector3.zero) && d >= 0 && d <= distance && (hit.collider == null || d < hit.distance))
					hit = new RaycastHit { collider = c, distance = d };
			}
			return hit.collider != null;
		}

		// One 0.02 s step: rigidbodies fall and move; non-trigger colliders whose boxes newly
		// overlap in x and y, one of them with a Rigidbody, get OnCollisionEnter on both objects.
		internal static void Step ()
		{
			foreach (GameObject go in Engine.Live())
			{
				Rigidbody body = go.rigidbody;
				if (body == null) continue;
				if (body.useGravity) body.velocity.y -= 9.81f * 0.02f;
				go.transform.position = go.transform.position + body.velocity * 0.02f;
			}
			List<Collider> solid = Colliders().FindAll(c => !c.isTrigger);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < solid.Count; i++)
				for (int j = i + 1; j < solid.Count; j++)
				{
					Collider a = solid[i], b = solid[j];
					if ((a.rigidbody || b.rigidbody) && a.Holds(b.transform.position, b.extent))
						now.Add((a, b));
				}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now)
				if (!before.Contains((a, b)))
				{
					Engine.Message(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Engine.Message(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
		}
	}
}

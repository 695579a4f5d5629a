// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts touch
// (renderers, materials, colliders, rigidbody, legacy animation and particles, camera), kept as
// plain state, plus TextAsset and the attributes. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Vector2 mainTextureOffset;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		internal Material Copy()
		{
			Material m = new Material { mainTextureOffset = mainTextureOffset, name = name };
			m.colors = new Dictionary<string, Color>(colors);
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material mat = new Material();
		/// <summary>Host side: the mesh's size before scaling.</summary>
		internal Vector3 size = Vector3.one;
		/// <summary>
		/// Returns the renderer's one Material as it is, whereas Unity's getter first makes a
		/// per-renderer copy of the shared material.
		/// </summary>
		public Material material { get { return mat; } set { mat = value; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				for (Transform p = transform.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal bool isTrigger = true;
		/// <summary>Host side: false for a UI widget's collider, which only takes clicks.</summary>
		internal bool physics = true;
		internal Vector3 center;
		internal float Scale()
		{
			Vector3 s = transform.localScale;
			for (Transform p = transform.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
			return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}
		internal Vector3 WorldCenter() { return transform.position + transform.rotation * (center * Scale()); }
		/// <summary>World-space box that holds the collider.</summary>
		internal virtual Bounds WorldBounds() { return new Bounds(WorldCenter(), Vector3.zero); }
	}

	public class BoxCollider : Collider
	{
		internal Vector3 size = Vector3.one;
		/// <summary>
		/// The box stays axis-aligned, ignoring rotation, and is scaled by the largest axis scale,
		/// whereas Unity's box turns with the object and scales per axis.
		/// </summary>
		internal override Bounds WorldBounds() { return new Bounds(WorldCenter(), size * Scale()); }
	}

	public class SphereCollider : Collider
	{
		float r = 0.5f;
		public float radius { get { return r; } set { r = value; } }
		internal float WorldRadius() { return r * Scale(); }
		internal override Bounds WorldBounds() { float d = WorldRadius() * 2; return new Bounds(WorldCenter(), new Vector3(d, d, d)); }
	}

	public class Rigidbody : Component
	{
		public bool useGravity;
		internal Vector3 velocity;
		internal float mass = 1f;
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			// Position and mode are ignored. Every call adds force divided by mass to velocity at
			// once, with no torque, unlike Unity.
			velocity = velocity + force / mass;
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState { public WrapMode wrapMode; }

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal List<string> queued = new List<string>();
		public WrapMode wrapMode;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown clip name creates a new state here, whereas Unity's indexer returns
				// null.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		/// <summary>
		/// Only records the name and nothing plays. Unity's PlayQueued also returns an
		/// AnimationState.
		/// </summary>
		public void PlayQueued(string animation) { queued.Add(animation); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		/// <summary>Host side: a one-shot effect's lifetime; its object goes when it ends (0: never).</summary>
		internal float autodestruct;
	}

	public class Camera : Behaviour
	{
		public static Camera mainCamera
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}
	}

	public class TextAsset : Object
	{
		internal string content;
		internal TextAsset(string name, string text) { this.name = name; content = text; }
		public string text { get { return content; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

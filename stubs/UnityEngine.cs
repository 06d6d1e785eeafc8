// Stand-in for the Unity engine: only what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute { public RequireComponent(params Type[] types) { } }

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -1 * b;
		public static Vector3 operator *(float d, Vector3 a) => new(d * a.x, d * a.y, d * a.z);
		public static float Distance(Vector3 a, Vector3 b) => new System.Numerics.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();
	}

	public struct Quaternion { public static Quaternion identity; }

	public static class Time { public static float deltaTime; }

	public static class Scene
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<Component> live = new(), unstarted = new();

		public static void Clear() => live.Clear();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			var starting = unstarted.Intersect(live).ToList();
			unstarted.Clear();
			starting.ForEach(component => Send(component, "Start"));
			live.ToList().ForEach(component => Send(component, "Update"));
		}

		public static void SetField(object target, string name, object value)
		{
			var type = target.GetType();
			(type.GetField(name, Members) ?? type.GetField($"<{name}>k__BackingField", Members)).SetValue(target, value);
		}

		internal static void Send(Component component, string message) =>
			component.GetType().GetMethod(message, Members, Type.EmptyTypes)?.Invoke(component, null);
	}

	public class Object
	{
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? (original as Component).gameObject;
			var copy = new GameObject();
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			source.components.ForEach(component => copy.Add((Component)component.MemberwiseClone()));
			// The copy gets shallow clones of the source's own components only; unlike Unity,
			// child objects are not copied.
			return original == source ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
		}

		/// <summary>
		/// Removal is immediate and sends only OnDisable, and the components stay in the object's
		/// list; Unity defers destruction to the end of the frame and also sends OnDestroy.
		/// </summary>
		public static void Destroy(GameObject gameObject)
		{
			foreach (var component in gameObject.components)
				if (Scene.live.Remove(component))
					Scene.Send(component, "OnDisable");
		}

		public static T FindObjectOfType<T>() where T : Object => Scene.live.OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new();
		public readonly Transform transform = new();

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Scene.live.Add(component);
			Scene.unstarted.Add(component);
			Scene.Send(component, "Awake");
			Scene.Send(component, "OnEnable");
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	}

	public class MonoBehaviour : Component { }

	public class Transform
	{
		public Vector3 position, localScale = new(1, 1, 1);
		/// <summary>
		/// Parents' scales are ignored here, unlike Unity, which multiplies them in.
		/// </summary>
		public Vector3 lossyScale => localScale;
		public Transform parent;

		/// <summary>
		/// The stub only records the parent, ignoring worldPositionStays and leaving position
		/// unchanged.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays) => this.parent = parent;
	}

	public class Sprite { }

	public class SpriteRenderer : Component { public Sprite sprite; }

	public class CircleCollider2D : Component { public float radius = 0.5f; }

	public class AudioClip { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Component
	{
		private readonly Dictionary<int, float> parameters = new();

		/// <summary>
		/// This uses string.GetHashCode, which .NET may vary between runs, unlike Unity's stable
		/// hash.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();
		public void Rebind() => parameters.Clear();
		/// <summary>
		/// This does nothing here; Unity's Animator.Update advances the animation.
		/// </summary>
		public void Update(float deltaTime) { }
		public void SetFloat(int id, float value) => parameters[id] = value;
		public void SetTrigger(int id) => parameters[id] = 1;
		public float GetFloat(int id) => parameters.GetValueOrDefault(id);
	}
}

// Stand-in for the Unity engine: only the members called, no physics or drawing.
namespace UnityEngine
{
	using System.Collections.Generic;
	using System.Reflection;

	public class Object
	{
		/// <summary>
		/// Unlike Unity, the copy starts at position zero and gets no Awake call.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Component
		{
			GameObject copy = new();
			copy.transform.parent = parent;
			foreach(Component component in original.gameObject.components)
				copy.Add((Component)component.MemberwiseClone());
			return copy.GetComponent<T>();
		}
	}

	public class GameObject
	{
		internal List<Component> components = new();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject() => transform = new Transform { gameObject = this };

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The transform is not in the component list, so GetComponent&lt;Transform&gt;() gives
		/// null here, where Unity returns it.
		/// </summary>
		public T GetComponent<T>() => (T)(object)components.Find(component => component is T);

		public void SetActive(bool value)
		{
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if(enabling)
				SendMessage("OnEnable", null);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach(Component component in components.ToArray())
				if(activeSelf)
					component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Collider2D : Component { }

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:g3}, {y:g3})";
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI, Deg2Rad = PI / 180f;
		public static float Sin(float f) => (float)System.Math.Sin(f);
		public static float Cos(float f) => (float)System.Math.Cos(f);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Input
	{
		// Stands for the touch screen.
		public static bool touchBegan;
		/// <summary>
		/// The button number is ignored; Unity reports only the given button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => touchBegan;
	}
}

// A plain stand-in for the Unity engine, the host, which is not rebuilt: only the members that
// src/, NGUI.cs and the example call. No player loop, scene or renderer: the example does that part.
using System;
using System.Collections.Generic;
using System.Linq;


namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		List<Component> _components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Sends no Awake, unlike Unity, which calls it as soon as the component is added to an
		/// active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			_components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return _components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Gives just the name, while Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string name
		{
			get { return gameObject.name; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : class
		{
			T c = GetComponent<T>();
			return c != null || transform.parent == null ? c : transform.parent.GetComponentInParent<T>();
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		Transform _parent;
		List<Transform> _children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;

		public Transform parent
		{
			get { return _parent; }
			// Null throws here and a former parent keeps this child, while Unity accepts null,
			// moving the object to the root.
			set
			{
				_parent = value;
				value._children.Add(this);
			}
		}

		public Vector3 position
		{
			// Adds local offsets only, while Unity also applies each parent's rotation and scale.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
		}

		public int childCount
		{
			get { return _children.Count; }
		}

		public Transform GetChild(int i)
		{
			return _children[i];
		}
	}

	public struct Vector2
	{
		public float x, y;

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		/// <summary>
		/// A zero vector gives NaN here; Unity sets a too-short vector to zero.
		/// </summary>
		public void Normalize()
		{
			float m = magnitude;
			x /= m;
			y /= m;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2 { x = v.x, y = v.y };
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 forward = new Vector3(0, 0, 1);
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin(half) / axis.magnitude;
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos(half) };
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ", " + w + ")";
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Atan2(float y, float x)
		{
			return (float)Math.Atan2(y, x);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return "(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public class Material
	{
		Dictionary<string, float> _floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			_floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return _floats[name];
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host each frame: it stands in for the touch screen.
		/// </summary>
		public static Touch[] touches = new Touch[0];

		public static Touch GetTouch(int i)
		{
			return touches[i];
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public class ExecuteInEditModeAttribute : Attribute
	{
	}
}

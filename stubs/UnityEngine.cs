// Stand-in for the few members of the Unity engine that the scripts call; not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float _x, float _y, float _z) => (x, y, z) = (_x, _y, _z);
	}

	public static class Mathf
	{
		public static float Abs(float _f) => Math.Abs(_f);
		public static float Lerp(float _a, float _b, float _t) => _a + (_b - _a) * Math.Clamp(_t, 0, 1);
		// Rounds half to even, as the engine does.
		public static int RoundToInt(float _f) => (int)Math.Round(_f);
		public static int Clamp(int _value, int _min, int _max) => Math.Clamp(_value, _min, _max);
	}

	public static class Input
	{
		internal static bool mouseUp;
		public static bool GetMouseButtonUp(int _button) => _button == 0 && mouseUp;
	}

	public static class Time
	{
		public static float deltaTime => 1f / 60;
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// Marks the object; it is destroyed at the end of the frame.
		public static void Destroy(Object _obj) => Engine.doomed.Add(_obj);
		public static implicit operator bool(Object _obj) => _obj != null && !_obj.destroyed;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the method, whatever its access, with the value where it takes one.
		internal void Call(string _method, object _value)
		{
			MethodInfo m = GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { _value });
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string _name)
		{
			name = _name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SetActiveRecursively(bool _state)
		{
			activeSelf = _state;
			foreach(GameObject child in all.Where(_go => _go.transform.parent == transform))
				child.SetActiveRecursively(_state);
		}

		public void SendMessage(string _method, object _value)
		{
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
				behaviour.Call(_method, _value);
		}
	}

	/// <summary>
	/// The engine's part, not a Unity member: the host runs frames and releases the mouse through it.
	/// </summary>
	public static class Engine
	{
		internal static List<Object> doomed = new List<Object>();

		// Releases mouse button 0 for the next frame.
		public static void ReleaseMouse() => Input.mouseUp = true;

		// Runs Start before the first Update, Update, then destroys what was marked and lets the mouse go.
		public static void Frame()
		{
			foreach(GameObject go in GameObject.all.Where(_go => _go.activeSelf).ToArray())
				foreach(MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(_b => _b.enabled).ToArray())
				{
					if(!behaviour.started)
					{
						behaviour.started = true;
						behaviour.Call("Start", null);
					}
					behaviour.Call("Update", null);
				}
			foreach(Object obj in doomed)
				obj.destroyed = true;
			doomed.Clear();
			GameObject.all.RemoveAll(_go => _go.destroyed);
			Input.mouseUp = false;
		}
	}
}

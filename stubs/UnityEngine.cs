// A plain stand-in for the Unity engine, which is not here: only the members the plug-in calls,
// plus AddComponent and SendMessage, with which a run plays the engine's part for a scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform;
	}

	public class Object
	{
		public string name;
		// Set by DontDestroyOnLoad; there are no scene loads here.
		public bool keptAcrossLoads;

		public static void Destroy(Object obj)
		{
			GameObject._live.Remove(obj as GameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			target.keptAcrossLoads = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Transform parent;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> _live = new List<GameObject>();
		private List<Component> _components = new List<Component>();
		public Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			_live.Add(this);
		}

		public static GameObject Find(string name)
		{
			return _live.Find(go => go.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			return _components.Find(c => c is T) as T;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			return component;
		}

		// Calls the method of that name, private too, on each component, with no argument or with value.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in _components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	// JNI: a Java class is the C# class of the same full name in this assembly.
	public class AndroidJavaObject
	{
		private object _object;

		internal AndroidJavaObject(object obj)
		{
			_object = obj;
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)_object.GetType().GetMethod(methodName).Invoke(_object, args);
		}
	}

	public class AndroidJavaClass
	{
		private Type _class;

		public AndroidJavaClass(string className)
		{
			_class = Type.GetType(className);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			object result = _class.GetMethod(methodName).Invoke(null, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(result) : (T)result;
		}
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

namespace CalviNor
{
	/// <summary>The one instance of T, made on an object of its own when first asked for.</summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return instance;
			}
		}
	}

	/// <summary>Instances of prefabs by their Resources path; an inactive one is reused before a new one is made.</summary>
	public static class ReuseableObjectManager
	{
		static readonly Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

		public static GameObject Instantiate(string path, Vector3 position, Quaternion rotation)
		{
			List<GameObject> instances;
			if (!pool.TryGetValue(path, out instances))
			{
				pool[path] = instances = new List<GameObject>();
			}
			instances.RemoveAll(o => o == null);
			var obj = instances.Find(o => !o.activeSelf);
			if (obj == null)
			{
				obj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path), position, rotation);
				instances.Add(obj);
				return obj;
			}
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive(true);
			return obj;
		}
	}

	public static class Tools
	{
		public static Vector3 VectorZZero(Vector3 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	/// <summary>Files of the game under Application.persistentDataPath; error tells why the last access failed.</summary>
	public class FileManager
	{
		public static string APP_DIRECTORY = Application.persistentDataPath + "/";
		public static bool isPersistentDataPathReachable = true;
		public static string error;
	}

	/// <summary>Listeners by event name, each handed the object the event is triggered with.</summary>
	public static class EventManager
	{
		static readonly Dictionary<string, Action<object>> listeners = new Dictionary<string, Action<object>>();

		public static void StartListening(string eventName, Action<object> listener)
		{
			Action<object> current;
			listeners.TryGetValue(eventName, out current);
			listeners[eventName] = current + listener;
		}

		public static void StopListening(string eventName, Action<object> listener)
		{
			Action<object> current;
			if (listeners.TryGetValue(eventName, out current))
			{
				listeners[eventName] = current - listener;
			}
		}

		public static void TriggerEvent(string eventName, object data)
		{
			Action<object> current;
			if (listeners.TryGetValue(eventName, out current) && current != null)
			{
				current(data);
			}
		}
	}
}

// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): the engine can't run here, so these hold just what the
// scripts, the example and the tests call. EngineHost calls Awake, Start and Update on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Only what sits on an active object; the array's runtime type is type[].</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = EngineHost.Objects.Where(o => o.activeSelf)
				.SelectMany(o => o.components.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			EngineHost.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>A Transform added (a RectTransform for a UI object) takes the place of the old one.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			if (component is Transform && components.Count > 0) components[0] = component;
			else components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool isAwake, isStarted;

		/// <summary>Runs the body at once up to its first yield; EngineHost resumes it later.</summary>
		public void StartCoroutine(IEnumerator routine) { EngineHost.Resume(routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
	}
}

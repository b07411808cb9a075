// Stand-in for the Unity engine's host: the frame loop that calls the scripts (EngineHost), Time,
// scenes, Screen and Application. A host program (the example, a test) builds a scene's objects in
// code, then runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<Waiting> Coroutines = new List<Waiting>();
		internal static bool isQuitting;
		static int frame;

		internal class Waiting { public IEnumerator routine; public float until; public int frame; }

		/// <summary>Runs frames for the simulated seconds at 1 / Time.deltaTime a second, until Application.Quit.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !isQuitting; i++) Step();
		}

		/// <summary>
		/// One frame: Awake for every behaviour not yet awoken, then Start for every one not yet
		/// started (both in creation order), Update, then the coroutines whose wait is over.
		/// </summary>
		public static void Step()
		{
			frame++;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.isAwake)) { b.isAwake = true; Call(b, "Awake"); }
			foreach (var b in Behaviours().Where(b => !b.isStarted && b.enabled)) { b.isStarted = true; Call(b, "Start"); }
			foreach (var b in Behaviours().Where(b => b.enabled)) Call(b, "Update");
			foreach (var w in Coroutines.ToArray())
			{
				if (w.frame == frame || w.until > Time.time) continue;
				Coroutines.Remove(w);
				Guard(() => Resume(w.routine));
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			var m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) Guard(() => m.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null));
		}

		/// <summary>A script's exception is logged and the loop goes on, as in the engine.</summary>
		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.Log(e); }
		}

		/// <summary>Runs to the next yield; a WaitForSeconds waits its time, anything else one frame.</summary>
		internal static void Resume(IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			var wait = routine.Current as WaitForSeconds;
			Coroutines.Add(new Waiting { routine = routine, frame = frame, until = Time.time + (wait == null ? 0 : wait.seconds) });
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 30;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineHost.isQuitting = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene active;

		/// <summary>Drops the current scene's objects and coroutines; a scene loaded after Quit runs again.</summary>
		public static void LoadScene(int buildIndex)
		{
			EngineHost.Objects.Clear();
			EngineHost.Coroutines.Clear();
			EngineHost.isQuitting = false;
			active.buildIndex = buildIndex;
		}

		public static Scene GetActiveScene() { return active; }
	}
}

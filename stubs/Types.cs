// Stand-in for the Unity engine's value types, assets and helpers that the scripts call: vectors,
// Rect, Color32, Sprite (a blank placeholder), BoxCollider, Animator, StateMachineBehaviour,
// attributes, Mathf, Debug (writes to standard output), Random and WaitForSeconds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float width, height;
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Sprite : Object { }

	public class BoxCollider : Behaviour { }

	/// <summary>Keeps its parameters; a trigger reads back through GetBool, as in the engine.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, int> parameters = new Dictionary<string, int>();
		public void SetInteger(string key, int value) { parameters[key] = value; }
		public void SetTrigger(string key) { parameters[key] = 1; }
		public int GetInteger(string key) { return parameters.TryGetValue(key, out var value) ? value : 0; }
		public bool GetBool(string key) { return GetInteger(key) != 0; }
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class HideInInspector : Attribute { }

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color32 color = new Color32(50, 50, 50, 255);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

// A plain stand-in for the Unity engine, which is not rebuilt here: only what the menu uses and
// what a host needs to drive it. Its screen is text: every draw call prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public class Object
	{
		public string name;
	}

	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle : Object
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public Transform transform = new Transform();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class WaitForSeconds
	{
		public readonly float until; // Time.time at which the wait is over
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public class MonoBehaviour : Component
	{
		public readonly List<IEnumerator> coroutines = new List<IEnumerator>(); // started and not ended

		// runs to the first yield; RunCoroutines resumes it
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add(routine);
		}

		// called by the host once a frame: resumes each coroutine whose wait has passed
		public void RunCoroutines()
		{
			foreach (var routine in coroutines.ToArray())
				if (!(routine.Current is WaitForSeconds wait && Time.time < wait.until) && !routine.MoveNext())
					coroutines.Remove(routine);
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (!AudioListener.pause)
				Console.WriteLine("play " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause; // silences every sound
	}

	public static class Screen
	{
		public static int width, height; // set by the host
	}

	public static class Time
	{
		public static float time; // seconds since start, moved by the host
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static KeyCode pressed; // key pressed in this frame, set by the host
		public static bool GetKeyDown(KeyCode key) => key == pressed;
	}

	public static class Mathf
	{
		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
	}

	// kept in a file in the working directory, so they outlive a restart
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value.ToString();
		public static void Save() => File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Vector2? click; // click point of this frame, set by the host; the first button hit uses it up

		public static void DrawTexture(Rect position, Texture2D image) => Show("DrawTexture " + image.name, position);
		public static void Label(Rect position, string text, GUIStyle style) => Show("Label \"" + text + "\" " + style.name, position);
		public static bool Button(Rect position, string text, GUIStyle style) => Press("Button " + style.name, position);
		public static bool Button(Rect position, Texture2D image, GUIStyle style) => Press("Button " + image.name, position);

		static void Show(string what, Rect position) => Console.WriteLine(what + " " + position);

		static bool Press(string what, Rect position)
		{
			Show(what, position);
			if (click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}
	}

	public static class Application
	{
		public static bool hasQuit;

		public static void Quit()
		{
			hasQuit = true;
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + name);
	}
}

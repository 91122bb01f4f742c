// Stand-in for the Unity engine, which no registry serves: what the scripts in src/ call, and the
// few members a host needs to drive them. No rendering, sound device or touch screen is here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		static readonly List<GameObject> made = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			made.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return made.Find(o => o.tag == tag);
		}

		// Calls the method of that name on each script of the object, private ones too.
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(component, null);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		// The object's first AudioSource.
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class GUIText : Behaviour {
		public int fontSize;
		public string text;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;

		// The screen rectangle is the position as fractions of the screen, plus the pixel inset.
		public bool HitTest(Vector2 point) {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(point);
		}
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	// There is no sound device: playing is logged, and Stop stands for the end of a clip.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Debug.Log("play " + clip.name + " at volume " + volume);
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			Debug.Log("play once " + clip.name);
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string name) {
			return offsets.GetValueOrDefault(name);
		}

		public void SetTextureOffset(string name, Vector2 offset) {
			offsets[name] = offset;
		}
	}

	// The host sets the touches of each frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Ended }

	// The host sets the size; a 720 by 1280 phone at first.
	public static class Screen {
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Mathf {
		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		// max is exclusive.
		public static int Range(int min, int max) {
			return source.Next(min, max);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// No scenes are loaded and no browser is here: both are logged.
	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel(int index) {
			loadedLevel = index;
			Debug.Log("load level " + index);
		}

		public static void OpenURL(string url) {
			Debug.Log("open " + url);
		}
	}

	// Ints kept in memory; Save writes them to PlayerPrefs.txt in the working folder, key=value a
	// line, which is read back at the next start.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = !File.Exists(file) ? new Dictionary<string, int>() :
			File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));

		public static int GetInt(string key, int defaultValue = 0) {
			return values.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}
}

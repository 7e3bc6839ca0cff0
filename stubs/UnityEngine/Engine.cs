// Stand-in for the Unity engine's player loop and its static services (Time, Debug, Random, Screen,
// Application, PlayerPrefs, Resources). The host program loads its scene and runs frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<AsyncOperation> requests = new List<AsyncOperation> ();
		static List<(Component script, IEnumerator routine)> coroutines = new List<(Component, IEnumerator)> ();
		internal static bool loading;

		// Destroys the objects of the last scene but those kept, then builds the next one; what either does is not printed.
		public static void LoadScene (Action build)
		{
			loading = true;
			foreach (GameObject gameObject in objects.FindAll (gameObject => !gameObject.kept)) {
				Object.Destroy (gameObject);
			}
			build ();
			loading = false;
		}

		// Runs one frame of that many seconds: Start once for the scripts that have not started (a Start that
		// yields goes on as a coroutine), then Update, then the answers to this frame's requests and the
		// coroutines whose wait is over.
		public static void Frame (float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			// Advances only with Frame, unlike Unity, where it follows the wall clock.
			Time.realtimeSinceStartup += seconds;
			List<Component> scripts = new List<Component> ();
			foreach (GameObject gameObject in objects) {
				if (gameObject.activeSelf) {
					scripts.AddRange (gameObject.components.FindAll (component => component is MonoBehaviour));
				}
			}
			foreach (Component script in scripts) {
				if (Live (script) && !script.started) {
					script.started = true;
					IEnumerator routine = Message (script, "Start") as IEnumerator;
					if (routine != null && Step (script, routine)) {
						coroutines.Add ((script, routine));
					}
				}
			}
			foreach (Component script in scripts) {
				if (Live (script)) {
					Message (script, "Update");
				}
			}
			foreach (AsyncOperation request in requests) {
				request.answer ();
				request.isDone = true;
			}
			requests.Clear ();
			foreach ((Component script, IEnumerator routine) coroutine in coroutines.ToArray ()) {
				AsyncOperation waited = coroutine.routine.Current as AsyncOperation;
				if (!coroutine.script || ((waited == null || waited.isDone) && !Step (coroutine.script, coroutine.routine))) {
					coroutines.Remove (coroutine);
				}
			}
		}

		// Runs the coroutine on to its next yield; false once it has ended.
		static bool Step (Component script, IEnumerator routine)
		{
			try {
				return routine.MoveNext ();
			} catch (Exception e) {
				LogError (e);
				return false;
			}
		}

		/// <summary>
		/// Only the object's own active flag counts; Unity also skips disabled scripts and objects
		/// under an inactive parent.
		/// </summary>
		static bool Live (Component script)
		{
			return script && script.gameObject.activeSelf;
		}

		internal static object Message (Component component, string name)
		{
			MethodInfo method = component.GetType ().GetMethod (name, Methods, Type.EmptyTypes);
			return method == null ? null : Invoke (component, method, null);
		}

		// As in Unity, an exception in a script is logged and the game goes on.
		internal static object Invoke (Component component, MethodInfo method, object[] arguments)
		{
			try {
				return method.Invoke (component, arguments);
			} catch (TargetInvocationException e) {
				LogError (e.InnerException);
				return null;
			}
		}

		static void LogError (Exception e)
		{
			Debug.LogError (e.GetType ().Name + ": " + e.Message);
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;

		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			if (!Engine.loading) {
				Console.WriteLine (message);
			}
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// What a coroutine waits for: done once the engine has answered it, at the end of its frame.
	public class AsyncOperation
	{
		internal Action answer;

		public bool isDone { get; internal set; }
	}

	public enum UserAuthorization
	{
		WebCam = 1,
	}

	public static class Application
	{
		static UserAuthorization granted;

		public static void OpenURL (string url)
		{
			Debug.Log ("Opens " + url);
		}

		// As a phone's dialog does, the stand-in asks its user at each request and has the answer at the end
		// of the frame; its user allows unless this is set to false.
		public static bool userAllows = true;

		public static AsyncOperation RequestUserAuthorization (UserAuthorization mode)
		{
			AsyncOperation request = new AsyncOperation ();
			request.answer = () => granted = userAllows ? granted | mode : granted & ~mode;
			Engine.requests.Add (request);
			return request;
		}

		public static bool HasUserAuthorization (UserAuthorization mode)
		{
			return (granted & mode) == mode;
		}
	}

	// Kept in a file beside the running program, so that values survive a restart.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					foreach (string line in File.Exists (file) ? File.ReadAllLines (file) : new string[0]) {
						int split = line.LastIndexOf ('=');
						values [line.Substring (0, split)] = int.Parse (line.Substring (split + 1));
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Written to the file at once, unlike Unity, which writes PlayerPrefs to disk on quit or
		/// PlayerPrefs.Save.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Save ()
		{
			File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	// Loads the WAV files in Resources/<path> beside the running program as clips.
	public static class Resources
	{
		/// <summary>
		/// Only WAV clips; Unity's LoadAll returns every asset in the folder.
		/// </summary>
		public static Object[] LoadAll (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists (folder)) {
				return new Object[0];
			}
			return Directory.GetFiles (folder, "*.wav").OrderBy (file => file).Select (file => (Object)AudioClip.FromWav (file)).ToArray ();
		}
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads a fresh scene of the example, PlayerPrefs cleared first, and reads what the stand-ins print.
public abstract class SceneTest
{
	readonly StringWriter printed = new StringWriter ();

	protected SceneTest ()
	{
		// Output is captured before the load so tests can read it; PlayerPrefs are cleared first
		// so no saved progress leaks in.
		Console.SetOut (printed);
		PlayerPrefs.DeleteAll ();
		Scene.Load ();
	}

	protected static GameObject Find (string name)
	{
		return Scene.Find (name);
	}

	protected static T Get<T> (string name)
	{
		return Scene.Find (name).GetComponent<T> ();
	}

	// The names of the scene's objects so named that are shown.
	protected static string Shown (string prefix)
	{
		// Joined by spaces, e.g. "Preview0" when only that preview shows.
		return string.Join (" ", Scene.objects.Where (o => o.name.StartsWith (prefix) && o.activeSelf).Select (o => o.name));
	}

	// What was printed since the last call.
	protected string Printed ()
	{
		string text = printed.ToString ();
		// Emptied so the next call returns only newer output.
		printed.GetStringBuilder ().Clear ();
		return text;
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh from host/'s scene, with no saved settings, and reads what
/// the commands printed.
/// </summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Scene.Build();
	}

	protected GameControl Game { get { return Scene.game; } }

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	protected string Do(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands) Scene.Do(command);
		return output.ToString();
	}

	protected static T Find<T>(string name) where T : Component
	{
		foreach (GameObject g in Frames.All()) if (g.name == name && g.GetComponent<T>() != null) return g.GetComponent<T>();
		return null;
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew on the main menu, as the start does, and plays it with typed commands.
/// </summary>
public abstract class GameTest
{
	static readonly Dictionary<FieldInfo, object> newGame = typeof(UserPrefs).GetFields().ToDictionary(f => f, f => f.GetValue(null));
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Engine.Clear();
		foreach (FieldInfo field in newGame.Keys)
			field.SetValue(null, newGame[field]);
		Console.SetOut(output);
		Scenes.Start();
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Printed()
	{
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	/// <summary>Taps Play on the main menu.</summary>
	protected static void Play() => Run("MainMenu MainMenuButtonPress Play");

	protected static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);
	protected static bool Exists(string name) => Engine.Objects.Any(g => g.name == name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
}

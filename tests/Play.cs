using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh on its own data folder and plays it with typed commands.</summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();
	protected readonly string data = Directory.CreateTempSubdirectory().FullName;

	protected Play()
	{
		Host.Reset(data);
		Console.SetOut(output);
		// The game's static state as a new process has it.
		typeof(GoogleMobileAdsImplement).GetField("objCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		GameController.isGameOver = false;
		GameController.isJumped = false;
	}

	public void Dispose() { Console.SetOut(console); }

	protected void Start(string scene, params string[] commands)
	{
		Commands.Start(scene);
		Run(commands);
	}

	/// <summary>Ends the program and starts it again on the same data.</summary>
	protected void Restart(string scene, params string[] commands)
	{
		Host.Reset(data);
		Start(scene, commands);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	protected static GameObject Find(string name) { return Host.Objects.First(o => o.name == name); }

	protected static float Volume(string camera) { return Find(camera).GetComponent<AudioSource>().volume; }

	protected static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }
}

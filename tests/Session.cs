// A test's game session: a fresh engine with PlayerPrefs in a temporary folder and Random seeded,
// driven with the start's own commands; what the game prints is captured.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session : IDisposable
{
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	public Session(bool boot = true, string dataFolder = null)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataFolder ?? folder);
		Console.SetOut(output);
		if (boot) Start.Boot();
		else { Engine.Reset(); Singleton.Instance = null; }
		UnityEngine.Random.seed = 1;
	}

	public string DataFolder { get { return folder; } }

	/// <summary>Runs the commands and returns what was printed while they ran.</summary>
	public string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Start.Execute(c);
		return output.ToString().Substring(from);
	}

	public string Output { get { return output.ToString(); } }

	public void Dispose()
	{
		Console.SetOut(console);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
		try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
	}
}

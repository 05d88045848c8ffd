// A test's game session: a fresh engine with PlayerPrefs in a temporary folder and Random seeded,
// driven with the start's own commands; what the game prints is captured.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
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

	/// <summary>All that was printed so far.</summary>
	public string Output { get { return output.ToString(); } }

	/// <summary>A web server on this machine that answers every request, with the game's WWW redirect pointed at it.</summary>
	public static IDisposable LocalServer()
	{
		HttpListener listener = new HttpListener();
		string address = "http://127.0.0.1:" + new System.Random().Next(20000, 40000);
		listener.Prefixes.Add(address + "/");
		listener.Start();
		Task.Run(() =>
		{
			while (listener.IsListening)
				try { HttpListenerContext c = listener.GetContext(); c.Response.StatusCode = 200; c.Response.Close(); }
				catch (HttpListenerException) { }
		});
		Environment.SetEnvironmentVariable("GAME_WWW_BASE", address);
		return new Closer(() => { Environment.SetEnvironmentVariable("GAME_WWW_BASE", null); listener.Stop(); });
	}

	class Closer : IDisposable
	{
		readonly Action close;
		public Closer(Action close) { this.close = close; }
		public void Dispose() { close(); }
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
		try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
	}
}

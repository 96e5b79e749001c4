using System;
using System.IO;
using Assets.Scripts.Common.PlatformConfigurations;
using CreepsExample;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example host does, on a platform, with a fresh data folder (deleted on Dispose) or a given
// one, and plays commands as a player types them. What the game logs meanwhile is kept in Log.
public sealed class GameSession : IDisposable
{
	private readonly StringWriter log = new StringWriter();
	private readonly TextWriter console = Console.Out;
	private readonly bool madeDataDir;

	public string DataDir { get; }

	public GameSession(PlatformType platform = PlatformType.GooglePlay, bool offline = false, string dataDir = null)
	{
		madeDataDir = dataDir == null;
		DataDir = dataDir ?? NewDataDir();
		Console.SetOut(log);
		CreepsHost.Start(platform, offline, DataDir);
	}

	// A data folder for a profile that outlives one start; whoever asks for it deletes it.
	public static string NewDataDir()
	{
		return Path.Combine(Path.GetTempPath(), "creeps-tests-" + Guid.NewGuid().ToString("N"));
	}

	public string Log
	{
		get { return log.ToString(); }
	}

	public void Do(params string[] commands)
	{
		foreach (var command in commands)
		{
			CreepsHost.Execute(command);
		}
	}

	public string Show()
	{
		return CreepsHost.Show();
	}

	public GameObject Find(string name)
	{
		return CreepsHost.Find(name);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (madeDataDir)
		{
			Directory.Delete(DataDir, true);
		}
	}
}

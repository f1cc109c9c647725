using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static: test classes never run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Fresh
{
	static readonly FieldInfo save = typeof(ASS).GetField("save", BindingFlags.Static | BindingFlags.NonPublic);
	static readonly FieldInfo file = typeof(ASS).GetField("file", BindingFlags.Static | BindingFlags.NonPublic);

	// A new process on the given data folder (a new temp folder when none): the engine and the
	// game's statics as a start finds them.
	public static string Start(string dir = null)
	{
		dir = dir ?? Path.Combine(Path.GetTempPath(), "weedshop-" + Guid.NewGuid().ToString("N"));
		Host.Init(dir, 1);
		save.SetValue(null, "weedShop.dat?tag=");
		file.SetValue(null, "weedShop.dat");
		GameSpecific.location = string.Empty;
		GameSpecific.locationNo = 1;
		DarkTonic.MasterAudio.MasterAudio.MutedBuses.Clear();
		DarkTonic.MasterAudio.MasterAudio.PlaylistMuted = false;
		return dir;
	}

	// Starts the game as `dotnet run --project start` does, on a new data folder unless one is
	// given, feeds it the commands (one a line) and returns what it printed.
	public static string Play(string commands, params string[] args)
	{
		string dir = Start(Array.IndexOf(args, "--data") >= 0 ? args[Array.IndexOf(args, "--data") + 1] : null);
		if (Array.IndexOf(args, "--data") < 0) args = new[] { "--data", dir }.Concat(args).ToArray();
		return Output(() => Program.Run(new StringReader(commands), args));
	}

	// A data folder on which store 1 was started once and its tutorial is done, as a later start finds it.
	public static string Played()
	{
		string dir = Start();
		Play("quit", "--data", dir, "--scene", "Level1");
		ASS.Instance.SetInt("First", 0);
		return dir;
	}

	// The last screen in what was printed.
	public static string Last(string shown)
	{
		return shown.Substring(shown.LastIndexOf("== screen"));
	}

	// More commands for the game that Play started.
	public static string Do(string commands)
	{
		return Output(() => { foreach (string line in commands.Split('\n')) if (line.Trim() != "") Program.Command(line.Trim()); });
	}

	static string Output(Action run)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { run(); } finally { Console.SetOut(before); }
		return output.ToString();
	}
}

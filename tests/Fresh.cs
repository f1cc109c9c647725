using System;
using System.IO;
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
		return dir;
	}
}

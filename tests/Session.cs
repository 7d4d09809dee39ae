// Runs a session of commands through the example host, as a player types them, and reads the
// objects afterwards.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Session
{
	public static Host host;

	// Starts the game with the given arguments, runs the commands (one a line) and returns what it printed.
	public static string Start(string commands, params string[] args)
	{
		return Capture(() =>
		{
			host = new Host();
			host.Start(args);
			Run(commands);
		});
	}

	// Goes on with the running game.
	public static string Continue(string commands) { return Capture(() => Run(commands)); }

	static void Run(string commands)
	{
		// One command per line. A trailing newline gives an empty last line, which is passed to
		// Execute as well.
		foreach (string line in commands.Split('\n')) host.Execute(line);
	}

	static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The console is restored even when a command throws.
		try { action(); }
		finally { Console.SetOut(console); }
		// Any "Exception:" printed fails the test, even when the game went on running.
		Assert.DoesNotContain("Exception:", output.ToString());
		return output.ToString();
	}

	public static GameObject Find(string path) { return Host.Find(path); }
	public static T Get<T>(string path) { return Host.Find(path).GetComponent<T>(); }
}

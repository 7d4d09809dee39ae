// The start: a console host that plays Unity's part for the game's scripts. It builds the
// scenes in code (Scenes*.cs), runs frames and turns typed commands into touches and presses.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Host host = new Host();
		host.Start(args);
		// Each line of standard input is one command; the loop stops when ReadLine returns null at
		// the end of input.
		string line;
		while ((line = Console.ReadLine()) != null) host.Execute(line);
		return 0;
	}
}

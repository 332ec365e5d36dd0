// The start: runs the app on standard input and output (the engine stand-in reads SERVER_URL and PLAYERPREFS_FILE itself).
using System;

public static class Program
{
	public static void Main ()
	{
		Shell shell = Shell.Start (Console.Out);
		string line;
		while (!shell.Done && (line = Console.ReadLine ()) != null)
			shell.Execute (line);
	}
}

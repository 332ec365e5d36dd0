// The start: runs the app on standard input and output (the engine stand-in reads SERVER_URL and PLAYERPREFS_FILE itself).
using System;

public static class Program
{
	public static void Main ()
	{
		Shell.Start (Console.Out).Run (Console.In);
	}
}

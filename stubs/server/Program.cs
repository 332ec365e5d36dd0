// Stand-in for the app's servers: the console start. Usage: Server PORT [DATA_FILE]
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ServerStandIn
{
	public static class Program
	{
		public static void Main (string[] args)
		{
			using StandInServer server = StandInServer.Start (int.Parse (args[0]), args.Length > 1 ? args[1] : null);
			Console.WriteLine ("Server stand-in listening on " + server.Url);
			ManualResetEventSlim stop = new ManualResetEventSlim ();
			Action<PosixSignalContext> onSignal = c => { c.Cancel = true; stop.Set (); };
			using PosixSignalRegistration sigint = PosixSignalRegistration.Create (PosixSignal.SIGINT, onSignal);
			using PosixSignalRegistration sigterm = PosixSignalRegistration.Create (PosixSignal.SIGTERM, onSignal);
			stop.Wait ();
		}
	}
}

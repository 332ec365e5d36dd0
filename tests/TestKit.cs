using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the app as a user starts it: a fresh server stand-in on a free loopback port, its own
/// PlayerPrefs file, the host's shell with the UserLogin scene loaded, and the app's static state as
/// at process start.
/// </summary>
public sealed class AppSession : IDisposable
{
	static Dictionary<FieldInfo, object> initialStatics;
	static bool warm;

	public readonly StandInServer Server;
	public readonly StringWriter ServerOutput = new StringWriter();
	public readonly StringWriter Output = new StringWriter();
	public Shell Shell { get; private set; }
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public AppSession(string dataFile = null)
	{
		if (!warm)
		{
			// A first run through the dashboard, so that no test waits on the process's cold start.
			warm = true;
			using (var first = new AppSession())
				first.Run("send registerPanel/SkipBtn onClick", "wait 3");
		}
		RestoreStatics();
		Server = StandInServer.Start(0, dataFile, ServerOutput);
		Environment.SetEnvironmentVariable("SERVER_URL", Server.Url);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		Shell = Shell.Start(Output);
	}

	/// <summary>Runs each line as a line typed into the host; a line the host refuses fails the test.</summary>
	public AppSession Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			int start = Output.GetStringBuilder().Length;
			Shell.Execute(line);
			Assert.DoesNotContain("error: ", Output.ToString().Substring(start));
		}
		return this;
	}

	public string Screen => Shell.Screen();

	/// <summary>The code in the last OTP line the server printed, as a user reads it.</summary>
	public string LastOtp()
	{
		string line = ServerOutput.ToString().Split('\n').Last(l => l.StartsWith("OTP for"));
		return Regex.Match(line, @"(\d{4})\s*$").Groups[1].Value;
	}

	/// <summary>A new run that skips sign-in; ends on the dashboard as a guest.</summary>
	public static AppSession Guest()
	{
		return new AppSession().Run("send registerPanel/SkipBtn onClick", "wait 2");
	}

	/// <summary>Signs the number in through the login scene with the OTP the server printed; ends on the dashboard.</summary>
	public AppSession SignIn(string phone)
	{
		Run("send register_IF_PhoneNo Register_PhoneNo_OnValueChanged " + phone, "send RegisterBtn onClick", "wait 2");
		return Run("send registerOTP_IF_OTP Register_OTP_OnValueChanged " + LastOtp(), "send SubmitBtn onClick", "wait 2");
	}

	/// <summary>Starts the app again as a new process on the same phone would: same server and PlayerPrefs file.</summary>
	public AppSession Restart()
	{
		RestoreStatics();
		Shell = Shell.Start(Output);
		return this;
	}

	public void Dispose()
	{
		UnityEngine.EngineHost.Reset();
		Server.Dispose();
		File.Delete(prefsFile);
	}

	/// <summary>Puts every static field of the app's scripts back to its value at first start, as a new process would.</summary>
	static void RestoreStatics()
	{
		var fields = typeof(LoginManager).Assembly.GetTypes()
			.Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
		if (initialStatics == null)
		{
			initialStatics = fields.ToDictionary(f => f, f => f.GetValue(null));
			return;
		}
		foreach (var pair in initialStatics)
			pair.Key.SetValue(null, pair.Value);
	}
}

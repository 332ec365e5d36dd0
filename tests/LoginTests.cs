using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using ServerStandIn;
using Xunit;

/// <summary>The sign-in jobs through the UserLogin scene against the server stand-in.</summary>
public class LoginTests
{
	/// <summary>
	/// Phone number of the existing user Asha Mehta, used by most tests.
	/// </summary>
	const string Asha = "9876500002";

	static AppSession Register(AppSession app, string phone)
	{
		return app.Run("send register_IF_PhoneNo Register_PhoneNo_OnValueChanged " + phone, "send RegisterBtn onClick", "wait 2");
	}

	static AppSession Verify(AppSession app, string code)
	{
		return app.Run("send registerOTP_IF_OTP Register_OTP_OnValueChanged " + code, "send resgisterOTPPanel/SubmitBtn onClick", "wait 2");
	}

	static AppSession Email(AppSession app, string address)
	{
		return app.Run("send register_IF_EmailID Register_EmailId_OnValueChanged " + address, "send emailPopup/SubmitBtn onClick", "wait 2");
	}

	static void AssertMessage(AppSession app, string message)
	{
		Assert.Contains("messagePopup\n      messageText: \"" + message + "\"", app.Screen);
		app.Run("send messagePopup/OkBtn onClick");
		Assert.DoesNotContain("messagePopup", app.Screen);
	}

	static void AssertDashboard(AppSession app, string name)
	{
		Assert.Contains("leftPanelName: \"" + name + "\"", app.Screen);
		// The login controller must be gone from the screen, so this check cannot pass while the
		// login UI is still open.
		Assert.DoesNotContain("LoginUIController", app.Screen);
	}

	[Fact]
	public void J1_RegisterNumberOpensOtpPanel()
	{
		using var app = new AppSession();
		app.Run("send RegisterBtn onClick");
		AssertMessage(app, "Please enter your mobile number.");
		Register(app, "987654321");
		// A 9-digit number is refused as invalid, while the 10-digit number below is accepted.
		AssertMessage(app, "Please enter valid mobile number.");

		Register(app, "9876543210");
		Assert.Contains("resgisterOTPPanel\n      registerOTP_IF_OTP", app.Screen);
		Assert.DoesNotContain("registerPanel", app.Screen);
		Assert.DoesNotContain("loader", app.Screen);
		Assert.Contains("OTP for +91 9876543210: ", app.ServerOutput.ToString());
	}

	[Fact]
	public void J2_VerifyCodeOpensDashboardAndKeepsSession()
	{
		using var app = Register(new AppSession(), Asha);
		Verify(app, "");
		AssertMessage(app, "Please enter your OTP.");
		Verify(app, "123");
		AssertMessage(app, "Please enter valid OTP.");
		string code = app.LastOtp();
		// Changing only the first digit (to 0 if it was 9, else to 9) gives a code of the same
		// length that is sure to differ, for example 4821 becomes 9821.
		Verify(app, (code[0] == '9' ? "0" : "9") + code.Substring(1));
		AssertMessage(app, "Invalid OTP. Please try again.");

		Verify(app, code);
		AssertDashboard(app, "Asha Mehta");
		string token = app.Server.State.UserByPhone(Asha).UserAccessToken;
		// The token the server issued must be in the prefs file for the session to be kept.
		Assert.Contains(token, File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")));

		Shell.Start(app.Output);
		// On its own, Skip opens the guest dashboard (see J6), so seeing Asha's name here shows
		// the saved session was used.
		app.Run("send SkipBtn onClick", "wait 1");
		AssertDashboard(app, "Asha Mehta");
	}

	[Fact]
	public void J3_ResendReplacesTheCode()
	{
		using var app = Register(new AppSession(), Asha);
		string old = app.LastOtp();
		// Resend issues a new code, and the old one must then be rejected.
		app.Run("send ReSendOTPBtn onClick", "wait 2");
		string code = app.LastOtp();
		Verify(app, old);
		AssertMessage(app, "Invalid OTP. Please try again.");
		Verify(app, code);
		AssertDashboard(app, "Asha Mehta");
	}

	[Fact]
	public void J4_EmailPopupAfterTimerOrButtonSendsCodeByEmail()
	{
		using var app = Register(new AppSession(), Asha);
		// The email popup must still be closed after 27 and open after 3 more, so it appears in
		// that window.
		app.Run("wait 27");
		Assert.DoesNotContain("emailPopup", app.Screen);
		app.Run("wait 3");
		Assert.Contains("emailTitleMsg: \"We are unable to send OTP on your number\"", app.Screen);
		app.Run("send CancelBtn onClick");
		Assert.DoesNotContain("emailPopup", app.Screen);
		app.Run("send EnterEmailBtn onClick");
		Assert.Contains("emailPopup", app.Screen);

		Email(app, "");
		AssertMessage(app, "This field cannot be empty.");
		Email(app, "asha@mail");
		AssertMessage(app, "Please Enter Valid Email ID.");
		Email(app, "asha@mail.example");
		Assert.Contains("OTP for asha@mail.example (mobile " + Asha + "): ", app.ServerOutput.ToString());
		Assert.DoesNotContain("emailPopup", app.Screen);
		Assert.Contains("registerOTP_IF_OTP: input \"\" (focused)", app.Screen);
	}

	[Fact]
	public void J5_InternationalSignUpByEmail()
	{
		using var app = new AppSession();
		app.Run("send ClickHereBtn onClick", "wait 0.2");
		Assert.Contains("emailTitleMsg: \"Hi TEAM Supporter!\"", app.Screen);
		Email(app, "tom@mail.example");
		Assert.Contains("OTP for tom@mail.example: ", app.ServerOutput.ToString());
		Verify(app, app.LastOtp());
		AssertDashboard(app, "Tom Hill");
	}

	[Fact]
	public void J6_SkipOpensDashboardAsGuest()
	{
		using var app = new AppSession();
		app.Run("send SkipBtn onClick", "wait 1");
		AssertDashboard(app, "Guest");
	}

	[Fact]
	public void J7_IncomingSmsSubmitsTheCodeOnlyAfterARequest()
	{
		using var app = new AppSession();
		string before = app.Screen;
		// An SMS that arrives before any code was requested leaves the screen exactly as it was.
		app.Run("send TextMessageListner OnMessageReceived Your code is 1234", "wait 1");
		Assert.Equal(before, app.Screen);

		Register(app, Asha);
		// After registering, an SMS containing the code is enough to sign in, with no Submit
		// press.
		app.Run("send TextMessageListner OnMessageReceived Your code is " + app.LastOtp(), "wait 2");
		AssertDashboard(app, "Asha Mehta");
	}

	[Fact]
	public void J8_OutdatedVersionPopupOpensUpdateLink()
	{
		string data = Path.GetTempFileName();
		JsonNode json = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
		json["app"]["unsupported_versions"].AsArray().Add("");
		File.WriteAllText(data, json.ToJsonString());
		try
		{
			using var app = Register(new AppSession(data), Asha);
			Assert.Contains("popup\n      messageText: \"This version of app is no longer supported. Please update.\"", app.Screen);
			Assert.DoesNotContain("resgisterOTPPanel", app.Screen);
			app.Run("send popup/OkBtn onClick");
			// The OK button opens the update_url from the same edited data.
			Assert.Contains("OpenURL: " + json["app"]["update_url"], app.Output.ToString());
			Assert.DoesNotContain("no longer supported", app.Screen);
		}
		finally
		{
			// The temporary copy is removed even if an assertion fails.
			File.Delete(data);
		}
	}

	[Fact]
	public void FailedOrUnansweredRequestShowsMessageAndHidesLoader()
	{
		using var app = new AppSession();
		// Post replaces any handler already registered for "signup", so the register request gets
		// this refusal instead.
		app.Server.Post("signup", _ => Reply.Fail("3", "Too many attempts."));
		Register(app, Asha);
		Assert.DoesNotContain("loader", app.Screen);
		AssertMessage(app, "Too many attempts.");

		// This listener accepts connections but never answers, so the app's request gets no reply.
		using var silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		Environment.SetEnvironmentVariable("SERVER_URL", "http://127.0.0.1:" + ((IPEndPoint) silent.LocalEndpoint).Port);
		app.Run("send register_IF_PhoneNo Register_PhoneNo_OnValueChanged " + Asha, "send RegisterBtn onClick");
		Assert.Contains("loader", app.Screen);
		// The loader is still up after 9.5 and gone after 10.5, so the app's timeout falls between
		// the two waits.
		app.Run("wait 9.5");
		Assert.Contains("loader", app.Screen);
		app.Run("wait 1");
		Assert.DoesNotContain("loader", app.Screen);
		AssertMessage(app, "No response from server.time out");
	}
}

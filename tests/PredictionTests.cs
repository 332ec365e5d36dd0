/*
 * Checks the Predicta panel's toss and match predictions, opened from the side menu. Each
 * signed-in test uses a different phone number, so picks made in one test do not show in another.
 * The flows covered are the loading text, thank-you texts after a pick, already-predicted texts on
 * reopening, the sign-up prompt for guests, and a refused pick once the server's match_open flag
 * is cleared. The last test shows that CLEAR_TOSS at restart removes only the toss pick.
 */
using System;
using System.Text.Json.Nodes;
using Xunit;

/// <summary>Toss and match predictions from the Predicta panel, and ClearData.</summary>
public class PredictionTests
{
	/// <summary>
	/// Waits a full second for the menu before pressing PredictaBtn, and callers add a 2 s wait for
	/// the prediction data.
	/// </summary>
	static AppSession OpenPredicta(AppSession app)
	{
		return app.Run("send settingBtn onClick", "wait 1", "send menuPanel/PredictaBtn onClick");
	}

	[Fact]
	public void PredictTossShowsServerMessageThenAlreadyPredicted()
	{
		using var app = new AppSession().SignIn("9876540001");
		OpenPredicta(app);
		// Before the data arrives, the toss area shows a loading text.
		Assert.Contains("tossMsg: \"Loading...\"", app.Screen);
		app.Run("wait 2");
		Assert.Contains("TossToggle[1]: [ ]\n          Label: \"Harbour Kings\"", app.Screen);

		// After a submitted pick, the toss toggles are removed and the server's message is shown.
		app.Run("send TossToggle[1] isOn true", "send TossBtn onClick", "wait 1");
		Assert.Contains("tossMsg: \"Thank You\\n\\nYou picked Harbour Kings to win the toss, with 1 fan so far.\"", app.Screen);
		Assert.DoesNotContain("TossToggle", app.Screen);

		// Escape leaves the panel. Reopening shows the stored toss pick, while the match toggles
		// are still offered because no match pick was made.
		OpenPredicta(app.Run("key Escape", "wait 1")).Run("wait 2");
		Assert.Contains("tossMsg: \"Already Predicted\\n\\nYou picked Harbour Kings to win the toss.\"", app.Screen);
		Assert.Contains("MatchToggle[0]", app.Screen);
	}

	[Fact]
	public void PredictMatchShowsServerMessage()
	{
		using var app = new AppSession().SignIn("9876540002");
		// Pressing both buttons with no toggle on submits nothing and leaves no loader showing;
		// the later match pick then goes through while the toss toggles stay.
		OpenPredicta(app).Run("wait 2", "send TossBtn onClick", "send MatchBtn onClick", "wait 1");
		Assert.DoesNotContain("loader:", app.Screen);
		app.Run("send MatchToggle[0] isOn true", "send MatchBtn onClick", "wait 1");
		Assert.Contains("matchMsg: \"Thank You\\n\\nYou picked Coastal Chargers to win the match, with 1 fan so far.\"", app.Screen);
		Assert.DoesNotContain("MatchToggle", app.Screen);
		Assert.Contains("TossToggle[0]", app.Screen);
	}

	[Fact]
	public void GuestIsAskedToSignUpAndOkReturnsToSignIn()
	{
		using var app = new AppSession();
		OpenPredicta(app.Run("send registerPanel/SkipBtn onClick", "wait 2")).Run("wait 1");
		Assert.Contains("messageText: \"Please sign up to use this feature.\"", app.Screen);
		Assert.DoesNotContain("predictaPanel", app.Screen);

		app.Run("send popup/OkBtn onClick", "wait 1");
		Assert.Contains("registerPanel", app.Screen);
	}

	[Fact]
	public void PickRefusedOnceMatchClosesThenPanelSaysClosed()
	{
		using var app = new AppSession().SignIn("9876540003");
		OpenPredicta(app).Run("wait 2");
		// match_open is cleared under a lock on the server state after the panel has loaded with
		// open toggles.
		lock (app.Server.State)
			app.Server.State.Data["predictions"]["match_open"] = false;

		app.Run("send MatchToggle[1] isOn true", "send MatchBtn onClick", "wait 1");
		// The submit is refused: a popup appears and the chosen toggle stays ticked.
		Assert.Contains("messageText: \"Could not predict right now.. Please try again\"", app.Screen);
		Assert.Contains("MatchToggle[1]: [x]", app.Screen);

		// Reopening the panel now reports the match prediction as closed.
		OpenPredicta(app.Run("send messagePopup/OkBtn onClick", "key Escape", "wait 1")).Run("wait 2");
		Assert.Contains("matchMsg: \"Match Prediction Closed\\n\\nResult awaited.\"", app.Screen);
	}

	[Fact]
	public void ClearTossSettingRemovesTheTossPickAtTheNextStartAndKeepsTheMatchPick()
	{
		using var app = new AppSession().SignIn("9876540004");
		OpenPredicta(app).Run("wait 2", "send TossToggle[0] isOn true", "send TossBtn onClick", "send MatchToggle[1] isOn true", "send MatchBtn onClick", "wait 1");
		Assert.DoesNotContain("Toggle", app.Screen);

		// CLEAR_TOSS is set only around Restart and the next sign-in, and is reset in finally so
		// other tests never see it.
		Environment.SetEnvironmentVariable("CLEAR_TOSS", "1");
		try
		{
			app.Restart().SignIn("9876540004");
		}
		finally
		{
			Environment.SetEnvironmentVariable("CLEAR_TOSS", null);
		}
		// The toss toggles return while the match pick remains.
		OpenPredicta(app).Run("wait 2");
		Assert.Contains("TossToggle[0]: [ ]\n          Label: \"Coastal Chargers\"", app.Screen);
		Assert.Contains("matchMsg: \"Already Predicted\\n\\nYou picked Harbour Kings to win the match.\"", app.Screen);
	}
}

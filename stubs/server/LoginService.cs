// Stand-in for the app's sign-in server (https://api.example/index) and its SMS and e-mail gateways:
// signup, sendOTPOnEmail and verifyOTP, with codes printed to the output instead of sent.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ServerStandIn
{
	public sealed class LoginService
	{
		const string InvalidOtp = "Invalid OTP. Please try again.";

		readonly StandInServer server;
		// Pending codes by "phone:<number>" or "email:<address>"; a new code replaces the old one.
		readonly Dictionary<string, string> codes = new Dictionary<string, string> ();
		readonly Dictionary<string, string> emailsByPhone = new Dictionary<string, string> ();
		readonly Dictionary<string, string> countryCodesByPhone = new Dictionary<string, string> ();

		LoginService (StandInServer server)
		{
			this.server = server;
		}

		public static void Register (StandInServer server)
		{
			LoginService service = new LoginService (server);
			server.Post ("signup", service.SignUp);
			server.Post ("sendOTPOnEmail", service.SendOTPOnEmail);
			server.Post ("verifyOTP", service.VerifyOTP);
		}

		object SignUp (Dictionary<string, string> fields)
		{
			string phone = fields.GetValueOrDefault ("phone");
			if (string.IsNullOrEmpty (phone))
			{
				return Reply.Fail ("1", "Please enter valid mobile number.");
			}
			string countryCode = fields.GetValueOrDefault ("country_code") ?? string.Empty;
			countryCodesByPhone[phone] = countryCode;
			string code = NewCode ("phone:" + phone);
			server.Output.WriteLine ("OTP for +" + countryCode + " " + phone + ": " + code);
			string email = server.State.UserByPhone (phone)?.EmailId ?? string.Empty;
			if (email != string.Empty)
			{
				server.Output.WriteLine ("OTP for " + email + " (mobile " + phone + "): " + code);
			}
			Dictionary<string, object> reply = Reply.Ok ("OTP sent");
			reply["email_id"] = email;
			return reply;
		}

		object SendOTPOnEmail (Dictionary<string, string> fields)
		{
			string email = fields.GetValueOrDefault ("email_id");
			string phone = fields.GetValueOrDefault ("mobile_no");
			if (string.IsNullOrEmpty (email))
			{
				return Reply.Fail ("1", "Please Enter Valid Email ID.");
			}
			if (string.IsNullOrEmpty (phone))
			{
				server.Output.WriteLine ("OTP for " + email + ": " + NewCode ("email:" + email.ToLowerInvariant ()));
			}
			else
			{
				emailsByPhone[phone] = email;
				server.Output.WriteLine ("OTP for " + email + " (mobile " + phone + "): " + NewCode ("phone:" + phone));
			}
			return Reply.Ok ("OTP sent on " + email);
		}

		object VerifyOTP (Dictionary<string, string> fields)
		{
			string phone = fields.GetValueOrDefault ("phone");
			string email = fields.GetValueOrDefault ("email_id");
			string key = !string.IsNullOrEmpty (phone) ? "phone:" + phone : "email:" + email?.ToLowerInvariant ();
			if (!codes.TryGetValue (key, out string code) || code != fields.GetValueOrDefault ("code"))
			{
				return Reply.Fail ("1", InvalidOtp);
			}
			codes.Remove (key);
			User user = !string.IsNullOrEmpty (phone) ? SignInByPhone (phone) : SignInByEmail (email);
			user.UserAccessToken = Guid.NewGuid ().ToString ("N");
			Dictionary<string, object> reply = Reply.Ok ("OTP verified");
			reply["userData"] = new[] { new Dictionary<string, string> {
				["id"] = user.Id, ["users_name"] = user.UsersName, ["email_id"] = user.EmailId, ["location"] = user.Location,
				["mobile_no"] = user.MobileNo, ["country_code"] = user.CountryCode, ["user_access_token"] = user.UserAccessToken } };
			return reply;
		}

		User SignInByPhone (string phone)
		{
			User user = server.State.UserByPhone (phone) ?? server.State.AddUser (new User {
				UsersName = "Fan " + phone.Substring (Math.Max (0, phone.Length - 4)),
				MobileNo = phone,
				CountryCode = countryCodesByPhone.GetValueOrDefault (phone) ?? string.Empty });
			if (emailsByPhone.TryGetValue (phone, out string email))
			{
				user.EmailId = email;
			}
			return user;
		}

		User SignInByEmail (string email)
		{
			return server.State.UserByEmail (email) ?? server.State.AddUser (new User {
				UsersName = email.Split ('@')[0],
				EmailId = email });
		}

		/// <summary>A random 4-digit code, never the same as the one it replaces.</summary>
		string NewCode (string key)
		{
			string code;
			do
			{
				code = RandomNumberGenerator.GetInt32 (10000).ToString ("D4");
			}
			while (codes.GetValueOrDefault (key) == code);
			codes[key] = code;
			return code;
		}
	}
}

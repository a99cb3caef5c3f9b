// Stand-in for the Facebook SDK for Unity (Facebook.Unity): a plain local sign-in. Init always
// succeeds; a log-in grants the asked permissions to the machine's user account and makes the
// access token from that user and those permissions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	class LoginResult : ILoginResult
	{
		public AccessToken AccessToken { get; set; }
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions)
		{
			TokenString = tokenString;
			UserId = userId;
			ExpirationTime = expirationTime;
			Permissions = permissions;
		}

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public DateTime ExpirationTime { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init(InitDelegate onInitComplete = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
				onInitComplete();
		}

		/// <summary>
		/// Does nothing in this stub, unlike the Facebook SDK, which logs an app activation event.
		/// </summary>
		public static void ActivateApp()
		{
		}

		/// <summary>
		/// Grants every asked permission at once and calls back before returning, unlike the
		/// Facebook SDK, whose login dialog lets the user decline or cancel.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			string userId = Environment.UserName;
			string[] granted = permissions == null ? new string[0] : permissions.ToArray();
			string token;
			using (SHA256 sha = SHA256.Create())
				token = "EAA" + Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(userId + "|" + string.Join(",", granted))));

			AccessToken.CurrentAccessToken = new AccessToken(token, userId, DateTime.UtcNow.AddDays(60), granted);

			if (callback != null)
				callback(new LoginResult() { AccessToken = AccessToken.CurrentAccessToken, RawResult = "{\"access_token\":\"" + token + "\"}" });
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}
	}
}

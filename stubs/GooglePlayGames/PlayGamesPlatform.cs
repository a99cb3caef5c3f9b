// Stand-in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): a plain
// local platform. Activate makes it Unity's social platform; its player, the machine's user
// account, signs in at once, and while signed in with a configuration that asks for a server auth
// code, the code is made from that player.
using System;
using System.Security.Cryptography;
using System.Text;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

		public bool IsRequestingAuthCode { get; private set; }
		public bool IsForcingRefresh { get; private set; }
		public bool IsRequestingIdToken { get; private set; }

		public class Builder
		{
			bool requestAuthCode;
			bool forceRefresh;
			bool requestIdToken;

			public Builder RequestServerAuthCode(bool forceRefresh)
			{
				requestAuthCode = true;
				this.forceRefresh = forceRefresh;
				return this;
			}

			public Builder RequestIdToken()
			{
				requestIdToken = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				PlayGamesClientConfiguration config = new PlayGamesClientConfiguration();
				config.IsRequestingAuthCode = requestAuthCode;
				config.IsForcingRefresh = forceRefresh;
				config.IsRequestingIdToken = requestIdToken;
				return config;
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			if (callback != null)
				callback(true);
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		static PlayGamesClientConfiguration configuration = PlayGamesClientConfiguration.DefaultConfiguration;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
					instance = new PlayGamesPlatform();
				return instance;
			}
		}

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public ILocalUser localUser { get { return user; } }

		public static void InitializeInstance(PlayGamesClientConfiguration config)
		{
			configuration = config;
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>The player's id on this machine: its user account.</summary>
		public string GetUserId()
		{
			return Environment.UserName;
		}

		/// <summary>
		/// Empty until the player is signed in with a configuration asking for a code; then a code
		/// made from the player id.
		/// </summary>
		public string GetServerAuthCode()
		{
			if (!user.authenticated || !configuration.IsRequestingAuthCode)
				return null;

			using (SHA256 sha = SHA256.Create())
				return "4/" + Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes("playgames:" + GetUserId()))).ToLowerInvariant();
		}

		public void SignOut()
		{
			user.authenticated = false;
			if (DebugLogEnabled)
				Console.WriteLine("PlayGamesPlatform: signed out");
		}
	}
}

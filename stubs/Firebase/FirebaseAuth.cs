// Stand-in for Firebase Authentication (Firebase.Auth): a plain local sign-in. A credential from a
// provider always signs in; the user's id comes from the provider and the provider's token, and
// the id token is built from that user, so the same account always gets the same user id.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Firebase.Auth
{
	public class Credential
	{
		internal Credential(string provider, string token)
		{
			Provider = provider;
			Token = token;
		}

		public string Provider { get; private set; }
		internal string Token { get; private set; }

		public bool IsValid()
		{
			return !string.IsNullOrEmpty(Token);
		}
	}

	public static class PlayGamesAuthProvider
	{
		public const string ProviderId = "playgames.google.com";

		public static Credential GetCredential(string serverAuthCode)
		{
			return new Credential(ProviderId, serverAuthCode);
		}
	}

	public static class FacebookAuthProvider
	{
		public const string ProviderId = "facebook.com";

		public static Credential GetCredential(string accessToken)
		{
			return new Credential(ProviderId, accessToken);
		}
	}

	public class FirebaseUser
	{
		string idToken;

		internal FirebaseUser(Credential credential)
		{
			ProviderId = credential.Provider;
			UserId = Hex(Sha256(credential.Provider + ":" + credential.Token)).Substring(0, 28);
		}

		public string UserId { get; private set; }
		public string ProviderId { get; private set; }

		/// <summary>
		/// The id token names the user and the provider that signed it in; forceRefresh, or a first
		/// call, issues a new one with the current time.
		/// </summary>
		public Task<string> TokenAsync(bool forceRefresh)
		{
			if (forceRefresh || idToken == null)
			{
				string header = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"SHA256\",\"typ\":\"JWT\"}"));
				string payload = Base64Url(Encoding.UTF8.GetBytes(string.Format(
					"{{\"sub\":\"{0}\",\"provider\":\"{1}\",\"iat\":{2}}}",
					UserId, ProviderId, DateTimeOffset.UtcNow.ToUnixTimeSeconds())));
				idToken = header + "." + payload + "." + Base64Url(Sha256(header + "." + payload));
			}
			return Task.FromResult(idToken);
		}

		static byte[] Sha256(string text)
		{
			using (SHA256 sha = SHA256.Create())
				return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
		}

		static string Hex(byte[] bytes)
		{
			return Convert.ToHexString(bytes).ToLowerInvariant();
		}

		static string Base64Url(byte[] bytes)
		{
			return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}
	}

	public class FirebaseAuth
	{
		static readonly FirebaseAuth defaultInstance = new FirebaseAuth();

		public static FirebaseAuth DefaultInstance { get { return defaultInstance; } }

		public FirebaseUser CurrentUser { get; private set; }

		/// <summary>
		/// Fails (as Firebase does) for a credential with no token; otherwise the credential's user
		/// becomes the current user.
		/// </summary>
		public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential)
		{
			if (credential == null || !credential.IsValid())
				return Task.FromException<FirebaseUser>(new ArgumentException("invalid credential"));

			CurrentUser = new FirebaseUser(credential);
			return Task.FromResult(CurrentUser);
		}

		public void SignOut()
		{
			CurrentUser = null;
		}
	}
}

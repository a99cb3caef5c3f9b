// Stand-in for the Game Center identity-verification plugin (GameCenterSignature): Generate always
// succeeds for the machine's user account and signs that player with a fresh salt and timestamp.
// The signature carries what it signs (header.payload.hash, the payload naming the player as
// "sub"), so the server that is given only the signature reads the player from it.
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

public static class GameCenterSignature
{
	public delegate void OnSucceeded(string PublicKeyUrl, UInt64 timestamp, string signature, string salt, string playerID, string alias, string bundleID);

	public delegate void OnFailed(string reason);

	public static void Generate(OnSucceeded onSucceeded, OnFailed onFailed)
	{
		string alias = Environment.UserName;
		string bundleID = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
		ulong timestamp = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		string salt = Convert.ToBase64String(RandomNumberGenerator.GetBytes(8));
		string playerID;
		string signature;
		using (SHA256 sha = SHA256.Create())
		{
			playerID = "G:" + BitConverter.ToUInt32(sha.ComputeHash(Encoding.UTF8.GetBytes(alias)), 0);
			string header = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"SHA256\"}"));
			string payload = Base64Url(Encoding.UTF8.GetBytes(string.Format(
				"{{\"sub\":\"{0}\",\"bundleId\":\"{1}\",\"timestamp\":{2},\"salt\":\"{3}\"}}", playerID, bundleID, timestamp, salt)));
			signature = header + "." + payload + "." + Base64Url(sha.ComputeHash(Encoding.UTF8.GetBytes(header + "." + payload)));
		}

		if (onSucceeded != null)
			onSucceeded(string.Empty, timestamp, signature, salt, playerID, alias, bundleID);
	}

	static string Base64Url(byte[] bytes)
	{
		return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
	}
}

// Stand-in for the Zendesk support SDK (ZendeskSDK.ZDKConfig, ZDKRequests, ZDKHelpCenter): plain.
// It keeps the account it was set up with and the anonymous identity; the support screens are
// native ones that this machine lacks, so opening them shows nothing.
using UnityEngine;

namespace ZendeskSDK
{
	public class ZDKConfig
	{
		public static GameObject CallbackObject { get; private set; }
		public static string ZendeskUrl { get; private set; }
		public static string ApplicationId { get; private set; }
		public static string OauthClientId { get; private set; }
		public static bool IsAnonymous { get; private set; }
		public static string LastResponse { get; private set; }

		public static void Initialize(GameObject gameObject, string zendeskUrl, string applicationId, string oauthClientId)
		{
			CallbackObject = gameObject;
			ZendeskUrl = zendeskUrl;
			ApplicationId = applicationId;
			OauthClientId = oauthClientId;
		}

		public static void AuthenticateAnonymousIdentity()
		{
			IsAnonymous = true;
		}

		public static void CallbackResponse(string results)
		{
			LastResponse = results;
		}
	}

	public class ZDKRequests
	{
		public static void ShowRequestCreation()
		{
		}

		public static void ShowRequestList()
		{
		}
	}

	public class ZDKHelpCenter
	{
		public static void ShowHelpCenter()
		{
		}
	}
}

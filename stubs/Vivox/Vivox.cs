// Stand-in for the Vivox voice chat SDK (Vivox.Core): plain and in memory. Log-ins always succeed;
// channels are kept per ChannelId inside this process, so every session joined to one channel sees
// the others as participants. As in Vivox, completions and events are delivered by Client.RunOnce.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Vivox.Core
{
	public enum LoginState { LoggedOut, LoggingIn, LoggedIn, LoggingOut }

	public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting }

	public enum SubscriptionMode { Accept, Block, Defer }

	public enum TransmitPolicy { No, Yes }

	public class KeyEventArg<TK> : EventArgs
	{
		public KeyEventArg(TK key) { Key = key; }
		public TK Key { get; private set; }
	}

	public class ValueEventArg<TK, TV> : EventArgs
	{
		public ValueEventArg(TK key, TV value, string propertyName)
		{
			Key = key;
			Value = value;
			PropertyName = propertyName;
		}
		public TK Key { get; private set; }
		public TV Value { get; private set; }
		public string PropertyName { get; private set; }
	}

	public interface IReadOnlyDictionary<TK, TV> : IEnumerable<TV>
	{
		TV this[TK key] { get; }
		ICollection<TK> Keys { get; }
		int Count { get; }
		bool ContainsKey(TK key);
		event EventHandler<KeyEventArg<TK>> AfterKeyAdded;
		event EventHandler<KeyEventArg<TK>> BeforeKeyRemoved;
		event EventHandler<ValueEventArg<TK, TV>> AfterValueUpdated;
	}

	/// <summary>Ordered dictionary that raises the key and value events of IReadOnlyDictionary.</summary>
	class EventDictionary<TK, TV> : IReadOnlyDictionary<TK, TV>
	{
		readonly Dictionary<TK, TV> items = new Dictionary<TK, TV>();
		readonly List<TK> order = new List<TK>();

		public event EventHandler<KeyEventArg<TK>> AfterKeyAdded;
		public event EventHandler<KeyEventArg<TK>> BeforeKeyRemoved;
		public event EventHandler<ValueEventArg<TK, TV>> AfterValueUpdated;

		public TV this[TK key] { get { return items[key]; } }
		public ICollection<TK> Keys { get { return order.ToArray(); } }
		public int Count { get { return items.Count; } }
		public bool ContainsKey(TK key) { return items.ContainsKey(key); }

		public void Add(TK key, TV value)
		{
			items[key] = value;
			order.Add(key);
			if (AfterKeyAdded != null)
				AfterKeyAdded(this, new KeyEventArg<TK>(key));
		}

		public void Remove(TK key)
		{
			if (!items.ContainsKey(key))
				return;
			if (BeforeKeyRemoved != null)
				BeforeKeyRemoved(this, new KeyEventArg<TK>(key));
			items.Remove(key);
			order.Remove(key);
		}

		public void Updated(TK key, string propertyName)
		{
			if (items.ContainsKey(key) && AfterValueUpdated != null)
				AfterValueUpdated(this, new ValueEventArg<TK, TV>(key, items[key], propertyName));
		}

		public IEnumerator<TV> GetEnumerator()
		{
			// A copy, so handlers may change the dictionary while it is walked.
			List<TV> values = new List<TV>();
			foreach (TK key in order)
				values.Add(items[key]);
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class AccountId : IEquatable<AccountId>
	{
		public AccountId(string issuer, string name, string domain)
		{
			Issuer = issuer;
			Name = name;
			Domain = domain;
		}
		public string Issuer { get; private set; }
		public string Name { get; private set; }
		public string Domain { get; private set; }

		public bool Equals(AccountId other) { return other != null && ToString() == other.ToString(); }
		public override bool Equals(object obj) { return Equals(obj as AccountId); }
		public override int GetHashCode() { return ToString().GetHashCode(); }
		public override string ToString() { return "sip:." + Issuer + "." + Name + ".@" + Domain; }
	}

	public class ChannelId : IEquatable<ChannelId>
	{
		public ChannelId(string issuer, string name, string domain)
		{
			Issuer = issuer;
			Name = name;
			Domain = domain;
		}
		public string Issuer { get; private set; }
		public string Name { get; private set; }
		public string Domain { get; private set; }

		public bool Equals(ChannelId other) { return other != null && ToString() == other.ToString(); }
		public override bool Equals(object obj) { return Equals(obj as ChannelId); }
		public override int GetHashCode() { return ToString().GetHashCode(); }
		public override string ToString() { return "sip:confctl-g-" + Issuer + "." + Name + "@" + Domain; }
	}

	public interface IParticipant
	{
		string Key { get; }
		AccountId Account { get; }
		IChannelSession ParentChannelSession { get; }
		bool SpeechDetected { get; }
		bool LocalMute { get; set; }
	}

	public interface ILoginSession
	{
		AccountId Key { get; }
		LoginState State { get; }
		IReadOnlyDictionary<ChannelId, IChannelSession> ChannelSessions { get; }
		string GetLoginToken(string tokenSigningKey, TimeSpan tokenExpirationDuration);
		IAsyncResult BeginLogin(Uri server, string accessToken, SubscriptionMode subscriptionMode, IEnumerable<AccountId> presenceSubscriptionList, IEnumerable<AccountId> blockedPresenceSubscriptionList, IEnumerable<AccountId> allowedPresenceSubscriptionList, AsyncCallback callback);
		void EndLogin(IAsyncResult result);
		IChannelSession GetChannelSession(ChannelId channelId);
		void DeleteChannelSession(ChannelId channelId);
		void Logout();
	}

	public interface IChannelSession
	{
		ChannelId Key { get; }
		ChannelId Channel { get; }
		ILoginSession Parent { get; }
		ConnectionState AudioState { get; }
		ConnectionState TextState { get; }
		IReadOnlyDictionary<string, IParticipant> Participants { get; }
		string GetConnectToken(string tokenSigningKey, TimeSpan tokenExpirationDuration);
		IAsyncResult BeginConnect(bool connectAudio, bool connectText, TransmitPolicy transmitPolicy, string accessToken, AsyncCallback callback);
		void EndConnect(IAsyncResult result);
		void Disconnect();
	}

	class AsyncResult : IAsyncResult
	{
		public object AsyncState { get { return null; } }
		/// <summary>
		/// Each read makes a new event that is already set, so waiting on it returns at once even
		/// before RunOnce has completed the call, unlike a standard IAsyncResult handle, which is
		/// set only on completion.
		/// </summary>
		public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
		public bool CompletedSynchronously { get { return false; } }
		public bool IsCompleted { get; set; }
		public Exception Error;
	}

	public class AudioDevices
	{
		/// <summary>
		/// The value is only stored here and changes no volume, unlike the Vivox SDK, where it
		/// adjusts the device level.
		/// </summary>
		public int VolumeAdjustment { get; set; }
	}

	public class Client
	{
		static readonly Queue<Action> pending = new Queue<Action>();
		readonly Dictionary<AccountId, LoginSession> logins = new Dictionary<AccountId, LoginSession>();

		public AudioDevices AudioInputDevices { get; private set; }
		public AudioDevices AudioOutputDevices { get; private set; }
		public bool Initialized { get; private set; }

		public Client()
		{
			AudioInputDevices = new AudioDevices();
			AudioOutputDevices = new AudioDevices();
		}

		public void Initialize() { Initialized = true; }

		public void Uninitialize()
		{
			foreach (LoginSession login in new List<LoginSession>(logins.Values))
				login.Logout();
			logins.Clear();
			Initialized = false;
		}

		public ILoginSession GetLoginSession(AccountId accountId)
		{
			LoginSession login;
			if (!logins.TryGetValue(accountId, out login))
			{
				login = new LoginSession(accountId);
				logins[accountId] = login;
			}
			return login;
		}

		/// <summary>Delivers the completions and events queued since the last call.</summary>
		public static void RunOnce()
		{
			int count = pending.Count;
			for (int i = 0; i < count; i++)
				pending.Dequeue()();
		}

		internal static void Post(Action action) { pending.Enqueue(action); }

		internal static string MakeToken(string key, string issuer, string action, string from, string to, TimeSpan expiration)
		{
			string payload = string.Format("{{\"iss\":\"{0}\",\"exp\":{1},\"vxa\":\"{2}\",\"f\":\"{3}\",\"t\":\"{4}\"}}",
				issuer, DateTimeOffset.UtcNow.Add(expiration).ToUnixTimeSeconds(), action, from, to);
			string body = Base64Url(Encoding.UTF8.GetBytes("{}")) + "." + Base64Url(Encoding.UTF8.GetBytes(payload));
			using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
				return body + "." + Base64Url(hmac.ComputeHash(Encoding.UTF8.GetBytes(body)));
		}

		static string Base64Url(byte[] bytes)
		{
			return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}
	}

	class LoginSession : ILoginSession
	{
		readonly EventDictionary<ChannelId, IChannelSession> channelSessions = new EventDictionary<ChannelId, IChannelSession>();

		public LoginSession(AccountId key) { Key = key; }

		public AccountId Key { get; private set; }
		public LoginState State { get; private set; }
		public IReadOnlyDictionary<ChannelId, IChannelSession> ChannelSessions { get { return channelSessions; } }

		public string GetLoginToken(string tokenSigningKey, TimeSpan tokenExpirationDuration)
		{
			return Client.MakeToken(tokenSigningKey, Key.Issuer, "login", Key.ToString(), string.Empty, tokenExpirationDuration);
		}

		/// <summary>
		/// The server, access token, subscription mode and presence lists are ignored in this stub,
		/// so no token check can fail; Vivox sends them to its service, which can reject the
		/// log-in.
		/// </summary>
		public IAsyncResult BeginLogin(Uri server, string accessToken, SubscriptionMode subscriptionMode, IEnumerable<AccountId> presenceSubscriptionList, IEnumerable<AccountId> blockedPresenceSubscriptionList, IEnumerable<AccountId> allowedPresenceSubscriptionList, AsyncCallback callback)
		{
			if (State != LoginState.LoggedOut)
				throw new InvalidOperationException("login session is " + State);
			State = LoginState.LoggingIn;
			AsyncResult result = new AsyncResult();
			Client.Post(() =>
			{
				State = LoginState.LoggedIn;
				result.IsCompleted = true;
				if (callback != null)
					callback(result);
			});
			return result;
		}

		public void EndLogin(IAsyncResult result)
		{
			if (State != LoginState.LoggedIn)
				throw new InvalidOperationException("login did not complete");
		}

		public IChannelSession GetChannelSession(ChannelId channelId)
		{
			if (!channelSessions.ContainsKey(channelId))
				channelSessions.Add(channelId, new ChannelSession(this, channelId));
			return channelSessions[channelId];
		}

		public void DeleteChannelSession(ChannelId channelId)
		{
			if (!channelSessions.ContainsKey(channelId))
				return;
			((ChannelSession)channelSessions[channelId]).Leave();
			channelSessions.Remove(channelId);
		}

		public void Logout()
		{
			foreach (IChannelSession session in channelSessions)
				((ChannelSession)session).Leave();
			State = LoginState.LoggedOut;
		}

		internal void SessionUpdated(ChannelId key, string propertyName)
		{
			channelSessions.Updated(key, propertyName);
		}
	}

	class ChannelSession : IChannelSession
	{
		/// <summary>The channels of this process: the participants joined to each.</summary>
		static readonly Dictionary<ChannelId, List<ChannelSession>> channels = new Dictionary<ChannelId, List<ChannelSession>>();

		readonly LoginSession parent;
		readonly EventDictionary<string, IParticipant> participants = new EventDictionary<string, IParticipant>();

		public ChannelSession(LoginSession parent, ChannelId key)
		{
			this.parent = parent;
			Key = key;
		}

		public ChannelId Key { get; private set; }
		public ChannelId Channel { get { return Key; } }
		public ILoginSession Parent { get { return parent; } }
		public ConnectionState AudioState { get; private set; }
		public ConnectionState TextState { get; private set; }
		public IReadOnlyDictionary<string, IParticipant> Participants { get { return participants; } }

		public string GetConnectToken(string tokenSigningKey, TimeSpan tokenExpirationDuration)
		{
			return Client.MakeToken(tokenSigningKey, Key.Issuer, "join", parent.Key.ToString(), Key.ToString(), tokenExpirationDuration);
		}

		/// <summary>
		/// The access token and transmit policy are ignored here, so a bad token never fails the
		/// join and no transmission choice is made, unlike the Vivox SDK.
		/// </summary>
		public IAsyncResult BeginConnect(bool connectAudio, bool connectText, TransmitPolicy transmitPolicy, string accessToken, AsyncCallback callback)
		{
			if (parent.State != LoginState.LoggedIn)
				throw new InvalidOperationException("not logged in");
			if (AudioState != ConnectionState.Disconnected || TextState != ConnectionState.Disconnected)
				throw new InvalidOperationException("channel session is already connected");

			AudioState = connectAudio ? ConnectionState.Connecting : ConnectionState.Disconnected;
			TextState = connectText ? ConnectionState.Connecting : ConnectionState.Disconnected;
			AsyncResult result = new AsyncResult();
			Client.Post(() =>
			{
				AudioState = connectAudio ? ConnectionState.Connected : ConnectionState.Disconnected;
				TextState = connectText ? ConnectionState.Connected : ConnectionState.Disconnected;
				Join();
				result.IsCompleted = true;
				parent.SessionUpdated(Key, "AudioState");
				if (callback != null)
					callback(result);
			});
			return result;
		}

		public void EndConnect(IAsyncResult result)
		{
			if (AudioState != ConnectionState.Connected && TextState != ConnectionState.Connected)
				throw new InvalidOperationException("connect did not complete");
		}

		public void Disconnect()
		{
			if (AudioState == ConnectionState.Disconnected && TextState == ConnectionState.Disconnected)
				return;
			AudioState = AudioState == ConnectionState.Disconnected ? AudioState : ConnectionState.Disconnecting;
			TextState = TextState == ConnectionState.Disconnected ? TextState : ConnectionState.Disconnecting;
			Client.Post(() =>
			{
				Leave();
				parent.SessionUpdated(Key, "AudioState");
			});
		}

		/// <summary>Joins the channel: each member already there and this one see each other.</summary>
		void Join()
		{
			List<ChannelSession> members;
			if (!channels.TryGetValue(Key, out members))
			{
				members = new List<ChannelSession>();
				channels[Key] = members;
			}
			members.Add(this);
			foreach (ChannelSession member in members)
			{
				member.participants.Add(parent.Key.ToString(), new Participant(parent.Key, member));
				if (member != this)
					participants.Add(member.parent.Key.ToString(), new Participant(member.parent.Key, this));
			}
		}

		internal void Leave()
		{
			AudioState = ConnectionState.Disconnected;
			TextState = ConnectionState.Disconnected;
			List<ChannelSession> members;
			if (!channels.TryGetValue(Key, out members) || !members.Remove(this))
				return;
			foreach (ChannelSession member in members)
				member.participants.Remove(parent.Key.ToString());
			foreach (string key in participants.Keys)
				participants.Remove(key);
			if (members.Count == 0)
				channels.Remove(Key);
		}
	}

	class Participant : IParticipant
	{
		bool localMute;

		public Participant(AccountId account, ChannelSession session)
		{
			Account = account;
			ParentChannelSession = session;
		}

		public string Key { get { return Account.ToString(); } }
		public AccountId Account { get; private set; }
		public IChannelSession ParentChannelSession { get; private set; }

		/// <summary>No audio is captured here, so nobody is ever heard speaking.</summary>
		public bool SpeechDetected { get { return false; } }

		/// <summary>
		/// Setting it only stores the flag and raises AfterValueUpdated; in Vivox it also silences
		/// that participant's audio on this device.
		/// </summary>
		public bool LocalMute
		{
			get { return localMute; }
			set
			{
				localMute = value;
				((EventDictionary<string, IParticipant>)ParentChannelSession.Participants).Updated(Key, "LocalMute");
			}
		}
	}
}

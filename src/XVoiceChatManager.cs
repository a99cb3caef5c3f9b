using System;
using System.Collections.Generic;
using Vivox.Core;

using UnityEngine;

public class XVoiceChatManager : MonoBehaviour
{
    private static XVoiceChatManager instance = null;
    public static XVoiceChatManager Instance { get { return instance; } }
	public TimeSpan TokenExpiraion = TimeSpan.FromSeconds(90);

    [Serializable]
    public struct VivoxInfo
    {
        public string TokenIssuer;
        public string TokenKey;
        public string Domain;
        public string apiUri;

        public Uri uri;
    }
    public VivoxInfo DevInfo;
    public VivoxInfo ReleaseInfo;

	private VivoxInfo nowInfo;
    private Client m_Client = null;
    private ILoginSession m_CurrentUser = null;
    private IChannelSession m_channelSession = null;
    private string m_Nickname = string.Empty;
    private bool isDestoy;


    public delegate void AfterKeyAddedDelegate(string username, ChannelId channel);
    public static event AfterKeyAddedDelegate OnAfterKeyAdded;

    public delegate void BeforeKeyRemovedDelegate(string username, ChannelId channel);
    public static event BeforeKeyRemovedDelegate OnBeforeKeyRemoved;

    public static event Action <string, bool> OnSpeechChanged;

    private int m_VoiceChatInputVolume;
    public int InputVolume { get { return m_VoiceChatInputVolume; } set { m_VoiceChatInputVolume = UpdateInputVolume(value); } }
    private int m_VoiceChatOutputVolume = 25;
    public int OutputVolume { get { return m_VoiceChatOutputVolume; } set { m_VoiceChatOutputVolume = UpdateOutputVolume(value); } }


    public LoginState nowLoginState
    {
        get
        {
            if (m_CurrentUser == null)
            {
                return LoginState.LoggedOut;
            }
            return m_CurrentUser.State;
        }
    }
    public ConnectionState nowChannelState
    {
        get
        {
            if (m_channelSession == null)
            {
                return ConnectionState.Disconnected;
            }
            return m_channelSession.AudioState;
        }
    }

    void Awake()
    {
        instance = this;

#if UNITY_ANDROID
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");

        AndroidJavaClass vivoxNativeWrapper = new AndroidJavaClass("com.vivox.vivoxnative.VivoxNative");
        vivoxNativeWrapper.CallStatic("init", context);
#endif


		nowInfo = Debug.isDebugBuild ? DevInfo : ReleaseInfo;

		nowInfo.uri = new Uri(nowInfo.apiUri);
    }

    public void StartVoiceChatLogin(string nickName, Action<bool> onLoginEnd)
    {
		if (isDestoy)
		{
			return;
		}

		m_Nickname = nickName;

		OutAllChannel();

        if (m_Client == null)
        {
            m_Client = new Client();
            m_Client.Initialize();
        }

        UpdateInputVolume(m_VoiceChatInputVolume);
        UpdateOutputVolume(m_VoiceChatOutputVolume);

        m_CurrentUser = GetUser(m_Client, m_Nickname);
        m_CurrentUser.BeginLogin(nowInfo.uri, 
			m_CurrentUser.GetLoginToken(nowInfo.TokenKey, TokenExpiraion), 
			SubscriptionMode.Accept, 
			null, 
			null,
            null,
            ar =>
		{
            try
            {
                m_CurrentUser.EndLogin(ar);

                m_CurrentUser.ChannelSessions.AfterValueUpdated += onChannelSessionUpdated;

            }
            catch (Exception e)
            {
                StopChat();
                if (onLoginEnd != null)
                {
                    onLoginEnd(false);
                }
                return;
            }

            if(onLoginEnd != null)
            {
                onLoginEnd(true);
            }
		});
    }
    public void JoinChannel(string roomName, Action<bool> onJoinEnd)
    {
        if (m_Client == null || m_CurrentUser == null || m_CurrentUser.State != LoginState.LoggedIn)
        {
            if (onJoinEnd != null)
            {
                onJoinEnd(false);
            }

            return;
        }

        if (m_channelSession != null)
        {
            if (String.Equals(m_channelSession.Channel.Name, roomName))
            {
                // 이미 참여중인 경우..
                if (onJoinEnd != null)
                {
                    onJoinEnd(false);
                }

                return;
            }
            else
            {
                var prev = m_channelSession;

                m_channelSession = null;

                prev.Disconnect();
            }
        }

        ChannelId channelId = new ChannelId(nowInfo.TokenIssuer, roomName, nowInfo.Domain);
		IChannelSession channelSession = m_CurrentUser.GetChannelSession(channelId);
		m_channelSession = channelSession;


        m_channelSession.Participants.AfterValueUpdated += this.SourceOnAfterValueUpdated;
        m_channelSession.Participants.AfterKeyAdded += SourceOnAfterKeyAdded;
        m_channelSession.Participants.BeforeKeyRemoved += SourceOnBeforeKeyRemoved;


        try
        {
            channelSession.BeginConnect(
				true,
				false,
				TransmitPolicy.Yes,
                channelSession.GetConnectToken(nowInfo.TokenKey, TokenExpiraion),
                ar =>
                        {
                            try
                            {
                                channelSession.EndConnect(ar);

                                if (onJoinEnd != null)
                                {
                                    onJoinEnd(true);
                                }
                            }
                            catch (Exception e)
                            {
                                m_channelSession = null;

                                m_CurrentUser.DeleteChannelSession(channelSession.Channel);

                                if (onJoinEnd != null)
                                {
                                    onJoinEnd(false);
                                }
                            }
                        });
        }
        catch (Exception e)
        {
            m_channelSession = null;

            m_CurrentUser.DeleteChannelSession(channelSession.Channel);

            if (onJoinEnd != null)
            {
                onJoinEnd(false);
            }
        }
    }
    public void OutChannel(string roomName)
    {
        XSoundManager.Instance.IsVoiceChatSpeak = false;

		if (m_Client == null || m_CurrentUser == null || m_CurrentUser.State != LoginState.LoggedIn)
		{
			return;
		}

        foreach (IChannelSession session in m_CurrentUser.ChannelSessions)
        {
            if (String.Equals(session.Channel.Name, roomName))
            {

                if (session == m_channelSession)
                {
                    m_channelSession = null;
                }

                try
                {
                    session.Disconnect();

                    session.Participants.AfterValueUpdated -= this.SourceOnAfterValueUpdated;
                    session.Participants.AfterKeyAdded -= SourceOnAfterKeyAdded;
                    session.Participants.BeforeKeyRemoved -= SourceOnBeforeKeyRemoved;
                }
                catch (Exception e)
                {

                }
            }
        }
    }
    public void OutAllChannel()
    {
        XSoundManager.Instance.IsVoiceChatSpeak = false;

        if (m_Client == null || m_CurrentUser == null || m_CurrentUser.State != LoginState.LoggedIn)
        {
            return;
        }

        foreach (IChannelSession session in m_CurrentUser.ChannelSessions)
        {
            session.Disconnect();
        }

        m_channelSession = null;
    }
    public void StopChat()
    {

        OutAllChannel();

        if (m_CurrentUser != null)
        {
            m_CurrentUser.Logout();
            m_CurrentUser.ChannelSessions.AfterValueUpdated -= onChannelSessionUpdated;

        }
        m_CurrentUser = null;

        if (m_Client != null)
        {
            m_Client.Uninitialize();
        }
        m_Client = null;
    }



    void Update()
    {
        Client.RunOnce();
    }

    void OnDestroy()
    {
		isDestoy = true;
        if (instance == this)
        {
            instance = null;
        }
    }

    private int UpdateInputVolume(int _volume)
    {
        int volume = Mathf.Clamp(_volume, -49, 49);

        if (m_Client != null)
        {
            m_Client.AudioInputDevices.VolumeAdjustment = volume;
        }
        return volume;
    }
    private int UpdateOutputVolume(int _volume)
    {
        int volume = Mathf.Clamp(_volume, -49, 49);

        if (m_Client != null)
        {
            m_Client.AudioOutputDevices.VolumeAdjustment = volume;
        }
        return volume;
    }


    private void onChannelSessionUpdated(object sender, ValueEventArg<ChannelId, IChannelSession> e)
    {
        if (e.Value != m_channelSession &&
            e.Value.TextState == ConnectionState.Disconnected &&
            e.Value.AudioState == ConnectionState.Disconnected)
        {
            try
            {
                e.Value.Parent.DeleteChannelSession(e.Key);
            }
            catch (Exception ex)
            {

            }
        }
    }

    public ILoginSession GetUser(Client _client, string _username)
    {
        if (_client == null)
        {
            throw new NullReferenceException("client");
        }
        if (string.IsNullOrEmpty(_username))
        {
            throw new ArgumentException("Username is null or empty.");
        }

        return _client.GetLoginSession(new AccountId(nowInfo.TokenIssuer, _username, nowInfo.Domain));
    }


    private void SourceOnAfterValueUpdated(object sender, ValueEventArg<string, IParticipant> valueEventArg)
    {
        try
		{
			if (sender == null)
			{
				throw new ArgumentNullException("sender", "Specify a non-null/non-empty argument.");
			}

			if (valueEventArg == null)
			{
				throw new ArgumentNullException("valueEventArg", "Specify a non-null/non-empty argument.");
			}

			string username = valueEventArg.Value.Account.Name;
			ChannelId channel = valueEventArg.Value.ParentChannelSession.Key;

            switch (valueEventArg.PropertyName)
			{
				case "SpeechDetected":
                    if (OnSpeechChanged != null)
                    {
                        OnSpeechChanged(username, valueEventArg.Value.SpeechDetected);
                    }
                    break;

				case "AudioEnergy":
					break;

				case "LocalMute":
					break;
			}
		}
		catch (Exception e)
		{
            
		}
    }

    private void SourceOnAfterKeyAdded(object sender, KeyEventArg<string> keyEventArg)
    {
        try
		{
			if (sender == null)
			{
				throw new ArgumentNullException("sender", "Specify a non-null/non-empty argument.");
			}

			if (keyEventArg == null)
			{
				throw new ArgumentNullException("keyEventArg", "Specify a non-null/non-empty argument.");
			}

			Vivox.Core.IReadOnlyDictionary<string, IParticipant> source = (Vivox.Core.IReadOnlyDictionary<string, IParticipant>)sender;
			IParticipant participant = source[keyEventArg.Key];
			string username = participant.Account.Name;
			ChannelId channel = participant.ParentChannelSession.Key;

            if (OnAfterKeyAdded != null)
            {
                OnAfterKeyAdded(username, channel);
            }
		}
		catch (Exception e)
		{
            
		}
    }

    private void SourceOnBeforeKeyRemoved(object sender, KeyEventArg<string> keyEventArg)
    {
        try
		{
			if (sender == null)
			{
				throw new ArgumentNullException("sender", "Specify a non-null/non-empty argument.");
			}

			if (keyEventArg == null)
			{
				throw new ArgumentNullException("keyEventArg", "Specify a non-null/non-empty argument.");
			}

			Vivox.Core.IReadOnlyDictionary<string, IParticipant> source = (Vivox.Core.IReadOnlyDictionary<string, IParticipant>)sender;
			IParticipant participant = source[keyEventArg.Key];
			string username = participant.Account.Name;
			ChannelId channel = participant.ParentChannelSession.Key;

            if (OnBeforeKeyRemoved != null)
            {
                OnBeforeKeyRemoved(username, channel);
            }
		}
		catch (Exception e)
		{
            
		}
    }


    public void MuteUser(string targetNickname, bool isMute)
    {
        if (m_channelSession == null)
        {
            return;
        }

        ICollection<string> keys = m_channelSession.Participants.Keys;
        foreach(var key in keys)
        {
            if (m_channelSession.Participants[key].Account.Name.Equals(targetNickname))
            {
                m_channelSession.Participants[key].LocalMute = isMute;
                break;
            }
        }
    }

}

/*
 * Text and voice chat panel. Start builds a fixed pool of chat lines and subscribes to voice
 * manager events. Member lists are built from the group or from one's own team in the match. Voice
 * events, keyed by player ID, update each member's connected, speaking and mute flags before the
 * status rows are redrawn. Outgoing text goes through the network client with a chat type chosen
 * by scene, and each received message overwrites the oldest pooled line.
 */
using UnityEngine;
using Vivox.Core;


public class XUIVoiceChat : XUIBase {

	#region Inner Type

	/// <summary>
	/// One entry per listed member. PlayerID is matched against the names voice events report, and
	/// NickName against the group and match lists.
	/// </summary>
	public class CHAT_MEMBER_STATUS
	{
		public string NickName;
		public string PlayerID;

		public bool isConnectd;
		public bool isSpeech;
		public bool localMuted;
	}

	#endregion

	#region Variable
	
	public UILabel label_loginState;
	public UILabel label_channelState;
	public UILabel label_in_volume;
	public UILabel label_out_volume;
	public UILabel label_button;
	public UILabel label_myName;

	public GameObject object_chat;
	public GameObject object_text_chat;
	public GameObject object_icon_chat;
	public Transform trans_to_move;

	public GameObject chatParent;
	public GameObject prefab_chatObject;
	public Transform chatFirstPosition;
	public float chatObjectHeight;
	public int maxChatCount;
	
	public UIInput input_Chat;

	public XUIVoiceChatStatus[] uiVoiceChatStatus;

	[HideInInspector]
	public bool useVoiceChat = false;
	private XUIChatObject[] chatObjects;
	/// <summary>
	/// Slot in the ring of chat lines that the next received message writes to.
	/// </summary>
	private int nowChatIndex = 0;
	public string RoomName
	{
		get
		{
			// The ready room and the battle use the team's channel of the match; elsewhere the
			// group's channel, named after its master.
			if (XSceneManager.CurrentSceneType == eSceneType.Wating || XSceneManager.CurrentSceneType == eSceneType.Ingame)
				return BSM_NetClient.Instance.matchingID + "_" + BSM_NetClient.Instance.myTeam;
			return XUIMatching_Group.IsGroup ? XUIMatching_Group.masterID.ToString() : null;
		}
	}
	public System.Collections.Generic.List<CHAT_MEMBER_STATUS> voiceChatStatuses = new System.Collections.Generic.List<CHAT_MEMBER_STATUS>();

	/// <summary>
	/// Held while a received message is written and the ring index advanced.
	/// </summary>
	private System.Object chatLocker = new System.Object();

	private const int VOLUME_STEP = 5;
	#endregion

	// Use this for initialization
	void Start () {
		label_out_volume.text = string.Empty;
		label_in_volume.text = string.Empty;
        InitChatObjects();
		SetChatVisible(false);
		// These three static events are removed again in OnDestroy, so the manager stops calling a
		// destroyed panel.
		XVoiceChatManager.OnSpeechChanged += OnSpeechUpdate;
		XVoiceChatManager.OnAfterKeyAdded += OnAddUser;
		XVoiceChatManager.OnBeforeKeyRemoved += OnRemoveUser;
		foreach (XUIVoiceChatStatus status in uiVoiceChatStatus)
			status.onClickMute += OnClickMute;
	}

	public void OnDestroy()
	{
		XVoiceChatManager.OnSpeechChanged -= OnSpeechUpdate;
		XVoiceChatManager.OnAfterKeyAdded -= OnAddUser;
		XVoiceChatManager.OnBeforeKeyRemoved -= OnRemoveUser;
	}
	
	public void InitChatObjects()
	{
        // Runs once; later calls keep the existing pool.
        if (chatObjects != null)
        {
            return;
        }

        // maxChatCount lines are built and then reused as a ring. ClearChatText and OnReceivedChat
        // index this array, so it must be built first.
        chatObjects = new XUIChatObject[maxChatCount];
		for(int i = 0; i < chatObjects.Length; ++i)
		{
            chatObjects[i] = NGUITools.AddChild(chatParent, prefab_chatObject).GetComponent<XUIChatObject>();
			chatObjects[i].ClearText();
			chatObjects[i].SetVisible(true);
		}
		nowChatIndex = 0;
		SortChatObject(0);
	}
    
	public void ClearChatText()
	{
		for(int i = 0; i < chatObjects.Length; ++i)
		{
			chatObjects[i].ClearText();
		}
	}

	public void InitGroupChat()
	{
		// Group chat starts from an empty list, unlike in-game chat, which keeps existing entries
		// and adds team members.
		voiceChatStatuses.Clear();
		object_text_chat.SetActive(true);
		object_icon_chat.SetActive(false);
		UpdateVoiceMemberListByGroup();
	}

	public void InitIngameChat()
	{
		object_text_chat.SetActive(false);
		object_icon_chat.SetActive(true);
		UpdateVoiceMemberListByMatchingList();
	}
	
	//////////////////////////////////////////////////////////////////////////
	// Client Call
	//////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// From the logged-out state, logs in to voice under the player ID, the name that voice events
	/// carry back; otherwise keeps the session it has.
	/// </summary>
	public void OnClickChatLogin()
	{
		if (XVoiceChatManager.Instance.nowLoginState == LoginState.LoggedOut)
			XVoiceChatManager.Instance.StartVoiceChatLogin(XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID.ToString(), OnVoiceChatLoginEnd);
		// The label shows the state right after the request; OnVoiceChatLoginEnd refreshes it when
		// the login finishes.
		label_loginState.text = XVoiceChatManager.Instance.nowLoginState.ToString();
	}

	public void OnClickDisconnectChannel()
	{
		XVoiceChatManager.Instance.StopChat();
		label_loginState.text = XVoiceChatManager.Instance.nowLoginState.ToString();
		label_channelState.text = XVoiceChatManager.Instance.nowChannelState.ToString();
	}

	void OnVoiceChatLoginEnd(bool bSuccess)
	{
		label_loginState.text = XVoiceChatManager.Instance.nowLoginState.ToString();
		if(bSuccess)
		{
			StartEnterRoom();
		}
	}

	void StartEnterRoom()
	{
		if(!useVoiceChat)
		{
			return;
		}
		// Outside the ready room and battle, a player not in a group has no room name, so no
		// channel is joined.
		if(string.IsNullOrEmpty( RoomName ))
		{
			return;
		}
		XVoiceChatManager.Instance.JoinChannel(RoomName, OnEnterRoom);
		label_channelState.text = XVoiceChatManager.Instance.nowChannelState.ToString();
	}

	void OnEnterRoom(bool bSuccess)
	{
		label_channelState.text = XVoiceChatManager.Instance.nowChannelState.ToString();
	}

	/// <summary>
	/// "Volume" is what is heard (output), "InVolume" the microphone (input); the manager clamps
	/// both to -49..49.
	/// </summary>
	public void OnClickVolumeUp()
	{
		// The label shows the value read back from the manager, after its clamping.
		XVoiceChatManager.Instance.OutputVolume += VOLUME_STEP;
		label_out_volume.text = XVoiceChatManager.Instance.OutputVolume.ToString();
	}
	
	public void OnClickVolumeDown()
	{
		XVoiceChatManager.Instance.OutputVolume -= VOLUME_STEP;
		label_out_volume.text = XVoiceChatManager.Instance.OutputVolume.ToString();
	}
	
	public void OnClickInVolumeUp()
	{
		XVoiceChatManager.Instance.InputVolume += VOLUME_STEP;
		label_in_volume.text = XVoiceChatManager.Instance.InputVolume.ToString();
	}
	
	public void OnClickInVolumeDown()
	{
		XVoiceChatManager.Instance.InputVolume -= VOLUME_STEP;
		label_in_volume.text = XVoiceChatManager.Instance.InputVolume.ToString();
	}

	public void OnClickSwitchVisible()
	{
		SetChatVisible(!object_chat.activeSelf);
	}

	public void OnClickOutRoom()
	{
		XVoiceChatManager.Instance.OutChannel(RoomName);
		label_channelState.text = XVoiceChatManager.Instance.nowChannelState.ToString();
	}

	/// <summary>
	/// The ready room lists the team of the match and moves to its channel; JoinChannel leaves
	/// the group's channel.
	/// </summary>
	public void ChangeToMatchingChannel()
	{
		UpdateVoiceMemberListByMatchingList();
		StartEnterRoom();
	}
	
	public void SetChatVisible(bool _visible)
	{
		object_chat.SetActive(_visible);
		if(_visible)
		{
			// Showing the chat also shows the panel itself; hiding the chat leaves the panel and
			// useVoiceChat unchanged.
			if(!Visible)
			{
				SetVisible(true);
			}
			useVoiceChat = true;
			label_myName.text = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname;
		}
	}

	public void OnSubmitChatInput()
	{
		// Empty input sends nothing and keeps the field as it is.
		if(string.IsNullOrEmpty(input_Chat.value))
			return;
		string nickName = XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_nickname;
		// Battle messages go to one's own team; outside battle, the ready room uses its team type
		// and any other scene uses the group type.
		if(XSceneManager.CurrentSceneType == eSceneType.Ingame)
		{
			BSM_NetClient.Instance.Sender.Send_InGameChat(TypeDefine.CHAT_TYPE.IN_GAME_OUR, nickName, input_Chat.value);
		}
		else
		{
			TypeDefine.CHAT_TYPE chatType = (XSceneManager.CurrentSceneType == eSceneType.Wating) ? TypeDefine.CHAT_TYPE.OUT_GAME_READY_ROOM_OUR : TypeDefine.CHAT_TYPE.OUT_GAME_GROUP; 
			BSM_NetClient.Instance.Sender.Send_OutGameChat(chatType, nickName, input_Chat.value);
		}
		input_Chat.value = string.Empty;
	}
	
	public void OnReceivedChat(TypeDefine.CHAT_TYPE chatType, string nickName, string message)
	{
		lock(chatLocker)
		{
			// Example with maxChatCount 4: messages fill slots 0, 1, 2 and 3, and the fifth
			// overwrites slot 0, after which the index moves to 1.
			chatObjects[nowChatIndex].ShowChat(chatType, nickName, message);
			SortChatObject(nowChatIndex);
			nowChatIndex = ((nowChatIndex + 1) % maxChatCount);
		}
	}

	private void SortChatObject(int firstIndex)
	{
		// This walks backwards from nowChatIndex, the slot just written, placing it at
		// chatFirstPosition and each older line one chatObjectHeight higher, wrapping from 0 to
		// the last slot. Example with 4 slots and index 1: slots 1, 0, 3 and 2 get heights 0, 1, 2
		// and 3 times chatObjectHeight.
		int index = nowChatIndex;
		for(int i = 0; i < maxChatCount; ++i)
		{
			Vector3 position = chatFirstPosition.localPosition + Vector3.up * (i * chatObjectHeight);
			chatObjects[index].transform.localPosition = position;
			--index;
			if(index < 0)
				index = maxChatCount - 1;
		}
	}
	
	public void UpdateChatStatus()
	{
		// Rows are filled in list order. Rows beyond the member count are hidden, and members
		// beyond the row count are not shown.
		for(int i = 0; i < uiVoiceChatStatus.Length; ++i)
		{
			if(i < voiceChatStatuses.Count)
			{
				uiVoiceChatStatus[i].SetVisible(true);
				uiVoiceChatStatus[i].SetChatInfo(voiceChatStatuses[i]);
			}
			else
			{
				uiVoiceChatStatus[i].SetVisible(false);
			}
		}
	}

	public void UpdateVoiceMemberListByGroup()
	{
		if(XUIMatching_Group.memberList != null)
		{
			// Members are matched by nickname, so existing entries keep their connected, speaking
			// and mute flags, while new ones start disconnected and silent.
			for(int i = 0; i < XUIMatching_Group.memberList.Count; ++i)
			{
				CHAT_MEMBER_STATUS chatStatus = voiceChatStatuses.Find((CHAT_MEMBER_STATUS member)=>{
					return string.Equals(member.NickName, XUIMatching_Group.memberList[i].m_nickName);
				});
				
				if(chatStatus == null)
				{
					chatStatus = new CHAT_MEMBER_STATUS();
					chatStatus.NickName = XUIMatching_Group.memberList[i].m_nickName;
					chatStatus.PlayerID = XUIMatching_Group.memberList[i].m_playerID.ToString();
                    chatStatus.isConnectd = false;
                    chatStatus.isSpeech = false;
					voiceChatStatuses.Add(chatStatus);
                }
			}
			
			// Walking backwards lets RemoveAt drop members no longer in the group without skipping
			// the next entry.
			for(int i = voiceChatStatuses.Count - 1; 0 <= i; --i)
			{
				int index = XUIMatching_Group.memberList.FindIndex((TypeDefine.GroupMemberInfo member)=>{
					return string.Equals(member.m_nickName, voiceChatStatuses[i].NickName);
				});
				
				if(index < 0)
				{
					voiceChatStatuses.RemoveAt(i);
				}
			}
		}
		else
		{
			voiceChatStatuses.Clear();
		}
		UpdateChatStatus();
	}
	
	public void UpdateVoiceMemberListByMatchingList()
	{
		if(XEntityManager.Instance == null || XEntityManager.Instance.nowMatchingInfo == null)
		{
			return;
		}
		// Only members of one's own team are added. Nothing is removed here, so entries already in
		// the list stay.
		for(int i = 0; i < XEntityManager.Instance.nowMatchingInfo.Count; ++i)
		{
			if(XEntityManager.Instance.nowMatchingInfo[i].m_team != BSM_NetClient.Instance.myTeam)
				continue;
			CHAT_MEMBER_STATUS chatStatus = voiceChatStatuses.Find((CHAT_MEMBER_STATUS member)=>{
                return string.Equals(member.NickName, XEntityManager.Instance.nowMatchingInfo[i].m_summaryInfo.m_nickname);
			});
			
			if(chatStatus == null)
			{
				chatStatus = new CHAT_MEMBER_STATUS();
				chatStatus.NickName = XEntityManager.Instance.nowMatchingInfo[i].m_summaryInfo.m_nickname;
                chatStatus.PlayerID = XEntityManager.Instance.nowMatchingInfo[i].m_summaryInfo.m_playerID.ToString();
				chatStatus.isConnectd = false;
                chatStatus.isSpeech = false;
                voiceChatStatuses.Add(chatStatus);
			}
		}
		UpdateChatStatus();
	}
	
	public void OnAddUser(string username, ChannelId channel)
	{
		// The reported name is compared with PlayerID; a name that matches no entry is ignored.
		CHAT_MEMBER_STATUS chatStatus = voiceChatStatuses.Find((CHAT_MEMBER_STATUS i)=>{
			return string.Equals(i.PlayerID, username);
		});
		
		if(chatStatus != null)
		{
			chatStatus.isConnectd = true;
			UpdateChatStatus();
		}
	}
	
	public void OnRemoveUser(string username, ChannelId channel)
	{
		CHAT_MEMBER_STATUS chatStatus = voiceChatStatuses.Find((CHAT_MEMBER_STATUS i)=>{
			return string.Equals(i.PlayerID, username);
		});
		
		if(chatStatus != null)
		{
			chatStatus.isConnectd = false;
			UpdateChatStatus();
		}
	}

	public void OnSpeechUpdate(string username, bool isSpeech)
	{
		CHAT_MEMBER_STATUS chatStatus = voiceChatStatuses.Find((CHAT_MEMBER_STATUS i)=>{
			return string.Equals(i.PlayerID, username);
		});
		
		if(chatStatus != null)
		{
			chatStatus.isSpeech = isSpeech;
			UpdateChatStatus();
		}
	}

	public void OnLocalMuteUpdate(string username, bool isMute)
	{
		CHAT_MEMBER_STATUS chatStatus = voiceChatStatuses.Find((CHAT_MEMBER_STATUS i) => {
			return string.Equals(i.PlayerID, username);
		});

		if (chatStatus != null)
		{
			chatStatus.localMuted = isMute;
			UpdateChatStatus();
		}
	}

	public void OnClickMute(string username)
    {
		CHAT_MEMBER_STATUS chatStatus = voiceChatStatuses.Find((CHAT_MEMBER_STATUS i) => {
			return string.Equals(i.PlayerID, username);
		});

		if (chatStatus != null)
		{
			// The flag is flipped right away rather than on a manager event; the redraw that
			// follows also re-enables the row's mute button.
			XVoiceChatManager.Instance.MuteUser(username, !chatStatus.localMuted);
			OnLocalMuteUpdate(username, !chatStatus.localMuted);
		}
	}
}

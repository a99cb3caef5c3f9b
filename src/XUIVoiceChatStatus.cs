/*
 * One member row in the voice chat panel. It colors the nickname by connection state, shows the
 * speaking marker and the mute label, and raises onClickMute with the stored player ID.
 */
using UnityEngine;

public class XUIVoiceChatStatus : XUIBase {

	public event System.Action<string> onClickMute;

	public UILabel label_nickName;
	public UILabel label_muted;
	public UIButton button_mute;
	public GameObject object_speech_on;
	
	[HideInInspector]
	public string m_playerID;
	
	public Color color_not_connected = Color.gray;
	public Color color_connected = Color.white;
	
	public void SetChatInfo(XUIVoiceChat.CHAT_MEMBER_STATUS status)
	{
		SetChatInfo (status.NickName, status.PlayerID);
		SetConnected (status.isConnectd);
		SetSpeech (status.isSpeech);
		SetMuted (status.localMuted);
	}
	
	public void SetChatInfo(string nickName, string playerID)
	{
		label_nickName.text = nickName;
		m_playerID = playerID;
	}
	
	public void SetConnected(bool isConnected)
	{
		label_nickName.color = isConnected? color_connected : color_not_connected;
	}
	
	public void SetSpeech(bool isSpeeching)
	{
		object_speech_on.SetActive (isSpeeching);
	}

	public void SetMuted(bool isLocalMuted)
	{
		// The button disabled by OnClickLocalMute is enabled again here, each time the row is
		// redrawn.
		button_mute.isEnabled = true;
		label_muted.text = isLocalMuted ? "Muted" : "Mute";
	}

	public void OnClickLocalMute()
	{
		// The button stays disabled until the panel redraws this row, so repeated presses cannot
		// toggle the mute twice before the update.
		button_mute.isEnabled = false;
		if (onClickMute != null)
			onClickMute(m_playerID);
	}
}

/*
 * Renders one chat line as three NGUI labels (nickname, colon, message), all tinted with one color
 * looked up from an inspector-filled table keyed by chat type. ClearText blanks the line and
 * ShowChat fills it.
 */
using UnityEngine;
using System.Collections.Generic;

public class XUIChatObject : XUIBase
{
    public UILabel label_nickname;
    public UILabel label_message;
    public UILabel label_colone;

    [System.Serializable]
    public struct MessageColor
    {
        public TypeDefine.CHAT_TYPE chatType;
        public Color textColor;
    }

    /// <summary>
    /// GetTypeColor scans this list in order, so if a chat type appears more than once the first
    /// entry wins.
    /// </summary>
    public List<MessageColor> messageColors = new List<MessageColor>();

    public void ClearText()
    {
        this.label_colone.text = string.Empty;
        this.label_nickname.text = string.Empty;
        this.label_message.text = string.Empty;
    }

    public void ShowChat(TypeDefine.CHAT_TYPE chatType, string nickname, string message)
    {
        Color color = GetTypeColor(chatType);

        label_colone.color = color;
        label_nickname.color = color;
        label_message.color = color;

        label_colone.text = ":";
        label_nickname.text = nickname;
        label_message.text = message;
    }

    private Color GetTypeColor(TypeDefine.CHAT_TYPE chatType)
    {
        for (int i = 0, imax = this.messageColors.Count; i < imax; i++)
        {
            if (this.messageColors[i].chatType == chatType)
                return this.messageColors[i].textColor;
        }

        // Fallback when no entry matches the chat type, including when the list is empty.
        return Color.white;
    }
}

/*
 * Shows short timed messages one at a time in a single label. InsertMessage shows a message at
 * once when the popup is hidden, or else appends it to a queue. Each frame ProcessMessage counts
 * the current message's time down and, once it reaches zero, shows the next queued item or hides
 * when the queue is empty. RemoveMessage drops queued messages of a type and ends the current one
 * early when it matches.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class XUISimpleMsgItem
{
    public eSimpleMsgType	type;
    public float delayTime;
    /// <summary>
    /// Extra values read by ShowMessage for some types, such as a localization key in slot 0 for
    /// PACKET_ERROR_MSG.
    /// </summary>
    public object[] param;

    public XUISimpleMsgItem(eSimpleMsgType _type, float _delayTime, object[] _param)
    {
        type = _type;
        delayTime = _delayTime;
        param = _param;
    }
}

public class XUISimpleMsgPopup : XUIBase
{

    public UILabel	txtDesc;

    float fDelayTime;	//메세지 출력 시간.
    eSimpleMsgType nowMsgType;
    List<XUISimpleMsgItem> msgList = new List<XUISimpleMsgItem>(); 

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        ProcessMessage();
    }

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if (visible == true)
        {
            var tweens = gameObject.GetComponentsInChildren<UITweener>();
            for (int i = 0; i < tweens.Length; ++i)
            {
                tweens[i].ResetToBeginning();
                tweens[i].PlayForward();
            }
        }
    }

    //메세지 삽입
    public void InsertMessage(eSimpleMsgType type, float delayTime,  params object[] param)
    {
        // A visible popup means a message is on screen, so the new one waits in the queue until
        // that message's time runs out.
        if (Visible == false)
        {
            ShowMessage(new XUISimpleMsgItem(type, delayTime, param));
            return;
        }

        msgList.Add(new XUISimpleMsgItem(type, delayTime, param));
    }
    //메세지 제거
    public void RemoveMessage(eSimpleMsgType type)
    {
        if (nowMsgType == type)
        {
            // A negative remaining time makes the next ProcessMessage move on to the next message
            // or hide.
            fDelayTime = -1;
        }

        // Iterates backward so RemoveAt does not shift an unchecked item into the current index.
        for (int i = msgList.Count - 1; i >= 0; --i)
        {
            if (msgList[i].type == type)
            {
                msgList.RemoveAt(i);
            }
        }
    }

  

    #region local
    void ProcessMessage()
    {
        // Example: a 2-second message at 60 frames per second is replaced after about 120 frames.
        fDelayTime -= Time.deltaTime;

        if( fDelayTime > 0 ) return;

        if (msgList.Count > 0)
        {
            XUISimpleMsgItem msg = msgList[0];
            msgList.RemoveAt(0);
            ShowMessage(msg);
        }
        else
        {
            SetVisible(false);
        }
       
    }

    void ShowMessage(XUISimpleMsgItem msg)
    {
        SetVisible(true);

        fDelayTime = msg.delayTime;
        nowMsgType = msg.type;

        switch (msg.type)
        {
            case eSimpleMsgType.PACKET_ERROR_MSG:
                if (msg.param != null)
                {
                    // The first parameter is used as a localization key; with no parameters the
                    // previous text stays.
                    txtDesc.text = msg.param[0].ToString().GetLocalize();
                }
                break;
            case eSimpleMsgType.SEND_PACKET_MSG:
                if (msg.param != null)
                {
                }
                break;

            case eSimpleMsgType.INVITE_FRIEND_SUCCESS:
                txtDesc.text = msg.type.ToString().GetLocalize();
                break;

            case eSimpleMsgType.INVITE_FRIEND_ERROR:
                // The raw first parameter is appended after the localized text and " : ".
                txtDesc.text = msg.type.ToString().GetLocalize() + " : " + msg.param[0].ToString();
                break;
            default:
                txtDesc.text = msg.type.ToString().GetLocalize();
                break;
        }
    }
    #endregion
}

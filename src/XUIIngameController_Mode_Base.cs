/*
 * Base for game-mode HUD panels. It finds the current mode's settings row and the main in-game
 * controller. It also runs a top message label that shows a timed message first and then falls
 * back to the mode's standing message. Showing the panel calls Init, and the empty virtual hooks
 * let each mode react to score, control and overtime events.
 */
using UnityEngine;
using System.Collections.Generic;

public class XUIIngameController_Mode_Base : XUIBase
{
	/// <summary>
	/// Looked up only while null, so it keeps the row for the mode that was active at the first
	/// Init.
	/// </summary>
	protected GameDesignData.GAMEMODEVALUE_Table.Row gameModeTable;

	public UIWidget anchorWidget;
	protected XUIIngameController ui_controller;

	public virtual XUIIngameController_Guage_Effect GuageEffect
	{
		get
		{
			return null;
		}
	}


	public UILabel Label_Top_Message;

	protected string String_Text_Message = string.Empty;
	protected float leftTopMessageSecond = 0f;

	protected XTweenResetEnable resetTween;
	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		if (visible)
		{
			// Init runs on every show, so subclass Init code has to cope with running more than
			// once.
			Init();
		}
	}

	

	public virtual void Init()
	{
        if (gameModeTable == null)
        {
            gameModeTable = XTableManager.TableGameMode.List.Find(delegate(GameDesignData.GAMEMODEVALUE_Table.Row x)
            {
                return x.MODE == BSM_NetClient.Instance.gameMode;
            });
        }

        if (ui_controller == null)
		{
			// Anchoring happens only on the first successful controller lookup.
			ui_controller = (XUIIngameController)XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController);
			if(ui_controller!=null && anchorWidget != null)
				anchorWidget.SetAnchor(ui_controller.panel_main.transform);
		}

		if (Label_Top_Message != null)
		{
			resetTween = Label_Top_Message.GetComponent<XTweenResetEnable>();
		}
	}

	public virtual void Start_Extra()
	{

	}

	public virtual void SetControlChange(TypeDefine.OCCUPYING_STATE _controlType, TypeDefine.OCCUPYING_EXTRATIME_STATE _extraTimeState)
	{

	}

	public virtual void UpdateScore(ushort _red, ushort _blue, TypeDefine.TEAM myTeam)
	{

	}

	public void PlayUISoundEffect(eIngameUiSoundEffect effectType)
	{
		if (ui_controller != null)
		{
			ui_controller.PlayUISoundEffect(effectType);
		}
	}

	public virtual void Update()
	{
		if (Label_Top_Message == null) return;

		// While a timed message counts down it stays on the label; after that the label shows
		// String_Text_Message every frame.
		if (leftTopMessageSecond <= 0)
		{
			Label_Top_Message.text = String_Text_Message;
		}
		else
		{
			leftTopMessageSecond -= Time.deltaTime;
		}
	}

	public void SetTopMessage(string message, float messageTime)
	{
		if (Label_Top_Message != null)
		{
			// The timer is armed only when the label exists; the tween reset runs either way.
			leftTopMessageSecond = messageTime;
			Label_Top_Message.text = message;
		}

		if (resetTween != null)
		{
			resetTween.ResetTweens();
		}
	}
}

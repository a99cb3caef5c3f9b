/*
 * Shows the AOS mode HUD: each nexus's health as a percentage and a bar, the control point's
 * occupation state as a message and background colour, and an overtime gauge that fills or drains
 * over time. SetControlChange turns a raw occupation state into one relative to the local team and
 * updates the shields and slider colour pulses. It then hands off to UpdateAOS, which picks the
 * message, the colours and the gauge timing. UpdateAOS stores the gauge direction and duration in
 * fields that Update reads each frame to advance the gauge and mirror it onto the shared battle
 * board. The slider pulses do nothing until Init has cached their tweens.
 */
using UnityEngine;

public class XUIIngameController_Mode_AOS : XUIIngameController_Mode_Base
{
	public UILabel label_time_AOS;
	public UILabel label_hp_blue;
	public UILabel label_hp_red;
	public UILabel label_max_point;
	public UISlider slider_ScoreRed;
	public UISlider slider_ScoreBlue;
	public GameObject object_shield_blue;
	public GameObject object_shield_red;
	public GameObject object_Extra_Score;
	public UISprite sprite_bg_control;

	public Color color_control_blue;
	public Color color_control_red;
	public Color color_control_none;
	public Color color_control_confront;
	public Color color_control_suddendeath;

	/// <summary>
	/// Fraction of each HP bar that stays filled even at zero health; GetSliderGapAmount scales the
	/// rest of the bar.
	/// </summary>
	public float slider_gap_point = 0.1f;

	public XUIIngameController_Guage_Effect guage_Effect;
	public override XUIIngameController_Guage_Effect GuageEffect
	{
		get
		{
			return guage_Effect;
		}
	}

	/// <summary>
	/// Cached in Init together with the foreground colours, which are put back whenever a pulse is
	/// switched off.
	/// </summary>
	TweenColor tween_slider_blue;
	TweenColor tween_slider_red;
	Color color_slider_blue;
	Color color_slider_red;

	public override void Init()
	{
		base.Init();
		if (object_shield_blue != null)
		{
			object_shield_blue.SetActive(true);
			object_shield_red.SetActive(true);
		}
		// The gauge starts hidden; UpdateAOS shows it only for a BLUE, RED or RELEASE overtime
		// state.
		guage_Effect.SetVisible(false);
		ui_controller.label_remainTime = label_time_AOS;
		if(label_max_point!=null)
		{
			label_max_point.text = string.Format("{0} Points", gameModeTable.MAX_POINT);
		}

		// refresh current setting
		for (int i = 0; i < XEntityManager.Instance._entityList.Count; i++)
		{
			// Seeds both HP bars from the nexus entities already present, so the bars are right
			// before any later health update.
			XNexus entity = XEntityManager.Instance._entityList[i] as XNexus;
			if (entity == null) continue;

			UpdateAOSChange(entity);
		}
		object_Extra_Score.SetActive(false);
		// Resets the message to NEUTRALITY, the background to the neutral colour, and keeps the
		// gauge hidden.
		UpdateAOS(eIngameUiSoundEffect.None, TypeDefine.OCCUPYING_EXTRATIME_STATE.NONE);

		// Captured after base.Init; because SetVisible(true) reruns Init, these tweens and base
		// colours are read again each time the panel is shown.
		tween_slider_blue = slider_ScoreBlue.foregroundWidget.GetComponent<TweenColor>();
		color_slider_blue = slider_ScoreBlue.foregroundWidget.color;

		tween_slider_red = slider_ScoreRed.foregroundWidget.GetComponent<TweenColor>();
		color_slider_red = slider_ScoreRed.foregroundWidget.color;
	}

	public void Start_SuddenDeath()
	{
		guage_Effect.SetVisible(false);
		if (label_max_point != null)
		{
			label_max_point.cachedGameObject.SetActive(false);
		}
		object_Extra_Score.SetActive(true);
		// Base Update copies this into the top label once no timed message is running.
		String_Text_Message = "SUDDEN DEATH";
		sprite_bg_control.color = color_control_suddendeath;
		XGroup.Instance.occupation.HideObject();
	}

	/// <summary>
	/// Static, so every instance writes to the same battle board; when it is unset, the gauge is
	/// drawn only on this HUD.
	/// </summary>
	public static XBattleBoard uiAOSBattleBoard { get; set; }
	
	/// <summary>
	/// Written by UpdateAOS when an overtime or release state starts and read every frame by
	/// Update: bFill picks filling or draining, totResetTime is the full duration.
	/// </summary>
	float remainResetTime;
	float totResetTime;
	bool bFill;
	public override void Update()
	{
		base.Update();
		if (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.AOS)
		{
			if (guage_Effect.Visible == true)
			{
				remainResetTime -= Time.deltaTime;

				if (bFill)
				{
					// Example: totResetTime 10 with 2.5 seconds elapsed gives remainResetTime 7.5,
					// so filling shows 0.25 and draining shows 0.75.
					guage_Effect.SetGuage((totResetTime - remainResetTime) / totResetTime);
				}
				else
				{
					guage_Effect.SetGuage(remainResetTime / totResetTime);
				}

				if (uiAOSBattleBoard != null && uiAOSBattleBoard.gaugeTimer != null)
					uiAOSBattleBoard.gaugeTimer.fillAmount = guage_Effect.GuageValue;
			}
			else
			{
				// When the gauge is hidden, or the mode is not AOS, the battle board timer is
				// emptied every frame.
				if (uiAOSBattleBoard != null && uiAOSBattleBoard.gaugeTimer != null)
					uiAOSBattleBoard.gaugeTimer.fillAmount = 0;
			}
		}
		else
		{
			if (uiAOSBattleBoard != null && uiAOSBattleBoard.gaugeTimer != null)
				uiAOSBattleBoard.gaugeTimer.fillAmount = 0;
		}
	}

	public override void SetControlChange(TypeDefine.OCCUPYING_STATE _controlType, TypeDefine.OCCUPYING_EXTRATIME_STATE _extraTimeState)
	{
		// These sound-effect values only label the state relative to the local team: control_in
		// when the own team holds the point, control_out for the enemy, control_vs for both, None
		// otherwise.
		eIngameUiSoundEffect effectType = eIngameUiSoundEffect.None;
		switch (_controlType)
		{
			case TypeDefine.OCCUPYING_STATE.BLUE:
				effectType = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.BLUE ? eIngameUiSoundEffect.control_in : eIngameUiSoundEffect.control_out;
				break;

			case TypeDefine.OCCUPYING_STATE.RED:
				effectType = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED ? eIngameUiSoundEffect.control_in : eIngameUiSoundEffect.control_out;
				break;

			case TypeDefine.OCCUPYING_STATE.BOTH:
				effectType = eIngameUiSoundEffect.control_vs;
				break;

			case TypeDefine.OCCUPYING_STATE.NONE:
				break;
		}

		if (object_shield_blue != null)
		{
			// Each shield shows only while its side holds the point alone; blue stands for the
			// local team.
			object_shield_blue.SetActive(effectType == eIngameUiSoundEffect.control_in);
		}

		if (object_shield_red != null)
		{
			object_shield_red.SetActive(effectType == eIngameUiSoundEffect.control_out);
		}

		if (tween_slider_blue != null)
		{
			// Restarts the colour pulse on the controlling side's bar; a bar that is not in
			// control stops pulsing and gets its cached base colour back.
			if (effectType == eIngameUiSoundEffect.control_in)
			{
				tween_slider_blue.enabled = true;
				tween_slider_blue.ResetToBeginning();
				tween_slider_blue.PlayForward();
			}
			else
			{
				tween_slider_blue.enabled = false;
				slider_ScoreBlue.foregroundWidget.color = color_slider_blue;
			}
		}

		if (tween_slider_red != null)
		{
			if (effectType == eIngameUiSoundEffect.control_out)
			{
				tween_slider_red.enabled = true;
				tween_slider_red.ResetToBeginning();
				tween_slider_red.PlayForward();
			}
			else
			{
				tween_slider_red.enabled = false;
				slider_ScoreRed.foregroundWidget.color = color_slider_red;
			}
		}

		UpdateAOS(effectType, _extraTimeState);
	}

	public void UpdateAOS(eIngameUiSoundEffect _effectType, TypeDefine.OCCUPYING_EXTRATIME_STATE _extraTimeState)
	{
        string LanguageSource = string.Empty;
		// Any effect outside these four returns at once, leaving the message, colours and gauge
		// unchanged.
		switch(_effectType)
		{
			case eIngameUiSoundEffect.None:
				LanguageSource = "NEUTRALITY";
				sprite_bg_control.color = color_control_none;
				break;

				
			case eIngameUiSoundEffect.control_in:
				LanguageSource = "ALLIED OCCUPATION";
				sprite_bg_control.color = color_control_blue;
				break;
			case eIngameUiSoundEffect.control_out:
				LanguageSource = "ENEMY OCCUPATION";
				sprite_bg_control.color = color_control_red;
				break;

			case eIngameUiSoundEffect.control_vs:
				LanguageSource = "CONFRONT";
				sprite_bg_control.color = color_control_confront;
				break;

			default:
				return;



		}

		// A default Color is all zero, so for NONE and HOLD the battle board timer is tinted fully
		// transparent.
		Color targetColor = new Color();

		switch (_extraTimeState)
		{
			case TypeDefine.OCCUPYING_EXTRATIME_STATE.NONE:
				guage_Effect.SetVisible(false);
				break;
			// HOLD overrides the message and background chosen above with the confront ones.
			case TypeDefine.OCCUPYING_EXTRATIME_STATE.HOLD:
				LanguageSource = "CONFRONT";
				sprite_bg_control.color = color_control_confront;
				guage_Effect.SetVisible(false);
				break;
			case TypeDefine.OCCUPYING_EXTRATIME_STATE.BLUE:
				bFill = true;
				guage_Effect.SetVisible(true);
				// Value 1 is only a starting value; Update rewrites it from the timer from the
				// next frame on.
				guage_Effect.SetGuage(_extraTimeState, 1 );
				remainResetTime = totResetTime = gameModeTable.EXTRA_TIME;

				if (BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.BLUE)
				{
					targetColor = color_control_blue;
				}
				else
				{
					targetColor = color_control_red;
				}
				

				break;
			case TypeDefine.OCCUPYING_EXTRATIME_STATE.RED:
				bFill = true;
				guage_Effect.SetVisible(true);
				guage_Effect.SetGuage(_extraTimeState, 1);
				remainResetTime = totResetTime = gameModeTable.EXTRA_TIME;

				if (BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED)
				{
					targetColor = color_control_blue;
				}
				else
				{
					targetColor = color_control_red;
				}
				break;
			case TypeDefine.OCCUPYING_EXTRATIME_STATE.RELEASE:
				bFill = false;
				guage_Effect.SetVisible(true);
				guage_Effect.SetGuage(_extraTimeState, 1);
				// Release drains the gauge over EXTRA_RETIME; its colour depends on whether the
				// local team currently controls the point.
				remainResetTime = totResetTime = gameModeTable.EXTRA_RETIME;

				if (_effectType == eIngameUiSoundEffect.control_in)
				{
					targetColor = color_control_blue;
				}
				else
				{
					targetColor = color_control_red;
				}
				break;
		}


		if (uiAOSBattleBoard != null && uiAOSBattleBoard.gaugeTimer != null)
			uiAOSBattleBoard.gaugeTimer.color = targetColor;

		// Replays the label tween only when the message actually changes and no timed top message
		// is showing, so repeated calls with the same state do not restart the animation.
		if (!LanguageSource.Equals(String_Text_Message))
		{
			if (leftTopMessageSecond <= 0)
			{
				if (resetTween != null) resetTween.ResetTweens();
			}
		}

		String_Text_Message = LanguageSource;
	}

	public void UpdateAOSChange(XNexus nexus)
	{
		// The local team's nexus always drives the blue widgets, and the other team's nexus drives
		// the red ones.
		if (nexus.TeamType == BSM_NetClient.Instance.myTeam)
		{
			// The cast to short truncates: an HP rate of 0.756 shows as 75%.
			label_hp_blue.text = string.Format("{0}%", (short)(nexus.status.nowHPRate * 100));
			slider_ScoreBlue.value = GetSliderGapAmount(nexus.status.nowHPRate);
			if (object_shield_blue != null)
			{
				object_shield_blue.SetActive(nexus.shieldObject.activeSelf);
			}
		}
		else
		{
			label_hp_red.text = string.Format("{0}%", (short)(nexus.status.nowHPRate * 100));
			slider_ScoreRed.value = GetSliderGapAmount(nexus.status.nowHPRate);
			if (object_shield_red != null)
			{
				object_shield_red.SetActive(nexus.shieldObject.activeSelf);
			}
		}
	}

	private float GetSliderGapAmount(float _amount)
	{
		// Maps 0..1 so an empty bar keeps slider_gap_point: with 0.1, an input of 0 gives 0.1, 0.5
		// gives 0.55 and 1 stays 1.
		return (_amount + (1f - _amount) * slider_gap_point);
	}
}

/*
 * Shows the control mode HUD: both teams' scores as labels and bars, shields and colour pulses for
 * whoever holds the point, an overtime gauge, and a top message describing the control state. The
 * widgets named blue always belong to the local team and the red ones to the enemy, so incoming
 * scores are swapped when the local team is red. UpdateScore also animates one score label, plays
 * the matching sound and raises a one-time battle board alert near the score limit.
 * SetControlChange updates the shields, pulses, gauge colours and the message.
 */
using UnityEngine;

public class XUIIngameController_Mode_Control : XUIIngameController_Mode_Base
{
	public UILabel label_time;
	public UILabel label_ScoreRed;
	public UILabel label_ScoreBlue;
	public UISlider slider_ScoreRed;
	public UISlider slider_ScoreBlue;
	public GameObject object_shield_blue;
	public GameObject object_shield_red;
	public GameObject object_Extra_Score;
	public float slider_gap_point = 0.1f;

	public XUIIngameController_Guage_Effect guage_Effect;
	public override XUIIngameController_Guage_Effect GuageEffect
	{
		get
		{
			return guage_Effect;
		}
	}

	TweenScale[] tweenScore;

	TweenColor tween_slider_blue;
	TweenColor tween_slider_red;
	Color color_slider_blue;
	Color color_slider_red;

	/// <summary>
	/// Cleared after the first near-limit alert; Init does not set it back, so the alert fires at
	/// most once per instance.
	/// </summary>
	bool bCheckRemainScore = true;

	public override void Init()
	{
		base.Init();
		if(object_shield_blue != null)
		{
			object_shield_blue.SetActive(false);
			object_shield_red.SetActive(false);
		}
		ui_controller.label_remainTime = label_time;

		// Index 0 is the local team's score label and index 1 the enemy's; UpdateScore plays one
		// of them on every call.
		tweenScore = new TweenScale[2];
		tweenScore[0] = label_ScoreBlue.GetComponent<TweenScale>();
		tweenScore[1] = label_ScoreRed.GetComponent<TweenScale>();
		object_Extra_Score.SetActive(false);

		tween_slider_blue = slider_ScoreBlue.foregroundWidget.GetComponent<TweenColor>();
		color_slider_blue = slider_ScoreBlue.foregroundWidget.color;

		tween_slider_red = slider_ScoreRed.foregroundWidget.GetComponent<TweenColor>();
		color_slider_red = slider_ScoreRed.foregroundWidget.color;

		// Draws the initial 0-0 state by going through the full UpdateScore path, including a
		// score tween and a sound.
		UpdateScore(0, 0, BSM_NetClient.Instance.myTeam);
	}

	public override void UpdateScore(ushort _red, ushort _blue, TypeDefine.TEAM myTeam)
	{
		base.UpdateScore(_red, _blue, myTeam);

		bool bBlueWin = false;

		if(myTeam == TypeDefine.TEAM.BLUE)
		{
            label_ScoreRed.text = _red.ToString();
            label_ScoreBlue.text = _blue.ToString();

			// Example: MAX_POINT 100 and a score of 40 give 0.4, shown as 0.46 with a gap of 0.1.
			slider_ScoreRed.value = GetSliderGapAmount((float)_red / (float)gameModeTable.MAX_POINT);
			slider_ScoreBlue.value = GetSliderGapAmount((float)_blue / (float)gameModeTable.MAX_POINT);

			//변경되기 전에 비교하여 블루가 상승 했는지 확인
			bBlueWin = ui_controller.beforeBlueScore < _blue;
		}
		else
		{
            label_ScoreRed.text = _blue.ToString();
            label_ScoreBlue.text = _red.ToString();

			slider_ScoreRed.value = GetSliderGapAmount((float)_blue / (float)gameModeTable.MAX_POINT);
			slider_ScoreBlue.value = GetSliderGapAmount((float)_red / (float)gameModeTable.MAX_POINT);

			//변경되기 전에 비교하여 레드가 상승 했는지 확인
			bBlueWin = ui_controller.beforeRedScore < _red;
		}

		// Pulses the local team's label when its score rose, otherwise the enemy's.
		if (bBlueWin == true)
		{
			tweenScore[0].ResetToBeginning();
			tweenScore[0].PlayForward();
		}
		else
		{
			tweenScore[1].ResetToBeginning();
			tweenScore[1].PlayForward();
		}

		eIngameUiSoundEffect effectType = bBlueWin ? eIngameUiSoundEffect.control_score_up_our : eIngameUiSoundEffect.control_score_up_enemy;
		PlayUISoundEffect(effectType);


		if (bCheckRemainScore)
		{
            // Checks the raw blue score first, then the raw red one; with MAX_POINT 100 the alert
            // needs a score of 91 or more, since 100 - 90 = 10 is not below 10.
            if (gameModeTable.MAX_POINT - _blue < 10)
            {
				// Blue
				XUIIngameBattleBoard.SetBattleBoard(myTeam == TypeDefine.TEAM.BLUE ? eIngameBattleBoard.Remain10Per : eIngameBattleBoard.Remain10Per);
				bCheckRemainScore = false;
			}
            else if (gameModeTable.MAX_POINT - _red < 10)
            {
				// Red
				XUIIngameBattleBoard.SetBattleBoard(myTeam == TypeDefine.TEAM.RED ? eIngameBattleBoard.Remain10Per : eIngameBattleBoard.Remain10Per);
				bCheckRemainScore = false;
			}
		}
	}

	private float GetSliderGapAmount(float _amount)
	{
		return (_amount + (1f - _amount) * slider_gap_point);
	}

	public override void Start_Extra()
	{
		object_Extra_Score.SetActive(true);
	}

	public override void SetControlChange(TypeDefine.OCCUPYING_STATE _controlType, TypeDefine.OCCUPYING_EXTRATIME_STATE _extraTimeState)
	{
		base.SetControlChange(_controlType, _extraTimeState);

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

        string LanguageSource = string.Empty;

		// In overtime the message is fixed; in both branches the gauge is recoloured for the
		// extra-time state, and SetGuage clears the gauge label for states other than BLUE and
		// RED.
		if (_extraTimeState == TypeDefine.OCCUPYING_EXTRATIME_STATE.BLUE || _extraTimeState == TypeDefine.OCCUPYING_EXTRATIME_STATE.RED)
		{
			LanguageSource = "OVERTIME";
			guage_Effect.SetGuage(_extraTimeState, 1);
		}
		else
		{
			guage_Effect.SetGuage(_extraTimeState, 1);
			switch (effectType)
			{
				case eIngameUiSoundEffect.control_in:
					LanguageSource = "OUR TEAM IS IN CONTROL";
					break;
				case eIngameUiSoundEffect.control_out:
					LanguageSource = "ENEMY TEAM IS IN CONTROL";
					break;
				case eIngameUiSoundEffect.control_vs:
					LanguageSource = "ENGAGING";
					break;
				default:
					LanguageSource = "NO ONE IN CONTROL";
					break;
			}
		}

		if (object_shield_blue != null)
		{
			// Each shield shows only while its side holds the point alone, and only that side's
			// bar pulses; the other bar returns to its cached colour.
			object_shield_blue.SetActive(effectType == eIngameUiSoundEffect.control_in);
		}

		if (object_shield_red != null)
		{
			object_shield_red.SetActive(effectType == eIngameUiSoundEffect.control_out);
		}

		if (tween_slider_blue != null)
		{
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

		// Restarts the label tween only on a real message change while no timed top message is
		// showing; base Update then copies the stored message to the label.
		if (!LanguageSource.Equals(String_Text_Message))
		{
			if (leftTopMessageSecond <= 0)
			{
				if (resetTween != null) resetTween.ResetTweens();
			}
		}

		String_Text_Message = LanguageSource;


		
	}
}

/*
 * Draws the team deathmatch score panel from the viewer's side. The Blue-named labels, slider and
 * shield always show the viewer's own team, and the Red-named ones show the enemy. Init caches the
 * label and slider tweens and the sliders' starting colours, hands the round timer label to
 * ui_controller and draws a 0–0 score. UpdateScore compares each new score with the pair kept from
 * the previous call to choose which pop, slider flash and sound to play, then stores the new pair.
 * UpdateExtraDeath lights the overtime death markers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 미니맵 오른쪽에 스코어 표시되는 TDM 모드 파라미터 입니다.
/// </summary>
public class XUIIngameController_Mode_TDM : XUIIngameController_Mode_Base
{
	public UILabel label_time_TDM;
	public UILabel label_tdm_max_point;
	/// <summary>
	/// Fraction of the slider that stays filled at zero score; GetSliderGapAmount applies it.
	/// </summary>
	public float slider_gap_point = 0.1f;

	public GameObject object_Extra_Score;
	public UISprite[] sprite_extra_death_Blue;
	public UISprite[] sprite_extra_death_Red;
	public Color extra_death_red;
	public Color extra_death_blue;
	public Color extra_death_none;

	public UILabel label_ScoreRed;
	public UILabel label_ScoreBlue;
	public UISlider slider_ScoreRed;
	public UISlider slider_ScoreBlue;

	public GameObject object_shield_blue;
	public GameObject object_shield_red;
	
	TweenColor tween_slider_blue;
	TweenColor tween_slider_red;

	/// <summary>
	/// Original foreground colours, put back whenever the matching colour tween is switched off so
	/// a stopped flash doesn't leave a mid-tween colour.
	/// </summary>
	Color color_slider_blue;
	Color color_slider_red;
	
	/// <summary>
	/// Lets the near-the-limit battle board notice fire once; nothing in this class sets it back to
	/// true.
	/// </summary>
	private bool bCheckRemainScore = true;
	/// <summary>
	/// Index 0 pops the own-team score label and index 1 the enemy label, matching the order filled
	/// in Init.
	/// </summary>
	TweenScale[] tweenScore;

	/// <summary>
	/// Scores from the last UpdateScore call, stored by real team colour, used to tell whether the
	/// viewer's team just scored.
	/// </summary>
	[HideInInspector]
	public ushort beforeBlueScore;
	[HideInInspector]
	public ushort beforeRedScore;

	public override void Init()
	{
		base.Init();

		tweenScore = new TweenScale[2];
		tweenScore[0] = label_ScoreBlue.GetComponent<TweenScale>();
		tweenScore[1] = label_ScoreRed.GetComponent<TweenScale>();

		if(slider_ScoreBlue != null)
		{
			tween_slider_blue = slider_ScoreBlue.foregroundWidget.GetComponent<TweenColor>();
			color_slider_blue = slider_ScoreBlue.foregroundWidget.color;
		}

		if (slider_ScoreRed != null)
		{
			tween_slider_red = slider_ScoreRed.foregroundWidget.GetComponent<TweenColor>();
			color_slider_red = slider_ScoreRed.foregroundWidget.color;
		}

		object_Extra_Score.SetActive(false);
		ui_controller.label_remainTime = label_time_TDM;

		if (gameModeTable != null)
			label_tdm_max_point.text = gameModeTable.MAX_POINT.ToString();

		UpdateScore(0, 0, BSM_NetClient.Instance.myTeam);
	}

	public override void Start_Extra()
	{
		UpdateExtraDeath(null);
	}

	public override void UpdateScore(ushort _red, ushort _blue, TypeDefine.TEAM myTeam)
	{
		// isGood is true only when the viewer's team is strictly ahead; a tie gives false.
		bool isGood = (myTeam == TypeDefine.TEAM.BLUE && _red < _blue) || (myTeam == TypeDefine.TEAM.RED && _blue < _red);
		bool isTied = false;
		if (myTeam == TypeDefine.TEAM.BLUE)
		{
			label_ScoreRed.text = _red.ToString();
			label_ScoreBlue.text = _blue.ToString();
			if (slider_ScoreRed != null)
				slider_ScoreRed.value = this.GetSliderGapAmount((float)_red / (float)gameModeTable.MAX_POINT);
			if (slider_ScoreBlue != null)
				slider_ScoreBlue.value = this.GetSliderGapAmount((float)_blue / (float)gameModeTable.MAX_POINT);

			// isTied is true only when the viewer's team's score rose since the last call, e.g. 4
			// before and 5 now.
			isTied = beforeBlueScore < _blue;
		}
		else
		{
			label_ScoreRed.text = _blue.ToString();
			label_ScoreBlue.text = _red.ToString();
			if (slider_ScoreRed != null)
				slider_ScoreRed.value = this.GetSliderGapAmount((float)_blue / (float)gameModeTable.MAX_POINT);
			if (slider_ScoreBlue != null)
				slider_ScoreBlue.value = this.GetSliderGapAmount((float)_red / (float)gameModeTable.MAX_POINT);

			isTied = beforeRedScore < _red;
		}

		// Pops the own-team label when it just scored, otherwise the enemy label; the 0–0 call
		// from Init takes the enemy branch.
		if (isTied)
        {
			tweenScore[0].ResetToBeginning();
			tweenScore[0].PlayForward();
		}
		else
        {
			tweenScore[1].ResetToBeginning();
			tweenScore[1].PlayForward();
		}
		
		// 블루 팀 쉴드 아이콘 표시 
		bool isSameScore = _blue == _red;
		// The own shield shows while ahead and the enemy shield while the enemy is ahead; on a tie
		// both are hidden.
		if(object_shield_blue != null)
			object_shield_blue.SetActive(isGood);
		if(object_shield_red != null)
			object_shield_red.SetActive(!isGood && !isSameScore);

		// The own slider flashes only on a fresh own-team point; otherwise the tween is stopped
		// and the cached colour is restored.
		if(tween_slider_blue != null)
		{
			if(isTied)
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

		// The enemy slider restarts its flash on every update while the enemy leads.
		if(tween_slider_red != null)
		{
			if(!isGood && !isSameScore)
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

		// 틱레이트 전의 점수를 기억해둡니다
		eIngameUiSoundEffect effect = (isTied ? eIngameUiSoundEffect.control_score_up_our : eIngameUiSoundEffect.control_score_up_enemy);
		PlayUISoundEffect(effect);
		// Stored only after every comparison above has used the previous values.
		beforeBlueScore = _blue;
		beforeRedScore = _red;

		string message = string.Empty;
		if (_red == _blue)
			message = "TIE";
		else if (isGood)
			message = "WINNING";
		else
			message = "LOSING";

		// Tweens restart only when the text changes and no top-left message timer is still
		// running.
		if(!message.Equals(String_Text_Message) && leftTopMessageSecond <= 0 && resetTween != null)
        {
			resetTween.ResetTweens();
        }

		String_Text_Message = message;

		// Fires once, when either real team is fewer than 10 points from MAX_POINT (e.g. MAX_POINT
		// 50 and blue at 41); blue is checked first.
		if (bCheckRemainScore)
        {
			if((gameModeTable.MAX_POINT - _blue) < 10)
            {
				XUIIngameBattleBoard.SetBattleBoard(myTeam == TypeDefine.TEAM.BLUE ? eIngameBattleBoard.Remain10Kill : eIngameBattleBoard.Remain10Kill);
				bCheckRemainScore = false;
			}
			else if ((gameModeTable.MAX_POINT - _red) < 10)
			{
				XUIIngameBattleBoard.SetBattleBoard(myTeam == TypeDefine.TEAM.RED ? eIngameBattleBoard.Remain10Kill : eIngameBattleBoard.Remain10Kill);
				bCheckRemainScore = false;
			}
		}
	}

	/// <summary>
	/// Maps a 0–1 score ratio so the bar never looks empty: with a gap of 0.1, 0 becomes 0.1, 0.5
	/// becomes 0.55 and 1 stays 1.
	/// </summary>
	private float GetSliderGapAmount (float _amount)
	{
		return _amount + (1f - _amount) * slider_gap_point;
	}

	/// <summary>
	/// Shows the panel and resets every marker to the empty colour. For each entry, it colours the
	/// next own-team sprite when the entry equals the viewer's team byte, and the next enemy sprite
	/// when it is another nonzero team. Null only clears, as Start_Extra uses it.
	/// </summary>
	public void UpdateExtraDeath(List<byte> deathTeams)
	{
		if (!object_Extra_Score.activeSelf)
			object_Extra_Score.SetActive(true);

		// Both arrays are indexed by the blue array's length.
		for (int i = 0; i < sprite_extra_death_Blue.Length; i++)
		{
			sprite_extra_death_Blue[i].color = extra_death_none;
			sprite_extra_death_Red[i].color = extra_death_none;
		}

		if (deathTeams == null)
			return;

		int red = 0;
		int blue = 0;
		for (int i = 0; i < deathTeams.Count; i++)
		{
			// With own team byte 1 and list [1,2,0,1], two own markers and one enemy marker light;
			// each counter stops at its array's length.
			if (blue < sprite_extra_death_Blue.Length && deathTeams[i] == (byte)BSM_NetClient.Instance.myTeam)
				sprite_extra_death_Blue[blue++].color = extra_death_blue;
			if (red < sprite_extra_death_Red.Length && deathTeams[i] != (byte)BSM_NetClient.Instance.myTeam && deathTeams[i] != 0)
				sprite_extra_death_Red[red++].color = extra_death_red;
		}
	}
}

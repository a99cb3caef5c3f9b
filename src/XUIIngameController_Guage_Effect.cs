/*
 * Drives a slider gauge and tints its parts for an overtime state, as seen from the local player's
 * team. SetGuage with a state first stores the fill value. It then maps BLUE or RED so that the
 * local team's side picks the BLUE colour entry and the other side the RED one, and writes a team
 * label. Finally it looks up a matching entry in ColorSettings to colour the sprites, the label
 * and the thumb textures.
 */
using System;
using UnityEngine;

public class XUIIngameController_Guage_Effect : XUIBase
{
	[Serializable]
	public class EffectColors
	{
		public TypeDefine.OCCUPYING_EXTRATIME_STATE effect;
		public Color foreGroundColor;
		public Color backGroundColor;
		public Color textColor;
		public Color spriteBackGroundColor;
		public Color thumbGlowColor;
		public Color thumLightColor;		
	}

	/// <summary>
	/// Searched in order by SetGuage; the first entry whose effect matches the converted state
	/// wins, so any later duplicate is ignored.
	/// </summary>
	public EffectColors[] ColorSettings;
	public UISlider slider;
	public UISprite foreGround;
	public UISprite backGround;
	public UILabel labelText;
	public UISprite sprite_BackGround;
	public UITexture thumb_glow;
	public UITexture thumb_light;

	public float GuageValue
	{
		get
		{
			// Reads 0 when no slider is assigned, so the AOS update loop can mirror it onto the
			// battle board without its own null check.
			return slider == null ? 0f : slider.value;
		}
	}

	public void SetGuage(float value)
	{
		slider.value = value;
	}

	public void SetGuage(TypeDefine.OCCUPYING_EXTRATIME_STATE effect, float value)
	{
		SetGuage(value);

        string LanguageSource = string.Empty;
		// States other than BLUE and RED keep their own value and leave the label text empty.
		TypeDefine.OCCUPYING_EXTRATIME_STATE convert = effect;
		switch (effect)
		{
			case TypeDefine.OCCUPYING_EXTRATIME_STATE.BLUE:
					// Seen from the local team: if the local team is blue, BLUE stays BLUE,
					// otherwise it becomes RED, so the local side's gauge always uses the BLUE
					// colour entry.
					convert = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.BLUE ? TypeDefine.OCCUPYING_EXTRATIME_STATE.BLUE : TypeDefine.OCCUPYING_EXTRATIME_STATE.RED;
					LanguageSource = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.BLUE ? "BLUE_TEAM" : "RED_TEAM";
				break;
			case TypeDefine.OCCUPYING_EXTRATIME_STATE.RED:
					convert = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED ? TypeDefine.OCCUPYING_EXTRATIME_STATE.BLUE : TypeDefine.OCCUPYING_EXTRATIME_STATE.RED;
					LanguageSource = BSM_NetClient.Instance.myTeam == TypeDefine.TEAM.RED ? "BLUE_TEAM" : "RED_TEAM";
				break;
		}

		if (labelText != null) labelText.text = LanguageSource;

		EffectColors set = null;
		for (int i = 0; i < ColorSettings.Length; i++)
		{
			if (convert == ColorSettings[i].effect)
			{
				set = ColorSettings[i];
				break;
			}
		}

		// With no matching entry, the slider value and label text set above stay, but every colour
		// is left as it was.
		if (set == null) return;

		foreGround.color = set.foreGroundColor;
		backGround.color = set.backGroundColor;
		if (labelText != null) labelText.color = set.textColor;
		if (sprite_BackGround != null) sprite_BackGround.color = set.spriteBackGroundColor;
		if (thumb_glow != null) thumb_glow.color = set.thumbGlowColor;
		if (thumb_light != null) thumb_light.color = set.thumLightColor;
	}
}

using System;
using UnityEngine;

/// <summary>
/// Graphic quality of this device and the screen resolution the game renders at. The options are
/// kept in PlayerPrefs by the option screens (0 means On for the On/Off options); a preset level
/// gives them all from its row of the preset table, the User level reads each one by itself.
/// </summary>
public static class XDevice
{
	// texture, postEffect, antiAliasing, anisotropicFiltering, fog, lightMap, radiusEffect,
	// resolution, framerate
	static readonly int[][] optionLevel =
	{
		new int[] { 0, 0, 2, 1, 0, 0, 0, 0, 0 },	// High
		new int[] { 1, 0, 0, 1, 0, 0, 0, 1, 1 },	// Mid
		new int[] { 2, 1, 0, 0, 1, 1, 1, 2, 1 },	// Low
	};
	static readonly string[] optionKey = { "texture", "postEffect", "antiAliasing", "anisotropicFiltering", "fog", "lightMap", "radiusEffect", "resolution", "framerate" };
	static readonly int[] resolutionHeight = { 720, 540, 360 };

	public static eDeviceLevel deviceLevel = eDeviceLevel.High;

	/// <summary>
	/// Screen height of the device before the game lowers its resolution, and the height it renders
	/// at now; web views are placed in the first, the UI camera works in the second.
	/// </summary>
	public static int BaseScreenHeight;
	public static int BaseScreenWidth;
	public static float maximumFullscreenResolutionHeight;

	public static int[] GetOptionLevel(eDeviceLevel level)
	{
		return (int[])optionLevel[Math.Min((int)level, optionLevel.Length - 1)].Clone();
	}

	/// <summary>
	/// The options in force: the stored ones for the User level, else the preset of the device level.
	/// </summary>
	static int[] GetOptions()
	{
		if (PlayerPrefs.GetInt("quality", (int)deviceLevel) != (int)eDeviceLevel.User)
			return GetOptionLevel(deviceLevel);

		int[] options = new int[optionKey.Length];
		for (int i = 0; i < optionKey.Length; i++)
			options[i] = PlayerPrefs.GetInt(optionKey[i]);
		return options;
	}

	/// <summary>
	/// The level is the stored "texture" value; until one is stored, the device's row of the
	/// DEVICEQUALITY table decides, and an unknown device counts as High.
	/// </summary>
	static eDeviceLevel LoadDeviceLevel()
	{
		if (PlayerPrefs.HasKey("texture"))
			return (eDeviceLevel)PlayerPrefs.GetInt("texture");

		eDeviceLevel level = eDeviceLevel.High;
		GameDesignData.DEVICEQUALITY_Table table = XTableManager.TableDeviceQulity;
		GameDesignData.DEVICEQUALITY_Table.Row row = table == null ? null : table.Get(SystemInfo.deviceModel);
		if (row != null && Enum.TryParse(row.QUALITY, true, out level) == false)
			level = eDeviceLevel.High;
		return level;
	}

	public static void ShaderSetting()
	{
		deviceLevel = LoadDeviceLevel();
		int[] options = GetOptions();

		QualitySettings.SetQualityLevel((2 - Math.Min((int)deviceLevel, 2)) * 2);
		QualitySettings.masterTextureLimit = options[0];
		QualitySettings.antiAliasing = options[2];
		QualitySettings.anisotropicFiltering = (AnisotropicFiltering)options[3];
		RenderSettings.fog = options[4] == 0;
		XRange.radiusEffect = options[6] == 0;

		// Battery saving ("temp" 0) holds the game at 30 frames like the 30 frame option.
		bool batterySaving = PlayerPrefs.GetInt("temp") == 0;
		Application.targetFrameRate = (options[8] == 0 && !batterySaving) ? 60 : 30;
	}

	public static void ApplyGraphicOption()
	{
		ShaderSetting();
		SetupFullscreenResolution();
	}

	/// <summary>
	/// Renders at the height of the resolution option, never above the device's own height.
	/// </summary>
	public static void SetupFullscreenResolution()
	{
		int index = Mathf.Clamp(GetOptions()[7], 0, resolutionHeight.Length - 1);
		SetResolution(resolutionHeight[index]);
	}

	/// <summary>
	/// Outside a match the game renders at the highest height of the resolution option.
	/// </summary>
	public static void OutGameScreenResolution()
	{
		SetResolution(resolutionHeight[0]);
	}

	static void SetResolution(int height)
	{
		if (BaseScreenHeight <= 0)
		{
			BaseScreenWidth = Screen.width;
			BaseScreenHeight = Screen.height;
		}
		if (BaseScreenHeight <= 0)
			return;

		height = Mathf.Min(height, BaseScreenHeight);
		maximumFullscreenResolutionHeight = height;
		Screen.SetResolution(BaseScreenWidth * height / BaseScreenHeight, height, true);
	}
}

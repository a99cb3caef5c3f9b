/*
 * Holds the inspector-assigned widgets for the graphics options tab: a popup list and a caption
 * label for each setting, the quality preset buttons, and the outline slider with its value label.
 * XUIIngameMoveEdit reads and writes these popups and copies their values into the labels.
 */
using System;
using UnityEngine;

[Serializable]
public class XUIIngameGraphic
{
    /// <summary>
    /// Quality buttons. SaveGraphic stores the index of the first active button as the quality
    /// level.
    /// </summary>
    public GameObject[] objQualitySelect;
    public UIPopupList texture;
    public UILabel txtTexture;
    public UIPopupList postEffect;
    public UILabel txtPostEffect;
    public UIPopupList antiAliasing;
    public UILabel txtAntiAliasing;
    public UIPopupList anisotropicFiltering;
    public UILabel txtAnisotropicFiltering;
    public UIPopupList fog;
    public UILabel txtFog;
    public UIPopupList lightMap;
    public UILabel txtLightMap;
    public UIPopupList radiusEffect;
    public UILabel txtRadiusEffect;
    public UIPopupList resolution;
    public UILabel txtResolution;
    public UIPopupList sound;
    public UILabel txtSound;

    public UIPopupList framerate;
    public UILabel txtFramerate;

    public UIPopupList temp;
    public UILabel txtTemp;

    public UILabel txtIosOutLineValue;
    public UISlider txtIosOutLineSlider;
}

/*
 * Logo screen that starts the update flow as soon as it begins. Outside callers drive its patch
 * popup with StartPatch, then SetLoadingValue or SetDLText for the progress slider and status
 * label, then HidePatch.
 */
using UnityEngine;
using System.Collections;

public class XUILogo : XUIBase
{
    public UITweener panelLogo;

    public GameObject patchPopup;
    public UISlider gaugePatch;
    public UILabel patchText;

    void Start()
    {
        StartCoroutine(OnFinishLogo());
    }

    void Update()
    {
    }

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        if (visible)
        {

        }
    }

    IEnumerator OnFinishLogo()
    {
        XUpdateManager.Instance.OnStartUpdate();
        yield return null;
    }

    public void StartPatch()
    {
        patchPopup.SetActive(true);
        SetLoadingValue(0f);
    }

    public void SetLoadingValue(float value, string text = null)
    {
        gaugePatch.value = value;
        SetPatchText(text);
    }

    public void SetDLText(int current, int max)
    {
        // The percentage uses integer math. For example, current 3 and max 8 give 300 / 8 = 37,
        // shown as "3 / 8 (37%)".
        SetPatchText(string.Format("{0} / {1} ({2}%)", current, max, current * 100 / max));
    }

    public void SetPatchText(string text)
    {
        // A null text keeps the previous label, so SetLoadingValue can move the bar without
        // changing the text.
        if (text == null) return;
        patchText.text = text;
    }

    public void HidePatch()
    {
        patchPopup.SetActive(false);
    }
}

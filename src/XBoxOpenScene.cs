/*
 * Drives a box-opening presentation that a dedicated camera renders into a texture for the UI to
 * display. XBoxOpenObject and XBoxEffectObject pair inspector-assigned objects with a box type and
 * an effect type. StartOpen looks up the current box's reward row, shows only the matching box
 * model and effect, and then calls SetActiveChild(true), which raises quality and shadows and
 * starts the camera animation. SetActiveChild(false), also reached when SetTexture gets null,
 * restores the saved shadow settings and hides every child.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class XBoxOpenObject
{
    public eBoxTypeCode boxType;
    public GameObject objBox;
    public eBoxEffectType boxEffectType;
}
[System.Serializable]
public class XBoxEffectObject
{
    public eBoxEffectType effectType;
    public GameObject objEffect;
}

public class XBoxOpenScene : MonoBehaviour
{
    private static XBoxOpenScene instance;
    public static XBoxOpenScene Instance
    {
        get { return instance; }
    }
    public Camera boxCamera;
    public List<XBoxEffectObject> openStartEffect;
    public GameObject openEffect;
    public List<XBoxOpenObject> BoxObjectList;
    public List<XBoxEffectObject> EffectObjectList;

    private ShadowQuality shadows;
    private float shadowDist;

	// Use this for initialization
	void Awake ()
    {
        // Without XMain the component stays inert: instance is not assigned here and no setup
        // runs.
        if (XMain.Instance == null) { return; }

        instance = this;

        if (boxCamera.targetTexture == null)
        {
            // A render target is created only when none was assigned: 1600×720 with a 16-bit depth
            // buffer in ARGB32.
            boxCamera.targetTexture = new RenderTexture(1600, 720, 16, RenderTextureFormat.ARGB32);
        }
        // The camera's AudioListener is turned off when present, and its Animator stays disabled
        // until SetActiveChild(true) enables it.
        AudioListener audioListener = boxCamera.GetComponent<AudioListener>();
        if(audioListener != null)
        {
            audioListener.enabled = false;
        }
        
        Animator animator = boxCamera.GetComponent<Animator>();
        animator.enabled = false;
        
        // Shadow settings are saved here so that hiding before any open restores the values in
        // effect at load.
        shadows = QualitySettings.shadows;
        shadowDist = QualitySettings.shadowDistance;

        SetActiveChild(false);
        openEffect.SetActive(false);
	}
	public void SetTexture(UITexture texture)
    {
        if (texture == null)
        {
            SetActiveChild(false);
            return;
        }

        texture.mainTexture = boxCamera.targetTexture;
    }

    public void StartOpen()
    {
        GameDesignData.REWARD_Table.Row reward = XTableManager.TableReward.Get(XUIBoxOpen.boxInfo.m_code, XUIBoxOpen.boxInfo.m_grade);
        eBoxTypeCode boxType = (eBoxTypeCode)reward.OPEN_SCENE_BOX;
        eBoxEffectType effectType = eBoxEffectType.NONE;
        // Each box object whose type differs is hidden and the matching one shown. If several
        // match, the last one decides the effect type; if none match, the effect type stays NONE.
        for (int i = 0; i < BoxObjectList.Count; ++i)
        {
            BoxObjectList[i].objBox.SetActive(BoxObjectList[i].boxType == boxType);
            if (BoxObjectList[i].boxType == boxType)
            {
                effectType = BoxObjectList[i].boxEffectType;
            }
        }

        GameObject activeEffect = null;
        // All non-null effects are switched off first and only the last one whose type matches is
        // turned back on, so at most one effect from this list stays active.
        for (int i = 0; i < EffectObjectList.Count; ++i)
        {
            if (EffectObjectList[i].objEffect == null) continue;

            EffectObjectList[i].objEffect.SetActive(false);
            if (EffectObjectList[i].effectType == effectType)
            {
                activeEffect = EffectObjectList[i].objEffect;
            }
        }
        if (activeEffect != null)
        {
            activeEffect.SetActive(true);
        }

        SetActiveChild(true);
    }

    public void SetActiveChild(bool bActive)
    {
        if (bActive)
        {
            QualitySettings.SetQualityLevel(5);

            shadows = QualitySettings.shadows;
            QualitySettings.shadows = ShadowQuality.All;
            shadowDist = QualitySettings.shadowDistance;
            QualitySettings.shadowDistance = 7;

            GameDesignData.REWARD_Table.Row reward = XTableManager.TableReward.Get(XUIBoxOpen.boxInfo.m_code, XUIBoxOpen.boxInfo.m_grade);
            eBoxTypeCode boxType = (eBoxTypeCode)reward.OPEN_SCENE_BOX;
            eBoxEffectType effectType = eBoxEffectType.NONE;
            for (int i = 0; i < BoxObjectList.Count; ++i)
            {
                BoxObjectList[i].objBox.SetActive(BoxObjectList[i].boxType == boxType);
                if (BoxObjectList[i].boxType == boxType)
                {
                    effectType = BoxObjectList[i].boxEffectType;
                }
            }

            GameObject activeEffect = null;
            for (int i = 0; i < openStartEffect.Count; ++i)
            {
                if (openStartEffect[i].objEffect == null) continue;

                openStartEffect[i].objEffect.SetActive(false);
                if (openStartEffect[i].effectType == effectType)
                {
                    activeEffect = openStartEffect[i].objEffect;
                }
            }
            if (activeEffect != null)
            {
                activeEffect.SetActive(true);
            }

            Animator animator = boxCamera.GetComponent<Animator>();
            animator.enabled = true;
        }
        else
        {
            XDevice.ShaderSetting();
            QualitySettings.shadows = shadows;
            QualitySettings.shadowDistance = shadowDist;
        }

        // Runs for both states, switching every direct child of this object on or off to match
        // bActive.
        for (int i = 0; i < transform.childCount; ++i)
        {
            this.transform.GetChild(i).gameObject.SetActive(bActive);
        }
    }
}

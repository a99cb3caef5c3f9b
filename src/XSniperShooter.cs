/*
 * Sniper variant: adds a zoom-dependent term to spread, sets up zoom parameters and the scope HUD
 * for the local hero, and forces a reload right after the last round. Each frame the base Update
 * runs first, then UpdateZoomShotZone recomputes the extra spread that the inaccuracy override
 * adds to every base spread calculation.
 */
using UnityEngine;
using System.Collections;

public class XSniperShooter : XShooter {
    

    /// <summary>
    /// Instantiated once into the sniper HUD; when null no HUD is created.
    /// </summary>
    public GameObject zoomHudPrefab;

    /// <summary>
    /// Seconds spent zoomed, scaled by ZoomSpeedUp, and zero whenever not zoomed.
    /// </summary>
    private float nowZoomTime = 0f;
    public float ZoomTime
    {
        get { return nowZoomTime; }
    }

    public AnimationCurve fovInCurve = AnimationCurve.Linear(0, 1, 1, 0);
    public AnimationCurve fovOutCurve = AnimationCurve.Linear(0, 1, 1, 0);
    /// <summary>
    /// Maps zoom progress 0 to 1 onto the fraction of the unzoomed extra spread kept; the default
    /// goes from 1 down to 0.
    /// </summary>
    public AnimationCurve rangeCurve = AnimationCurve.Linear(0, 1, 1, 0);

    public float NonZoomShotZoneAddValue = 10f;
    public float zoomHudReadyDelay = 0.1f;
    public float zoomOutDelay = 0.03f;

    private float nowZoomAddValue = 1f;
    /// <summary>
    /// AddRebound reads this sum, so the value it clamps and stores includes the zoom term.
    /// </summary>
    protected override float inaccuracy
    {
        get
        {
            return base._inaccuracy + nowZoomAddValue;
        }
        set
        {
            base._inaccuracy = value;
        }
    }

    public override eShooterType m_ShooterType
    {
        get { return eShooterType.Sniper; }
    }

    protected override void ResetObject()
    {

        base.ResetObject();

        if (weapon == null || weapon.parentEntity == null )
            return;

        if (weapon.parentEntity.myHero)
             InitSniperValue();
        
    }

	/// <summary>
	/// The HUD coroutine runs on the entity manager, so it does not depend on this object being
	/// active.
	/// </summary>
	public void InitSniperValue(){
        float dftfov = weapon.parentEntity.property.cam_1st.GetComponent<Camera>().fieldOfView;
        if (XEntityController.Instance != null )
            XEntityController.Instance.SetSniperZoom(m_value.normalFOV, m_value.zoomInFOV, m_value.zoomTime, m_value.zoomInMove,
                                                    fovInCurve, fovOutCurve, zoomHudReadyDelay, zoomOutDelay);

				
		XEntityManager.Instance.StartCoroutine(SetHUD());
	}

    public override void Update()
    {
        base.Update();
        UpdateZoomShotZone();
    }



    /// <summary>
    /// With zoomTime 0.5 and ZoomSpeedUp 1, after 0.25 s t is 0.5, and the default curve gives 0.5
    /// * 10 = 5 extra spread.
    /// </summary>
    public void UpdateZoomShotZone() {
        if (!weapon.parentEntity.IsZoom)
        {
			// 줌이 아닐 경우
            nowZoomAddValue = NonZoomShotZoneAddValue;
            nowZoomTime = 0;
            return;
        }

		// Mathf.Clamp01(value) 는 value값을 0 ~ 1사이로 변경
        nowZoomTime += Time.deltaTime * weapon.parentEntity.status.ZoomSpeedUp;
        float t = Mathf.Clamp01(nowZoomTime / m_value.zoomTime);

		// 줌 장탄률 증가값 적용
        nowZoomAddValue = rangeCurve.Evaluate(t) * NonZoomShotZoneAddValue;
    }



    /// <summary>
    /// Polls each frame until the in-game controller exists, then hands it a new HUD instance.
    /// </summary>
    private IEnumerator SetHUD() {
        if (zoomHudPrefab == null)
            yield break;

        while (true)
        {
            XUIIngameController uiIngame = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (uiIngame == null)
			{
                yield return null;
            }
            else
            {
                GameObject hudopj = (GameObject)Instantiate(zoomHudPrefab);
                uiIngame.SetSniperHUD(hudopj);
                break;
            }
        }
    }

    public override void SetFire()
    {
		
        // An empty magazine requests a reload and returns before the base class is called.
        if (m_nowBullet <= 0)
        {
            if (!weapon.parentEntity.property.firstStart)
            {
                if (m_value.bullet_Out < 0 || 0 < m_outBullet)
                {
                    SetReload();
                }
            }
            return;
        }

        base.SetFire();
        // After the last round, the local hero reloads 0.1 s later by method name through Invoke;
        // others reload at once.
        if (m_nowBullet <= 0)
        {
            if(weapon.parentEntity.myHero)
            {
                Invoke("ForceReload", 0.1f);
            }
            else {
                ForceReload();
            }
        }
    }

    /// <summary>
    /// Clears the owner's animator states first, then requests the reload.
    /// </summary>
    void ForceReload()
    {
        weapon.parentEntity.property.ResetAllAnimator();
        SetReload();
    }
}

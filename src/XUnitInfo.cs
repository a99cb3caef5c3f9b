/*
 * Drives a HUD widget that follows one game entity, with name, level, HP and overheal gauges, a
 * revive countdown and an off-screen edge indicator. Assigning target resets the widget; each
 * LateUpdate then places it by the ally or enemy path and refreshes the gauges and the death
 * timer. Allies are projected into UI camera space. Enemies are placed in world space at the
 * entity, scaled by distance and turned toward the main camera. Visible toggles child,
 * VisibleChild toggles childHide, and VisibleIndicator toggles indicatorParent.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class XUnitInfo : MonoBehaviour
{
    [HideInInspector] public ushort entityIndex;
    public float hideTime;
    public GameObject child;
    public GameObject childHide;
    public UISprite iconClass;
    public UILabel userName;
    public UISlider gauge;
    public UISprite gaugeLine;
    public GameObject gaugeHP;
    public GameObject[] gaugeOverHeal;
    public GameObject objDeath;
    public UISprite gaugeRevive;
    public GameObject iconBuff;
    public GameObject iconDebuff;
    public UILabel labelLevel;

    /// <summary>
    /// Assigning null only stores the value. Otherwise, enemies start with details hidden, the
    /// gauges refresh, XNexus targets get height 2, the unit icon is requested through
    /// XUpdateManager, and the class, buff and debuff icons start hidden.
    /// </summary>
    public XRootEntity target
    {
        set
        {
            this._target = value;
            if (_target == null)
                return;

            if (_target.IsEnemy)
                VisibleChild(false);

            entityIndex = _target.index;
            UpdateInfo();

            if (_target is XNexus)
                height = 2f;

            if(iconUnit != null)
            {
                var icon = XTableManager.TableResource.Get(_target.table.ICON);
                if(icon != null)
                {
                    load_t param = new load_t(gameObject, XUpdateManager.SetTexture, icon);
                    param.Put("texture", iconUnit);
                    XUpdateManager.Open(param);
                }
            }
            if(labelLevel != null)
                labelLevel.text = _target.table.LEVEL.ToLevelString();

            if (iconClass != null)
                iconClass.gameObject.SetActive(false);

            if (iconBuff != null)
                iconBuff.gameObject.SetActive(false);
            if (iconDebuff != null)
                iconDebuff.gameObject.SetActive(false);
        }
        get { return _target; }
    }

    [Header("HUD")]
    public float height = 2;
    public float scaleEnemy = 1f;
    public float radius = 200f;
    public float whRate = 1.5f;
    public float minDist = 20f;
    public float maxDist = 50f;
    public float minScale = 1f;
    public float maxScale = 0.5f;

    [Header("Indicator")]
    public UITexture iconUnit;
    public GameObject iconArrow;
    public UISlider indicatorGauge;

    private float applyRate;
    public GameObject indicatorParent;

    private float gapDist;
    private float gapScale;

    private XRootEntity _target;

    private float deathDelay;
    private float gaugeRate = 1f;

    private Vector3 uiPos;

    void Start()
    {

    }

    void OnEnable()
    {
        // Scales whRate for screens whose height/width differs from 1080/1920. At 2400x1080, rate
        // is 0.45 and normalRate is 0.5625, so applyRate = 1.5 * 1.25 = 1.875.
        float rate = (float)Screen.height / (float)Screen.width;
        float normalRate = (1080.0f / 1920.0f);

        applyRate = whRate * (normalRate / rate);

        // Spans used by UpdateIndicator's distance-to-scale mapping. They are computed only on
        // enable, so changes to the fields take effect after re-enabling.
        gapDist = maxDist - minDist;
        gapScale = minScale - maxScale;
    }

    void LateUpdate()
    {
        if (target == null || target == XObserver.observerTarget)
        {
            Visible(false);
            return;
        }

        if (!target.IsEnemy)
            UpdateAllyPosition();
        else
            UpdateEnemyPosition();

        UpdateInfo();
        UpdateDeath();
    }

    void UpdateAllyPosition()
    {
        if (Camera.main == null || target == null || !target.gameObject.activeSelf)
        {
            VisibleIndicator(false);
            Visible(false);
            return;
        }

        float dist = Vector3.Magnitude(Camera.main.transform.position - target.transform.position);

        if (target.entityType == TypeDefine.OBJECT_TYPE.STRUCTURE)
        {
            XNexus n = target as XNexus;

            if (n != null && n.shieldObject.activeSelf)
            {
                Visible(false);
                VisibleIndicator(false);
                return;
            }
        }

        // true means the edge indicator handled placement and the normal HUD stays hidden; false
        // means the entity is on screen, so the HUD is projected above it.
        bool bShow = UpdateIndicator(dist);

        if (bShow == true)
        {
            Visible(false);
        }
        else
        {
            uiPos = target.transform.position;
            uiPos.y += height;

            // The point goes from the main camera's viewport into the UI camera's world space,
            // which puts the NGUI widget over the entity; zeroing z keeps it on the UI plane.
            uiPos = XUIManager.Instance.uiCamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(uiPos));
            uiPos.z = 0f;

            transform.position = uiPos;

            Visible(true);
            VisibleChild(!target.IsDead);
        }
    }

    void UpdateEnemyPosition()
    {
        VisibleIndicator(false);

        // Also hidden while the locally controlled entity has the flashbang status.
        if (Camera.main == null || target == null || !target.gameObject.activeSelf || (XEntityController.Entity != null && XEntityController.Entity.status.flashbang))
        {
            VisibleIndicator(false);
            Visible(false);
            return;
        }

        float dist = Vector3.Magnitude(Camera.main.transform.position - target.transform.position);

        if (target.entityType == TypeDefine.OBJECT_TYPE.STRUCTURE)
        {
            XNexus n = target as XNexus;

            if (n != null && !n.shieldObject.activeSelf)
            {
                bool bShow = UpdateIndicator(dist);

                if (bShow == true)
                {
                    Visible(true);
                    return;
                }
            }
        }

        VisibleIndicator(false);

        if (dist > 80f)
        {
            Visible(false);
            return;
        }

        Visible(true);

        uiPos = target.transform.position;
        uiPos.y += height;
        transform.position = uiPos;

        // Scale grows linearly with distance, which keeps the widget at roughly one screen size.
        // The negative x flips it horizontally to offset LookAt pointing its +z at the camera.
        transform.localScale = new Vector3(-scaleEnemy, scaleEnemy, 1f) * dist;
        transform.LookAt(Camera.main.transform);
    }

    bool UpdateIndicator(float dist)
    {
        // Maps minDist to minScale and maxDist to maxScale, clamped. With the defaults, dist 35
        // gives 0.5 + 0.5 * (1 - 15/30) = 0.75.
        float scale = Mathf.Clamp(maxScale + gapScale * (1f - Mathf.Max(0, dist - minDist) / gapDist), maxScale, minScale);
        transform.localScale = new Vector3(scale, scale, 1f);
        transform.rotation = Quaternion.identity;

        /*
         * 타겟 위치 구함
         * 카메라, 타겟이 같은 방향 체크
         *  yes : 화면 안에 등장
         *  no : 화면 밖에 등장
         * 화면 위치 구함
         * 회전각 구함
         * 조준점 구함
         * 인디케이터 이동
         */

        uiPos = target.transform.position;
        uiPos.y += height * 0.5f;

        uiPos = XUIManager.Instance.uiCamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(uiPos));
        uiPos = XUIManager.Instance.effectParent.transform.InverseTransformPoint(uiPos);
        var pos = uiPos;

        // A point behind the camera projects mirrored, so it is negated to make the arrow point
        // toward the target's true side.
        if (pos.z < 0f)
            uiPos = uiPos * -1;

        uiPos.z = 0f;

        Vector3 outV = Vector3.Cross(uiPos, Vector3.back);
        // Angle from screen-up to the target direction. outV.y equals uiPos.x, so the angle turns
        // negative for targets left of centre; sin then gives the horizontal placement and cos the
        // vertical.
        float mag = Vector3.Angle(Vector3.up, uiPos) * Mathf.Deg2Rad;

        if (outV.y < 0f)
            mag = mag * -1;

        float sin = Mathf.Sin(mag);
        float cos = Mathf.Cos(mag);

        // The ring widens toward the sides. At 90°, with applyRate 1.875 and radius 200, the
        // indicator sits 575 units out, while y is clamped to ±radius.
        float curRad = radius * (1f + Mathf.Abs(sin * applyRate));

        uiPos = new Vector3(sin, cos, 0) * curRad;
        uiPos.y = Mathf.Clamp(uiPos.y, -radius, radius); // WIDE 체크!!!

        if (pos.z >= 0f)
        {
            pos.z = 0;

            // A target in front of the camera that lies inside the ring is on screen and needs no
            // edge arrow. Unshielded enemy XNexus structures are the exception: they get an
            // arrowless indicator at their own screen point.
            if (Vector3.SqrMagnitude(uiPos) > Vector3.SqrMagnitude(pos))
            {
                if (target.entityType == TypeDefine.OBJECT_TYPE.STRUCTURE && target.IsEnemy)
                {
                    XNexus n = target as XNexus;

                    if (n != null && !n.shieldObject.activeSelf)
                    {
                        VisibleIndicator(true);
                        iconArrow.SetActive(false);

                        transform.localPosition = pos;
                        child.transform.localPosition = new Vector3(0, 40f, 0);

                        return true;
                    }
                }

                VisibleIndicator(false);
                return false;
            }
        }

        VisibleIndicator(true);
        iconArrow.SetActive(true);
        transform.localPosition = uiPos;
        iconArrow.transform.rotation = Quaternion.FromToRotation(Vector3.up, uiPos);

        return true;
    }

    void UpdateInfo()
    {
        if (target == null)
            return;

        if (childHide.activeSelf)
        {
            if (userName != null)
                userName.text = target.dispNickName;

            if (target.status.ExtHP > 0f)
            {
                // Shrinks the HP bar to MAXHP's share of MAXHP + ExtHP, with a floor of half.
                // MAXHP 100 with ExtHP 50 gives 0.667; with ExtHP 300 it gives 0.25, raised to
                // 0.5.
                gaugeRate = target.status.MAXHP / (target.status.ExtHP + target.status.MAXHP);

                if (gaugeRate < 0.5f)
                    gaugeRate = 0.5f;
            }
            else
                gaugeRate = 1f;

            if (gauge != null)
                gauge.value = target.status.nowHPRate;

            if (gaugeHP != null)
                gaugeHP.transform.localScale = new Vector3(gaugeRate, 1f, 1f);

            if (indicatorGauge != null)
                indicatorGauge.value = target.status.nowHPRate * gaugeRate;

            for (int i = 0; i < gaugeOverHeal.Length; i++)
            {
                gaugeOverHeal[i].SetActive((target.status.ExtHP > 0));

                if (i == 0)
                    gaugeOverHeal[i].transform.localScale = new Vector3(gaugeRate, 1f, 1f);
            }
        }
    }

    void UpdateDeath()
    {
        if (objDeath == null)
            return;

        if (target == null || !target.IsDead)
        {
            deathDelay = -1f;
            objDeath.SetActive(false);
            return;
        }

        // -1 is set on every frame the target is alive and marks the countdown as not started; the
        // next dead frame restarts it from MAX_DEATH_COUNT.
        if (deathDelay == -1f)
            deathDelay = XUIIngameController.MAX_DEATH_COUNT;

        deathDelay -= Time.deltaTime;

        objDeath.SetActive(true);
        gaugeRevive.fillAmount = deathDelay / XUIIngameController.MAX_DEATH_COUNT;
    }

    public void ShowInfo()
    {
        VisibleChild(true);

        if (hideTime > 0f)
        {
            CancelInvoke();
            // Each call restarts the hide timer, so repeated calls extend the display. With
            // hideTime of 0 or less, the details stay shown.
            Invoke("HideChild", hideTime);
        }
    }

    void HideChild()
    {
        CancelInvoke();
        VisibleChild(false);
    }

    void VisibleChild(bool bShow)
    {
        childHide.SetActive(bShow);
    }

    void VisibleIndicator(bool bShow)
    {
        if (indicatorParent != null)
            indicatorParent.SetActive(bShow);
    }

    public void Visible(bool bShow)
    {
        child.SetActive(bShow);
    }
}

/*
 * Places an indicator for a target object on the UI: it sits at the target's screen point when
 * that point lies inside a ring around the centre, and otherwise sits on the ring with an arrow
 * pointing toward the target. SetParam stores the target, its lifetime and its squared visible
 * range, then calls UpdateObject, which Update repeats each frame. UpdateObject projects the
 * target from the main camera into the UI camera and the effectParent's local space. It hides the
 * whole object when the target, player entity or camera is gone, or when a non-Icon indicator's
 * time runs out. UpdateHP drives the HP gauge, but only for SpawnObject indicators.
 */
using UnityEngine;

public class XThrowIndicator : MonoBehaviour
{
	public Color[] colorGauge = new Color[2] { Color.blue, Color.red };

	public float radius = 150f;

	public float whRate = 1.4f;

	public float visibleRangeRate = 2f;

	private GameObject _target;

	public GameObject iconArrow;

	public UISprite imgTimer;

	public UISprite imgGaugeHP;

	public UILabel txtLevel;

	private float totalTime;

	private float hideTime;

	private float applyRate;

	private float sqrVisibleRange;

	private GameObject child;

	private eIndicatorType indicatorType;

	public GameObject Target
	{
		get
		{
			return _target;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		UpdateObject();
	}

	private void OnEnable()
	{
		// aspect is height over width, and 0.5625 is 9/16. At 1920x1080 the aspect is 0.5625, so
		// applyRate equals whRate (1.4). At 4:3 the aspect is 0.75, so applyRate is 1.4 × 0.75 =
		// 1.05, and the ring widens less on squarer screens.
		float aspect = (float)Screen.height / (float)Screen.width;
		float baseAspect = 0.5625f;
		applyRate = whRate * (baseAspect / aspect);
		// The first child holds the visuals that are toggled by distance. It is fetched here, so
		// SetParam's SetActive(true) has to activate the object before child is used.
		child = base.transform.GetChild(0).gameObject;
	}

	public void SetParam(GameObject obj, float totTime, float radius, eIndicatorType type, short level, bool isEnemy)
	{
		if (!(obj == null))
		{
			_target = obj;
			indicatorType = type;
			// hideTime counts down each frame; totalTime is kept so the timer fill can be computed
			// as hideTime / totalTime.
			hideTime = (totalTime = totTime);
			// The radius parameter shadows the ring-radius field. The range is squared so it can
			// be compared with SqrMagnitude: radius 5 and rate 2 give 10, stored as 100. A radius
			// of 0 or less uses the rate alone, giving 4.
			if (radius > 0f)
			{
				sqrVisibleRange = radius * visibleRangeRate;
			}
			else
			{
				sqrVisibleRange = visibleRangeRate;
			}
			sqrVisibleRange *= sqrVisibleRange;
			base.gameObject.SetActive(true);
			child.SetActive(true);
			// Positions the indicator at once so the first frame is already correct. This can also
			// deactivate the object if the target, player entity or camera is missing.
			UpdateObject();
			switch (indicatorType)
			{
			case eIndicatorType.Icon:
				if (iconArrow != null)
				{
					iconArrow.SetActive(false);
				}
				if (imgTimer != null)
				{
					imgTimer.fillAmount = 0f;
				}
				if (imgGaugeHP != null)
				{
					imgGaugeHP.fillAmount = 0f;
				}
				break;
			case eIndicatorType.ThrowObject:
				if (iconArrow != null)
				{
					iconArrow.SetActive(true);
				}
				if (imgGaugeHP != null)
				{
					imgGaugeHP.fillAmount = 0f;
				}
				break;
			case eIndicatorType.SpawnObject:
				if (iconArrow != null)
				{
					iconArrow.SetActive(true);
				}
				if (imgGaugeHP != null)
				{
					imgGaugeHP.fillAmount = 1f;
				}
				break;
			}
			if (imgTimer != null)
			{
				// Index 1 of colorGauge is used for enemies and index 0 otherwise, so the array
				// needs at least two entries.
				imgTimer.color = colorGauge[isEnemy ? 1 : 0];
			}
			if (txtLevel != null)
			{
				// A level of 0 shows no text.
				txtLevel.text = ((level != 0) ? ("Lv. " + level) : string.Empty);
			}
		}
	}

	private void UpdateObject()
	{
		if (_target == null || !_target.activeSelf || XEntityController.Entity == null || Camera.main == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		if (indicatorType != eIndicatorType.Icon)
		{
			// Icon indicators never time out; every other type hides once hideTime drops below
			// zero.
			hideTime -= Time.deltaTime;
			if (hideTime < 0f)
			{
				base.gameObject.SetActive(false);
				return;
			}
			if (imgTimer != null)
			{
				imgTimer.fillAmount = hideTime / totalTime;
			}
		}
		child.SetActive(Vector3.SqrMagnitude(_target.transform.position - XEntityController.Entity.transform.position) < sqrVisibleRange);
		// World position goes to main-camera viewport, then to a UI-camera world point, then into
		// effectParent local space. The z value keeps the depth, and it is negative when the
		// target is behind the camera.
		Vector3 vector = XUIManager.Instance.uiCamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(_target.transform.position));
		vector = XUIManager.Instance.effectParent.transform.InverseTransformPoint(vector);
		Vector3 vector2 = vector;
		// Behind the camera the projection comes out mirrored, so the direction is flipped.
		// vector2 keeps the unflipped point for the in-front test below.
		if (vector2.z < 0f)
		{
			vector *= -1f;
		}
		vector.z = 0f;
		// With z set to 0, the cross product with back has y equal to vector.x. The angle is
		// therefore negative when the target is to the left, and sin carries the sign of the
		// horizontal direction.
		Vector3 vector3 = Vector3.Cross(vector, Vector3.back);
		float angle = Vector3.Angle(Vector3.up, vector) * Mathf.Deg2Rad;
		if (vector3.y < 0f)
		{
			angle *= -1f;
		}
		float sin = Mathf.Sin(angle);
		float cos = Mathf.Cos(angle);
		// The ring stretches horizontally. With sin = ±1 and applyRate 1.4, the radius is 150 ×
		// 2.4 = 360, while y is clamped to ±150.
		float scaledRadius = radius * (1f + Mathf.Abs(sin * applyRate));
		vector = new Vector3(sin, cos, 0f) * scaledRadius;
		vector.y = Mathf.Clamp(vector.y, 0f - radius, radius);
		// A target in front whose point lies nearer the centre than the ring point is drawn at its
		// own position, and the arrow is hidden.
		if (vector2.z >= 0f)
		{
			vector2.z = 0f;
			if (Vector3.SqrMagnitude(vector) > Vector3.SqrMagnitude(vector2))
			{
				base.transform.localPosition = vector2;
				if (iconArrow != null)
				{
					iconArrow.SetActive(false);
				}
				return;
			}
		}
		base.transform.localPosition = vector;
		if (iconArrow != null)
		{
			iconArrow.SetActive(true);
			// The arrow is rotated from up toward the ring position, so it points outward at the
			// target.
			iconArrow.transform.rotation = Quaternion.FromToRotation(Vector3.up, vector);
		}
	}

	public void UpdateHP(float hpRate)
	{
		if (indicatorType == eIndicatorType.SpawnObject && !(imgGaugeHP == null))
		{
			imgGaugeHP.fillAmount = hpRate;
		}
	}
}

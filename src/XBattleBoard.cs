/*
 * Keeps a board tied to a target each LateUpdate: if the target projects inside a boundary around
 * the effect parent's origin, the board sits over the target and the arrow hides; otherwise the
 * board is pinned to that boundary and the arrow points at the target. Distance from the player
 * entity sets alpha and scale, using spans cached in Start and a sideways stretch set in OnEnable.
 */
using UnityEngine;

public class XBattleBoard : MonoBehaviour
{
	public UISprite[] imgBoard;
	public UILabel		label_State;

	public GameObject	iconArrow;
	private float		applyRate;

    public UISprite gaugeTimer;


	public GameObject Target
	{
		get;
		set;
	}

	
	private UIPanel panel;

	// 능력치 조절은 public으로
	public float height = 2f;
	public float radius = 200f;
	public float whRate = 1.5f;
	public bool useDistAlpha = true;
	public float minDist = 20f;
	public float maxDist = 50f;
	public float minScale = 1f;
	public float maxScale = 0.5f;
	private float gapDist;
	private float gapScale;

    private void Start()
    {
        panel = gameObject.GetComponent<UIPanel>();
        gapDist = maxDist - minDist;
        gapScale = minScale - maxScale;
    }

    private void OnEnable()
    {
        float ratio_w_d_h = ((float)Screen.height / (float)Screen.width);
        float standard_w_d_h = 0.5625f;

        // On a 1920x1080 screen the ratio is 0.5625, so applyRate equals whRate (1.5); on a 4:3
        // screen it drops to 1.5 × 0.75 = 1.125.
        applyRate = whRate * (standard_w_d_h / ratio_w_d_h);        

        if (gaugeTimer != null)
        {
            if (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.AOS)
            {
                XUIIngameController_Mode_AOS.uiAOSBattleBoard = this;
                gaugeTimer.gameObject.SetActive(true);
            }
            else
            {
                gaugeTimer.gameObject.SetActive(false);
            }
        }
    }

    void LateUpdate()
	{
		UpdatePosition();
	}

	private void UpdatePosition()
	{
		if (Camera.main == null || XUIManager.Instance.uiCamera == null || BSM_NetClient.Instance.IsCanActState == false
			|| XEntityController.Entity == null || Target == null)
		{
			transform.localPosition = new Vector3(-1000, -1000, 0);
			return;
		}

		// 거리에 따라 투명도, 크기 조절
		float dist = Mathf.Max(0, Vector3.Magnitude(XEntityController.Entity.transform.position - Target.transform.position) - minDist);
		if (useDistAlpha == true && panel != null)
		{
			float rate = dist / gapDist;
			panel.alpha = rate;
		}

		// With the defaults, dist 0 (within 20 units) gives scale 1 and dist 30 (50 units away)
		// gives 0.5; the clamp holds farther targets at 0.5.
		float scale = Mathf.Clamp(maxScale + gapScale * (1f - dist / gapDist), maxScale, minScale);
		gameObject.transform.localScale = new Vector3(scale, scale, 1);

		// 좌표 보정
		Vector3 position = Target.transform.position;
		position.y += height;
		position = XUIManager.Instance.uiCamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(position));
		position = XUIManager.Instance.effectParent.transform.InverseTransformPoint(position);
		Vector3 dir = position;

		// XY축 회전 처리
		if (dir.z < 0)
			position *= -1f;

		position.z = 0f;

		Vector3 cross = Vector3.Cross(position, Vector3.back);
		float angle = Vector3.Angle(Vector3.up, position) * Mathf.Deg2Rad;

		// cross.y equals position.x here, so points left of centre get a negative angle and
		// sin(angle) keeps the sign of x when the point is rebuilt.
		if (cross.y < 0)
			angle *= -1f;

		float sin = Mathf.Sin(angle);
		float cos = Mathf.Cos(angle);
		// The radius widens sideways: with radius 200 and applyRate 1.5, straight right gives 500,
		// while at 45° it is about 412, so y would be 291 and is clamped to 200.
		float realRadius = radius * (1f + Mathf.Abs(sin * applyRate));
		position = new Vector3(sin, cos, 0) * realRadius;
		position.y = Mathf.Clamp(position.y, -radius, radius);

		if (dir.z >= 0)
		{
			dir.z = 0;
			// A boundary point farther out than the target's own projection means the target lies
			// inside the boundary, so the board goes directly over it in world space.
			if (position.sqrMagnitude > dir.sqrMagnitude)
			{
				// 화살표 보정
				position = Target.transform.position;
				position.y += height;
				position = XUIManager.Instance.uiCamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(position));
				position.z = 0f;
				transform.position = position;
				VisibleArrow(false);
				return;
			}
		}

		transform.localPosition = position;
		VisibleArrow(true);
		// 방향 지시
		iconArrow.transform.rotation = Quaternion.FromToRotation(Vector3.up, position);
	}

	public void SetState(TypeDefine.OCCUPYING_STATE state)
	{
		for (int i = 0; i < imgBoard.Length; i++)
		{
			imgBoard[i].gameObject.SetActive(((byte)state) == i);
		}
	}

	public void SetText(string text)
	{
		if (label_State == null) return;
		label_State.text = text;
	}

	/// <summary>
	/// 해당 보드의 화살표 아이콘의 보여지는 여부 처리하는 함수.
	/// </summary>
	/// <param name="bShow"> 보여지면 true 아니면 false.</param>
	private void VisibleArrow(bool bShow)
	{
		if (iconArrow != null)
			iconArrow.SetActive(bShow);
	}

}

/*
 * On-screen joystick that reads touches itself in LateUpdate. A touch that begins inside
 * TouchRange and is not over a UI-layer obstacle claims the stick; after that, only that finger is
 * handled. Moves place the front knob, clamp it to Joystick_MoveDistance, apply the dead zone and
 * report a direction through JoystickEvent. Release reports zero. Dynamic mode shows the stick
 * where the touch began; static mode keeps it in place.
 */
using UnityEngine;
using System;

public class XJoystick : XUIBase 
{
	//------------------------------------------------------//
	public Transform joystick_Back;
	public Transform joystick_Front;
	/// <summary>
	/// Replaced in Awake by the UI layer mask.
	/// </summary>
	public LayerMask CheckLayer = 0;


    public enum JoystickMode
    {
        statics,
        dynamic,
    }
    public JoystickMode joystickMode = JoystickMode.dynamic;


    //------------------------------------------------------//
    public float Joystick_MoveDistance = 1.0f;
    /// <summary>
    /// Compared in squared local units against the knob's offset; SetDeadzone keeps sqrDeadZone in
    /// step.
    /// </summary>
    public float m_DeadzoneRadius = 15.0f;
    public bool Use8Axis = false;             // 8방향 조이스틱으로 변경할지 말지

	/// <summary>
	/// Finger id owning the stick, or -1 when it is free.
	/// </summary>
	int joystickID = -1;
	
	public event Action<Vector2> JoystickEvent;
	/// <summary>
	/// Last direction reported, after scaling and before 8-axis snapping.
	/// </summary>
	[HideInInspector]
	public Vector2 clickPos = Vector2.zero;

    private float sqrDeadZone;
    public UIWidget TouchRange;
    private bool isMove = false;
    /// <summary>
    /// Corners of TouchRange in its own local space, taken once in Awake; index 0 is bottom-left
    /// and index 2 is top-right.
    /// </summary>
    private Vector2 leftBottom;
    private Vector2 rightTop;

    void Awake()
    {
        // 조이스틱모드가 동적조이스틱일때는 조이스틱이 꺼져있어야함
        if (joystickMode == JoystickMode.dynamic)
        {
            joystick_Back.gameObject.SetActive(false);
            joystick_Front.gameObject.SetActive(false);
        }

        if (TouchRange != null)
        {
            leftBottom =  (Vector2)TouchRange.localCorners[0];
            rightTop = (Vector2)TouchRange.localCorners[2];
        }

        CheckLayer = GameDesignDataExtend.GetLayerMask(eLayer.UI);

        SetDeadzone(m_DeadzoneRadius);
        
    }

    public void SetDeadzone(float radius)
    {
        m_DeadzoneRadius = radius;
        sqrDeadZone = radius * radius;
    }

    public bool IsJoystick()
    {
        return joystick_Front.gameObject.activeSelf;
    }
    /// <summary>
    /// Disabling releases the stick and sends zero, so movement does not continue.
    /// </summary>
    void OnDisable()
    {
        EndJoystick();
    }
    
	protected override void LateUpdate ()
	{
		if(Input.touchCount > 0)
		{
			// 활성화된 손가락 중 검사를 한다.
			for(int i=0; i < Input.touchCount; ++i)
			{
				Touch touch = Input.GetTouch(i);

                // While the stick is held, every other finger is skipped.
                if (isMove)
                {
                    if (touch.fingerId != joystickID)
                        continue;
                }

                if (touch.phase == TouchPhase.Began && !isMove)
                {
                    if (!isThereObstacle(touch.position) &&IsOnTouchRange(touch.position))
                    {
                        joystickID = touch.fingerId;
                        isMove = true;
                        StartJoystick(touch.position);
                    }
                }
                else if (touch.fingerId == joystickID)
                {
                    switch (touch.phase)
                    {
                        case TouchPhase.Canceled:
                        case TouchPhase.Ended:
                            EndJoystick();
                            break;
                        default:
                            SetJoystickPosition(touch.position);
                            break;
                    }
                }

			}
		}
	}

    /// <summary>
    /// Casts up to 100 units on CheckLayer. A hit counts as an obstacle unless its collider is
    /// tagged EnableInput.
    /// </summary>
    private bool isThereObstacle(Vector2 pos)
    {
        bool result = false;
        
        Ray ray = UICamera.currentCamera.ScreenPointToRay(pos);
        RaycastHit hit;
        result = Physics.Raycast(ray, out hit, 100f, CheckLayer);

        if( result && null != hit.collider && hit.collider.tag.Equals("EnableInput") ) 
        {
            result = false;
        }

        return result;
    }

	void StartJoystick(Vector2 joyPos)
	{
		// add by 2016.11.17 - 씬갤러리에서 조이스틱 안되는 부분을 수정함
        // 간헐적으로 조이스틱 배경이 화면을 끝까지 가는거
        if(UICamera.Raycast(joyPos))
        {
            // A touch landing on any UI that UICamera.Raycast detects undoes the claim made in
            // LateUpdate.
            isMove = false;
            joystickID = -1;
            return;
        }
        if (joystickMode == JoystickMode.dynamic)
        {
            // 조이스틱 모드가 동적일때는 터치위치에 조이스틱을 생성
            joystick_Back.gameObject.SetActive(true);
            joystick_Front.gameObject.SetActive(true);

            joystick_Back.position = UICamera.currentCamera.ScreenToWorldPoint(joyPos);
        }
        // The front starts on the back, so the first offset is zero.
        joystick_Front.position = joystick_Back.position;
	}

	void EndJoystick()
	{
        if (joystickMode == JoystickMode.dynamic)
        {
            if (joystick_Back != null)
            {
                joystick_Back.gameObject.SetActive(false);
            }

            if (joystick_Front != null)
            {
                joystick_Front.gameObject.SetActive(false);
            }
        }
        else
        {
            // 조이스틱이 정적인 경우는 프론트 조이스틱이 초기화되지 않도록
            joystick_Front.position = joystick_Back.position;
        }

        isMove = false;
            
        // add by 2017.12.21 - 조이스틱의 터치범위 안에서만 사용할수 있도록
        joystickID = -1;

        // Zero tells listeners to stop moving.
        if(JoystickEvent != null)
			JoystickEvent(Vector2.zero);
		
	}

	/// <summary>
	/// fRate is the squared knob distance, and beyond the maximum it is clamped to the maximum
	/// squared. Inside the dead zone it sends zero and returns. Otherwise the output length is
	/// fRate over the maximum squared: with a maximum of 100 and a distance of 50, that is 2500 /
	/// 10000 = 0.25.
	/// </summary>
	void SetJoystickPosition(Vector2 joyPos)
	{
		Vector3 dirVector = UICamera.currentCamera.ScreenToWorldPoint(joyPos);
		joystick_Front.position = dirVector;
		dirVector = joystick_Front.localPosition - joystick_Back.localPosition;

		float fRate = (joystick_Back.localPosition - joystick_Front.localPosition).sqrMagnitude;
        if(Joystick_MoveDistance * Joystick_MoveDistance < fRate)
		{
			// 지정된 조이스틱 거리만큼만 이동한다,
			fRate = Joystick_MoveDistance * Joystick_MoveDistance;
			joystick_Front.localPosition = joystick_Back.localPosition + (dirVector.normalized * (Joystick_MoveDistance));
		}
        else if (fRate <= sqrDeadZone)
        {
            if (JoystickEvent != null)
            { 
                JoystickEvent(Vector2.zero);
            }
            return;
        }

        dirVector = dirVector.normalized * (fRate / (Joystick_MoveDistance * Joystick_MoveDistance)); // 조이스틱 입력값 비율

		clickPos = dirVector;


        if( Use8Axis )
        {
            // degree = 22.5 minus the angle in degrees, wrapped into 0 to 360. Each 45-degree
            // sector (cnt 0 to 7) maps to one of eight directions: right (0) gives 22.5 and sector
            // 0, which is (1,0), and up (90) gives 292.5 and sector 6, which is (0,1).
            float angle = Mathf.Atan2(dirVector.y, dirVector.x);
            float degree = -1f * (angle * 180 / 3.1415927f - 22.5f);

            if ( degree < 0 ) { degree = 360f + degree; }   // atan2의 반환 범위는 -PI ~ PI 이다.

            int cnt = (int)degree / 45;
            dirVector.x = (cnt % 4) == 2 ? 0 : (2 < cnt && cnt < 6) ? -1 : 1;
            dirVector.y = (cnt % 4) == 0 ? 0 : ( cnt < 4 ) ? -1 : 1;
            dirVector.z = 0;

            // After normalising, every snapped output has length 1 whatever the stick distance.
            dirVector.Normalize();
        }

        if (JoystickEvent != null)
			JoystickEvent(dirVector);
	}

    /// <summary>
    /// With no TouchRange, any position counts. Otherwise the screen point goes through the UI
    /// camera into TouchRange's local space and is checked against the cached corners, edges
    /// included.
    /// </summary>
    private bool IsOnTouchRange(Vector2 position)
    {
        if (TouchRange == null)
            return true;

        Vector2 localPos = (Vector2)UICamera.currentCamera.ScreenToWorldPoint(position);
        localPos = (Vector2)TouchRange.transform.InverseTransformPoint(localPos);


        return leftBottom.x <= localPos.x && leftBottom.y <= localPos.y && rightTop.x >= localPos.x && rightTop.y >= localPos.y;
    }

}

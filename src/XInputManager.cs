/*
 * Singleton touch router that runs in LateUpdate. Touches that begin off the UI layer, or on a
 * collider tagged EnableInput, are recorded in m_UITouchList. Each recorded touch is then
 * forwarded as Begin, Drag or End to the enabled XInputBase components on this object and removed
 * when it ends. The inputMode setter enables only handlers whose own mode matches, and any touch
 * that ends or is cancelled can release the gear button.
 */
using UnityEngine;
using System.Collections.Generic;

public class XInputManager : MonoBehaviour 
{
    class TouchInfo
    {
        public Touch touch;
        /// <summary>
        /// Time.time of the last update stored for this finger.
        /// </summary>
        public float lastTouchTime;
        
    }

    /// <summary>
    /// Set in Awake, so the last instance to wake becomes Instance.
    /// </summary>
    private static XInputManager instance;
    public bool UsePcInut = false;

    public static XInputManager Instance
    {
        get {
            return instance;
        }
    }

    private eInput_Mode m_InputMode = eInput_Mode.Disable;
    public eInput_Mode inputMode
    {
        get { return m_InputMode; }
        // Handlers are fetched only on the first set, so XInputBase components added later are not
        // picked up.
        set
        {
            m_InputMode = value;
            if(inputScripts == null)
            {
                inputScripts = this.gameObject.GetComponents<XInputBase>();
            }
            for (int i = 0; i < inputScripts.Length; i++)
            {
                inputScripts[i].enabled =  inputScripts[i].inputMode == m_InputMode;
            }
        }
    }

    private XInputBase[] inputScripts;

    private int uiLayMask;
    /// <summary>
    /// Fraction of the screen width that LateUpdate writes into XInputNormal.halfWidth; at 1920 px
    /// wide, 0.4 gives 768.
    /// </summary>
    public float RotateNotInputValue = 0.4f;
    private float prevWidth;

    List<int> m_NowTouchIds = new List<int>();
    List<TouchInfo> m_UITouchList            = new List<TouchInfo>();

    /// <summary>
    /// Finger id holding the gear button, or -1 when none does. It is static so other code can set
    /// it.
    /// </summary>
    public static int gearButtonTouchID = -1;

    /// <summary>
    /// Read once in Awake and not updated afterwards.
    /// </summary>
    public static DeviceOrientation orientation;

    void Awake()
    {
        instance = this;
        orientation = Input.deviceOrientation;
    }

	void Start () 
	{
        // Setting the mode here also fills inputScripts, which BeginTouch, Dragging and DragEnd
        // read without a null check.
        inputMode = eInput_Mode.Disable;
        Input.multiTouchEnabled = true;

        // Bit mask with only the UI layer set, for the raycast in CheckTouchLayer.
        uiLayMask = 1 << LayerMask.NameToLayer("UI");
	}
	
	void Update () 
	{
	}

    void LateUpdate()
    {
        CheckTouchLayer();

        // halfWidth is recomputed only when the screen width changes, for example after a
        // rotation.
        if (prevWidth != Screen.width)
        {
            prevWidth = Screen.width;
            XInputNormal.halfWidth = prevWidth * RotateNotInputValue;

        }
    }

    void CheckTouchLayer()
    {
        // With no fingers down the list is emptied, which drops any entry whose end phase never
        // arrived.
        if (Input.touches.Length == 0)
        {
            m_UITouchList.Clear();
        }

        // 새로시작되는 터치들은 UILayer검사를 해서 터치리스트에 추가
        for (int t = 0; t < Input.touches.Length; t++)
        {
            Touch touch = Input.GetTouch(t);
            // Only touches in their first frame are tested against the UI; a touch that begins on
            // UI is never recorded.
            if(touch.phase != TouchPhase.Began)
                continue;
         
            Ray ray = XUIManager.Instance.uiCamera.ScreenPointToRay(touch.position);
            RaycastHit hit;
            // A touch is accepted when the ray hits no UI collider, or when the UI collider it
            // hits is tagged EnableInput.
            if (!Physics.Raycast(ray, out hit, Mathf.Infinity, uiLayMask) || (null != hit.collider && hit.collider.tag.Equals("EnableInput")))
            {
                int index = m_UITouchList.FindIndex((TouchInfo item) =>
                {
                    return item.touch.fingerId == touch.fingerId;
                });
                if (index < 0)
                {
                    TouchInfo info = new TouchInfo();
                    info.touch = touch;
                    info.lastTouchTime = Time.time;
                    m_UITouchList.Add(info);
                }
                else
                {
                    // Stationary <<  추정을 했느나, 백그라운드전환후 정지한체로 돌아왔을때 Began이 들어오지 않는경우가 발견되어  
                    // Stationary가 아니면 모두 체크하도록 변경
                    // 유니티 FW 가 바뀌면 Stationary가 오지않을 수도 있음. 주의
                    if (TouchPhase.Stationary != touch.phase)
                    {
                        m_UITouchList[index].touch = touch;
                        m_UITouchList[index].lastTouchTime = Time.time;
                    }
                }
            }
        }

        // 리스트에 포함됬는지 검사해서 포함됬을경우 이벤트 전달하기 (추가버전) 
        m_NowTouchIds.Clear();
        for (int t = 0; t < Input.touches.Length; t++)
        {
            Touch touch = Input.touches[t];
            switch (touch.phase)
            {
                case TouchPhase.Canceled:
                case TouchPhase.Ended:
                {
                    // Gear release is checked for every ending touch, including ones that began on
                    // UI and were never recorded.
                    CheckGearBtnRelease(touch.fingerId);
                    break;
                }
            }

            // 리스트에 포함됬는지 확인하기
            int index = m_UITouchList.FindIndex((TouchInfo item) => 
            {
                return item.touch.fingerId == touch.fingerId;
            });
            // Unrecorded touches reach no handler.
            if (index < 0)
                continue;

            m_NowTouchIds.Add(touch.fingerId);
            switch (touch.phase)
            {
                case TouchPhase.Began      : { BeginTouch(touch.fingerId, touch.position);      }break;             
                // Stationary and Moved both map to Drag, so handlers hear from a held finger every
                // frame even when it does not move.
                case TouchPhase.Stationary : 
                case TouchPhase.Moved      : 
                    { Dragging(touch.fingerId, touch.position); }break;                
                
                case TouchPhase.Canceled   : 
                case TouchPhase.Ended      :
                    {
                        DragEnd(touch.fingerId, touch.position);
                        // Removing from the list does not upset the loop, which walks
                        // Input.touches.
                        m_UITouchList.RemoveAt(index);
                    }
                    break;            
            }
        }

    }

    /// <summary>
    /// Begin, Drag and End go only to enabled handlers, which the inputMode setter chooses.
    /// </summary>
    public void BeginTouch(int touchID, Vector3 pos)
    {
        for (int i = 0; i < inputScripts.Length; i++)
        {
            if(!inputScripts[i].enabled)
                continue;
            inputScripts[i].Begin(touchID, pos);
        }
    }

    public void Dragging(int touchID, Vector3 pos)
    {
        for (int i = 0; i < inputScripts.Length; i++)
        {
            if(!inputScripts[i].enabled)
                continue;
            inputScripts[i].Drag(touchID, pos);
        }
    }

    public void DragEnd(int touchID, Vector3 pos)
    {
        for (int i = 0; i < inputScripts.Length; i++)
        {
            if(!inputScripts[i].enabled)
                continue;
            inputScripts[i].End(touchID, pos);
        }
    }
    /// <summary>
    /// The id is reset before UseMyAction, so one release fires the action once.
    /// </summary>
    public void CheckGearBtnRelease(int id)
    {
        if (XInputManager.gearButtonTouchID == id)
        {
            XInputManager.gearButtonTouchID = -1;
            XActionManager.UseMyAction();
        }
    }

}

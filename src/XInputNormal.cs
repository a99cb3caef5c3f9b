/*
 * Handler for Normal input mode. On enable it binds the move joystick to MoveInput and takes the
 * rotate stick. A touch that begins right of halfWidth claims rotation, and each drag turns the
 * view by that frame's movement. Ending the touch stops rotation and fires if the entity is
 * zoomed.
 */
using UnityEngine;

public class XInputNormal : XInputBase 
{
	private XJoystick moveControl;

    class XTouchControl
    {
        [HideInInspector]
        public XUIMoveStick uiStick;
        /// <summary>
        /// Finger id steering rotation, or -1 when none does.
        /// </summary>
        public int touchID              = -1;
        public Vector3 originPosition   = Vector3.zero;

        public void SetVisibleStick(bool bShow)
        {
            if (null == uiStick)
                return;

            uiStick.VisibleStick = bShow;
        }

        public void SetStickPosition(Vector3 pos)
        {
            if (null == uiStick)
                return;

            uiStick.SetPosition(pos);
        }
    }
    private XTouchControl rotateControl = new XTouchControl();
    
	
	void Awake () 
	{
		inputMode = eInput_Mode.Normal;

        // ratioRate is the 16:9 ratio divided by the screen's ratio: 1920x1080 gives 1, and
        // 2400x1080 gives about 0.8.
        float newRatio =  16 / 9f;
        float screenRatio = (float)Screen.width / (float)Screen.height;

        ratioRate = newRatio / screenRatio;
	}

    private float ratioRate = 1f;

    public static float halfWidth = 0;
    /// <summary>
    /// Runs each time the manager enables this handler, fetching the UI sticks again.
    /// </summary>
    void OnEnable()
    {
        InitController();
    }

    public void InitController()
    {
        // 기어 초기화
        XInputManager.gearButtonTouchID = -1;

        moveControl = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.MoveStick) as XJoystick;

        rotateControl.uiStick = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.RotateStick) as XUIMoveStick;

        if (null != moveControl)
        {
            moveControl.SetDeadzone(XEntityController.Instance.moveValue.moveStickDeadZone);
            moveControl.Joystick_MoveDistance = XEntityController.Instance.moveValue.moveStickMaxZone;
            moveControl.JoystickEvent += MoveControl;
        }
    }

    public override void Begin(int touchID, Vector3 pos)
    {
        if (null != XEntityController.Entity && XEntityController.Entity.IsDead)
        {
            return;
        }

        // Touches left of halfWidth are not handled here; XJoystick reads those touches itself.
        if( pos.x < halfWidth )
        {
        }
        else
        {
            // Only the first right-side touch takes rotation; others are ignored until it is
            // released.
            if(rotateControl.touchID == -1)
            {
                rotateControl.touchID = touchID;
                rotateControl.originPosition = pos;
                rotateControl.SetStickPosition(pos);
            }
        }
    }

    public override void Drag(int touchID, Vector3 pos)
    {
        if (null != XEntityController.Entity && XEntityController.Entity.IsDead)
        {
            // If the entity is dead, a drag ends the touch instead of rotating.
            End(touchID, pos);
            return;
        }

        if( rotateControl.touchID == touchID )
        {
            RotateControl(pos);    
        }

    }

    public override void End(int touchID, Vector3 pos)
    {
        if (rotateControl.touchID == touchID)
        {
            rotateControl.touchID = -1;
            XEntityController.Instance.StopRotation();
            rotateControl.SetVisibleStick(false);

            // Lifting the rotate finger while zoomed fires a shot.
            if (XEntityController.Entity != null && XEntityController.Entity.IsZoom)
                XEntityController.Instance.Fire();
           
        }

        // When no fingers remain, rotation is cleared even if its end was never delivered.
        if (Input.touches.Length == 0)
        {
            if (rotateControl.touchID != -1)
            {
                rotateControl.touchID = -1;
                XEntityController.Instance.StopRotation();
                rotateControl.SetVisibleStick(false);
            }
        }
        

    }

    void MoveControl(Vector2 pos)
    {
        XEntityController.Instance.MoveInput(pos);
    }

    /// <summary>
    /// Screen x movement becomes the y rotation and negated screen y becomes the x rotation. The
    /// origin moves every call, so each delta covers one frame: 10 px right gives y = 10 times
    /// ratioRate.
    /// </summary>
    void RotateControl(Vector3 pos)
    {
        Vector2 dRotateControl = new Vector2();
        dRotateControl.y = pos.x - rotateControl.originPosition.x;
        dRotateControl.x = -(pos.y - rotateControl.originPosition.y);

        rotateControl.originPosition = pos;
        rotateControl.SetStickPosition(pos);

        dRotateControl.y *= ratioRate;
        XEntityController.Instance.RotateView(dRotateControl);
    }


}

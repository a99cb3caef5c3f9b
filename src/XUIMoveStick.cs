/*
 * Fades the move-stick panel in or out each frame: while bShowStick is set, alpha rises by
 * fadeSpeed per second, and otherwise it falls. SetPosition moves the panel to a screen point and
 * turns it on, while showing the window resets it to hidden.
 */
using UnityEngine;

public class XUIMoveStick : XUIBase
{
    public UIPanel panel;
    
    private bool bShowStick = false;

	// Use this for initialization
	void Start ()
    {
        
	}

    void Update()
    {
        UpdateStick();
    }

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);
        if(visible)
        {
            Initialize();
        }
    }

    void Initialize()
    {
        bShowStick = false;
        panel.alpha = 0;
    }

    void UpdateStick()
    {
        if (bShowStick)
        {
            if (panel.alpha < 1)
            {
                panel.alpha += Time.deltaTime * fadeSpeed;
            }
        }
        else
        {
            if (panel.alpha > 0)
            {
                panel.alpha -= Time.deltaTime * fadeSpeed;
            }
        }
    }
    /// <summary>
    /// 조이스틱을 보여줄껀지
    /// </summary>
    public bool VisibleStick { set { bShowStick = value; } }

    public float fadeSpeed = 2.0f;

    public void SetPosition(Vector3 pos)
    {
        // pos is in screen coordinates and is converted through the UI camera into the world
        // position the panel transform needs.
        var screenPos = XUIManager.Instance.uiCamera.ScreenToWorldPoint(pos);
        panel.transform.position = screenPos;
        VisibleStick = true;
    }
}

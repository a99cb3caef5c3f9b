/*
 * Moves a highlight sprite to the clicked tab button and resizes the line sprites around it so
 * they reach the highlight's edges. Initialize runs once, from Awake or the first click. It adds
 * any missing tween components and registers one click handler per button. A Vertical layout
 * tweens the top and bottom line heights, and a Horizontal layout tweens the right and left
 * widths. Each click can also replay every tweener under an optional object.
 */
using UnityEngine;

public class XUITabAnimator : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float tweenTime = 0.2f; 

    public UISprite sprite_Line_Top = null; 
    public UISprite sprite_Line_Bottom = null;
    public UISprite sprite_Line_Right = null;  
    public UISprite sprite_Line_Left = null;  
    public UISprite sprite_Tab = null;
    public UIButton[] btn_Tabs = null;

    public float offset_top; 
    public float offset_bottom;
    public float offset_right;
    public float offset_left;

    public Vector3 offset_Tab = new Vector3(0, 0, 0);

    /// <summary>
    /// Every tweener under this object is restarted on each tab change.
    /// </summary>
    public XTweenResetEnable Reset_Tween_On_Move = null;

    private TweenPosition tween_Tab = null;
    private TweenHeight tween_Top = null;
    private TweenHeight tween_Bottom = null;
    private TweenWidth tween_Right = null;
    private TweenWidth tween_Left = null;
    
    /// <summary>
    /// Button count recorded when the click handlers were registered; clicks at or beyond it are
    /// ignored.
    /// </summary>
    [HideInInspector] public int maxBtnCount = 0;
    private bool isInitialized = false;
    
    public void Awake()
    {
        Initialize();
    }

    public void Initialize()
    {
        if (isInitialized) 
            return;
        isInitialized = true;
     
        // sprite_Tab is required, while each line sprite is optional and gets no tween when
        // absent.
        tween_Tab = sprite_Tab.GetComponent<TweenPosition>();
        if (tween_Tab == null)
            tween_Tab = sprite_Tab.gameObject.AddComponent<TweenPosition>();

        if (sprite_Line_Top != null)
        {
            tween_Top = sprite_Line_Top.GetComponent<TweenHeight>();
            if (tween_Top == null)
                tween_Top = sprite_Line_Top.gameObject.AddComponent<TweenHeight>();
        }
        if (sprite_Line_Bottom != null)
        {
            tween_Bottom = sprite_Line_Bottom.GetComponent<TweenHeight>();
            if (tween_Bottom == null)
                tween_Bottom = sprite_Line_Bottom.gameObject.AddComponent<TweenHeight>();
        }
        if (sprite_Line_Right != null)
        {
            tween_Right = sprite_Line_Right.GetComponent<TweenWidth>();
            if (tween_Right == null)
                tween_Right = sprite_Line_Right.gameObject.AddComponent<TweenWidth>();
        }
        if (sprite_Line_Left != null)
        {
            tween_Left = sprite_Line_Left.GetComponent<TweenWidth>();
            if (tween_Left == null)
                tween_Left = sprite_Line_Left.gameObject.AddComponent<TweenWidth>();
        }

        if (btn_Tabs != null)
        {
            maxBtnCount = btn_Tabs.Length;
            for (int i = 0; i < btn_Tabs.Length; i++)
            {
                // Each handler needs its own copy, because all closures share the loop variable
                // and would otherwise see its final value.
                int index = i;
                btn_Tabs[i].onClick.Add(new EventDelegate(delegate() { OnClickButton(index); }));
            }
        }
    }

    public void OnClickButton(int index)
    {
        Initialize();
        // Calling Initialize here covers clicks that arrive before Awake. The bounds checks make
        // out-of-range indices a no-op.
        if (index < 0 || btn_Tabs.Length <= index || maxBtnCount <= index)
            return;

        var target = btn_Tabs[index].transform.localPosition + offset_Tab;
        // Starting from the sprite's current position lets a new click redirect a tween that is
        // still running.
        tween_Tab.from = sprite_Tab.cachedTransform.localPosition;
        tween_Tab.to = target;
        tween_Tab.duration = tweenTime;
        tween_Tab.ResetToBeginning();
        tween_Tab.PlayForward();

        if (arrangement == Arrangement.Vertical)
        {
            if (tween_Top != null)
            {
                tween_Top.from = sprite_Line_Top.height;
                // The line stretches from its own position to the top edge of the highlight. For
                // example, line y 100, target y 20, tab height 40 and offset 0 give a height of
                // 60. The int cast drops any fraction.
                tween_Top.to = (int)(sprite_Line_Top.cachedTransform.localPosition.y - target.y - sprite_Tab.height * 0.5f+ offset_top);
                tween_Top.duration = tweenTime;
                tween_Top.ResetToBeginning();
                tween_Top.PlayForward();
            }
            if (tween_Bottom != null)
            {
                tween_Bottom.from = sprite_Line_Bottom.height;
                tween_Bottom.to = (int)(target.y - sprite_Line_Bottom.cachedTransform.localPosition.y - sprite_Tab.height * 0.5f + offset_bottom);
                tween_Bottom.duration = tweenTime;
                tween_Bottom.ResetToBeginning();
                tween_Bottom.PlayForward();
            }
        }

        if (arrangement == Arrangement.Horizontal)
        {
            if (tween_Right != null)
            {
                tween_Right.from = sprite_Line_Right.width;
                // Same calculation on the X axis: from the line's X to the near edge of the
                // highlight, plus the offset.
                tween_Right.to = (int)(sprite_Line_Right.cachedTransform.localPosition.x - target.x - sprite_Tab.width * 0.5f + offset_right);
                tween_Right.duration = tweenTime;
                tween_Right.ResetToBeginning();
                tween_Right.PlayForward();
            }
            if (tween_Left != null)
            {
                tween_Left.from = sprite_Line_Left.width;
                tween_Left.to = (int)(target.x - sprite_Line_Left.cachedTransform.localPosition.x - sprite_Tab.width * 0.5f + offset_left);
                tween_Left.duration = tweenTime;
                tween_Left.ResetToBeginning();
                tween_Left.PlayForward();
            }
        }

        if (Reset_Tween_On_Move != null)
        {
            var r = Reset_Tween_On_Move.GetComponentsInChildren<UITweener>();
            for(int i = 0 ; i < r.Length ; ++i)
            {
                r[i].ResetToBeginning();
                r[i].PlayForward();
            }
        }
    }
}

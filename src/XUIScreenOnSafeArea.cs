/*
 * Shifts its object horizontally to keep it inside the screen safe area, recalculating only when
 * Screen.safeArea changes.
 */
using UnityEngine;

public enum eSafeAreaAnchor
{
    LeftRight,
    Left,
    Right
};

public class XUIScreenOnSafeArea : MonoBehaviour
{
    public eSafeAreaAnchor screenAnchor;

    Rect screenRect = new Rect();

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        CheckScreenSafeArea();
    }

    public void CheckScreenSafeArea()
    {
        if (screenRect == Screen.safeArea)
            return;

        screenRect = Screen.safeArea;

        float safeAreaRatioWidth = (Screen.safeArea.width / (Screen.safeArea.height + Screen.safeArea.position.y));
        // Example: on a 2436x1125 screen with safe y 63, width 2172 and height 1062, the ratio is
        // about 1.93 and addWidth is 264. That shifts +132 for LeftRight and -132 for Right; Left
        // leaves the position unchanged.
        float addWidth = Screen.width - ((float)Screen.height * safeAreaRatioWidth);
        if (screenAnchor == eSafeAreaAnchor.LeftRight)
            transform.localPosition = new Vector3(addWidth * 0.5f, 0.0f, 0.0f);
        else if (screenAnchor == eSafeAreaAnchor.Right)
            transform.localPosition = new Vector3(-addWidth * 0.5f, 0.0f, 0.0f);
    }
}

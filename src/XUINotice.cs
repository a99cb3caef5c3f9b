/*
 * Shows a notice web page inside a rectangle framed by two marker objects, and lets the player
 * hide it for the rest of the day. Showing the panel first checks the date saved under the
 * "notice" key, then opens the web view and replays the child tweens. Hiding closes the page and
 * removes the web component, so each showing starts with a fresh one.
 */
using System;
using UnityEngine;

public class XUINotice : XUIBase
{
    /// <summary>
    /// Two marker objects whose screen positions frame the web view; Initialize and the gizmo read
    /// elements 0 and 1, so at least two are needed.
    /// </summary>
    public GameObject[] screenPos;

    void Update()
    {
        // Escape closes the notice unless UI buttons are blocked.
        if (XUIManager.IsBlockButton == false && Input.GetKeyUp(KeyCode.Escape))
        {
            OnClickClose();
        }
    }

    public void Initialize()
    {
        Vector3 screenPosition1 = XUIManager.Instance.uiCamera.WorldToScreenPoint(screenPos[0].transform.position);
        Vector3 screenPosition2 = XUIManager.Instance.uiCamera.WorldToScreenPoint(screenPos[1].transform.position);

        float scale = XDevice.BaseScreenHeight / XDevice.maximumFullscreenResolutionHeight;

        screenPosition1 *= scale;
        screenPosition2 *= scale;

        float xmin = screenPosition1.x;
        // Screen y grows upward, so the top edge is measured down from the top of the base height;
        // with a base height of 720 and a marker at y 600 the top is 120.
        float ymin = (float)XDevice.BaseScreenHeight - screenPosition1.y;

        float xmax = screenPosition1.x;
        float ymax = screenPosition2.y;


        // A new XWeb is added on every showing; SetVisible(false) destroys it, so only one exists
        // while the panel is open.
        XWeb webViewObject = base.gameObject.AddComponent<XWeb>(); // Added to your own Component
        if (webViewObject == null)
        {
            return;
        }

        string URL = GameDesignDataExtend.GetLocalize("NEWS_WEB");
        
        webViewObject.OpenURL(URL, (int)xmin, (int)ymin, (int)xmax, (int)ymax); // left, top, right, bottom

        // Every child tween is rewound before playing, so the opening animation runs again on each
        // showing.
        UITweener[] tweens = base.gameObject.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning();
            tweens[i].PlayForward();
        }
    }

    public void OnClickClose()
    {
        // Ignored while more than one finger is touching, so a multi-touch gesture does not close
        // the panel.
        if (Input.touchCount > 1)
            return;

        SetVisible(false);
    }

    public void OnClickDontShow()
    {
        if (Input.touchCount > 1)
            return;

        // Only the UTC date is stored, without a time.
        PlayerPrefs.SetString("notice", DateTime.UtcNow.ToString("yyyy-MM-dd"));

        SetVisible(false);
    }

    public override void SetVisible(bool visible)
    {
        if (visible == true)
        {
            // 하루동안 보지 않기

            string dateString = PlayerPrefs.GetString("notice");
            if (string.IsNullOrEmpty(dateString) == false)
            {
                // The stored date parses as midnight UTC of that day, so if the player hides the
                // notice at 15:00 UTC it stays hidden for 9 hours, until the next UTC midnight.
                var date = DateTime.ParseExact(dateString, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);

                double totalDays = (DateTime.UtcNow - date).TotalDays;
                // Returning here skips base.SetVisible, so the panel stays hidden and no web view
                // is created.
                if (totalDays < 1)
                    return;
            }

            base.SetVisible(visible);

            Initialize();
        }
        else
        {
            base.SetVisible(visible);

            XWeb webViewObject = base.gameObject.GetComponent<XWeb>();
            if (webViewObject != null)
            {
                // The page is closed before its component is destroyed.
                webViewObject.CloseURL();
                UnityEngine.MonoBehaviour.Destroy(webViewObject);
            }
        }
    }

    void OnDrawGizmos()
    {
        if (screenPos == null || screenPos.Length < 2)
            return;

        Gizmos.color = Color.cyan;

        // Draws the rectangle between the two markers in the editor.
        Vector3 center = (screenPos[0].transform.position + screenPos[1].transform.position) * 0.5f;
        Vector3 size = new Vector3(screenPos[0].transform.position.x - screenPos[1].transform.position.x,
                                   screenPos[0].transform.position.y - screenPos[1].transform.position.y,
                                   screenPos[0].transform.position.z - screenPos[1].transform.position.z
                                   );

        Gizmos.DrawWireCube(center, size);
    }
}

/*
 * Scales its object uniformly so the UI fits a 16:9 layout, recomputing only when the screen size
 * changes.
 */
using UnityEngine;

[ ExecuteInEditMode ]
public class XUIScreenOnBaseWidth : MonoBehaviour
{
	private const int width = 1280;
	private const int height = 720;
	
	public bool bUseScaleUp = false;
	public bool bUseScaleDown = true;
	
	int savedHeight;
	int savedWidth;
	
    private void Awake( )
    {
		ProcessUIResolution( );
    }
	
	private void Update( )
	{
		ProcessUIResolution( );
	}

    private void ProcessUIResolution( )
    {
        if ( Screen.width != savedWidth || Screen.height != savedHeight )
        {
            // ratioY is height over width, compared with 720/1280 = 0.5625. At 1024x768 (0.75)
            // scale-down gives 0.75, and at 2340x1080 (about 0.4615) scale-up gives about 1.22; in
            // any other case the scale resets to one.
            float ratioY = (float)Screen.height / (float)Screen.width;
            float defaultRatioY = 720f / 1280f;
            if ( bUseScaleDown && ratioY > defaultRatioY )
            {
                float scaleFactor = defaultRatioY / ratioY;
                gameObject.transform.localScale = new Vector3( scaleFactor, scaleFactor, scaleFactor );
            }
            else if ( bUseScaleUp && ratioY < defaultRatioY )
            {
                float scaleFactor = defaultRatioY / ratioY;
                gameObject.transform.localScale = new Vector3( scaleFactor, scaleFactor, scaleFactor );
            }
            else
                gameObject.transform.localScale = Vector3.one;

            savedWidth = Screen.width;
            savedHeight = Screen.height;
        }
    }
}

/*
 * Displays a signed integer with sprites, using a sign sprite plus up to three digit sprites
 * packed from the left.
 */
using UnityEngine;

public class ChangeTexture_DamagePoint : MonoBehaviour
{
	public SpriteRenderer []markSprite;
	public SpriteRenderer []pointSprite;

	public Sprite []markList;
	public Sprite []pointList;
	public void SetTexturebyPoint( int iPoint )
	{
		int iFirst = iPoint/100;
		int iSecond = (iPoint%100)/10;
		int iThird = iPoint%10;

		if( iPoint >= 0 )
			markSprite[0].sprite = markList[0];
		else
		{
			markSprite[0].sprite = markList[1];
			// Digits are recomputed from the magnitude because / and % on a negative int give
			// negative digits that cannot index pointList.
			iPoint = iPoint * (-1);
			iFirst = iPoint/100;
			iSecond = (iPoint%100)/10;
			iThird = iPoint%10;
		}
		// For -57 the magnitude is 57, so iFirst is 0, iSecond 5 and iThird 7; slots 0 and 1 show
		// 5 and 7, and slot 2 is hidden.
		if( iFirst > 0 )
		{
			pointSprite[0].sprite = pointList[iFirst];
			pointSprite[1].sprite = pointList[iSecond];
			pointSprite[2].sprite = pointList[iThird];
		}
		else if( iSecond > 0 )
		{
			pointSprite[0].sprite = pointList[iSecond];
			pointSprite[1].sprite = pointList[iThird];
			pointSprite[2].gameObject.SetActive( false );
		}
		else
		{
			pointSprite[0].sprite = pointList[iThird];
			pointSprite[1].gameObject.SetActive( false );
			pointSprite[2].gameObject.SetActive( false );
		}
	}
}

/*
 * Shows a tier badge: it sets the panel depth and, when non-zero, its sorting order, then shows
 * the score and its season grade text, or blanks both labels when no grade matches.
 */
using GameDesignData;

public class XUITierMark : XUIBase
{
    public UIPanel panel;
    public UILabel txtTierName;
    public UILabel txtTierScore;


    public void SetTier(int depth, int eloScore, int sortingOrder)
    {
        if (panel != null)
        {
            panel.depth = depth;

            if(sortingOrder != 0)
            {
                panel.useSortingOrder = true;
                panel.sortingOrder = sortingOrder;
            }
        }

        // The score is cast to short first, so values above 32767 wrap before the lookup.
        var table = ((short)eloScore).GetSeasonTable();

        if (table == null)
        {
            if (txtTierScore != null)
                txtTierScore.text = string.Empty;

            if (txtTierName != null)
                txtTierName.text = string.Empty;

            return;
        }

        if (txtTierScore != null)
            txtTierScore.text = eloScore.ToString();

        if (txtTierName != null)
            txtTierName.text = table.GRADE_TEXT;
    }
}

/*
 * Fills the pre-battle loading screen with the current match: map and game mode names, one row per
 * player split into the local player's side and the opponents, each side's average rating, and a
 * random loading tip. Showing the screen calls Initialize, which runs UpdatePopup. SetProgress
 * moves the loading gauge on its own. All data comes from the shared entity manager, the network
 * client and the design tables, so the screen shows whatever match data is current when it becomes
 * visible.
 */
using GameDesignData;
using TypeDefine;
using UnityEngine;

public class XUIBattleMatching : XUIBaseLoading
{
    public UILabel txtGameMode;
    public UILabel txtMapName;
    public UILabel txtLoadingTip;
    /// <summary>
    /// Index 0 shows the local side's average rating and index 1 the opponents'. memberGrid and
    /// memberItem use the same two indices.
    /// </summary>
    public UILabel[] teamScore;

    public UISprite gaugeLoading;
    public UIGrid[] memberGrid;
    public GameObject[] memberItem;

    /// <summary>
    /// Team of the local player, worked out again on each UpdatePopup. It stays BLUE when the local
    /// player is not in the match list, which then makes BLUE the own side.
    /// </summary>
    private TypeDefine.TEAM myTeam = TypeDefine.TEAM.BLUE;

    public override void SetVisible(bool visible)
    {
        base.SetVisible(visible);

        // The contents are rebuilt each time the screen is shown, so reopening it reflects the
        // latest match data.
        if (visible)
        {
            Initialize();
        }
    }

    public void Initialize()
    {
        UpdatePopup();
    }

	void Start ()
    {
	}

    void Update()
    {
    }

    private void UpdatePopup()
    {
        // Old rows are removed before the null check. With no match data both lists come up empty,
        // while the map, mode and tip labels keep their previous text.
        NGUITools.DestroyChildren(memberGrid[0].transform);
        NGUITools.DestroyChildren(memberGrid[1].transform);
               
        if (XEntityManager.Instance.nowMatchingInfo == null) return;

        GameDesignData.MAP_Table.Row nowMapInfo = XTableManager.TableMap.Get(XEntityManager.Instance.nowMapCode);
        GameDesignData.GAMEMODEVALUE_Table.Row nowGameModeInfo = XTableManager.TableGameMode.List.Find(i => i.MODE == BSM_NetClient.Instance.gameMode);
        // A missing table row falls back to the raw map code or mode value, so neither label is
        // left without text.
        if (nowMapInfo == null)
        {
            txtMapName.text = XEntityManager.Instance.nowMapCode.ToString();
        }
        else
        {
            txtMapName.text = GameDesignDataExtend.GetLocalize(nowMapInfo.MAP_NAME);
        }
        if (nowGameModeInfo == null)
        {
            txtGameMode.text = BSM_NetClient.Instance.gameMode.ToString();
        }
        else
        {
            txtGameMode.text = GameDesignDataExtend.GetLocalize(nowGameModeInfo.GAME_MODE_NAME);
        }

        GameObject itemObj;
        XUIBattleMatchingItem item;

        int teamEloSocre = 0;
        int teamMemberNum = 0;

        // Reset before the search because the field keeps the previous match's team between calls.
        myTeam = TypeDefine.TEAM.BLUE;
        
        // Set Myinfo
        for (int i = 0; i < XEntityManager.Instance.nowMatchingInfo.Count; i++)
        {
            // The local player's row is added first so it heads the own-side grid. The break stops
            // at the first entry with a matching ID.
            if(XEntityManager.Instance.nowMatchingInfo[i].m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
            {
                myTeam = XEntityManager.Instance.nowMatchingInfo[i].m_team;

                itemObj = Instantiate<GameObject>(memberItem[0]);
                // Assigning a parent keeps the world transform, so local position, scale and
                // rotation are reset to place the row at the grid origin at unit size; the same
                // holds for the other two row blocks.
                itemObj.transform.parent = memberGrid[0].transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localRotation = Quaternion.identity;
                item = itemObj.GetComponent<XUIBattleMatchingItem>();
                item.SetInfo(XEntityManager.Instance.nowMatchingInfo[i]);

                teamMemberNum++;
                teamEloSocre += XEntityManager.Instance.nowMatchingInfo[i].m_eloScore;
                break;
            }
        }

        // Teammates are added after the local row. The local player is skipped so that row is not
        // added twice.
        for (int i = 0; i < XEntityManager.Instance.nowMatchingInfo.Count; i++)
        {
            if(XEntityManager.Instance.nowMatchingInfo[i].m_summaryInfo.m_playerID == XEntityManager.Instance.myInfo.m_accountData.m_summaryInfo.m_playerID)
            {
                continue;
            }

            if (XEntityManager.Instance.nowMatchingInfo[i].m_team != myTeam)
            {
                continue;
            }

            itemObj = Instantiate<GameObject>(memberItem[0]);
            itemObj.transform.parent = memberGrid[0].transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localRotation = Quaternion.identity;
            item = itemObj.GetComponent<XUIBattleMatchingItem>();
            item.SetInfo(XEntityManager.Instance.nowMatchingInfo[i]);

            teamMemberNum++;
            teamEloSocre += XEntityManager.Instance.nowMatchingInfo[i].m_eloScore;
        }

        // The average uses integer division: ratings 1500, 1200 and 1301 sum to 4001 and show
        // 1333. With no members the label keeps its old text instead of dividing by zero.
        if (teamMemberNum > 0)
        {
            teamScore[0].text = (teamEloSocre / teamMemberNum).ToString();
        }

        // The counters are reused for the opposing side, so they must be cleared here.
        teamEloSocre = 0;
        teamMemberNum = 0;
        
        // Set Enemy
        for (int i = 0; i < XEntityManager.Instance.nowMatchingInfo.Count; i++)
        {
            // Every player whose team differs from myTeam counts as an opponent, whatever team
            // value they carry. The local player is left out here because their team is myTeam.
            if (XEntityManager.Instance.nowMatchingInfo[i].m_team == myTeam)
            {
                continue;
            }

            itemObj = Instantiate<GameObject>(memberItem[1]);
            itemObj.transform.parent = memberGrid[1].transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localRotation = Quaternion.identity;
            item = itemObj.GetComponent<XUIBattleMatchingItem>();
            item.SetInfo(XEntityManager.Instance.nowMatchingInfo[i]);

            teamMemberNum++;
            teamEloSocre += XEntityManager.Instance.nowMatchingInfo[i].m_eloScore;
        }

        if (teamMemberNum > 0)
        {
            teamScore[1].text = (teamEloSocre / teamMemberNum).ToString();
        }

        // Grids lay out their children only when asked, so both are repositioned after all rows
        // exist.
        memberGrid[0].Reposition();
        memberGrid[1].Reposition();

        var gameModeInfo = XTableManager.TableGameMode.List.Find(x => x.MODE == BSM_NetClient.Instance.gameMode);

        if (gameModeInfo != null)
        {
            // The int overload of Random.Range excludes its upper bound, so 0, 1 and 2 each pick
            // one of the three tips. With no matching mode row, the tip label is left unchanged.
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    txtLoadingTip.text = GameDesignDataExtend.GetLocalize(gameModeInfo.LOADING_TIP_1);
                    break;

                case 1:
                    txtLoadingTip.text = GameDesignDataExtend.GetLocalize(gameModeInfo.LOADING_TIP_2);
                    break;

                case 2:
                    txtLoadingTip.text = GameDesignDataExtend.GetLocalize(gameModeInfo.LOADING_TIP_3);
                    break;
            }
        }
    }

    /// <summary>
    /// The value goes to the gauge's fill amount without any scaling.
    /// </summary>
    public override void SetProgress(float progress)
    {
        gaugeLoading.fillAmount = progress;
    }
}

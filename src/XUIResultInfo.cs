/*
 * Fills a scoreboard of per-player rows after a match. When shown, InitPresetInfo finds the local
 * player's actor and matching entry and sorts all recorded players by score from high to low. It
 * places each player in the own-team row array (BlueTeamInfo) or the opposing-team array
 * (RedTeamInfo) by comparing teams with the local player's. Leftover rows are hidden.
 */
using UnityEngine;

using System.Collections.Generic;


public class XUIResultInfo : XUIBase {

    #region attributes
    /// <summary>
    /// Index 0 is shown on a win and index 1 on a loss; both are hidden for any other result.
    /// </summary>
    public GameObject[] objMvp;

    public XUIIngameBattleInfo_PlayerInfo[] BlueTeamInfo;
    public XUIIngameBattleInfo_PlayerInfo[] RedTeamInfo;
    #endregion

    public override void SetVisible(bool visible) {
        base.SetVisible(visible);
        if (visible == true) {
            InitPresetInfo();
        }
    }

    /// <summary>
    /// 전투 결과의 정보를 로드하여 출력시킨다.
    /// </summary>
    public void InitPresetInfo() {
        // 저장되어 있는 매칭정보가 없을 경우 취소
        if (XEntityManager.Instance.nowMatchingInfo == null || XEntityManager.Instance.nowRoomActorInfo == null) {
            return;
        }

        // The local actor is found by actor id, then its matching entry by nickname; if any step
        // fails the board is left untouched, and a zero player id counts as no match.
        TypeDefine.RoomActorInfo myActor = XEntityManager.Instance.nowRoomActorInfo.Find(i => i.m_actorId == BSM_NetClient.Instance.myActorID);
        if (myActor == null)
            return;
        TypeDefine.ClientMatchingInfo clientMatchingInfo = XEntityManager.Instance.nowMatchingInfo.Find(i => i.m_summaryInfo.m_nickname.Equals(myActor.m_nickname));
        if (clientMatchingInfo.m_summaryInfo.m_playerID == 0)
            return;

        TypeDefine.BattleResult battleResult = BSM_NetClient.Instance.gameResult.m_battleResult;

        // 승리, 패배 여부 미리 적용
        objMvp[0].SetActive(battleResult.m_result == TypeDefine.GAME_RESULT.WIN);
        objMvp[1].SetActive(battleResult.m_result == TypeDefine.GAME_RESULT.LOSE);

        // mDicRecords 데이터를 리스트로 바꾸어 정렬을 시킴
        List<IngameRecord> records = new List<IngameRecord>();
        records.AddRange(XEntityManager.Instance.recordList.Values);
        // Descending by Score, so row 0 of each team holds its top scorer.
        records.Sort((x, y) => y.Score.CompareTo(x.Score));

        int blueUnit = 0;
        int redUnit = 0;

        for (int i = 0; i < records.Count; i++) {
            var matchingInfo = XEntityManager.Instance.nowMatchingInfo.Find(x => x.m_summaryInfo.m_nickname.Equals(records[i].nickName));

            // BlueTeamInfo holds the local player's team whatever its color; players beyond a
            // team's row count are skipped.
            if (matchingInfo.m_team == myActor.m_team)
            {
                if (BlueTeamInfo.Length > blueUnit)
                {
                    BlueTeamInfo[blueUnit].SetVisible(true);
                    BlueTeamInfo[blueUnit].Initialize(matchingInfo, null);
                    BlueTeamInfo[blueUnit].SetRecords(records[i]);

                    // The actor id is copied only when an actor with the same nickname exists.
                    TypeDefine.RoomActorInfo actorInfo = XEntityManager.Instance.nowRoomActorInfo.Find(info => string.Equals(info.m_nickname, matchingInfo.m_summaryInfo.m_nickname));
                    if (actorInfo != null)
                        BlueTeamInfo[blueUnit].actorId = actorInfo.m_actorId;

                    // 증가
                    blueUnit++;
                }
            }
            else
            {
                if (RedTeamInfo.Length > redUnit)
                {
                    RedTeamInfo[redUnit].SetVisible(true);
                    RedTeamInfo[redUnit].Initialize(matchingInfo, null);
                    RedTeamInfo[redUnit].SetRecords(records[i]);

                    TypeDefine.RoomActorInfo actorInfo = XEntityManager.Instance.nowRoomActorInfo.Find(info => string.Equals(info.m_nickname, matchingInfo.m_summaryInfo.m_nickname));
                    if (actorInfo != null)
                        RedTeamInfo[redUnit].actorId = actorInfo.m_actorId;

                    // 증가
                    redUnit++;
                }
            }
        }

        // 나머지 숨겨
        for (int i = blueUnit; i < BlueTeamInfo.Length; i++) BlueTeamInfo[i].SetVisible(false);
        // Unused rows on both sides are hidden; e.g. three own-team players and five rows hide
        // rows 3 and 4.
        for (int i = redUnit; i < RedTeamInfo.Length; i++) RedTeamInfo[i].SetVisible(false);
    }

    /// <summary>
    /// Opens the outgame result panel before hiding this one.
    /// </summary>
    public void OnClickExitGame()
    {
        XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.OutgameResult, true);
        SetVisible(false);
    }
}

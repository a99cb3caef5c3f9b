/*
 * Extends the base packet logger so every received packet is still logged the usual way. It is
 * also added to the replay record, but only if it is in the host protocol range, is not one of the
 * two excluded protocol names, and the client is neither observing nor in the NONE game mode.
 */
using UnityEngine;
using TalnoLia;
using TypeDefine;

public class BSM_ReplayPacketLogger : BS_PacketLogger {
    private readonly string NOT_RECORD_PROTOCOL = "HS_C_PING";
    private readonly string NOT_RECORD_PROTOCOL_2 = "HS_C_HOST_LOGIN";

    public override void Receive(SessionObject session, ushort protocolNumber, string protocol , IPKT pkt)
    {
        // Base logging runs before any filter, so even packets excluded from the replay reach it.
        base.Receive(session, protocolNumber, protocol, pkt);

        //host server 범위 밖이면 기록하지 않는다
        if (protocolNumber < PacketBoundary.START_HOST_PROTOCOL_INDEX || protocolNumber > PacketBoundary.END_HOST_PROTOCOL_INDEX)
            return;

        //기록하지 않는 프로토콜 검사
        if (string.Equals(protocol, NOT_RECORD_PROTOCOL) || string.Equals(protocol, NOT_RECORD_PROTOCOL_2))
            return;

        //방관모드라면 기록하지 않는다
        if (XObserver.ObserverMode)
            return;

        //리플레이 모드라면 기록하지 않는다
        if (BSM_NetClient.Instance.gameMode == DEFINE_GAME_MODE.NONE)
            return;

        //리플레이 기록
        BSM_NetClient.Instance.replayRecord.AddPacket((RenleVex.ELRATIA_Protocol)protocolNumber, pkt);
    }
}

/*
 * Records host packets with their arrival time, counted in seconds after the first packet, so a
 * match can be saved and replayed. AddPacket appends each packet to packetList and keeps packetCnt
 * equal to its length. ToJson first turns every packet and the login packet into JSON strings.
 * FromJson reverses this after Unity's JsonUtility restores the fields. TotalTimeDisplay measures
 * the playback length from the battle-start packet that GetPlayPacketTime finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class XReplayRecord
{
    public List<TypeDefine.ClientMatchingInfo> matchingInfo = new List<TypeDefine.ClientMatchingInfo>();
    public TypeDefine.DEFINE_GAME_MODE gameMode;
    public TypeDefine.GAME_TYPE gameType;
    public TypeDefine.MAP_CODE mapCode;
    public int packetCnt;
    public string loginPacketJson;

    /// <summary>
    /// Holds the construction time until AddPacket resets it when the first packet arrives.
    /// </summary>
    private DateTime _firstPacketTime = System.DateTime.Now;
    public CAG_Packet.PKT_AG_C_HOST_LOGIN loginPacket = new CAG_Packet.PKT_AG_C_HOST_LOGIN();
    public List<HostPacket> packetList = new List<HostPacket>();

    [Serializable]
    public class HostPacket
    {
        public RenleVex.ELRATIA_Protocol elratiaProtocol;
        public string protocol;
        public string packetJson;
        public double time;
        public TalnoLia.IPKT packet;
    }

    public DateTime FirstPacketTime
    {
        get { return _firstPacketTime; }
    }

    public void AddPacket(RenleVex.ELRATIA_Protocol protocol, TalnoLia.IPKT pkt)
    {
        // The first packet restarts the clock, so its time is 0 and every later time is measured
        // from it.
        if (packetCnt == 0)
            _firstPacketTime = System.DateTime.Now;

        var hostPacket = new HostPacket();
        hostPacket.elratiaProtocol = protocol;
        hostPacket.packet = pkt;
        hostPacket.time = (System.DateTime.Now - _firstPacketTime).TotalSeconds;

        packetList.Add(hostPacket);
        packetCnt++;
    }
    
    public string ToJson()
    {
        // packet is interface-typed and JsonUtility does not write it, so each packet is kept as a
        // protocol name and a JSON string; this relies on packetCnt matching packetList.Count.
        for (var i = 0; i < packetCnt; ++i)
        {
            packetList[i].protocol = packetList[i].elratiaProtocol.ToString();
            packetList[i].packetJson = JsonUtility.ToJson(packetList[i].packet);
        }

        loginPacketJson = JsonUtility.ToJson(loginPacket);
        return JsonUtility.ToJson(this);
    }

    public static XReplayRecord FromJson(string json)
    {
        var record = JsonUtility.FromJson<XReplayRecord>(json);
        for (var i = 0; i < record.packetCnt; ++i)
        {
            // Parses the enum name stored by ToJson and rebuilds a concrete packet from its JSON;
            // packetJson is cleared once the packet holds the data.
            record.packetList[i].elratiaProtocol =
                (RenleVex.ELRATIA_Protocol) Enum.Parse(typeof(RenleVex.ELRATIA_Protocol), record.packetList[i].protocol);
            record.packetList[i].packet =
                BSM_NetClient.Instance.ConvertIPKT(record.packetList[i].elratiaProtocol, record.packetList[i].packetJson);
            record.packetList[i].packetJson = null;
        }

        record.loginPacket = JsonUtility.FromJson<CAG_Packet.PKT_AG_C_HOST_LOGIN>(record.loginPacketJson);
        record.loginPacketJson = null;
        return record;
    }

    public double TotalTimeDisplay
    {
        get
        {
            // With fewer than two packets the end time is 0. Example: a last packet at 125 s and a
            // battle start at 5 s give 125 - 5 + 1 = 121 s.
            var lastTime = null != packetList && 1 < packetList.Count ? packetList[packetList.Count - 1].time : 0;
            return lastTime - GetPlayPacketTime() + 1; //1초 여유를 둔다    
        }
    }

    public double GetPlayPacketTime()
    {
        var playCnt = 0d;

        for (var i = 0; i < packetCnt; ++i)
        {
            // Only the first battle-start packet counts; if there is none the result is 0, so the
            // whole recording is measured.
            if (packetList[i].elratiaProtocol == RenleVex.ELRATIA_Protocol.HS_C_START_BATTLE)
            {
                playCnt = packetList[i].time;
                break;
            }
        }

        return playCnt;
    }
}

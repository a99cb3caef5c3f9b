/*
 * Unity component that owns the network manager and the reconnect monitor and advances both every
 * frame. Its constructor installs the replay packet logger globally. Initialize sets the
 * keep-alive option and registers the AG session with its three callback managers, so it must run
 * before any traffic.
 */
using System.Collections.Generic;
using UnityEngine;
using TalnoLia;

public class NetModule : MonoBehaviour {

    static NetModule instance;
    public NetManager Manager { get; set; }
    public NetWorkReconnecter Reconnecer { get; set; }

    public static NetModule Instance
    {
        get
        {
            if (null == instance)
            {
                // Searched for in the scene only while nothing is cached; this returns null if no
                // NetModule exists.
                instance = FindObjectOfType(typeof(NetModule)) as NetModule;
            }

            return instance;
        }
    }

    public NetModule()
    {
        Global.PacketLogger = new BSM_ReplayPacketLogger();

        Manager = new NetManager();
        Reconnecer = new NetWorkReconnecter();
    }

    public void Initialize()
    {
        Manager.SetKeepAliveOption(5000);
        Manager.AddSession(new CAG_Session(), new List<CallbackManager>
        {
            new CAG_Packet.AG_C_CallbackManager(),
            new CGS_Packet.GS_C_CallbackManager(),
            new RenleVex.HS_C_CallbackManager()
        });

        // Reconnect모듈Initialize
        Reconnecer.Initialize();
    }

    public bool Check_AG_TimeOut(CAG_Packet.CAG_Status_Info info)
    {
        // Returns false only for TIMEOUT_STATUS and true for every other status.
        if (info == CAG_Packet.CAG_Status_Info.TIMEOUT_STATUS)
            return false;

        return true;
    }

    public bool Check_GS_TimeOut(CGS_Packet.CGS_Status_Info info)
    {
        if (info == CGS_Packet.CGS_Status_Info.TIMEOUT_STATUS)
            return false;

        return true;
    }

    void Update()
    {
        // Processing runs first, so the reconnect check sees session state already updated for
        // this frame.
        Manager.Process();
        Reconnecer.Update();
    }
}

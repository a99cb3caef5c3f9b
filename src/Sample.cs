/*
 * Client start-up sample: it initializes the network module, connects an auth session, and after a
 * successful connect sends a version check and a keep-alive. It also implements the global receive
 * handler, with empty bodies.
 */
using UnityEngine;
using TalnoLia;
using CAG_Packet;

public class Sample : MonoBehaviour, CAG_Packet.AG_C_Global_ReceiveHandle
{

    // Use this for initialization
    void Start()
    {

        NetModule.Instance.Initialize();

        // Auth 모듈 연결합니다.
        Net.AG_C_CallbackManager.Register_AG_C_Global_Layer(this);
        Net.AG_C_CallbackManager.Register_OnConnect(OnAuthConnect);
        Net.AG_C_CallbackManager.Register_OnClose(OnAuthClose);

        // The global handler and the connect and close callbacks are registered before Connect, so
        // OnAuthConnect is already in place when the connection result is reported.
        Net.Connect<CAG_Session>("10.0.1.164", 21000);

    }

    void OnAuthConnect(bool result)
    {

        if (result == true)
        {
            // Only a successful connect sends anything. The version check carries
            // Handle_AG_C_CHECK_VERSION as its reply callback, and the keep-alive follows right
            // after it on the same session.
            Net.CAG_Session.Send(new TSK_C_AG_CHECK_VERSION((int)CAG_Protocol_Version.value, (int)CGS_Packet.CGS_Protocol_Version.value, 554, Handle_AG_C_CHECK_VERSION));

            Net.CAG_Session.Send(new SND_C_AG_KEEP_ALIVE());
        }
    }

    void OnAuthClose()
    {
    }

    //-----------------------------------------------------------------------------------------------

    void Handle_AG_C_CHECK_VERSION(CAG_Status_Info info, PKT_AG_C_CHECK_VERSION pkt)
    {
    }

    //-----------------------------------------------------------------------------------------------
    // 인증 에이전트 접속 유지 확인
    //-----------------------------------------------------------------------------------------------
    public void Handle_AG_C_KEEP_ALIVE(PKT_AG_C_KEEP_ALIVE pkt) { }

    //-----------------------------------------------------------------------------------------------
    // 다른 PC에서 같은 계정으로 로그인 시도시 알림
    //-----------------------------------------------------------------------------------------------
    public void Handle_AG_C_SESSION_KICKED(PKT_AG_C_SESSION_KICKED pkt) { }


}

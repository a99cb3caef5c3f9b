/*
 * Static shortcuts into the NetModule singleton. They fetch the single AG session and the three
 * callback managers attached to it, and pass connect and close requests for a session type on to
 * the net manager.
 */
using TalnoLia;

public static class Net
{   //AG 세션 반환
    public static CAG_Session CAG_Session { get { return NetModule.Instance.Manager.GetSession<CAG_Session>(); } }
    /// <summary>
    /// GS and HS managers are also looked up on the AG session, because NetModule.Initialize
    /// registers all three managers there.
    /// </summary>
    public static CAG_Packet.AG_C_CallbackManager AG_C_CallbackManager { get { return NetModule.Instance.Manager.GetSession<CAG_Session>().GetCallback<CAG_Packet.AG_C_CallbackManager>(); } }

    //GS 콜백 매니저 반환
    public static CGS_Packet.GS_C_CallbackManager GS_C_CallbackManager { get { return NetModule.Instance.Manager.GetSession<CAG_Session>().GetCallback<CGS_Packet.GS_C_CallbackManager>(); } }

    //HS 콜백 매니저 반환
    public static RenleVex.HS_C_CallbackManager HS_C_CallbackManager { get { return NetModule.Instance.Manager.GetSession<CAG_Session>().GetCallback<RenleVex.HS_C_CallbackManager>(); } }

    /// <summary>
    /// Returns whatever result the manager reports for the connect attempt.
    /// </summary>
    public static bool Connect<TSession>(string ip, ushort port) where TSession : Session, new()
    {
        return NetModule.Instance.Manager.Connect<TSession>(ip, port);
    }

    public static void Close<TSession>() where TSession : Session, new()
    {
        NetModule.Instance.Manager.Close<TSession>();
    }
}

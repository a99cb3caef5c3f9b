/*
 * Holds at most one handler for each AG-to-client packet type and forwards each packet to it.
 * Handlers are set either all at once from a global receive-handle object or one at a time, and
 * are cleared the same two ways. A new registration replaces the old handler rather than adding to
 * it. The Call methods do nothing when no handler is set.
 */
using TalnoLia;

namespace CAG_Packet
{
    public class AG_C_CallbackManager : CallbackManager
    {
        public delegate void Handle_AG_C_KEEP_ALIVE(PKT_AG_C_KEEP_ALIVE pkt);
        public delegate void Handle_AG_C_SESSION_KICKED(PKT_AG_C_SESSION_KICKED pkt);

        Handle_AG_C_KEEP_ALIVE m_AG_C_KEEP_ALIVE;
        Handle_AG_C_SESSION_KICKED m_AG_C_SESSION_KICKED;

        // 등록 관련
        public void Register_AG_C_Global_Layer(AG_C_Global_ReceiveHandle handler)
        {
            // Overwrites any callbacks that were registered one at a time.
            m_AG_C_KEEP_ALIVE = new Handle_AG_C_KEEP_ALIVE(handler.Handle_AG_C_KEEP_ALIVE);
            m_AG_C_SESSION_KICKED = new Handle_AG_C_SESSION_KICKED(handler.Handle_AG_C_SESSION_KICKED);
        }

        public void Register_AG_C_KEEP_ALIVE(Handle_AG_C_KEEP_ALIVE callback)
        {
            m_AG_C_KEEP_ALIVE = callback;
        }
        public void Register_AG_C_SESSION_KICKED(Handle_AG_C_SESSION_KICKED callback)
        {
            m_AG_C_SESSION_KICKED = callback;
        }

        // 해제 관련
        public void Unregister_AG_C__Layer()
        {

        }

        /// <summary>
        /// Also clears handlers that were set through the individual Register methods.
        /// </summary>
        public void Unregister_AG_C_Global_Layer()
        {
            m_AG_C_KEEP_ALIVE = null;
            m_AG_C_SESSION_KICKED = null;
        }

        public void Unregister_AG_C_KEEP_ALIVE()
        {
            m_AG_C_KEEP_ALIVE = null;
        }
        public void Unregister_AG_C_SESSION_KICKED()
        {
            m_AG_C_SESSION_KICKED = null;
        }


        // 호출 관련
        public void Call_AG_C_KEEP_ALIVE(ref PKT_AG_C_KEEP_ALIVE pkt)
        {
            // Drops the packet silently if it arrives before registration or after unregistering.
            if (m_AG_C_KEEP_ALIVE != null)
                m_AG_C_KEEP_ALIVE(pkt);
        }
        public void Call_AG_C_SESSION_KICKED(ref PKT_AG_C_SESSION_KICKED pkt)
        {
            if (m_AG_C_SESSION_KICKED != null)
                m_AG_C_SESSION_KICKED(pkt);
        }
    }
}

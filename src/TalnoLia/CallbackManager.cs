using System;

namespace TalnoLia
{
    /// <summary>
    /// Base of the per-protocol callback managers. Session notifies the first manager of its list
    /// when the connection opens or closes; both calls run on the thread that drives ProcessEvent.
    /// </summary>
    public class CallbackManager
    {
        public delegate void Handle_OnConnect(bool result);
        public delegate void Handle_OnClose();

        Handle_OnConnect m_onConnect;
        Handle_OnClose m_onClose;

        public void Register_OnConnect(Handle_OnConnect callback)
        {
            m_onConnect = callback;
        }

        public void Register_OnClose(Handle_OnClose callback)
        {
            m_onClose = callback;
        }

        public void Unregister_OnConnect()
        {
            m_onConnect = null;
        }

        public void Unregister_OnClose()
        {
            m_onClose = null;
        }

        public void Call_OnConnect(bool result)
        {
            if (m_onConnect != null)
                m_onConnect(result);
        }

        public void Call_OnClose()
        {
            if (m_onClose != null)
                m_onClose();
        }
    }
}

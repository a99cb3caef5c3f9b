using System.Collections.Generic;

namespace TalnoLia
{
    /// <summary>
    /// Owns the client sessions, one per session type. Process is called once a frame from the
    /// main thread: it drains each session's NetEvent queue (connect, receive and close callbacks
    /// all run there), times out transaction tasks and sends keep-alives.
    /// </summary>
    public class NetManager
    {
        List<Session> m_sessionList = new List<Session>();
        List<TransactionTaskManager> m_taskManagerList = new List<TransactionTaskManager>();
        List<long> m_lastKeepAliveList = new List<long>();
        long m_keepAliveInterval;

        public NetManager()
        {
        }

        /// <summary>
        /// Milliseconds between keep-alives of a connected session; 0 sends none.
        /// </summary>
        public void SetKeepAliveOption(long interval)
        {
            m_keepAliveInterval = interval;
        }

        /// <summary>
        /// Registers a session with the callback managers its receivers call and a task manager of
        /// its own. The first callback manager gets the connect and close notifications.
        /// </summary>
        public void AddSession(Session session, List<CallbackManager> callbackManagerList)
        {
            TransactionTaskManager taskManager = new TransactionTaskManager();
            session.Initialize(callbackManagerList, taskManager);
            m_sessionList.Add(session);
            m_taskManagerList.Add(taskManager);
            m_lastKeepAliveList.Add(Utils.GetTickCount());
        }

        public T GetSession<T>() where T : Session
        {
            int index = FindSession(typeof(T));
            return index < 0 ? null : (T)m_sessionList[index];
        }

        /// <summary>
        /// Starts connecting the session of that type; the result arrives through OnConnect. A
        /// session whose socket was used before (connected, closed or failed) cannot connect again, so
        /// it is replaced by a new one that keeps the callback managers and the task manager.
        /// </summary>
        public bool Connect<T>(string address, ushort port) where T : Session, new()
        {
            int index = FindSession(typeof(T));
            if (index < 0)
            {
                return false;
            }

            Session session = m_sessionList[index];
            if (session.IsInitialized())
            {
                if (session.IsConnecting())
                {
                    return false;
                }

                // A connected session is closed and connected anew, so a login starts over.
                if (session.IsConnected() && !session.IsClosed())
                {
                    session.InternalClose();
                }

                // Events the old socket left (its close) are delivered before the new connect's.
                session.ProcessEvent();

                T newSession = new T();
                newSession.Initialize(session.GetCallbackList(), m_taskManagerList[index]);
                m_sessionList[index] = newSession;
                session = newSession;
            }

            m_lastKeepAliveList[index] = Utils.GetTickCount();
            return session.InternalConnect(address, port);
        }

        public void Close<T>() where T : Session
        {
            T session = GetSession<T>();
            if (session != null)
            {
                session.InternalClose();
            }
        }

        /// <summary>
        /// Call once a frame from the main thread.
        /// </summary>
        public void Process()
        {
            long current = Utils.GetTickCount();
            for (int i = 0; i < m_sessionList.Count; ++i)
            {
                Session session = m_sessionList[i];
                session.ProcessEvent();

                m_taskManagerList[i].Process(current);

                if (0 < m_keepAliveInterval && session.CanPost() && m_keepAliveInterval <= current - m_lastKeepAliveList[i])
                {
                    m_lastKeepAliveList[i] = current;
                    session.SendKeepAlive();
                }
            }
        }

        int FindSession(System.Type type)
        {
            for (int i = 0; i < m_sessionList.Count; ++i)
            {
                if (m_sessionList[i].GetType() == type)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}

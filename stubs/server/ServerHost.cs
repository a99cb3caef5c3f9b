// Stands in for the game's servers (agent, game and host server on one loopback port): the
// listener, one session per connection and the loop that runs every handler on one thread.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TalnoLia;

namespace Server
{
    /// <summary>
    /// One TCP listener on 127.0.0.1. A single loop thread accepts connections, drains each
    /// session's received messages into the handlers and runs scheduled actions, so handlers and
    /// the state need no locks.
    /// </summary>
    public class ServerHost
    {
        TcpListener m_listener;
        Thread m_thread;
        volatile bool m_running;
        readonly List<ServerSession> m_sessions = new List<ServerSession>();
        readonly List<KeyValuePair<long, Action>> m_scheduled = new List<KeyValuePair<long, Action>>();

        public State State { get; private set; }
        public Dispatcher Dispatcher { get; private set; }
        public int Port { get; private set; }

        public ServerHost()
        {
            State = new State();
            Dispatcher = new Dispatcher();
        }

        /// <summary>
        /// Starts listening on 127.0.0.1 at the port (0 picks a free one) and returns the port
        /// bound.
        /// </summary>
        public int Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            m_running = true;
            m_thread = new Thread(Loop) { IsBackground = true, Name = "server stand-in" };
            m_thread.Start();
            return Port;
        }

        public void Stop()
        {
            if (!m_running)
            {
                return;
            }
            m_running = false;
            m_thread.Join();
            m_listener.Stop();
            foreach (ServerSession session in m_sessions)
            {
                session.InternalClose();
            }
            m_sessions.Clear();
        }

        /// <summary>
        /// Runs the action on the loop thread once the delay has passed (0: on the next turn).
        /// </summary>
        public void Schedule(long delayMilliseconds, Action action)
        {
            m_scheduled.Add(new KeyValuePair<long, Action>(Utils.GetTickCount() + delayMilliseconds, action));
        }

        /// <summary>
        /// A copy of the open sessions, for handlers that push to other players.
        /// </summary>
        public ServerSession[] Sessions { get { return m_sessions.ToArray(); } }

        void Loop()
        {
            while (m_running)
            {
                while (m_listener.Pending())
                {
                    Accept(m_listener.AcceptSocket());
                }

                // A session closed while handling is removed by its close callback, so iterate a copy.
                foreach (ServerSession session in m_sessions.ToArray())
                {
                    session.ProcessEvent();
                }

                RunScheduled();
                Thread.Sleep(2);
            }
        }

        void Accept(Socket socket)
        {
            ServerSession session = new ServerSession(this);
            CallbackManager callbacks = new CallbackManager();
            callbacks.Register_OnClose(() => OnClose(session));
            session.Initialize(new List<CallbackManager> { callbacks }, new TransactionTaskManager());
            session.SetSocket(socket);
            session.SetSocketOption();
            m_sessions.Add(session);
            // Starts the receive loop as a connected client session would.
            session.OnConnectCompleted(true);
        }

        void OnClose(ServerSession session)
        {
            m_sessions.Remove(session);
            Dispatcher.Closed(session);
        }

        void RunScheduled()
        {
            long now = Utils.GetTickCount();
            for (int i = 0; i < m_scheduled.Count; )
            {
                if (m_scheduled[i].Key <= now)
                {
                    Action action = m_scheduled[i].Value;
                    m_scheduled.RemoveAt(i);
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("server stand-in: scheduled action failed: " + ex);
                    }
                }
                else
                {
                    ++i;
                }
            }
        }
    }
}

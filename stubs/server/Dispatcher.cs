// Stands in for the game's servers (agent, game and host server on one loopback port): the table
// from request protocol to handler.
using System;
using System.Collections.Generic;
using System.Reflection;
using CAG_Packet;
using CGS_Packet;
using RenleVex;
using TalnoLia;

namespace Server
{
    /// <summary>
    /// Marks a static method as the handler of a request protocol. The method takes the session
    /// and the request packet, read with the packet's own PacketReader constructor:
    /// <code>[Handler(CGS_Protocol.C_GS_SAVE_OPTION)]
    /// static void SaveOption(ServerSession session, PKT_C_GS_SAVE_OPTION req) { ... }</code>
    /// Host requests, which have no enum of their own, give the number.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class HandlerAttribute : Attribute
    {
        public ushort Protocol { get; private set; }

        public HandlerAttribute(CAG_Protocol protocol) { Protocol = (ushort)protocol; }
        public HandlerAttribute(CGS_Protocol protocol) { Protocol = (ushort)protocol; }
        public HandlerAttribute(ushort protocol) { Protocol = protocol; }
    }

    /// <summary>
    /// Finds every [Handler] method of this program once and calls the one registered for each
    /// request. A static method marked [SessionClosed] (taking the session) runs when a
    /// connection closes.
    /// </summary>
    public class Dispatcher
    {
        class Entry
        {
            public MethodInfo Method;
            public ConstructorInfo Reader;
        }

        static readonly Dictionary<ushort, Entry> ms_table = new Dictionary<ushort, Entry>();
        static readonly List<MethodInfo> ms_closed = new List<MethodInfo>();

        static Dispatcher()
        {
            foreach (Type type in typeof(Dispatcher).Assembly.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    foreach (HandlerAttribute attribute in method.GetCustomAttributes<HandlerAttribute>())
                    {
                        Type pktType = method.GetParameters()[1].ParameterType;
                        ConstructorInfo reader = pktType.GetConstructor(new Type[] { typeof(PacketReader).MakeByRefType() });
                        if (reader == null)
                        {
                            throw new InvalidOperationException(pktType + " has no PacketReader constructor");
                        }
                        if (ms_table.ContainsKey(attribute.Protocol))
                        {
                            throw new InvalidOperationException("two handlers for protocol " + attribute.Protocol);
                        }
                        ms_table.Add(attribute.Protocol, new Entry { Method = method, Reader = reader });
                    }
                    if (method.GetCustomAttribute<SessionClosedAttribute>() != null)
                    {
                        ms_closed.Add(method);
                    }
                }
            }
        }

        public static bool HasHandler(ushort protocol)
        {
            return ms_table.ContainsKey(protocol);
        }

        public static string ProtocolName(ushort protocol)
        {
            if (protocol <= 10000)
                return ((CAG_Protocol)protocol).ToString();
            if (protocol <= 30000)
                return ((CGS_Protocol)protocol).ToString();
            if (Enum.IsDefined(typeof(ELRATIA_Protocol), protocol))
                return ((ELRATIA_Protocol)protocol).ToString();
            return protocol.ToString();
        }

        public void Dispatch(ServerSession session, RecvPacketMessage message)
        {
            ushort protocol = message.ContentHeader.m_protocol;
            Entry entry;
            if (!ms_table.TryGetValue(protocol, out entry))
            {
                Console.Error.WriteLine("server stand-in: no handler for " + ProtocolName(protocol));
                return;
            }

            try
            {
                PacketReader reader = new PacketReader(message);
                int sequence;
                reader.Read(out sequence);
                object[] readerArgs = new object[] { reader };
                object request = entry.Reader.Invoke(readerArgs);
                entry.Method.Invoke(null, new object[] { session, request });
            }
            catch (Exception ex)
            {
                Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Console.Error.WriteLine("server stand-in: " + ProtocolName(protocol) + " failed: " + inner);
            }
        }

        public void Closed(ServerSession session)
        {
            foreach (MethodInfo method in ms_closed)
            {
                try
                {
                    method.Invoke(null, new object[] { session });
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("server stand-in: close handler failed: " + (ex.InnerException ?? ex));
                }
            }
        }
    }

    /// <summary>
    /// Marks a static method (taking the session) that runs when a connection closes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SessionClosedAttribute : Attribute { }
}

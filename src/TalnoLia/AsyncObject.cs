using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace TalnoLia
{
    /// <summary>
    /// State handed to BeginConnect.
    /// </summary>
    public class ConnectAsyncObject
    {
        public Socket WorkSocket;
    }

    /// <summary>
    /// State handed to BeginReceive: the buffer being filled.
    /// </summary>
    public class RecvAsyncObject
    {
        public Socket WorkSocket;
        public NetBuffer m_recvBuffer;
    }

    /// <summary>
    /// State handed to BeginSend: the buffers of one gathered send. It takes over the messages'
    /// references on the buffers and releases them in Clear.
    /// </summary>
    public class SendAsyncObject
    {
        public Socket WorkSocket;

        List<NetBuffer> m_bufferList = new List<NetBuffer>();
        public List<ArraySegment<byte>> SEND_BUFFER_LIST = new List<ArraySegment<byte>>();

        public void AddBuffer(NetBuffer buffer)
        {
            m_bufferList.Add(buffer);
            SEND_BUFFER_LIST.Add(new ArraySegment<byte>(buffer.BUFFER, 0, buffer.LENGTH));
        }

        public void Clear()
        {
            foreach (NetBuffer buffer in m_bufferList)
            {
                buffer.RelRef();
            }
            m_bufferList.Clear();
            SEND_BUFFER_LIST.Clear();
        }
    }
}

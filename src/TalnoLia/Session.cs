/*
 * Client-side TCP connection that sends and receives framed packets through asynchronous socket
 * calls and hands the results to the thread that calls ProcessEvent. Socket callbacks do not call
 * user handlers directly: connects, closes and fully assembled received messages go onto
 * m_netEventQueue, and ProcessEvent later dispatches them to OnConnectCompleted,
 * OnDisconnectCompleted, OnRecvMessage or OnCustomRecvMessage. Sends go through a pending queue
 * drained by PostSend, where m_sendSync allows one BeginSend at a time and each send completion
 * drains whatever was queued meanwhile. Receives form a chain: each completion parses as many
 * whole packets as the buffer holds and posts the next receive with any leftover bytes. Buffers
 * and messages are reference counted, and paths that drop a message call RelRef on it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using Ionic.Zlib;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace TalnoLia
{
    public abstract class Session : SessionObject
    {
        Socket                      m_socket;
        IPEndPoint                  m_hostEndPoint;
        /// <summary>
        /// 0 while open and 1 once InternalClose has run; it is swapped atomically so the close
        /// happens once.
        /// </summary>
        int                         m_closeSync;
        /// <summary>
        /// 1 while a BeginSend is outstanding. PostSend claims it with Interlocked.Exchange, and
        /// send completion sets it back to 0.
        /// </summary>
        int                         m_sendSync;
        /// <summary>
        /// True from BeginConnect until the connect callback runs; CanPost refuses while it is set.
        /// </summary>
        bool                        m_connectingSync;
        /// <summary>
        /// Counts queued buffers, not messages: AddSendPendingQueue adds message.Count, and
        /// PostSend subtracts the number of buffers it merged.
        /// </summary>
        int                         m_sendPendingCount;

        /// <summary>
        /// Messages waiting for the next BeginSend, filled by AddSendPendingQueue and drained by
        /// PostSend.
        /// </summary>
        LockQueue<SendPacketMessage>m_sendPendingQueue  = new LockQueue<SendPacketMessage>();
        /// <summary>
        /// Events from socket threads that wait here until ProcessEvent runs them.
        /// </summary>
        protected LockQueue<NetEvent> m_netEventQueue   = new LockQueue<NetEvent>();
        /// <summary>
        /// Message being assembled from fragments across ParsePacket calls; it is null between
        /// messages.
        /// </summary>
        RecvPacketMessage           m_packetMessage;

        public long LastReceiveTime { get; set; }
        protected List<CallbackManager> m_callbackManagerList;
        protected TransactionTaskManager m_taskManager;

        // C#의 event queue 에서 각 이벤트에 등록된 listener를 차례대로 호출한다.
        // Process에서 처리를 담당하기 위해서 Session의 각각의 이벤트에 binding
        protected AsyncCallback     m_connectComplete;
        protected AsyncCallback     m_sendComplete;
        protected AsyncCallback     m_recvComplete;

        public Session()
        {
            // The delegates are built once and reused for every Begin call.
            m_connectComplete = new AsyncCallback(ProcessConnectedCompleted);
            m_sendComplete  = new AsyncCallback(ProcessSendCompleted);
            m_recvComplete  = new AsyncCallback(ProcessRecvCompleted);
            // Starts the receive clock at construction, before any data arrives.
            LastReceiveTime = Utils.GetTickCount();
        }

        ~Session()
        {
            // Finalizer path: it passes false, so the managed queues are left alone.
            Dispose(false);
        }

        override public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_sendPendingQueue.Clear();
                m_netEventQueue.Clear();
            }
        }

        public void Initialize(List<CallbackManager> callbackManagerList, TransactionTaskManager taskManager)
        {
            m_callbackManagerList = callbackManagerList;
            m_taskManager = taskManager;
        }

        /// <summary>
        /// These cipher hooks do nothing here; subclasses supply encryption, which is applied in
        /// place on the buffer's bytes.
        /// </summary>
        public virtual void InitializeCipher(string key) { }
        protected virtual void EncryptPacket(byte cipher, byte[] buffer, int offset, int length) { }
        protected virtual void DecryptPacket(byte cipher, byte[] buffer, int offset, int length) { }

        protected bool Initialize(string address, int remotePort)
        {
            // Cleared before anything can fail, so an early return leaves the session not
            // connecting.
            m_connectingSync = false;
            try
            {
                IPAddress ipAddress = null;

                // A host name is resolved and its first address used; anything else must parse as
                // an IP literal, or the catch returns false.
                if (Address.IsDomainAddr(address))
                {
                    ipAddress = Address.GetFirstAddrFromDomain(address);
                }
                else
                {
                    ipAddress = IPAddress.Parse(address);
                }

                m_hostEndPoint = new IPEndPoint(ipAddress, remotePort);
                m_socket = new Socket(m_hostEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                SetSocketOption();

                // Both flags start at 0 for the new socket, so sends and the single close can
                // proceed.
                Interlocked.Exchange(ref m_sendSync, 0);
                Interlocked.Exchange(ref m_closeSync, 0);
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        public List<CallbackManager> GetCallbackList()
        {
            return m_callbackManagerList;
        }

        public T GetCallback<T>() where T : CallbackManager
        {
            for (int i = 0; i < m_callbackManagerList.Count; ++i)
            {
                // Matches the exact runtime type, so a subclass of T is not returned; the method
                // returns null when nothing matches.
                if (typeof(T) == m_callbackManagerList[i].GetType())
                {
                    return (T)m_callbackManagerList[i];
                }
            }

            return null;
        }

        // 구조 정리
        // 1. 서버에 접속
        // 2. 접속 결과 OnConnectCompleted 에 의해 Callback으로 전파
        // 3. 성공 시 무한 수신 대기
        // 4. 수신이 성공하면 OnRecvCompleted
        // 5. ParsePacket으로 패킷 형태로 파싱
        // 6. 수신한 패킷의 형태에 따라 함수처리 (OnRecvMessage, OnCustomRecvMessage)
        // 7. RecvEvent queue에 수신한 패킷을 담아놓고 차례대로 처리, 받은 응답(패킷)별 처리는 각각의 세션의 virtual 함수로 처리
        public bool InternalConnect(string address, int remotePort)
        {
            // A connect is allowed once per socket. Since InternalClose does not null m_socket, a
            // closed session also returns false here.
            if (m_socket != null)
            {
                return false;
            }

            if (!Initialize(address, remotePort))
            {
                return false;
            }

            if (m_socket.Connected)
            {
                return false;
            }

            try
            {
                LastReceiveTime = Utils.GetTickCount();
                // Set before BeginConnect so CanPost stays false until ProcessConnectedCompleted
                // clears it.
                m_connectingSync = true;
                ConnectAsyncObject asyncObject = new ConnectAsyncObject();
                asyncObject.WorkSocket = m_socket;
                // Completion arrives on a socket thread in ProcessConnectedCompleted, which only
                // queues a ConnectEvent.
                m_socket.BeginConnect(m_hostEndPoint, m_connectComplete, asyncObject);    // 서버에 비동기 접속 한다
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        public void InternalClose()
        {
            // safe to close multiple times   // 다중 닫기 시도 방지
            long oldValue = Interlocked.Exchange(ref m_closeSync, 1);
            // Only the caller that swapped 0 to 1 shuts the socket and queues the single
            // CloseEvent; later calls do nothing.
            if (oldValue == 0)
            {
                if (m_socket != null)
                {
                    try
                    {
                        // Shutdown throws if the socket is not connected, for example after a
                        // failed connect; that exception is ignored so Close still runs.
                        m_socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException ex)
                    {
                        // ignore..
                    }
                    m_socket.Close();
                }
                
                // The close is reported through the event queue, so OnClose runs on the thread
                // that calls ProcessEvent.
                m_netEventQueue.Enqueue(new CloseEvent());
            }
        }

        public bool PostSend(SendPacketMessage message = null)
        {
            // The message will not be sent, so its buffers are released here.
            if (CanPost() == false)
            {
                if (message != null)
                {
                    message.RelRef();
                }

                return false;
            }

            try
            {
                // A null message only drains what is already queued. A full queue drops this
                // message and closes the connection.
                if (message != null && !AddSendPendingQueue(message))
                {
                    message.RelRef();

                    // if failed, force disconnect
                    InternalClose();
                    return false;
                }

                // Only the caller that swaps 0 to 1 sends. Others return true, leaving their
                // message queued for the send-completion path to pick up.
                if (Interlocked.Exchange(ref m_sendSync, 1) != 0)
                {
                    return true;
                }

                // send pending = dequeue
                SendAsyncObject asyncObject = new SendAsyncObject();

                int numOfMerge = 0;
                SendPacketMessage pkt;
                // Drains every queued message into one gather send, so several messages can go out
                // in one BeginSend.
                while (m_sendPendingQueue.TryDequeue(out pkt))
                {
                    // InitializePacket receives the array of each message's first buffer, which
                    // starts with the 4-byte header.
                    InitializePacket(pkt.BufferList[0].BUFFER);
                    foreach (NetBuffer buffer in pkt.BufferList)
                    {
                        // Each buffer is encrypted in place after InitializePacket, skipping its
                        // 4-byte header: for a 100-byte buffer that is bytes 4 to 99, length 96.
                        if (buffer.IsEncrypt())
                        {
                            // 4바이트 header 제외 하고 암호화 수행
                            EncryptPacket(buffer.Cipher, buffer.BUFFER, 4, buffer.LENGTH - 4);
                        }
                        asyncObject.AddBuffer(buffer);
                        ++numOfMerge;
                    }
                }

                // Nothing was dequeued, so the method releases the send flag and then checks the
                // counter again, because another call may have queued a message after the drain
                // while the flag was still held.
                if (numOfMerge == 0)
                {
                    asyncObject.Clear();
                    Interlocked.Exchange(ref m_sendSync, 0);
                    if (Interlocked.CompareExchange(ref m_sendPendingCount, 0, 0) > 0)
                    {
                        return PostSend();
                    }
                    return false;
                }

                // For example, two messages of 3 and 1 buffers lower the counter by 4.
                Interlocked.Add(ref m_sendPendingCount, -1 * numOfMerge);

                asyncObject.WorkSocket = m_socket;
                m_socket.BeginSend(asyncObject.SEND_BUFFER_LIST, SocketFlags.None, m_sendComplete, asyncObject);
            }
            catch (SocketException ex)
            {
                // These codes mean the operation is still under way, not that the connection
                // failed.
                if (ex.SocketErrorCode == SocketError.IOPending || ex.SocketErrorCode == SocketError.WouldBlock)
                {
                    return true;
                }
                else
                {
                    InternalClose();
                    return false;
                }
            }
            catch (ObjectDisposedException ex) // host shut down the connection
            {
                InternalClose();
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        public void PostRecv(NetBuffer buffer = null)
        {
            // With no buffer given, a fresh one comes from the shared pool; a buffer holding
            // leftover bytes is passed in instead.
            if (buffer == null)
            {
                buffer = Singleton<BufferPool>.Instance.Allocate();
            }

            try
            {
                // Stops the receive chain once the session is closed, including a close that
                // parsing has just made.
                if (CanPost() == false) { return; }

                RecvAsyncObject asyncObject = new RecvAsyncObject();
                asyncObject.WorkSocket = m_socket;
                asyncObject.m_recvBuffer = buffer;

                // Receives after the LENGTH bytes already held, into the rest of the 2048 bytes:
                // with 20 leftover bytes, up to 2028 more are read.
                m_socket.BeginReceive(buffer.BUFFER, buffer.LENGTH, 2048 - buffer.LENGTH,
                    SocketFlags.None, m_recvComplete, asyncObject);
            }
            catch (System.Exception ex)
            {
                InternalClose();
            }
        }

        public bool ParsePacket(NetBuffer recvBuffer, int offset, ref int length)
        {
            // length is set only when a packet is consumed. On false it stays 0, and the caller
            // stops.
            length = 0;
            int remainingSize = recvBuffer.LENGTH - offset;
            // Four bytes or fewer cannot hold more than a header, so parsing waits for more data.
            if (remainingSize <= 4)
            {
                return false;
            }

            NetHeader header = new NetHeader(recvBuffer.BUFFER, offset);
            // A declared length over the 2048-byte buffer could never fit, and one below the
            // 4-byte header could never advance, so the stream is treated as corrupt.
            if (2048 < header.m_length || header.m_length < 4)
            {
                InternalClose();
                return false;
            }

            // The packet has not fully arrived yet, so its bytes stay in the buffer for the next
            // receive.
            if (remainingSize < header.m_length)
            {
                return false;
            }

            // Decrypts in place past the 4-byte header, matching how PostSend encrypted it.
            if (header.m_cipher != 0)
            {
                DecryptPacket(header.m_cipher, recvBuffer.BUFFER, offset + 4, header.m_length - 4);
            }

            // Type 0 is a message in one piece. One arriving while fragments are still being
            // assembled breaks the stream, and the connection is closed.
            if (header.m_type == 0)
            {
                if (m_packetMessage != null)
                {
                    InternalClose();
                    return false;
                }

                m_packetMessage = new RecvPacketMessage(recvBuffer, offset);
            }
            else
            {
                // Any other type is a fragment, and the first fragment starts a new message.
                if (m_packetMessage == null)
                {
                    m_packetMessage = new RecvPacketMessage();
                }

                if (!m_packetMessage.AddFragment(header, recvBuffer, offset))
                {
                    InternalClose();
                    return false;
                }

                // The message is still incomplete: this fragment is reported as consumed, and
                // m_packetMessage is kept for the next one.
                if (!m_packetMessage.IsComplete)
                {
                    length = header.m_length;
                    return true;
                }
            }

            // Option bit 8: the body is zlib-compressed, inflated here once the message is whole.
            if ((m_packetMessage.ContentHeader.m_option & Definition.CONTENT_HEADER_OPTION_COMPRESS) != 0)
            {
                m_packetMessage.Inflate();
            }

            // Option bit 4 routes the message to OnDirectRecvMessage on this receive thread.
            // Otherwise an extra reference goes with the RecvEvent, and ProcessEvent later
            // releases it.
            if ((m_packetMessage.ContentHeader.m_option & 4) != 4)
            {
                m_packetMessage.AddRef();
                m_netEventQueue.Enqueue(new RecvEvent(m_packetMessage));
            }
            else
            {
                OnDirectRecvMessage(m_packetMessage);
            }
            // Drops the session's own reference now that the event or the direct handler has the
            // message.
            m_packetMessage.RelRef();
            m_packetMessage = null;

            length = header.m_length;
            return true;
        }

        public virtual void ProcessEvent()
        {
            NetEvent netEvent = null;
            // Runs every queued event on the calling thread, in the order the events were queued.
            while (m_netEventQueue.TryDequeue(out netEvent))
            {
                if (netEvent.Type == ENetEventType.NE_Connected)
                {
                    ConnectEvent ptr = (ConnectEvent)netEvent;
                    OnConnectCompleted(ptr.m_result);
                }
                else if (netEvent.Type == ENetEventType.NE_Closed)
                {
                    OnDisconnectCompleted();
                }
                else if (netEvent.Type == ENetEventType.NE_Recv)
                {
                    RecvEvent ptr = (RecvEvent)netEvent;

                    // Option bit 2 marks a custom packet, as set by CustomSend.
                    if ((ptr.m_packetMessage.ContentHeader.m_option & 2) != 2)
                    {
                        OnRecvMessage(ptr.m_packetMessage);
                    }
                    else
                    {
                        OnCustomRecvMessage(ptr.m_packetMessage);
                    }

                    // Balances the AddRef taken in ParsePacket before the event was queued.
                    ptr.m_packetMessage.RelRef();
                }
            }
        }

        public void ProcessConnectedCompleted(IAsyncResult ar)
        {
            bool connected = true;

            try
            {
                ConnectAsyncObject asyncObject = (ConnectAsyncObject)ar.AsyncState;
                // EndConnect throws on a failed connect, which is reported as a false result
                // instead of escaping the callback.
                asyncObject.WorkSocket.EndConnect(ar);
            }
            catch (Exception ex)
            {
                connected = false;
            }

            // Cleared on success or failure, so CanPost can return true once connected.
            m_connectingSync = false;
            m_netEventQueue.Enqueue(new ConnectEvent(connected));
        }

        public void ProcessSendCompleted(IAsyncResult ar)
        {
            SendAsyncObject asyncObject = (SendAsyncObject)ar.AsyncState;
            try
            {
                asyncObject.Clear();
                asyncObject.WorkSocket.EndSend(ar);
                
                // Releases the send flag before calling PostSend, so PostSend can claim it again
                // and send what was queued during this send.
                Interlocked.Exchange(ref m_sendSync, 0);
                PostSend();
            }
            catch (SocketException ex)
            {
                // A socket error or a disposed socket during completion closes the session.
                InternalClose();
            }
            catch (ObjectDisposedException ex)
            {
                InternalClose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void ProcessRecvCompleted(IAsyncResult ar)
        {
            RecvAsyncObject asyncObject = (RecvAsyncObject)ar.AsyncState;
           
            try
            {
                int bytes = asyncObject.WorkSocket.EndReceive(ar);
                // Zero bytes means the peer closed its side; a session closed in the meantime also
                // stops here.
                if (0 >= bytes || IsClosed())
                {
                    InternalClose();
                    return;
                }

                //OnRecvCompleted handler
                OnRecvCompleted(asyncObject.m_recvBuffer, bytes);
            }
            catch (Exception ex)
            {
                // Any failure in EndReceive or in parsing closes the session, which ends the
                // receive chain.
                InternalClose();
            }
        }
        
        public void OnConnectCompleted(bool result)    // connection success & fail 
        {
            // Only the first callback manager hears about connects and closes.
            m_callbackManagerList[0].Call_OnConnect(result);
            if (!result)
            {
                // A failed connect closes the socket too, so OnClose follows it (the reconnecter
                // tries again on each close).
                InternalClose();
                return;
            }

            // A successful connect starts the receive chain with a fresh buffer.
            PostRecv();
        }

        public void OnRecvCompleted(NetBuffer recvBuffer, int bytes)
        {
            LastReceiveTime = Utils.GetTickCount();
            // New bytes are appended after any leftover from the previous receive.
            recvBuffer.LENGTH += bytes;

            int offset = 0;
            int length = 0;
            // Parses consecutive packets. For example, if 100 bytes hold packets of 40 and 40 plus
            // 20 bytes of a 50-byte packet, offset goes 0, 40, 80, and the third call returns
            // false.
            while (ParsePacket(recvBuffer, offset, ref length))
            {
                offset += length;
                if (recvBuffer.LENGTH <= offset)
                {
                    break;
                }
            }

            // Nothing was consumed, such as when only part of a header has arrived, so the same
            // buffer receives more data behind its bytes.
            if (offset == 0)
            {
                PostRecv(recvBuffer);
                return;
            }

            // 처리하지 않은 데이타가 있으면, 처리하지 않은 내용을 새로운 버퍼로 옮긴다.
            if ((recvBuffer.LENGTH - offset) > 0)
            {
                // In the example above, the 20 leftover bytes move to the start of a new buffer
                // with LENGTH 20, so the packet can complete there.
                NetBuffer newBuffer = Singleton<BufferPool>.Instance.Allocate();
                newBuffer.LENGTH = recvBuffer.LENGTH - offset;
                Buffer.BlockCopy(recvBuffer.BUFFER, offset, newBuffer.BUFFER, 0, newBuffer.LENGTH);

                PostRecv(newBuffer);
            }
            else
            {
                PostRecv();
            }

            // Releases this receive's hold on the old buffer once its bytes have been parsed or
            // copied out.
            recvBuffer.RelRef();
        }

        public void OnSendCompleted()
        {
            // Releases the send flag and drains any queued messages, like the tail of
            // ProcessSendCompleted.
            m_sendSync = 0;
			PostSend(null);
        }

        public void OnDisconnectCompleted()
        {
            m_callbackManagerList[0].Call_OnClose();
            // Dispose clears both queues after the close has been reported.
            Dispose();
        }
        
        protected virtual void OnDirectRecvMessage(RecvPacketMessage message) { }
        protected abstract void OnRecvMessage(RecvPacketMessage message);

        public void OnCustomRecvMessage(RecvPacketMessage message)
        {
            // Reads the protocol name and then the JSON text, the order in which CustomSend writes
            // them.
            PacketReader ar = new PacketReader(message);

            string protocolName;
            ar.Read(out protocolName);

            string jsonContent;
            ar.Read(out jsonContent);

            // 커스텀 한 것이 들어오면 JSON Object로 디코딩 해준다.
            JObject jsonObject = JsonConvert.DeserializeObject<JObject>(jsonContent);

            OnCustomRecvMessage(protocolName, jsonObject);
        }

        // server -> client
        public virtual void OnCustomRecvMessage(string protocol, JObject packet) { }

        public bool AddSendPendingQueue(SendPacketMessage message)
        {
            // The limit counts buffers: with 129 already pending, any new message is refused, and
            // PostSend then closes the session.
            if (128 < m_sendPendingCount)
            {
                return false;
            }

            m_sendPendingQueue.Enqueue(message);
            Interlocked.Add(ref m_sendPendingCount, message.Count);
            return true;
        }

        public bool IsClosed() { return m_closeSync == 1; }
        /// <summary>
        /// All four conditions must hold: a socket exists, it is connected, no connect is in
        /// progress, and the session is not closed.
        /// </summary>
        public bool CanPost() { return m_socket != null && IsConnected() && !IsConnecting() && !IsClosed();  }
        public bool IsConnected() { return m_socket == null ? false : m_socket.Connected; }
        public bool IsConnecting() { return m_connectingSync; }
        public bool IsInitialized() { return m_socket != null ? true : false; }

        /// <summary>
        /// Replaces the socket outright; the connection flags are not reset here.
        /// </summary>
        public void SetSocket(Socket socket) { m_socket = socket; }

        public void SetSocketOption()
        {
            m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            // Linger off lets Close return at once.
            m_socket.LingerState = new LingerOption(false, 0);
            // Disables Nagle's algorithm so small packets go out without delay.
            m_socket.NoDelay = true;
            // Socket buffers of 64000 bytes each way, far larger than one 2048-byte packet buffer.
            m_socket.ReceiveBufferSize = 64000;
            m_socket.SendBufferSize = 64000;
        }

        // Session의 영역을 사용할 수 있도록 필요한 정보를 등록한다.
        protected virtual void ReserveInitializationPacket(ref PacketWriter ar) { }

        // 패킷을 인코딩 할때, 최종적으로 header와 바이트 수를 채우기 위해서 패킷버퍼의 첫번째 4바이트를 구한다.
        protected virtual void InitializePacket(byte[] buffer) { }

        // 기존 Send
        public virtual bool Send(ISND pkt)
        {
            PacketWriter packetWriter = new PacketWriter(pkt.GetCipher());
            try
            {
                // Logging happens before the packet is built, and only when a logger is set.
                if (Global.PacketLogger != null)
                {
                    IPKT pktTemp = pkt.GetPkt();
                    Global.PacketLogger.Send(this, pkt.GetProtocol(), ConvertProtocol(pkt.GetProtocol()), ref pktTemp);
                }
                // The reserved fields are written before the packet body, and PostBuild then
                // finalizes the message.
                ReserveInitializationPacket(ref packetWriter);    // packet에 필요한 정보 등록
                pkt.RPC(ref packetWriter);                        // 패킷 내용 write
                packetWriter.PostBuild();
                return PostSend(packetWriter.GetPacketMessage());
            }
            catch (Exception)
            {
                // If building or posting throws, the message's buffers are released here.
                packetWriter.GetPacketMessage().RelRef();
                return false;
            }
        }

        // Task별 기능 수행
        public virtual void Send(TransactionTask task)
        {
            m_taskManager.Register(task);
            task.SetSession(this);
            task.Run();
        }

        // 패킷 이름 + json 정보로 패킷을 구성해서 보낸다.
        public virtual bool CustomSend(string protocol, JObject json)
        {
            // custom packet 커스텀 패킷
            PacketWriter packetWriter = new PacketWriter();
            try
            {
                // Options are reset so that only bit 2 is set, the custom marker ProcessEvent
                // checks on the receiving side.
                packetWriter.ContentHeader.m_option = 0; // clear
                packetWriter.ContentHeader.m_option |= 2; // set options ==>custom packet을 우리가 보낸다는 표기 
                packetWriter.Write(protocol);                               // Protocol name
                string jsonContent = JsonConvert.SerializeObject(json, Formatting.None);
                packetWriter.Write(jsonContent);                            // 실질적인 json 내용
                packetWriter.PostBuild();
                return PostSend(packetWriter.GetPacketMessage());
            }
            catch (Exception)
            {
                packetWriter.GetPacketMessage().RelRef();
                return false;
            }
        }

        public abstract void SendKeepAlive();
    }
}

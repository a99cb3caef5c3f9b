/*
 * Round-trip checks for the packet layer. Messages are written with PacketWriter or a packet's
 * RPC/Serialize, and PostBuild cuts them into frames. Frames are optionally ARC4-ciphered past the
 * 4-byte NetHeader, then fed to a socketless Session subclass: its ParsePacket rejoins fragments
 * and queues messages, and ProcessEvent hands them to OnRecvMessage. Other tests cover several
 * frames in one receive; partial, oversized and out-of-order frames; the bare
 * ContentWriter/ContentReader pair; and a real CAG_Session sending numbered ciphered requests over
 * a loopback TCP socket.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CAG_Packet;
using CGS_Packet;
using RenleVex;
using TalnoLia;
using TypeDefine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Messages built as Session.Send builds them (PacketWriter, RPC or Serialize, PostBuild), sent
    /// frame by frame through one ARC4 stream when the writer has a cipher, and joined again as
    /// Session.ParsePacket joins them (RecvPacketMessage, Inflate for the compress option).
    /// </summary>
    public class PacketTests
    {
        /// <summary>
        /// PostBuild has to run before GetPacketMessage so that headers and the frame split are in
        /// place; the frames come back in send order.
        /// </summary>
        static List<NetBuffer> Frames(PacketWriter writer)
        {
            writer.PostBuild();
            return writer.GetPacketMessage().BufferList;
        }

        /// <summary>What Session.PostSend does to each frame of a ciphered message.</summary>
        static void Encrypt(List<NetBuffer> frames, string key)
        {
            // One Arc4 stream serves every frame, so its keystream carries on from one frame to
            // the next. The receiver must decrypt the same frames in the same order with a stream
            // of the same key.
            Arc4 stream = new Arc4(key);
            foreach (NetBuffer frame in frames)
            {
                // Frames whose IsEncrypt is false stay plain and do not advance the keystream.
                if (frame.IsEncrypt())
                {
                    // Only bytes from offset 4 to the frame's end are ciphered. The 4-byte
                    // NetHeader stays readable, so a receiver can learn length and cipher before
                    // decrypting.
                    stream.Encrypt(frame.BUFFER, frame.BUFFER, 4, frame.LENGTH - 4);
                }
            }
        }

        /// <summary>A session with no socket: frames go straight to ParsePacket, ARC4 as CAG_Session.</summary>
        class ParseSession : Session
        {
            /// <summary>
            /// Null when the session is built without a key. DecryptPacket would then throw, so a
            /// keyless session may only receive frames that ask for no decryption.
            /// </summary>
            Arc4 m_recv;
            public List<RecvPacketMessage> Received = new List<RecvPacketMessage>();
            public ParseSession(string key) { m_recv = key == null ? null : new Arc4(key); }
            /// <summary>
            /// The cipher byte is ignored: every ciphered frame goes through the one receive
            /// stream, in arrival order.
            /// </summary>
            protected override void DecryptPacket(byte cipher, byte[] buffer, int offset, int length) { m_recv.Decrypt(buffer, buffer, offset, length); }
            /// <summary>
            /// AddRef takes a reference for the test before the message is stored, so it can still
            /// be read after ProcessEvent returns.
            /// </summary>
            protected override void OnRecvMessage(RecvPacketMessage message) { message.AddRef(); Received.Add(message); }
            public override string ConvertProtocol(ushort protocol) { return protocol.ToString(); }
            /// <summary>
            /// With no socket there is nothing to send.
            /// </summary>
            public override void SendKeepAlive() { }
        }

        /// <summary>
        /// Each frame must be accepted and consumed whole, with used equal to its LENGTH.
        /// ProcessEvent then delivers, and exactly one joined message must come out.
        /// </summary>
        static PacketReader Receive(List<NetBuffer> frames, string key = null)
        {
            var session = new ParseSession(key);
            foreach (NetBuffer frame in frames)
            {
                int used = 0;
                Assert.True(session.ParsePacket(frame, 0, ref used));
                Assert.Equal(frame.LENGTH, used);
            }
            session.ProcessEvent();
            return new PacketReader(Assert.Single(session.Received));
        }

        /// <summary>
        /// Simulates one socket receive that carried several frames back to back; BlockCopy throws
        /// if the frames together overrun joined.BUFFER.
        /// </summary>
        static NetBuffer Join(params NetBuffer[] frames)
        {
            var joined = new NetBuffer();
            foreach (NetBuffer frame in frames)
            {
                Buffer.BlockCopy(frame.BUFFER, 0, joined.BUFFER, joined.LENGTH, frame.LENGTH);
                joined.LENGTH += frame.LENGTH;
            }
            return joined;
        }

        /// <summary>
        /// Only the first frame is returned, so the text must be short enough for one NORMAL frame.
        /// </summary>
        static NetBuffer Message(ushort protocol, string text)
        {
            PacketWriter writer = new PacketWriter();
            writer.ContentHeader.m_protocol = protocol;
            writer.Write(text);
            return Frames(writer)[0];
        }

        static ObjectInfo Actor(ushort id) { return new ObjectInfo(OBJECT_TYPE.ACTOR, id); }

        [Fact]
        public void RenleVexShot_CarriesNestedStructsVectorsAndListInOneFrame()
        {
            // An id of 300 does not fit in a byte and a coordinate of 99999 does not fit in a
            // short, so any narrowing on the way would show as a mismatch.
            var picks = new List<PickObject>
            {
                new PickObject(Actor(7), DAMAGE_TYPE.SHOT_HEAD, 3, new Vector3D(-150, 20, 99999), new Vector3D(0, -90, 180), HIT_TYPE.HEAD),
                new PickObject(Actor(300), DAMAGE_TYPE.SHOT_BODY, 1, new Vector3D(1, 2, 3), new Vector3D(4, 5, 6), HIT_TYPE.NONE),
            };
            ISND snd = new SND_C_HS_SHOT(Actor(2), ITEM_CODE.AK47, 4, new Vector3D(-1, 0, 1), new Vector3D(10, 20, 30), picks);
            // Receive below is given no key, so this passes only if ParsePacket asks for no
            // decryption of the frame written with this cipher value.
            PacketWriter writer = new PacketWriter(snd.GetCipher());
            snd.RPC(ref writer);
            List<NetBuffer> frames = Frames(writer);

            Assert.Single(frames);
            // The NetHeader sits at offset 0 and the ContentHeader right after it, at offset 4.
            Assert.Equal((byte)NetHeaderType.NORMAL, new NetHeader(frames[0].BUFFER, 0).m_type);
            Assert.Equal(snd.GetProtocol(), new ContentHeader(frames[0].BUFFER, 4).m_protocol);

            PacketReader reader = Receive(frames);
            var shot = new PKT_C_HS_SHOT(ref reader);
            Assert.Equal(2, shot.m_shooter.m_id);
            Assert.Equal(OBJECT_TYPE.ACTOR, shot.m_shooter.m_type);
            Assert.Equal(ITEM_CODE.AK47, (int)shot.m_itemCode);
            Assert.Equal(4, shot.m_itemLevel);
            Assert.Equal(new Vector3D(-1, 0, 1), shot.m_shooterPos);
            Assert.Equal(new Vector3D(10, 20, 30), shot.m_shooterRot);
            // Assert.Equal compares the lists item by item, so each PickObject, with its nested
            // ObjectInfo and vectors, must come back equal and in order.
            Assert.Equal(picks, shot.m_pickObjList);
        }

        [Fact]
        public void RenleVexShot_WithoutPickList_ReadsBackNull()
        {
            // A null pick list must come back as null rather than as an empty list, so the wire
            // form keeps null apart from zero items.
            ISND snd = new SND_C_HS_SHOT(Actor(2), ITEM_CODE.AWP, 1, new Vector3D(), new Vector3D(), null);
            PacketWriter writer = new PacketWriter();
            snd.RPC(ref writer);
            PacketReader reader = Receive(Frames(writer));
            Assert.Null(new PKT_C_HS_SHOT(ref reader).m_pickObjList);
        }

        [Fact]
        public void CgsRewardBoxReply_CarriesDateTimesAndStructList()
        {
            // Milliseconds on one time and DateTime.MinValue on the other check that neither is
            // truncated or clamped; a third time travels inside the struct list.
            DateTime free = new DateTime(2026, 12, 24, 8, 30, 15, 123), medal = DateTime.MinValue;
            var boxes = new List<RewardBoxInfo> { new RewardBoxInfo(5, SEASONGRADE_CODE.SILVER_1, 42, (BOX_SLOT)2, free.AddHours(3)) };
            int taskId = 77;
            CGS_Result result = (CGS_Result)0;
            // The packet constructor takes its scalar fields by ref, hence the locals.
            var sent = new PKT_GS_C_GET_PLAYER_REWARD_BOX(ref taskId, ref result, ref free, ref medal, boxes);
            PacketWriter writer = new PacketWriter();
            sent.Serialize(ref writer);

            PacketReader reader = Receive(Frames(writer));
            var got = new PKT_GS_C_GET_PLAYER_REWARD_BOX(ref reader);
            Assert.Equal(77, got.m_taskId);
            Assert.Equal(free, got.m_freeRewardTime);
            Assert.Equal(medal, got.m_medalRewardTime);
            Assert.Equal(boxes, got.m_rewardBoxList);
        }

        [Fact]
        public void LongCagLogin_SplitsIntoFragmentsThatJoinBack()
        {
            int taskId = 3;
            // The 1500-character nickname forces fragmentation. The access key mixes non-ASCII and
            // ASCII characters to check that string text survives the split.
            string nickname = new string('n', 1500), accessKey = "key-é-한";
            COUNTRYCODE_CODE country = 82;
            var sent = new PKT_C_AG_NICKNAME_LOGIN(ref taskId, ref nickname, ref country, ref accessKey);
            PacketWriter writer = new PacketWriter();
            sent.Serialize(ref writer);
            List<NetBuffer> frames = Frames(writer);

            // One FRAGMENT frame followed by one FRAGMENT_END frame, and neither may exceed
            // NET_BUFFER_SIZE.
            Assert.Equal(2, frames.Count);
            Assert.Equal((byte)NetHeaderType.FRAGMENT, new NetHeader(frames[0].BUFFER, 0).m_type);
            Assert.Equal((byte)NetHeaderType.FRAGMENT_END, new NetHeader(frames[1].BUFFER, 0).m_type);
            Assert.All(frames, f => Assert.True(f.LENGTH <= Definition.NET_BUFFER_SIZE));

            PacketReader reader = Receive(frames);
            var got = new PKT_C_AG_NICKNAME_LOGIN(ref reader);
            Assert.Equal(nickname, got.m_nickname);
            Assert.Equal(82, (int)got.m_coutryCode);
            Assert.Equal(accessKey, got.m_accessKey);
        }

        [Fact]
        public void Arc4CipheredFragments_AreUnreadableOnTheWireAndDecryptInFrameOrder()
        {
            PacketWriter writer = new PacketWriter(Definition.ARC4_CIPHER);
            writer.ContentHeader.m_protocol = 1234;
            // 1200 characters need two frames, and the two frames then share one keystream.
            string text = new string('x', 1200);
            writer.Write(text);
            List<NetBuffer> frames = Frames(writer);
            Assert.Equal(2, frames.Count);

            Encrypt(frames, "0123456789abcdef");

            // On the wire the NetHeader stays plain, the rest (content header included) is not.
            Assert.Equal(Definition.ARC4_CIPHER, new NetHeader(frames[1].BUFFER, 0).m_cipher);
            // Once ciphered, the bytes at offset 4 no longer read back as protocol 1234.
            Assert.NotEqual(1234, new ContentHeader(frames[0].BUFFER, 4).m_protocol);

            // A fresh Arc4 with the same key decrypts the two frames in the order Encrypt ciphered
            // them.
            PacketReader reader = Receive(frames, "0123456789abcdef");
            string got;
            reader.Read(out got);
            Assert.Equal(text, got);
        }

        [Fact]
        public void CompressedMessage_SpanningFrames_InflatesBehindItsPlainSequenceSlot()
        {
            // A fixed seed makes the text the same on every run, and 16 letters give it enough
            // repetition to shrink under compression.
            var random = new Random(5);
            var text = new StringBuilder();
            for (int i = 0; i < 3000; ++i)
            {
                text.Append((char)('a' + random.Next(16)));
            }
            PacketWriter writer = new PacketWriter();
            writer.ContentHeader.m_option = Definition.CONTENT_HEADER_OPTION_COMPRESS;
            writer.Write(0);                  // sequence slot (CAG_Session.ReserveInitializationPacket)
            writer.Write(text.ToString());   // 6004 bytes plain
            writer.Write(-5L);
            List<NetBuffer> frames = Frames(writer);

            Assert.Equal(2, frames.Count);    // smaller than the 3 frames it takes plain
            // The session writes its sequence number after PostBuild, in the plain slot.
            BitConverter.GetBytes(9).CopyTo(frames[0].BUFFER, 16);

            // Reading back 9 shows that the int at offset 16 stayed uncompressed ahead of the
            // inflated string and long. Offset 16 is the 4 NetHeader bytes plus the content header
            // that come before it.
            PacketReader reader = Receive(frames);
            int sequence;
            string got;
            long tail;
            reader.Read(out sequence);
            reader.Read(out got);
            reader.Read(out tail);
            Assert.Equal(9, sequence);
            Assert.Equal(text.ToString(), got);
            Assert.Equal(-5L, tail);
            // Reading past the last field throws a plain Exception instead of returning zero.
            Assert.Throws<Exception>(() => { int more; reader.Read(out more); });
        }

        [Fact]
        public void ContentWriterAndReader_PairForEveryFieldOfAShot()
        {
            var picks = new List<PickObject> { new PickObject(Actor(9), DAMAGE_TYPE.KNIFE_BODY, 2, new Vector3D(1, -2, 3), new Vector3D(), HIT_TYPE.HEAD) };
            ObjectInfo shooter = Actor(1);
            ITEM_CODE item = ITEM_CODE.M4A1;
            byte level = 3;
            Vector3D pos = new Vector3D(5, 6, 7), rot = new Vector3D(-8, 0, 8);
            var sent = new PKT_HS_C_SHOT(ref shooter, ref item, ref level, ref pos, ref rot, picks);
            // ContentWriter and ContentReader carry the content alone, with no NetHeader, frames
            // or session.
            ContentWriter writer = new ContentWriter();
            sent.Serialize(ref writer);

            ContentReader reader = new ContentReader(writer.GetMessage());
            var got = new PKT_HS_C_SHOT(ref reader);
            Assert.Equal(shooter, got.m_shooter);
            Assert.Equal(3, got.m_itemLevel);
            Assert.Equal(pos, got.m_shooterPos);
            Assert.Equal(rot, got.m_shooterRot);
            Assert.Equal(picks, got.m_pickObjList);
            // After the packet the reader must sit exactly at the end, so reading one more byte
            // fails.
            Assert.Throws<Exception>(() => { byte more; reader.Read(out more); });
        }

        [Fact]
        public void ContentReader_RefusesAStringLongerThanTheBytesLeft()
        {
            ContentWriter writer = new ContentWriter();
            // The int 5 is read back as a string length, but only one char's bytes follow, so Read
            // must throw rather than read past the message.
            writer.Write(5);
            writer.Write('a');
            ContentReader reader = new ContentReader(writer.GetMessage());
            Assert.Throws<Exception>(() => { string s; reader.Read(out s); });
        }

        [Fact]
        public void ParsePacket_TakesWholeMessagesFromOneReceive_AndWaitsForTheRestOfAPartOne()
        {
            NetBuffer first = Message(1, "one"), second = Message(2, "two"), third = Message(3, "three");
            NetBuffer received = Join(first, second, third);
            // Cutting 2 bytes leaves the third message incomplete, as when a receive ends
            // mid-frame.
            received.LENGTH -= 2;
            var session = new ParseSession(null);

            int offset = 0, used = 0;
            // Each call takes one frame from the given offset and reports its length in used; the
            // caller advances offset by that amount.
            Assert.True(session.ParsePacket(received, offset, ref used));
            offset += used;
            Assert.True(session.ParsePacket(received, offset, ref used));
            offset += used;
            Assert.Equal(first.LENGTH + second.LENGTH, offset);
            // An incomplete frame is not an error: ParsePacket returns false, consumes nothing
            // (used is 0) and leaves the session open to wait for more bytes.
            Assert.False(session.ParsePacket(received, offset, ref used));
            Assert.Equal(0, used);

            // Messages reach Received only in ProcessEvent, in the order their frames were parsed.
            session.ProcessEvent();
            Assert.Equal(new ushort[] { 1, 2 }, session.Received.ConvertAll(m => m.ContentHeader.m_protocol));
            string text;
            new PacketReader(session.Received[1]).Read(out text);
            Assert.Equal("two", text);
            Assert.False(session.IsClosed());
        }

        [Fact]
        public void ParsePacket_ClosesOnAFrameLongerThanABuffer()
        {
            NetBuffer frame = Message(1, "x");
            // The first two NetHeader bytes hold the frame length, low byte first, so 0x01 then
            // 0x08 reads as 0x0801.
            frame.BUFFER[0] = 0x01;
            frame.BUFFER[1] = 0x08;     // 2049
            // A LENGTH of 2048 presents the data as one full buffer, so only the header's length
            // is out of range.
            frame.LENGTH = 2048;
            var session = new ParseSession(null);
            int used = 0;
            // A length beyond a buffer makes ParsePacket return false and close the session
            // instead of waiting.
            Assert.False(session.ParsePacket(frame, 0, ref used));
            Assert.True(session.IsClosed());
        }

        [Fact]
        public void ParsePacket_ClosesOnAWholeMessageInsideAFragmentedOne()
        {
            PacketWriter writer = new PacketWriter();
            writer.Write(new string('f', 1500));
            var session = new ParseSession(null);
            int used = 0;
            // Only the first FRAGMENT frame of the long message is parsed, which leaves the
            // session partway through a fragmented message.
            Assert.True(session.ParsePacket(Frames(writer)[0], 0, ref used));
            // A NORMAL frame arriving before FRAGMENT_END breaks the fragment sequence and closes
            // the session.
            Assert.False(session.ParsePacket(Message(1, "whole"), 0, ref used));
            Assert.True(session.IsClosed());
        }

        [Fact]
        public void CagSession_SendsNumberedArc4FramesOverTheSocket()
        {
            // Port 0 lets the system pick a free loopback port, which is read back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var session = new CAG_Session();
            session.Initialize(new List<CallbackManager> { new CallbackManager() }, new TransactionTaskManager());
            Assert.True(session.InternalConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                peer.ReceiveTimeout = 5000;
                // Polls for at most 500 × 10 ms, about 5 s. It pumps ProcessEvent so the
                // connection completes and CanPost is true before any Send.
                for (int i = 0; i < 500 && !session.CanPost(); ++i)
                {
                    Thread.Sleep(10);
                    session.ProcessEvent();
                }
                const string hexKey = "00112233445566778899aabbccddeeff";
                // The session is given the key in Aes256-encrypted form, while the peer below uses
                // hexKey directly; frames that decrypt correctly show InitializeCipher recovered
                // hexKey.
                session.InitializeCipher(Aes256.Encrypt(hexKey, ""));
                var first = new TSK_C_AG_NICKNAME_LOGIN("first", 82, "k1");
                var second = new TSK_C_AG_NICKNAME_LOGIN("second", 1, "k2");
                session.Send(first);
                session.Send(second);

                // One Arc4 serves both frames, because they were ciphered on one stream and must
                // be decrypted in the order they were sent.
                var server = new Arc4(hexKey);
                NetworkStream stream = peer.GetStream();
                int sequence = 0;
                foreach (TSK_C_AG_NICKNAME_LOGIN task in new[] { first, second })
                {
                    NetBuffer frame = new NetBuffer();
                    // The plain 4-byte NetHeader is read first. Its m_length counts the header
                    // too, so m_length - 4 bytes remain.
                    stream.ReadExactly(frame.BUFFER, 0, 4);
                    NetHeader header = new NetHeader(frame.BUFFER, 0);
                    Assert.Equal(Definition.ARC4_CIPHER, header.m_cipher);
                    stream.ReadExactly(frame.BUFFER, 4, header.m_length - 4);
                    frame.LENGTH = header.m_length;
                    server.Decrypt(frame.BUFFER, frame.BUFFER, 4, frame.LENGTH - 4);

                    var message = new RecvPacketMessage(frame, 0);
                    Assert.Equal(100, message.ContentHeader.m_protocol);
                    Assert.Equal(Definition.CONTENT_HEADER_OPTION_TRANSACTION_TASK, message.ContentHeader.m_option);
                    PacketReader reader = new PacketReader(message);
                    int number;
                    // Each Send puts a sequence number ahead of the request body, counting 1 then
                    // 2 across the two sends.
                    reader.Read(out number);
                    Assert.Equal(++sequence, number);
                    var request = new PKT_C_AG_NICKNAME_LOGIN(ref reader);
                    Assert.Equal(task.TaskId, request.m_taskId);
                    Assert.Equal(task == first ? "first" : "second", request.m_nickname);
                }
            }
            // The client session is closed before the listener stops; the using block has already
            // disposed the accepted peer.
            session.InternalClose();
            listener.Stop();
        }
    }
}

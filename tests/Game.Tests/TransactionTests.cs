/*
 * Timeout and routing checks for transaction tasks. TransactionTaskManager.Process, given the
 * current tick, calls back with TIMEOUT_STATUS on tasks past their life and drops them. A
 * CAG_Session set up with a manager takes its ARC4 key from the version reply and then hands each
 * ciphered reply to the task whose id it carries.
 */
using System.Collections.Generic;
using CAG_Packet;
using CGS_Packet;
using TalnoLia;
using TypeDefine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A game-server task (10 s life) in the manager that NetManager.Process drives every frame.
    /// </summary>
    public class TransactionTests
    {
        [Fact]
        public void UnansweredTask_TimesOutOnceItsLifeHasPassed_AndLeavesTheManager()
        {
            var manager = new TransactionTaskManager();
            var seen = new List<CGS_Status_Info>();
            var task = new TSK_C_GS_GET_INVITE_CLAN_LIST((status, reply) => seen.Add(status));
            manager.Register(task);
            // Process is given explicit ticks from this base, so the test steps time forward
            // without waiting.
            long now = Utils.GetTickCount();

            // At the registration tick the task is still alive: no callback fires, and GetTask
            // still finds it by TaskId.
            manager.Process(now);
            Assert.Empty(seen);
            Assert.Same(task, manager.GetTask(task.TaskId));

            // 10001 ms is just past the 10 s life, so this Process fires the callback once with
            // TIMEOUT_STATUS and removes the task.
            manager.Process(now + 10001);
            Assert.Equal(new[] { CGS_Status_Info.TIMEOUT_STATUS }, seen);
            Assert.Null(manager.GetTask(task.TaskId));

            // A removed task is never timed out again.
            manager.Process(now + 20000);
            Assert.Single(seen);
        }

        [Fact]
        public void EveryExpiredTask_TimesOutInTheSameProcess()
        {
            var manager = new TransactionTaskManager();
            int timeouts = 0;
            for (int i = 0; i < 3; ++i)
            {
                manager.Register(new TSK_C_GS_GET_INVITE_CLAN_LIST((status, reply) => ++timeouts));
            }

            // Every task registered above is past its life at this tick, so one call times out all
            // three and empties the list.
            manager.Process(Utils.GetTickCount() + 10001);
            Assert.Equal(3, timeouts);
            Assert.Empty(manager.GetTaskList());
        }

        static NetBuffer Reply(ushort protocol, byte cipher, IPKT pkt)
        {
            PacketWriter writer = new PacketWriter(cipher);
            writer.ContentHeader.m_option = Definition.CONTENT_HEADER_OPTION_TRANSACTION_TASK;
            writer.ContentHeader.m_protocol = protocol;
            ((dynamic)pkt).Serialize(ref writer);
            writer.PostBuild();
            // Only the first frame is returned, so each reply must fit in one frame.
            return writer.GetPacketMessage().BufferList[0];
        }

        [Fact]
        public void CagSession_TakesItsCipherKeyFromTheVersionReply_AndRoutesRepliesByTaskId()
        {
            var manager = new TransactionTaskManager();
            var session = new CAG_Session();
            session.Initialize(new List<CallbackManager>(), manager);
            var version = new TSK_C_AG_CHECK_VERSION(1, 2, 3, (status, reply) => Assert.Equal(CAG_Status_Info.CHECK_VERSION__SUCCESS, status));
            string token = null;
            var login = new TSK_C_AG_NICKNAME_LOGIN("nick", 82, "key", (status, reply) => token = reply.m_gameToken);
            manager.Register(version);
            manager.Register(login);
            version.SetSession(session);
            login.SetSession(session);

            int id = version.TaskId, used = 0;
            CAG_Result result = CAG_Result.CHECK_VERSION__SUCCESS;
            string hexKey = "00112233445566778899aabbccddeeff", key = Aes256.Encrypt(hexKey, "");
            // The version reply goes out with cipher 0 because the session has no key yet. Its key
            // field carries hexKey in Aes256-encrypted form.
            Assert.True(session.ParsePacket(Reply(5000, 0, new PKT_AG_C_CHECK_VERSION(ref id, ref result, ref key)), 0, ref used));
            session.ProcessEvent();
            // A handled reply removes its task from the manager.
            Assert.Null(manager.GetTask(version.TaskId));

            // The next frames come ARC4-ciphered with that key; one for a task id nobody waits for.
            var server = new Arc4(hexKey);
            result = CAG_Result.NICKNAME_LOGIN__SUCCESS;
            // Task id 999 matches no registered task. Its frame still passes through the session's
            // receive stream, which keeps the login frame after it decrypting in step with the
            // server's stream.
            foreach (int taskId in new[] { 999, login.TaskId })
            {
                // id and result are passed by ref, so they are set before each packet is built.
                id = taskId;
                string gameToken = "token-" + taskId;
                NetBuffer frame = Reply(5100, Definition.ARC4_CIPHER, new PKT_AG_C_NICKNAME_LOGIN(ref id, ref result, ref gameToken));
                server.Encrypt(frame.BUFFER, frame.BUFFER, 4, frame.LENGTH - 4);
                Assert.True(session.ParsePacket(frame, 0, ref used));
            }
            session.ProcessEvent();

            // Only the login task's callback ran, and it got the token from its own reply.
            Assert.Equal("token-" + login.TaskId, token);
            Assert.Empty(manager.GetTaskList());
        }
    }
}

using System.Collections.Generic;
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
            long now = Utils.GetTickCount();

            manager.Process(now);
            Assert.Empty(seen);
            Assert.Same(task, manager.GetTask(task.TaskId));

            manager.Process(now + 10001);
            Assert.Equal(new[] { CGS_Status_Info.TIMEOUT_STATUS }, seen);
            Assert.Null(manager.GetTask(task.TaskId));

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

            manager.Process(Utils.GetTickCount() + 10001);
            Assert.Equal(3, timeouts);
            Assert.Empty(manager.GetTaskList());
        }

        [Fact]
        public void Task_IsDoneOnlyByItsOwnReply_AndPassesTheReplyResult()
        {
            CGS_Status_Info? seen = null;
            var task = new TSK_C_GS_GET_INVITE_CLAN_LIST((status, reply) => seen = status);
            int taskId = 4;
            CGS_Result result = CGS_Result.GET_INVITE_CLAN_LIST__UNKNOWN_ERROR;
            var sent = new PKT_GS_C_GET_INVITE_CLAN_LIST(ref taskId, ref result, new List<ClanInviteInfo>());
            PacketWriter writer = new PacketWriter();
            sent.Serialize(ref writer);
            writer.PostBuild();
            PacketReader reader = new PacketReader(new RecvPacketMessage(writer.GetPacketMessage().BufferList[0], 0));

            Assert.Equal(ETransactionResult.ER_Progress, task.Execute(20183, ref reader));
            Assert.Null(seen);
            Assert.Equal(ETransactionResult.ER_Done, task.Execute(20182, ref reader));
            Assert.Equal(CGS_Status_Info.GET_INVITE_CLAN_LIST__UNKNOWN_ERROR, seen);
        }
    }
}

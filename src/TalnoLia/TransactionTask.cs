/*
 * Base for a pending request with a deadline: the deadline is fixed at construction as the current
 * tick count plus the timeout, and Close succeeds only once, so the manager removes a task a
 * single time.
 */
using System;

namespace TalnoLia
{
	public abstract class TransactionTask
	{
		public int TaskId { get; set; }

		private long m_lifeTime;
		protected Session m_session;
		private bool m_isClose = false;
		
		public TransactionTask( long timeoutTime)
		{
			m_lifeTime = Utils.GetTickCount() + timeoutTime;
		}
		public void SetSession(Session session)
		{
			m_session = session;
		}
		public bool IsAlive(long current)
		{
			// The task expires as soon as current reaches the deadline.
			return current < m_lifeTime;
		}
		public abstract void Run();
		public abstract ETransactionResult Execute(UInt16 protocol, ref PacketReader reader);
		public abstract void Timeout();
		public virtual bool Close()
		{
			if (m_isClose)
				return false;

			m_isClose = true;

			return true;
		}
	}
}

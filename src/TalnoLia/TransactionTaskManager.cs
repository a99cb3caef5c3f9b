/*
 * Keeps the pending transaction tasks and gives each an id. On Process it times out the tasks past
 * their deadline and drops them, reporting the task count to an optional callback after every
 * change.
 */
using System;
using System.Collections.Generic;

namespace TalnoLia
{
	public class TransactionTaskManager
	{
		private List<TransactionTask> m_taskList = new List<TransactionTask>();
		private Int32 m_idGenerator;
    
        Action<int> m_taskChangedCallback;

		public TransactionTaskManager()
		{

		}

        public void SetTaskChangedCallback(Action<int> taskChangedCallback)
        {
            m_taskChangedCallback = taskChangedCallback;
        }

		public void Register(TransactionTask task)
		{
			// Ids start at 1 and increase by one per registration; they are not reused after a
			// task leaves.
			task.TaskId = (m_idGenerator += 1);
			m_taskList.Add(task);

            if (m_taskChangedCallback != null)
                m_taskChangedCallback(m_taskList.Count);
        }
		public void UnRegister(TransactionTask task)
		{
			m_taskList.Remove(task);

            if (m_taskChangedCallback != null)
                m_taskChangedCallback(m_taskList.Count);
        }
		public TransactionTask GetTask(Int32 id)
		{
			return m_taskList.Find(item => { return item.TaskId == id; });
		}
		public List<TransactionTask> GetTaskList()
		{
			// Returns the live list, not a copy, so changes made through it skip the callback.
			return m_taskList;
		}
		public void Process(long current)
		{
			for (int i = 0; i < m_taskList.Count; i++)
			{
				if (!m_taskList[i].IsAlive(current))
				{
					m_taskList[i].Timeout();
					if (m_taskList[i].Close())
					{
						UnRegister(m_taskList[i]);
						// The removal shifts the next task into slot i, so i steps back to visit
						// it.
						--i;
					}
				}
			}
		}
	}
}

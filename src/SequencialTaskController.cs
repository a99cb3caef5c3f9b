/*
 * Runs queued steps one after another inside a single coroutine, where each step is either a
 * callback invoked at once or an enumerator started through XSceneManager and waited on. Callers
 * fill the queue with Add and then run Run, which drains the queue and waits a frame after every
 * step. When the queue is empty it sets IsDone and fires the completion callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public sealed class SequencialTaskController
{
	private class XTask
	{
		public IEnumerator enumerator;
		public System.Action callback;

		public XTask(IEnumerator _enumerator)
		{
			this.enumerator = _enumerator;
		}

		public XTask(System.Action _callback)
		{
			this.callback = _callback;
		}
	}

	private System.Action callbackOnComplete;
	private Queue<XTask> enumerators = new Queue<XTask>();

	public System.Action CallbackOnComplete
	{
		set
		{
			this.callbackOnComplete = value;
		}
	}

	public bool IsDone { get; private set; }
	public float Progress { get; private set; }

	public SequencialTaskController(System.Action completeCallback)
	{
		this.callbackOnComplete = completeCallback;
	}

	public void Clear()
	{
		this.enumerators.Clear();
	}

	public void Add(IEnumerator enumerator)
	{
		XTask newTask = new XTask(enumerator);
		this.enumerators.Enqueue(newTask);
	}

	public void Add(System.Action action)
	{
		XTask newTask = new XTask(action);
		this.enumerators.Enqueue(newTask);
	}

	public IEnumerator Run()
	{
		int totalCount = this.enumerators.Count;
		int index = 0;
		while (this.enumerators.Count > 0)
		{
			{
				// Progress counts the step about to run, so 4 queued steps give 0.25, 0.5, 0.75
				// and 1; an empty queue skips the loop and never divides by zero.
				int newIndex = index = index + 1;
				this.Progress = (float)newIndex / (float)totalCount;
			}

			XTask task = this.enumerators.Dequeue();

			if(task.callback!=null)
			{
				task.callback();
			}
			if (task.enumerator != null)
			{
				yield return XSceneManager.Instance.StartCoroutine(task.enumerator);
			}
			yield return null;
		}
		this.IsDone = true;
		this.Progress = 1f;

		if(this.callbackOnComplete != null)
		{
			this.callbackOnComplete();
		}
		yield return null;
	}
}

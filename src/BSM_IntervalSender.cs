/*
 * Calls a callback when a countdown, fed elapsed time through Update, reaches zero, either once or
 * every internval seconds until Stop; sendCount counts the calls.
 */
using UnityEngine;
using System;

public class BSM_IntervalSender
{
	float sendTimer;
	public Action SendFunction;
	public float internval;
	bool runable;
	bool autoRepeat;
	public byte sendCount;

	public BSM_IntervalSender(float intervalTime, Action function)
	{
		internval = intervalTime;
		SendFunction = function;
	}

	public void Start(bool repeat = true)
	{
		runable = true;
		autoRepeat = repeat;
		sendCount = 10;
	}

	public void Stop()
	{
		runable = false;
	}

	public void Update(float time)
	{
		if (!runable)
		{
			return;
		}

		// sendTimer starts at 0 and Stop does not reset it, so the first Update after the first
		// Start fires at once.
		sendTimer -= time;
		if (sendTimer <= 0f)
		{
			SendFunction.Invoke();

			runable = false;
			// sendCount is a byte, so one call past 255 wraps it to 0.
			sendCount++;
			if (autoRepeat)
			{
				sendTimer = internval;
				runable = true;
			}
		}
	}

	public void ResetSendCount()
	{
		sendCount = 0;
	}
}

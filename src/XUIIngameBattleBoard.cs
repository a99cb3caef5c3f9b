/*
 * Queues in-game announcement banners and shows them one at a time. The static SetBattleBoard
 * overloads can be called from anywhere; they append to a shared list, but types at or above
 * GetFlag go to the front. Each frame, UpdateBattleBoard either counts down the current banner's
 * time and then hides it, or takes the next entry. That entry can first trigger the kill or
 * headshot banner through mainType, then activates the board whose type matches, fills its labels,
 * replays its tweeners and plays a random clip. OnEnable clears the queue and caches each board's
 * labels and tweeners, which the update relies on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Inspector settings for one announcement. The NonSerialized label and tweener fields are filled
/// by InitBoard when the UI is enabled.
/// </summary>
[System.Serializable]
public class XBattleBoardObject
{
	public int priority = 2;

	public eIngameBattleBoard type;

	public GameObject BattleBoardObject;

	public string txtBattleBoard;

	/// <summary>
	/// When this board is the kill or headshot banner, its delay is copied and used to hold back
	/// the sound of the board shown with it.
	/// </summary>
	[Range(0f, 3f)]
	public float postAudioDelay;

	public AudioClip[] m_audioClip;

	[System.NonSerialized]
	public UILabel txtLabel_01;

	[System.NonSerialized]
	public UILabel txtLabel_02;

	[System.NonSerialized]
	public UITweener[] twneer;
}

[System.Serializable]
public class XBattleBoardSubObject
{
	public eIngameBattleBoardSub type;

	public string txtBattleBoard;
}

/// <summary>
/// mainType selects the kill or headshot banner, and type selects the board from battleBoardObject.
/// The first SetBattleBoard overload never sets mainType, so it stays None there.
/// </summary>
public class XBattleBoardValue
{
	public eIngameBattleBoard mainType = eIngameBattleBoard.None;

	public eIngameBattleBoard type = eIngameBattleBoard.None;

	public eIngameBattleBoardSub typeSub;

	public int score01;

	public int score02;
}

public class XUIIngameBattleBoard : XUIBase
{
	/// <summary>
	/// Name put into the FirstBlood format strings. It is set whenever an entity is passed to
	/// SetBattleBoard and cleared on enable.
	/// </summary>
	public static string firstEntity;

	public List<XBattleBoardObject> battleBoardObject;

	public List<XBattleBoardSubObject> battleBoardSubObject;

	public float battleBoardDelay = 1.2f;

	/// <summary>
	/// A value above zero means a board is on screen; the next queued entry is taken only after
	/// this reaches zero and another frame runs.
	/// </summary>
	private float battleBoardLeftDelay;

	/// <summary>
	/// Static, so entries can be queued while no instance is active, but OnEnable clears them.
	/// </summary>
	private static List<XBattleBoardValue> battleBoardList = new List<XBattleBoardValue>();

	private XBattleBoardObject prevObject;

	public XBattleBoardObject killObject;

	public XBattleBoardObject headshotObject;

	private XBattleBoardValue tmpValue;

	/// <summary>
	/// Maximum capacity is 100 characters; appending past that makes StringBuilder throw.
	/// </summary>
	private StringBuilder sbText = new StringBuilder(100, 100);

	/// <summary>
	/// Taken from the last kill or headshot banner shown. It keeps that value for later entries
	/// that have no banner.
	/// </summary>
	private float postAudioDelay;

	private void OnEnable()
	{
		firstEntity = null;
		battleBoardList.Clear();
		// Hides every child first, so nothing from a previous session stays visible.
		for (int i = 0; i < base.transform.childCount; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(false);
		}
		// The kill and headshot boards are used without a null check, while list entries with no
		// object are skipped.
		InitBoard(killObject);
		InitBoard(headshotObject);
		for (int j = 0; j < battleBoardObject.Count; j++)
		{
			if (!(battleBoardObject[j].BattleBoardObject == null))
			{
				InitBoard(battleBoardObject[j]);
			}
		}
	}

	private void InitBoard(XBattleBoardObject board)
	{
		// A label named "label01" becomes the main line; any other label becomes the sub line, and
		// if there are several, the last one found is kept.
		UILabel[] componentsInChildren = board.BattleBoardObject.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].name.Equals("label01"))
			{
				board.txtLabel_01 = componentsInChildren[i];
			}
			else
			{
				board.txtLabel_02 = componentsInChildren[i];
			}
		}
		board.twneer = board.BattleBoardObject.GetComponentsInChildren<UITweener>(true);
		board.BattleBoardObject.SetActive(false);
	}

	private void Update()
	{
		UpdateBattleBoard();
	}

	public static void SetBattleBoard(eIngameBattleBoard type, int score01 = 0, eIngameBattleBoardSub typeSub = eIngameBattleBoardSub.None, int score02 = 0, string entity = null)
	{
		XBattleBoardValue xBattleBoardValue = new XBattleBoardValue();
		xBattleBoardValue.type = type;
		xBattleBoardValue.typeSub = typeSub;
		xBattleBoardValue.score01 = score01;
		xBattleBoardValue.score02 = score02;
		if (entity != null)
		{
			firstEntity = entity;
		}
		// Jumps the queue. If the list is [A, B], adding a GetFlag entry gives [GetFlag, A, B], so
		// among several such entries the newest shows first.
		if (type >= eIngameBattleBoard.GetFlag)
		{
			battleBoardList.Insert(0, xBattleBoardValue);
		}
		else
		{
			battleBoardList.Add(xBattleBoardValue);
		}
	}

	/// <summary>
	/// Same ordering rule, but it leaves firstEntity unchanged and queues val as given, including
	/// its mainType.
	/// </summary>
	public static void SetBattleBoard(XBattleBoardValue val)
	{
		if (val.type >= eIngameBattleBoard.GetFlag)
		{
			battleBoardList.Insert(0, val);
		}
		else
		{
			battleBoardList.Add(val);
		}
	}

	private void UpdateBattleBoard()
	{
		if (battleBoardLeftDelay > 0f)
		{
			battleBoardLeftDelay -= Time.deltaTime;
			// When the time runs out, the current board and both banners are hidden together.
			if (battleBoardLeftDelay <= 0f)
			{
				if (prevObject != null && prevObject.BattleBoardObject != null)
				{
					prevObject.BattleBoardObject.SetActive(false);
				}
				killObject.BattleBoardObject.SetActive(false);
				headshotObject.BattleBoardObject.SetActive(false);
			}
		}
		else
		{
			if (battleBoardList.Count <= 0)
			{
				return;
			}
			// Dequeues from the front and starts the display timer.
			tmpValue = battleBoardList[0];
			battleBoardList.RemoveAt(0);
			battleBoardLeftDelay = battleBoardDelay;
			if (tmpValue.mainType == eIngameBattleBoard.Kill)
			{
				killObject.BattleBoardObject.SetActive(true);
				for (int i = 0; i < killObject.twneer.Length; i++)
				{
					killObject.twneer[i].ResetToBeginning();
					killObject.twneer[i].PlayForward();
				}
				StartCoroutine(PlayEffectSound(killObject, 0f));
				// Stores the banner's delay so the matching board's sound plays after the banner's
				// own sound.
				postAudioDelay = killObject.postAudioDelay;
			}
			if (tmpValue.mainType == eIngameBattleBoard.HeadShot)
			{
				headshotObject.BattleBoardObject.SetActive(true);
				for (int j = 0; j < headshotObject.twneer.Length; j++)
				{
					headshotObject.twneer[j].ResetToBeginning();
					headshotObject.twneer[j].PlayForward();
				}
				StartCoroutine(PlayEffectSound(headshotObject, 0f));
				postAudioDelay = headshotObject.postAudioDelay;
			}
			// Picks the first board whose type matches. If none matches, only the banner (if any)
			// is shown, with no further sound or text.
			prevObject = battleBoardObject.Find((XBattleBoardObject x) => x.type == tmpValue.type);
			if (prevObject == null)
			{
				return;
			}
			if (prevObject.BattleBoardObject != null)
			{
				prevObject.BattleBoardObject.SetActive(true);
			}
			if (!string.IsNullOrEmpty(prevObject.txtBattleBoard) && prevObject.txtLabel_01 != null)
			{
				if (prevObject.type == eIngameBattleBoard.FirstBloodAlly || prevObject.type == eIngameBattleBoard.FirstBloodEnemy)
				{
					// FirstBlood text is a format string whose {0} is firstEntity, or empty when
					// it is unset.
					string value = string.Format(prevObject.txtBattleBoard, (firstEntity != null) ? firstEntity : string.Empty);
					sbText.Length = 0;
					sbText.Append(value);
					// The score is appended only when positive; text "Kill" with score 100 becomes
					// "Kill  +100".
					if (tmpValue.score01 > 0)
					{
						sbText.Append("  +");
						sbText.Append(tmpValue.score01);
					}
					prevObject.txtLabel_01.text = sbText.ToString();
				}
				else
				{
					sbText.Length = 0;
					sbText.Append(prevObject.txtBattleBoard);
					if (tmpValue.score01 > 0)
					{
						sbText.Append("  +");
						sbText.Append(tmpValue.score01);
					}
					prevObject.txtLabel_01.text = sbText.ToString();
				}
				// The sub line shows the matching sub-type text plus score02, for example "Assist
				// +50". Otherwise the sub line is cleared so text from an earlier entry does not
				// remain.
				if (tmpValue.typeSub != eIngameBattleBoardSub.None && tmpValue.score02 > 0)
				{
					XBattleBoardSubObject xBattleBoardSubObject = battleBoardSubObject.Find((XBattleBoardSubObject x) => x.type == tmpValue.typeSub);
					sbText.Length = 0;
					sbText.Append(xBattleBoardSubObject.txtBattleBoard);
					sbText.Append("  +");
					sbText.Append(tmpValue.score02);
					prevObject.txtLabel_02.text = sbText.ToString();
				}
				else
				{
					prevObject.txtLabel_02.text = string.Empty;
				}
			}
			// The board's own clip waits for postAudioDelay, which is 0 unless a banner has set
			// it.
			StartCoroutine(PlayEffectSound(prevObject, postAudioDelay));
			for (int k = 0; prevObject.twneer != null && k < prevObject.twneer.Length; k++)
			{
				prevObject.twneer[k].ResetToBeginning();
				prevObject.twneer[k].PlayForward();
			}
		}
	}

	private IEnumerator PlayEffectSound(XBattleBoardObject boardObject, float postDelay)
	{
		// Boards without clips play nothing and skip the wait.
		if (boardObject.m_audioClip == null || boardObject.m_audioClip.Length <= 0)
		{
			yield break;
		}
		if (postDelay > 0f)
		{
			yield return new WaitForSeconds(postDelay);
		}
		// The integer Random.Range excludes its upper bound, so any clip index in the array can be
		// chosen.
		XSoundManager.Instance.PlayFXSound(boardObject.m_audioClip[Random.Range(0, boardObject.m_audioClip.Length)], true, default(Vector3));
	}
}

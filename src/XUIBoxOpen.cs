/*
 * Plays the reward-box opening sequence and then shows a summary grid of everything received. The
 * static rewardItem list must be filled before the panel is shown. Showing the panel runs
 * Initialize, which starts OpenStep. OpenStep opens the 3D box and reveals one reward at a time
 * through StartOpen, which rebuilds the card and starts either ExpGain or CoinGain as the one
 * tracked gain animation. After the last reward, or when skip is pressed, Result stops every
 * coroutine and builds the grid, which ResultStep reveals card by card; closing to the lobby only
 * works once that reveal is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XUIBoxOpen : XUIBase
{

	public UITexture iconItem;
	//------------------------------------------------------------
	// property
	public static TypeDefine.RewardBoxInfo boxInfo;
	static List<TypeDefine.ItemRewardInfo> _rewardItem;
	/// <summary>
	/// The getter creates an empty list on first use, so Count checks never see null. Assigning
	/// null just makes the next read create a new empty list.
	/// </summary>
	public static List<TypeDefine.ItemRewardInfo> rewardItem
	{
	    get
	    {
		    if (_rewardItem == null)
		    {
			    _rewardItem = new List<TypeDefine.ItemRewardInfo>();
		    }

		    return _rewardItem;
	    }
	    set { _rewardItem = value; }
	}

	public GameObject openParent;
	public GameObject openAnimParent;

	public XUICard uiCard;
	public GameObject cardParent;
	public UILabel txtName;
	public UILabel txtNum;
	public UILabel txtLeftCardNum;
	public UILabel txtInfoName;
	public UILabel txtInfoLevel;
	public UISprite imgGauge;
	public UILabel txtInfoCount;
	public UILabel txtInfoUpCount;
	public GameObject objUpgrade;
	public UILabel txtCoinCount;
	public GameObject objBarNormal;
	public GameObject objBarUpgrade;
	public GameObject objCardOpenEffect;
	public GameObject objCardSkipEffect;
	public GameObject objSkipParent;

	/// <summary>
	/// The alarm widget placed under objUpgrade. It is created on the first Initialize and kept for
	/// later shows.
	/// </summary>
	GameObject upgradeUI = null;

	Animator animator = null;
	/// <summary>
	/// The name of the card placed in the scene, captured in Initialize. It is reapplied to every
	/// replacement card, so the card object keeps the same name after being rebuilt.
	/// </summary>
	string szCardName = string.Empty;
	public float startBoxAnimTime = 0.5f;
	public float startCardAnimTime = 3.0f;
	public float boxSkipTime = 2.7f;
	public float cardUpTime = 0.5f;
	public float coinUpTime = 1f;

	/// <summary>
	/// The running ExpGain or CoinGain coroutine. It is stopped before the next one starts, so two
	/// animations never write to the same labels.
	/// </summary>
	Coroutine corutineGain = null;

	public GameObject resultParent;
	public UIGrid cardGrid;
	public GameObject cardItem;
	private List<XUIBoxOpenResultCard> vCardList = new List<XUIBoxOpenResultCard>();
	public float resultCardStartDelay = 0.1f;
	/// <summary>
	/// Becomes true only when ResultStep has revealed every result card. Until then OnClickClose,
	/// from the button or Escape, does nothing.
	/// </summary>
	bool bEnableClose = false;

	/// <summary>
	/// Showing the panel runs the whole setup again. Hiding it also hides the 3D box scene's
	/// children when that scene exists.
	/// </summary>
	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);

		if (visible)
		{
			Initialize();
		}
		else if (XBoxOpenScene.Instance != null)
		{
			// 로비 3d 캐릭터 숨김 처리
			XBoxOpenScene.Instance.SetActiveChild(false);
		}
	}

	public void Initialize()
	{
		// 오픈 정보 없으면 리턴~
		if (rewardItem.Count <= 0 || XBoxOpenScene.Instance == null)
		{
			// With no rewards or no 3D box scene there is nothing to play, so the panel hides
			// itself. The hide path does not call Initialize, so this cannot loop.
			SetVisible(false);
			return;
		}

		XUIManager.BackGroundEnable = true;

		XBoxOpenScene.Instance.SetTexture(iconItem);

		openParent.SetActive(true);
		openAnimParent.SetActive(false);
		resultParent.SetActive(false);
		objCardOpenEffect.SetActive(false);
		objCardSkipEffect.SetActive(false);
		objSkipParent.SetActive(false);

		// OpenStep uses this animator to jump the card reveal forward when the player taps.
		animator = openAnimParent.GetComponent<Animator>();

		szCardName = uiCard.name;

		txtLeftCardNum.text = rewardItem.Count.ToString();

		// Reuses an existing CARD_ALARM unit, or generates one and keeps it hidden, then
		// instantiates a copy under objUpgrade with only the upgrade mark on.
		if (upgradeUI == null)
		{
			XUIBase ui = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
			if (ui == null)
			{
				ui = XUIManager.Instance.GenerateUIUnit(TypeDefine.UI_CODE.CARD_ALARM);
				ui.SetVisible(false);
			}

			XUICard_Alarm card = NGUITools.AddChild(objUpgrade, ui.gameObject).GetComponent<XUICard_Alarm>();
			card.SetNewEnable(false);
			card.SetUpgradeEnable(true);

			upgradeUI = card.gameObject;
		}

		// This runs on every show, so each time the panel becomes visible a fresh sequence starts.
		StartCoroutine(OpenStep());
	}

	void OnEnable()
	{
		XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.NONE, false);
	}

	void Update()
	{
		if(XUIManager.IsBlockButton == false && Input.GetKeyUp(KeyCode.Escape))
		{
			OnClickClose();
		}
	}

	/// <summary>
	/// Timing with the default values: wait 0.5 s, start the box opening, then wait 3 s before the
	/// skip button and the first card appear. For each reward, a mouse-up within 2.7 s jumps the
	/// animation to 85% of its current state. A further mouse-up then advances to the next reward.
	/// </summary>
	IEnumerator OpenStep()
	{
		yield return new WaitForSeconds(startBoxAnimTime);

		XBoxOpenScene.Instance.StartOpen();

		yield return new WaitForSeconds(startCardAnimTime);

		objSkipParent.SetActive(true);

		for (int i = 0; i < rewardItem.Count; i++)
		{
			// 카드 등장 블라인드 이펙트 끔
			objCardOpenEffect.SetActive(false);
			objCardSkipEffect.SetActive(false);
			openAnimParent.SetActive(false);

			StartOpen(rewardItem[i]);

			// Shows how many cards are still unopened. With 3 rewards it reads 2, 1, 0 as each
			// card appears.
			txtLeftCardNum.text = (rewardItem.Count - i - 1).ToString();
			float skipTime = boxSkipTime;
			while (skipTime > 0)
			{
				if (Input.GetMouseButtonUp(0))
				{
					int animationHash = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
					animator.Play(animationHash, 0, 0.85f);
					// The skip effect appears only while the opening effect is inactive.
					objCardSkipEffect.SetActive(!objCardOpenEffect.activeSelf);
					break;
				}

				yield return null;

				skipTime -= Time.deltaTime;
			}

			XBoxOpenScene.Instance.openEffect.SetActive(false);

			// Waits one frame so the mouse-up that skipped the animation is not read again as the
			// tap that advances.
			yield return null;

			while (!Input.GetMouseButtonUp(0))
			{
				yield return null;
			}

			yield return null;
		}

		Result();
	}

	/// <summary>
	/// Returns with no change when the reward has no item-table row, so the previous card stays on
	/// screen. Otherwise it destroys the old card at once, so cardParent holds only one card, and
	/// builds the new one.
	/// </summary>
	void StartOpen(TypeDefine.ItemRewardInfo item)
	{
		GameDesignData.ITEM_Table.Row row = XTableManager.GetItemTable(item.m_code, item.m_level);
		if (row == null)
		{
			return;
		}

		if (uiCard != null)
		{
			GameObject.DestroyImmediate(uiCard.gameObject);
		}

		GameObject go = GameDesignDataExtend.GetCardPrefab(row).gameObject;
		uiCard = NGUITools.AddChild(cardParent, go).GetComponent<XUICard>();
		uiCard.name = szCardName;
		uiCard.transform.localScale = Vector3.one;
		uiCard.gameObject.SetActive(true);
		uiCard.Init(item);

		txtName.text = GameDesignDataExtend.GetLocalize(row.NAME);
		txtNum.text = string.Format("x{0}", item.m_count);
		txtInfoName.text = GameDesignDataExtend.GetLocalize(row.NAME);

		int itemExp = 0;
		TypeDefine.InventoryItem invItem = XEntityManager.Instance.FindItem(item.m_code);
		// A different code means the reward is not in the inventory, so the experience shown stays
		// 0. The level label still uses the level of the returned item.
		if (invItem.m_itemCode == item.m_code)
		{
			itemExp = invItem.m_exp;
		}

		txtInfoLevel.text = string.Format("Lv.{0}", invItem.m_level);

		if (corutineGain != null) StopCoroutine(corutineGain);

		// Cards show a count and a progress bar. Gems and gold are handled in the else branch as a
		// running currency total.
		if (row.TYPE != TypeDefine.ITEM_TYPE.GEM && row.TYPE != TypeDefine.ITEM_TYPE.GOLD)
		{
			txtNum.text = string.Format("x{0}", item.m_count);

			txtInfoLevel.gameObject.SetActive(true);
			objBarNormal.SetActive(true);
			objBarUpgrade.SetActive(false);
			txtCoinCount.gameObject.SetActive(false);

			// The grade row for the owned level supplies the number of cards needed, which becomes
			// ExpGain's target.
			GameDesignData.ITEMGRADE_Table.Row tblGrade = XTableManager.TableItemGrade.Get(row.GRADE, invItem.m_level);
			corutineGain = StartCoroutine(ExpGain(item.m_count, itemExp, tblGrade));
		}
		// 코인계열
		else
		{
			txtNum.text = string.Format("+{0}", item.m_count);

			txtInfoLevel.gameObject.SetActive(false);
			objBarNormal.SetActive(false);
			objBarUpgrade.SetActive(false);
			txtCoinCount.gameObject.SetActive(true);

			uiCard.m_labelCount.text = string.Empty; // 코인은 카드 카운트 표시 숨김

			if (row.TYPE == TypeDefine.ITEM_TYPE.GEM)
			{
				corutineGain = StartCoroutine(CoinGain(item.m_count, XEntityManager.Instance.Gem));
			}
			else
			{
				corutineGain = StartCoroutine(CoinGain(item.m_count, XEntityManager.Instance.Gold));
			}
		}

		openAnimParent.SetActive(true);

		// Switching the effect off and then on makes it re-enabled for every card, even when it
		// was already active.
		XBoxOpenScene.Instance.openEffect.SetActive(false);
		XBoxOpenScene.Instance.openEffect.SetActive(true);
	}

	/// <summary>
	/// The bar starts at now minus gain, holds for 2 s, then climbs by gain/coinUpTime per second,
	/// so it reaches now in coinUpTime seconds. Example: gain 5, now 12, NEED_CARD 10 starts at
	/// 7/10 with the gauge at 0.7, then climbs to 12/10. The upgrade bar takes over once the count
	/// reaches 10. With no grade row, the target falls back to now.
	/// </summary>
	IEnumerator ExpGain(int gain, int now, GameDesignData.ITEMGRADE_Table.Row tblGrade)
	{
		float prev = now - gain;
		float step = gain / coinUpTime;

		float needCard = now;
		if (tblGrade != null)
		{
			needCard = tblGrade.NEED_CARD;
		}

		txtInfoCount.text = txtInfoUpCount.text = string.Format("{0}/{1}", (int)prev, needCard);
		imgGauge.fillAmount = ((int)prev) / needCard;
		objBarUpgrade.SetActive((int)prev >= needCard);
		if (objBarUpgrade.activeSelf)
		{
			objBarNormal.SetActive(false);
		}

		// The tweens under the normal bar restart when the animation begins and are disabled when
		// it ends.
		UITweener[] tween = objBarNormal.GetComponentsInChildren<UITweener>(true);
		for (int i = 0; i < tween.Length; ++i)
		{
			tween[i].enabled = true;
			tween[i].ResetToBeginning();
			tween[i].PlayForward();
		}

		yield return new WaitForSeconds(2f);

		while (true)
		{
			prev += step * Time.deltaTime;

			txtInfoCount.text = txtInfoUpCount.text = string.Format("{0}/{1}", (int)prev, needCard);
			imgGauge.fillAmount = prev / needCard;
			objBarUpgrade.SetActive((int)prev >= needCard);
			if (objBarUpgrade.activeSelf)
			{
				objBarNormal.SetActive(false);
			}

			if (prev >= now)
			{
				txtInfoCount.text = txtInfoUpCount.text = string.Format("{0}/{1}", now, needCard);
				imgGauge.fillAmount = now / needCard;
				objBarUpgrade.SetActive((int)prev >= needCard);
				if (objBarUpgrade.activeSelf)
				{
					objBarNormal.SetActive(false);
				}

				for (int i = 0; i < tween.Length; i++)
				{
					tween[i].enabled = false;
				}
				break;
			}

			yield return null;
		}
	}

	/// <summary>
	/// Counts a currency label from now minus gain up to now, after a 1.5 s hold, in coinUpTime
	/// seconds. Example: gain 100, now 250 shows 150 and rises to 250. The D2 format pads to at
	/// least two digits, so 7 shows as 07.
	/// </summary>
	IEnumerator CoinGain(int gain, int now)
	{
		objBarNormal.SetActive(false);
		objBarUpgrade.SetActive(false);

		float prev = now - gain;
		float step = gain / coinUpTime;

		txtCoinCount.text = string.Format("{0:D2}", (int)prev);

		yield return new WaitForSeconds(1.5f);

		while (true)
		{
			prev += step * Time.deltaTime;

			if (prev >= now)
			{
				txtCoinCount.text = string.Format("{0:D2}", now);
				break;
			}

			txtCoinCount.text = string.Format("{0:D2}", (int)prev);

			yield return null;
		}
	}

	/// <summary>
	/// StopAllCoroutines also ends OpenStep when this is reached through skip, as well as any
	/// running gain animation. The old grid children are destroyed before one result card is built
	/// per reward.
	/// </summary>
	void Result()
	{
		StopAllCoroutines();

		openParent.SetActive(false);
		resultParent.SetActive(true);

		// 결과 카드 리스트업
		GameDesignDataExtend.DestroyChildrenSafe(cardGrid.transform);
		vCardList.Clear();
		for (int i = 0; i < rewardItem.Count; ++i)
		{
			GameObject go = GameObject.Instantiate(cardItem);
			go.transform.parent = cardGrid.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;

			XUIBoxOpenResultCard boxOpenResultCard = go.GetComponent<XUIBoxOpenResultCard>();
			boxOpenResultCard.SetInfo(rewardItem[i]);
			vCardList.Add(boxOpenResultCard);
		}
		// Repositions the grid once, after every card has been added.
		cardGrid.Reposition();

		StartCoroutine(ResultStep());
	}

	/// <summary>
	/// Hides every card, then shows them one at a time with resultCardStartDelay between them; 5
	/// cards at 0.1 s finish after 0.5 s. Each activation triggers the card's OnEnable, which
	/// applies its info again.
	/// </summary>
	IEnumerator ResultStep()
	{
		for (int i = 0; i < vCardList.Count; ++i)
		{
			vCardList[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < vCardList.Count; ++i)
		{
			yield return new WaitForSeconds(resultCardStartDelay);

			vCardList[i].gameObject.SetActive(true);
		}

		bEnableClose = true;
	}

	public void OnClickClose()
	{
		if (!bEnableClose)
		{
			return;
		}

		XSceneManager.Instance.LoadScene(eSceneType.Lobby, true);
	}

	/// <summary>
	/// Ignored while the results are already showing, so the grid is not rebuilt and its reveal not
	/// restarted.
	/// </summary>
	public void OnClickSkip()
	{
		if (resultParent.activeSelf)
		{
			return;
		}

		Result();
	}
}

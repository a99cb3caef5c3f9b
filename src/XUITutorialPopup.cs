/*
 * Runs a tutorial overlay one step at a time, with each step read from a table. ShowTutorial loads
 * the row for an index, hides every panel, activates the child of tutorialPanel named after that
 * index, fills in the text panel that PANEL_TYPE picks, and starts PreAction. PreAction waits, per
 * step, for the screen the step targets to appear or settle; then ShowMainPanel reveals the
 * overlay, its buttons and the touch ring. Accepting saves the next index and runs EndAction,
 * which presses the matching control on the underlying screen and then moves to NEXT_INDEX or
 * finishes. tblTutorial is the shared current step, and clearing it makes further accepts do
 * nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;


public class XUITutorialPopup : XUIBase
{
	public XUITutorialPanel				imagePanel;
	public XUITutorialPanel				dialoguePanel;
	public XUITutorialPanel				cutPanel;
	public GameObject					tutorialPanel;
	public GameObject					objTouchRing;
	public UITexture					imgGuide;
	public GameObject					objBlock;
	public GameObject					btnTouch;
	public GameObject[]					btnSkip;
	public GameObject[]					objNext;
	public AudioClip					touchClip;
	/// <summary>
	/// Row of the step on screen. It is null when no step is active, and OnClickAccept and
	/// EndAction then return at once.
	/// </summary>
	public GameDesignData.TUTORIAL_Table.Row tblTutorial = null;
	public const			uint toturialFinishIndex = 1000000;

	/// <summary>
	/// Child of tutorialPanel whose name equals the index as text; for step 1018, that is a child
	/// named "1018". It stays null when no child matches.
	/// </summary>
	private GameObject childPanel = null;
	/// <summary>
	/// For SUB steps, the transform named "dialogue" inside childPanel. Update keeps the dialogue
	/// panel on it.
	/// </summary>
	private Transform transDialogue = null;

	/// <summary>
	/// Seconds after which steps 10001 and 10002 accept themselves through Invoke.
	/// </summary>
	public float ingameDescSkipTime = 10f;

	/// <summary>
	/// Accept button found in childPanel. Update makes the touch ring follow it.
	/// </summary>
	private GameObject objBtnAccept = null;
	/// <summary>
	/// Static, so it outlives this popup. EndAction stores here the step to resume after a click
	/// that changes screen, and TutorialFinish stores the end value sent to the server.
	/// </summary>
	public static uint nextTutorialIndex = 0;

	/// <summary>
	/// Tutorial steps the game itself saves: GAME_PLAY is the step shown on the result screen after
	/// the tutorial match.
	/// </summary>
	public enum StepIndex : uint
	{
		GAME_PLAY = 1008,
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Following every frame, rather than placing once, keeps the ring and the dialogue on
		// targets that move or animate.
		if( objBtnAccept != null )
		{
			objTouchRing.transform.position = objBtnAccept.transform.position;
		}

		if( transDialogue != null )
		{
			dialoguePanel.objParent.transform.position = transDialogue.transform.position;
		}
	}

	public void ShowTutorial( uint index )
	{
		// An unknown index leaves the popup untouched and starts nothing.
		tblTutorial = XTableManager.TableTutorial.Get( index );
		if( tblTutorial == null )
			return;

		SetVisible( true );

		// Everything starts hidden except the block screen, so input is held off until PreAction
		// and ShowMainPanel decide what to show.
		btnTouch.SetActive( false );
		tutorialPanel.SetActive(false);
		objBlock.SetActive( true );
		objTouchRing.SetActive( false );
		
		imagePanel.objParent.SetActive(false);
		dialoguePanel.objParent.SetActive(false);
		cutPanel.objParent.SetActive(false);

		for( int i = 0; i < objNext.Length; i++ )
		{
			// Next arrows show only when the step uses the tap button.
			objNext[i].SetActive( tblTutorial.USE_TAB_BUTTON == TypeDefine.TUTORIAL_USE_TAB_BUTTON.ON );
		}

		transDialogue = null;
		childPanel = null;
		// Only the child whose name matches the index stays active. With no match, every child is
		// hidden and childPanel stays null.
		for( int i = 0; i < tutorialPanel.transform.childCount; ++i ) 
		{
			Transform child = tutorialPanel.transform.GetChild(i);
			if( child == null )
				continue;

			child.gameObject.SetActive( string.Equals(child.name, index.ToString()) );
			if( child.gameObject.activeSelf )
				childPanel = child.gameObject;
		}

		// PANEL_TYPE picks which panel gets the localized text. Other values set no text.
		switch( (int)tblTutorial.PANEL_TYPE )
		{
		case TypeDefine.TUTORIAL_PANEL_TYPE.MAIN:
			{
				imagePanel.txtDesc.text = GameDesignDataExtend.GetLocalize( tblTutorial.CONTENT );
				// The guide image is loaded through XUpdateManager, with imgGuide passed as the
				// "texture" target.
				if( tblTutorial.GUIDE_IMG != TypeDefine.RESOURCE_CODE.NONE )
				{
					GameDesignData.RESOURCE_Table.Row tbl = XTableManager.TableResource.Get( tblTutorial.GUIDE_IMG );

					load_t param = new load_t( gameObject, XUpdateManager.SetTexture, tbl );
					param.Put( "texture", imgGuide );
					
					XUpdateManager.Open( param );
				}
			}break;
			
		case TypeDefine.TUTORIAL_PANEL_TYPE.CUT:
			{
				cutPanel.txtDesc.text = GameDesignDataExtend.GetLocalize( tblTutorial.CONTENT );
			}break;

		case TypeDefine.TUTORIAL_PANEL_TYPE.SUB:
			{
				// A SUB step shows the dialogue panel only if its child holds a "dialogue"
				// transform.
				if( childPanel != null )
				{
					Transform[] trans = childPanel.GetComponentsInChildren<Transform>();
					transDialogue = Array.Find( trans, (i) => { return string.Equals("dialogue", i.name); } );
					if( transDialogue != null )
					{
						dialoguePanel.objParent.SetActive(true);
						dialoguePanel.objParent.transform.position = transDialogue.transform.position;
						dialoguePanel.txtDesc.text = GameDesignDataExtend.GetLocalize(tblTutorial.CONTENT);
					}
				}
			}break;
		}

		// Display waits for the coroutine, so it can wait on other screens first.
		StartCoroutine( PreAction() );
	}

	void ShowMainPanel()
	{
		// MAIN and CUT panels become visible here. A SUB dialogue was already shown by
		// ShowTutorial.
		imagePanel.objParent.SetActive( tblTutorial.PANEL_TYPE == TypeDefine.TUTORIAL_PANEL_TYPE.MAIN );
		cutPanel.objParent.SetActive( tblTutorial.PANEL_TYPE == TypeDefine.TUTORIAL_PANEL_TYPE.CUT );

		objBtnAccept = null;
		// The touch ring appears only when the step's child holds a "BtnAccept" transform;
		// otherwise it stays hidden as ShowTutorial left it.
		if( childPanel != null )
		{
			Transform[] trans = childPanel.GetComponentsInChildren<Transform>();
			Transform trans_accep = Array.Find( trans, (i) => { return string.Equals("BtnAccept", i.name); } );
			if( trans_accep != null )
			{
				objBtnAccept = trans_accep.gameObject;
				objTouchRing.SetActive(true);
				objTouchRing.transform.position = trans_accep.transform.position;
			}
		}

		btnTouch.SetActive( tblTutorial.USE_TAB_BUTTON == TypeDefine.TUTORIAL_USE_TAB_BUTTON.ON );
		objBlock.SetActive( tblTutorial.USE_BLOCK_SCREEN == TypeDefine.TUTORIAL_USE_BLOCK_SCREEN.ON );
		// Skip buttons follow the table's SIKP_INSERT_INDEX flag.
		for( int i = 0; i < btnSkip.Length; i++ )
		{
			btnSkip[i].SetActive( tblTutorial.SIKP_INSERT_INDEX == TypeDefine.TUTORIAL_SIKP_INSERT_INDEX.ON );
		}

		tutorialPanel.SetActive( true );
	}

	IEnumerator PreAction()
	{
		// Yielding one frame first means the overlay never appears in the same frame as
		// ShowTutorial.
		yield return 0;
		// Steps not listed go straight to ShowMainPanel after that frame.
		switch( tblTutorial.INDEX )
		{
		// Step 1024 opens the inventory if the lobby is visible, then waits for the inventory
		// screen plus half a second.
		case 1024:
			{
				XUILobby uiLobby = null;
				// GetUIUnit is polled each frame until it returns the screen. If it never does,
				// the coroutine keeps waiting and the overlay stays hidden.
				while( uiLobby == null )
				{
					uiLobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
					yield return null;
				}

				if( uiLobby.Visible )
					uiLobby.OnClickInventory();

				XUIInventory uiinven = null;
				while( uiinven == null )
				{
					uiinven = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;
					yield return null;
				}
				yield return new WaitForSeconds(0.5f);
			}break;

		// Step 1022 lifts the block so the upgrade screen can be used. It waits for that screen
		// and any level-up popup to close, then accepts itself, so ShowMainPanel is never reached.
		case 1022:
			{
				XUICardUpgrade uiUpgrade = null;
				while( uiUpgrade == null )
				{
					uiUpgrade = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CardUpgrade) as XUICardUpgrade;
					yield return null;
				}

				objBlock.SetActive(false);

				while(uiUpgrade.Visible)
					yield return null;

				XUIAccountLevelUp uiLevelup = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.PopupExpUp) as XUIAccountLevelUp;
				while(uiLevelup != null && uiLevelup.Visible)
					yield return null;

				OnClickAccept();
				yield break;
			}

		// Step 1004 polls every 0.1 s for the group matching screen.
		case 1004:
			{
				XUIMatching_Group uiGroup = null;
				while( uiGroup == null )
				{
					uiGroup = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
					yield return new WaitForSeconds(0.1f);
				}
			}break;
			
		// Step 1011 waits until the result screen sets endAnim.
		case 1011:
			{
				XUIResult uiResult = null;
				while( uiResult == null )
				{
					uiResult = XUIManager.Instance.GetUIUnit( TypeDefine.UI_CODE.OutgameResult ) as XUIResult;
					yield return new WaitForSeconds(0.1f);
				}

				while( uiResult.endAnim == false )
				{
					yield return new WaitForSeconds(0.1f);
				}
			}break;

		// Description steps accept themselves after ingameDescSkipTime unless EndAction cancels
		// the Invoke first.
		case 10001:
			{
				Invoke("OnClickAccept", ingameDescSkipTime);
			}
			break;
		case 10002:
			{
				Invoke("OnClickAccept", ingameDescSkipTime);
			}
			break;
			
		// When box slot 0 lacks the tutorial reward, step 1014 shows 1016 instead and ends without
		// calling ShowMainPanel. Otherwise it waits until the box can be opened.
		case 1014:
			{
				XUILobby uiLobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
				if( uiLobby.boxSlot[0] == null || uiLobby.boxSlot[0].selectTable == null || uiLobby.boxSlot[0].selectTable.CODE != TypeDefine.REWARD_CODE.TUTORIAL_REWARD )
				{
					XUIManager.ShowTutorial( 1016 ); // 처음 오픈 시 해당 상자가 없을 경우는 튜토리얼을 다음으로 진행시킴
					yield break;
				}
				while( uiLobby.boxSlot[0].IsOpenable() == false )
					yield return null;
			}break;

		case 1018:
			XUIInventory uiInventory = null;
			while( uiInventory == null )
			{
				uiInventory = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;
				yield return new WaitForSeconds(0.1f);
			}

			yield return new WaitForSeconds(0.5f);
		break;

		// Steps 1026 and 1027 only wait one second.
		case 1026:
		case 1027:
			yield return new WaitForSeconds(1f);
			break;
		}

		ShowMainPanel();
	}

	IEnumerator EndAction()
	{
		// An accept arriving after tblTutorial was cleared ends here, so the step's click is not
		// repeated.
		if( tblTutorial == null )
		{
			yield break;
		}

		// The row is copied and the field cleared at once, so accepts during the waits below
		// return early.
		GameDesignData.TUTORIAL_Table.Row tmpTable = tblTutorial;
		tblTutorial = null;
		btnTouch.SetActive(false);
		tutorialPanel.SetActive(false);

		switch( tmpTable.INDEX )
		{
		// Steps 1003, 1004, 1006 and 1011 press a control that changes screen. They store
		// NEXT_INDEX in nextTutorialIndex and end without showing the next step themselves.
		case 1003:
			{
				XUILobby uiLobby1 = null;
				while (uiLobby1 == null )
				{
					uiLobby1 = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
					yield return null;
				}
				uiLobby1.OnClickCompetitiveBattle();

				nextTutorialIndex = tmpTable.NEXT_INDEX;
				yield break;
			}

		case 1004:
			{
				XUIMatching_Group uiGroup = null;
				while (uiGroup == null )
				{
					uiGroup = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Group) as XUIMatching_Group;
					yield return null;
				}

				uiGroup.OnClickMatching();
				nextTutorialIndex = tmpTable.NEXT_INDEX;
				yield break;
			}

		case 1006:
			{
				XUIMatching_Waiting uiWait = null;
				while (uiWait == null )
				{
					uiWait = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.WaitingRoom) as XUIMatching_Waiting;
					yield return null;
				}

				uiWait.OnClickReady();
				nextTutorialIndex = tmpTable.NEXT_INDEX;
				yield break;
			}

		case 10001:
		case 10002:
			// Stops the auto-accept that PreAction scheduled.
			base.CancelInvoke("OnClickAccept");
			break;
				
		case 1008:
			{
				// Reports the step as an Adjust analytics event before confirming the result.
				com.adjust.sdk.AdjustEvent adEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TOKEN_TUTORIAL_STEP");
				com.adjust.sdk.Adjust.trackEvent(adEvent);

				XUIResultRedBlue uiRedBlue = null;
				while( uiRedBlue == null )
				{
					uiRedBlue = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.ResultRedBlue) as XUIResultRedBlue;
					yield return null;
				}

				uiRedBlue.OnClickConfirm();

				// Waits for the result info screen, so step 1009 can find it.
				while( XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.RESULT_INFO) == false )
				{
					yield return new WaitForSeconds(0.1f);
				}
			}break;

		case 1009:
			{
				XUIResultInfo uiMVP = null;
				while (uiMVP == null )
				{
					uiMVP = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.RESULT_INFO) as XUIResultInfo;
					yield return null;
				}

				uiMVP.OnClickExitGame();
			}break;
			
		case 1011:
			{
				XUIResult uiResult = null;
				while( uiResult == null )
				{
					uiResult = XUIManager.Instance.GetUIUnit( TypeDefine.UI_CODE.OutgameResult ) as XUIResult;
					yield return null;
				}
				
				uiResult.OnClickConfirm();
				nextTutorialIndex = tmpTable.NEXT_INDEX;
				yield break;
			}

		case 1012:
			{
				XUILobby uiLobby = null;
				while (uiLobby == null )
				{
					uiLobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
					yield return null;
				}

				// tmpTable becomes row 1016, so the chaining at the end shows 1016's NEXT_INDEX
				// instead of this step's.
				if( uiLobby.boxSlot[0] == null || uiLobby.boxSlot[0].selectTable == null || uiLobby.boxSlot[0].selectTable.CODE != TypeDefine.REWARD_CODE.TUTORIAL_REWARD )
				{
					tmpTable = XTableManager.TableTutorial.Get(1016); // 처음 오픈 시 해당 상자가 없을 경우는 튜토리얼을 다음으로 진행시킴
				}
			}break;

		case 1013:
			{
				XUILobby uiLobby = null;
				while (uiLobby == null )
				{
					uiLobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
					yield return null;
				}

				uiLobby.boxSlot[0].OnClickStart();

			}break;

		case 1014:
			{
				XUILobby uiLobby = null;
				while (uiLobby == null )
				{
					uiLobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
					yield return null;
				}

				uiLobby.boxSlot[0].OnClickOpen();

				// 개봉을 시작해버리면 튜토리얼 다음으로 넘어가지 않음. 	다음 인덱스를 가진다.
				GameDesignData.TUTORIAL_Table.Row nextTable = XTableManager.TableTutorial.Get(tmpTable.NEXT_INDEX);
				// nextTutorialIndex takes the NEXT_INDEX of the following row, one step further
				// on. The loop below keeps the coroutine suspended, so the chaining at the end
				// never runs for this step.
				nextTutorialIndex = nextTable.NEXT_INDEX;
				while( true )
				{
					yield return null;
				}
			}

			
		case 1017:
			{
				XUILobby uiLobby = null;
				while (uiLobby == null )
				{
					uiLobby = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Lobby) as XUILobby;
					yield return null;
				}

				uiLobby.OnClickInventory();

			}break;
			
		case 1018:
			{
				XUIInventory uiInven = null;
				while (uiInven == null )
				{
					uiInven = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;
					yield return null;
				}

				// If the first card cannot be upgraded, row 1023 replaces this one and the chain
				// continues from 1023's NEXT_INDEX.
				if( GameDesignDataExtend.IsUpgradable( uiInven.cardList[0].m_Table, uiInven.cardList[0].m_Exp ) == false )
				{
					tmpTable = XTableManager.TableTutorial.Get(1023);
				}
				break;
			}
			
		case 1019:
			{
				XUIInventory uiInven = null;
				while (uiInven == null )
				{
					uiInven = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;
					yield return null;
				}

				uiInven.OnClickCard( uiInven.cardList[0] );

			}break;
			
		case 1020:
			{
				XUIInventory uiInven = null;
				while (uiInven == null )
				{
					uiInven = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;
					yield return null;
				}

				uiInven.OnClickDetail();
			}break;

		case 1021:
			{
				XUICardDetail uiInfo = null;
				while (uiInfo == null )
				{
					uiInfo = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CardDetail) as XUICardDetail;
					yield return null;
				}

				uiInfo.OnClickUpgrade();
			}break;

		case 1022:
			{
				XUICardUpgrade uiUpgrade = null;
				while (uiUpgrade == null )
				{
					uiUpgrade = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CardUpgrade) as XUICardUpgrade;
					yield return null;
				}

				uiUpgrade.OnClickClose();
			}break;

		case 1023:
			{
				XUICardDetail uiInfo = null;
				while (uiInfo == null )
				{
					uiInfo = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.CardDetail) as XUICardDetail;
					yield return null;
				}

				uiInfo.OnClickClose();
			}break;

		case 1026:
			{
				XUIInventory uiInven = null;
				while (uiInven == null )
				{
					uiInven = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.Inventory) as XUIInventory;
					yield return null;
				}

				uiInven.OnClickBackButton();
			}break;
		}

		// A NEXT_INDEX of 0 marks the last step. Steps that stored their own resume index have
		// already left with yield break.
		if( tmpTable.NEXT_INDEX != 0 )
			XUIManager.ShowTutorial(tmpTable.NEXT_INDEX);
		else
			TutorialFinish();
	}

	void TutorialFinish()
	{
		// The value sent to the server is the TUTORIAL_END global variable, not a row's
		// NEXT_INDEX.
		nextTutorialIndex = (uint)GameDesignDataExtend.GetGV(TypeDefine.GLOBALVARIABLE_CODE.TUTORIAL_END);	// 서버에서 저장되게끔, 마지막 튜토리얼 Index를 리턴
		SetVisible( false );
		tblTutorial = null;
		// Cancelling here stops a pending auto-accept from firing after the finish.
		CancelInvoke("OnClickAccept");

		BSM_NetClient.Instance.Sender.Send_TutorialSave( nextTutorialIndex);

		com.adjust.sdk.AdjustEvent adEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TOKEN_TUTORIAL_FINISH");
		com.adjust.sdk.Adjust.trackEvent(adEvent);
		// The notice opens only if the lobby is visible and XUpdateManager has its notice flag
		// set.
		if( XUIManager.Instance.GetVisible(TypeDefine.UI_CODE.Lobby) && XUpdateManager.Instance.notice )
		{
			XUIManager.Instance.SetVisible(TypeDefine.UI_CODE.Notice, true);
		}
	}

	public void OnClickAccept()
	{
		// Presses with more than one touch are ignored.
		if( Input.touchCount > 1 )	return;

		if( tblTutorial == null )	return;

		// On the last step, the step's EndAction click does not run, and TutorialFinish sends the
		// end value instead of a next index.
		if( tblTutorial.NEXT_INDEX == 0 )
		{
			TutorialFinish();
			return;
		}

		if( tblTutorial != null )
		{
			// The next index is sent to the server before the step's action runs.
			BSM_NetClient.Instance.Sender.Send_TutorialSave( tblTutorial.NEXT_INDEX );
		}

		XSoundManager.Instance.PlayFXSound( touchClip, true);
		StartCoroutine( EndAction() );
	}

	public void OnClickSkip()
	{
		// Skipping finishes the whole tutorial, not just the current step.
		TutorialFinish();
	}
}

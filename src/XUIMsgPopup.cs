/*
 * Shows a modal message popup whose text, buttons and price row depend on the eMessagePopupType
 * passed to SetPopupType. SetPopupType also stores the caller's parameter array for later use.
 * Each case localizes text keyed by the type's enum name and may switch to Yes/No buttons or,
 * through SetPopupMode, to the buy layout with a currency icon. OnClickAccept and OnClickClose
 * read the same stored type and parameters to send the matching network request or answer, then
 * hide the popup. Slot positions and types differ per popup type, so callers must pass objects
 * where each case casts them.
 */
using UnityEngine;
using System.Collections;

public class XUIMsgPopup : XUIBase
{
	public 	UILabel				txtDesc;

	/// <summary>
	/// One object per eMessagePopupStyle value, indexed by the enum's integer value; SetButtonType
	/// activates only the one at that index.
	/// </summary>
	public 	GameObject[]     	objStyle;

	//구매창 정보
	public UISprite iconMoney;
	public UILabel	txtMoney;

	/// <summary>
	/// Set by SetPopupType and read later by Update, OnClickAccept and OnClickClose, so
	/// SetPopupType must run before the popup is used.
	/// </summary>
	eMessagePopupType 	popupType;
	object[]			msgParam;



	/// <summary>
	/// Each time the popup is shown, every tweener found under it is rewound and replayed, so the
	/// opening animation starts from its first frame.
	/// </summary>
	public override void SetVisible(bool visible)
	{
		base.SetVisible(visible);
		if( visible == true )
		{
			var tweens = gameObject.GetComponentsInChildren<UITweener>();
			for(int i=0;i<tweens.Length;++i)
			{
				tweens[i].ResetToBeginning();	// 시작할때 초기화.(비활성화 상태여도..)
				tweens[i].PlayForward();	        
			}
		}
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		// Escape acts as the close button only while the block screen, loading screen and error
		// popup are all hidden. For an incoming group invite this sends a decline answer.
		if( Input.GetKeyUp( KeyCode.Escape) && 
		   XUIManager.Instance.uiBlockScreen.activeSelf == false && 
		   XUIManager.Instance.uiLoading.Visible == false &&
		   XUIManager.Instance.uiErrorPopup.Visible == false)
		{
			OnClickClose();
		}

		// Runs every frame for any type; it only changes the label for REWARD_BOX_USE_GEM.
		UpdateCost();
	}

	//해당 팝업에 따른 가격 갱신 처리
	void UpdateCost()
	{
		// Only REWARD_BOX_USE_GEM re-reads its cost each frame; REWARD_BOX_INSTANCE_OPEN sets its
		// price once in SetPopupType.
		switch( popupType )
		{
		case eMessagePopupType.REWARD_BOX_USE_GEM:
			{
				//보상 상자 즉시 오픈 가격 표시
				XUIBoxSlot boxSlot;
				boxSlot = msgParam[0] as XUIBoxSlot;

				// If slot 0 is not a box slot, the label keeps its last value.
				if( boxSlot == null) return;

				SetPrice( boxSlot.GetOpenGemCost() );
			}
			break;
		}
	}

	/// <summary>
	/// The params array becomes msgParam. For example, INVITE_GROUP expects a long id in slot 0,
	/// which is sent on accept, and a nickname string in slot 1 for the text.
	/// </summary>
	public void SetPopupType(eMessagePopupType type, params object[] param)
	{
		// Resets to one button first, because a previous popup may have left Yes_No or Buy_Item
		// active; cases that need other buttons override this afterward.
		SetButtonType( eMessagePopupStyle.One );
		
		msgParam = param;
		popupType = type;

		switch( popupType )
		{
		case eMessagePopupType.SERVER_CONNECT_FAIL:							
			// When a parameter is given, slot 0 is used as the localization key in place of the
			// type name.
			if (param != null && param.Length >= 1) {
				string isStrParam = param[0] as string;
				txtDesc.text = isStrParam.GetLocalize ();

			} else {
				txtDesc.text = popupType.ToString().GetLocalize();
			}
			break;
		case eMessagePopupType.BUY_SHOP_ITEM:
			// The shop row's sale type picks the buy layout and currency icon. A sale type outside
			// gold, gem and cash keeps the one-button style, but the price is still written.
			GameDesignData.SHOP_Table.Row shopRow;
			shopRow = param[0] as GameDesignData.SHOP_Table.Row;

			if( shopRow != null )
			{
				txtDesc.text = popupType.ToString().GetLocalize();

				if (shopRow.SALE_TYPE == TypeDefine.SHOP_SALE_TYPE.GOLD)
					SetPopupMode(eMessagePopupParamType.Gold);
				else if (shopRow.SALE_TYPE == TypeDefine.SHOP_SALE_TYPE.GEM)
					SetPopupMode(eMessagePopupParamType.Gem);
				else if(shopRow.SALE_TYPE == TypeDefine.SHOP_SALE_TYPE.CASH)
					SetPopupMode(eMessagePopupParamType.Cash);

				SetPrice(shopRow.FINAL_PRICE());
				
			}else
			{
				// A missing row clears the text and leaves the single button.
				txtDesc.text = string.Empty;
			}
			break;
		case eMessagePopupType.BUY_SHOP_ITEM_SUCCESS:
			txtDesc.text = popupType.ToString().GetLocalize(); 
			XSoundManager.Instance.PlayFXSound( TypeDefine.RESOURCE_CODE.BUY_ITEM);
			break;
		case eMessagePopupType.CREATE_CLAN_SUCCESS:
			txtDesc.text = popupType.ToString().GetLocalize();
			XSoundManager.Instance.PlayFXSound( TypeDefine.RESOURCE_CODE.CREATE_CLAN);
			break;
		case eMessagePopupType.APPLY_CLAN:
			txtDesc.text = popupType.ToString().GetLocalize();
			SetButtonType( eMessagePopupStyle.Yes_No );
			break;
		case eMessagePopupType.LEAVE_CLAN:
			txtDesc.text = popupType.ToString().GetLocalize();
			SetButtonType( eMessagePopupStyle.Yes_No);
			break;
		case eMessagePopupType.INVITE_GROUP:
			string nick = param[1] as string;
			txtDesc.text = string.Format( popupType.ToString().GetLocalize(), nick );
			SetButtonType( eMessagePopupStyle.Yes_No);
			break;
		case eMessagePopupType.INVITE_GROUP_INCOMING:
			// A direct cast, so slot 0 must be a PlayerSummary; the same object answers the invite
			// on accept (true) or close (false).
			TypeDefine.PlayerSummary ps = (TypeDefine.PlayerSummary)param[0];
			txtDesc.text = string.Format( popupType.ToString().GetLocalize(), ps.m_nickname );
			SetButtonType( eMessagePopupStyle.Yes_No);
			break;
		// Shows the box name and its current gem cost in the buy layout; UpdateCost then refreshes
		// the price each frame.
		case eMessagePopupType.REWARD_BOX_USE_GEM :
			XUIBoxSlot boxSlot;
			boxSlot = msgParam[0] as XUIBoxSlot;

			if( boxSlot != null )
			{
				System.DateTime playTime = boxSlot.selectBoxInfo.m_activeTime;
				txtDesc.text = string.Format( popupType.ToString().GetLocalize(),
				                              boxSlot.selectTable.TEXT.GetLocalize() );
				
				SetPopupMode(eMessagePopupParamType.Gem);
				SetPrice( boxSlot.GetOpenGemCost() );
				
			}else
			{
				txtDesc.text = string.Empty;
			}
			break;
		case eMessagePopupType.REWARD_BOX_INSTANCE_OPEN :
			XUIBoxSlot boxSlot2;
			// Unlike the previous case, this cast is direct: a null slot reaches the else branch,
			// but an object of another type throws.
			boxSlot2 = (XUIBoxSlot)msgParam[0];

			if( boxSlot2 != null )
			{
				txtDesc.text = string.Format( popupType.ToString().GetLocalize(),
				                              boxSlot2.selectTable.TEXT.GetLocalize() );
				
				SetPopupMode(eMessagePopupParamType.Gem);
				SetPrice( boxSlot2.GetOpenGemCost() );
				
			}else
			{
				txtDesc.text = string.Empty;
			}
			break;
		
		case eMessagePopupType.INVITE_PUBLIC_GROUP:
            // The nickname is in slot 1; slot 0 holds the long id that OnClickAccept sends as an
            // accepted answer.
            string nickName = param[1] as string;
            txtDesc.text = string.Format( popupType.ToString().GetLocalize(), nickName );
            SetButtonType( eMessagePopupStyle.Yes_No);
			break;

		// Yes/No buttons are used even when the row is missing and the text is cleared; accept
		// then casts slot 0 directly.
		case eMessagePopupType.CLAN_REQUEST_DONATE:
			GameDesignData.ITEM_Table.Row itemRow;
			itemRow = param[0] as GameDesignData.ITEM_Table.Row;
			
			if( itemRow != null )
			{
				txtDesc.text = string.Format( popupType.ToString().GetLocalize(),
				                              itemRow.NAME.GetLocalize() );
			}else
			{
				txtDesc.text = string.Empty;
			}
			SetButtonType( eMessagePopupStyle.Yes_No);
			
			break;
		case eMessagePopupType.CLAN_DONATE_CARD:
			TypeDefine.RequestingCardInfo cardInfo = (TypeDefine.RequestingCardInfo)param[0];
		
			// The requester's nickname comes from searching the local clan member list by the
			// request's player id; the card name comes from the item table entry for its item
			// code.
			TypeDefine.ClanMemberInfo donateMember = XEntityManager.Instance.myClanInfo.memberList.Find(x => x.m_playerInfo.m_playerID == cardInfo.m_playerID);
			GameDesignData.ITEM_Table.Row icon = XTableManager.GetItemTable(cardInfo.m_itemCode, 1);
			
			txtDesc.text = string.Format( popupType.ToString().GetLocalize()
			                              , donateMember.m_playerInfo.m_nickname
			                              , icon.NAME.GetLocalize());
			SetButtonType( eMessagePopupStyle.Yes_No);
			break;

        case eMessagePopupType.JOIN_OBSERVER:
         
            // The nickname is in slot 2; slots 0 and 1 hold the room number and RoomId used on
            // accept.
            string nickName2 = param[2] as string;
            
            txtDesc.text = string.Format( popupType.ToString().GetLocalize(), nickName2);
            SetButtonType( eMessagePopupStyle.Yes_No);
            break;
        case eMessagePopupType.FRIEND_ADD:
            // The profile packet is kept in slot 0 because accept sends its m_targetPlayer as the
            // friend invite target.
            CGS_Packet.PKT_GS_C_GET_PROFILE ppg =  (CGS_Packet.PKT_GS_C_GET_PROFILE)param[0];
            txtDesc.text = string.Format(popupType.ToString().GetLocalize(), ppg.m_nickName);
            SetButtonType(eMessagePopupStyle.Yes_No);
            break;
		case eMessagePopupType.SEASON_CHANGE:
            // Unboxing requires a boxed short; a boxed int in slot 0 would throw
            // InvalidCastException.
            short season = (short)param[0];
            txtDesc.text = string.Format(popupType.ToString().GetLocalize(), season);		
			break;
		case eMessagePopupType.SEASON_END:
			short season2 = (short)param[0];
			txtDesc.text = string.Format(popupType.ToString().GetLocalize(), season2);
			break;
		case eMessagePopupType.VOICE_CHAT_START:
			txtDesc.text = popupType.ToString().GetLocalize();
			SetButtonType( eMessagePopupStyle.Yes_No );
			break;
		case eMessagePopupType.INGAME_LEAVE:
			txtDesc.text = popupType.ToString().GetLocalize();
			SetButtonType( eMessagePopupStyle.Yes_No );
			break;
        case eMessagePopupType.IAP_PURCHASE_FAIL:
            // This text is not localized: it formats the error string from slot 0 and the int
            // response from slot 1.
            txtDesc.text = string.Format("IAP_Purchase_Fail\n error : {0}, response : {1}", (string)msgParam[0], (int)msgParam[1]);
            SetButtonType( eMessagePopupStyle.One );
                break;

        case eMessagePopupType.EXIT_GAME:
            txtDesc.text = popupType.ToString().GetLocalize();
            SetButtonType( eMessagePopupStyle.Yes_No );
            break;

        // Other types use their enum name as the localization key and keep the single button.
        default:
			txtDesc.text = popupType.ToString().GetLocalize();
			break;
		}
	}

	/// <summary>
	/// Activates exactly the object whose index equals the style's integer value and deactivates
	/// the rest; a value at or past the array length leaves none active.
	/// </summary>
	void SetButtonType(eMessagePopupStyle type)
	{
		for( int i=0; i < objStyle.Length; ++i)
		{
			objStyle[i].SetActive( i == (int)type );
		}
	}

	/// <summary>
	/// None leaves the buttons unchanged; any other mode switches to the Buy_Item layout and sets
	/// the icon from XUIManager's price sprite for that currency.
	/// </summary>
	void SetPopupMode(eMessagePopupParamType type)
	{
		if(type == eMessagePopupParamType.None) return;

		SetButtonType( eMessagePopupStyle.Buy_Item );

		switch( type )
		{
		case eMessagePopupParamType.Gold :
			iconMoney.spriteName  = XUIManager.GetPriceSprite(TypeDefine.SHOP_SALE_TYPE.GOLD);
			break;
		case eMessagePopupParamType.Gem :
			iconMoney.spriteName  = XUIManager.GetPriceSprite(TypeDefine.SHOP_SALE_TYPE.GEM);
			break;
		case eMessagePopupParamType.Cash :
			iconMoney.spriteName  = XUIManager.GetPriceSprite(TypeDefine.SHOP_SALE_TYPE.CASH);
			break;
		}
	}

	public void SetPrice(int val)	{ txtMoney.text = val.ToString(); }

	/// <summary>
	/// Dispatches on the stored type, then hides the popup. The early returns (not enough gems,
	/// exit game) skip that final hide.
	/// </summary>
	public void OnClickAccept()
	{
		switch( popupType ) 
		{
		case eMessagePopupType.BUY_SHOP_ITEM:
			//구매 로직
			XUIManager.ShowBlockScreen = true;

			GameDesignData.SHOP_Table.Row shopRow;

			shopRow = msgParam[0] as GameDesignData.SHOP_Table.Row;

			if( shopRow != null )
			{
                // Gold and gem items go through the shop request; cash items go through the Google
                // in-app purchase request. The block screen is set before this check, even when
                // the row is missing.
                if (shopRow.SALE_TYPE != TypeDefine.SHOP_SALE_TYPE.CASH)
                {
                    BSM_NetClient.Instance.Sender.Send_BUY_SHOP(shopRow.CODE);
                }
                else
                {
                    BSM_NetClient.Instance.Sender.Send_GOOGLE_INAPP_PURCHASE(shopRow.CODE);
                }
				
			}

            break;
		case eMessagePopupType.INVITE_GROUP :
			long inviteUID = (long)msgParam[0];
			BSM_NetClient.Instance.Sender.Send_Invite_Group( inviteUID );
			break;

		case eMessagePopupType.INVITE_GROUP_INCOMING :
			TypeDefine.PlayerSummary ps = (TypeDefine.PlayerSummary)msgParam[0];
			BSM_NetClient.Instance.Sender.Send_Invite_Group_Anser( ps.m_playerID, true );
			break;

		case eMessagePopupType.REWARD_BOX_USE_GEM :
			XUIBoxSlot boxSlot;
			boxSlot = msgParam[0] as XUIBoxSlot;
			
			// Example: with 40 gems and a cost of 50, the not-enough-gem popup is shown and the
			// method returns without blocking the screen, sending anything or hiding.
			if( boxSlot != null )
			{
				System.DateTime playTime = boxSlot.selectBoxInfo.m_activeTime;
				int		gem = boxSlot.GetOpenGemCost();

				//Gem 부족 확인.
				if( XEntityManager.Instance.Gem < gem )
				{
					XUIManager.ShowMessagePopup( eMessagePopupType.NOT_ENOUGH_GEM );
					return;
				}

                XUIManager.ShowBlockScreen = true;
				BSM_NetClient.Instance.Sender.Send_Get_Reward_Box_Item(boxSlot.selectBoxInfo.m_slotIndex, gem);
				
			}
			break;
		case eMessagePopupType.REWARD_BOX_INSTANCE_OPEN :
			XUIBoxSlot boxSlot2 = msgParam[0] as XUIBoxSlot;
			
			if( boxSlot2 != null )
			{
				int		gem = boxSlot2.GetOpenGemCost();
				
				//Gem 부족 확인.
				if( XEntityManager.Instance.Gem < gem )
				{
					XUIManager.ShowMessagePopup( eMessagePopupType.NOT_ENOUGH_GEM );
					return;
				}
                XUIManager.ShowBlockScreen = true;
				BSM_NetClient.Instance.Sender.Send_Get_Reward_Box_Item(boxSlot2.selectBoxInfo.m_slotIndex, gem);
				
			}
			break;
        case eMessagePopupType.APPLY_CLAN:
                XUIManager.ShowBlockScreen = true;
                BSM_NetClient.Instance.Sender.Send_ApplyClan((long)msgParam[0]);
             break;
        case eMessagePopupType.LEAVE_CLAN:
                XUIManager.ShowBlockScreen = true;
                BSM_NetClient.Instance.Sender.Send_LeaveClan();
            break;
        // Drops every connection and reloads the Login scene.
        case eMessagePopupType.BACKGROUND_LONG_TIME:
                BSM_NetClient.Instance.AllClose();
            XSceneManager.Instance.LoadScene(eSceneType.Login, true);
             
            break;
		case eMessagePopupType.INVITE_PUBLIC_GROUP:
			long inviteUID2 = (long) msgParam[0];
			BSM_NetClient.Instance.Sender.Send_Invite_Group_Anser( inviteUID2, true );
			break;
		case eMessagePopupType.CLAN_REQUEST_DONATE:
			GameDesignData.ITEM_Table.Row itemRow = (GameDesignData.ITEM_Table.Row)msgParam[0];
			BSM_NetClient.Instance.Sender.Send_RequestCard(itemRow.CODE);
			break;
		case eMessagePopupType.CLAN_DONATE_CARD:
			TypeDefine.RequestingCardInfo cardInfo = (TypeDefine.RequestingCardInfo)msgParam[0];
			BSM_NetClient.Instance.Sender.Send_DonateCard(cardInfo.m_requestID, cardInfo.m_itemCode, 1);
			break;

        // Slot 0 holds the room number as a long and slot 1 holds the RoomId; both are sent to ask
        // for the view server.
        case eMessagePopupType.JOIN_OBSERVER:
            long roomNumber = (long)msgParam[0];
            TypeDefine.RoomId roomId = (TypeDefine.RoomId)msgParam[1];
            
            BSM_NetClient.Instance.Sender.Send_GetViewServerInfo(roomId, roomNumber);
            
            break;

        case eMessagePopupType.FRIEND_ADD:
            CGS_Packet.PKT_GS_C_GET_PROFILE accepter = (CGS_Packet.PKT_GS_C_GET_PROFILE)msgParam[0];
            BSM_NetClient.Instance.Sender.Send_InviteFriend(accepter.m_targetPlayer);
            break;

		case eMessagePopupType.SEASON_REWARD:
			XUIManager.ShowBlockScreen = true;
			BSM_NetClient.Instance.Sender.Send_GetSeasonReward();
			break;
		case eMessagePopupType.VOICE_CHAT_START:
			XUIManager.Instance.uiChat.useVoiceChat = true;
			XUIManager.Instance.uiChat.OnClickChatLogin();
			
			break;
		// The leave request is sent before the host connection is dropped. A running replay is
		// stopped, input is disabled and the Lobby scene is loaded.
		case eMessagePopupType.INGAME_LEAVE:
			BSM_NetClient.Instance.Sender.Send_Leave_Room();
			BSM_NetClient.Instance.HostDisconnect();

			if( BSM_NetClient.Instance.IsReplayMode )
				BSM_NetClient.Instance.StopReplay();

			XInputManager.Instance.inputMode = eInput_Mode.Disable;
			XUIManager.BackGroundEnable = true;
			XSceneManager.Instance.LoadScene( eSceneType.Lobby, true );
			break;

        case eMessagePopupType.EXIT_GAME :
                // Stopping by name first keeps repeated presses from running two quit sequences;
                // the return leaves the popup visible.
                StopCoroutine("Appclose");
                StartCoroutine("Appclose");
           
            return;

		default :
			break;		
		}
        
		SetVisible(false);
	}

    /// <summary>
    /// Loads the scene named "dummy" asynchronously and waits one frame at a time until it
    /// finishes. It then destroys the XMain object at once, asks the application to quit and kills
    /// the process.
    /// </summary>
    IEnumerator Appclose()
    {
        //객체들 파괴 후 종료
        AsyncOperation scene = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("dummy");

        while (!scene.isDone)
        {
            yield return null;
        }

        DestroyImmediate(XMain.Instance.gameObject);
        Application.Quit();
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    /// <summary>
    /// Also reached by Escape. An incoming group invite is declined, and voice chat is turned off
    /// for VOICE_CHAT_START before the popup hides.
    /// </summary>
    public void OnClickClose()
	{
		switch( popupType ) 
		{
		case eMessagePopupType.INVITE_GROUP_INCOMING :
			TypeDefine.PlayerSummary ps = (TypeDefine.PlayerSummary)msgParam[0];
			BSM_NetClient.Instance.Sender.Send_Invite_Group_Anser( ps.m_playerID, false );
			break;
		case eMessagePopupType.VOICE_CHAT_START:
			XUIManager.Instance.uiChat.useVoiceChat = false;
			break;
		default :
			break;		
		}
		SetVisible(false);
	}
}

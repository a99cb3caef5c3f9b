/*
 * Capture-the-flag map object. The current carrier is tracked in two static fields shared by all
 * flags, one per owning team. Start removes the flag when the net client's mode is not TFM, saves
 * the respawn rotation, builds a battle board coloured blue for the local team's flag and red
 * otherwise, and puts the flag HOME. TriggerCheck sends one pick packet when a player-layer entity
 * passes IsCanPickAttribute. SetFlagState moves the flag between HOME, DROPPED, ENEMY and INIT,
 * switching colliders, the shown variant, the carried object's parent and the board text.
 */
using UnityEngine;

public class XAttrFlag : XMapAttribute
{
    /// <summary>
    /// Carrier of the flag whose OWNER_TEAM is BLUE. It is null while that flag is home, dropped or
    /// in INIT.
    /// </summary>
    public static XRootEntity blue_holder = null;
    public static XRootEntity red_holder = null;

    public GameObject object_Home;  // 홈에 있는 깃발상태 오브젝트
    public GameObject object_Away;  // 이동되어 착지시 표현될 오브젝트
    public GameObject object_Enemy; // 적의 손에 쥐어진 상태의 오브젝트
    [HideInInspector]
    public TypeDefine.FLAG_STATE nowState;
    [HideInInspector]
    public XBattleBoard battleBoard;

    private Quaternion respawnRotation;

    public override TypeDefine.MAPOBJECT_TYPE TYPE
    {
        get { return TypeDefine.MAPOBJECT_TYPE.FLAG; }
    }

    /// <summary>
    /// Any team other than BLUE reads red_holder.
    /// </summary>
    public static XRootEntity GetFlagHolder(TypeDefine.TEAM team)
    {
        return team == TypeDefine.TEAM.BLUE ? blue_holder : red_holder;
    }

    public XRootEntity ownerEntity
    {
        get {
            return GetFlagHolder(OWNER_TEAM);
        }
    }

    /// <summary>
    /// Teams other than BLUE and RED change neither holder.
    /// </summary>
    private void SetFlagHolder(TypeDefine.TEAM team, XRootEntity entity)
    {
        if(team == TypeDefine.TEAM.BLUE)
        {
            blue_holder = entity;
        }
        else if( team == TypeDefine.TEAM.RED)
        {
            red_holder = entity;
        }
    }

    public override void Start()
	{
        // With no net client this check is skipped and the flag stays.
        if(BSM_NetClient.Instance != null && BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.TFM )
        {
            Destroy(this.gameObject);
            return;
        }

        base.Start();

        // This rotation is reused when the flag returns HOME or enters INIT.
        if (idleActiveObject != null)
        {
            respawnRotation = idleActiveObject.transform.rotation;
        }
        else
        {
            respawnRotation = transform.rotation;
        }

        // 배틀보드 생성
        if(XUIManager.Instance != null)
        {
            if(XUIManager.Instance.uiBattleBoard != null)
            {
                GameObject board = GameObject.Instantiate(XUIManager.Instance.uiBattleBoard);
                // Assigning parent keeps the world scale, so the local scale is reset to one
                // afterwards.
                board.transform.parent = XUIManager.Instance.effectParent.transform;
                board.transform.localScale = Vector3.one;
                
                battleBoard = board.GetComponent<XBattleBoard>();
                if( battleBoard != null )
                {
                    if(idleActiveObject != null)
                    {
                        battleBoard.Target = idleActiveObject;
                    }
                    else
                    {
                        battleBoard.Target = this.gameObject;
                    }

                    // Red is the default, so a flag whose team differs from the local team, or any
                    // flag when there is no net client, shows red.
                    TypeDefine.OCCUPYING_STATE state = TypeDefine.OCCUPYING_STATE.RED;
                    if (BSM_NetClient.Instance != null && BSM_NetClient.Instance.myTeam == OWNER_TEAM)
                    {
                        // 날 우선으로, 아군은 청군, 적군은 홍군으로 표현
                        state = TypeDefine.OCCUPYING_STATE.BLUE;
                    } 

                    battleBoard.useDistAlpha = false;
                    battleBoard.SetState(state);
                }
            }
        }

        SetFlagState(TypeDefine.FLAG_STATE.HOME, 0, Vector3.zero);
	}

	public override void TriggerCheck(Collider col)
	{
        // 적이들고 있는 중이면 통과
        if (nowState == TypeDefine.FLAG_STATE.ENEMY)
            return;

		// 재생성 시간이 0초보다 크거나
		// 획득하여 패킷을 보낸 상태면 통과
		if (0f < nowRemainRespawnTime || IsAlreadySended)
			return;

		// Only colliders on the player layer yield an entity; all others leave it null for the
		// pick check.
		XEntity entity = null;
		
		if(col.gameObject.layer == GameDesignDataExtend.GetLayer(eLayer.player))
		{
			entity = col.GetComponent<XEntity>();
		}
		
		if(IsCanPickAttribute(entity))
		{
			TypeDefine.ObjectInfo info = new TypeDefine.ObjectInfo();
			info.m_id = entity.index;
			info.m_type = entity.entityType;
	
			// IsAlreadySended blocks further sends from this flag for as long as it stays true.
			BSM_NetClient.Instance.Sender.Send_Pick_MapObject(info, Index, value);
            IsAlreadySended = true;
		}
	}
    /// <summary>
    /// Runs the base check first, then decides by state. HOME defers to IsCanPickHome, ENEMY
    /// refuses, and DROPPED or any other state accepts.
    /// </summary>
    public override bool IsCanPickAttribute( XRootEntity entity )
    {
        bool r = base.IsCanPickAttribute(entity);
        if (false == r)
            return r;

        switch (nowState)
        {
            case TypeDefine.FLAG_STATE.HOME      : return IsCanPickHome(entity);
            case TypeDefine.FLAG_STATE.ENEMY     : return false;
            case TypeDefine.FLAG_STATE.DROPPED   : return true;
        }
        return true;
    }
    /// <summary>
    /// An enemy may always take a flag that is at home. A teammate may touch it only while carrying
    /// the opposing team's flag, which is the capture case: a blue flag at home accepts a blue
    /// entity whose index matches red_holder.
    /// </summary>
    public bool IsCanPickHome(XRootEntity entity)
    {
        if (OWNER_TEAM != entity.TeamType) // 적이 가서 먹을 수 있음.
            return true;
        
        // 아군은 플래그의 상대편 팀의 깃대를 집을 때만 가능.
        XRootEntity opponentFlag = (OWNER_TEAM == TypeDefine.TEAM.BLUE ? red_holder : blue_holder);
        return opponentFlag != null && opponentFlag.index == entity.index;
    }

    /// <summary>
    /// Holder, collider and visibility are all chosen from the new state. ENEMY looks up actorID,
    /// while DROPPED and INIT use the given position.
    /// </summary>
    public void SetFlagState(TypeDefine.FLAG_STATE newState, ushort actorID, Vector3 position)
    {
        nowState = newState;

            
        bool bAct = false;          // 콜리더 액티브값
        bool bRendAct = false;      // 렌더러 액티브값

        Transform pickedPos = null;
        Vector3 pos = position;
        Quaternion rot = respawnRotation;


        switch( newState )
        {
            case TypeDefine.FLAG_STATE.HOME     :
                pickedPos = transform;
                pos = transform.position;

                bAct = true;
                bRendAct = true;
                SetFlagHolder(OWNER_TEAM, null);
                break;
            case TypeDefine.FLAG_STATE.DROPPED  :
                pickedPos = transform;
                pos = position;
                // A dropped flag keeps the rotation the carried object had at the moment of the
                // drop.
                rot = idleActiveObject == null ? respawnRotation : idleActiveObject.transform.rotation;
                bAct = true;
                bRendAct = true;
                SetFlagHolder(OWNER_TEAM, null);
                break;
            case TypeDefine.FLAG_STATE.ENEMY    :
                {
                    XRootEntity entity = XEntityManager.Instance.GetEntity(actorID);                    
                    // If actorID matches no entity, the flag stays under its own transform and the
                    // holder is set to null.
                    pickedPos = entity == null ? transform : entity.transform;
                    pos = pickedPos.position;
                    rot = pickedPos.rotation;

                    // Colliders are off while the flag is carried, so no trigger can pick it
                    // again.
                    bAct = false;
                    bRendAct = true;
                    SetFlagHolder(OWNER_TEAM, entity);
                } break;
            // INIT hides the flag and turns off its colliders.
            case TypeDefine.FLAG_STATE.INIT     :
                pickedPos = transform;
                pos = position;

                bAct = false;
                bRendAct = false;
                SetFlagHolder(OWNER_TEAM, null);
                break;
        }

        if(cols != null)
        {
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].enabled = bAct;
            }
        }
       

        if (null != idleActiveObject)
        {
            idleActiveObject.SetActive(bRendAct);
            // Parenting to the carrier makes the flag follow the entity; the other states parent
            // it back under this transform.
            idleActiveObject.transform.parent = pickedPos;
            
            idleActiveObject.transform.position = pos;
            idleActiveObject.transform.rotation = rot;
        }

        if(object_Home != null)
        {
            object_Home.SetActive(newState == TypeDefine.FLAG_STATE.HOME);
        }
        if (object_Away != null)
        {
            object_Away.SetActive(newState == TypeDefine.FLAG_STATE.DROPPED);
        }
        if (object_Enemy != null)
        {
            object_Enemy.SetActive(newState == TypeDefine.FLAG_STATE.ENEMY);
        }

        if(battleBoard != null)
        {
            // GetStateText returns null for INIT.
            battleBoard.SetText(GetStateText(newState));
        }
        

        PackUseCanceled(); // 코인사용 중지
        return;
    }

    /// <summary>
    /// Builds the board text from the local team's view. The own flag reads DEFEND, CATCH or
    /// RETURN, and an enemy flag reads GRAB, ESCORT or GRAB. Without a net client, isMyTeam is
    /// false.
    /// </summary>
    private string GetStateText(TypeDefine.FLAG_STATE state)
    {
        string str = null;
        bool isMyTeam = BSM_NetClient.Instance != null && BSM_NetClient.Instance.myTeam == OWNER_TEAM;

        switch (state)
        {
            case TypeDefine.FLAG_STATE.HOME      :  
                str = isMyTeam ? "DEFEND" : "GRAB"; 
                break;
            case TypeDefine.FLAG_STATE.ENEMY     :   
                str = isMyTeam ? "CATCH" : "ESCORT";  
                break;
            case TypeDefine.FLAG_STATE.DROPPED   : 
                str = isMyTeam ? "RETURN" : "GRAB"; 
                break;
        }

        return str;
    }
}

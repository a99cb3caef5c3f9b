/*
 * Drives one networked player character in Unity, from setup to death and revival. Begin2 unpacks
 * a positional object array into tables, gear, status and team. It then loads the first- and
 * third-person meshes, weapons and effects through pooled resource callbacks that may finish in a
 * later frame. Each Update first runs the movement states (stun, UpdateFixMove, knockback,
 * pulling, dash), which write skillSpeed and NextPosition. It then moves the mesh, applies the
 * push from standing on another entity and ticks gear cooldowns. Damage, death, respawn and the
 * AED revive sequence reset status, colliders, cameras and HUD. The owning client reports the
 * final position of each forced movement through Send_Fix_Move. Everything depends on property and
 * controller, which InitEntity wires before any other setup step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 캐릭터 조정 용도.
/// 서버 통신 하는 부분.
/// 캐릭터 움직임 관련 스크립트.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class XEntity : XRootEntity
{
    /// <summary>
    /// Static, so every XEntity shares the same two clips. PlayHitSound plays them only when the
    /// shooter is the entity currently being viewed, separately from the victim's own per-character
    /// hit sounds.
    /// </summary>
    public static AudioClip hitSoundBody;
    public static AudioClip hitSoundHead;

    /// <summary>
    /// Holds the XEntityProperty that InitEntity binds as property. When it is null, InitEntity
    /// returns before wiring property, controller or the stage parent, and the later setup steps in
    /// Begin2 then run without them.
    /// </summary>
    public GameObject dataObject;
    [HideInInspector]
    public eANIMATION_TYPE nowMotionType;
    [HideInInspector]
    public Vector3 moveDir = Vector3.zero;
    /// <summary>
    /// Read by no method in this class.
    /// </summary>
    public Vector3 destination;             // 이동할 목표 지점
    [HideInInspector]
    public float moveSpeed;                 // 이동 속도

    /// <summary>
    /// Revive spends these times in seconds. startReviveCamDelay and reviveCamTime are also
    /// divisors of elapsed time in its camera loops, so they must stay positive.
    /// </summary>
    float startReviveCamDelay = 0.001f;         // 리바이브 시작하자마자 왼쪽이나 오른쪽을 우선 바라보는 시간
    float reviveCamTime = 1.0f;             // 리바이브 사망 위치로 돌아오는데 걸리는 시간
    float endReviveCamDelay = 0.1f;         // 리바이브 끝나고 바로 뛰기 전 오브젝트를 바라보는 시간
    float reviveEffectDelay = 1f;           // 리바이브까지 기다리는 시간
    /// <summary>
    /// Revive sets the death camera to this value before each camera loop and again after the
    /// fly-back.
    /// </summary>
    float deathCamFov = 90;                 // 리바이브 때 잠깐 크게 보여줄 fov

    /// <summary>
    /// Filled by SetLayerInCollider and searched by GetHitBox. Each call appends every collider's
    /// hit box, and nothing in this class removes entries.
    /// </summary>
    List<XEntityHitBox> hitBoxList = new List<XEntityHitBox>();

    private readonly Vector3 vZERO = Vector3.zero;
    /// <summary>
    /// Horizontal push away from another entity plus a downward y of -5. OnControllerColliderHit
    /// computes it, and UpdateGroundOnEntity adds it to NextPosition on every grounded frame while
    /// isGroundOnEntity holds.
    /// </summary>
    public Vector3 colliderMove = Vector3.zero;
    /// <summary>
    /// Bitmask of the five entity layers combined in Awake. OnControllerColliderHit tests a hit
    /// object's layer against it with a shifted bit.
    /// </summary>
    int m_EntityLayer;      // 충돌 대상 레이어들.
    /// <summary>
    /// Written only by OnControllerColliderHit. It is true after contact with an entity-layer
    /// collider below one unit above this origin, and false after any other contact.
    /// </summary>
    public bool isGroundOnEntity = false;   // 땅이 엔티티에 올라가져 있음.

    /// <summary>
    /// Dash state set by ResponseDash: a normalized horizontal direction, a duration in seconds,
    /// elapsed time and an index into dashMoveCurve. The knockback and pulling fields below follow
    /// the same pattern for their own Update methods.
    /// </summary>
    Vector3 dashDirection;
    Vector3 knockbackDir = Vector3.zero;
    Vector3 knockbackDestPos;
    Vector3 pullingDestPos;
    float dashEndTime;
    float dashDeltaTime;
    float knockbackEndTime;
    float knockbackDeltaTime;
    float pullingEndTime;
    float pullingDeltaTime;
    int dashMoveIndex;
    int knockbackIndex;
    int pullingIndex;

    // fixMove
    AnimationCurve fixCurve;
    /// <summary>
    /// World-space step computed by ResponseFixMove by rotating the given direction with the
    /// entity's rotation at that moment. UpdateFixMove places NextPosition this far ahead of the
    /// current position every frame.
    /// </summary>
    Vector3 fixDestDir;
    float fixTotTime;
    float fixDeltaTime;

    /// <summary>
    /// Keeps UpdateKnockback from sending the wall-impact packets more than once per knockback.
    /// ResponseKnockBack presets it to true when the buff has no follow-up EFFECT_BUFF, so nothing
    /// is sent in that case.
    /// </summary>
    bool bSendShockPacket = false;

    /// <summary>
    /// Forwards to the base constructor only; Unity setup happens in Awake, Start and InitEntity.
    /// </summary>
    public XEntity() : base()
    {
    }

    /// <summary>
    /// Returns 0.3 until InitEntity has assigned the CharacterController. After that it returns the
    /// controller's configured radius.
    /// </summary>
    public override float radius
    {
        get
        {
            if (null != controller)
            {
                return controller.radius;
            }
            return 0.3f;
        }
    }

    /// <summary>
    /// Constant 1, whatever the controller's actual height.
    /// </summary>
    public override float height
    {
        get { return 1; }
    }

    // Unity Events
    void Awake()
    {
        // Every XEntity classifies itself as a player actor, before Start or Begin2 run.
        entityType = TypeDefine.OBJECT_TYPE.ACTOR;
        actorType = TypeDefine.ACTOR_TYPE.PLAYER;

        // 충돌 처리
        m_EntityLayer = GameDesignDataExtend.GetLayerMask(eLayer.player)
                    | GameDesignDataExtend.GetLayerMask(eLayer.enemy)
                    | GameDesignDataExtend.GetLayerMask(eLayer.ally)
                    | GameDesignDataExtend.GetLayerMask(eLayer.object_ally)
                    | GameDesignDataExtend.GetLayerMask(eLayer.object_enemy);
    }

    /// <summary>
    /// InitEntity is also the first step of Begin2, so it can run twice on one object. Each run
    /// repeats the component lookups and starts another UpdateDistance coroutine.
    /// </summary>
    void Start()
    {
        InitEntity();
    }

    /// <summary>
    /// When the local hero is destroyed, the shared XEntityController singleton is disabled. The
    /// null check on Instance lets this run during scene teardown.
    /// </summary>
    void OnDestroy()
    {
        if (myHero && XEntityController.Instance != null)
            XEntityController.Instance.enabled = false;
    }

    /// <summary>
    /// Binds property from dataObject, gives it a back-reference to this entity and caches the
    /// CharacterController. It parents the object under the stage's entity container when a stage
    /// exists, then starts the wait for camera cull distances.
    /// </summary>
    public void InitEntity()
    {
        if (dataObject == null)
            return;

        // data 연결
        property = dataObject.GetComponent<XEntityProperty>();
        // The property reaches back to its entity through this reference, so it must be set before
        // any property call that needs the entity.
        property.parentEntity = this;

        // Component 연결
        controller = gameObject.GetComponent<CharacterController>();

        // Stage 연결
        if (XStage.Instance != null)
        {
            // Reparenting keeps the entity under XStage's entityInstacne object. Without a stage
            // the entity keeps its current parent.
            transform.parent = XStage.Instance.entityInstacne.transform;
        }

        // distance
        StartCoroutine("UpdateDistance");
    }

    /// <summary>
    /// Polls once per frame until XStage exists and reports IsDistanceUpdated. It then copies the
    /// stage's per-layer cull distances to the first-person, third-person and death cameras once
    /// and ends.
    /// </summary>
    IEnumerator UpdateDistance()
    {
        while (XStage.Instance == null || !XStage.Instance.IsDistanceUpdated)
            yield return null;

        property.cam_1st.GetComponent<Camera>().layerCullDistances = XStage.Instance.layerDistances;
        property.cam_3rd.GetComponent<Camera>().layerCullDistances = XStage.Instance.layerDistances;
        property.cam_Death.GetComponent<Camera>().layerCullDistances = XStage.Instance.layerDistances;

        yield break;
    }

    /// <summary>
    /// Positional layout of _value read here: 0 ushort index, 1 character item row, 2 bool isMine,
    /// 3 weapon row, 4 byte respawn index, 5 team, 6 gear row array, 7 nickname, 8 position, 9
    /// euler angles, 11 buff list or null, and 12, 13, 14 shorts for max HP, HP and extra HP.
    /// Element 10 is not read. The casts throw if a slot holds another type.
    /// </summary>
    public void Begin2(object[] _value)
    {
        InitEntity();
        index = (ushort)_value[0];
        // A null character row falls back to the ADAM item at level 1, so table is set before
        // templateIndex reads its CODE.
        table = (GameDesignData.ITEM_Table.Row)_value[1] ?? XTableManager.GetItemTable(TypeDefine.ITEM_CODE.ADAM, 1);
        templateIndex = (int)table.CODE;
        m_WeaponTable = (GameDesignData.ITEM_Table.Row)_value[3];
        // TeamType has to be assigned before SetHero, which uses it to choose respawn-wall layers
        // and collision ignores.
        TeamType = (TypeDefine.TEAM)_value[5];

        nickName = (string)_value[7];
        dispNickName = nickName;

        // 몬스터, NPC, Object는 자신이 sender인 경우 myHero에 true를 줌.
        myHero = false;
        // SetHero touches XEntityController, property and XGroup.Instance without null checks, so
        // those must exist by the time Begin2 is called.
        SetHero((bool)_value[2]);

        if (null == table)
        {
            table = XTableManager.GetItemTable(TypeDefine.ITEM_CODE.ADAM, 1);
        }

        // Gear Equipment.
        var gearInfoTbl = (GameDesignData.ITEM_Table.Row[])_value[6];
        // Walks the gear rows in slot order. Null rows are skipped, and the loop stops at the
        // first index beyond equipAction's length. Each slot that resolves to an action gets
        // ActionCooltime called for it with true.
        for (int gearIndex = 0; gearIndex < gearInfoTbl.Length; gearIndex++)
        {
            if (gearInfoTbl[gearIndex] == null)
                continue;

            if (gearIndex >= equipAction.Length)
                break;

            ChangeGear(gearInfoTbl[gearIndex].CODE, gearInfoTbl[gearIndex].LEVEL, gearIndex);
            if (null != equipAction[gearIndex])
            {
                XActionManager.ActionCooltime(this, equipAction[gearIndex], true);
            }
        }

        // Both comparisons test TDM_GEAR. The class action is therefore added only outside that
        // mode, and only when the character row names a CLASS_ACTION_ITEM and the action array has
        // room for that slot.
        bool isPartSelect = (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.TDM_GEAR) || (BSM_NetClient.Instance.gameMode == TypeDefine.DEFINE_GAME_MODE.TDM_GEAR);
        // 캐릭터 직업 액션 넣기
        if (!isPartSelect && equipAction.Length > (int)XEntityController.eACTION_ID.CLASS_ACTION && table != null && table.CLASS_ACTION_ITEM != TypeDefine.ITEM_CODE.NONE)
        {
            ChangeGear(table.CLASS_ACTION_ITEM, table.LEVEL, (int)XEntityController.eACTION_ID.CLASS_ACTION);
            if (null != equipAction[(int)XEntityController.eACTION_ID.CLASS_ACTION])
            {
                XActionManager.ActionCooltime(this, equipAction[(int)XEntityController.eACTION_ID.CLASS_ACTION], true);
            }
        }

        // Status takes its max HP, HP and extra HP from slots 12 to 14 together with the character
        // and weapon rows.
        status.InitStatus(table, m_WeaponTable, (short)_value[12], (short)_value[13], (short)_value[14]);

        if (myHero)
        {
            UpdateHpUI();
        }

        // Load Mesh3rd.
        GameDesignData.RESOURCE_Table.Row tblRes = XTableManager.TableResource.Get(table.RESOURCE_2);
        // The third-person body is created inside the pooled-resource callback, which may run
        // after Begin2 returns. Code that reads property._3rd_Mesh right after Begin2 cannot rely
        // on it being set.
        XActionManager.ActionData.GetPoolingResource(tblRes, delegate (Object result)
        {
            Create3rd(result);
        });

        // Load Mesh1st.
        GameDesignData.RESOURCE_Table.Row tblRes1 = XTableManager.TableResource.Get(table.RESOURCE_1);
        XActionManager.ActionData.GetPoolingResource(tblRes1, delegate (Object result)
        {
            Create1st(result);
        });

        // GodMode Effect
        if (null == godmodeEffect)
        {
            // Enemies get the red god-mode effect and everyone else the blue one.
            // LoadGodModeEffect later stores the loaded clone in godmodeEffect, switched off.
            TypeDefine.RESOURCE_CODE target_code = IsEnemy ? TypeDefine.RESOURCE_CODE.EFF_GODMODE_RED : TypeDefine.RESOURCE_CODE.EFF_GODMODE_BLUE;
            GameDesignData.RESOURCE_Table.Row effectRes = XTableManager.TableResource.Get(target_code);
            if (null != effectRes)
            {
                load_t effect = new load_t(this.gameObject, LoadGodModeEffect, effectRes);
                XUpdateManager.Open(effect);
            }
        }

        // Load Weapon.
        var weaponTbl = (GameDesignData.ITEM_Table.Row)_value[3];
        // m_WeaponTable already came from slot 3. It is replaced by M4A1 level 1 only when that
        // slot was null, so DataBegin always receives a row.
        if (null == weaponTbl)
        {
            m_WeaponTable = XTableManager.GetItemTable(TypeDefine.ITEM_CODE.M4A1, 1);
        }
        // Weapon loading and renderer setup run after the body loads have been requested.
        // AddWeapon calls SetRenderer again once a third-person main weapon is active.
        DataBegin(new object[] { m_WeaponTable });
        SetRenderer();

        // A non-null buff list in slot 11 marks an entity whose state arrived already running. It
        // is placed at the given position and rotation at once. Otherwise, when XGroup exists, it
        // spawns at the team respawn point for the index in slot 4.
        if (null != _value[11])
        {
            // 갑자기 정보가 업데이트 된 경우.
            buffInterValueList = (List<XBuffInterValue>)_value[11];
            RespawnPosition((Vector3)_value[8], (Vector3)_value[9], (short)_value[12], (short)_value[13], (short)_value[14]);

            // UI 정보말고는 특별한 게 없으니
            if (!myHero)
            {
                // 이미 HUD가 있을 수 있으므로
                var unitInfo = XUIManager.Instance.GetExistUnitInfo(this.index);
                if (null != unitInfo)
                {
                    unitInfo.target = this;
                    // The existing HUD entry is kept as this entity's unitInfo only for enemies.
                    // For allies it stays targeted at this entity but unitInfo is null.
                    this.unitInfo = (IsEnemy) ? unitInfo : null; // 적군/적몹에만 유닛정보 출력
                }
            }
        }
        else if (null != XGroup.Instance)
        {
            // Respawn is a coroutine. If the team has no point for that index, no position is
            // applied.
            StartCoroutine(Respawn((byte)_value[4]));
        }
    }

    /// <summary>
    /// Marks the entity as local or remote and sets up cameras and respawn walls to match. For the
    /// local hero it enables XEntityController, sends it Begin and turns off the UI audio listener.
    /// </summary>
    public void SetHero(bool isMine)
    {
        if (isMine)
        {
            myHero = true;
            XEntityController.Instance.enabled = true;
            XEntityController.Instance.SendMessage("Begin", this);
            XUIManager.AudioListenerEnable(false);
        }
        else
        {
            myHero = false;
            // A remote entity never shows its first-person root or third-person camera.
            property._1stRoot.SetActive(false);
            property.cam_3rd.SetActive(false);
        }

        // respawn wall.
        if (XGroup.Instance.redRespawnWall != null)
        {
            if (isMine)
            {
                // Only the local hero re-layers the walls. Its own team's wall becomes
                // wall_respawn and the other team's wall becomes wall. For example, a RED hero
                // gets wall_respawn on the red wall and wall on the blue one.
                XGroup.Instance.redRespawnWall.layer = (TeamType == TypeDefine.TEAM.RED) ? GameDesignDataExtend.GetLayer(eLayer.wall_respawn) : GameDesignDataExtend.GetLayer(eLayer.wall);
            }
            // Every entity ignores collision with its own team's wall and collides with the other
            // one, so team members pass through their spawn barrier.
            Physics.IgnoreCollision(this.controller, XGroup.Instance.redRespawnWall.GetComponent<Collider>(), TeamType == TypeDefine.TEAM.RED);
        }

        if (XGroup.Instance.blueRespawnWall != null)
        {
            if (isMine)
            {
                XGroup.Instance.blueRespawnWall.layer = (TeamType == TypeDefine.TEAM.BLUE) ? GameDesignDataExtend.GetLayer(eLayer.wall_respawn) : GameDesignDataExtend.GetLayer(eLayer.wall);
            }
            Physics.IgnoreCollision(this.controller, XGroup.Instance.blueRespawnWall.GetComponent<Collider>(), TeamType == TypeDefine.TEAM.BLUE);
            // In single mode the blue wall object is switched off entirely, for local and remote
            // entities alike.
            if (BSM_NetClient.Instance.SingleMode)
            {
                XGroup.Instance.blueRespawnWall.SetActive(false);
            }
        }

        // The local hero becomes the viewed entity, and remote entities are set to
        // third-person-only rendering.
        SetViewerActor(isMine);
    }

    // Camera 에 의한 캐릭터 렌더 켜고 끄기
    public void SetViewerActor(bool isViewer)
    {
        // The viewed entity shows first-person hands and cameras and hides its third-person model.
        // It also becomes XEntityController.ViewEntity, and the top actor info in the in-game UI
        // is refreshed.
        if (isViewer)
        {
            this.property.cam_Hand.SetActive(true);
            this.property.cam_1st.SetActive(true);
            this.property._1stRoot.SetActive(true);
            this.property._1stActive(true);
            this.property._3rdEnable(false);
            XEntityController.ViewEntity = this;

            // 아군 체력 정보 표기 해주기
            XUIIngameController uiController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (null != uiController)
                uiController.UpdateTopActorInfo();
        }
        else
        {
            // Non-viewed entities show only the third-person model and switch off all four of
            // their cameras.
            this.property._1stActive(false);
            this.property._3rdEnable(true);
            this.property.cam_1st.SetActive(false);
            this.property.cam_Hand.SetActive(false);
            this.property.cam_3rd.SetActive(false);
            this.property.cam_Death.SetActive(false);

            // big hack! 1st 도 Enable 시키면, Kill Log 빡빡~~
            this.property._1stRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Finds XEntityRender on this object, gives it the owning entity and rebuilds its mesh info.
    /// AddWeapon calls it again after each third-person main weapon, so the renderer also sees
    /// weapon meshes.
    /// </summary>
    public override void SetRenderer()
    {
        this.render = this.gameObject.GetComponent<XEntityRender>();
        if (null != this.render)
        {
            this.render.parentEntity = this;
            this.render.InitMeshInfo();
        }
    }

    /// <summary>
    /// Coroutine wrapper used with realData_t results. It skips a missing asset and forwards to the
    /// Object overload.
    /// </summary>
    IEnumerator Create3rd(realData_t _data)
    {
        if (_data.asset == null)
            yield break;
        Create3rd(_data.asset);

        yield return null;
    }

    /// <summary>
    /// Takes a pooled clone of the third-person body and disables all its skinned mesh renderers.
    /// It then mounts the clone at the third-person root with zero local offset and rotation and
    /// assigns hit-box layers.
    /// </summary>
    void Create3rd(Object prefab)
    {
        GameObject clone = XActionManager.ActionData.GetMPObject(prefab, true);

        // 기본적으로는 꺼 놓고..
        var renderers = clone.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < renderers.Length; ++i)
        {
            renderers[i].enabled = false;
        }

        property._3rd_Mesh = clone;
        property._3rd_Mesh.transform.parent = property._3rdRoot.transform;
        property._3rd_Mesh.transform.localPosition = Vector3.zero;
        property._3rd_Mesh.transform.localRotation = Quaternion.identity;

        // A remote enemy's colliders go on the enemy layer. The local hero and all allies go on
        // the ally layer, which decides which side's shots can reach the hit boxes.
        if (!myHero && IsEnemy)
            SetLayerInCollider(property._3rd_Mesh, GameDesignDataExtend.GetLayer(eLayer.enemy));
        else
            SetLayerInCollider(property._3rd_Mesh, GameDesignDataExtend.GetLayer(eLayer.ally));
    }

    IEnumerator Create1st(realData_t _data)
    {
        if (_data.asset == null)
            yield break;
        Create1st(_data.asset);
        yield return null;
    }

    /// <summary>
    /// Mounts a pooled first-person body under the first-person root. The prefab must carry XHand,
    /// because handSocket is used without a null check.
    /// </summary>
    void Create1st(Object prefab)
    {
        property._1st_Mesh = XActionManager.ActionData.GetMPObject(prefab, true);
        property._1st_Mesh.transform.parent = property._1stRoot.transform;
        property._1st_Mesh.transform.localPosition = Vector3.zero;
        property._1st_Mesh.transform.localRotation = Quaternion.identity;
        handSocket = property._1st_Mesh.GetComponent<XHand>();
        handSocket.parentEntity = this;
    }

    IEnumerator Create(realData_t _data)
    {
        yield return null;
    }

    /// <summary>
    /// Element 0 must be a weapon item row. Its RESOURCE_2 asset is mounted on the third-person
    /// root and its RESOURCE_1 asset on the first-person root. Both resource rows get BUNDLE set to
    /// FOLDER_SUB before loading.
    /// </summary>
    public void DataBegin(object[] _value)
    {
        GameDesignData.ITEM_Table.Row tblWeapon = (GameDesignData.ITEM_Table.Row)_value[0];

        GameDesignData.RESOURCE_Table.Row tblRes = XTableManager.TableResource.Get(tblWeapon.RESOURCE_2);
        tblRes.BUNDLE = tblRes.FOLDER_SUB;
        XActionManager.ActionData.GetPoolingResource(tblRes, (Object result) =>
        {
            // The callback's result is cast to GameObject. AddWeapon then runs as a coroutine, so
            // the weapon becomes active a frame after loading.
            StartCoroutine(AddWeapon((GameObject)result, property._3rdRoot, eWeaponType.WEAPON, tblWeapon.CODE));
        });

        GameDesignData.RESOURCE_Table.Row tblRes1 = XTableManager.TableResource.Get(tblWeapon.RESOURCE_1);
        tblRes1.BUNDLE = tblRes1.FOLDER_SUB;
        XActionManager.ActionData.GetPoolingResource(tblRes1, (Object result) =>
        {
            StartCoroutine(AddWeapon((GameObject)result, property._1stRoot, eWeaponType.WEAPON, tblWeapon.CODE));
        });
    }

    /// <summary>
    /// Reads the mount parent and item code from the loaded data's Parent and ITEM_CODE entries and
    /// mounts the asset as a main weapon.
    /// </summary>
    void DataCreate(realData_t _data)
    {
        var target = (GameObject)_data.Get("Parent");
        var itemCode = (TypeDefine.ITEM_CODE)_data.Get("ITEM_CODE");
        StartCoroutine(AddWeapon((GameObject)_data.asset, target, eWeaponType.WEAPON, itemCode));
    }

    /// <summary>
    /// Mounting happens in two phases. First the weapon is cloned, attached, reset, hidden and
    /// registered in gearSocket or weaponSocket. After one frame it is activated and bound to
    /// animations, unless it was destroyed or, for gear, removed from gearSocket in between.
    /// </summary>
    IEnumerator AddWeapon(GameObject weaponData, GameObject parent, eWeaponType weaponType = eWeaponType.WEAPON, TypeDefine.ITEM_CODE itemCode = default(TypeDefine.ITEM_CODE))
    {
        GameObject weaponObject;
        if (weaponType == eWeaponType.GEAR_WEAPON)
        {
            weaponObject = XActionManager.ActionData.GetMPObject(weaponData, true);
        }
        else
        {
            weaponObject = XActionManager.ActionData.GetMPObject(weaponData, true);
        }

        XWeapon weapon = weaponObject.GetComponent<XWeapon>();
        weapon.m_itemCode = itemCode;
        weapon.parentEntity = this;
        weaponObject.transform.parent = parent.transform;
        weaponObject.transform.localPosition = Vector3.zero;
        weaponObject.transform.localRotation = Quaternion.identity;
        weaponObject.SendMessage("ResetObject", SendMessageOptions.DontRequireReceiver);
        weaponObject.SetActive(false);

        if (weaponType == eWeaponType.GEAR_WEAPON)
            gearSocket.Add(weapon);
        else
            weaponSocket.Add(weapon);

        yield return null;
        // Unity's overloaded equality reports a destroyed object or component as null, so a weapon
        // destroyed during the wait ends the coroutine here.
        if (weaponObject == null || weapon == null)
            yield break;
        // Example: ClearGearAction runs in the frame between and clears gearSocket. Contains is
        // then false, so the clone goes back to the pool instead of appearing.
        if (weaponType == eWeaponType.GEAR_WEAPON && false == gearSocket.Contains(weapon))
        {
            GameDesignDataExtend.ReleaseMPObject(weaponObject);
            yield break;
        }

        weaponObject.SetActive(true);

        // A third-person main weapon drives the third-person animation. It is hidden while this
        // entity is the viewed one, and it picks the male or female death sounds from the
        // character row's GENDER.
        if (weapon.camView == eCamera_View.eCAMERA_3rd && weaponType == eWeaponType.WEAPON)
        {
            property.SetAnimation3rd(weapon);
            property._3rdWeaponEnabled(myViewer == false); // (지금 보여지는 주인공 시점이면) 보이지 않게
            deadAudioClip = (table.GENDER == TypeDefine.ITEM_GENDER.MALE) ? weapon.commonSoundEvent._DeadSound_Male : weapon.commonSoundEvent._DeadSound_Female;
        }

        // First-person weapons with at least one animator controller are sent to SetAnimation1st
        // through SendMessage, and then their animation events are initialized.
        if (weapon.camView == eCamera_View.eCAMERA_1st && weapon.controller.Length > 0)
        {
            object[] dataTemp = { weapon };
            property.SendMessage("SetAnimation1st", dataTemp);
            weapon.InitAnimationEvents();
        }

        weapon.SendMessage("WeaponSocket", SendMessageOptions.DontRequireReceiver);
        yield return null;

        // Renderer refresh is limited to third-person main weapons. Gear weapons never trigger it.
        if (weaponType != eWeaponType.GEAR_WEAPON && weapon.camView == eCamera_View.eCAMERA_3rd)
        {
            SetRenderer();
        }
        yield return null;
    }

    /// <summary>
    /// Records the requested motion and ignores repeats. Nothing else happens here; other code
    /// reads nowMotionType.
    /// </summary>
    public void SetMotion(eANIMATION_TYPE _motion)
    {
        // 상대방 애니메이션 동기화.
        if (null == property)
            return;

        if (nowMotionType == _motion)
            return;

        nowMotionType = _motion;
    }

    /// <summary>
    /// Mesh movement is driven only for the local hero outside replay mode. Remote and replayed
    /// entities return without calling SetMove.
    /// </summary>
    public void Move()
    {
        if (null == controller || false == IsWalkable)
        {
            return;
        }

        if (myHero && false == BSM_NetClient.Instance.IsReplayMode)
        {
            // set mesh
            property.SetMove(desiredMove);
        }
    }

    /// <summary>
    /// The movement-state updates run before Move and UpdateGroundOnEntity, so skillSpeed and
    /// NextPosition are settled for the frame first. UpdateStun comes first because it reads
    /// animation state that the others leave alone.
    /// </summary>
    void Update()
    {
        UpdateStun();
        UpdateFixMove();
        UpdateKnockback();
        UpdatePulling();
        UpdateDash();
        UpdateBuffHUD();
        Move();
        UpdateGroundOnEntity();

        // action Cooltime.
        if (clearActionDelay > 0f)
        {
            // The countdown calls ClearGearAction exactly once, on the frame clearActionDelay
            // reaches zero, and then pins the delay at zero.
            clearActionDelay -= Time.deltaTime;
            if (clearActionDelay <= 0f)
            {
                clearActionDelay = 0f;
                ClearGearAction();
            }
        }

        // Cooldowns advance only while the client reports IsCanActState. For each slot, a positive
        // blockCoolTimeDelay pauses the cooldown and counts down instead. A negative remainder is
        // added to the cooldown and then zeroed. Example: a block of 0.02 and a frame of 0.05
        // leave -0.03, which shortens the cooldown by 0.03 on the next frame.
        if (BSM_NetClient.Instance.IsCanActState)
        {
            for (int i = 0; i < actionCoolTime.Length; ++i)
            {
                if (blockCoolTimeDelay[i] <= 0)
                {
                    if (blockCoolTimeDelay[i] < 0f)
                    {
                        actionCoolTime[i] += blockCoolTimeDelay[i];
                        blockCoolTimeDelay[i] = 0f;
                    }

                    if (0f < actionCoolTime[i])
                    {
                        // The class-action slot recharges only when the game mode table sets
                        // ABILITY_CHARGE_TIME to 1. Every slot recharges at deltaTime times
                        // status.CooltimeCtl.
                        if (i != (int)XEntityController.eACTION_ID.CLASS_ACTION ||
                            (null != XTableManager.gameModeTable && XTableManager.gameModeTable.ABILITY_CHARGE_TIME == 1))
                            actionCoolTime[i] -= Time.deltaTime * status.CooltimeCtl;
                    }
                    // A cooldown below zero means the slot is ready. The owner activates it
                    // locally with -1. A remote entity parks at 0.1 so it stays pending until the
                    // server sends the slot state.
                    if (actionCoolTime[i] < 0f)
                    {
                        if (this.IsMyObject)
                        {
                            this.ActiveGearSlot(i, -1);
                        }
                        else
                        {
                            // 대상이 상대 캐릭터 인 경우에는 나중에 정보 받아 처리합니다.
                            actionCoolTime[i] = 0.1f;
                        }
                    }
                }
                else
                {
                    blockCoolTimeDelay[i] -= Time.deltaTime;
                }
            }
        }

        // 액션 사용 중 지연 시간
        if (actionBlockTime > 0f)
        {
            // actionBlockTime only counts down here and may end slightly negative.
            actionBlockTime -= Time.deltaTime;
        }

        // 마지막으로 공격한 상대 갱신(사망 시에는 None으로)
        if (lastAttackedEntity != null && lastAttackedEntity.IsDead)
        {
            lastAttackedEntity = null;
        }
    }

    /// <summary>
    /// Applies server-authoritative HP and extra HP. The update is lethal when currentHP is 0 or
    /// below. Otherwise a shock is played. Hit effects, the viewer's HUD, target info, the HP bar
    /// and sounds are then updated for either outcome.
    /// </summary>
    public override void Damaged(XRootEntity _shooter, short currentHP, TypeDefine.DAMAGE_TYPE killType, TypeDefine.HIT_TYPE hitType, short currentExtHP, XRootEntity realShooter, TypeDefine.ITEM_CODE attackItem)
    {
        // 최근 피해
        lastAttackedEntity = _shooter;

        // status 갱신
        status.HP = currentHP;
        status.ExtHP = currentExtHP;

        // On death the kill log entry is added only when a shooter exists and is on another team,
        // so deaths from friendly damage leave no entry.
        if (0 >= currentHP)
        {
            SetDead(_shooter, killType, (int)attackItem);
            lastAttackedEntity = null;

            //킬로그
            if (_shooter != null && _shooter.TeamType != this.TeamType) // 우호 공격으로 인한 죽음은 제외
            {
                XUIIngameController uiContoller = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
                if (null != uiContoller)
                    uiContoller.deathInfo.AddKillInfo(_shooter, this);
            }
        }
        else if (_shooter != null)
        {
            // The shock direction runs from the shooter to this entity, and SHOT_HEAD selects the
            // headshot shock.
            SetShock(transform.position - _shooter.transform.position, (killType == TypeDefine.DAMAGE_TYPE.SHOT_HEAD));
        }

        // hit FX
        XUIManager.Instance.HitEffect(realShooter, this, killType, hitType);

        // 관전시 넘어온 damage type 에 의한 HUD 출력 구분
        // 관전이 아닌데도, target 인 경우 표시하도록
        if (myViewer)
        {
            // When this entity is viewed, grenade damage shows the grenade HUD effect even on the
            // killing blow. Other damage shows the hit HUD only while HP remains above zero.
            switch (killType)
            {
                case TypeDefine.DAMAGE_TYPE.GRENADE_FULL:
                case TypeDefine.DAMAGE_TYPE.GRENADE_HALF:
                    XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_GRENADE, true);
                    break;

                default:
                    if (0 < currentHP)
                        XUIManager.Instance.ShowHitHUD();
                    break;
            }
        }

        // 공격 대상 유닛 정보 노출
        if (_shooter != null && _shooter.myViewer)
        {
            // When the shooter is the viewed entity, this entity's unit info is shown. Knife and
            // grenade hits also set the static target-hit flag.
            if (null != unitInfo)
                unitInfo.ShowInfo();

            switch (killType)
            {
                case TypeDefine.DAMAGE_TYPE.KNIFE_BODY:
                case TypeDefine.DAMAGE_TYPE.KNIFE_HEAD:
                case TypeDefine.DAMAGE_TYPE.GRENADE_FULL:
                case TypeDefine.DAMAGE_TYPE.GRENADE_HALF:
                    XUIIngameController.bTargetHit = true;
                    break;
            }
        }

        // The HP UI refresh and hit sounds run for lethal and non-lethal damage alike.
        UpdateHpUI();
        PlayHitSound(realShooter, killType);
    }

    /// <summary>
    /// The two halves are independent. The viewed victim hears a random clip from its body's sound
    /// container, and the viewed shooter hears the shared static body or head clip. Damage types
    /// outside the listed cases play nothing.
    /// </summary>
    protected void PlayHitSound(XRootEntity _shooter, TypeDefine.DAMAGE_TYPE killType)
    {
        if (myViewer && property != null)
        {
            var soundContainer = property._3rd_Mesh.GetComponent<XSoundEventContainer>();
            if (soundContainer != null)
            {
                switch (killType)
                {
                    case TypeDefine.DAMAGE_TYPE.SHOT_BODY:
                    case TypeDefine.DAMAGE_TYPE.SHOT_UPPER_BODY:
                    case TypeDefine.DAMAGE_TYPE.KNIFE_BODY:
                        if (0 < soundContainer._bodyShotSound.Length)
                        {
                            // Unity's integer Random.Range excludes the upper bound, so any index
                            // from 0 to Length-1 can be picked.
                            XSoundManager.Instance.PlayFXSound(soundContainer._bodyShotSound[Random.Range(0, soundContainer._bodyShotSound.Length)],
                                true, this.transform.position, eSoundLayer.ThirdPriority, 1f, 1f, 128);
                        }
                        break;

                    case TypeDefine.DAMAGE_TYPE.SHOT_HEAD:
                    case TypeDefine.DAMAGE_TYPE.KNIFE_HEAD:
                        if (0 < soundContainer._headShotSound.Length)
                        {
                            XSoundManager.Instance.PlayFXSound(soundContainer._headShotSound[Random.Range(0, soundContainer._headShotSound.Length)],
                                true, this.transform.position, eSoundLayer.ThirdPriority, 1f, 1f, 128);
                        }
                        break;
                }
            }
        }

        if (_shooter != null && _shooter.myViewer)
        {
            switch (killType)
            {
                case TypeDefine.DAMAGE_TYPE.SHOT_BODY:
                case TypeDefine.DAMAGE_TYPE.SHOT_UPPER_BODY:
                case TypeDefine.DAMAGE_TYPE.KNIFE_BODY:
                    XSoundManager.Instance.PlayFXSound(hitSoundBody, true, this.transform.position, eSoundLayer.ThirdPriority, 1f, 1f, 128);
                    break;

                case TypeDefine.DAMAGE_TYPE.SHOT_HEAD:
                case TypeDefine.DAMAGE_TYPE.KNIFE_HEAD:
                    XSoundManager.Instance.PlayFXSound(hitSoundHead, true, this.transform.position, eSoundLayer.ThirdPriority, 1f, 1f, 128);
                    break;
            }
        }
    }

    /// <summary>
    /// Marks the entity dead, switches the viewer's camera to the death view with the shooter
    /// recorded, and stops all movement and actions. It disables the CharacterController, clears
    /// the viewer HUD, shows the hero's kill log, resets status for death and plays a random death
    /// sound.
    /// </summary>
    public override void SetDead(XRootEntity _shooter, TypeDefine.DAMAGE_TYPE killType = TypeDefine.DAMAGE_TYPE.NONE, int itemCode = 0)
    {
        IsDead = true;
        if (myViewer)
        {
            XEntityController.Instance.lastAttacker = _shooter;
            XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_death;
        }

        // 행동 및 이벤트 마비
        avoid = false;
        gravity = false;
        gravity = false;
        airborne = false;
        // skillSpeed, desiredMove and fixDestDir are zeroed so the per-frame movement code has
        // nothing left to push the body with. The Update methods also return early while IsDead
        // holds.
        skillSpeed = 0f;
        desiredMove = vZERO;
        fixDestDir = Vector3.zero;

        // 액션 정리
        ClearGearAction();

        // Mesh
        if (null != property)
        {
            // The mesh receives the zeroed move before the death animation for the kill type
            // starts.
            property.SetMove(desiredMove);
            property.UpdateDeath(killType);
        }

        // Collider
        this.controller.enabled = false;

        // 사망자 HUD 정리
        if (myViewer)
        {
            XUIManager.Instance.HideAllHUD();
            XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_DEATH, true);

            // Switches off the first-person ScreenShot effect, which ResponseFlashBang enables, so
            // it does not carry over into the death view.
            var sc = property.cam_1st.GetComponent<UnityStandardAssets.ImageEffects.ScreenShot>();
            sc.enabled = false;
        }

        // 죽었다면, Kill Log UI를 비활성화
        if (myHero)
        {
            // Only the local hero's controller UI gets the killing item's code for the kill log,
            // and the UI is made visible if it was hidden.
            XUIIngameController uiController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (null != uiController)
            {
                uiController.SetKillLog((TypeDefine.ITEM_CODE)itemCode);
                if (false == uiController.Visible)
                    uiController.SetVisible(true);
            }
        }

        // status reset.
        status.InitAtDie();

        // 사망 사운드
        if (null != deadAudioClip && 0 < deadAudioClip.Length)
        {
            // deadAudioClip is chosen by gender in AddWeapon. An empty or null array plays
            // nothing, and null entries are skipped.
            var clip = deadAudioClip[UnityEngine.Random.Range(0, deadAudioClip.Length)];
            if (null != clip)
                XSoundManager.Instance.PlayFXSound(clip, myViewer, this.transform.position, eSoundLayer.ThirdPriority, 1f, 1f, 128);
        }
    }

    /// <summary>
    /// A headshot always selects SHOCK_SHOCK_5. Otherwise the attack direction is normalized,
    /// rotated by the entity's rotation and compared by dot product with ShockDirection entries 1
    /// through Length-2. The best index is cast directly to eANIMATION_SHOCK. Example: with five
    /// directions only indices 1, 2 and 3 compete, and ties keep the lower index.
    /// </summary>
    protected override void SetShock(Vector3 dir, bool headshot = false)
    {
        if (headshot)
        {
            property.eShockState = eANIMATION_SHOCK.SHOCK_SHOCK_5;
        }
        else
        {
            float dot;
            float bestDot = -2.0f;
            int bestIndex = 0;
            Vector3 localAttackDir = this.transform.rotation * dir.normalized;
            for(int i = 1; i < XEntityController.Instance.ShockDirection.Length - 1; i++)
            {
                dot = Vector3.Dot(localAttackDir, XEntityController.Instance.ShockDirection[i]);
                if(dot > bestDot)
                {
                    bestDot = dot;
                    bestIndex = i;
                }
            }            

            property.eShockState = (eANIMATION_SHOCK)bestIndex;
        }
    }

    /// <summary>
    /// Applies the healed HP from the server, refreshes the HP UI, spawns the common heal effect
    /// through XUpdateManager and, for the viewed entity, flashes the over-heal HUD.
    /// </summary>
    public override void Heal(short currentHP)
    {
        status.HP = currentHP;
        UpdateHpUI();

        GameDesignData.RESOURCE_Table.Row tblRes = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.EFF_COMMON_HEAL);
        if (null != tblRes)
        {
            load_t heal = new load_t(this.gameObject, LoadHitEffect, tblRes);
            heal.Put("value", XActionManager.MakeUpdateValue(this, this, 0, TypeDefine.ITEM_CODE.NONE, TypeDefine.ACTION_CODE.NONE, 1));
            XUpdateManager.Open(heal);
        }

        // 회복 알림
        if (myViewer)
        {
            XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_OVER_HEAL, true);
        }
    }

    // 리스폰시
    public override IEnumerator Resurrect(Vector3 pos, Vector3 rot, float maxhp, float hp, float extrahp)
    {
        // Resurrect order: clear actions and reinitialize status, place the mesh, then wait one
        // frame before UpdateRespawn. After that the controller is re-enabled, the viewer's camera
        // state and UI are reset, and IsDead is cleared last so no Update logic runs on a
        // half-restored entity.
        skillSpeed = 0f;
        ClearGearAction();
        // InitStatus receives hp, and HP is then set to hp explicitly, so the given value is what
        // HP holds afterwards.
        status.InitStatus(table, m_WeaponTable, maxhp, hp, extrahp);
        status.HP = hp;

        if (property != null)
        {
            property.FixTransform(pos, rot);
            property.SetMove(desiredMove);
            // The one-frame wait separates FixTransform and SetMove from UpdateRespawn.
            yield return null;
            property.UpdateRespawn();
        }

        // Re-enables the CharacterController that SetDead disabled, so collisions and hit
        // detection work again.
        this.controller.enabled = true;

        if (this.render != null)
        {
            this.render.UpdateEffect();
        }

        if (myViewer)
        {
            XEntityController.Instance.lastAttacker = null; // 최근 공격자 초기화
            XEntityController.Instance.ResetMove();
            XUIManager.Instance.HideAllHUD();
            XUIIngameController.bTargetHit = false;
            XUIIngameController.FindTarget = null;

            // Wait Kill Log
            XUIIngameController uiController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (null != uiController)
                uiController.DisableKillLog();

            // 리스폰시 공격딜레이.
            var shooter = property._1st_Weapon.GetComponent<XShooter>();
            if (null != shooter)
            {
                // After respawning, the viewer's first-person shooter cannot fire for half a
                // second.
                shooter.firePause = 0.5f;
            }
        }
        UpdateHpUI();

        // UpdateBuff runs after IsDead is cleared, so buffs are reapplied to a living entity.
        IsDead = false;
        UpdateBuff();
    }

    // 우선 로컬만 처리합니다.
    public override IEnumerator Respawn(byte respawnIndex)
    {
        // Blue spawn points are used in single mode without single-player AI, or for the BLUE
        // team. Otherwise only RED uses red points. Any other team, or an index with no point,
        // ends without moving the entity.
        Transform respawnPtr = null;
        if ((BSM_NetClient.Instance.SingleMode && !XEntityManager.Instance.useSingleAI)
            || TeamType == TypeDefine.TEAM.BLUE)
        {
            respawnPtr = XGroup.Instance.GetBlue(respawnIndex);
        }
        else if (TeamType == TypeDefine.TEAM.RED)
        {
            respawnPtr = XGroup.Instance.GetRed(respawnIndex);
        }

        if (null == respawnPtr)
        {
            yield break;
        }

        // The entity respawns with its current status values, unlike Begin2's direct path, which
        // passes values from the server array.
        RespawnPosition(respawnPtr.position, respawnPtr.eulerAngles, status.MAXHP, status.HP, status.ExtHP);
    }

    /// <summary>
    /// Resets the kill streak and desired move. For the local hero it closes an active fix-move
    /// toggle through the UI button handler, makes this the viewed entity and forces first-person
    /// view. Resurrect then does the rest as a coroutine.
    /// </summary>
    public override void RespawnPosition(Vector3 position, Vector3 eulerAngles, float maxhp, float hp, float extrahp)
    {
        // 킬 연계 카운트 초기화
        successiveKill = 0;
        desiredMove = vZERO;

        if (myHero)
        {
            // OnClickFixMove is used as the way to switch off the fix-move toggle when it is on,
            // so respawning never keeps that mode active.
            if (XEntityController.Instance != null && XEntityController.Instance.IsFixMove)
            {
                XUIIngameController uiController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
                if (null != uiController)
                    uiController.OnClickFixMove();
            }
            // XEntityController.Instance is used here without the null check made just above, so
            // it must exist for the local hero.
            XEntityController.Instance.ChangeViewEntity(index);
            XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;
        }

        // When an observer is watching this entity, the observer's camera returns to first person
        // and its viewpoint is reset.
        if (XObserver.ObserverMode && XObserver.observerTarget == this)
        {
            XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;  // 관전 전환모드
            XObserver.Instance.ResetViewPoint();
        }

        StartCoroutine(Resurrect(position, eulerAngles, maxhp, hp, extrahp));
    }

    /// <summary>
    /// AED revive timeline: the loop effect starts; the viewer's death camera turns toward the body
    /// over startReviveCamDelay while others wait the same time. After reviveEffectDelay the body
    /// is placed, the controller enabled and status restored. The end effect plays, and the
    /// viewer's camera flies back to first person over reviveCamTime. With the default values, a
    /// non-viewer waits 0.001 + 1 + 1 + 0.1 seconds plus one frame before IsDead clears.
    /// </summary>
    public override IEnumerator Revive(Vector3 pos, Vector3 rot, float maxhp, float hp, float exthp)
    {
        GameDesignData.RESOURCE_Table.Row tblRes = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.EFF_AED_LOOP);
        if (null != tblRes)
        {
            load_t aed = new load_t(this.gameObject, LoadAedEffect, tblRes);
            XUpdateManager.Open(aed);
        }

        if(render != null)
        {
            render.isAedLoop = true;
            render.UpdateEffect();
        }

        if (myViewer && null != property)
        {
            XEntityController.Instance.lastAttacker = null; // 최근 공격자 초기화
            Camera camDeath = property.cam_Death.GetComponent<Camera>();

            XEntityController.Instance.ChangeViewEntity(this.index);
            XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_death;

            camDeath.fieldOfView = deathCamFov;

            Quaternion camRot = camDeath.transform.rotation;
            Quaternion destRot = Quaternion.LookRotation(transform.position - camDeath.transform.position);

            float dt = 0f;
            while (true)
            {
                // t is computed before the exit check, and dt is clamped to the delay, so the last
                // pass uses exactly t = 1. With the 0.001 delay, the first pass has t = 0 and the
                // next pass reaches 1 and exits, so the turn takes about one frame.
                float t = dt / startReviveCamDelay;
                camDeath.transform.rotation = Quaternion.Slerp(camRot, destRot, t);
                if (dt >= startReviveCamDelay)
                    break;

                yield return null;
                dt = Mathf.Min(dt + Time.deltaTime, startReviveCamDelay);
            }
        }
        else
        {
            yield return new WaitForSeconds(startReviveCamDelay);
        }
            
        // This wait applies to viewer and non-viewer alike.
        yield return new WaitForSeconds(reviveEffectDelay);  // 부활 대기시간
        if (property != null)
        {
            property.FixTransform(pos, rot);
            property.SetMove(desiredMove);
            // UpdateRespawn is held back one frame after placement, in the same way as Resurrect.
            yield return null;
            property.UpdateRespawn();
        }

        this.controller.enabled = true;

        // Only the local hero resets movement input, HUD, target flags and kill log, and gets the
        // 0.5 second fire pause.
        if (myHero)
        {
            XEntityController.Instance.ResetMove();
            XUIManager.Instance.HideAllHUD();
            XUIIngameController.bTargetHit = false;
            XUIIngameController.FindTarget = null;

            // Wait Kill Log
            XUIIngameController uiController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (null != uiController)
                uiController.DisableKillLog();

            // 리스폰시 공격딜레이.
            var shooter = property._1st_Weapon.GetComponent<XShooter>();
            if (null != shooter)
            {
                shooter.firePause = 0.5f;
            }
        }

        skillSpeed = 0f;
        ClearGearAction();
        // Status is restored after placement and before the AED end effect, so HP reads as revived
        // while IsDead is still true.
        status.InitStatus(table, m_WeaponTable, maxhp, hp, exthp);
        status.HP = hp;
        UpdateHpUI();

        tblRes = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.EFF_AED_END);
        if (null != tblRes)
        {
            load_t aed = new load_t(this.gameObject, LoadAedEffect, tblRes);
            XUpdateManager.Open(aed);
        }

        if (render != null)
        {
            render.isAedLoop = false;
            render.isAedEnd = true;
            render.UpdateEffect();
        }

        // 부활 연출
        if (myViewer && property != null)
        {
            Camera camDeath = property.cam_Death.GetComponent<Camera>();
            Camera cam1st = property.cam_1st.GetComponent<Camera>();
            camDeath.fieldOfView = deathCamFov;

            Vector3 camPos = camDeath.transform.position;
            Quaternion camRot = camDeath.transform.rotation;
            // The camera aims one unit above the entity's origin rather than at its feet.
            Quaternion destRot = Quaternion.LookRotation(transform.position + new Vector3(0f, 1f, 0f) - camDeath.transform.position);

            float dt = 0f;
            while (true)
            {
                // Position and rotation are interpolated from the captured start toward the
                // first-person camera's current pose. Because of the clamp, the final pass lands
                // exactly on t = 1.
                float t = dt / reviveCamTime;
                camDeath.fieldOfView = deathCamFov + (camDeath.fieldOfView - deathCamFov) * t;
                camDeath.transform.position = Vector3.Slerp(camPos, cam1st.transform.position, t);
                camDeath.transform.rotation = Quaternion.Slerp(camRot, destRot, t);
                if (dt >= reviveCamTime)
                    break;

                yield return null;
                dt = Mathf.Min(dt + Time.deltaTime, reviveCamTime);
            }

            // First-person view is restored only after the fly-back, and the field of view goes
            // back to the death-camera value.
            XEntityController.Instance.eCameraView = eCamera_View.eCAMERA_1st;
            camDeath.fieldOfView = deathCamFov;
        }
        else
        {
            yield return new WaitForSeconds(reviveCamTime);
        }

        yield return new WaitForSeconds(endReviveCamDelay);

        // IsDead is cleared only after the whole camera sequence, so the per-frame movement states
        // stay inactive until then.
        IsDead = false;
        UpdateBuff();

        if (myViewer)
        {
            XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_AED, true);
        }

        yield return new WaitForSeconds(1.0f); // 본 연출 이펙트가 종료되는 시간을 기다림(원래 AED에서 본 연출은 일정 시간이 지나서 끊기고 이펙트만 나옴)

        if(render != null)
        {
            render.isAedLoop = false;
            render.isAedEnd = false;
            render.UpdateEffect();
        }
    }

    /// <summary>
    /// Mounts the loaded god-mode effect at this entity's origin, switched off, and stores it as
    /// godmodeEffect.
    /// </summary>
    void LoadGodModeEffect(realData_t _data)
    {
        GameObject clone = XActionManager.ActionData.GetMPObject(_data.asset, true);
        clone.transform.parent = this.gameObject.transform;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localRotation = Quaternion.identity;
        clone.SetActive(false);
        godmodeEffect = clone;
    }

    /// <summary>
    /// Mounts an AED effect at the entity's origin and hands it an XValue with this entity as
    /// caster and its current position and rotation as start, original and target. Then it starts
    /// the effect with NcStart. Both messages are optional for the receiver.
    /// </summary>
    void LoadAedEffect(realData_t _data)
    {
        GameObject clone = XActionManager.ActionData.GetMPObject(_data.asset, true);
        clone.transform.parent = this.gameObject.transform;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localRotation = Quaternion.identity;

        XValue subVal = new XValue();
        subVal.itemCode = 0;
        subVal.actionCode = 0;
        subVal.actionTable = null;
        subVal.casterEntity = this;
        subVal.StartPosition = this.gameObject.transform.position;
        subVal.OriPosition = this.gameObject.transform.position;
        subVal.OriRotation = this.gameObject.transform.rotation;
        subVal.targetEntity = null;
        subVal.TargetPosition = this.gameObject.transform.position;
        clone.SendMessage("UpdateValue", subVal, SendMessageOptions.DontRequireReceiver);
        clone.SendMessage("NcStart", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Destroys every current main-weapon object rather than returning it to the pool, then clears
    /// the list. It reloads status for the new weapon with HP set to the character table's full HP
    /// and zero extra HP, reapplies buffs, and loads the new weapon through DataBegin.
    /// </summary>
    public void SwitchWeapon(TypeDefine.ITEM_CODE _code)
    {
        // weaponSocket배열 있던거 지우고 새 걸 넣자.
        for (int i = 0; i < weaponSocket.Count; ++i)
        {
            Destroy(weaponSocket[i].gameObject);
        }
        weaponSocket.Clear();

        GameDesignData.ITEM_Table.Row itemTbl = XTableManager.GetItemTable(_code, 1);
        m_WeaponTable = itemTbl;
        status.InitStatus(table, m_WeaponTable, table.HP, table.HP, 0);
        UpdateBuff();
        DataBegin(new object[] { itemTbl });
    }

    /// <summary>
    /// slotIndex must be valid for gearTables, equipAction and actionStackCount. An item that
    /// resolves to no row empties the slot and its stack count. Otherwise the slot gets the item's
    /// action at the item's level, with that action's STACK_COUNT_USE as its stack count.
    /// </summary>
    public void ChangeGear(TypeDefine.ITEM_CODE _code, short level, int slotIndex)
    {
        gearTables[slotIndex] = XTableManager.GetItemTable(_code, level);
        if (null == gearTables[slotIndex])
        {
            // null.
            equipAction[slotIndex] = null;
            actionStackCount[slotIndex] = 0;
        }
        else
        {
            equipAction[slotIndex] = XTableManager.TableAction.Get(gearTables[slotIndex].ACTION, gearTables[slotIndex].LEVEL);
            actionStackCount[slotIndex] = equipAction[slotIndex].STACK_COUNT_USE;
        }

        // Only the viewed entity pushes the full gear table to the in-game UI.
        if (myViewer)
        {
            XUIIngameController uiController = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
            if (null != uiController)
                uiController.SetGearItem(gearTables);
        }
    }

    /// <summary>
    /// Mounts the casting action's gear weapons while a cast is in progress. The first-person one
    /// is mounted only for the viewed entity, which hides its normal first-person gun. The
    /// third-person one hides the third-person main weapon. Every gear weapon then receives the
    /// cast's item and action.
    /// </summary>
    public override void SwitchGearWeapon(XCastAction castingAction)
    {
        if (false == castingAction.IsCasting)
        {
            return;
        }

        // Clearing firstStart here pairs with ClearGearAction, which sets it again when gear is
        // removed.
        this.property.firstStart = false;

        if (myViewer)
        {
            if (castingAction.actionProperty.m_weapon1ST != null)
            {
                if (property._1st_Weapon != null)
                    property._1st_Weapon.GetComponent<XWeapon>().SkinnMeshVisible(false);
                StartCoroutine(AddWeapon(castingAction.actionProperty.m_weapon1ST, property._1stRoot, eWeaponType.GEAR_WEAPON));
            }
        }

        if (castingAction.actionProperty.m_weapon3RD != null)
        {
            // Hiding the third-person main weapon while gear is shown. ClearGearAction turns it
            // back on when the viewer is not in first person.
            property._3rdWeaponEnabled(false);
            StartCoroutine(AddWeapon(castingAction.actionProperty.m_weapon3RD, property._3rdRoot, eWeaponType.GEAR_WEAPON));
        }

        for (int i = 0; i < gearSocket.Count; ++i)
        {
            if (gearSocket[i] == null)
                continue;

            // Visibility rule: when this entity is viewed, only first-person gear meshes show. For
            // any other entity every gear mesh shows. The rule is applied again in
            // StartGearAction.
            if (myViewer && gearSocket[i].camView != eCamera_View.eCAMERA_1st)
            {
                gearSocket[i].MeshVisible(false);
            }
            else
            {
                gearSocket[i].MeshVisible(true);
            }

            XGearWeapon gearWeaponObject = gearSocket[i].gameObject.GetComponent<XGearWeapon>();
            if (null != gearWeaponObject)
            {
                gearWeaponObject.SetParameter(this, castingAction.itemCode, castingAction.actionTable, 0);
            }
        }
    }

    /// <summary>
    /// Starts the action on every mounted gear weapon. Each one is told not to activate objects at
    /// fire, the visibility rule is reapplied, and the target info and action id are handed over.
    /// </summary>
    public override void StartGearAction(ref TypeDefine.ActionTargetInfo targetInfo, ushort actionId)
    {
        for (int i = 0; i < gearSocket.Count; ++i)
        {
            if (gearSocket[i] == null)
                continue;

            gearSocket[i].SetActiveObjectAtFire(false);
            XGearWeapon gearWeaponObject = gearSocket[i].gameObject.GetComponent<XGearWeapon>();
            if (null != gearWeaponObject)
            {
                if (myViewer && gearSocket[i].camView != eCamera_View.eCAMERA_1st)
                {
                    gearSocket[i].MeshVisible(false);
                }
                else
                {
                    gearSocket[i].MeshVisible(true);
                }

                gearWeaponObject.SetTargetInfo(ref targetInfo);
                gearWeaponObject.startAction = true;
                gearWeaponObject.SetActionID(actionId);
            }
        }
    }

    /// <summary>
    /// Returns the entity to plain weapon state. First-person main weapons are rebound to animation
    /// and shooters leave manual modes. The right model set is shown for the current camera, and
    /// all gear objects are torn down and released to the pool. Casting, upper-body state and
    /// skill-shot flags are cleared.
    /// </summary>
    public override void ClearGearAction()
    {
        if (null == property)
        {
            return;
        }

        for (int i = 0; i < weaponSocket.Count; ++i)
        {
            if (weaponSocket[i] == null)
                continue;

            // Rebinding SetAnimation1st puts the first-person animator back on the main weapon
            // after gear may have taken it over.
            if (weaponSocket[i].camView == eCamera_View.eCAMERA_1st)
            {
                object[] dataTemp = { weaponSocket[i] };
                property.SendMessage("SetAnimation1st", dataTemp);
            }

            // Continuous 모드 중지
            XShooter shooter = weaponSocket[i].GetComponent<XShooter>();
            if (null != shooter)
            {
                // Leaving manual mode stops continuous firing that an action may have started.
                shooter.ManualMode = false;
                shooter.UseManualShot = false;
            }
        }

        // Only a viewer in first-person camera hides the third-person model and shows the
        // first-person gun. Every other case shows the third-person weapon and hides the
        // first-person gun's mesh.
        if (myViewer && XEntityController.Instance.eCameraView == eCamera_View.eCAMERA_1st)
        {
            property._3rdEnable(false);

            if (property._1st_Weapon != null)
                property._1st_Weapon.SendMessage("SkinnMeshVisible", true, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            property._3rdWeaponEnabled(true);

            if (property._1st_Weapon != null)
                property._1st_Weapon.SendMessage("SkinnMeshVisible", false, SendMessageOptions.DontRequireReceiver);
        }

        // The reload flag starts true when any gear weapon is first-person. It turns false if a
        // first-person gear has no animator controllers, and it is forced false for non-viewers.
        // It reaches firstStart only while gravity is false.
        bool startGunReload = gearSocket.Find(x => x.camView == eCamera_View.eCAMERA_1st) != null;

        for (int i = 0; i < gearSocket.Count; ++i)
        {
            if (gearSocket[i] == null)
                continue;

            if (gearSocket[i].camView == eCamera_View.eCAMERA_1st && gearSocket[i].controller.Length <= 0 /* ADS라도 Set된 것이 없다면 모델링만 관리함 */)
            {
                startGunReload = false;
            }

            XGearObject gearObject = gearSocket[i].gameObject.GetComponent<XGearObject>();
            if (gearObject != null)
            {
                gearObject.DestroyGearObject();
            }

            XGearWeapon gearWeapon = gearSocket[i].gameObject.GetComponent<XGearWeapon>();
            if (gearWeapon != null)
            {
                gearWeapon.DestroyWeapon();
            }

            // Each gear object has its gear and weapon cleanup run before it goes back to the
            // pool. AddWeapon relies on this clearing to drop gear that finishes mounting late.
            GameDesignDataExtend.ReleaseMPObject(gearSocket[i].gameObject);
        }
        gearSocket.Clear();

        if (myViewer == false)
            startGunReload = false;

        property.firstStart = (gravity == false) ? startGunReload : false;
        // Zeroing clearActionDelay keeps Update from calling ClearGearAction a second time.
        clearActionDelay = 0f;
        isHoldAction = false;
        castingAction.Clear();
        property.eUpperState = eANIMATION_UPPER.NULL;
        property.skillShot = false;

        if (myHero)
        {
            // Resetting the touch id releases the gear button touch the local hero was holding.
            XInputManager.gearButtonTouchID = -1;
        }
    }

    /// <summary>
    /// Moves every child collider of the object onto the given layer and makes it a trigger. It
    /// attaches an XEntityHitBox where none exists, points each hit box at this entity and appends
    /// it to hitBoxList. Calling it twice adds the same boxes again.
    /// </summary>
    public void SetLayerInCollider(GameObject targetObject, int layer)
    {
        Collider[] colliders = targetObject.GetComponentsInChildren<Collider>();
        for (int i = 0; i < colliders.Length; ++i)
        {
            colliders[i].gameObject.layer = layer;
            colliders[i].isTrigger = true;

            XEntityHitBox hitBox = colliders[i].gameObject.GetComponent<XEntityHitBox>();
            if (null == hitBox)
            {
                hitBox = colliders[i].gameObject.AddComponent<XEntityHitBox>();
            }

            hitBox.Player = this;
            this.hitBoxList.Add(hitBox);

            if (hitBox.hitType == TypeDefine.HIT_TYPE.UPPER1)
            {
                // 탑뷰 옵저버 모드시 사용할 hitbox
                this.upperBox = hitBox;
            }
        }
    }

    /// <summary>
    /// Linear search returning the first hit box of the requested type, or null when none matches.
    /// </summary>
    public override XEntityHitBox GetHitBox(TypeDefine.HIT_TYPE hitType)
    {
        for (int i = 0; i < hitBoxList.Count; i++)
        {
            if (hitBoxList[i].hitType == hitType)
                return hitBoxList[i];
        }
        return null;
    }

    /// <summary>
    /// 다른 유저나 오브젝트와 충돌 발생시 수행된다.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Only the owning client resolves entity contacts. Remote copies keep whatever
        // colliderMove and isGroundOnEntity they last had.
        if (false == IsMyObject)
            return;

        // The layer is turned into a bit and tested against the entity mask. For example, layer 9
        // becomes 512 and passes only if bit 9 is in m_EntityLayer.
        if (0 != ((1 << hit.collider.gameObject.layer) & m_EntityLayer))
        {
            // 충돌체 충돌 처리.
            // 상대편 오브젝트 높이.
            if (hit.point.y < this.transform.position.y + 1f)
            {
                // hit 지점 이 타겟 지점 보다 낮다. 정면 위치.
                colliderMove = new Vector3(hit.normal.x, 0f, hit.normal.z).normalized;
                // A contact whose normal is purely vertical gives a zero horizontal push. The
                // desired move direction is used instead, and if that is also zero, the fixed
                // direction (1, 0, 1), which is not normalized.
                if (colliderMove == vZERO)
                {
                    // 이동 방향과 충돌체 위치 벡터가 겹치는 우려가 있음.
                    if (desiredMove == vZERO)
                    {
                        // 최후에 둘중 아무것도 아닌 경우 고정.
                        colliderMove.x = 1f;
                        colliderMove.z = 1f;
                    }
                    else
                    {
                        colliderMove.x = desiredMove.x;
                        colliderMove.z = desiredMove.z;
                    }
                }
                // 임시 중력.
                colliderMove.y = -5f;
                // The early return keeps the reset below from running, so an entity contact keeps
                // the push active until the next non-entity contact.
                isGroundOnEntity = true;
                return;
            }
        }

        // 그 외.
        colliderMove = vZERO;
        // Any contact that is not a low entity contact clears the push.
        isGroundOnEntity = false;
    }

    /// <summary>
    /// Adds the push only while standing on another entity and grounded. This runs after Move in
    /// Update, so the push is applied on top of the frame's NextPosition.
    /// </summary>
    void UpdateGroundOnEntity()
    {
        if (false == isGroundOnEntity || false == controller.isGrounded)
            return;

        NextPosition += colliderMove;
    }

    /// <summary>
    /// Clears the property's shot and reload callbacks and returns main weapons, gear and both body
    /// meshes to the pool. The weapon lists themselves are not cleared here.
    /// </summary>
    public void DisposePresets()
    {
        if (property != null)
        {
            property.OnShotEnd = null;
            property.OnReloadEnd = null;
            property.OnReloadBegin = null;
        }

        for (int i = 0, imax = weaponSocket.Count; i < imax; ++i)
        {
            GameDesignDataExtend.ReleaseMPObject(weaponSocket[i].gameObject);
        }

        for (int i = 0, imax = gearSocket.Count; i < imax; ++i)
        {
            GameDesignDataExtend.ReleaseMPObject(gearSocket[i].gameObject);
        }

        // Releasing the meshes relies on property being non-null, although the callback clearing
        // above checks for that.
        GameDesignDataExtend.ReleaseMPObject(this.property._3rd_Mesh);
        GameDesignDataExtend.ReleaseMPObject(this.property._1st_Mesh);
    }

    // 캐릭터 레벨 변경
    public void ChangeCharacterLevel(short level)
    {
        // Levels change only in TDM_GEAR mode. In any other mode the call does nothing.
        if (BSM_NetClient.Instance.gameMode != TypeDefine.DEFINE_GAME_MODE.TDM_GEAR)
            return;

        // If no row exists for the new level, table becomes null and status is left unchanged.
        table = XTableManager.GetItemTable(table.CODE, level);

        if (null != table)
        {
            status.InitStatus(table, m_WeaponTable, table.HP, table.HP, 0);
        }
    }

    /// <summary>
    /// Each frame of UpdateFixMove takes skillSpeed from the curve at normalized time, with a floor
    /// of 0.01, and aims NextPosition one fixDestDir ahead, snapped to the floor. It stops once
    /// fixTotTime has elapsed. Example: fixTotTime 0.5 s with 0.1 s elapsed evaluates the curve at
    /// 0.2.
    /// </summary>
    void UpdateFixMove()
    {
        if (IsDead || false == fixmove)
            return;

        fixDeltaTime += Time.deltaTime;
        skillSpeed = fixCurve.Evaluate(fixDeltaTime / fixTotTime);

        // 너무 짧으면 밀고 나가지 못해서 방향성이 어긋나는 것 수정
        if (skillSpeed < 0.01f)
            skillSpeed = 0.01f;

        NextPosition = transform.position + fixDestDir;

        RaycastHit hit;
        // A downward ray of up to one unit against the wall layer pulls the target onto the floor,
        // so the step does not leave it floating.
        if (Physics.Raycast(NextPosition, Vector3.down, out hit, 1f, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
            NextPosition = hit.point;

        // On the final frame the target is reset to the current position and speed to zero, so the
        // body stops exactly where it is.
        if (fixDeltaTime >= fixTotTime)
        {
            fixmove = false;
            NextPosition = transform.position;
            skillSpeed = 0f;
        }

        // The owner sends its target every frame while the movement runs, including the final
        // stopping frame.
        if (IsMyObject)
        {
            BSM_NetClient.Instance.Sender.Send_Fix_Move(entityType, index, NextPosition, NextRotation);
        }
    }

    /// <summary>
    /// The direction is rotated by the entity's rotation once, at start, so turning during the
    /// movement does not bend its path.
    /// </summary>
    public override void ResponseFixMove(Vector3 direction, AnimationCurve forceCurve, float totTime)
    {
        fixDestDir = transform.rotation * direction;
        fixCurve = forceCurve;
        fixTotTime = totTime;
        fixDeltaTime = 0f;

        fixmove = true;
    }

    /// <summary>
    /// While dead or not stunned, a leftover grenade-hit upper state, or a leftover knockback-stun
    /// jump state, is reset to NULL. While stunned, a grenade stun clears the upper state unless
    /// the jump state is knockback stun. Every other stun type forces the grenade-hit upper state,
    /// resetting the animators once when it is first entered.
    /// </summary>
    void UpdateStun()
    {
        if (IsDead || false == stun)
        {
            if (property.eUpperState == eANIMATION_UPPER.STUN_GRENADE_HIT
                || property.eJumpSate == eANIMATION_JUMP.KNOCKBACK_STUN)
            {
                property.eUpperState = eANIMATION_UPPER.NULL;
            }
            return;
        }

        switch (stunType)
        {
            case (int)TypeDefine.STUN_TYPE.GRENADE:
                if (property.eJumpSate != eANIMATION_JUMP.KNOCKBACK_STUN && property.eUpperState != eANIMATION_UPPER.NULL)
                {
                    property.eUpperState = eANIMATION_UPPER.NULL;
                    property.ResetAllAnimator();
                }
                break;
            default:
                if (property.eUpperState != eANIMATION_UPPER.STUN_GRENADE_HIT)
                    property.ResetAllAnimator();
                property.eUpperState = eANIMATION_UPPER.STUN_GRENADE_HIT;
                break;
        }
    }

    /// <summary>
    /// Dash moves along a fixed horizontal direction with the curve-driven speed and a floor of
    /// 0.01, keeping the target on the floor. At the end it stops in place, and the owner reports
    /// its position.
    /// </summary>
    void UpdateDash()
    {
        if (IsDead || false == status.dash)
        {
            avoid = false;
            return;
        }

        // avoid is set from the time left before this frame's increment. Example: with a 0.3 s
        // dash, avoid stays true until elapsed time passes 0.2 s, so the final 0.1 s is not
        // protected.
        avoid = ((dashEndTime - dashDeltaTime) > 0.1f) ? true : false;        
        dashDeltaTime += Time.deltaTime;
        // dashMoveIndex was range-checked in ResponseDash, which cancels the dash when the index
        // is past the end of the array.
        AnimationCurve curve = XActionManager.ActionData.dashMoveCurve[dashMoveIndex];
        skillSpeed = curve.Evaluate(dashDeltaTime / dashEndTime);

        // 방향 고정 대시는 스킬 속도가 0.5 밑으로 내려가면 방향성이 미세하게 달라질 수 있습니다.
        if (skillSpeed < 0.01f)
            skillSpeed = 0.01f;

        // skillSpeed경우 원래 값이지만, nextPosition 을 현재 위치보다 한단계 앞에 선행되도록 설정합니다.
        NextPosition = transform.position + this.dashDirection;

        // 대시 도중에 벽과의 충돌은 의미 없는 것이나, 바닥에 충돌이 되도록 조절합니다.
        // 그도 그럴 것이 스킬 속도가 0에 가까와지면 불필요하게 낙하해버릴 수 있습니다.
        RaycastHit hit;
        if (Physics.Raycast(NextPosition , Vector3.down, out hit, 1f, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
        {
            NextPosition = hit.point;
        }


        if (dashDeltaTime >= dashEndTime)
        {
            status.dash = false;
            skillSpeed = 0f;
            NextPosition = transform.position;

            RaycastHit hit2;
            if (Physics.Raycast(NextPosition, Vector3.down, out hit2, 1f, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
            {
                NextPosition = hit2.point;
            }

            if (IsMyObject)
            {
                BSM_NetClient.Instance.Sender.Send_Fix_Move(entityType, index, NextPosition, NextRotation);
            }
        }
    }

    /// <summary>
    /// The dash direction is the horizontal unit vector toward the buff target. HOLDING_TIME is
    /// milliseconds, so 250 gives 0.25 s, and zero or less gives 0.1 s. EFFECT_VALUE_01 picks the
    /// speed curve.
    /// </summary>
    protected override void ResponseDash(XBuffInterValue interVal)
    {
        status.dash = true;
        skillSpeed = 0f;
        dashDirection = interVal.targetPos - transform.position;
        dashDirection.y = 0f;
        dashDirection = dashDirection.normalized;
        dashEndTime = (interVal.buffTable.HOLDING_TIME > 0) ? interVal.buffTable.HOLDING_TIME * 0.001f : 0.1f;
        dashDeltaTime = 0f;
        dashMoveIndex = interVal.buffTable.EFFECT_VALUE_01;

        if (dashMoveIndex >= XActionManager.ActionData.dashMoveCurve.Length)
            status.dash = false;
    }

    /// <summary>
    /// Knockback moves toward a destination fixed at start with the curve speed. If a wall lies
    /// within 0.6 units in the push direction, the owner sends the follow-up buffs once and stops.
    /// When the time runs out it stops in place.
    /// </summary>
    void UpdateKnockback()
    {
        if (IsDead || false == knockback)
        {
            return;
        }

        knockbackDeltaTime += Time.deltaTime;
        AnimationCurve curve = XActionManager.ActionData.knockbackCurve[knockbackIndex];
        skillSpeed = curve.Evaluate(knockbackDeltaTime / knockbackEndTime);

        // 방향 고정 대시는 스킬 속도가 0.5 밑으로 내려가면 방향성이 미세하게 달라질 수 있습니다.
        if (skillSpeed < 0.01f)
            skillSpeed = 0.01f;

        // skillSpeed경우 원래 값이지만, nextPosition 을 현재 위치보다 한단계 앞에 선행되도록 설정합니다.
        if (Vector3.Magnitude(knockbackDestPos - transform.position) < skillSpeed)
        {
            // When the remaining distance is smaller than skillSpeed, the target snaps to the
            // destination. Example: 0.3 units left with a speed of 0.5 lands exactly on it, and
            // with 2 units left the target is one unit closer.
            NextPosition = knockbackDestPos;
        }
        else
        {
            NextPosition = transform.position + (knockbackDestPos - transform.position).normalized;
        }

        // 넉백 중에 이동 방향에 벽이 존재할 경우, 충돌 패킷을 보냅니다.
        if (IsMyObject && false == bSendShockPacket && Physics.Raycast(transform.position + new Vector3(0.0f, 0.5f, 0.0f),
            knockbackDir, 0.6f, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
        {
            
            // Every active knockback buff that has a caster and a follow-up EFFECT_BUFF spawns
            // that buff on this entity at its current position. It is reported as KNIFE_BODY with
            // the caster as source and the buff's level, item and id.
            for (int i=0;i< this.BuffInterValueList.Count; ++i)
            {
                XBuffInterValue buffLink = this.BuffInterValueList[i];
                if (null == buffLink || null == buffLink.buffTable || buffLink.buffTable.TYPE != TypeDefine.DEFINE_BUFF_TYPE.KNOCKBACK)
                    continue;

                if (null == buffLink.caster || buffLink.buffTable.EFFECT_BUFF == TypeDefine.BUFF_CODE.NONE)
                    continue;

                var targetInfo = new List<TypeDefine.CommandTarget>();
                targetInfo.Add(new TypeDefine.CommandTarget(TypeDefine.DAMAGE_TYPE.KNIFE_BODY,
                    new TypeDefine.ObjectInfo(entityType, index),
                    GameDesignDataExtend.ToVector3D(transform.position), GameDesignDataExtend.ToVector3D(transform.rotation.eulerAngles), 0));

                BSM_NetClient.Instance.Sender.Send_Spawn_Buff((int)buffLink.buffTable.EFFECT_BUFF, (int)buffLink.itemCode,
                    new TypeDefine.ObjectInfo(buffLink.caster.entityType, buffLink.caster.index), GameDesignDataExtend.ToVector3D(this.transform.position), GameDesignDataExtend.ToVector3D(transform.rotation.eulerAngles), targetInfo, buffLink.buffTable.LEVEL,
                    TypeDefine.ACTION_TYPE.PASSIVE, buffLink.buffID);
            }

            // After the impact packets, the entity stops where it stands and the owner sends its
            // position. The curve keeps running until knockbackEndTime, aiming at the original
            // destination.
            bSendShockPacket = true;
            this.NextPosition = this.transform.position;
            BSM_NetClient.Instance.Sender.Send_Fix_Move(entityType, index, NextPosition, NextRotation);
        }

        if (knockbackDeltaTime >= knockbackEndTime)
        {
            status.knockback = false;
            skillSpeed = 0f;
            NextPosition = transform.position;
            if (IsMyObject)
            {
                BSM_NetClient.Instance.Sender.Send_Fix_Move(entityType, index, NextPosition, NextRotation);
            }
        }
    }
    /// <summary>
    /// Starts a knockback and cancels dash and pulling. EFFECT_VALUE_01 picks the curve, and an
    /// out-of-range index cancels the knockback. Duration follows the same millisecond rule as
    /// dash. The wall-check direction is the horizontal forward of targetRot.
    /// </summary>
    protected override void ResponseKnockBack(XBuffInterValue interVal)
    {
        knockbackIndex = interVal.buffTable.EFFECT_VALUE_01;

        // 경직 및 서로간 충돌 초기화
        status.dash = false;
        status.pulling = false;
        status.knockback = true;
        // A buff without a follow-up effect marks the impact packet as already sent, so hitting a
        // wall only stops the body.
        bSendShockPacket = (interVal.buffTable.EFFECT_BUFF == TypeDefine.BUFF_CODE.NONE);

        skillSpeed = 0f;
        knockbackDestPos = interVal.targetPos;
        knockbackEndTime = (interVal.buffTable.HOLDING_TIME > 0) ? interVal.buffTable.HOLDING_TIME * 0.001f : 0.1f;
        knockbackDeltaTime = 0f;

        knockbackDir = Quaternion.Euler(interVal.targetRot) * Vector3.forward;
        knockbackDir.y = 0;
        knockbackDir.Normalize();

        if (knockbackIndex >= XActionManager.ActionData.knockbackCurve.Length)
            status.knockback = false;
    }

    /// <summary>
    /// Pulling is suspended while dashing or knocked back, and gravity is forced off whenever it is
    /// not running. The pull reuses the knockback curve table. From the second frame, gravity holds
    /// true until less than 0.01 s remain.
    /// </summary>
    void UpdatePulling()
    {
        if (IsDead || status.dash == true || knockback == true || false == status.pulling)
        {
            gravity = false;
            return;
        }

        if (pullingDeltaTime > 0f)
        {
            gravity = ((pullingEndTime - pullingDeltaTime) > 0.01f) ? true : false;
        }
        pullingDeltaTime += Time.deltaTime;
        AnimationCurve curve = XActionManager.ActionData.knockbackCurve[pullingIndex];
        skillSpeed = curve.Evaluate(pullingDeltaTime / pullingEndTime);

        // 방향 고정 대시는 스킬 속도가 0.5 밑으로 내려가면 방향성이 미세하게 달라질 수 있습니다.
        if (skillSpeed < 0.01f)
            skillSpeed = 0.01f;

        // skillSpeed경우 원래 값이지만, nextPosition 을 현재 위치보다 한단계 앞에 선행되도록 설정합니다.
        if (Vector3.Magnitude(pullingDestPos - transform.position) < skillSpeed)
        {
            NextPosition = pullingDestPos;
            // gravityloop turns on once the destination is reached, or after more than one second
            // of pulling while still travelling.
            gravityloop = true;
        }
        else
        {
            NextPosition = transform.position + (pullingDestPos - transform.position).normalized;
            gravityloop = pullingDeltaTime > 1f;
        }

        if (pullingDeltaTime >= pullingEndTime)
        {
            status.pulling = false;
            skillSpeed = 0f;
            NextPosition = transform.position;
            if (IsMyObject)
            {
                BSM_NetClient.Instance.Sender.Send_Fix_Move(entityType, index, NextPosition, NextRotation);
            }
        }
    }

    /// <summary>
    /// Starts a pull toward targetPos. It cancels dash and knockback, turns off gravity and clears
    /// the jump animation state. Duration uses the same millisecond rule, and an out-of-range curve
    /// index cancels the pull.
    /// </summary>
    protected override void ResponsePulling(XBuffInterValue interVal)
    {
        pullingIndex = interVal.buffTable.EFFECT_VALUE_01;

        status.dash = false;
        status.knockback = false;
        status.pulling = true;
        skillSpeed = 0f;
        gravity = false;
        property.eJumpSate = eANIMATION_JUMP.NULL;
        pullingDeltaTime = 0f;
        pullingDestPos = interVal.targetPos;
        pullingEndTime = (interVal.buffTable.HOLDING_TIME > 0) ? interVal.buffTable.HOLDING_TIME * 0.001f : 0.1f;
        if (pullingIndex >= XActionManager.ActionData.knockbackCurve.Length)
            status.pulling = false;
    }

    /// <summary>
    /// Warp and blink ignore dead entities. Both cancel every forced movement, snap to the target
    /// position and rotation, and then load the teleport-after effect with the buff data attached.
    /// </summary>
    protected override void ResponseWarp(XBuffInterValue interVal)
    {
        if (IsDead) return;

        status.pulling = false;
        status.knockback = false;
        status.dash = false;
        skillSpeed = 0f;

        this.FixTransform(interVal.targetPos, interVal.targetRot);

        GameDesignData.RESOURCE_Table.Row res = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.EFF_TELEPORT_AFTER);
        if (null == res) return;
        
        load_t warp = new load_t(this.gameObject, LoadWarpEffect, res);
        warp.Put("buffInterVal", interVal);
        XUpdateManager.Open(warp);
    }

    protected override void ResponseBlink(XBuffInterValue interVal)
    {
        if (IsDead) return;

        status.pulling = false;
        status.knockback = false;
        status.dash = false;
        skillSpeed = 0f;

        this.FixTransform(interVal.targetPos, interVal.targetRot);

        GameDesignData.RESOURCE_Table.Row res = XTableManager.TableResource.Get(TypeDefine.RESOURCE_CODE.EFF_TELEPORT_AFTER);
        if (null == res) return;

        load_t warp = new load_t(this.gameObject, LoadWarpEffect, res);
        warp.Put("buffInterVal", interVal);
        XUpdateManager.Open(warp);
    }

    /// <summary>
    /// buffValue is a percentage, so 150 gives an airborne power of 1.5. Dead entities ignore it.
    /// </summary>
    protected override void ResponseJump(XBuffInterValue interVal, int buffValue)
    {
        if (IsDead) return;

        airborne = true;
        airbornePower = buffValue * 0.01f;
    }

    /// <summary>
    /// The horizontal angle between facing and the direction to the flash picks the HUD variant:
    /// under 45 degrees is front, under 135 is side, and anything else is behind. Example: a flash
    /// at 90 degrees shows FLASHBANG2.
    /// </summary>
    protected override void ResponseFlashBang(XBuffInterValue interVal, Vector3 effectPos, Vector3 effectRot)
    {
        // 관전 모드의 경우, 버프 정보를 클라이언트가 자체 요청해서 받아가는 구조라서, 버프 효과를 직접 노출하도록.
        if (!myViewer) return;

        Vector3 dir = effectPos - transform.position;
        dir.y = 0f;
        dir = dir.normalized;
        Vector3 fwd = transform.forward;
        fwd.y = 0f;
        fwd = fwd.normalized;

        XHUDObject loaded = null;
        float dt = Vector3.Angle(dir, fwd);
        if (dt < 45f)
            loaded = XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_FLASHBANG1, true);
        else if (dt < 135f)
            loaded = XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_FLASHBANG2, true);
        else
            loaded = XUIManager.Instance.ShowHUDEffect(TypeDefine.RESOURCE_CODE.EFF_HUD_FLASHBANG3, true);

        if (null != loaded && null != loaded.loadedHUD)
        {
            // The loaded HUD object is switched off, given the buff duration in seconds when it
            // has DeactivebyTime, and switched on again.
            loaded.loadedHUD.SetActive(false);
            DeactivebyTime deactivetime = loaded.loadedHUD.GetComponent<DeactivebyTime>();
            if (null != deactivetime)
                deactivetime.deactiveTime = interVal.buffTable.HOLDING_TIME * 0.001f;
            loaded.loadedHUD.SetActive(true);

            if (property != null && !IsDead)
            {
                // The first-person ScreenShot effect runs for the same duration and shows the
                // flash HUD object. SetDead switches it off again if the entity dies during the
                // flash.
                UnityStandardAssets.ImageEffects.ScreenShot sc = property.cam_1st.GetComponent<UnityStandardAssets.ImageEffects.ScreenShot>();
                sc.enabled = true;
                sc.tempTime = sc.disableTime = interVal.buffTable.HOLDING_TIME * 0.001f;
                sc.uiObject = loaded.loadedHUD;
            }
        }
    }
}

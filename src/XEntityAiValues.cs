/*
 * Runs a bot brain as a state graph. Each AI_STATE holds timed AI_ACTIONs, and AI_NODE edges
 * switch to another state when their condition lists pass. Init binds the asset to one XRootEntity
 * and enters EntryState. After that, Update is called each frame: it checks transitions for the
 * current state and for AnyTimeState, steers along a NavMesh path, turns the aim, throttles move
 * packets, ticks the weapon, and only then runs the current state's actions. Per-action timers
 * live in a dictionary keyed by action object, and assigning nowState resets them along with every
 * movement target.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.AI;


/// <summary>
/// The serialized lists hold the graph, and the private fields hold one running bot's state.
/// Because Init rebinds m_Entity, one instance drives one entity at a time.
/// </summary>
public class XEntityAiValues : ScriptableObject {
    /// <summary>
    /// These reserved indices stand in for the two built-in states that are not in m_States.
    /// GetStateByIndex maps them to EntryState and AnyTimeState.
    /// </summary>
    public static readonly int ENTRY_INDEX = -1;
    public static readonly int ANY_TIME_INDEX = -2;

    /// <summary>
    /// UpdateAction dispatches on these values. RANDOM_STATE is never run there; Reset collects it
    /// and UpdateState uses it to pick a weighted next state.
    /// </summary>
    public enum AI_ENTITY_ACTION
    {
        MOVE,            // 이동
        SHOT,            // 발포
        RELOAD,          // 장전
        GEAR_1,          // 특수 액션 1
        GEAR_2,          // 특수 액션 2
        LOOK,            // 조준방향 변경
        GEAR_3,          // 근접공격
        RANDOM_STATE     // 랜덤 상태 변환
    }

    /// <summary>
    /// GetMoveTargetType sorts these into three kinds. Pickup and area targets resolve to a fixed
    /// world position, entities and flags to a followed Transform, and PATH_NODES plus any unlisted
    /// value to a named waypoint route.
    /// </summary>
    public enum AI_ACT_TARGET
    {
        PATH_NODES,              // 기본 노드 이동
        NEAR_ALLY,               // 가장 가까운 아군
        NEAR_ENEMY,              // 가장 가까운 적군
        LATEST_ATTACK_ENEMY,     // 마지막에 공격한 적
        FLAG_ALLY,               // 아군 깃발
        FLAG_ENEMY,              // 적군 깃발
        NEAR_HEAL_PACK,          // 가장 가까운 체력팩
        NEAR_RANDOM_BOX,         // 가장 가까운 무기상자
        FORWARD,                 // 자신 앞
        SELF,                    // 자신
        CONTROL_AREA,            // 거점
        ANY_HEAL_PACK,           // 임의의 체력팩
        ANY_RANDOM_BOX,          // 임의의 무기상자
        ANY_ENEMY,               // 임의의 적
        NEAR_ATTACKABLE_ENEMY,   // 가장 가까운 적군(공격 가능)
        NEAR_COOLTIME_DOWN_PACK, // 가장 가까운 쿨타임 감소팩
    }

    public enum AI_STAUS
    {
        IDLE,
        MOVING,
        ATTACK,
        GEAR,
    }

    /// <summary>
    /// GetTargetEntity and GetTargetTransform resolve a value of this enum to an entity or a
    /// Transform. Values that neither of them handles resolve to null, so distance checks against
    /// them read as float.MaxValue.
    /// </summary>
    public enum AI_CHECK_TARGET
    {
        SELF,
        ALL_ENEMY,
        ALL_ALLY,
        NEAR_ALLY,
        NEAR_ENEMY,
        LATEST_ATTACK_ENEMY,
        SYSTEM_VALUE,
        NOW_AI_STATE,
        CONTROL_AREA,
        FLAG_ALLY,
        FLAG_ENEMY,
        NEAR_ATTACKABLE_ENEMY,
        COOLTIME_DOWN_MAP_OBJECT,
    }

    /// <summary>
    /// GetTargetValue computes one number for each of these. Any type without a case there yields
    /// 0.
    /// </summary>
    public enum AI_CHECK_TYPE
    {
        HP_RATE,
        DISTANCE_FROM_POSITION,
        DISTANCE_FROM_ME,
        STATE_ENTER_TIME,
        SCORE_MY,
        SCORE_ENEMY,
        REMAIN_TIME,
        CONTROL_TYPE,
        IS_ALIVE,
        GEAR_COUNT,
        ACTIVE_COUNT_MAP_OBJECT,
        RANDOM_VALUE,
        SCORE_GAP,
    }

    /// <summary>
    /// Equal and Not compare floats exactly, so they suit integer-valued checks such as counts,
    /// IS_ALIVE or CONTROL_TYPE.
    /// </summary>
    public enum AI_CHECK_METHOD
    {
        Equal,
        Not,
        Less,
        Greater,
    }

    public enum AI_CHECK_LIST_TYPE
    {
        And,
        Or,
    }
    /// <summary>
    /// One comparison: GetTargetValue reads a number for Target and Type, and CompareMethod
    /// compares it with CompareValue. For distance types, CompareValue is squared first.
    /// </summary>
    [Serializable]
    public class AI_NODE_VALUE
    {
        public AI_CHECK_TARGET Target;
        public AI_CHECK_TYPE Type;
        public AI_CHECK_METHOD CompareMethod;
        public float CompareValue;
    }
    /// <summary>
    /// A named group of conditions joined by CheckType. An empty StatusList never passes.
    /// </summary>
    [Serializable]
    public class AI_NODE_LIST
    {
        public string Name;
        public AI_CHECK_LIST_TYPE CheckType;
        public List<AI_NODE_VALUE> StatusList = new List<AI_NODE_VALUE>();
    }
    /// <summary>
    /// A transition edge from state index From to state index To. It fires when any one of its
    /// condition lists passes. An edge with no lists never fires from conditions; UpdateState
    /// follows it only once every action of the From state has reached its ActCount.
    /// </summary>
    [Serializable]
    public class AI_NODE : XAI_Draggable
    {
        public int Index;
        public List<AI_NODE_LIST> nodeList = new List<AI_NODE_LIST>();
        /// <summary>
        /// -3 matches neither ENTRY_INDEX nor ANY_TIME_INDEX. A new edge therefore points only at
        /// an m_States entry that has that Index, if any.
        /// </summary>
        public int From = -3;
        public int To = -3;
        public Rect NodeCenterRect = new Rect(0, 0, 60, 30);

        /// <summary>
        /// Exposes the editor rectangle through the XAI_Draggable member.
        /// </summary>
        public Rect m_Rect { get { return NodeCenterRect; } set { NodeCenterRect = value; } }

    }

    /// <summary>
    /// A timed behaviour of a state. Its runtime timer and count are kept in dic_ActionValues, not
    /// on this object.
    /// </summary>
    [Serializable]
    public class AI_ACTION 
    {
        public AI_ENTITY_ACTION Action;
        public AI_ACT_TARGET Target;
        /// <summary>
        /// Seconds between runs. For SHOT the effective period is raised to the weapon's fire
        /// interval, plus the zoom time for snipers, whenever that is longer.
        /// </summary>
        public float Interval = 5f;
        /// <summary>
        /// The number of runs before the state counts as finished. With the default -1, the check
        /// m_nowCount &lt; ActCount is never true, so the action never holds the state back.
        /// </summary>
        public int ActCount = -1;

        /// <summary>
        /// For MOVE with a route target this is the route name given to iTweenPath.GetPathList. For
        /// RANDOM_STATE it is the Name of the state to switch to.
        /// </summary>
        public string stringValue;
        /// <summary>
        /// For RANDOM_STATE this is the relative weight. For LOOK it is the per-frame turn fraction
        /// stored in LookSpeed.
        /// </summary>
        public float floatValue;
        /// <summary>
        /// vectorValue is a fixed move offset whose axes are each sign-flipped at random.
        /// vectorRandomValue adds uniform jitter within plus or minus each of its components (see
        /// RefreshMoveOffset).
        /// </summary>
        public Vector3 vectorValue;
        public Vector3 vectorRandomValue;
    }

    [Serializable]
    public class AI_STATE : XAI_Draggable
    {
        public int Index;
        public string Name;
        /// <summary>
        /// The outgoing edges of this state. They are not serialized and are filled once by Reset
        /// from the m_Nodes entries whose From equals Index.
        /// </summary>
        [NonSerialized]
        public List<AI_NODE> checkNode;
        public List<AI_ACTION> ActionList = new List<AI_ACTION>();
        public Rect StateRect = new Rect(0, 0, 200, 50);
        public Rect m_Rect { get { return StateRect; } set { StateRect = value; } }

        
    }
    /// <summary>
    /// Runtime bookkeeping for one AI_ACTION: the countdown to its next run, its current period,
    /// and how many times it has run.
    /// </summary>
    public class AI_ACTION_INSTANCE_VALUES
    {
        public float m_leftInterval;
        public float m_MaxInterval;
        public int m_nowCount;
        public XRootEntity nowTarget;
        public Transform moveTarget;

        /// <summary>
        /// Setting m_leftInterval to 0 makes the action fire on the first UpdateAction after a
        /// state change, because the countdown is already at or below zero.
        /// </summary>
        public void Reset(AI_ACTION action)
        {
            m_leftInterval = 0;
            m_MaxInterval = action.Interval;
            m_nowCount = 0;
            nowTarget = null;
            moveTarget = null;
        }
    }

    public List<AI_STATE> m_States = new List<AI_STATE>();
    public List<AI_NODE> m_Nodes = new List<AI_NODE>();

    /// <summary>
    /// Keyed by the action object itself. An entry is created the first time Reset sees an action
    /// and is cleared only by Init.
    /// </summary>
    private Dictionary<AI_ACTION, AI_ACTION_INSTANCE_VALUES> dic_ActionValues = new Dictionary<AI_ACTION, AI_ACTION_INSTANCE_VALUES>();

    // Entry node에서부터 -1, 항상 실행되는 Entry node에서부터 -2
    public AI_STATE EntryState;
    public AI_STATE AnyTimeState;
    /// <summary>
    /// The backing field is public, but state changes must go through nowState. Writing this field
    /// directly skips every reset the setter performs.
    /// </summary>
    public AI_STATE _nowState;

    /// <summary>
    /// The offset added to the move target. It is re-rolled on each ChangeMoveTargetPosition call.
    /// </summary>
    private Vector3 nowMoveOffset = Vector3.zero;

    /// <summary>
    /// The period in seconds of the stuck check in UpdateState.
    /// </summary>
    public float CHECK_STAY_POSITION_TIME = 2;

    /// <summary>
    /// One weighted choice gathered from a RANDOM_STATE action.
    /// </summary>
    public class AI_RANDOM_VALUE
    {
        public string stateName;
        public float percentage;
    }
    /// <summary>
    /// Rebuilt by Reset for each newly entered state. A non-empty list turns UpdateState into a
    /// weighted random jump.
    /// </summary>
    private List<AI_RANDOM_VALUE> randomValueList = new List<AI_RANDOM_VALUE>();

    /// <summary>
    /// Extra seconds a sniper waits after its zoom time before firing. It is also added to the SHOT
    /// period.
    /// </summary>
    public float AI_ZOOM_DELAY;

    private XRootEntity m_Entity;
    /// <summary>
    /// Seconds spent in the current state. STATE_ENTER_TIME conditions read it, and the nowState
    /// setter zeroes it.
    /// </summary>
    private float stateStayTime;

    /// <summary>
    /// Every assignment, even of the same state, restarts that state: it clears the stay time,
    /// rebuilds action timers and random choices, drops the move and look targets and the loaded
    /// route, sets LookSpeed back to 1 (instant turning), and forces the next nearest-entity
    /// lookups to rescan. Assigning null only clears randomValueList before Reset returns.
    /// </summary>
    public AI_STATE nowState { 
        get { return _nowState; } 
        set 
        { 
            _nowState = value; 
            stateStayTime = 0;
            Reset(_nowState);
            moveTargetType = MoveTargetType.None;
            lookTargetType = MoveTargetType.None;
            tweenPath = null;
            LookSpeed = 1f;
            LastNearAllyCheckSecond = 0f;
            LastNearEnemyCheckSecond = 0f;
            LastNearAttackAbleEnemyCheckSecond = 0f;
        } 
    }

    /// <summary>
    /// Looked up lazily by GetTargetValue. While it is missing, score, time and control checks read
    /// 0.
    /// </summary>
    private XUIIngameController uiIngame;
    /// <summary>
    /// Found in the entity's children on the first SHOT or RELOAD. It is found again when the
    /// weapon's parentEntity is another entity.
    /// </summary>
    private XShooter shooter;
    private XSniperShooter snipShooter;
    private MoveTargetType moveTargetType;
    private MoveTargetType lookTargetType;
    private Vector3 targetPosition;
    private Transform targetMoveTransform;
    private Vector3 targetLook;
    private Transform targetLookTransform;
    /// <summary>
    /// The target used for the last successful NavMesh path. A new path is computed only when the
    /// target moves 0.1 units or more away from it.
    /// </summary>
    private Vector3 beforeTargetPosition;
    private NavMeshPath navPath;
    /// <summary>
    /// The vertical offset of the first-person camera above the entity root. Init sets it, and it
    /// is the eye height used for line-of-sight rays.
    /// </summary>
    private Vector3 camLocalPos = new Vector3(0, 1.5f, 0);
    /// <summary>
    /// The fraction of the remaining angle turned per frame, clamped by Mathf.LerpAngle to 0
    /// through 1. A value of 1 snaps straight to the target angle.
    /// </summary>
    private float LookSpeed = 1f;
    /// <summary>
    /// Holds the current path's corners. Only the first cornersLength entries are valid, and at
    /// most 20 fit.
    /// </summary>
    private Vector3[] nowCorners;
    private List<Vector3> tweenPath;
    private int nowCornerIndex;
    private int pathIndex;
    private int cornersLength;
    private float remainSendMoveTime;
    private Vector3 beforeSendMovePosition;
    private Vector3 beforeSendRotation;
    private bool isRandomState;
    /// <summary>
    /// The wall layer mask used for the line-of-sight raycast in GetNearAttackAbleEnemy.
    /// </summary>
    private int wallLayer;
    /// <summary>
    /// Set by a SHOT action when the weapon is a sniper. UpdateSnipeShoot then zooms, fires and
    /// clears it; while it is set, steps are scaled by zoomInMove.
    /// </summary>
    private bool snipeShoot;
    [HideInInspector]
    public Transform AllyFlag;
    [HideInInspector]
    public Transform EnemyFlag;
    /// <summary>
    /// True for one frame after a periodic check finds the entity has barely moved. That frame
    /// makes MOVE actions pick a new target and makes route following skip a waypoint.
    /// </summary>
    private bool isStayed;
    private Vector3 beforePosition = Vector3.zero;
    private float checkStayPosSecond = 0;
    /// <summary>
    /// The last edge whose conditions passed, recorded even when it led to the state already
    /// current.
    /// </summary>
    [NonSerialized]
    public AI_NODE lastTurnValue;
    private RaycastHit hit;

    /// <summary>
    /// A small horizontal jitter of up to 0.1 units on each axis. It is added to the corner being
    /// steered toward, and it is re-rolled at each new path, failed path and reached corner.
    /// </summary>
    private Vector3 random_pos_offset = new Vector3(0, 0, 0);
    private float random_pos_sqr_magnitude = 0;
    private readonly float random_offset = 0.1f;

    /// <summary>
    /// The search radius for GetNearAttackAbleEnemy, shared between callers. A DISTANCE_FROM_ME
    /// check writes its CompareValue here, and a move or look toward NEAR_ATTACKABLE_ENEMY writes
    /// float.MaxValue.
    /// </summary>
    private float nearCheckMaxDist = 30f;
    /// <summary>
    /// Seconds a nearest-ally or nearest-enemy result is reused before scanning all entities again.
    /// </summary>
    private const float NEAR_CHECK_TERM = 1f;

    /// <summary>
    /// A timestamp in realtimeSinceStartup seconds. Setting it to 0 forces the next GetNearEnemy
    /// call to rescan.
    /// </summary>
    private float LastNearEnemyCheckSecond = 0f;
    private XRootEntity nearEnemyTransform = null;
    private float LastNearAllyCheckSecond = 0f;
    private XRootEntity nearAllyTransform = null;
    private float LastNearAttackAbleEnemyCheckSecond = 0f;
    private XRootEntity nearAttackAbleEnemy = null;

    /// <summary>
    /// How UpdatePosition and UpdateRotation read the current target: not at all, a fixed point, a
    /// followed Transform, or the next waypoint of a route.
    /// </summary>
    private enum MoveTargetType
    {
        None,
        WorldPostion,
        Transform,
        TweenPath
    }

    /// <summary>
    /// Exposes the current path corners. Only the first cornerLength entries belong to the path.
    /// </summary>
    public Vector3[] corner {
        get
        {
            return nowCorners;
        }
    }

    public int cornerLength
    {
        get { return cornersLength; }
    }

    /// <summary>
    /// Must run before Update. With a null entity it returns early, and Update then does nothing.
    /// Shooter references are cleared so the first SHOT or RELOAD finds the weapon again.
    /// </summary>
    public void Init(XRootEntity _target)
    {
        m_Entity = _target;
        if (m_Entity == null)
            return;
        beforePosition = m_Entity.transform.position;
        checkStayPosSecond = CHECK_STAY_POSITION_TIME;
        shooter = null;
        snipShooter = null;
        dic_ActionValues.Clear();
        // AnyTimeState is reset by hand because it is never assigned as the current state; it
        // goes first, as the state setter's Reset for EntryState then keeps the entry's random
        // choices.
        Reset(AnyTimeState);
        nowState = EntryState;
        moveTargetType = MoveTargetType.None;
        targetPosition = m_Entity.transform.position;
        // A negative countdown makes the first Update send a move packet at once if the entity is
        // away from the origin.
        remainSendMoveTime = -1;
        beforeSendMovePosition = Vector3.zero;
        // The path object and corner buffer are reused across calls so pathing does not allocate
        // every frame.
        if (null == navPath) { navPath = new NavMeshPath(); }
        if (null == nowCorners) { nowCorners = new Vector3[20]; }

        wallLayer = GameDesignDataExtend.GetLayerMask(eLayer.wall);

        camLocalPos = new Vector3(0, (m_Entity.cam_1st_cachedTrans.position - m_Entity.transform.position).y, 0);
    }

    /// <summary>
    /// Returns EntryState for -1, AnyTimeState for -2, and otherwise the first m_States entry with
    /// that Index, or null if none matches.
    /// </summary>
    public AI_STATE GetStateByIndex(int index)
    {
        if (null == m_States) { return null; }
        return index == ENTRY_INDEX ? EntryState : (index == ANY_TIME_INDEX ? AnyTimeState : m_States.Find(i => i.Index == index));
    }

    /// <summary>
    /// The per-frame driver. The order matters: transitions run first so that movement, aim and
    /// actions all use the state chosen this frame.
    /// </summary>
    public void Update() {
        if (m_Entity == null)
            return;

        // On death, assigning null resets the state, so the bot re-enters EntryState after it
        // respawns.
        if (m_Entity.IsDead)
        {
            LastNearAllyCheckSecond = 0f;
            LastNearEnemyCheckSecond = 0f;
            LastNearAttackAbleEnemyCheckSecond = 0f;
            if (null != nowState) { nowState = null; }
            return;
        }

        if (nowState == null)
        {
            nowState = EntryState;
        }
        stateStayTime += Time.deltaTime;

        CheckMoveState(nowState);
        // AnyTimeState edges are checked on every frame after the current state's edges, so a
        // global rule can override a local one in the same frame.
        CheckMoveState(AnyTimeState);

        UpdatePosition();
        UpdateRotation();
        SendMovePacket();
        UpdateRebound();
        UpdateSnipeShoot();
        UpdateState();
    }

    /// <summary>
    /// Rebuilds runtime values for the actions of a state being entered. It resets each action's
    /// timer and count, sets its period, gathers RANDOM_STATE weights and caches the outgoing
    /// edges. It must run before UpdateAction, which indexes dic_ActionValues without a presence
    /// check.
    /// </summary>
    private void Reset(AI_STATE state)
    {
        randomValueList.Clear();
        if (null == state) { return; }

        if (null != state.ActionList)
        {
            for (int i = 0, max = state.ActionList.Count; i < max; ++i)
            {
                if (false == dic_ActionValues.ContainsKey(state.ActionList[i]))
                {
                    dic_ActionValues[state.ActionList[i]] = new AI_ACTION_INSTANCE_VALUES();
                }

                dic_ActionValues[state.ActionList[i]].Reset(state.ActionList[i]);
                if (state.ActionList[i].Action == AI_ENTITY_ACTION.SHOT)
                {
                    // For SHOT, the period becomes the larger of the action's Interval and the
                    // weapon's minimum cycle. For example, Interval 1 with a sniper whose interval
                    // is 0.5, zoomTime is 1 and AI_ZOOM_DELAY is 0.3 gives 0.5 + 1 + 0.3 = 1.8.
                    // Before a shooter is known, the minimum is 0 and Interval is used.
                    float MaxInterval = 0;

                    if (shooter != null)
                    {
                        MaxInterval = shooter.m_value.m_interval;
                        if (shooter.m_ShooterType == eShooterType.Sniper)
                        {
                            MaxInterval += shooter.m_value.zoomTime + AI_ZOOM_DELAY;
                        }
                    }
                    if (state.ActionList[i].Interval < MaxInterval)
                    {
                        dic_ActionValues[state.ActionList[i]].m_MaxInterval = MaxInterval;
                    }
                    else
                    {
                        dic_ActionValues[state.ActionList[i]].m_MaxInterval = state.ActionList[i].Interval;
                    }
                    
                }
                else
                {
                    dic_ActionValues[state.ActionList[i]].m_MaxInterval = state.ActionList[i].Interval;
                }

                if (state.ActionList[i].Action == XEntityAiValues.AI_ENTITY_ACTION.RANDOM_STATE)
                {
                    randomValueList.Add(new AI_RANDOM_VALUE() { stateName = state.ActionList[i].stringValue, percentage = state.ActionList[i].floatValue });
                }
            }
        }

        // Any RANDOM_STATE action turns the whole state into a random jump, and its other actions
        // are then not run by UpdateState.
        isRandomState = 0 < randomValueList.Count;

        // Edges are built only once per state object, so nodes added to m_Nodes later are not seen
        // by a state that has already been entered.
        if(null == state.checkNode)
        {
            state.checkNode = m_Nodes.FindAll(node => node.From == state.Index);
        }
    }

    /// <summary>
    /// Takes the first passing edge that leads to a different, existing state and switches to it.
    /// Edges that pass but point to the current state or a missing index are recorded in
    /// lastTurnValue and then skipped.
    /// </summary>
    public void CheckMoveState(AI_STATE state)
    {
        if (null == state.checkNode) { return; }
        for (int i = 0; i < state.checkNode.Count; ++i)
        {
            if (CheckNode(state.checkNode[i]))
            {
                lastTurnValue = state.checkNode[i];
                AI_STATE next = GetStateByIndex(state.checkNode[i].To);
                if (null != next && nowState != next)
                {
                    nowState = next;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// An edge passes when any one of its condition lists passes. Lists are tried in order and
    /// evaluation stops at the first success.
    /// </summary>
    public bool CheckNode(AI_NODE node)
    {
        if (null == node || null == node.nodeList) { return false; }
        for (int i = 0, max = node.nodeList.Count; i < max; ++i)
        {
            if (IsTranSaction(node.nodeList[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stops early: And fails at the first false condition, Or succeeds at the first true one. If
    /// the loop runs out, And has seen only true conditions and Or only false ones, so the list
    /// type alone decides the result. For example, And over [true, false] gives false, and Or over
    /// [false, true] gives true.
    /// </summary>
    public bool IsTranSaction(AI_NODE_LIST nodeList)
    {
        if (null == nodeList || null == nodeList.StatusList || nodeList.StatusList.Count <= 0) { return false; }

        for (int i = 0, max = nodeList.StatusList.Count; i < max; ++i)
        {
            var result = CheckStatus(nodeList.StatusList[i]);
            if (nodeList.CheckType == AI_CHECK_LIST_TYPE.And)
            {
                if (false == result) { return false; }
            }
            else
            {
                if (true == result) { return true; }
            }
        }

        return nodeList.CheckType == AI_CHECK_LIST_TYPE.And;
    }

    public bool CheckStatus(AI_NODE_VALUE value)
    {
        // With no recorded attacker, any condition on LATEST_ATTACK_ENEMY fails, Not included.
        if (value.Target == XEntityAiValues.AI_CHECK_TARGET.LATEST_ATTACK_ENEMY && m_Entity.lastAttackedEntity == null)
            return false;

        float checkState = GetTargetValue(value);
        float compareValue = value.CompareValue;

        // Distances are measured as squared lengths, so the threshold is squared to match. For
        // example, CompareValue 5 with Less passes when the squared distance is under 25, meaning
        // the target is within 5 units.
        switch ( value.Type)
        {
            case AI_CHECK_TYPE.DISTANCE_FROM_POSITION:
            case AI_CHECK_TYPE.DISTANCE_FROM_ME:
                compareValue *= value.CompareValue; break;
            default:
                break;
        }

        switch (value.CompareMethod)
        {
            case AI_CHECK_METHOD.Equal: return checkState == compareValue;
            case AI_CHECK_METHOD.Less: return checkState < compareValue;
            case AI_CHECK_METHOD.Greater: return checkState > compareValue;
            case AI_CHECK_METHOD.Not: return !(checkState == compareValue);
        }
        return false;
    }

    /// <summary>
    /// Turns a condition into one number: HP as a percentage (0 to 100), squared distance, seconds
    /// in state, team scores, remaining time, control state, alive counts, gear count or map-object
    /// count. A missing target gives 0, except distance, which gives float.MaxValue.
    /// </summary>
    public float GetTargetValue(AI_NODE_VALUE value)
    {
        if (null == uiIngame)
        {
            uiIngame = XUIManager.Instance.GetUIUnit(TypeDefine.UI_CODE.IngameController) as XUIIngameController;
        }

        XRootEntity target = GetTargetEntity(value.Target);
        switch (value.Type)
        {
            case AI_CHECK_TYPE.HP_RATE: return target == null? 0 : target.status.nowHPRate * 100;
            case AI_CHECK_TYPE.DISTANCE_FROM_ME:
                // Side effect: the compared radius becomes the search range of
                // GetNearAttackAbleEnemy. A NEAR_ATTACKABLE_ENEMY distance check therefore only
                // finds enemies inside the radius being tested.
                nearCheckMaxDist = value.CompareValue;
                // GetTargetEntity handles only four targets. Others, such as flags, the control
                // area or NEAR_ATTACKABLE_ENEMY, fall back to their Transform.
                Transform from = target == null ? GetTargetTransform(value.Target) : target.transform;
                // A missing target reads as infinitely far, so Greater passes and Less fails.
                return from == null ? float.MaxValue : (from.position - m_Entity.transform.position).sqrMagnitude;
            case AI_CHECK_TYPE.STATE_ENTER_TIME: return stateStayTime;
            case AI_CHECK_TYPE.SCORE_MY:
                if (null != uiIngame)
                {
                    return m_Entity.TeamType == TypeDefine.TEAM.BLUE ? uiIngame.beforeBlueScore : uiIngame.beforeRedScore;
                }
                break;
            case AI_CHECK_TYPE.SCORE_ENEMY:
                if (null != uiIngame)
                {
                    return m_Entity.TeamType != TypeDefine.TEAM.BLUE ? uiIngame.beforeBlueScore : uiIngame.beforeRedScore;
                }
                break;
            case AI_CHECK_TYPE.REMAIN_TIME:
                if (null != uiIngame)
                {
                    return uiIngame.fRemainTime;
                }
                break;
            case AI_CHECK_TYPE.CONTROL_TYPE:
                if (null != uiIngame)
                {
                    switch (uiIngame.controllState)
                    {
                        // Control reads 2 when the entity's own team holds the area and 1 when the
                        // other team holds it. Any other occupying state is returned as its raw
                        // byte value.
                        case TypeDefine.OCCUPYING_STATE.BLUE: return m_Entity.TeamType == TypeDefine.TEAM.BLUE ? 2 : 1;
                        case TypeDefine.OCCUPYING_STATE.RED: return m_Entity.TeamType == TypeDefine.TEAM.RED ? 2 : 1;
                        default: return (byte)uiIngame.controllState;
                    }
                }
                break;
            case XEntityAiValues.AI_CHECK_TYPE.IS_ALIVE:
                // For ALL_ALLY and ALL_ENEMY this is the number of living entities on that side,
                // and the entity itself counts as an ally. For single targets it is 1 when the
                // target exists and is alive, otherwise 0.
                if (value.Target == XEntityAiValues.AI_CHECK_TARGET.ALL_ALLY || value.Target == XEntityAiValues.AI_CHECK_TARGET.ALL_ENEMY)
                {
					int alive_entity_count = 0;
					for (int i = 0, max = XEntityManager.Instance._entityList.Count; i < max; ++i)
					{
						if (!XEntityManager.Instance._entityList[i].IsDead)
						{
                            if (value.Target == XEntityAiValues.AI_CHECK_TARGET.ALL_ALLY && XEntityManager.Instance._entityList[i].TeamType == m_Entity.TeamType)
                                alive_entity_count++;

                            if (value.Target == XEntityAiValues.AI_CHECK_TARGET.ALL_ENEMY && XEntityManager.Instance._entityList[i].TeamType != m_Entity.TeamType)
                                alive_entity_count++;
						}
					}

                    return alive_entity_count;
				}
                else
                {
                    return target == null ? 0 : (target.IsDead ? 0 : 1);
                }
            case XEntityAiValues.AI_CHECK_TYPE.GEAR_COUNT: return NowGearCount;
            // Only COOLTIME_DOWN_MAP_OBJECT is counted: cooldown objects that this entity can
            // currently pick up. Any other target gives 0.
            case XEntityAiValues.AI_CHECK_TYPE.ACTIVE_COUNT_MAP_OBJECT:
                {
                    int count = 0;
                    switch (value.Target)
                    {
                        case XEntityAiValues.AI_CHECK_TARGET.COOLTIME_DOWN_MAP_OBJECT:
                            {
                                for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                                {
                                    if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.COOLTIME_OBJECT
                                        && XGroup.Instance.mapObjects[i].IsCanPickAttribute(m_Entity))
                                    {
                                        count += 1;
                                    }
                                }
                            }
                            break;
                    }
                    return count;
                }
            // The score gap is taken from the entity's own side. With blue at 5 and red at 3, a
            // blue bot reads 2 and a red bot reads -2.
            case XEntityAiValues.AI_CHECK_TYPE.SCORE_GAP:
                if(null != uiIngame)
                {
                    return m_Entity.TeamType == TypeDefine.TEAM.BLUE ? ( uiIngame.beforeBlueScore - uiIngame.beforeRedScore) : 
                        (uiIngame.beforeRedScore - uiIngame.beforeBlueScore);
                }
                return 0;
                
        }

        return 0;
    }

    /// <summary>
    /// Resolves only SELF, NEAR_ALLY, NEAR_ENEMY and LATEST_ATTACK_ENEMY; every other target
    /// returns null.
    /// </summary>
    public XRootEntity GetTargetEntity(AI_CHECK_TARGET target)
    {
        XRootEntity EntityTransform = null;
        switch (target)
        {
            case AI_CHECK_TARGET.SELF: EntityTransform = m_Entity; break;
            case AI_CHECK_TARGET.NEAR_ALLY: EntityTransform = GetNearAlly(); break;
            case AI_CHECK_TARGET.NEAR_ENEMY: EntityTransform = GetNearEnemy(); break;
            case AI_CHECK_TARGET.LATEST_ATTACK_ENEMY: EntityTransform = m_Entity.lastAttackedEntity; break;
        }

        return EntityTransform;
    }

    public Transform GetTargetTransform(AI_CHECK_TARGET target)
    {
        Transform TargetTransform = null;
        switch (target)
        {
            case AI_CHECK_TARGET.SELF: TargetTransform = m_Entity.transform; break;
            case AI_CHECK_TARGET.NEAR_ALLY: 
                XRootEntity EntityALly = GetNearAlly(); 
                TargetTransform = EntityALly == null ? null : EntityALly.transform;
                break;
            case AI_CHECK_TARGET.NEAR_ENEMY:
                XRootEntity EntityEnemy = GetNearEnemy();
                TargetTransform = EntityEnemy == null ? null : EntityEnemy.transform;
                break;
            case AI_CHECK_TARGET.NEAR_ATTACKABLE_ENEMY:
                XRootEntity entityAttackableEnemy = GetNearAttackAbleEnemy();
                TargetTransform = entityAttackableEnemy == null ? null : entityAttackableEnemy.transform;
                break;
            case AI_CHECK_TARGET.LATEST_ATTACK_ENEMY: TargetTransform = m_Entity.lastAttackedEntity == null ? null : m_Entity.lastAttackedEntity.transform; break;

            case AI_CHECK_TARGET.CONTROL_AREA: TargetTransform = XGroup.Instance.occupation == null? null : XGroup.Instance.occupation.transform; break;


            // The flag Transforms are searched once and cached in AllyFlag and EnemyFlag. When
            // several flags match, the last one in mapObjects wins.
            case AI_CHECK_TARGET.FLAG_ALLY:
                if (null == AllyFlag)
                {
                    for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                    {
                        if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.FLAG
                            && XGroup.Instance.mapObjects[i].OWNER_TEAM == m_Entity.TeamType)
                        {
                            AllyFlag = XGroup.Instance.mapObjects[i].transform;
                        }
                    }
                }
                TargetTransform = AllyFlag; break;
            case AI_CHECK_TARGET.FLAG_ENEMY:
                if (null == EnemyFlag)
                {
                    for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                    {
                        if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.FLAG
                            && XGroup.Instance.mapObjects[i].OWNER_TEAM != m_Entity.TeamType)
                        {
                            EnemyFlag = XGroup.Instance.mapObjects[i].transform;
                        }
                    }
                }
                TargetTransform = EnemyFlag; break;

        }

        return TargetTransform;
    }

    /// <summary>
    /// Runs last in Update. A state with random choices jumps to a weighted pick and does nothing
    /// else. Otherwise it updates the stuck check, runs each action, and follows the first
    /// condition-free edge once every action has reached its ActCount.
    /// </summary>
    public void UpdateState()
    {
        if (null == nowState) { return; }

        if (true == isRandomState)
        {
            // A roulette pick over the weights. With weights 30 and 70 the total is 100; a roll of
            // 45 is not below 30, so the running sum becomes 30, and 45 is below 100, giving index
            // 1. A roll equal to the total matches no slot and keeps index 0.
            float maxValue = 0;
            for (int i = 0; i < randomValueList.Count; ++i)
            {
                maxValue += randomValueList[i].percentage;
            }
            float randomValue = UnityEngine.Random.Range(0, maxValue);
            int nextStateIndex = 0;
            float checkLength = 0;
            for (int i = 0; i < randomValueList.Count; ++i)
            {
                if (randomValue < (checkLength + randomValueList[i].percentage))
                {
                    nextStateIndex = i;
                    break;
                }

                checkLength += randomValueList[i].percentage;
            }

            // The name is matched against m_States only. If nothing matches, the bot stays here
            // and rolls again next frame.
            AI_STATE nextState = m_States.Find(i => i.Name.Equals(randomValueList[nextStateIndex].stateName));
            if (null != nextState)
            {
                nowState = nextState;
            }

            return;
        }

        var next = true;
        isStayed = false;
        // Every CHECK_STAY_POSITION_TIME seconds, while the entity can walk, it compares
        // horizontal displacement against the last sample. The threshold 0.1f * 10 is a squared
        // distance of 1, so moving less than 1 unit in 2 seconds counts as stuck.
        if (checkStayPosSecond < 0 && m_Entity.IsWalkable)
        {
            Vector3 pos = m_Entity.transform.position;
            pos.y = beforePosition.y;
            if ((beforePosition - pos).sqrMagnitude < 0.1f * 10)
            {
                isStayed = true;
            }
            checkStayPosSecond = CHECK_STAY_POSITION_TIME;
            beforePosition = m_Entity.transform.position;
        }
        else
        {
            checkStayPosSecond -= Time.deltaTime;
        }

        // next stays true only if every action has run at least ActCount times. A state with no
        // actions is finished at once.
        for (int i = 0, max = nowState.ActionList.Count; i < max; ++i)
        {
            UpdateAction(nowState.ActionList[i]);

            if (dic_ActionValues[nowState.ActionList[i]].m_nowCount < nowState.ActionList[i].ActCount)
            {
                next = false;
            }
        }

        if (next && null != nowState.checkNode) {
            // Only an edge with no condition lists is followed on completion. If its To index
            // resolves to nothing, nowState becomes null and Update restarts from EntryState next
            // frame.
            AI_NODE nextNode = nowState.checkNode.Find(i => null == i.nodeList || i.nodeList.Count <= 0);
            if (null != nextNode)
            {
                nowState = GetStateByIndex(nextNode.To);
            }
        }
    }

    /// <summary>
    /// Counts down the action's timer and, when it expires, restarts the period and performs the
    /// action. MOVE runs are not counted here; UpdatePosition counts them when a route ends or
    /// cannot be pathed.
    /// </summary>
    public void UpdateAction(AI_ACTION action)
    {
        if (null == action || null == m_Entity) { return; }

        // When stuck, a MOVE re-picks its target and random offset at once instead of waiting for
        // its timer.
        if (isStayed && action.Action == AI_ENTITY_ACTION.MOVE)
        {
            ChangeMoveTargetPosition(action.Target, action.stringValue, action.vectorValue, action.vectorRandomValue);
        }

        AI_ACTION_INSTANCE_VALUES instanceValues = dic_ActionValues[action];
        instanceValues.m_leftInterval -= Time.deltaTime;
        // The countdown is scaled by frame time. Once it reaches zero the full period is reloaded,
        // not the remainder, so the timing drift is under one frame per run.
        if (0 < instanceValues.m_leftInterval || m_Entity.IsDead) { return; }

        instanceValues.m_leftInterval = instanceValues.m_MaxInterval;

        if (action.Action != AI_ENTITY_ACTION.MOVE) { instanceValues.m_nowCount++; }

        switch (action.Action)
        {
            case AI_ENTITY_ACTION.SHOT:
                // The shooter is looked up again when none is cached or when its weapon belongs to
                // another entity. Including inactive children lets a hidden weapon still be found.
                if ((null == shooter) || (null != shooter.weapon && m_Entity != shooter.weapon.parentEntity))
                {
                    shooter = m_Entity.GetComponentInChildren<XShooter>(true);
                    shooter.Start();
                    float MaxInterval = shooter.m_value.m_interval;
                    if (shooter.m_ShooterType == eShooterType.Sniper)
                    {
                        MaxInterval += shooter.m_value.zoomTime + AI_ZOOM_DELAY;
                    }

                    // Only a longer minimum replaces the period. The new value applies from the
                    // next run, since the countdown was already reloaded above.
                    if (action.Interval < MaxInterval)
                    {
                        instanceValues.m_MaxInterval = MaxInterval;
                    }

                    snipShooter = shooter.m_ShooterType == eShooterType.Sniper ? shooter as XSniperShooter : null;
                }

                // A sniper does not fire here. It only raises snipeShoot, and UpdateSnipeShoot
                // fires after the zoom completes.
                if (true == m_Entity.IsAttackable)
                {
                    if (null != snipShooter)
                    {
                        snipeShoot = true;
                    }
                    else
                    {
                        shooter.SetFire();
                    }
                }
                break;
            case AI_ENTITY_ACTION.RELOAD:
                {
                    if ((null == shooter) || (null != shooter.weapon && m_Entity != shooter.weapon.parentEntity))
                    {
                        shooter = m_Entity.GetComponentInChildren<XShooter>(true);
                        shooter.Start();
                    }

                    shooter.SetReload();
                }
                break;
            case AI_ENTITY_ACTION.GEAR_1:
                {
                    UseGearAction(0);
                }
                break;
            case AI_ENTITY_ACTION.GEAR_2:
                {
                    UseGearAction(1);
                }
                break;
            case AI_ENTITY_ACTION.GEAR_3: break;
            case AI_ENTITY_ACTION.MOVE:
                ChangeMoveTargetPosition(action.Target, action.stringValue, action.vectorValue, action.vectorRandomValue);
                break;
            // LookSpeed set here stays in effect until the next LOOK or state change.
            case AI_ENTITY_ACTION.LOOK:
                ChangeLookTargetPosition(action.Target);
                LookSpeed = action.floatValue;
                break;
        }

    }

    /// <summary>
    /// The gear is pressed only when its cooldown is over and PressAction accepts it. INSTANCE
    /// gears are then used in the same call, while other gears are left to XActionManager.
    /// </summary>
    public void UseGearAction(int index)
    {
        if (m_Entity.actionCoolTime[index] <= 0
            && XActionManager.PressAction(m_Entity.index, m_Entity.gearTables[index], m_Entity.equipAction[index]))
        {

            if (m_Entity.equipAction[index].GEAR_USE_TYPE == TypeDefine.DEFINE_GEAR_USE_TYPE.INSTANCE)
            {
                XActionManager.UseAction(m_Entity.index);
            }
        }
    }

    /// <summary>
    /// Rolls a new offset, then stores the target in the field its kind uses. A route is loaded
    /// only if none is loaded yet.
    /// </summary>
    public void ChangeMoveTargetPosition(AI_ACT_TARGET target, string stringValue, Vector3 fixOffset, Vector3 randomOffset)
    {
        moveTargetType = GetMoveTargetType(target);
        RefreshMoveOffset(fixOffset, randomOffset);
        switch (moveTargetType)
        {
            case MoveTargetType.WorldPostion: targetPosition = GetMovePostion(target, m_Entity.transform.position); break;
            case MoveTargetType.Transform: targetMoveTransform = GetMoveTransform(target); break;
            case MoveTargetType.TweenPath: SetTweenPath(stringValue); break;
        }
    }

    /// <summary>
    /// Each axis of fixOffset is negated with a 50% chance, because the integer Range(0, 2) returns
    /// 0 or 1, and uniform jitter is added. For example, fix (2,0,0) with random (1,0,0) gives an x
    /// in [1,3] or [-3,-1].
    /// </summary>
    private void RefreshMoveOffset(Vector3 fixOffset, Vector3 randomOffset)
    {
        Vector3 offset = new Vector3(UnityEngine.Random.Range(0, 2) == 1 ? -fixOffset.x : fixOffset.x,
                 UnityEngine.Random.Range(0, 2) == 1 ? -fixOffset.y : fixOffset.y,
                 UnityEngine.Random.Range(0, 2) == 1 ? -fixOffset.z : fixOffset.z);

        nowMoveOffset = offset + new Vector3(UnityEngine.Random.Range(-randomOffset.x, randomOffset.x),
            UnityEngine.Random.Range(-randomOffset.y, randomOffset.y), UnityEngine.Random.Range(-randomOffset.z, randomOffset.z));
    }

    /// <summary>
    /// Also used for look targets. NEAR_COOLTIME_DOWN_PACK and any other unlisted target fall to
    /// TweenPath.
    /// </summary>
    private MoveTargetType GetMoveTargetType(AI_ACT_TARGET target)
    {
        switch (target)
        {
            case AI_ACT_TARGET.PATH_NODES:
            default:
                return MoveTargetType.TweenPath;

            case AI_ACT_TARGET.NEAR_HEAL_PACK:
            case AI_ACT_TARGET.NEAR_RANDOM_BOX:
            case AI_ACT_TARGET.CONTROL_AREA:
            case AI_ACT_TARGET.ANY_HEAL_PACK:
            case AI_ACT_TARGET.ANY_RANDOM_BOX:
                return MoveTargetType.WorldPostion;


            case AI_ACT_TARGET.NEAR_ALLY:
            case AI_ACT_TARGET.NEAR_ENEMY:
            case AI_ACT_TARGET.LATEST_ATTACK_ENEMY:
            case AI_ACT_TARGET.FLAG_ALLY:
            case AI_ACT_TARGET.FLAG_ENEMY:
            case AI_ACT_TARGET.FORWARD:
            case AI_ACT_TARGET.SELF:
            case AI_ACT_TARGET.ANY_ENEMY:
            case AI_ACT_TARGET.NEAR_ATTACKABLE_ENEMY:
                return MoveTargetType.Transform;
        }
    }

    /// <summary>
    /// Returns null when no fitting entity exists; UpdatePosition then stands still and
    /// UpdateRotation faces the way the bot is moving. FORWARD resolves to the entity's own
    /// Transform, just like SELF.
    /// </summary>
    public Transform GetMoveTransform(AI_ACT_TARGET target)
    {
        Transform returnValue = null;
        switch (target)
        {
            case AI_ACT_TARGET.PATH_NODES: break;
            case AI_ACT_TARGET.NEAR_ALLY: XRootEntity entityAlly = GetNearAlly(); returnValue = entityAlly == null ? null : entityAlly.transform; break;
            case AI_ACT_TARGET.NEAR_ENEMY: XRootEntity entityEnemy = GetNearEnemy(); returnValue = entityEnemy == null ? null : entityEnemy.transform; break;
            // Picks uniformly among living enemies on every call, without caching.
            case AI_ACT_TARGET.ANY_ENEMY:
                {
                    List<Transform> transList = new List<Transform>();
                    for (int i = 0, max = XEntityManager.Instance._entityList.Count; i < max; ++i)
                    {
                        if (!XEntityManager.Instance._entityList[i].IsDead && XEntityManager.Instance._entityList[i].TeamType != m_Entity.TeamType)
                        {
                            transList.Add(XEntityManager.Instance._entityList[i].transform);
                        }
                    }
                    if (0 < transList.Count)
                    {
                        returnValue = transList[UnityEngine.Random.Range(0, transList.Count)];
                    }
                }
                break;
            case AI_ACT_TARGET.LATEST_ATTACK_ENEMY: returnValue = m_Entity.lastAttackedEntity == null ? null : m_Entity.lastAttackedEntity.transform; break;

            // Unlike GetTargetTransform, this scans the flags on every call and does not fill
            // AllyFlag or EnemyFlag.
            case AI_ACT_TARGET.FLAG_ALLY:
                for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                {
                    if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.FLAG
                        && XGroup.Instance.mapObjects[i].OWNER_TEAM == m_Entity.TeamType)
                    {
                        returnValue = XGroup.Instance.mapObjects[i].transform;
                    }
                }
                break;
            case AI_ACT_TARGET.FLAG_ENEMY:
                for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                {
                    if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.FLAG
                        && XGroup.Instance.mapObjects[i].OWNER_TEAM != m_Entity.TeamType)
                    {
                        returnValue = XGroup.Instance.mapObjects[i].transform;
                    }
                }
                break;

            case AI_ACT_TARGET.FORWARD:
            case AI_ACT_TARGET.SELF: returnValue = m_Entity.transform; break;
            // The search range is lifted to unlimited so the move goes to the nearest visible
            // enemy at any distance. This overwrites any radius a DISTANCE_FROM_ME check has set.
            case AI_ACT_TARGET.NEAR_ATTACKABLE_ENEMY:
                nearCheckMaxDist = float.MaxValue;
                XRootEntity entityAttackableEnemy = GetNearAttackAbleEnemy();
                returnValue = entityAttackableEnemy == null ? null : entityAttackableEnemy.transform;
                break;
        }

        return returnValue;
    }
    /// <summary>
    /// Returns statePosition when nothing fits. The NEAR cases instead fall back to the entity's
    /// own position, since they start from it.
    /// </summary>
    public Vector3 GetMovePostion(AI_ACT_TARGET target, Vector3 statePosition)
    {
        Vector3 pos = statePosition;
        switch (target)
        {
            case AI_ACT_TARGET.PATH_NODES: pos = statePosition; break;
            case AI_ACT_TARGET.NEAR_HEAL_PACK:
                {
                    float nearHealPack = float.MaxValue;
                    Vector3 nearPosition = m_Entity.transform.position;
                    for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                    {
                        if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.HEALPACK)
                        {
                            float distSqr = (XGroup.Instance.mapObjects[i].transform.position - m_Entity.transform.position).sqrMagnitude;
                            if (distSqr < nearHealPack)
                            {
                                nearHealPack = distSqr;
                                nearPosition = XGroup.Instance.mapObjects[i].transform.position;
                            }
                        }
                    }

                    pos = nearPosition;
                    break;
                }
            case AI_ACT_TARGET.ANY_HEAL_PACK:
                {
                    List<Vector3> healPackList = new List<Vector3>();
                    for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                    {
                        if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.HEALPACK)
                        {
                            healPackList.Add(XGroup.Instance.mapObjects[i].transform.position);
                        }
                    }

                    if (healPackList.Count > 0)
                    {
                        pos = healPackList[UnityEngine.Random.Range(0, healPackList.Count)];
                    }
                    break;
                }
            case AI_ACT_TARGET.NEAR_RANDOM_BOX:
                {
                    float nearRandomBox = float.MaxValue;
                    Vector3 nearPosition = m_Entity.transform.position;
                    for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                    {
                        if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.RANDOM_BOX)
                        {
                            float distSqr = (XGroup.Instance.mapObjects[i].transform.position - m_Entity.transform.position).sqrMagnitude;
                            if (distSqr < nearRandomBox)
                            {
                                nearRandomBox = distSqr;
                                nearPosition = XGroup.Instance.mapObjects[i].transform.position;
                            }
                        }
                    }

                    pos = nearPosition;
                    break;
                }
            case AI_ACT_TARGET.ANY_RANDOM_BOX:
                {
                    List<Vector3> randomBoxList = new List<Vector3>();
                    for (int i = 0; i < XGroup.Instance.mapObjects.Length; ++i)
                    {
                        if (XGroup.Instance.mapObjects[i].TYPE == TypeDefine.MAPOBJECT_TYPE.RANDOM_BOX)
                        {
                            randomBoxList.Add(XGroup.Instance.mapObjects[i].transform.position);
                        }
                    }

                    if (randomBoxList.Count > 0)
                    {
                        pos = randomBoxList[UnityEngine.Random.Range(0, randomBoxList.Count)];
                    }
                    break;
                }
            case AI_ACT_TARGET.CONTROL_AREA:
                if (null != XGroup.Instance.occupation)
                {
                    pos = XGroup.Instance.occupation.transform.position;
                }
                break;

            default: break;
        }

        return pos;
    }

    /// <summary>
    /// Loads the named route only when none is loaded. It starts at the waypoint nearest the
    /// entity, so a bot entering mid-route does not walk back to the first point.
    /// </summary>
    private void SetTweenPath(string pathName)
    {
        if (string.IsNullOrEmpty(pathName)) { return; }
        if (null == tweenPath)
        {
            pathIndex = 0;
            tweenPath = iTweenPath.GetPathList(pathName, m_Entity.TeamType);
            if (null != tweenPath)
            {
                Vector3 nowPos = m_Entity.transform.position;
                float minDistance = float.MaxValue;
                for (int i = 0; i < tweenPath.Count; ++i)
                {
                    float nowDistance = (nowPos - tweenPath[i]).sqrMagnitude;
                    if (nowDistance < minDistance)
                    {
                        minDistance = nowDistance;
                        pathIndex = i;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Uses the same target kinds as movement. Tween routes give no look target, so rotation then
    /// keeps its current angle.
    /// </summary>
    public void ChangeLookTargetPosition(AI_ACT_TARGET target)
    {
        lookTargetType = GetMoveTargetType(target);
        switch (lookTargetType)
        {
            case MoveTargetType.WorldPostion: targetLook = GetMovePostion(target, m_Entity.transform.position); break;
            case MoveTargetType.Transform: targetLookTransform = GetMoveTransform(target); break;
        }
    }

    /// <summary>
    /// Writes NextPosition, a point about one step ahead for the entity to move toward. It picks a
    /// target point, reuses or recomputes a NavMesh path to it, then steers toward the current
    /// corner plus a small jitter.
    /// </summary>
    public void UpdatePosition()
    {
        if (false == m_Entity.IsWalkable)
        {
            m_Entity.NextPosition = m_Entity.transform.position;
            return;
        }

        Vector3 targetPos;
        switch (moveTargetType)
        {
            case MoveTargetType.None:
            default: targetPos = m_Entity.transform.position; break;
            case MoveTargetType.Transform:
                targetPos = targetMoveTransform == null ? m_Entity.transform.position : targetMoveTransform.position;
                targetPos += nowMoveOffset;
                break;
            case MoveTargetType.WorldPostion: targetPos = targetPosition + nowMoveOffset; break;
            case MoveTargetType.TweenPath:
                if (null != tweenPath)
                {
                    // A waypoint counts as reached within 0.3 units (0.09 squared), or immediately
                    // when the bot is stuck.
                    if ((tweenPath[pathIndex] - m_Entity.transform.position).sqrMagnitude < 0.09f || isStayed)
                    {
                        pathIndex++;

                        // At the end of the route, the state's first PATH_NODES move is counted as
                        // one completed run and its route is reloaded. pathIndex is then forced to
                        // 0, so later laps start from the first waypoint.
                        if (tweenPath.Count <= pathIndex)
                        {
                            for (int i = 0, max = nowState.ActionList.Count; i < max; ++i)
                            {
                                if (nowState.ActionList[i].Action == AI_ENTITY_ACTION.MOVE && nowState.ActionList[i].Target == AI_ACT_TARGET.PATH_NODES)
                                {
                                    dic_ActionValues[nowState.ActionList[i]].m_nowCount++;
                                    tweenPath = null;
                                    SetTweenPath(nowState.ActionList[i].stringValue);
                                    break;
                                }
                            }
                            pathIndex = 0;
                        }
                    }
                    targetPos = tweenPath[pathIndex];
                }
                else
                {
                    targetPos = m_Entity.transform.position;
                }
                break;

        }

        // A target that moved less than 0.1 units (0.01 squared) keeps the cached corners and
        // avoids a NavMesh query each frame.
        if ((beforeTargetPosition - targetPos).sqrMagnitude < 0.1f * 0.1f) { }/// 이전 경로와 현재 목표 위치의 차이가 적을 경우 캐싱된 경로 사용
        else
        {
            // -1 passes every area mask. GetCornersNonAlloc fills at most the 20 slots of
            // nowCorners and returns how many it wrote.
            if (NavMesh.CalculatePath(m_Entity.transform.position, targetPos, -1/*NavMesh.AllAreas*/, navPath))
            {
                beforeTargetPosition = targetPos;
                cornersLength = navPath.GetCornersNonAlloc(nowCorners);
                random_pos_offset = new Vector3(UnityEngine.Random.Range(-random_offset, random_offset), 0, UnityEngine.Random.Range(-random_offset, random_offset));
                random_pos_sqr_magnitude = random_pos_offset.sqrMagnitude;
                nowCornerIndex = 0;
            }
            else
            {
                // On a failed path the nearest-entity caches are cleared so the next lookup can
                // choose another target. A route move counts the failure as a finished lap, and
                // the entity nudges by the jitter instead of pathing.
                LastNearAllyCheckSecond = 0f;
                LastNearEnemyCheckSecond = 0f;
                LastNearAttackAbleEnemyCheckSecond = 0f;
                random_pos_offset = new Vector3(UnityEngine.Random.Range(-random_offset, random_offset), 0, UnityEngine.Random.Range(-random_offset, random_offset));
                random_pos_sqr_magnitude = random_pos_offset.sqrMagnitude;
                if (moveTargetType == MoveTargetType.TweenPath)
                {
                    for (int i = 0, max = nowState.ActionList.Count; i < max; ++i)
                    {
                        if (nowState.ActionList[i].Action == AI_ENTITY_ACTION.MOVE && nowState.ActionList[i].Target == AI_ACT_TARGET.PATH_NODES)
                        {
                            dic_ActionValues[nowState.ActionList[i]].m_nowCount++;
                            tweenPath = null;
                            SetTweenPath(nowState.ActionList[i].stringValue);
                            break;
                        }
                    }
                    pathIndex = 0;
                }
                m_Entity.NextPosition = m_Entity.NextPosition + random_pos_offset;
                return;
            }
        }

        // Within 0.3 units of the path target the bot holds position.
        if ((beforeTargetPosition - m_Entity.transform.position).sqrMagnitude < 0.09f)
        {
            m_Entity.NextPosition = m_Entity.transform.position;
        }
        else if (nowCornerIndex < cornersLength)
        {
            // Steering is horizontal: the height difference is dropped before the distance test
            // and the step.
            Vector3 toTargetPos = nowCorners[nowCornerIndex] - m_Entity.transform.position + random_pos_offset;
            toTargetPos.y = 0;
            // A corner counts as reached within the square root of (0.1 plus the jitter's squared
            // length). On the last corner, the index is clamped so the bot keeps aiming at it.
            if (toTargetPos.sqrMagnitude < 0.1f + random_pos_sqr_magnitude)
            {
                nowCornerIndex++;
                random_pos_offset = new Vector3(UnityEngine.Random.Range(-random_offset, random_offset), 0, UnityEngine.Random.Range(-random_offset, random_offset));
                random_pos_sqr_magnitude = random_pos_offset.sqrMagnitude;
                if (cornersLength <= nowCornerIndex) { nowCornerIndex = cornersLength - 1; }
            }
            else
            {
                // The step is one unit along the direction, or zoomInMove units while a sniper
                // shot is pending.
                if (snipeShoot && null != snipShooter)
                {
                    toTargetPos = m_Entity.transform.position + (toTargetPos.normalized) * snipShooter.m_value.zoomInMove;
                }
                else
                {
                    toTargetPos = m_Entity.transform.position + (toTargetPos.normalized);
                }
                m_Entity.NextPosition = toTargetPos;

                // 전진하다가 벽을 만나면 점프
                if (m_Entity.IsJumpable)
                {
                    // A sphere the width of the controller is swept 1 unit forward from 0.65 units
                    // above the next position against walls. A surface steeper than the
                    // controller's slope limit makes the bot jump and reports the motion to the
                    // server.
                    Vector3 origin = m_Entity.NextPosition;
                    origin.y += 0.65f;
                    if (Physics.SphereCast(origin, m_Entity.controller.radius, toTargetPos - m_Entity.transform.position, out hit,
                        1f, GameDesignDataExtend.GetLayerMask(eLayer.wall)))
                    {
                        float slopeLimitInDegree = Vector3.Angle(hit.normal, Vector3.up);
                        if (m_Entity.controller.slopeLimit < slopeLimitInDegree)
                        {
                            m_Entity.jump = true;
                            BSM_NetClient.Instance.Sender.Send_Motion(m_Entity.index, m_Entity.entityType, eANIMATION_JUMP.JUMP_UP, eANIMATION_UPPER.NULL);
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Turns the aim a LookSpeed fraction of the way toward the look target each frame, scaled by
    /// the entity's speed factor. With no look target, or a Transform target that is the entity
    /// itself or missing, it faces the direction of travel, or keeps its angle when not moving.
    /// </summary>
    public void UpdateRotation()
    {
        if (false == m_Entity.IsUseRotateCam) { return; }

        Vector3 targetEulerAngles;

        switch (lookTargetType)
        {
            case MoveTargetType.None:
            default: targetEulerAngles = m_Entity.NextRotation; break;
            case MoveTargetType.Transform:
                if (targetLookTransform == m_Entity.transform || targetLookTransform == null)
                {
                    if (m_Entity.NextPosition == m_Entity.transform.position)
                    {
                        targetEulerAngles = m_Entity.NextRotation;
                    }
                    else
                    {
                        targetEulerAngles = ToLookEular(m_Entity.transform.position, m_Entity.NextPosition);
                    }
                }
                else
                {
                    // 스나이퍼일 때 타겟을 겨냥하도록 상하 비뚤어져있는 값 보정
                    targetEulerAngles = ToLookEular(m_Entity.transform.position, targetLookTransform.position);
                    targetEulerAngles.x = targetEulerAngles.x + 5f;
                }
                break;
            case MoveTargetType.WorldPostion:
                // A world-position look keeps the head level by zeroing pitch.
                targetEulerAngles = ToLookEular(m_Entity.transform.position, targetLook);
                targetEulerAngles.x = 0f;
                break;
        }

        // When the entity has a property component and looks at a Transform, only the turn delta
        // is handed to SetRotation, with z dropped by the Vector2 conversion. In every other case
        // NextRotation is written directly.
        if(null != m_Entity.property && lookTargetType == MoveTargetType.Transform)
        {
            Vector2 Rotation = LerpAngle(m_Entity.NextRotation, targetEulerAngles, LookSpeed * m_Entity.status.SpeedCtl) - m_Entity.NextRotation;
            m_Entity.property.SetRotation(Rotation);
        }
        else
        {
            m_Entity.NextRotation = LerpAngle(m_Entity.NextRotation, targetEulerAngles, LookSpeed * m_Entity.status.SpeedCtl);
        }
    }

    /// <summary>
    /// The sniper sequence is spread over frames. First it requests the ZOOM upper-body motion once
    /// the upper body is idle and did not just shoot. It fires once the scope has been held for
    /// zoomTime plus AI_ZOOM_DELAY, then clears the pending flag.
    /// </summary>
    public void UpdateSnipeShoot()
    {
        if (true == snipeShoot && null != snipShooter)
        {
            if (false == m_Entity.IsZoom)
            {
                if (m_Entity.property.eUpperState == eANIMATION_UPPER.NULL && m_Entity.property.eUpperBefore != eANIMATION_UPPER.UPPER_SHOT)
                {
                    BSM_NetClient.Instance.Sender.Send_Motion(m_Entity.index, m_Entity.entityType, m_Entity.property.eJumpSate, eANIMATION_UPPER.ZOOM);
                    m_Entity.property.eUpperState = eANIMATION_UPPER.ZOOM;
                }
            }
            else if (AI_ZOOM_DELAY + snipShooter.m_value.zoomTime <= snipShooter.ZoomTime)
            {
                shooter.SetFire();
                snipeShoot = false;
            }
        }
    }

    private Vector3 ToLookEular(Vector3 from, Vector3 lookPos)
    {
        return Quaternion.LookRotation(lookPos - from).eulerAngles;
    }

    /// <summary>
    /// Blends each Euler component along the shortest arc, so 350 to 10 degrees turns through 0
    /// instead of back through 180.
    /// </summary>
    private Vector3 LerpAngle(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(
            Mathf.LerpAngle(a.x, b.x, t),
            Mathf.LerpAngle(a.y, b.y, t),
            Mathf.LerpAngle(a.z, b.z, t));
    }

    /// <summary>
    /// Sends at most once per SendMoveTerm seconds, and only when position or rotation changed by
    /// more than 0.1 (0.01 squared) since the last check. The baseline is updated even when nothing
    /// is sent.
    /// </summary>
    private void SendMovePacket()
    {
        remainSendMoveTime -= Time.deltaTime;
        if (remainSendMoveTime <= 0)
        {
            Vector3 nowPos = m_Entity.transform.position;
            Vector3 nowRot = m_Entity.NextRotation;

            if (0.01f < (beforeSendMovePosition - nowPos).sqrMagnitude ||
                0.01f < (beforeSendRotation - nowRot).sqrMagnitude)
            {
                BSM_NetClient.Instance.Sender.Send_Move_Info(m_Entity.entityType, m_Entity.index, nowPos, m_Entity.NextRotation);
            }

            beforeSendMovePosition = nowPos;
            beforeSendRotation = nowRot;
            remainSendMoveTime = XEntityController.Instance.SendMoveTerm;
        }
    }

    /// <summary>
    /// Ticks weapon recoil every frame, and the zoom shot zone for snipers, once a weapon has been
    /// found.
    /// </summary>
    private void UpdateRebound()
    {
        if (null != shooter) { shooter.UpdateRebound(); }
        if (null != snipShooter) { snipShooter.UpdateZoomShotZone(); }
    }

    /// <summary>
    /// The number of gear slots holding a table with a non-zero CODE.
    /// </summary>
    public int NowGearCount
    {
        get
        {
            int compCount = 0;
            if (null != m_Entity && null != m_Entity.gearTables)
            {
                for (int i = 0; i < m_Entity.gearTables.Length; ++i)
                {
                    if (null != m_Entity.gearTables[i] && m_Entity.gearTables[i].CODE != 0) { compCount++; }
                }
            }
            return compCount;
        }
    }

    /// <summary>
    /// Returns the nearest living entity of another team. The result is cached for NEAR_CHECK_TERM
    /// seconds of real time, and the cache is dropped early if the cached enemy has died. Returns
    /// null when there is no living enemy.
    /// </summary>
    public XRootEntity GetNearEnemy() 
    {
        if(nearEnemyTransform != null && nearEnemyTransform.IsDead)
        {
            LastNearEnemyCheckSecond = 0f;
        }

        float curr_time = Time.realtimeSinceStartup;
        if (curr_time - LastNearEnemyCheckSecond < NEAR_CHECK_TERM)
        {
            return nearEnemyTransform;
        }

        LastNearEnemyCheckSecond = curr_time;
        float nearEnemyDist = float.MaxValue;
        nearEnemyTransform = null;
        for (int i = 0, max = XEntityManager.Instance._entityList.Count; i < max; ++i)
        {
            if (!XEntityManager.Instance._entityList[i].IsDead && XEntityManager.Instance._entityList[i].TeamType != m_Entity.TeamType)
            {
                float distSqr = (XEntityManager.Instance._entityList[i].transform.position - m_Entity.transform.position).sqrMagnitude;
                if (distSqr < nearEnemyDist)
                {

                    nearEnemyDist = distSqr;
                    nearEnemyTransform = XEntityManager.Instance._entityList[i];
                }
            }
        }

        return nearEnemyTransform;
    }

    /// <summary>
    /// Same scheme as GetNearEnemy, restricted to the entity's own team. The entity itself is
    /// included, so with no other living ally it usually finds itself at distance 0.
    /// </summary>
    public XRootEntity GetNearAlly() 
    {
        if (nearAllyTransform != null && nearAllyTransform.IsDead)
        {
            LastNearAllyCheckSecond = 0f;
        }

        float curr_time = Time.realtimeSinceStartup;
        if (curr_time - LastNearAllyCheckSecond < NEAR_CHECK_TERM)
        {
            return nearAllyTransform;
        }

        LastNearAllyCheckSecond = curr_time;
        float nearAllyDist = float.MaxValue;
        nearAllyTransform = null;
        for (int i = 0, max = XEntityManager.Instance._entityList.Count; i < max; ++i)
        {
            if (!XEntityManager.Instance._entityList[i].IsDead && XEntityManager.Instance._entityList[i].TeamType == m_Entity.TeamType)
            {
                float distSqr = (XEntityManager.Instance._entityList[i].transform.position - m_Entity.transform.position).sqrMagnitude;
                if (distSqr < nearAllyDist)
                {
                    nearAllyDist = distSqr;
                    nearAllyTransform = XEntityManager.Instance._entityList[i];
                }
            }
        }

        return nearAllyTransform;
    }

    /// <summary>
    /// Finds the nearest living enemy within nearCheckMaxDist that is in sight. A ray cast from eye
    /// height toward it must hit no wall before reaching it. Results are cached like the other
    /// nearest-entity lookups.
    /// </summary>
    public XRootEntity GetNearAttackAbleEnemy()
    {
        if (m_Entity == null)
            return null;

        if (nearAttackAbleEnemy != null && nearAttackAbleEnemy.IsDead)
        {
            LastNearAttackAbleEnemyCheckSecond = 0f;
        }

        float curr_time = Time.realtimeSinceStartup;
        if (curr_time - LastNearAttackAbleEnemyCheckSecond < NEAR_CHECK_TERM)
        {
            return nearAttackAbleEnemy;
        }

        LastNearAttackAbleEnemyCheckSecond = curr_time;
        // The radius is squared to match squared distances. float.MaxValue is kept as it is, since
        // squaring it would overflow to infinity.
        float nearEnemyDist = nearCheckMaxDist == float.MaxValue ? nearCheckMaxDist : nearCheckMaxDist * nearCheckMaxDist;
        nearAttackAbleEnemy = null;
        RaycastHit rhit;

        for (int i = 0, max = XEntityManager.Instance._entityList.Count; i < max; ++i)
        {
            if (!XEntityManager.Instance._entityList[i].IsDead && XEntityManager.Instance._entityList[i].TeamType != m_Entity.TeamType)
            {
                float distSqr = (XEntityManager.Instance._entityList[i].transform.position - m_Entity.transform.position).sqrMagnitude;
                if (distSqr < nearEnemyDist)
                {
                    // After each visible hit the limit shrinks to that distance, so later
                    // candidates need both to be closer and to be in sight.
                    Ray ray = new Ray(m_Entity.transform.position + camLocalPos, (XEntityManager.Instance._entityList[i].transform.position - m_Entity.transform.position).normalized);
                    if (Physics.Raycast(ray, out rhit, Mathf.Sqrt(distSqr), wallLayer) == false)
                    {
                        nearEnemyDist = distSqr;
                        nearAttackAbleEnemy = XEntityManager.Instance._entityList[i]; 
                    }
                }
            }
        }
        
        return nearAttackAbleEnemy;
    }
}

  /*
   * Flies an effect object outward and then back, one step per LateUpdate once the base behaviour
   * has started. NcStart records the start position as the return point and a point
   * m_ForwardDistance ahead as the outbound goal. LateUpdate moves toward the outbound goal until
   * close enough, then Return flips bReturn and may spawn m_DestroyObject. From then on the object
   * heads for the return point, and reaching it calls EndTracking, which may spawn
   * m_ReturnDestroyObject and releases the object. Height is held at the object's current level
   * throughout.
   */
  using UnityEngine;
  
  [AddComponentMenu("XXX/Effect/Boomerang")]
  public class NcBoomerang : NcEffectBehaviour {
  
      public eNcRoomerangReturnType	m_ReturnType;       //돌아갈 방향을 결정한다.
      public bool	m_TraceByDist	        = false;		//법선에 상관없이 이펙트를 날라가게 하는 방식
      public float	m_TraceSpeed	        = 5.0f;			//타겟에 이펙트가 도달하는 속도
      public float	m_TraceAngleSpeed       = 0.0f;			//방향 전환 속도 (m_TraceByDist == false일때만 해당됨)
      public float m_ForwardDistance       = 3.0f;
      public float	m_TraceAngleAccel       = 0.0f;			//방향 전환시 방향전환속도 가속
      public GameObject		m_DestroyObject	        = null;			//타겟에 부디치면 만들어질 오브젝트
      public GameObject		m_ReturnDestroyObject	= null;			//돌아와서 사라질 때 생성되는 파괴 오브젝트

      private Transform m_TargetTrans;
      private Transform m_cachedTransform;

      /// <summary>
      /// Compared against a squared distance, so 0.25 means arrival within 0.5 units.
      /// </summary>
      private float m_TargetDist;               //타겟과의 거리
      private float m_CurTraceAngleSpeed;       //현재 방향 전환 속도
      private bool  bReturn;                    //이펙트 이벤트 상황
      private Vector3 targetPos;                //타겟팅한 위치
      private Vector3 returnPos;                //돌아올 위치
      private Vector3 pos;						//현재 움직일 위치


  #region FIRST_METHOD
      public override void Start () 
      {
          base.Start();
      }
  
      public override void NcStart()
      {
          base.NcStart();

          // Without update data or a caster there is nothing to fly from, so the object is
          // released at once.
          if (m_updateValue == null || m_updateValue.casterEntity == null)
          {
              EndTracking();
              return;
          }

          m_TargetTrans = null;
          // Ground-targeted casts never follow an entity transform, even when one is set.
          if (!m_updateValue.isGround && m_updateValue.targetEntity != null)
          {
              m_TargetTrans = m_updateValue.targetEntity.transform;
          }

          m_cachedTransform = transform;

          m_TargetDist         = 0.25f;
          bReturn              = false;
          m_CurTraceAngleSpeed = m_TraceAngleSpeed;

          // With the default distance of 3, this is a point 3 units along the current facing.
          targetPos = transform.position + m_cachedTransform.forward * m_ForwardDistance;
          returnPos = m_cachedTransform.position;
      }
  
      protected override void ResetObject()
      {
          base.ResetObject();
      }
  #endregion

      private void LateUpdate () {
          if (!bStart)
              return ;
          if (m_updateValue == null)
          {
              EndTracking();
              return ;
          }

          if (!bReturn)
          {
              if (m_TraceByDist)
              {
                  pos = targetPos;
              } else
              {
                  // Chases the target's live position each frame, or the fixed TargetPosition when
                  // no transform is kept.
                  pos = m_TargetTrans != null ? m_TargetTrans.position : m_updateValue.TargetPosition;
              }
          }
          else
          {
              // ToCaster re-aims at the caster every frame; if the caster is gone, the last known
              // return point is kept.
              if (m_ReturnType == eNcRoomerangReturnType.ToCaster)
              {
                  if (m_updateValue.casterEntity != null)
                  {
                      returnPos = m_updateValue.casterEntity.transform.position;
                  }
              }

              pos = returnPos;
          }

          // 날아가는 높이와 타겟 높이를 같게 만들어서 날아갈 때 높이가 달라지는 것을 해결함
          pos.y = m_cachedTransform.position.y;

          if (m_TraceByDist)
          {
              m_cachedTransform.position = Vector3.MoveTowards(m_cachedTransform.position, pos, Time.deltaTime * m_TraceSpeed);

          }
          else
          {
              Quaternion rot = Quaternion.LookRotation(pos - m_cachedTransform.position);

              // Turns gradually, and turning speed grows by accel each second; for example, 90
              // with accel 30 reaches 120 degrees per second after one second.
              if (m_TraceAngleSpeed > 0)
              {
                  m_CurTraceAngleSpeed += m_TraceAngleAccel * Time.deltaTime;
                  m_cachedTransform.rotation = Quaternion.RotateTowards(m_cachedTransform.rotation, rot, m_CurTraceAngleSpeed * Time.deltaTime);
              }
              else
              {
                  m_cachedTransform.rotation = rot;
              }

              // 날아가는 방향이 바뀌었으면 날아가는 방향으로 날아가는 거리가 정해지지 않게 하기 위해서 그냥 날아가는 방향으로 처리함
              if (m_cachedTransform.rotation != rot)
              {
                  pos = m_cachedTransform.position + m_cachedTransform.forward * 100;
              }

              m_cachedTransform.position = Vector3.MoveTowards(m_cachedTransform.position, pos, Time.deltaTime * m_TraceSpeed);
          }

          if (Vector3.SqrMagnitude(pos - m_cachedTransform.position ) <= m_TargetDist)
          {
              if(!bReturn)
                  Return();
              else
                  EndTracking();
          }

      }

      private void Return()
      {
          bReturn = true;

          // Records the turnaround spot itself as the point to return to.
          if (m_ReturnType == eNcRoomerangReturnType.AtCasterPosToReturn)
          {
              returnPos = m_cachedTransform.position;
          }

          if (m_DestroyObject != null)
          {
              CreateMPObject(m_DestroyObject, m_updateValue);
          }
      }

      private void EndTracking()
      {
          if (m_ReturnDestroyObject != null)
          {
              CreateMPObject(m_ReturnDestroyObject, m_updateValue);
          }

          // Hands the object back through ReleaseMPObject instead of calling Destroy.
          GameDesignDataExtend.ReleaseMPObject(gameObject);
      }
  }

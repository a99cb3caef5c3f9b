  /*
   * Shakes or offsets the local camera's first-person root along three animation curves while the
   * effect runs. NcStart disables the component unless the chosen caster or target entity is the
   * local viewer. Each Update adds curve values to the root's original local position. OnDisable
   * puts that original position back.
   */
  using UnityEngine;
  
  [System.Serializable]
  public class NcCurveValue
  {
      public float totalTime              = 0;
      public AnimationCurve curve         = new AnimationCurve();
  }
  
  [AddComponentMenu("XXX/Effect/CameraControl")]
  public class NcCameraControl : NcEffectBehaviour {
  
      public eTargetType targetType;
  
      public NcCurveValue curveX;
      public NcCurveValue curveY;
      public NcCurveValue curveZ;
  
      private float deltatime              = 0;
  
  
  #region FIRST_METHOD
      public override void Start () 
      {
          base.Start();
  
      }
  
      public override void NcStart()
      {
          base.NcStart();
  
          XRootEntity enemyEntity = null;
          if(targetType == eTargetType.Caster)
              enemyEntity = m_updateValue.casterEntity;
          else
              enemyEntity = m_updateValue.targetEntity;
  
          if (enemyEntity == null || enemyEntity.myViewer == false)
          {
              enabled = false;
              return;
          }
  
          // A zero duration would divide by zero during evaluation, so it is raised to 0.01
          // seconds.
          if(curveX.totalTime == 0)
              curveX.totalTime = 0.01f;
          if(curveY.totalTime == 0)
              curveY.totalTime = 0.01f;
          if(curveZ.totalTime == 0)
              curveZ.totalTime = 0.01f;
      }
  
      protected override void ResetObject()
      {
          base.ResetObject();
          // Restarts the curves from their beginning when the object is reused.
          deltatime                       = 0;
      }
      /// <summary>
      /// Restores the root whenever the component stops, including the early disable in NcStart.
      /// </summary>
      private void OnDisable()
      {
        if (XEntityController.Entity != null
            && XEntityController.Entity.property != null)
        {
          XEntityController.Entity.property._1stRoot.transform.localPosition
            = XEntityController.Entity.property._1stRootOriPosition;
        }
      }
  #endregion
      
      private void Update () 
      {
          if (!bStart)
              return ;

          UpdateCamera();
      }
  
      void UpdateCamera()
      {
          deltatime                       += Time.deltaTime;
          // Elapsed time is normalized per axis; for example, with totalTime 2 and 0.5 seconds
          // elapsed, the curve is sampled at 0.25.
          float xValue                    = curveX.curve.Evaluate(deltatime / curveX.totalTime);
          float yValue                    = curveY.curve.Evaluate(deltatime / curveY.totalTime);
          float zValue                    = curveZ.curve.Evaluate(deltatime / curveZ.totalTime);
          Vector3 pos                     = new Vector3(xValue, yValue, zValue);
  
        if (XEntityController.Entity != null
            && XEntityController.Entity.property != null
            && XEntityController.Entity.property._1stRoot != null)
        {
          // The offset is applied on top of the stored original position, so it does not build up
          // from frame to frame.
          XEntityController.Entity.property._1stRoot.transform.localPosition
            = XEntityController.Entity.property._1stRootOriPosition + pos;
        }
      }
  }

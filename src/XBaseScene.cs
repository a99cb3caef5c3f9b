/*
 * Base for scenes that load through a sequential task queue while driving the shared loading UI.
 * Awake creates the queue with OnLoadingComplete as its completion callback. StartLoad then clears
 * the queue, calls the InitSceneGamePlay and BuildTasks hooks that subclasses override, and runs
 * the queue. While it runs, StartLoad pushes the queue's progress to the loading bar every frame
 * until the queue reports done.
 */
using System;
using UnityEngine;
using System.Collections;

public abstract class XBaseScene : MonoBehaviour
{
    protected SequencialTaskController loadingTaskController;
    protected float loadingTaskDelay;
    private eSceneType nowSceneType;

    protected bool autoHide = true;

    [HideInInspector]
    public bool m_checkSceneLoading = false;
    private bool IsLoadingProgressUseState = true;

    protected XBaseScene()
    {
       
    }

    #region Property
    public eSceneType NowSceneType
    {
        get { return nowSceneType; }
        set { nowSceneType = value; }
    }
    protected bool AutoHide
    {
        set { autoHide = value; }
    }
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        SetLoadingProgressUseState(true);
        loadingTaskController = new SequencialTaskController(this.OnLoadingComplete);
    }

    void Start()
    {
    }

    void Update()
    {
    }
    #endregion

    #region Coroutine
    /// <summary>
    /// Progress is copied only while the progress-use flag is set, which lets a scene leave the bar
    /// to another owner; the final 1.0 and the optional fade-out happen either way.
    /// </summary>
    IEnumerator UpdateLoadingProgress()
    {
        while (loadingTaskController.IsDone == false)
        {
            //페이드,로딩 ui의 제어권을 갖도록 한다. 
            if (IsLoadingProgressUseState)
            {
                XUIManager.LoadingValue = loadingTaskController.Progress;
            }
            yield return null;
        }

        // 완료 시 프로그래스를 100퍼센트로 표시
        XUIManager.LoadingValue = 1.0f;
        if (autoHide)
        {
            XUIManager.FadeOutLoading();
        }
    }
    #endregion

    protected virtual void OnDestroy()
    {
    }

    #region Task

    public IEnumerator StartLoad()
    {
        m_checkSceneLoading = true;
        // Clearing before BuildTasks keeps tasks from an earlier load from running again; the
        // optional delay falls between gameplay init and task building.
        loadingTaskController.Clear();
        InitSceneGamePlay();
        if (loadingTaskDelay > 0)
        {
            yield return new WaitForSeconds(loadingTaskDelay);
        }
        BuildTasks();
        StartCoroutine(loadingTaskController.Run());
        yield return StartCoroutine(UpdateLoadingProgress());
    }

    public virtual void InitScene() {}

    public void SetLoadingProgressUseState(bool bUse)
    {
        IsLoadingProgressUseState = bUse;
    }

    public virtual void SetFadeInUI() {}
    public virtual void SetFadeOutUI() { }

    protected virtual void InitSceneGamePlay() { }
    protected virtual void BuildTasks() { }
    protected virtual void OnLoadingComplete() { }

    #endregion
}

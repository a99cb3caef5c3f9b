/*
 * Holds the status of one asynchronous WWW download; Init restores the same defaults the
 * constructor sets, so one instance can be reset and reused.
 */
using UnityEngine;

public class AssetbundleAsyncState
{
    public WWW www;
    public bool isDone;
    public string error;
    public float fProgress;
    public float waitdelay;
    public float stopDelaydelay = 20.0f;

    public AssetbundleAsyncState()
    {
        Init();
    }

    public void Init()
    {
        isDone = false;
        error = string.Empty;
        fProgress = 0.0f;
        waitdelay = 10.0f;
        stopDelaydelay = 20.0f;        
        www = null;
    }
}

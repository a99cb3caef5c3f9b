using System;
using System.Collections.Generic;
using TypeDefine;
using UnityEngine;

public class NetWorkReconnecter
{
    //Reconnect Max try count
    private readonly byte MAX_TRY_COUNT = 5;

    //Reconnect try count in one try
    private byte m_retryCount;

    //Reconnect check switch
    private bool m_runable;

    //Reconnect시도중 체크
    private bool m_tryReconnect;

    //Reconnect try deley time
    private float m_tryDelayTime;

    //Reconnect monitering session
    private List<ServerType> m_moniterSessionList = new List<ServerType>();

    //Reconnect doing callback
    public Action RetryConnectCallback;

    //Reconnect success callback
    public Action RetryConnectCompleatCallback;

    //Reconnect fail callback
    public Action RetryConnectMaxtryCallback;

    public NetWorkReconnecter()
    {
    }

    public void Initialize()
    {
    }

    public bool AddReconnect(ServerType type)
    {
        //모니터링 중이 아니면 추가하지 않는다
        if (!m_runable)
            return false;

        //중복 검사
        if (m_moniterSessionList.Exists(x => x == type))
        {
            return false;
        }

        //인증 서버 체크는 항상 먼저 한다
        if (type == ServerType.Agent)
        {
            m_moniterSessionList.Insert(0, type);
        }

        m_moniterSessionList.Add(type);
        return true;
    }

    public void Update()
    {
        //모니터링 시스템이 동작하지 않으면 빠져나간다
        if (!m_runable)
            return;

        //연결 끊어진 세션이 있나 체크
        ServerType closeSessionType = CheckCloseSession();

        //연결 끊어진 세션이 있다면 다시 연결 시도
        if (closeSessionType != ServerType.Max)
        {
            TryConnect(closeSessionType);
        }
    }

    //접속이 끊어진 세션을 찾는다
    private ServerType CheckCloseSession()
    {
        // An empty list reports no dropped session.
        int checkCount = m_moniterSessionList.Count;

        if (checkCount <= 0)
            return ServerType.Max;

        // Returns the first dropped session in list order, so only one session is retried per
        // frame. Agent is placed first so it is retried before the others.
        for (int i = 0; i < checkCount; ++i)
        {
            switch (m_moniterSessionList[i])
            {
                case ServerType.Agent:
                    if (!Net.CAG_Session.IsConnected())
                        return ServerType.Agent;
                    break;
                case ServerType.Game:
                    if (!BSM_NetClient.Instance.GameSessionConnectState)
                        return ServerType.Game;
                    break;
                case ServerType.Host:
                    if (!BSM_NetClient.Instance.HostSessionConnectState)
                        return ServerType.Host;
                    break;
            }
        }

        return ServerType.Max;
    }

    public void SetEnable()
    {
        m_runable = true;
    }

    public void SetDisable()
    {
        m_runable = false;
    }

    private void TryConnect(ServerType type)
    {
        //Reconnect지연
        m_tryDelayTime -= Time.deltaTime;
        if (m_tryDelayTime > 0f)
            return;

        //Reconnect시도중
        if (m_tryReconnect)
            return;

        //Reconnect시도 할 수 있는 횟수를 넘겼는지 체크
        if (CheckMaxTry())
        {
            // Monitoring stops here, so Update does nothing until SetEnable or ReSet(true) turns
            // it back on.
            m_runable = false;

            if (RetryConnectMaxtryCallback != null)
                RetryConnectMaxtryCallback();

            return;
        }

        switch (type)
        {
            case ServerType.Agent:
                var agentConnect = Net.CAG_Session;

                //접속중이거나 접속되어 있거나 체크
                if (agentConnect.IsConnecting() || agentConnect.IsConnected())
                    return;

                //AG Server 접속
                BSM_NetClient.Instance.TryAgentConnect(BSM_NetClient.Instance.selectServer);
                break;

            case ServerType.Game:
                if (BSM_NetClient.Instance.GameSessionConnectState)
                    return;

                //GAME Token 인증
                BSM_NetClient.Instance.Sender.Send_GameTokenAuthentication(BSM_NetClient.Instance.AuthGameToken);
                break;

            case ServerType.Host:
                if (BSM_NetClient.Instance.HostSessionConnectState)
                    return;

                //HOST Server 접속
                BSM_NetClient.Instance.Sender.Send_Login_HostServer(BSM_NetClient.Instance.AuthGameToken, BSM_NetClient.Instance.roomID,
                    XObserver.observerTargetID != 0, XObserver.observerTargetID);
                break;
        }

        //Reconnect시도 중 execution callback
        if (RetryConnectCallback != null)
            RetryConnectCallback();

        //Reconnect시도 체크
        m_tryReconnect = true;
        // The count grows only when an attempt is sent. After the fifth attempt, the next due call
        // stops monitoring and reports failure instead of trying a sixth time.
        ++m_retryCount;
        m_tryDelayTime = 3f;
    }

    //Reconnect시도하기전에 일정 횟수이상 시도했는지 체크한다
    public bool CheckMaxTry()
    {
        if (m_retryCount <= 0)
            return false;

        // Counts every fifth attempt (5, 10, ...) as the limit, so the limit is reached again
        // after ReSet or ReconnectSuccess set the count back to zero.
        return m_retryCount % MAX_TRY_COUNT == 0;
    }

    //Reconnect success
    public void ReconnectSuccess(ServerType type)
    {
        //성공한 세션을 모니터링에서 제거
        if (m_moniterSessionList.Count > 0)
        {
            m_moniterSessionList.RemoveAll(x => x == type);
        }

        // Success for any one session resets the shared retry count and delay for all the sessions
        // still monitored.
        m_tryDelayTime = 0f;
        m_retryCount = 0;
        m_tryReconnect = false;

        // The completion callback fires only once every monitored session has reported success.
        if (m_moniterSessionList.Count <= 0 && RetryConnectCompleatCallback != null)
        {
            RetryConnectCompleatCallback();
        }
    }

    //Setting to default value
    public void ReSet(bool runable = false)
    {
        m_runable = runable;
        m_retryCount = 0;
        m_tryDelayTime = 0f;
        m_tryReconnect = false;
    }

    //Reconnect시도 지연
    public void Delay(float sec)
    {
        //작동 중이 아닌 경우 무시
        if (!m_runable)
            return;

        // Adds to any remaining delay rather than replacing it, so repeated calls stack up.
        m_tryDelayTime += sec;
    }

    //Reconnect 상태와 모니터링 목록 초기화
    public void Clear()
    {
        ReSet();
        m_moniterSessionList.Clear();
    }

    public void TargetReonnectRemove(ServerType type)
    {
        m_moniterSessionList.RemoveAll(x => x == type);
        // Turns monitoring back on and resets the retry state, even if it was stopped after the
        // last attempt.
        ReSet(true);
    }

    public void ResetTryConnect(ServerType type)
    {
        // Clears the pending flag only if this type is the one currently found dropped. Otherwise
        // a later session's attempt could be released early.
        if (CheckCloseSession() == type)
        {
            m_tryReconnect = false;
        }
    }
}

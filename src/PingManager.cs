/*
 * Measures round-trip latency for a periodic ping. A caller drives Update with elapsed time, which
 * fires the registered send action once per interval. Each reply's send tick is fed to Receive,
 * which derives the latency from the current tick count and keeps running totals, the minimum and
 * the maximum. Receive also groups consecutive latencies into bands: each band stores the mean of
 * its samples, and a sample more than 20% away from the last band's mean starts a new band. Update
 * sends nothing until SetPacket has been given a non-null action and Start has been called.
 */
using System;
using System.Collections.Generic;

public class PingManager
{
    private object m_lock = new object();

    // 핑 리스트
    private List<float> m_intervalPingAvg = new List<float>();
    private List<short> m_intervalCount = new List<short>();           // 해당 평균에 속하는 핑 갯수

    private const int MAX_SAVED_PING_COUNT = 100;
    private const int SAVE_INTERVAL = 10;
    private const float AVG_RATIO = 0.2f;

    private Action m_pingPacket;        // ping 패킷

    /// <summary>
    /// Counts down by the time passed to Update. It starts at 0, so the first Update after Start
    /// sends at once, and Reset does not touch it.
    /// </summary>
    private float m_sendTimer;          // 핑 패킷 송신 시간 관리
    private float m_internval;          // 시간 간격 및 Tick
    private bool m_runable;             // 상시 송신 여부

    private bool m_autoRepeat;

    // 초당 핑 정보
    public int CurrentPingTime { get; private set; }        // 현재 수집된 핑
    public long TotalPingTime { get; private set; }          // 총 핑량
    public int MinPingTime { get; private set; }            // 최소 핑
    public int MaxPingTime { get; private set; }            // 최대 핑
    public float AvgPingTime { get; private set; }          // 평균 핑

    // 핑 수량 정보
    public int TotalSendCount { get; private set; }         // 핑 보낸 양
    public int TotalReceiveCount { get; private set; }      // 핑 받은 양

    /// <summary>
    /// Formats each band as mean(count) followed by two spaces, e.g. a band with mean 102 over 5
    /// samples and one of 125 over 1 give "102(5)  125(1)  ".
    /// </summary>
    public string Print 
    {
        get
        {
            string result = string.Empty;
            for (int i = 0; i < m_intervalPingAvg.Count; i++)
                result += (m_intervalPingAvg[i].ToString() +  "(" + m_intervalCount[i].ToString() + ")  ");
            return result; 
        }
    }

    //-----------------------------------------------------------------------------------------------
    public PingManager(float intervalTime)
    {
        Reset();
        m_internval = intervalTime;
    }
    //-----------------------------------------------------------------------------------------------
    public void SetPacket(Action pingPacket)
    {
        m_pingPacket = pingPacket;
    }
    //-----------------------------------------------------------------------------------------------
    public void Start(bool repeat = true)
    {
        m_runable = true;
        m_autoRepeat = repeat;
    }
    //-----------------------------------------------------------------------------------------------
    public void Stop()
    {
        m_runable = false;
    }
    //-----------------------------------------------------------------------------------------------
    public void Reset()
    {
        TotalSendCount = 0;
        TotalReceiveCount = 0;
        TotalPingTime = 0;

        MaxPingTime = 0;
        // Starts at int.MaxValue so the first Receive always becomes the minimum; before any reply
        // arrives it reads as int.MaxValue.
        MinPingTime = int.MaxValue;

        m_intervalPingAvg.Clear();
        m_intervalCount.Clear();
    }
    //-----------------------------------------------------------------------------------------------
    public void Update(float time)
    {
        if (false == m_runable) return;
        if (m_pingPacket == null) return;

        m_sendTimer -= time;

        if (m_sendTimer <= 0.0f)
        {
            m_pingPacket();
            ++TotalSendCount;

            // With auto-repeat the timer is reloaded to the full interval rather than reduced by
            // the overshoot, so a long frame pushes later sends back; without it the manager stops
            // after one send.
            if (m_autoRepeat)
                m_sendTimer = m_internval;
            else
                m_runable = false;
        }
    }
    //-----------------------------------------------------------------------------------------------
    public void Receive(long time)
    {
        // Counter and band updates in Receive are made under m_lock; Update, Reset and Print do
        // not take this lock.
        lock (m_lock)
        {
            ++TotalReceiveCount;

            // 핑 계산
            CurrentPingTime = (int)(TalnoLia.Utils.GetTickCount() - time);
            // A difference of exactly 0 is stored as 1, so a reply within the same tick still
            // counts as a nonzero sample in the minimum and in the band means.
            if (CurrentPingTime == 0) CurrentPingTime = 1;
            
            TotalPingTime += CurrentPingTime;

            if (CurrentPingTime > MaxPingTime)
                MaxPingTime = CurrentPingTime;

            if (CurrentPingTime < MinPingTime)
                MinPingTime = CurrentPingTime;

            // 핑 갯수 초과
            if (m_intervalPingAvg.Count > MAX_SAVED_PING_COUNT)
            {
                // Trimming runs before the new sample is added, and only when more than
                // MAX_SAVED_PING_COUNT bands exist, so the lists peak at 101 entries, dropping the
                // oldest band first.
                m_intervalPingAvg.RemoveAt(0);
                m_intervalCount.RemoveAt(0);
            }

            // 핑 간격 정리
            if (m_intervalPingAvg.Count > 0)
            {
                // 이전 핑 기준으로
                float avg = m_intervalPingAvg[m_intervalPingAvg.Count - 1];
                // A sample starts a new band only when it lies strictly outside avg ±20%: with avg
                // 100 the band accepts 80 to 120 inclusive, so 125 opens a new band holding 125.
                if (
                    (avg + (avg * AVG_RATIO)) < CurrentPingTime
                    ||
                    (avg - (avg * AVG_RATIO)) > CurrentPingTime
                )
                {
                    m_intervalPingAvg.Add(CurrentPingTime);
                    m_intervalCount.Add(1);
                }
                else
                {
                    // Folds the sample into the last band's running mean: avg 100 over 4 samples
                    // plus a sample of 110 gives (400 + 110) / 5 = 102, and the count becomes 5.
                    avg = (avg * m_intervalCount[m_intervalCount.Count - 1] + CurrentPingTime) / (m_intervalCount[m_intervalCount.Count - 1] + 1);
                    m_intervalPingAvg[m_intervalPingAvg.Count - 1] = avg;
                    m_intervalCount[m_intervalCount.Count - 1] += 1;
                }
            }
            else
            {
                // The first sample after Reset, or after construction, opens the first band.
                m_intervalPingAvg.Add(CurrentPingTime);
                m_intervalCount.Add(1);
            }
        }
    }
}

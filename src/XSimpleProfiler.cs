/*
 * Shows a draggable on-screen window with frame rate and device statistics. Update counts frames;
 * once updateInterval seconds of real time pass, it computes that interval's FPS, folds it into a
 * running average and rebuilds the text in a reused StringBuilder. OnGUI only draws that text, so
 * the display refreshes once per interval. Setting the static bReset restarts the averages after a
 * 120-frame warm-up.
 */
using UnityEngine;
using System.Text;

public class XSimpleProfiler : MonoBehaviour
{
    public float updateInterval = 1.0f;

    public bool allowDrag = true;

    public static bool bReset = false;

    public Rect startRect;

    StringBuilder tx;
    float lastInterval;
    float frames = 0f;

    float framesavtick;
    float framesav;

    GUIStyle style;

    void Awake()
    {
        // Starts disabled, so it only runs once other code enables it; Start runs on that enable.
        enabled = false;
    }

    // Use this for initialization
    void Start()
    {
        startRect = new Rect(0, 0, 450, 350);

        // realtimeSinceStartup ignores timeScale, so FPS stays correct while game time is paused
        // or slowed.
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;

        framesav = 0;
        tx = new StringBuilder();
        tx.Capacity = 200;

        // -1 is SleepTimeout.NeverSleep, which keeps the screen awake.
        Screen.sleepTimeout = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if (bReset)
        {
            // Starting at -120 means the next 120 updates only move lastInterval forward; counting
            // resumes on the first update after that.
            frames = -120;
            framesav = 0;
            framesavtick = 0;
            bReset = false;
            return;
        }

        ++frames;

        if (frames <= 0)
        {
            lastInterval = Time.realtimeSinceStartup;
            return;
        }

        float realInter = Time.realtimeSinceStartup;

		if (realInter > lastInterval + updateInterval)
		{
			// E.g. 62 frames over 1.03 s gives about 60.2 FPS.
			float fps = frames / (realInter - lastInterval);

            framesavtick += 1;
            framesav += fps;

            // Mean of the per-interval FPS values, with each interval weighted equally regardless
            // of its length.
            float fpsav = framesav / framesavtick;

            // Setting Length to 0 empties the builder while keeping its buffer.
            tx.Length = 0;
            tx.AppendFormat("Current FPS: {0}  AvgFPS: {1} Level {2}\n", fps, fpsav, XDevice.deviceLevel);
            // Byte counts divided by 1024 twice with long division, so they truncate to whole
            // megabytes.
            tx.AppendFormat("TotalAllocatedMemory : {0}mb\nTotalReservedMemory : {1}mb\nTotalUnusedReservedMemory : {2}mb", UnityEngine.Profiling.Profiler.GetTotalAllocatedMemoryLong() / 1024 / 1024, UnityEngine.Profiling.Profiler.GetTotalReservedMemoryLong() / 1024 / 1024, UnityEngine.Profiling.Profiler.GetTotalUnusedReservedMemoryLong() / 1024 / 1024);
            tx.AppendFormat("\nResolution : {0} x {1}", Screen.width, Screen.height);
            tx.AppendFormat("\nPing : {0} ms", XUIIngameController.nowPing);
            tx.AppendFormat("\nDevice Model : {0}", SystemInfo.deviceModel);
            tx.AppendFormat("\nDevice Name : {0}", SystemInfo.deviceName);
            tx.AppendFormat("\nGraphics Name : {0}", SystemInfo.graphicsDeviceName);
            tx.AppendFormat("\nGraphics MemorySize: {0}", SystemInfo.graphicsMemorySize);

            frames = 0;
			// The next interval starts from this frame's time.
			lastInterval = realInter;
		}
    }

	void OnGUI()
	{
        // Built lazily here because GUI.skin can only be read inside OnGUI.
        if (style == null)
        {
            style = new GUIStyle(GUI.skin.label);
            style.normal.textColor = Color.white;
            style.alignment = TextAnchor.MiddleCenter;
            style.fontSize = 18;
        }

        // GUI.Window returns the rect after any drag, so storing it keeps the window's position
        // across frames.
        startRect = GUI.Window(0, startRect, DoMyWindow, string.Empty);
    }

    void DoMyWindow(int windowID)
    {
        // The text stays empty until the first interval completes.
        GUI.Label(new Rect(0, 0, startRect.width, startRect.height), tx.ToString(), style);

        if (allowDrag)
        {
            // The drag area covers the whole screen size in window coordinates, so dragging
            // anywhere in the window moves it.
            GUI.DragWindow(new Rect(0, 0, Screen.width, Screen.height));
        }
    }

    void DeviceDraw()
    {
        GUILayout.Space(10f);
        GUILayout.Label("Resolution : " + Screen.width + "x" + Screen.height);
        GUILayout.Label("Ping : " + XUIIngameController.nowPing + " ms");
        GUILayout.Label("Device Model : " + SystemInfo.deviceModel);
        GUILayout.Label("Device Name : " + SystemInfo.deviceName);
        GUILayout.Label("Device Type : " + SystemInfo.deviceType.ToString());
        GUILayout.Label("Device Identifier : " + SystemInfo.deviceUniqueIdentifier);
        GUILayout.Label("Graphics ID : " + SystemInfo.graphicsDeviceID.ToString());
        GUILayout.Label("Graphics Name : " + SystemInfo.graphicsDeviceName);
        GUILayout.Label("Grapchis Type : " + SystemInfo.graphicsDeviceType.ToString());
        GUILayout.Label("Grapchis Vendor:" + SystemInfo.graphicsDeviceVendor);
        GUILayout.Label("Grapchis VendorID : " + SystemInfo.graphicsDeviceVendorID.ToString());
        GUILayout.Label("Grapchis version : " + SystemInfo.graphicsDeviceVersion);
        GUILayout.Label("Grapchis Memory（MB）: " + SystemInfo.graphicsMemorySize);
        GUILayout.Label("Grapchis Multithread : " + SystemInfo.graphicsMultiThreaded.ToString());
        GUILayout.Label("Render Target Count  : " + SystemInfo.supportedRenderTargetCount.ToString());
        GUILayout.Label("System Memory (MB):" + SystemInfo.systemMemorySize.ToString());
        GUILayout.Label("OS : " + SystemInfo.operatingSystem);
    }
}

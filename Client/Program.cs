// Client host: plays Unity's part for the first scene (one GameObject holding App and its Canvas), calling Awake, Start and Update like the engine, for a number of frames, then OnApplicationQuit and OnDestroy as on exit.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
        var scene = new GameObject("App");
        scene.AddComponent<Canvas>();
        scene.AddComponent<App>();

        var awoken = new HashSet<MonoBehaviour>();
        var started = new HashSet<MonoBehaviour>();
        var clock = Stopwatch.StartNew();
        for (int frame = 0; frame < frames; frame++)
        {
            // Components added while running (LogOutput, WebHeartBeat, pages under the UI root) get Awake, then Start before their first Update.
            for (bool more = true; more; )
            {
                more = false;
                foreach (var mb in scene.GetComponentsInChildren<MonoBehaviour>(true))
                    if (awoken.Add(mb)) { MonoBehaviour.CallOn(mb, "Awake"); more = true; }
            }
            foreach (var mb in scene.GetComponentsInChildren<MonoBehaviour>(true))
                if (started.Add(mb)) MonoBehaviour.CallOn(mb, "Start");
            foreach (var mb in scene.GetComponentsInChildren<MonoBehaviour>())
                MonoBehaviour.CallOn(mb, "Update");
            MonoBehaviour.RunCoroutines();

            Thread.Sleep(1000 / 30);
            float now = (float)clock.Elapsed.TotalSeconds;
            Time.deltaTime = now - Time.time;
            Time.time = now;
            Time.frameCount = frame + 1;
        }
        // On exit Unity tells every component OnApplicationQuit, then destroys them (OnDestroy).
        foreach (var mb in scene.GetComponentsInChildren<MonoBehaviour>(true))
            MonoBehaviour.CallOn(mb, "OnApplicationQuit");
        foreach (var mb in scene.GetComponentsInChildren<MonoBehaviour>(true))
            MonoBehaviour.CallOn(mb, "OnDestroy");
        // The engine's shutdown outlasts a log write interval (LogOutput's thread: 200 ms), so such threads see the quit and close their files.
        Thread.Sleep(500);
        return 0;
    }
}

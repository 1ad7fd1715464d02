using System;
using System.Diagnostics;
using System.Threading;

#if UNITY_5_3_OR_NEWER
using UnityEngine;
#endif

#if UNITY_5_3_OR_NEWER
using UnityDebug = UnityEngine.Debug;
#endif

#if NOT_UNITY
using NLua;
#endif

public class NewGameService : BaseService
{
    static NewGameService s_curr = null;
    public static NewGameService CurrInstance { get { return s_curr; } }

    public NewGameService()
    {
        s_curr = this;
    }

    public override void Init()
    {
        base.Init();

        //mgr
        {
            NewGameMgr.Instance.Init();
        }

        {
            GSGate.Instance.Init();
        }

        {
            GSHall.Instance.Init();
        }
    }

    protected override void Awake()
    {
        base.Awake();
    }
    protected override void Start()
    {
        base.Start();
    }

    public override void OnCloseService()
    {
        
    }

    public override void RunUpdateLoop()
    {
        Random sleepR = new Random();

        while (true)
        {

            long currTicks1 = Common.GetCurrTimeStamp(1);
            {
                //for logic
                m_updateLoop.Update();
                while (true)
                {
                    //dispatch game event
                    BaseEvent ev = m_eventLoop.GetEvent();

                    if (null == ev)
                    {
                        //if a single thread works, then sleep not so offen !!...dreadful.
                        if (sleepR.Next(Common.g_sleep_factor) == 0)
                            Thread.Sleep(1);
                        break;
                    }
                    else
                        m_eventLoop.ProcessEvent(ev);
                }
            }

            long currTicks2 = Common.GetCurrTimeStamp(1);
            deltaTime = (float)(currTicks2 - currTicks1) * 0.001f;
        }
    }
}

/*
 * Each state loads one UI page from Addressables under the UI root in Init, keeps the instance in
 * page, and destroys it in Release, so Init must come before Release for a page to exist.
 * SplashState loads asynchronously and stores the page from a Completed callback. The other states
 * block on WaitForCompletion, so page is set before Init returns. Update only calls the base.
 */
using DG.Tweening;
using System.Collections.Concurrent;
using com.unity.mgobe.src.protocol;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class SplashState : AppState
{
    private GameObject page;
    private bool released;
    
    public override void Init()
    {
        base.Init();
        released = false;

        // Parent is the UI root's transform, false keeps local placement rather than world
        // position, and true lets Addressables track the handle; page stays null until the
        // Completed callback runs, which is after Init has returned.
        Addressables.InstantiateAsync("splashpage", UIRoot.FindUIRoot().transform, false, true).Completed += ( (obj) =>
        {
            if (released)
            {
                GameObject.Destroy(obj.Result);
                return;
            }
            page = obj.Result;
            Debuger.Log(DebugLogEnum.COMMON,"初始化启动界面，检查更新");
        });
    }

    public override void Release()
    {
        base.Release();
        released = true;
        // Destroys whatever page holds at this moment.
        GameObject.Destroy(page);
    }

    public override void Update()
    {
        base.Update();
    }
}

public class LoginState:AppState
{
    private GameObject page;
    
    public override void Init()
    {
        base.Init();

        // WaitForCompletion blocks the calling thread until the page is loaded and instantiated,
        // so page is set when Init returns, at the cost of a stall while it loads.
        var initOp = Addressables.InstantiateAsync("login",UIRoot.FindUIRoot().transform,false,true);
        initOp.WaitForCompletion();
        page = initOp.Result;
        
        Debuger.Log(DebugLogEnum.COMMON,"初始化登陆界面");
    }

    public override void Release()
    {
        base.Release();
        // Destroys the instance created in Init; Release must follow Init.
        GameObject.Destroy(page);
    }

    public override void Update()
    {
        base.Update();
    }
}

public class SelectMatchState : AppState
{
    private GameObject page;
    
    public override void Init()
    {
        base.Init();

        // Same blocking load as LoginState, with the key SelectMatchPage.
        var selectMatch = Addressables.InstantiateAsync("SelectMatchPage", UIRoot.FindUIRoot().transform, false, true);
        selectMatch.WaitForCompletion();
        page = selectMatch.Result;
        Debuger.Log(DebugLogEnum.COMMON, "初始化房间选择界面");
    }

    public override void Release()
    {
        base.Release();
        GameObject.Destroy(page);
    }

    public override void Update()
    {
        base.Update();
    }
}

public class UserLoginState : AppState
{
    private GameObject page;
    
    public override void Init()
    {
        base.Init();

        // Same blocking pattern, key UserLoginPage.
        var selectMatch = Addressables.InstantiateAsync("UserLoginPage", UIRoot.FindUIRoot().transform, false, true);
        selectMatch.WaitForCompletion();
        page = selectMatch.Result;
        Debuger.Log(DebugLogEnum.COMMON, "学生版用户界面");
    }

    public override void Release()
    {
        base.Release();
        GameObject.Destroy(page);
    }

    public override void Update()
    {
        base.Update();
    }
}

public class WebLoginState : AppState
{
    private GameObject page;
    
    public override void Init()
    {
        base.Init();

        // Same blocking pattern, key WebLogin.
        var selectMatch = Addressables.InstantiateAsync("WebLogin", UIRoot.FindUIRoot().transform, false, true);
        selectMatch.WaitForCompletion();
        page = selectMatch.Result;
        Debuger.Log(DebugLogEnum.COMMON, "WebLogin 进入网页登录页面");
    }

    public override void Release()
    {
        base.Release();
        GameObject.Destroy(page);
    }

    public override void Update()
    {
        base.Update();
    }
}

public class StartState : AppState
{
    private GameObject page;
    
    public override void Init()
    {
        base.Init();

        // Same blocking pattern, key StartPage.
        var selectMatch = Addressables.InstantiateAsync("StartPage", UIRoot.FindUIRoot().transform, false, true);
        selectMatch.WaitForCompletion();
        page = selectMatch.Result;
        Debuger.Log(DebugLogEnum.COMMON, "登录成功进入开始页面");
    }

    public override void Release()
    {
        base.Release();
        GameObject.Destroy(page);
    }

    public override void Update()
    {
        base.Update();
    }
}

public class RoomState : AppState
{
    private GameObject page;
    
    public override void Init()
    {
        base.Init();

        // Same blocking pattern, key ServerUI.
        var selectMatch = Addressables.InstantiateAsync("ServerUI", UIRoot.FindUIRoot().transform, false, true);
        selectMatch.WaitForCompletion();
        page = selectMatch.Result;
        // The robots' and devices' data the pages read; then the login with the judge ids set before the room state.
        App.Instance.CreateUsers();
        App.Instance.m_net.Connect();
        Debuger.Log(DebugLogEnum.COMMON, "进入具体页面");
    }

    public override void Release()
    {
        base.Release();
        GameObject.Destroy(page);
    }

    public override void Update()
    {
        base.Update();
    }
}

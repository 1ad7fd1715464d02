// InfluxDB.Client.Api.Domain also declares File; GSScriptMgr means System.IO.File
global using File = System.IO.File;
using System.Configuration;
using System.Threading;

// The server's start: the gate, game and log services, the networking handler, (through NewGameMgr) the script manager and the room with its script; HTTP on the port of the setting WebPort.
public static class Program
{
    public static void Main()
    {
        var settings = ConfigurationManager.AppSettings;
        string port = settings["WebPort"];
        NetworkingInitHandler.url_all_ip = "http://+:" + port + "/";
        NetworkingInitHandler.url_only_local = "http://127.0.0.1:" + port + "/";
        GameSystemManagerConfig.GRedisAddr = settings["RedisAddr"];
        GameSystemManagerConfig.HmsIP = settings["InfluxAddr"];

        var gate = new NewGateService();
        ServiceManager.AddService(0, gate);
        gate.Init();
        var game = new NewGameService();
        ServiceManager.AddService(1, game);
        game.Init();
        var log = new NewLogService();
        ServiceManager.AddService(2, log);
        log.Init();
        Room.CurrInstance = new Room();
        Room.CurrInstance.Init();
        NewGateMgr.Instance.m_network_handler = new NetworkingInitHandler();
        NewGateMgr.Instance.m_network_handler.InitNetworking();
        new Thread(gate.RunUpdateLoop) { IsBackground = true }.Start();
        new Thread(log.RunUpdateLoop) { IsBackground = true }.Start();
        game.RunUpdateLoop();
    }
}

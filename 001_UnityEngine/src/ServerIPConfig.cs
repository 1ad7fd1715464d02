/*
 * Lazily created singleton that reads the server address from a GB2312-encoded text file in
 * streaming assets into ServerIP. LoadConfig throws if the file is missing.
 */
using System.IO;
using System;

//服务器IP配置
public class ServerIPConfig
{
    #region instance

    /// <summary>
    /// 单例对象
    /// </summary>
    private static ServerIPConfig m_instance;

    /// <summary>
    /// IP地址
    /// </summary>
    public string ServerIP;

    private ServerIPConfig() { }

    /// <summary>
    /// 提供获取当前单例
    /// </summary>
    public static ServerIPConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ServerIPConfig();
            }

            return m_instance;
        }
    }

    #endregion instance

    public void LoadConfig()
    {
        Debuger.Log(DebugLogEnum.COMMON, "Load SERVER IP");

        string serverIpPath = System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "Config/ServerIP.txt");
        if (!File.Exists(serverIpPath))
        {
            throw new Exception("ServerIP.txt does not exist");
        }

        // The whole file content is stored as it is, so any trailing newline or spaces in the file
        // become part of ServerIP.
        ServerIP = File.ReadAllText(serverIpPath, System.Text.Encoding.GetEncoding("gb2312"));

        Debuger.Log(DebugLogEnum.COMMON, string.Format("serverip {0}", ServerIP));
    }
}

/*
 * Fills App.Instance.module_state_error_info, a 256-slot table indexed by line position starting
 * at slot 0, with text from a module state error CSV in streaming assets. The table is replaced
 * before the file check, so a missing file leaves every slot null. Each line uses its third column
 * if it is present and non-empty, otherwise its second. A one-column line, or an empty third
 * column, leaves that slot null but still advances the index.
 */
using System.IO;
using System;
using UnityEngine;

public class LoadConfig
{
    #region instance

    /// <summary>
    /// 单例对象
    /// </summary>
    private static LoadConfig m_instance;

    /// <summary>
    /// 提供获取当前单例
    /// </summary>
    public static LoadConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LoadConfig();
            }

            return m_instance;
        }
    }

    #endregion instance


    public void InitModuleStateErrorInfo()
    {
        Debuger.Log(DebugLogEnum.COMMON, "Load ModuleStateErrorInfo Config");
        App.Instance.module_state_error_info = new string[256];

        string srvConfigPath = System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "Config/module_state_errno.csv");
        if (!System.IO.File.Exists(srvConfigPath))
        {
            return;
        }

        StringReader reader = new StringReader(File.ReadAllText(srvConfigPath));
        string str = string.Empty;
        int cnt = 0;

        while ((str = reader.ReadLine()) != null)
        {
            //最大支持256行内容，根据协议定义
            if (cnt > 255)
            {
                break;
            }
            string[] strPropertys = str.Split(',');

            if (strPropertys.Length > 2)
            {
                if (!string.IsNullOrEmpty(strPropertys[2]))
                {
                    App.Instance.module_state_error_info[cnt] = strPropertys[2];
                }
            }
            else if (strPropertys.Length > 1)
            {
                App.Instance.module_state_error_info[cnt] = strPropertys[1];
            }

            cnt++;
        }

    }
}

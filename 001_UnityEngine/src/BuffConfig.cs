/*
 * Loads buff icon rows from a GB2312-encoded CSV in the streaming assets folder into a list held
 * by a lazily created singleton. LoadConfig builds a fresh list, skips the header line and blank
 * lines, and passes each comma-split row to Parse_Buff. Parse_Buff keeps only columns 0, 1 and 7,
 * as id, level and icon name.
 */
using System.Collections.Generic;
using System.IO;
using System;

public class BuffConfig
{
    public List<BuffIconData> buffconfigs;
    #region instance

    /// <summary>
    /// 单例对象
    /// </summary>
    private static BuffConfig m_instance;

    private BuffConfig() { }

    /// <summary>
    /// 提供获取当前单例
    /// </summary>
    public static BuffConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BuffConfig();
            }

            return m_instance;
        }
    }

    #endregion instance

    /// <summary>
    /// Each row needs at least eight columns, or the index into column 7 throws. A non-numeric
    /// first or second column makes Convert throw. The list must already exist, so this only works
    /// when called from LoadConfig.
    /// </summary>
    private void Parse_Buff(string[] strPropertys)
    {
        BuffIconData buffIcon= new BuffIconData();

        buffIcon.tid = Convert.ToUInt32(strPropertys[0]);
        buffIcon.level = Convert.ToUInt32(strPropertys[1]);
        buffIcon.iconname = strPropertys[7];

        buffconfigs.Add(buffIcon);
    }

    /// <summary>
    /// 加载Buff配置
    /// </summary>
    public void LoadConfig()
    {
        Debuger.Log(DebugLogEnum.COMMON, "Load Buff Config");

        string BuffAttrsPath = "Config/BuffAttrs.csv";
        BuffAttrsPath = Path.Combine(UnityEngine.Application.streamingAssetsPath, BuffAttrsPath);

        if (!File.Exists(BuffAttrsPath))
        {
            throw new Exception("BuffConfigPath is Invalid");
        }

        // The list is replaced on every call, so a reload discards earlier rows instead of
        // appending duplicates.
        buffconfigs = new List<BuffIconData>();

        StringReader reader = new StringReader(File.ReadAllText(BuffAttrsPath, System.Text.Encoding.GetEncoding("gb2312")));

        //读第一行，表头
        reader.ReadLine();

        string str = "";
        while ((str = reader.ReadLine()) != null)
        {
            if (str == "")
                continue;
            string[] strPropertys = str.Split(',');
            Parse_Buff(strPropertys);
        }
    }
}

public class BuffIconData
{
    public uint tid;
    public uint level;
    public string iconname;
}

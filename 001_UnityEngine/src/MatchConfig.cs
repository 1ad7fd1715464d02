/*
 * Lazily created singleton holding a match mode and sub type. LoadConfig sets them to the fixed
 * values 1 and 0 instead of reading a file.
 */
using UnityEngine;

public class MatchConfig
{
    #region instance

    /// <summary>
    /// 单例对象
    /// </summary>
    private static MatchConfig m_instance;

    /// <summary>
    /// Both fields keep the int default of 0 until LoadConfig runs.
    /// </summary>
    public int GameModel;
    public int GameSubType;

    /// <summary>
    /// 提供获取当前单例
    /// </summary>
    public static MatchConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new MatchConfig();
            }

            return m_instance;
        }
    }
    #endregion instance

    public void LoadConfig()
    {
        GameModel = 1;
        GameSubType = 0;
    }
}

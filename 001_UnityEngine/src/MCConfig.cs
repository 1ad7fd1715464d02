/*
 * Reads an integer flag from a text file and derives App.Instance.ServeruiID from it through three
 * ranges. LoadMicConfig is static and writes the static m_mcflag, which MCFlag reads back through
 * the singleton instance.
 */
using System;
using System.IO;

public class MCConfig
{
    public const string MC_CONFIG_PATH = "Config/McConfig.txt";

    private static MCConfig m_instance;

    public int MCFlag
    {
        get
        {
            return m_mcflag;
        }
    }
    private MCConfig() { }

    public static MCConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new MCConfig();
            }

            return m_instance;
        }
    }
    public static void LoadMicConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new Exception(path + "doese not exist");
        }

        int flag;
        // Unparsable content leaves both the flag, which starts at -1, and ServeruiID unchanged.
        if (int.TryParse(File.ReadAllText(path), out flag))
        {
            m_mcflag = flag;
            if (m_mcflag >= 1 && m_mcflag <= 6)
            {
                // Each range maps onto consecutive ids: flag 1 gives 71, flag 12 gives 157, and
                // flag 26 gives 167.
                App.Instance.ServeruiID = (byte)((Instance.MCFlag - 1) + 71);
            }
            else if (m_mcflag >= 11 && m_mcflag <= 16)
            {
                App.Instance.ServeruiID = (byte)((Instance.MCFlag - 11) + 156);
            }
            else if (m_mcflag >= 21 && m_mcflag <= 26)
            {
                App.Instance.ServeruiID = (byte)((Instance.MCFlag - 21) + 162);
            }
            else
            {
                // Values outside the three ranges, including 0, take this branch.
                App.Instance.ServeruiID = 999;
            }
        }
    }

    private static int m_mcflag = -1;
}

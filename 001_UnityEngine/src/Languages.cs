/*
 * Holds the active language as static state: a key-to-text dictionary loaded from a per-language
 * CSV in streaming assets, plus font tables that swap between Latin and CJK font families.
 * SetCurrentLanguageType stores the language, reloads the dictionary, then invokes mListener so
 * views can refresh. GetTextByKey and GetTextByKeyFile return text for the current language.
 * GetCurrentFont maps a font to its counterpart for that language, using tables that LoadFontDict
 * fills.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using BRIREREL.Foundations;

public static class Languages
{
    public static Action mListener = null;
    private static string mLanguageFileRootPath = Application.streamingAssetsPath + "/Config/Language/";
    private static BRIRERELLanguageType mCurrentLanguageType;
    private static Dictionary<string, string> m_lanDic = new Dictionary<string , string>();

    //所有语言需要统一字库
    private static Font DefaultEnglishFont;
    private static Font DefaultChineseAndJpFont;

    /// <summary>
    /// Maps each CJK font to the Latin font of matching weight. It stays null until LoadFontDict
    /// runs.
    /// </summary>
    private static Dictionary<Font, Font> FontDict = null;
    private static List<Font> EnglishFonts = new List<Font>();
    private static List<Font> ChineseAndJpFonts = new List<Font>();
    private static Font QTypeSquareFont;
    public static BRIRERELLanguageType CurrentLanguageType
    {
        get
        {
            return mCurrentLanguageType;
        }
    }

    public static void SetCurrentLanguageType(BRIRERELLanguageType type)
    {
        mCurrentLanguageType = type;
        // The file is loaded before listeners are notified, so their refresh reads the new
        // strings. If the file is missing, the dictionary keeps the previous language's entries.
        LoadLanguageFile();

        ChangeLanguage(mCurrentLanguageType);
    }


    private static void ChangeLanguage(BRIRERELLanguageType lanType)
    {
        if (mListener != null)
        {
            mListener();
        }
    }

    public static bool LoadLanguageFile()
    {
        string fullFileName = mLanguageFileRootPath + mCurrentLanguageType.ToString() + ".csv";

        if (File.Exists(fullFileName))
        {
            m_lanDic.Clear();
            List<List<string>> fullList = CSVTool.LoadCsv2WithPath(fullFileName);
            // Row 0 is the header, so data starts at index 1, and column 0 of each row is the key.
            for(int index = 1; index < fullList.Count; index++)
            {
                List<string> dataList = fullList[index];
                if(!string.IsNullOrEmpty(dataList[0]))
                {
                    // Every column after the key is tried against the same key, so only the first
                    // column that fits within the header width is stored. With a 3-column header
                    // and a 3-column row, column 1 is stored and column 2 logs the duplicate-key
                    // warning.
                    for(int columns = 1; columns < dataList.Count;columns++)
                    {
                        // Cells beyond the header width are skipped, and the header length, row
                        // length and cell text are logged.
                        if(columns >= fullList[0].Count)
                        {
                            Debuger.Warning(DebugLogEnum.COMMON, "数据有错:表头长度:" + fullList[0].Count + " 数据项长度:" + dataList.Count);
                            Debuger.Warning(DebugLogEnum.COMMON, "数据有错的内容:" + dataList[columns]);
                        }
                        else
                        {
                            if(!m_lanDic.ContainsKey(dataList[0]))
                            {
                                m_lanDic.Add(dataList[0], dataList[columns]);
                            }
                            else
                            {
                                Debuger.Warning(DebugLogEnum.COMMON, "语言包字典关键字出现重复, 重复Key：{0}", dataList[0]);
                            }
                        }
                    }
                }
            }
            // Returns true whenever the file exists, even if rows were skipped or warned about.
            return true;

        }
        else
        {
            Debug.LogWarning("无法找到语言脚本[" + fullFileName + "]！");
            return false;
        }
    }

    public static void LoadFontDict()
    {
        FontDict = new Dictionary<Font, Font>();
        var f1 = Resources.Load<Font>("Font/Font5_NotoSansCJKsc-Bold");
        var f2 = Resources.Load<Font>("Font/Roboto-BoldCondensed");

        var f3 = Resources.Load<Font>("Font/Font7_NotoSansCJKsc-Medium");
        var f4 = Resources.Load<Font>("Font/Roboto-Medium");

        var f5 = Resources.Load<Font>("Font/Font2_NotoSansCJKsc-Regular");
        var f6 = Resources.Load<Font>("Font/Roboto-Regular");
        QTypeSquareFont = Resources.Load<Font>("Font/QTypeSquare-Medium");
        // If any of the seven fonts fails to load, the method returns before the lists, the pairs
        // and the defaults are filled.
        if (f1 == null || f2 == null || f3 == null || f4 == null || f5 == null || f6 == null || QTypeSquareFont == null)
        {
            Debug.LogError("fatal error : 缺少字体文件");
            return;
        }
        
        EnglishFonts.Add(f2);
        EnglishFonts.Add(f4);
        EnglishFonts.Add(f6);
        ChineseAndJpFonts.Add(f1);
        ChineseAndJpFonts.Add(f3);
        ChineseAndJpFonts.Add(f5);

        FontDict.Add(f1, f2);
        FontDict.Add(f3, f4);
        FontDict.Add(f5, f6);

        DefaultEnglishFont = f4;
        DefaultChineseAndJpFont = f3;
    }

    public static string GetTextByKey(string key)
    {
        if(m_lanDic == null)
        {
            LoadLanguageFile();
        }

        string valueStr = null;
        if(m_lanDic.ContainsKey(key))
        {
            valueStr = m_lanDic[key];
        }

        if (valueStr != null)
        {
            // The languages listed here also get spaces replaced with no-break spaces, so line
            // wrapping will not break at them. Every language gets the @n marker turned into a
            // newline.
            if (mCurrentLanguageType.ToString().Equals("jp") || mCurrentLanguageType.ToString().Equals("cn") || mCurrentLanguageType == BRIRERELLanguageType.ja || mCurrentLanguageType == BRIRERELLanguageType.UNDEFINED || mCurrentLanguageType == BRIRERELLanguageType.zhHant || mCurrentLanguageType == BRIRERELLanguageType.ko)
                return valueStr.Replace("@n", "\n").Replace(" ", "\u00A0");
            else
                return valueStr.Replace("@n", "\n");
        }
        else
        {
            Debug.LogWarning("在语言脚本中无法找到Key[" + key + "] Language[" + mCurrentLanguageType.ToString() + "]！");
            // A missing key returns "key:" plus the key instead of null, so callers always get a
            // string to display.
            return "key:" + key;
        }
    }

    public static string GetTextByKeyFile(string key)
    {
        // Reads a whole text from one .txt file per key in a per-language folder. No @n or space
        // substitution is applied here.
        string fullFileName = mLanguageFileRootPath + mCurrentLanguageType.ToString() +"/"+key + ".txt";
        if(File.Exists(fullFileName))
        {
            return File.ReadAllText(fullFileName);
        }

        Debug.LogWarning("在语言脚本中无法找到Key[" + key + "] Language[" + mCurrentLanguageType.ToString() + "]！");
        return "key:" + key;
    }

    public static Font GetCurrentFont(Font font)
    {
        // The QTypeSquare font passes through unchanged for every language.
        if (font == QTypeSquareFont) return font;
        if (CurrentLanguageType == BRIRERELLanguageType.en)
        {
            if (font == null)
                return DefaultEnglishFont;
            if (EnglishFonts.Contains(font))
                return font;
            // A CJK font is swapped for its Latin pair, and any other unknown font falls back to
            // the medium-weight default.
            if (FontDict.ContainsKey(font))
                return FontDict[font];
            return DefaultEnglishFont;
        }
        else
        {
            if (font == null)
                return DefaultChineseAndJpFont;
            if (ChineseAndJpFonts.Contains(font))
                return font;
            // This is the reverse lookup, done by scanning the pairs: a Latin font maps back to
            // the CJK font of the same weight.
            if (FontDict.ContainsValue(font))
            {
                foreach (KeyValuePair<Font, Font> kv in FontDict)
                    if (kv.Value.Equals(font))
                        return kv.Key;
                return DefaultChineseAndJpFont;
            }
            return DefaultChineseAndJpFont;
        }
    }
}

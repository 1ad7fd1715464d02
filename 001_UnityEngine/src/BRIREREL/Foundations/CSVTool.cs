/*
 * Reads a CSV file into rows, each a list of field strings. LoadCsv2WithPath first picks an
 * encoding with GetFileEncodeType, then decodes the text as UTF-8 or else GBK. GetDataList splits
 * the text into fields at commas and into rows at LF or CR LF, honouring quotes. ParsingCsv2String
 * returns null for empty text or for fewer than two rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BRIREREL.Foundations
{
    public class CSVTool
    {
        private const char ESCAPE_CHAR = '\"';

        private const char CARRIAGE_RETURN = '\r';

        private const char LINE_BREAK = '\n';

        private const int DEFAULT_COLUMN_COUNT = 50;

        private const int DEFAULT_ROW_COUNT = 999;

        private static char s_Separator = ',';

        public static List<List<string>> LoadCsv2WithPath(string path)
        {
            if (path.Length >= 0)
            {
                string fileEncodeType = GetFileEncodeType(path);
                // Any result other than UTF-8 falls through to GBK, including the two UTF-16
                // results and "none".
                if (fileEncodeType == "utf-8" || fileEncodeType == Encoding.UTF8.ToString())
                {
                    return ParsingCsv2String(File.ReadAllText(path, Encoding.UTF8));
                }
                return ParsingCsv2String(File.ReadAllText(path, Encoding.GetEncoding("GBK")));
            }
            return null;
        }

        private static List<List<string>> ParsingCsv2String(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }
            List<List<string>> dataList = GetDataList(content);
            // A file with only one row, such as a lone header line, yields null just like an empty
            // file.
            if (dataList.Count <= 1)
            {
                return null;
            }
            return dataList;
        }

        private static List<List<string>> GetDataList(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            // 49950 is DEFAULT_COLUMN_COUNT × DEFAULT_ROW_COUNT (50 × 999); it is only the initial
            // capacity, and the builder grows past it.
            StringBuilder stringBuilder = new StringBuilder(49950);
            stringBuilder.Length = 0;
            List<List<string>> list = new List<List<string>>();
            int length = data.Length;
            char c = '\0';
            int num = 0;
            List<string> list2 = new List<string>();
            for (int i = 0; i < length; i++)
            {
                c = data[i];
                if (c == '\"')
                {
                    num++;
                    // num counts quotes in the current field. The first quote and every
                    // even-numbered one are dropped, while later odd ones are kept, so "a""b"
                    // yields a"b.
                    if (num == 1 || num % 2 == 0)
                    {
                        continue;
                    }
                }
                if (num % 2 == 0)
                {
                    // Separators count only when num is even (outside quotes), so "x,y",z gives
                    // the fields x,y and z.
                    if (c == s_Separator)
                    {
                        list2.Add(stringBuilder.ToString());
                        stringBuilder.Length = 0;
                        num = 0;
                        continue;
                    }
                    // Rows end at an LF or a CR LF pair outside quotes; a lone CR stays in the
                    // field text.
                    if (c == '\n' || c == '\r' && i + 1 < length && data[i + 1] == '\n')
                    {
                        list2.Add(stringBuilder.ToString());
                        list.Add(list2);
                        list2 = new List<string>();
                        stringBuilder.Length = 0;
                        num = 0;
                        if (c == '\r') i++;
                        continue;
                    }
                }
                stringBuilder.Append(c);
            }
            string text = stringBuilder.ToString();
            // The last row is added only when it holds any field text or earlier fields, so a
            // trailing line break adds no empty row.
            if (!string.IsNullOrEmpty(text) || list2.Count > 0)
            {
                list2.Add(text);
                list.Add(list2);
            }
            stringBuilder.Length = 0;
            return list;
        }

        public static string GetFileEncodeType(string filename)
        {
            using FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] array = new byte[3] { 255, 254, 65 };
            byte[] array2 = new byte[3] { 254, 255, 0 };
            byte[] array3 = new byte[3] { 239, 187, 191 };
            string result = "none";
            BinaryReader binaryReader = new BinaryReader(input);
            int.TryParse(input.Length.ToString(), out var result2);
            byte[] data = binaryReader.ReadBytes(result2);
            // The UTF-8 check runs first, so ASCII text reports UTF-8. An empty file also reports
            // UTF-8, since IsUTF8Bytes returns true on no bytes and the index checks are skipped.
            // Only when that check fails are the first three bytes matched against the fixed
            // signatures.
            if (IsUTF8Bytes(data) || (data.Length >= 3 && data[0] == array3[0] && data[1] == array3[1] && data[2] == array3[2]))
            {
                result = Encoding.UTF8.ToString();
            }
            else if (data.Length >= 3 && data[0] == array2[0] && data[1] == array2[1] && data[2] == array2[2])
            {
                result = Encoding.BigEndianUnicode.ToString();
            }
            else if (data.Length >= 3 && data[0] == array[0] && data[1] == array[1] && data[2] == array[2])
            {
                result = Encoding.Unicode.ToString();
            }
            binaryReader.Close();
            return result;
        }

        private static bool IsUTF8Bytes(byte[] data)
        {
            // i is the number of bytes left in the current sequence, counting the byte just read;
            // 1 means the next byte must start a new character.
            int i = 1;
            for (int j = 0; j < data.Length; j++)
            {
                byte b = data[j];
                if (i == 1)
                {
                    if (b >= 128)
                    {
                        // Counts the lead byte's extra leading 1 bits. 0xE4 (11100100) gives i =
                        // 3: one lead plus two continuation bytes of form 10xxxxxx. A stray
                        // 10xxxxxx lead leaves i at 1 and fails.
                        while ((byte)((uint)(b <<= 1) & 0x80u) != 0)
                        {
                            i++;
                        }
                        if (i == 1 || i > 6)
                        {
                            return false;
                        }
                    }
                    continue;
                }
                if ((b & 0xC0) != 128)
                {
                    return false;
                }
                i--;
            }
            // Input that ends mid-sequence returns false, so the caller falls back to GBK.
            if (i > 1)
            {
                return false;
            }
            return true;
        }
    }
}

/*
 * Translates between userids and the (type, id) pairs kept in a 150-slot table indexed by userid,
 * which the static constructor fills once. Red robots 1–11 keep their number as id, blue 101–111
 * get ids 111–121, and slots such as 21–37, 82–91 and 145–146 share a type and differ by id.
 * SetRobotType overwrites a slot at runtime, GetRobotTypeAndID and GetRobotID read it, and
 * GetRobotUserID maps some (type, id) pairs back. The other methods are range arithmetic between
 * robot ids, array indexes, client ids, simulator ids and short names, plus gb2312 text carried as
 * base64.
 */
using System;
using System.Text;

/// <summary>
/// 用户定义
/// </summary>
public class UserDef
{
    /**22V3新增代码**/
    public UserDef(int _userid, byte _type, byte _id)
    {
        userid = _userid;
        type = _type;
        id = _id;
    }
    public int userid;
    public byte type;
    public byte id;
}

public static class UserIDConvertor
{
    public enum Team { RED, BLUE } // index of App.Team

    static UserDef[] m_arr;
    static UserIDConvertor()
    {
        // Slots 0–149; any slot not assigned below stays null and reads as not found.
        m_arr = new UserDef[150];

        /**22V3新增代码**/
        m_arr[1] = new UserDef(1, 2, 1);
        m_arr[2] = new UserDef(2, 3, 2);
        m_arr[3] = new UserDef(3, 1, 3);
        m_arr[4] = new UserDef(4, 1, 4);
        m_arr[5] = new UserDef(5, 1, 5);
        m_arr[6] = new UserDef(6, 5, 6);
        m_arr[7] = new UserDef(7, 4, 7);
        m_arr[8] = new UserDef(8, 6, 8);
        m_arr[9] = new UserDef(9, 7, 9);
        m_arr[10] = new UserDef(10, 128, 10);
        m_arr[11] = new UserDef(11, 8, 11);

        // Blue ids are userid + 10, so GetRobotID(101) returns 111, not 101.
        m_arr[101] = new UserDef(101, 2, 111);
        m_arr[102] = new UserDef(102, 3, 112);
        m_arr[103] = new UserDef(103, 1, 113);
        m_arr[104] = new UserDef(104, 1, 114);
        m_arr[105] = new UserDef(105, 1, 115);
        m_arr[106] = new UserDef(106, 5, 116);
        m_arr[107] = new UserDef(107, 4, 117);
        m_arr[108] = new UserDef(108, 6, 118);
        m_arr[109] = new UserDef(109, 7, 119);
        m_arr[110] = new UserDef(110, 128, 120);
        m_arr[111] = new UserDef(111, 8, 121);

        m_arr[21] = new UserDef(21, 36, 0);
        // Within a shared type the id counts up from 1, which GetRobotUserID turns back into a
        // base userid plus id - 1.
        m_arr[22] = new UserDef(22, 37, 1);
        m_arr[23] = new UserDef(23, 37, 2);
        m_arr[24] = new UserDef(24, 38, 1);
        m_arr[25] = new UserDef(25, 38, 2);
        m_arr[28] = new UserDef(28, 52, 1);
        m_arr[29] = new UserDef(29, 52, 2);

        m_arr[26] = new UserDef(26, 39, 1);
        m_arr[27] = new UserDef(27, 39, 2);
        m_arr[30] = new UserDef(30, 39, 5);//红方在巡逻区位置的哨兵车定位
        m_arr[31] = new UserDef(31, 39, 6);//蓝方在巡逻区位置的哨兵车定位

        m_arr[36] = new UserDef(36, 40, 1);
        m_arr[37] = new UserDef(37, 40, 2);
        m_arr[32] = new UserDef(32, 35, 1);
        m_arr[33] = new UserDef(33, 35, 2);
        m_arr[34] = new UserDef(34, 35, 3);
        m_arr[35] = new UserDef(35, 35, 4);


        m_arr[82] = new UserDef(82, 54, 1);
        m_arr[83] = new UserDef(83, 54, 2);
        m_arr[84] = new UserDef(84, 54, 3);
        m_arr[85] = new UserDef(85, 54, 4);
        m_arr[86] = new UserDef(86, 54, 5);
        m_arr[87] = new UserDef(87, 54, 6);
        m_arr[88] = new UserDef(88, 54, 7);
        m_arr[89] = new UserDef(89, 54, 8);
        m_arr[90] = new UserDef(90, 54, 9);
        m_arr[91] = new UserDef(91, 54, 10);

        m_arr[145] = new UserDef(145, 41, 1);
        m_arr[146] = new UserDef(146, 41, 2);
    }

    /**22V3新增代码**/
    //根据userid设置机器人的类型
    public static void SetRobotType(int _userid, int _type)
    {
        if (_userid < 0 || _userid >= m_arr.Length)
        {
            return;
        }

        // The new entry uses the userid itself as id, so SetRobotType(101, t) changes
        // GetRobotID(101) from 111 to 101; both values are cast to byte, keeping only their low 8
        // bits.
        m_arr[_userid] = new UserDef(_userid, (byte)_type, (byte)_userid);

    }

    /**22V3新增代码**/
    //根据userid取得机器人类型和机器人ID
    public static void GetRobotTypeAndID(int _userid, ref byte _type, ref byte _id)
    {
        if (_userid < 0 || _userid >= m_arr.Length || m_arr[_userid] == null)
        {
            // 0xFF in both outputs marks an unknown or out-of-range userid.
            _type = 0xFF;
            _id = 0xFF;
            return;
        }

        _type = m_arr[_userid].type;
        _id = m_arr[_userid].id;
    }

    //根据userid得到机器人ID
    public static int GetRobotID(int _userid)
    {
        // 0 is the answer for userid 0, for out-of-range userids and for empty slots alike.
        if (_userid <= 0 || _userid >= 150)
        {
            return 0;
        }

        if (m_arr[_userid] == null)
        {
            return 0;
        }

        return m_arr[_userid].id;
    }


    //根据type和id得到新userid
    public static int GetRobotUserID(byte _type, byte _id)
    {
        /**22V3新增代码**/
        //新的类型转换，进兼容限的硬件，目前此方法只被添加伤害表使用
        if (_type == 1 || _type == 2 || _type == 3 || _type == 4 || _type == 5 || _type == 0xFE || _type == 6 || _type == 8 || _type == 7 || _type == 128)
        {
            if (_id > 0 || _id < 200)
            {
                return _id;
            }
            else
            {
                return 0;
            }
        }


        //老的硬件，但兼容新逻辑
        switch (_type)
        {
            // For the older types the id counts up from a base userid: type 37 id 2 gives 22 + 2 -
            // 1 = 23, and type 39 id 5 gives 30, both matching the table. Type 36 gives 21 for any
            // id, and other types such as 52, 54 and 41 give 0.
            case 36: return 21;
            case 37: return 22 + _id - 1;
            case 38: return 24 + _id - 1;
            case 35: return 32 + _id - 1;

            case 39: return 26 + _id - 1;
            case 40: return 36 + _id - 1;
            default:
                return 0;
        }
    }

    public static int GetSimulatorIdByRobotId(int _robotid)
    {
        // Simulator ids are robot ids plus 100, and GetRobotIdBySimulatorID subtracts it again;
        // neither method checks the range.
        return _robotid + 100;
    }


    public static int GetRobotIdBySimulatorID(int _userid)
    {
        return _userid - 100;
    }

    //模拟器独立阵营特殊适配
    public static bool BelongToSimulatorTeamRed(int userid)
    {
        // Only 111–119 count as not red; every other value, including 101–110, returns true.
        if (userid >= 111 && userid <= 119)
        {
            return false;
        }
        return true;
    }

    public static int GetRobotIndexByID(int robot_id)
    {
        // Red 1–11 map to indexes 0–10 and blue 101–111 to 11–21 (101 - 90 = 11); anything else
        // returns 0, which is also robot 1's index.
        if (robot_id >= 1 && robot_id < 12)
        {
            return (int)robot_id - 1;
        }

        if (robot_id >= 101 && robot_id < 112)
        {
            return (int)robot_id - 90;
        }

        return 0;
    }

    public static int GetRobotIDByIndex(int index)
    {
        // Inverse of GetRobotIndexByID: 0–10 give 1–11 and 11–21 give 101–111, e.g. 21 + 90 = 111;
        // other indexes give 0.
        if (index >= 0 && index < 11)
        {
            return (int)index + 1;
        }

        if (index >= 11 && index < 22)
        {
            return (int)index + 90;
        }
        return 0;
    }


    public static int GetRobotIDbyClientID(int client_id)
    {
        // Client ids 41–47 map to red robots 1–7 and 51–57 to blue 101–107, e.g. 51 - 40 + 90 =
        // 101.
        if (client_id >= 41 && client_id <= 47)
        {
            return client_id - 40;
        }
        else if (client_id >= 51 && client_id <= 57)
        {
            return client_id - 40 + 90;
        }

        return 0;
    }
    public static int GetClientIDbyRobotID(int robotid)
    {
        // Inverse of GetRobotIDbyClientID: 101 gives 101 + 40 - 90 = 51, while robots 8–11,
        // 108–111 and all others give 0.
        if (1 <= robotid && robotid <= 7)
        {
            return robotid + 40;
        }
        else if (101 <= robotid && robotid <= 107)
        {
            return robotid + 40 - 90;
        }
        return 0;
    }


    public static string GetRobotNameByRobotID(int robot_id)
    {
        if (robot_id >= 1 && robot_id < 12)
        {
            // Returns R1–R11 or B1–B11, e.g. 105 gives "B5"; other ids give null.
            return string.Format("R{0}", robot_id);
        }
        else if (robot_id >= 101 && robot_id < 112)
        {
            return string.Format("B{0}", robot_id - 100);
        }
        return null;
    }

    /// <summary>
    /// base64 字符串转为 gb2312
    /// </summary>
    public static string GetGB2312FromBase64(string str)
    {
        string name;
        // Invalid base64 makes Convert.FromBase64String throw a FormatException.
        byte[] nitems = Convert.FromBase64String(str);
        name = Encoding.GetEncoding("gb2312").GetString(nitems);
        return name;
    }

    /// <summary>
    /// ASCII字符串 转 base64
    /// </summary>
    public static string GetBase64FromStr(string str)
    {
        // Inverse of GetGB2312FromBase64: the text's gb2312 bytes, encoded as base64.
        return Convert.ToBase64String(Encoding.GetEncoding("gb2312").GetBytes(str));
    }
}

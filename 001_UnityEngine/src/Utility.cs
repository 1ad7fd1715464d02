/*
 * Static helpers shared across the app, most of them reading App.Instance. They cover synchronous
 * Addressables instantiation, killing processes by name and Unix-second timestamps. They also
 * provide robot id lookups for type, team, number and display names, buff lookups on a user, and
 * GM command sending gated by login state, ServeruiID and GameType. Robot ids follow the 1–11 red
 * and 101–111 blue layout, and the "All" variants widen this to 1–99 and 101–199 to take in
 * simulator ids. MoudleTypeName holds a fixed table of module-type names, and BtnRightClick sends
 * its stored GM command through JudgeSendGMOrder on a right click.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
public class Utility : MonoBehaviour
{

    //同步生成游戏物体
    public static GameObject LoadAssetSync(string prefabName, Transform parent)
    {
        var handle = Addressables.LoadAssetAsync<GameObject>(prefabName);
        // WaitForCompletion blocks the calling thread until the asset is loaded, which is what
        // makes this method synchronous.
        var result = handle.WaitForCompletion();
        var child = Instantiate(result);
        // SetParent with one argument keeps the world position, so the child's local transform is
        // adjusted rather than reset.
        child.transform.SetParent(parent);
        return child;
    }

    // 杀死进程的方法
    public static void KillProcess(string processName)
    {
        // 获取所有正在运行的进程
        Process[] processes = Process.GetProcesses();

        // ProcessName has no file extension, and the match is exact and case-sensitive; every
        // returned Process is disposed in finally, whether it matched or not.
        foreach (Process process in processes)
        {
            // HasExited or Kill can throw for a process this one may not access; the error is
            // logged and the loop goes on to the next process.
            try
            {
                // 检查进程名称是否匹配
                if (!process.HasExited && process.ProcessName == processName)
                {
                    // 尝试关闭该进程
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                // 如果出现异常（例如权限不足无法关闭进程），则输出错误信息
                Debuger.Warning(DebugLogEnum.COMMON, "杀死进程失败:{0}", processName);
                Debuger.Warning(DebugLogEnum.COMMON, ex.Message);
                Debuger.Warning(DebugLogEnum.COMMON, ex.StackTrace);
            }
            finally
            {
                process.Dispose();
            }
        }
    }

    public static DateTime ConvertIntDateTime(double d)
    {
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // d is seconds since the Unix epoch with no time zone conversion; fractions and negative
        // values are allowed, e.g. 90.5 adds one minute and 30.5 seconds.
        return startTime.AddSeconds(d);
    }
    /**根据robotid（1-111）拿到robottype**/
    /// <summary>
    /// 根据机器人id获取机器人类型
    /// </summary>
    public static int GetRobottypeByRobotID(int robotid)
    {
        // Red and blue robots with the same number share a type, e.g. 4 and 104 both give 1; ids
        // not listed give 0. The values match the types in UserIDConvertor's table.
        int robottype = 0;
        switch (robotid)
        {
            case 1:
            case 101:
                robottype = 2;
                break;
            case 2:
            case 102:
                robottype = 3;
                break;
            case 3:
            case 4:
            case 5:
            case 103:
            case 104:
            case 105:
                robottype = 1;
                break;
            case 6:
            case 106:
                robottype = 5;
                break;
            case 7:
            case 107:
                robottype = 4;
                break;
            case 8:
            case 108:
                robottype = 6;
                break;
            case 9:
            case 109:
                robottype = 7;
                break;
            case 10:
            case 110:
                robottype = 128;
                break;
            case 11:
            case 111:
                robottype = 8;
                break;
        }
        return robottype;
    }

    /// <summary>
    /// 根据机器人id获取阵营，0-红方，1-蓝方
    /// </summary>
    public static int GetTeamByRobotId(int robotid)
    {
        // Any id outside both ranges, including 0 and simulator ids, is reported as red (0).
        if (robotid >= 1 && robotid <= 11)
            return 0;
        else if (robotid >= 101 && robotid <= 111)
            return 1;
        return 0;
    }

    /// <summary>
    /// 根据机器人id获取阵营，0-红方，1-蓝方(包含模拟器机器人ID)
    /// </summary>
    public static int GetTeamByAllRobotId(int robotid)
    {
        // Same as GetTeamByRobotId but with 1–99 and 101–199; 100 and anything above 199 come out
        // red.
        if (robotid >= 1 && robotid <= 99)
            return 0;
        else if (robotid >= 101 && robotid <= 199)
            return 1;
        return 0;
    }

    /// <summary>
    /// 根据机器人id获取机器人名称
    /// </summary>
    public static string GetRobotNameByRobotId(int robotid)
    {
        var num = 0;
        string name = "";
        string R_to_B = "";

        // Only 1–9 and 101–109 get a name; any other id leaves num at 0 and an empty prefix,
        // giving "0 ".
        if (robotid >= 1 && robotid <= 9)
        {
            num = robotid;
            R_to_B = "R";
        }
        if (robotid >= 101 && robotid <= 109)
        {
            num = robotid - 100;
            R_to_B = "B";
        }

        // The user is fetched before the switch and dereferenced without a null check, so the id
        // must belong to a user App already holds.
        int isBalance = App.Instance.FindUser_ByUID((UInt64)robotid).m_data.m_performance.isBalance;
        switch (num)
        {
            case 1:
                name = "英雄";
                break;
            case 2:
                name = "工程";
                break;
            case 3:
            case 4:
            case 5:
                {
                    if (isBalance != 0)
                    {
                        name = "平衡步兵";
                    }
                    else
                    {
                        name = "步兵";
                    }
                    break;
                }
            case 6:
                name = "空中";
                break;
            case 7:
                name = "哨兵";
                break;
            case 8:
                name = "飞镖";
                break;
            case 9:
                name = "雷达";
                break;
        }

        // e.g. 103 gives "B3 步兵", or "B3 平衡步兵" when that user's isBalance is non-zero.
        return R_to_B + num.ToString() + " " + name;
    }

    /// <summary>
    /// 根据机器人id获取机器人客户端名称
    /// </summary>
    public static string GetCLientNameByRobotId(int robotid)
    {
        var num = 0;
        string name = "";
        string R_to_B = "";

        if (robotid >= 1 && robotid <= 9)
        {
            num = robotid;
            R_to_B = "R";
        }
        if (robotid >= 101 && robotid <= 109)
        {
            num = robotid - 100;
            R_to_B = "B";
        }

        switch (num)
        {
            case 1:
                name = "英雄";
                break;
            case 2:
                name = "工程";
                break;
            case 3:
            case 4:
            case 5:
                name = "步兵";
                break;
            case 6:
                name = "空中";
                break;
            case 7:
                name = "哨兵";
                break;
            case 8:
                name = "飞镖";
                break;
            case 9:
                name = "雷达";
                break;
        }

        // Same naming as GetRobotNameByRobotId without the isBalance check, e.g. 7 gives "R7
        // 哨兵选手端".
        return R_to_B + num.ToString() + " " + name + "选手端";
    }

    /// <summary>
    /// 根据机器人id获取机器人名称
    /// </summary>
    public static string GetRobotNameLabelByRobotId(int robotid)
    {
        string name = "";


        // Looks the type up in RobotType.RobotTypeName; ids with no type become type 0 and give an
        // empty string unless that table has key 0.
        if (RobotType.RobotTypeName.ContainsKey((byte)GetRobottypeByRobotID(robotid)))
        {
            name = RobotType.RobotTypeName[(byte)GetRobottypeByRobotID(robotid)];
        }

        return name;
    }

    /// <summary>
    /// 根据机器人id获取机器人编号1-11
    /// </summary>
    public static int GetRobotNumByRobotId(int robotid)
    {
        // Strips the team offset, so 5 and 105 both give 5; other ids give 0.
        if (robotid >= 1 && robotid <= 11)
            return robotid;
        else if (robotid >= 101 && robotid <= 111)
            return robotid - 100;
        return 0;
    }

    /// <summary>
    /// 根据机器人id获取机器人编号(包含模拟器机器人ID)
    /// </summary>
    public static int GetAllRobotNumByRobotId(int robotid)
    {
        if (robotid >= 1 && robotid <= 99)
            return robotid;
        else if (robotid >= 101 && robotid <= 199)
            return robotid - 100;
        return 0;
    }
    /// <summary>
    /// 根据机器人id获取机器人简称，如R1、B1
    /// </summary>
    public static string GetRobotSimpleNameByRobotId(int robotid)
    {
        // Returns "None" for ids outside 1–11 and 101–111.
        if (robotid >= 1 && robotid <= 11)
            return "R" + robotid;
        else if (robotid >= 101 && robotid <= 111)
            return "B" + (robotid - 100);
        return "None";
    }

    /// <summary>
    /// 检查无敌Buff
    /// </summary>
    public static bool CheckInvincibleBuffExist(int robotId)
    {
        //useId找不到会报错
        if (robotId < 0 || robotId > 200) return false;

        // Ids 0–200 pass the guard, and the lookup result is null-checked before its buffs are
        // read.
        User user = App.Instance.FindUser_ByUID((ulong)robotId);
        if (user == null)
        {
            return false;
        }

        // Scans the user's buffs for the first one whose m_data.m_tid matches; CheckRebornffExist
        // and GetBuffByRobotID follow the same pattern with another id.
        foreach (var item in user.m_buffs)
        {
            if (item.Value.m_data.m_tid == 10009)
            {
                return true;
            }

        }

        return false;
    }

    /// <summary>
    /// 检查复活Buff
    /// </summary>
    public static bool CheckRebornffExist(int robotId)
    {
        //useId找不到会报错
        if (robotId < 0 || robotId > 200) return false;

        User user = App.Instance.FindUser_ByUID((ulong)robotId);
        if (user == null)
        {
            return false;
        }

        foreach (var item in user.m_buffs)
        {
            if (item.Value.m_data.m_tid == 10006)
            {
                return true;
            }

        }

        return false;
    }
    /// <summary>
    /// 根据机器人id和bufftid，获取buffdata
    /// </summary>
    public static BuffData GetBuffByRobotID(int robotId, int buffId)
    {
        //useId找不到会报错
        if (robotId < 0 || robotId > 200) return null;

        User user = App.Instance.FindUser_ByUID((ulong)robotId);

        if (user == null)
        {
            return null;
        }

        foreach (var item in user.m_buffs)
        {
            if (item.Value.m_data.m_tid == buffId)
            {
                // Returns the data of the first matching buff; the result is null when the id is
                // out of range, the user is missing or no buff matches.
                return item.Value.m_data;
            }
        }

        return null;
    }

    /// <summary>
    /// base64 字符串转为 gb2312
    /// </summary>
    public static string GetGB2312FromBase64(string str)
    {
        string name;
        byte[] nitems = Convert.FromBase64String(str);
        // Same conversion as UserIDConvertor.GetGB2312FromBase64.
        name = Encoding.GetEncoding("gb2312").GetString(nitems);
        return name;
    }

    /// <summary>
    /// 根据gm指令生成字符串
    /// </summary>
    public static void JudgeSendGMOrder(string order, params object[] args)
    {
        //判断时候登陆
        if (App.Instance.app_login_time <= 0)
        {
            // The checks run in order. Not being logged in refuses the command. ServeruiID 71
            // sends in any game type, 73 sends only in the two MELMETOR types, and 156–161 send
            // only in the two CHECKIN types. Any other case logs a refusal.
            string formattedOrder = string.Format(order, args);
            Debuger.Log(DebugLogEnum.JUDGE, string.Format("发送GM命令失败,裁判端未登录：{0}", formattedOrder));
            return;
        }

        //单模式判断手控端
        if (App.Instance.ServeruiID == 71)
        {
            string formattedOrder = string.Format(order, args);
            Debuger.Log(DebugLogEnum.JUDGE, string.Format("发送GM命令：{0}", formattedOrder));
            // The raw order and args are passed on because SendGMOrder formats them itself;
            // formatting runs even with no args, so an unmatched brace in order throws a
            // FormatException.
            SendGMOrder(order, args);
            return;
        }

        //500模式判断主裁判端
        if (App.Instance.GameType == GameTypeEnum.MELMETOR3V3 || App.Instance.GameType == GameTypeEnum.MELMETOR1V1)
        {
            if (App.Instance.ServeruiID == 73)
            {
                string formattedOrder = string.Format(order, args);
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("发送GM命令：{0}", formattedOrder));
                SendGMOrder(order, args);
                return;
            }
        }
        //224校内赛判断裁判端
        if (App.Instance.ServeruiID >= 156 && App.Instance.ServeruiID <= 161)
        {
            if (App.Instance.GameType == GameTypeEnum.RMUCCHECKIN || App.Instance.GameType == GameTypeEnum.RMULCHECKIN)
            {
                string formattedOrder = string.Format(order, args);
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("发送GM命令：{0}", formattedOrder));
                SendGMOrder(order, args);
                return;
            }
        }


        Debuger.Log(DebugLogEnum.JUDGE, "非主裁判端禁止发送GM命令");
    }

    public static bool CanStopGame()
    {
        //比赛类型判断
        if (App.Instance.GameType == GameTypeEnum.MELMETOR3V3 || App.Instance.GameType == GameTypeEnum.MELMETOR1V1)
        {
            //仅主裁判端可中止
            if (App.Instance.ServeruiID == 73)
            {
                // Only the two MELMETOR types limit stopping to ServeruiID 73; every other game
                // type allows it.
                return true;
            }
            return false;
        }
        return true;
    }
    /// <summary>
    /// 根据输入的发送GM
    /// </summary>
    public static void SendGMOrder(string order, params object[] args)
    {
        order = string.Format(order, args);
        S1BattleProto2022ClientGMCommand t_gm = new S1BattleProto2022ClientGMCommand();
        t_gm.cmd = order;
        // len is the UTF-16 character count cast to byte, so only its low 8 bits are sent, e.g.
        // 300 characters report 44.
        t_gm.len = (byte)order.Length;
        App.Instance.Send(10064, t_gm);
    }

    /// <summary>
    /// 裁剪字符串'\0'之后的
    /// </summary>
    public static string TrimString(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            str = "";
        }
        // Null or empty input gives "", never null; "ab\0cd" is cut to "ab".
        int targetIndex = str.IndexOf('\0');
        if (targetIndex != -1)
        {
            str = str.Substring(0, targetIndex);
        }
        return str;
    }

    /// <summary>
    /// 根据rid获取机器人名称
    /// </summary>
    public static string GetRobotName(int _id)
    {
        // Ids below 100 are red and the rest are blue minus 100, so 100 gives "B0", 150 gives
        // "B50" and a negative id gives e.g. "R-1".
        if (_id == 0) { return "R0"; }
        if (_id < 100)
        {
            return "R" + _id.ToString();
        }
        else
        {
            return "B" + (_id - 100).ToString();
        }
    }

    /// <summary>
    /// 为1的位数是否多于target_number
    /// </summary>
    public static bool HasMoreThan(byte number, int target_number)
    {
        int i = 0;
        // Counts set bits from the low end and returns as soon as the count passes target_number;
        // e.g. 0b1011 with target 2 reaches 3 on the fourth bit and returns true.
        for (; number > 0; number >>= 1)
        {
            if ((number & 0x01) == 1)
            {
                i++;
            }
            if (i > target_number)
            {
                return true;
            }
        }
        return i > target_number;
    }

    /// <summary>
    /// 是否显示异常记录
    /// </summary>
    public static bool IsDisPlayExceptionRecord()
    {
        // True only for ServeruiID 73, 75, 76 and 162–167.
        if (App.Instance.ServeruiID == 73
        || App.Instance.ServeruiID == 75
        || App.Instance.ServeruiID == 76
        || (App.Instance.ServeruiID >= 162 && App.Instance.ServeruiID <= 167))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 将"[键:值]|[键:值]"格式的字符串解析为字典
    /// </summary>
    public static Dictionary<int, int> ParseInputToDictionary2(string input)
    {
        Dictionary<int, int> dataDictionary = new Dictionary<int, int>();

        // 拆分数据
        string[] dataPairs = input.Split('|');

        foreach (string pair in dataPairs)
        {
            // Trim removes brackets only at each end, and a pair then needs exactly one colon;
            // e.g. "[1:2]|[3:4]" gives {1:2, 3:4}. Pieces without one colon are skipped,
            // non-numeric parts make int.Parse throw, and a repeated key keeps the last value.
            string[] kvp = pair.Trim('[', ']').Split(':');
            if (kvp.Length == 2)
            {
                int key = int.Parse(kvp[0]);
                int value = int.Parse(kvp[1]);

                dataDictionary[key] = value;
            }
        }

        return dataDictionary;
    }
    public static Dictionary<int, List<int>> ParseInputToDictionary(string input)
    {
        Dictionary<int, List<int>> dataDictionary = new Dictionary<int, List<int>>();

        // 拆分数据
        string[] dataPairs = input.Split('|');

        foreach (string pair in dataPairs)
        {
            // Values are '_'-separated lists, e.g. "[1:2_3]|[4:]" gives {1:[2,3]}; an empty value
            // skips its key, and an empty piece such as in "2__3" makes int.Parse throw.
            string[] kvp = pair.Trim('[', ']').Split(':');
            if (kvp.Length == 2)
            {
                int key = int.Parse(kvp[0]);
                string valueString = kvp[1];
                if (kvp[1] != "")
                {
                    List<int> valueList = valueString.Split('_').Select(int.Parse).ToList();
                    dataDictionary[key] = valueList;
                }
            }
        }
        return dataDictionary;
    }

    public static uint ConvertVersionStringToUInt32(string version)
    {
        // 解析版本号的四段数字
        string[] parts = version.Split('.');
        if (parts.Length != 4)
            return 0; // 格式错误返回0

        uint[] segments = new uint[4];
        for (int i = 0; i < 4; i++)
        {
            if (!uint.TryParse(parts[i], out segments[i]) || segments[i] > 0xFF)
                return 0; // 每段数字无效或超过255
        }

        // 合并为32位数值（高位到低位）
        return (segments[0] << 24) | (segments[1] << 16) | (segments[2] << 8) | segments[3];
    }

    public static byte GetUInt16BitValue(ushort value, byte bitIndex)
    {
        if (bitIndex > 15)
            throw new ArgumentOutOfRangeException(nameof(bitIndex), "bitIndex 必须在 0~15 之间");

        // Shifts the wanted bit down to position 0, e.g. value 0x0004 with bitIndex 2 gives 1;
        // GetUInt32BitValue does the same for 0–31.
        return (byte)((value >> bitIndex) & 0x01);
    }

    public static byte GetUInt32BitValue(uint value, byte bitIndex)
    {
        if (bitIndex > 31)
            throw new ArgumentOutOfRangeException(nameof(bitIndex), "bitIndex 必须在 0~31 之间");

        return (byte)((value >> bitIndex) & 0x01);
    }
    public static void SetActive(GameObject obj, bool flag)
    {

        // SetActive is only called when activeSelf differs from flag; activeSelf is the object's
        // own flag, not whether a parent hides it.
        if (flag == true)
        {
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
        }
        else
        {
            if (obj.activeSelf)
            {
                obj.SetActive(false);
            }

        }
    }
}

public class MoudleTypeName
{
    /// <summary>
    /// Filled once by the static constructor before first use; the keys are not contiguous: 1–17,
    /// 32–34, 128, 147 and 255.
    /// </summary>
    public static Dictionary<int, string> MoudleTypeNameData;
    public MoudleTypeName()
    {
    }

    static MoudleTypeName()
    {
        Dictionary<int, string> names = new Dictionary<int, string>();
        names.Add(1, "主控模块");
        names.Add(2, "装甲模块");
        names.Add(3, "测速模块");
        names.Add(4, "场地交互模块");
        names.Add(5, "灯条模块");
        names.Add(6, "图传发送端模块");
        names.Add(7, "图传模块");
        names.Add(8, "WIFI模块");
        names.Add(9, "电机模块");
        names.Add(10, "机器人控制模块");
        names.Add(11, "血条模块");
        names.Add(12, "TRAP模块");
        names.Add(13, "飞猫模块");
        names.Add(14, "定位模块");
        names.Add(15, "电源管理模块");
        names.Add(16, "超级电容管理模块");
        names.Add(17, "激光检测模块");
        names.Add(147, "基地模块");
        names.Add(32, "A模块");
        names.Add(33, "B模块");
        names.Add(34, "C模块");
        names.Add(128, "PC模块");
        names.Add(255, "所有模块");
        MoudleTypeNameData = names;
    }
}

public class BtnRightClick : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    [HideInInspector]
    public UnityEngine.Events.UnityEvent rightClick;
    private string cmd;
    public void Init(string _cmd)
    {
        // Init makes a fresh event, so calling it again drops listeners added earlier and keeps
        // exactly one ButtonRightClick.
        rightClick = new UnityEngine.Events.UnityEvent();
        rightClick.AddListener(ButtonRightClick);
        cmd = _cmd;
    }

    // 这个方法会在鼠标点击按钮时被调用
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Only the right mouse button fires the event; other buttons are ignored here.
        if (eventData.button == UnityEngine.EventSystems.PointerEventData.InputButton.Right)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "右键按钮点击");
            rightClick.Invoke();
        }
    }
    private void ButtonRightClick()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }

        // The Button on this same object must be interactable, so a disabled button also blocks
        // the right-click command.
        if (!transform.GetComponent<Button>().interactable) return;

        Utility.JudgeSendGMOrder(cmd);

        // The parent is hidden even when JudgeSendGMOrder refuses the command for this ServeruiID.
        transform.parent.gameObject.SetActive(false);
    }
}

/*
 * Holds one supply station's reported state as plain public fields. ErrorCodeArrListLen and
 * RfidRobotIdListLen start at 20 on their own, while the lists beside them start empty; nothing
 * here ties those counts to List.Count.
 */
using System.Collections.Generic;
using UnityEngine;

public class SupplyStatus
{
    public int SupplyId;        // 供弹站编号
    public int Connect;         // 连接状态
    public int State;           // 充弹机构状态
    public int UsableBullets;   // 当前可使用的弹丸数量
    public int UsedBullets;     // 已补给弹丸总量
    public int ReadyBox;        // 待补给储仓数量
    public int FreedBox;        // 已补给储仓数量
    public float Timespan;      // 距离下一个补给弹的剩余时间
    public int NextaddBullets;  // 已补给弹丸数量
    public int MakerRobotid;    // 制造储仓机器人id
    public int MakeBullets;     // 制造弹丸数量
    public int ErrorCodeArrListLen = 20;       // A站ERRORCODE列表初始值为20个
    public List<int> ErrorCodeArrList = new List<int>();
    public int RfidRobotIdListLen = 20;        // A站RFIDROBOTID列表初始值为20个
    public List<int> RfidRobotIdList = new List<int>();
}

using System.Runtime.InteropServices;

/** 
 * @brief 兑换机构控制请求 
*/
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProCtrCMD
{
    public byte command;        /**< 兑换机构控制命令, 1: 上升, 2: 下降 */
    public byte reserved1;      /**< 保留间隔字段 */
    public byte reserved2;      /**< 保留字段 */
    public uint seq;            /**< 命令频率 */
}

/** 
 * @brief 兑换机构控制应答 
*/ 
[StructLayout(LayoutKind.Sequential, Pack = 1)] 
public struct ExchangeProCtrCMDAck
{ 
    public byte error_code;     /**< 错误码, 参考附录中错误码列表 */ 
    public uint seq;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte last_recved_cmd;
    public byte running_cmd;
}

/*
 * Single-byte packed record whose only field is a state code.
 */
using System.Runtime.InteropServices;

/** 
 * @brief 激光雷达状态推送消息 
 */
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProLidarInfo
{
    public byte state;  /**< 激光雷达状态，参考附录中激光雷达状态列表 */
}

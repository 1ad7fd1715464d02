using System;
using System.Runtime.InteropServices;
using UnityEngine;
/** 
 * @brief 兑换机构绝对值位置请求 
 */ 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProPosition
{ 
    public int x;               /**< 初始点相对于右上角 x 坐标值(mm) */
    public int y;               /**< 初始点相对于右上角 y 坐标值(mm) */
    public int z;               /**< 初始点相对于右上角 z 坐标值(mm) */
    public int pitch;           /**< pitch 夹角(度) */
    public int roll;            /**< roll 夹角(度) */
    public int yaw;             /**< yaw 夹角(度) */
    public UInt32 seq;          /**< 命令频率 */
}

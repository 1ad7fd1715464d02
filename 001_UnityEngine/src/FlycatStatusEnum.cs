/*
 * Groups the flycat work-state codes 0 to 9 as byte constants; the same values are sent as -flycat
 * command codes and compared with work_state.
 */
using UnityEngine;

public class FlycatStatusEnum
{
    public const byte FlyCatidle = 0;                     // 空闲
    public const byte FlyCatReseting = 1;                     // 复位中
    public const byte FlyCatRecycling = 2;                     // 回收中
    public const byte FlyCatStop = 3;                 // 急停中
    public const byte FlyCatGoLanding = 4;            // 去停机坪中
    public const byte FlyCatUping = 5;             // 上升中
    public const byte FlyCatDowning = 6;             // 下降中
    public const byte FlyCatDocking = 7;           // 对接中
    public const byte FlyCatUnDocking = 8;           // 解除对接中
    public const byte FlyCatGoSiding = 9;             //去边中
}

/// <summary>
/// Per-robot warning flags for connection, entry, survival, Wi-Fi, modules, battery and ID
/// conflict; the empty constructor leaves every flag false and deathSubState 0.
/// </summary>
public class RobotStatus
{
	public bool connState;                    //;连接状态
	public bool joinState;                    //;入场状态
	public bool survivalState;                //;死亡状态
	public int deathSubState;                 //;通知客户端的详细死亡原因 详见S1BattleProto2021.cs 通知复活原因 防止无法区分是读秒后死亡还是优先死亡
	public bool wifiWeak;                     //;wifi弱连接状态
	public bool moduleOnline;                 //;模块在线状态
	public bool batteryLow;                   //;电池低电量
	public bool idConflict;                   //;ID冲突
	public bool isCanReliveByClient;          //;客户端可以主动复活

	public RobotStatus()
	{
	}
}

/// <summary>
/// Robot behaviour settings: chassis and shooter performance types, balance, control type and
/// fire-control automation flags.
/// </summary>
public class Performance
{
	// 从flutter获取
	public byte robotid;
	public string ChassisPerformanceType;
	public string ShooterPerformanceType;
	public byte isBalance;
	public byte ctrlType;				//底盘
	public byte isTempAutomaticCtrl;	//火控临时自动化控制
	public byte canChangeManualCtrl;	//火控可以手动切换临时自动化控制
}

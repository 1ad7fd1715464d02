/// <summary>
/// One raw status byte per robot module: power, two RFID and two blood garages, three shooter speed
/// detectors, UWB, ten armor modules, capacitor, main controller and laser.
/// </summary>
public class RobotOrginModuleStatus
{
	public byte power;				// 模块电源状态
	public byte rfid0;				// RFID车库1状态
	public byte rfid1;				// RFID车库2状态
	public byte camera;				// 图像模块状态
	public byte blood0;				// 血量车库1状态
	public byte blood1;				// 血量车库2状态
	public byte shooterDetect0;		// 小弹丸测速模块1
	public byte shooterDetect1;		// 小弹丸测速模块2
	public byte shooterDetect2;		// 大弹丸测速模块状态
	public byte uwb;				// UWB测距模块状态
	public byte armor0;				// 装甲模块1状态
	public byte armor1;				// 装甲模块2状态
	public byte armor2;				// 装甲模块3状态
	public byte armor3;				// 装甲模块4状态
	public byte armor4;				// 装甲模块5状态
	public byte armor5;				// 装甲模块6状态
	public byte armor6;				// 装甲模块7状态
	public byte armor7;				// 装甲模块8状态
	public byte armor8;				// 装甲模块9状态
	public byte armor9;				// 装甲模块10
	public byte cap;				// 超电模块状态
	public byte mainController;		// 主控模块状态
	public byte laserDet;			// 激光雷达状态
}

/// <summary>
/// Summarized module view: count bytes such as strikeNum, uwbNum or capNum sit beside a boolean
/// presence flag for each unit, with extra status bytes for the shooter detectors, UWB and laser;
/// strike0 to strike9 give ten armor slots, the same number as armor0 to armor9 above.
/// </summary>
public class RobotModule
{
	public bool wifiModule;
	public byte rfidNum;
	public bool rfid0;
	public bool rfid1;
	public byte bloodNum;
	public bool blood0;
	public bool blood1;
	public bool blood2;
	public byte ishasExShooter;
	public byte smallShooterDetectNum;
	public bool smallshooterDetect0;
	public byte smallshooterDetect0Status;
	public bool smallshooterDetect1;
	public byte bigShooterDetectNum;
	public bool bigshooterDetect;
	public byte bigshooterDetectStatus;
	public bool hasshooterDetect0;
	public bool hasshooterDetect1;
	public bool hasshooterDetect2;
	public byte uwbNum;
	public bool uwb;
	public byte uwbStatus;
	public byte strikeNum;
	public bool strike0;
	public bool strike1;
	public bool strike2;
	public bool strike3;
	public bool strike4;
	public bool strike5;
	public bool strike6;
	public bool strike7;
	public bool strike8;
	public bool strike9;
	public byte capNum;
	public bool cap;
	public byte laserDetNum;
	public bool laserDet;
	public byte laserDetStatus;
	public byte cameraNum;
	public bool camera;
	public bool power;
}

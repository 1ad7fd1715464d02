/*
 * Defines the message bodies for field devices: energy mechanism lights, arm rotation and state,
 * base shell, heartbeat, exchange station arm commands and positions, a presence sensor, FlyCat
 * status and IO controller settings. Each class derives from S1ProtoBase and keeps three overrides
 * in step. Pack writes the fields to a ByteBuffer in a fixed order, UnPack reads them back in that
 * same order into the same instance and returns it, and GetSize reports the byte count Pack
 * produces. A field added, removed or reordered must change in all three at once, or every later
 * field is read at the wrong offset. Most bodies have a constant size; the state report and the IO
 * output value message put an int count before a run of values.
 */
using System.Collections.Generic ;
using System.ComponentModel;




//能量机关设置灯光
public class S1BattleProto2022Energy2019SetArmLight : S1ProtoBase
{
	/// <summary>
	/// One entry per index 0 to 4. Pack and UnPack walk exactly five slots, so each array must hold
	/// at least five elements or the loop throws; any elements past the fifth are ignored.
	/// </summary>
	public uint[] armor_color = new uint[5];
	public uint[] arm_color = new uint[5];
	public byte[] effect = new byte[5];
	public ushort[] ext_var = new ushort[5];


	//传输行
	public byte row;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public ushort[] ext_var2 = new ushort[5];
	/// <summary>
	/// Writes the five slots interleaved, not array by array: for each index it writes armor_color,
	/// arm_color, effect and ext_var together (4 + 4 + 1 + 2 = 11 bytes). Then comes row, then the
	/// five ext_var2 values, which is the order UnPack reads.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		for (int i = 0; i < 5; i++)
		{
			buffer.WriteUInt(armor_color[i]);
			buffer.WriteUInt(arm_color[i]);
			buffer.WriteByte(effect[i]);
			buffer.WriteUShort(ext_var[i]);
		}
		buffer.WriteByte(row);
		// ext_var2 follows row, so bytes 0 to 55 hold the interleaved slots plus row, and the last
		// 10 bytes hold only these five ushorts.
		for (int i = 0; i < 5; i++)
		{
			buffer.WriteUShort(ext_var2[i]);
		}
	}
	
	/// <summary>
	/// Overwrites the existing arrays in place rather than allocating new ones, so they must
	/// already be five long.
	/// </summary>
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		for (int i = 0; i < 5; i++)
		{
			armor_color[i] = buffer.ReadUInt();
			arm_color[i] = buffer.ReadUInt();
			effect[i] = buffer.ReadByte();
			ext_var[i] = buffer.ReadUShort();
		}
		row = buffer.ReadByte();
		for (int i = 0; i < 5; i++)
		{
			ext_var2[i] = buffer.ReadUShort();
		}
		return this;
	}
	
	public override int GetSize()
	{
		 // 5 slots × 11 bytes = 55, plus 1 for row gives 56. The five 2-byte ext_var2 values add
		 // 10, for 66 in all.
		 return 56 + 10;
	}
}



//能量机关状态报告
public class S1BattleProto2022Energy2019StateReport : S1ProtoBase
{
	public byte state; //机器人状态

	public byte[] armors = new byte[5]; //靶子状态
	public byte reserve; //预留
	public ushort rotate_deg;

	/// <summary>
	/// Packed as a 4-byte float, and this closes the 13-byte fixed part (1 state + 5 armors + 1
	/// reserve + 2 rotate_deg + 4).
	/// </summary>
	public float rotate_speed;
    
	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public List<int> armors_state = new List<int>();
	public List<int> armors_current = new List<int>();
	public int motor_state;
	public int heartbeat_loss_rate;
	public int motor_current;
	public int motor_temperature;
	public int r_logo_current;
	public int r_logo_status;
	/// <summary>
	/// Writes the fixed 13 bytes, then each list as an int count followed by one int per element,
	/// then six trailing ints.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(state);

		// Only indexes 0 to 4 are written, so armors must hold at least five bytes.
		for (var i = 0; i < 5; i++)
		{
			buffer.WriteByte(armors[i]);
		}

		buffer.WriteByte(reserve);
		buffer.WriteUShort(rotate_deg);
		buffer.WriteFloat(rotate_speed);
		// The count prefix tells UnPack how many ints follow. An empty list still writes a 4-byte
		// zero count.
		buffer.WriteInt(armors_state.Count);
		foreach (var v in armors_state)
			buffer.WriteInt(v);
		buffer.WriteInt(armors_current.Count);
		foreach (var v in armors_current)
			buffer.WriteInt(v);
		// The six trailing ints come after both lists, so their offset depends on the two counts;
		// a reader has to walk both lists before it reaches motor_state.
		buffer.WriteInt(motor_state);
		buffer.WriteInt(heartbeat_loss_rate);
		buffer.WriteInt(motor_current);
		buffer.WriteInt(motor_temperature);
		buffer.WriteInt(r_logo_current);
		buffer.WriteInt(r_logo_status);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		state = buffer.ReadByte();
		for (var i = 0; i < 5; i++)
		{
			armors[i] = buffer.ReadByte();
		}
		reserve = buffer.ReadByte();
		rotate_deg = buffer.ReadUShort();
		rotate_speed = buffer.ReadFloat();
		
		// Clearing first stops a reused instance from appending to values left by an earlier
		// UnPack.
		armors_state.Clear();
		// n is read once, when the loop starts. A zero or negative count adds nothing and moves on
		// to the next field.
		for (int i = 0, n = buffer.ReadInt(); i < n; i++)
			armors_state.Add(buffer.ReadInt());
		armors_current.Clear();
		for (int i = 0, n = buffer.ReadInt(); i < n; i++)
			armors_current.Add(buffer.ReadInt());
		motor_state = buffer.ReadInt();
		heartbeat_loss_rate = buffer.ReadInt();
		motor_current = buffer.ReadInt();
		motor_temperature = buffer.ReadInt();
		r_logo_current = buffer.ReadInt();
		r_logo_status = buffer.ReadInt();
		return this;
	}

	public override int GetSize()
	{
		// Must be called after the lists are filled. For example, 2 armors_state entries and 5
		// armors_current entries give 13 + 4 + 8 + 4 + 20 + 24 = 73 bytes, where 24 is the six
		// trailing ints.
		return 13 + 4 + armors_state.Count * 4 + 4 + armors_current.Count * 4 + 24;
	}
}




//能量机关2020-设置臂段转动
public class S1BattleProto2022Energy2020SetArmRotate : S1ProtoBase
{
	public byte ctrl_mode;
	public byte direct;
	/// <summary>
	/// Two bytes with nothing around them: ctrl_mode, then direct.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		
		buffer.WriteByte(ctrl_mode);
		buffer.WriteByte(direct);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		ctrl_mode = buffer.ReadByte();
		direct = buffer.ReadByte();
		return this;
	}
	
	public override int GetSize()
	{
		return 2;
	}
}



//能量机关重置 energy_reset
[Description("能量机关重置 energy_reset")]
public class S1BattleProto2022EnergyReset : S1ProtoBase {
	
	public byte res; //0 正常指令   1 发送全部扇叶正常确认指令

	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(res);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		res = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 1;
	}
}




//设置能量机关设置ID energy_set_id
[Description("设置能量机关设置ID energy_set_id")]
public class S1BattleProto2022EnergySetID : S1ProtoBase {
	
	public byte res; //0灰1火2红3橙4黄5绿6青7蓝8紫9粉10黑 

	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(res);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		res = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 1;
	}
}





//设置能量机关R的logo-rgb enery_set_logo_r_light
[Description("设置能量机关R的logo-rgb enery_set_logo_r_light")]
public class S1BattleProto2022EnerySetLogoLight : S1ProtoBase {
	
	public uint iconR_color; //logo颜色
	public byte row; // 	传输行

	/// <summary>
	/// The colour goes first as a 4-byte uint, then row as one byte, for the 5 bytes GetSize
	/// reports.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteUInt(iconR_color);
		buffer.WriteByte(row);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		iconR_color = buffer.ReadUInt();
		row = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 5;
	}
}




//基地外壳控制协议，baseShellControl
[Description("基地外壳控制协议，baseShellControl")]
public class S1BattleProto2022EnvBaseShellControl : S1ProtoBase {
	
	[Description("0:自检重置   1.展开  2.闭合")]
	public byte base_shell_control;

	[Description("颜色")]
	public ushort rgb;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public byte ModuleType;
	public byte ModuleID;
	/// <summary>
	/// Writes base_shell_control, then the 2-byte rgb, then ModuleType and ModuleID, five bytes in
	/// all.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(base_shell_control);
		buffer.WriteUShort(rgb);
		buffer.WriteByte(ModuleType);
		buffer.WriteByte(ModuleID);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		base_shell_control = buffer.ReadByte();
		rgb = buffer.ReadUShort();
		ModuleType = buffer.ReadByte();
		ModuleID = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		// 3 covers base_shell_control plus rgb; 2 covers ModuleType and ModuleID.
		return 3 + 2;
	}
}




//场地设备描述信息请求包-EnvDevicesDescripeAck
[Description("场地设备描述信息请求包-EnvDevicesDescripeAck")]
public class S1BattleProto2022EnvDevicesDescripeAck : S1ProtoBase {
	
	/// <summary>
	/// This nested message is the whole body. Pack, UnPack and GetSize all forward to it, so the
	/// size is whatever the nested object reports.
	/// </summary>
	public S1BattleProto2022RobotDynamicUIStr name = new S1BattleProto2022RobotDynamicUIStr();

	public override void Pack(ByteBuffer buffer) {
        name.Pack(buffer);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		// The nested object reads from the same buffer with the same header and is filled in
		// place. This wrapper, not the nested call's return value, is what goes back to the
		// caller.
		name.UnPack(header, buffer);
		return this;
	}
	public override int GetSize() {
		return name.GetSize();
	}
}




//场地设备描述信息请求包-EnvDevicesDescripeReq
[Description("场地设备描述信息请求包-EnvDevicesDescripeReq")]
public class S1BattleProto2022EnvDevicesDescripeReq : S1ProtoBase {
	
	public byte res;

	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(res);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		res = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 1;
	}
}



//场地心跳请求 env.heartLv.req
public class S1BattleProto2022Env_Heart_Beat_Req : S1ProtoBase {
	
	public byte status;//枚举          0:标志着机械臂开始运行    1:标志着前哨站运行       2:标志着基地初始化完成
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(status);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		status = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 1;
	}
}


//场地心跳执行 env.heartLv.ack
public class S1BattleProto2022Env_Heart_Beat_Ack : S1ProtoBase {
	//时间为秒，心跳协议执行成功后客户端60秒内发送下一个心跳协议，否则自动断联
	public uint time; 



	public override void Pack(ByteBuffer buffer) {
		// The single 4-byte uint is the whole body.
		buffer.WriteUInt(time);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
		time = buffer.ReadUInt();
		
		return this;
	}

	public override int GetSize() {
		 return 4;
	}
}


//兑换站清矿结果-完成清矿动作后发送 v1重传
[Description("兑换站清矿结果-完成清矿动作后发送 v1重传")]
public class S1BattleProto2022ExchangeProClearOreRes : S1ProtoBase {

	[Description("1完成")]
    public byte Res;

	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(Res);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		Res = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 1;
	}
}



//机械臂运动控制-ExchangeProCtrCMD
[Description("机械臂运动控制-ExchangeProCtrCMD")]
public class S1BattleProto2022ExchangeProCtrCMD : S1ProtoBase {

    //1 使能电机  2 失能电机  3 卡爪复位  4卡爪抱死  5卡爪放松 6环形导轨上电 7回复出厂设置（预留）
    public byte Command;

	/// <summary>
	/// Both reserved bytes still take their slots on the wire. They must be written so that Seq
	/// sits at offset 3, ModuleType at 7 and ModuleID at 8.
	/// </summary>
	public byte Reserved1;
	public byte Reserved2;
 	/// <summary>
 	/// S1BattleProto2022ExchangeProCtrCMDAck carries a Seq of the same uint width, so a reply and
 	/// its command hold comparable sequence values.
 	/// </summary>
 	public uint Seq;
	public byte ModuleType;
	public byte ModuleID;

	public override void Pack(ByteBuffer buffer) {
		buffer.WriteByte(Command);
		buffer.WriteByte(Reserved1);
		buffer.WriteByte(Reserved2);
		buffer.WriteUInt(Seq);
		buffer.WriteByte(ModuleType);
		buffer.WriteByte(ModuleID);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		Command = buffer.ReadByte();
		Reserved1 = buffer.ReadByte();
		Reserved2 = buffer.ReadByte();
		Seq = buffer.ReadUInt();
		ModuleType = buffer.ReadByte();
		ModuleID = buffer.ReadByte();
		return this;
	}
	
	public override int GetSize() {
		// 1 Command + 2 reserved bytes + 4 Seq + 1 ModuleType + 1 ModuleID = 9.
		return 9;
	}
}


//机械臂运动控制Ack-ExchangeProCtrCMDAck
[Description("机械臂运动控制Ack-ExchangeProCtrCMDAck")]
public class S1BattleProto2022ExchangeProCtrCMDAck : S1ProtoBase {

    public byte ErrorCode;

	public uint Seq;

	public byte ModuleType;

	public byte ModuleID;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public int LastRecvedCmd;
	public int RunningCmd;
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(ErrorCode);
		buffer.WriteUInt(Seq);
		buffer.WriteByte(ModuleType);
		buffer.WriteByte(ModuleID);
		// These two ints follow ModuleID, at offsets 7 and 11, so the first seven bytes keep the
		// same layout as ErrorCode, Seq and the two module bytes alone.
		buffer.WriteInt(LastRecvedCmd);
		buffer.WriteInt(RunningCmd);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		ErrorCode = buffer.ReadByte();
		Seq = buffer.ReadUInt();
		ModuleType = buffer.ReadByte();
		ModuleID = buffer.ReadByte();
		LastRecvedCmd = buffer.ReadInt();
		RunningCmd = buffer.ReadInt();
		return this;
	}
	
	public override int GetSize() {
		// ErrorCode 1 + Seq 4 + ModuleType 1 + ModuleID 1 = 7, plus the two 4-byte ints = 15.
		return 7 + 8;
	}
}



//机械臂运动控制-ExchangeProRealPosition
[Description("机械臂运动控制-ExchangeProRealPosition")]
public class S1BattleProto2022ExchangeProLidarInfo : S1ProtoBase {

    //0无物体；1有物体
	[Description("0无物体；1有物体")]
    public byte State;

	public byte ModuleType;

	public byte ModuleID;

	/// <summary>
	/// Three single bytes: State, then ModuleType, then ModuleID.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
		buffer.WriteByte(State);
		buffer.WriteByte(ModuleType);
		buffer.WriteByte(ModuleID);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		State = buffer.ReadByte();
		ModuleType = buffer.ReadByte();
		ModuleID = buffer.ReadByte();
		return this;
	}
	
	public override int GetSize() {
		return 3;
	}
}



//机械臂目标点位下发控制-ExchangeProPosition
[Description("机械臂目标点位下发控制-ExchangeProPosition")]
public class S1BattleProto2022ExchangeProPosition : S1ProtoBase {

	public int X;

	public int Y;

	public int Z;

	public int Pitch;

	public int Roll;

	public int Yaw;

 	public uint Seq;

	public byte ModuleType;

	public byte ModuleID;

	/// <summary>
	/// Six int pose values, then Seq, ModuleType and ModuleID. ExchangeProRealPosition uses the
	/// same layout, so both bodies share their offsets.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
		buffer.WriteInt(X);
		buffer.WriteInt(Y);
		buffer.WriteInt(Z);
		buffer.WriteInt(Pitch);
		buffer.WriteInt(Roll);
		buffer.WriteInt(Yaw);
		buffer.WriteUInt(Seq);
		buffer.WriteByte(ModuleType);
		buffer.WriteByte(ModuleID);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		X = buffer.ReadInt();
		Y = buffer.ReadInt();
		Z = buffer.ReadInt();
		Pitch = buffer.ReadInt();
		Roll = buffer.ReadInt();
		Yaw = buffer.ReadInt();
		Seq = buffer.ReadUInt();
		ModuleType = buffer.ReadByte();
		ModuleID = buffer.ReadByte();
		return this;
	}
	
	public override int GetSize() {
		// 6 ints × 4 = 24, plus Seq 4, plus the two module bytes = 30.
		return 30;
	}
}


//机械臂运动控制-ExchangeProRealPosition
[Description("机械臂运动控制-ExchangeProRealPosition")]
public class S1BattleProto2022ExchangeProRealPosition : S1ProtoBase {

	public int X;

	public int Y;

	public int Z;

	public int Pitch;

	public int Roll;

	public int Yaw;

	//机械臂收到的服务器下发的最新位置包序号
	[Description("机械臂收到的服务器下发的最新位置包序号")]
 	public uint Seq;

	public byte ModuleType;

	public byte ModuleID;



	/// <summary>
	/// Same write order as ExchangeProPosition, so a reported pose can be compared field for field
	/// with a commanded one.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {

		buffer.WriteInt(X);
		buffer.WriteInt(Y);
		buffer.WriteInt(Z);
		buffer.WriteInt(Pitch);
		buffer.WriteInt(Roll);
		buffer.WriteInt(Yaw);
		buffer.WriteUInt(Seq);
		buffer.WriteByte(ModuleType);
		buffer.WriteByte(ModuleID);

	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		X = buffer.ReadInt();
		Y = buffer.ReadInt();
		Z = buffer.ReadInt();
		Pitch = buffer.ReadInt();
		Roll = buffer.ReadInt();
		Yaw = buffer.ReadInt();
		Seq = buffer.ReadUInt();
		ModuleType = buffer.ReadByte();
		ModuleID = buffer.ReadByte();
		return this;
	}
	
	public override int GetSize() {
		// 24 bytes of pose, 4 of Seq and 2 module bytes, the same 30 as the target position body.
		return 30;
	}
}



//飞猫状态-Safety_FlycatStatus
[Description("飞猫状态-Safety_FlycatStatus")]
public class S1BattleProto2022FlyCatStatus : S1ProtoBase {

    //0正常 1警告 2错误
    [Description("0正常 1警告 2错误")]
    public byte sys_state;

    //0服务器 1遥控器
	[Description("0服务器 1遥控器")]
    public byte ctrl_state;

    public byte work_state;

    public byte battery;

    //传感器状态，从低位到高位，1代表触发
	[Description("传感器状态，从低位到高位，1代表触发")]
    public byte sensor_state;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public int one_motor_online;
	public int one_motor_temperature;
	public int two_motor_online;
	public int two_motor_temperature;
	public int one_motor_speed;
	public int two_motor_speed;
	/// <summary>
	/// Five status bytes, then six ints: online state and temperature for the first motor, the same
	/// pair for the second, then the two speeds.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(sys_state);
		buffer.WriteByte(ctrl_state);
		buffer.WriteByte(work_state);
		buffer.WriteByte(battery);
		buffer.WriteByte(sensor_state);
		buffer.WriteInt(one_motor_online);
		buffer.WriteInt(one_motor_temperature);
		buffer.WriteInt(two_motor_online);
		buffer.WriteInt(two_motor_temperature);
		buffer.WriteInt(one_motor_speed);
		buffer.WriteInt(two_motor_speed);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		sys_state = buffer.ReadByte();
		ctrl_state = buffer.ReadByte();
		work_state = buffer.ReadByte();
		battery = buffer.ReadByte();
		sensor_state = buffer.ReadByte();
		one_motor_online = buffer.ReadInt();
		one_motor_temperature = buffer.ReadInt();
		two_motor_online = buffer.ReadInt();
		two_motor_temperature = buffer.ReadInt();
		one_motor_speed = buffer.ReadInt();
		two_motor_speed = buffer.ReadInt();
		return this;
	}
	public override int GetSize() {
		// 5 single-byte status fields plus 6 × 4 = 24.
		return 5 + 24;
	}
}




//设置DP的输出模式-IOCtrCfgSet
[Description("设置DP的输出模式-IOCtrCfgSet")]
public class S1BattleProto2022IOCtrCfgSet : S1ProtoBase {

	//DP2模式设置1为spi模式, 0为IO模式
	[Description("DP2模式设置1为spi模式, 0为IO模式")]
    public byte IsDp2SpiMode;

	//是否将DP2的3678口(bit2567)设置为PWM输出
	[Description("是否将DP2的3678口(bit2567)设置为PWM输出")]
    public byte IsPwmDp2Io2;

    public byte IsPwmDp2Io5;

    public byte IsPwmDp2Io6;

    public byte IsPwmDp2Io7;

	//输出PWM的频率
	[Description("输出PWM的频率")]
    public ushort Dp2PwmFrq;

	//是否设置DP1为输出
	[Description("是否设置DP1为输出")]
    public byte IsOutputDp1;

	//DP1的IO口是否设置为触发式
	[Description("DP1的IO口是否设置为触发式")]
    public byte IsTriggerDp1Io0;

    public byte IsTriggerDp1Io1;

    public byte IsTriggerDp1Io2;

    public byte IsTriggerDp1Io3;

    public byte IsTriggerDp1Io4;

    public byte IsTriggerDp1Io5;

    public byte IsTriggerDp1Io6;

    public byte IsTriggerDp1Io7;

	//DP3的IO口是否设置为触发式
	[Description("DP3的IO口是否设置为触发式")]
    public byte IsTriggerDp3Io0;

    public byte IsTriggerDp3Io1;

    public byte IsTriggerDp3Io2;

    public byte IsTriggerDp3Io3;

    public byte IsTriggerDp3Io4;

    public byte IsTriggerDp3Io5;

    public byte IsTriggerDp3Io6;

    public byte IsTriggerDp3Io7;

    public byte ModuleId;

    public byte ModuleType;

	/// <summary>
	/// The wire order is: IsDp2SpiMode at offset 0, the four PWM flags at 1 to 4, the 2-byte
	/// frequency at 5, IsOutputDp1 at 7, the DP1 trigger flags at 8 to 15, the DP3 trigger flags at
	/// 16 to 23, then ModuleId before ModuleType.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
		buffer.WriteByte(IsDp2SpiMode);
		buffer.WriteByte(IsPwmDp2Io2);
		buffer.WriteByte(IsPwmDp2Io5);
		buffer.WriteByte(IsPwmDp2Io6);
		buffer.WriteByte(IsPwmDp2Io7);
		buffer.WriteUShort(Dp2PwmFrq);
		buffer.WriteByte(IsOutputDp1);
		buffer.WriteByte(IsTriggerDp1Io0);
		buffer.WriteByte(IsTriggerDp1Io1);
		buffer.WriteByte(IsTriggerDp1Io2);
		buffer.WriteByte(IsTriggerDp1Io3);
		buffer.WriteByte(IsTriggerDp1Io4);
		buffer.WriteByte(IsTriggerDp1Io5);
		buffer.WriteByte(IsTriggerDp1Io6);
		buffer.WriteByte(IsTriggerDp1Io7);
		buffer.WriteByte(IsTriggerDp3Io0);
		buffer.WriteByte(IsTriggerDp3Io1);
		buffer.WriteByte(IsTriggerDp3Io2);
		buffer.WriteByte(IsTriggerDp3Io3);
		buffer.WriteByte(IsTriggerDp3Io4);
		buffer.WriteByte(IsTriggerDp3Io5);
		buffer.WriteByte(IsTriggerDp3Io6);
		buffer.WriteByte(IsTriggerDp3Io7);
		buffer.WriteByte(ModuleId);
		buffer.WriteByte(ModuleType);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
		IsDp2SpiMode = buffer.ReadByte();
		IsPwmDp2Io2 = buffer.ReadByte();
		IsPwmDp2Io5 = buffer.ReadByte();
		IsPwmDp2Io6 = buffer.ReadByte();
		IsPwmDp2Io7 = buffer.ReadByte();
		Dp2PwmFrq = buffer.ReadUShort();
		IsOutputDp1 = buffer.ReadByte();
		IsTriggerDp1Io0 = buffer.ReadByte();
		IsTriggerDp1Io1 = buffer.ReadByte();
		IsTriggerDp1Io2 = buffer.ReadByte();
		IsTriggerDp1Io3 = buffer.ReadByte();
		IsTriggerDp1Io4 = buffer.ReadByte();
		IsTriggerDp1Io5 = buffer.ReadByte();
		IsTriggerDp1Io6 = buffer.ReadByte();
		IsTriggerDp1Io7 = buffer.ReadByte();
		IsTriggerDp3Io0 = buffer.ReadByte();
		IsTriggerDp3Io1 = buffer.ReadByte();
		IsTriggerDp3Io2 = buffer.ReadByte();
		IsTriggerDp3Io3 = buffer.ReadByte();
		IsTriggerDp3Io4 = buffer.ReadByte();
		IsTriggerDp3Io5 = buffer.ReadByte();
		IsTriggerDp3Io6 = buffer.ReadByte();
		IsTriggerDp3Io7 = buffer.ReadByte();
		ModuleId = buffer.ReadByte();
		ModuleType = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		// 5 flag bytes + 2 frequency bytes + 1 output flag + 8 DP1 flags + 8 DP3 flags + 2 module
		// bytes = 26.
		return 26;
	}
}





//IOCtrCfgSetAck
[Description("IOCtrCfgSetAck")]
public class S1BattleProto2022IOCtrCfgSetAck : S1ProtoBase {
	
	public byte ErrCode;

	public byte ModuleId;

	public byte ModuleType;

	/// <summary>
	/// ModuleId is written before ModuleType here, the reverse of the exchange station and sensor
	/// messages, which send ModuleType first.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(ErrCode);
		buffer.WriteByte(ModuleId);
		buffer.WriteByte(ModuleType);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		ErrCode = buffer.ReadByte();
		ModuleId = buffer.ReadByte();
		ModuleType = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 3;
	}
}



//IOCtrSetActuator
public class S1BattleProto2022IOCtrSetActuator : S1ProtoBase {
	
	public byte actuator0;

	public byte actuator1;

	public byte ModuleId;

	public byte ModuleType;

	/// <summary>
	/// Four single bytes. S1BattleProto2022IOCtrSetActuatorAck uses the identical layout, so a
	/// reply can be read field for field against the request.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(actuator0);
		buffer.WriteByte(actuator1);
		buffer.WriteByte(ModuleId);
		buffer.WriteByte(ModuleType);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		actuator0 = buffer.ReadByte();
		actuator1 = buffer.ReadByte();
		ModuleId = buffer.ReadByte();
		ModuleType = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 4;
	}
}



//IOCtrSetActuatorAck
public class S1BattleProto2022IOCtrSetActuatorAck : S1ProtoBase {
	
	public byte actuator0;

	public byte actuator1;

	public byte ModuleId;

	public byte ModuleType;

	/// <summary>
	/// Mirrors the request: two actuator bytes, then ModuleId, then ModuleType.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(actuator0);
		buffer.WriteByte(actuator1);
		buffer.WriteByte(ModuleId);
		buffer.WriteByte(ModuleType);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		actuator0 = buffer.ReadByte();
		actuator1 = buffer.ReadByte();
		ModuleId = buffer.ReadByte();
		ModuleType = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 4;
	}
}






//设置IO控制板的输出值-IOCtrSetVal
[Description("设置IO控制板的输出值-IOCtrSetVal")]
public class S1BattleProto2022IOCtrSetVal : S1ProtoBase {

	//设置DP1的8个IO口的值，只有当DP1_IsOutPut为1时设置为输出模式，下面的值设置才有效
	[Description("设置DP1的8个IO口的值，只有当DP1_IsOutPut为1时设置为输出模式，下面的值设置才有效")]
    public byte OutDp1Io0;

    public byte OutDp1Io1;

    public byte OutDp1Io2;

    public byte OutDp1Io3;

    public byte OutDp1Io4;

    public byte OutDp1Io5;

    public byte OutDp1Io6;

    public byte OutDp1Io7;

    public byte ModuleId;

    public byte ModuleType;

	/// <summary>
	/// The layout is an int count, that many DP2 ushorts, the eight DP1 bytes, ModuleId, then
	/// ModuleType. With the default count of 8 this is 4 + 16 + 10 = 30 bytes, the value GetSize
	/// returns.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {

		buffer.WriteInt(Dp2OutputValsLen);
		for (int i = 0; i < Dp2OutputValsLen; i++)
		{
			// Missing entries are padded with zero. A list of 3 values with a count of 8 still
			// sends 8 ushorts (the 3 values, then 5 zeros), and list entries past the count are
			// not sent.
			buffer.WriteUShort(i < Dp2OutputVal.Count ? Dp2OutputVal[i] : (ushort)0);
		}
		buffer.WriteByte(OutDp1Io0);
		buffer.WriteByte(OutDp1Io1);
		buffer.WriteByte(OutDp1Io2);
		buffer.WriteByte(OutDp1Io3);
		buffer.WriteByte(OutDp1Io4);
		buffer.WriteByte(OutDp1Io5);
		buffer.WriteByte(OutDp1Io6);
		buffer.WriteByte(OutDp1Io7);
		buffer.WriteByte(ModuleId);
		buffer.WriteByte(ModuleType);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		// The count comes from the wire and is capped at MaxDp2OutputVals, so at most 8 ushorts
		// are read. A zero or negative count reads none.
		Dp2OutputValsLen = buffer.ReadInt();
		if (Dp2OutputValsLen > MaxDp2OutputVals)
		{
			Dp2OutputValsLen = MaxDp2OutputVals;
		}
		for (int i = 0; i < Dp2OutputValsLen; i++)
		{
			// Values are appended after any entries already in Dp2OutputVal.
			Dp2OutputVal.Add(buffer.ReadUShort());
		}
		OutDp1Io0 = buffer.ReadByte();
		OutDp1Io1 = buffer.ReadByte();
		OutDp1Io2 = buffer.ReadByte();
		OutDp1Io3 = buffer.ReadByte();
		OutDp1Io4 = buffer.ReadByte();
		OutDp1Io5 = buffer.ReadByte();
		OutDp1Io6 = buffer.ReadByte();
		OutDp1Io7 = buffer.ReadByte();
		ModuleId = buffer.ReadByte();
		ModuleType = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		// Fixed at 30, which equals the packed size only while Dp2OutputValsLen is 8.
		return 30;
	}
	/// <summary>
	/// The number of DP2 values Pack sends and UnPack reads. It defaults to 8, the capacity of the
	/// 30-byte body.
	/// </summary>
	public int Dp2OutputValsLen = 8;

	//固定包长30字节所能容纳的DP2输出值个数
	private const int MaxDp2OutputVals = 8;

	//DP2输出值，PWM模式时，该值为占空比(万分比)；GPIO模式时，0低电平其余高电平
	[Description("DP2输出值，PWM模式时，该值为占空比(万分比)；GPIO模式时，0低电平其余高电平")]
    public List< ushort > Dp2OutputVal = new List<ushort > ();
}


//IOCtrSetValAck
[Description("IOCtrSetValAck")]
public class S1BattleProto2022IOCtrSetValAck : S1ProtoBase {
	
	public byte errCode;

	public byte ModuleId;

	public byte ModuleType;

	/// <summary>
	/// The same three-byte layout as IOCtrCfgSetAck: error code, then ModuleId, then ModuleType.
	/// </summary>
	public override void Pack(ByteBuffer buffer) {
        
		buffer.WriteByte(errCode);
		buffer.WriteByte(ModuleId);
		buffer.WriteByte(ModuleType);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer) {
        
		errCode = buffer.ReadByte();
		ModuleId = buffer.ReadByte();
		ModuleType = buffer.ReadByte();
		return this;
	}
	public override int GetSize() {
		return 3;
	}
}

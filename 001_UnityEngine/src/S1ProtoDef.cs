/*
 * Gives every S1 protocol message class a number and keeps a table from that number back to the
 * class, so a received message ID can be turned into the type to decode. Each public ID field
 * calls DefProtoType while the class's static fields initialize. That call hands out the next
 * number from a counter starting at 9000 and records the type under it. Static initializers run in
 * the order they are written, so the table and counter must stay above the ID fields, and the
 * order of the ID list fixes every number. GetProtoType is the lookup for received IDs.
 */
using System;
using System.Collections.Generic;
public static class S1ProtoDef
{
	/// <summary>
	/// Filled only by DefProtoType during static initialization; keys are the IDs handed out,
	/// values are the message classes.
	/// </summary>
	private static Dictionary<int, Type> sProtoTypeMap = new Dictionary<int, Type>();

	/// <summary>
	/// Must stay declared above the ID fields, like the table: static fields initialize top to
	/// bottom, so a counter placed lower would still read 0 on the first DefProtoType call, and a
	/// table placed lower would still be null and throw.
	/// </summary>
	private static int sProtoID = 9000;

	/// <summary>
	/// IDs follow declaration order: LoginReq gets 9000, LoginAck 9001, ReLoginReq 9002, and so on;
	/// inserting, removing or reordering a line shifts every ID below it, so anything decoding
	/// these numbers must use the same list.
	/// </summary>
	public static int ID_S1ProtoLoginReq = S1ProtoDef.DefProtoType(typeof(S1ProtoLoginReq));

	public static int ID_S1ProtoLoginAck = S1ProtoDef.DefProtoType(typeof(S1ProtoLoginAck));

	public static int ID_S1ProtoReLoginReq = S1ProtoDef.DefProtoType(typeof(S1ProtoReLoginReq));

	public static int ID_S1ProtoReLoginAck = S1ProtoDef.DefProtoType(typeof(S1ProtoReLoginAck));

	public static int ID_S1ProtoReLoginRoomNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoReLoginRoomNotify));

	public static int ID_S1ProtoLogoutReq = S1ProtoDef.DefProtoType(typeof(S1ProtoLogoutReq));

	public static int ID_S1ProtoLogoutAck = S1ProtoDef.DefProtoType(typeof(S1ProtoLogoutAck));

	public static int ID_S1ProtoLogoutNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoLogoutNotify));

	public static int ID_S1ProtoHeartBeatReq = S1ProtoDef.DefProtoType(typeof(S1ProtoHeartBeatReq));

	public static int ID_S1ProtoHeartBeatAck = S1ProtoDef.DefProtoType(typeof(S1ProtoHeartBeatAck));

	public static int ID_S1ProtoPushFeedback = S1ProtoDef.DefProtoType(typeof(S1ProtoPushFeedback));

	public static int ID_S1ProtoPushFeedbackAck = S1ProtoDef.DefProtoType(typeof(S1ProtoPushFeedbackAck));

	public static int ID_S1ProtoSetMetaKey = S1ProtoDef.DefProtoType(typeof(S1ProtoSetMetaKey));

	public static int ID_S1ProtoSetMetaKeyAck = S1ProtoDef.DefProtoType(typeof(S1ProtoSetMetaKeyAck));

	public static int ID_S1ProtoEnterRoomReq = S1ProtoDef.DefProtoType(typeof(S1ProtoEnterRoomReq));

	public static int ID_S1ProtoEnterRoomAck = S1ProtoDef.DefProtoType(typeof(S1ProtoEnterRoomAck));

	public static int ID_S1ProtoEnterRoomNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoEnterRoomNotify));

	public static int ID_S1ProtoRoomInfosNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoRoomInfosNotify));

	public static int ID_S1ProtoRoomStateNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoRoomStateNotify));

	public static int ID_S1ProtoRoomPauseNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoRoomPauseNotify));

	public static int ID_S1ProtoLeaveRoomReq = S1ProtoDef.DefProtoType(typeof(S1ProtoLeaveRoomReq));

	public static int ID_S1ProtoLeaveRoomAck = S1ProtoDef.DefProtoType(typeof(S1ProtoLeaveRoomAck));

	public static int ID_S1ProtoLeaveRoomNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoLeaveRoomNotify));

	public static int ID_S1ProtoSetTeamReq = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTeamReq));

	public static int ID_S1ProtoSetTeamAck = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTeamAck));

	public static int ID_S1ProtoSetTeamNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTeamNotify));

	public static int ID_S1ProtoSetTidReq = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTidReq));

	public static int ID_S1ProtoSetTidAck = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTidAck));

	public static int ID_S1ProtoSetTidNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTidNotify));

	public static int ID_S1ProtoSetReadyReq = S1ProtoDef.DefProtoType(typeof(S1ProtoSetReadyReq));

	public static int ID_S1ProtoSetReadyAck = S1ProtoDef.DefProtoType(typeof(S1ProtoSetReadyAck));

	public static int ID_S1ProtoSetReadyNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoSetReadyNotify));

	public static int ID_S1ProtoSetTokenReq = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTokenReq));

	public static int ID_S1ProtoSetTokenAck = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTokenAck));

	public static int ID_S1ProtoSetSvrInfoReq = S1ProtoDef.DefProtoType(typeof(S1ProtoSetSvrInfoReq));

	public static int ID_S1ProtoSetSvrInfoAck = S1ProtoDef.DefProtoType(typeof(S1ProtoSetSvrInfoAck));

	public static int ID_S1ProtoSetWifiInfoNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoSetWifiInfoNotify));

	public static int ID_S1ProtoSetLockSeatNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoSetLockSeatNotify));

	public static int ID_S1ProtoSetCurrMatchNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoSetCurrMatchNotify));

	public static int ID_S1ProtoSetTeamPlayerNumNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoSetTeamPlayerNumNotify));

	public static int ID_S1ProtoGMCommandReq = S1ProtoDef.DefProtoType(typeof(S1ProtoGMCommandReq));

	public static int ID_S1ProtoGMCommandAck = S1ProtoDef.DefProtoType(typeof(S1ProtoGMCommandAck));

	public static int ID_S1ProtoPlayerCommand_UserInput_Notify = S1ProtoDef.DefProtoType(typeof(S1ProtoPlayerCommand_UserInput_Notify));

	public static int ID_S1ProtoPlayerCommand_Disconnect_Notify = S1ProtoDef.DefProtoType(typeof(S1ProtoPlayerCommand_Disconnect_Notify));

	public static int ID_S1ProtoClientSyncReq = S1ProtoDef.DefProtoType(typeof(S1ProtoClientSyncReq));

	public static int ID_S1ProtoClientSyncNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoClientSyncNotify));

	public static int ID_S1ProtoTeamInfoNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoTeamInfoNotify));

	public static int ID_S1ProtoTeamLogoNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoTeamLogoNotify));

	public static int ID_S1ProtoTeamCampNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoTeamCampNotify));

	public static int ID_S1ProtoSvrStateReq = S1ProtoDef.DefProtoType(typeof(S1ProtoSvrStateReq));

	public static int ID_S1ProtoSvrStateAck = S1ProtoDef.DefProtoType(typeof(S1ProtoSvrStateAck));

	public static int ID_S1ProtoUserStateReq = S1ProtoDef.DefProtoType(typeof(S1ProtoUserStateReq));

	public static int ID_S1ProtoUserStateAck = S1ProtoDef.DefProtoType(typeof(S1ProtoUserStateAck));

	public static int ID_S1ClientTransferRobotProto = S1ProtoDef.DefProtoType(typeof(S1ClientTransferRobotProto));

	public static int ID_S1ProtoRobotNetworkStatusReq = S1ProtoDef.DefProtoType(typeof(S1ProtoRobotNetworkStatusReq));

	public static int ID_S1ProtoRobotNetworkStatusAck = S1ProtoDef.DefProtoType(typeof(S1ProtoRobotNetworkStatusAck));

	public static int ID_S1ProtoRobotSNCodesReq = S1ProtoDef.DefProtoType(typeof(S1ProtoRobotSNCodesReq));

	public static int ID_S1ProtoRobotSNCodesAck = S1ProtoDef.DefProtoType(typeof(S1ProtoRobotSNCodesAck));

	public static int ID_S1ProtoClientNetworkInfoNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoClientNetworkInfoNotify));

	public static int ID_S1ProtoRobotStudentSerialPortInfos = S1ProtoDef.DefProtoType(typeof(S1ProtoRobotStudentSerialPortInfos));

	public static int ID_S1ProtoNetworkInfoNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoNetworkInfoNotify));

	public static int ID_S1ProtoTechnicalPauseInfoNotify = S1ProtoDef.DefProtoType(typeof(S1ProtoTechnicalPauseInfoNotify));

	public static int ID_S1ProtoMarkDetectResult = S1ProtoDef.DefProtoType(typeof(S1ProtoMarkDetectResult));

	public static int ID_S1ProtoMarkDetectResultAck = S1ProtoDef.DefProtoType(typeof(S1ProtoMarkDetectResultAck));

	public static int ID_S1ProtoClientExceptionInfo = S1ProtoDef.DefProtoType(typeof(S1ProtoClientExceptionInfo));

	/// <summary>
	/// Last entry; 66 IDs are defined, so this one is 9065 (9000 + 65).
	/// </summary>
	public static int ID_S1ProtoRobotHMSPushData = S1ProtoDef.DefProtoType(typeof(S1ProtoRobotHMSPushData));

	/// <summary>
	/// Maps a received ID back to its message class; an ID never handed out, such as one below 9000
	/// or above 9065, gives null, so callers must check before using the type.
	/// </summary>
	public static Type GetProtoType(int id)
	{
		if (S1ProtoDef.sProtoTypeMap.ContainsKey(id))
		{
			return S1ProtoDef.sProtoTypeMap[id];
		}
		return null;
	}

	/// <summary>
	/// Called only from the ID field initializers.
	/// </summary>
	private static int DefProtoType(Type type)
	{
		// Post-increment returns the current counter and then advances it: the first call returns
		// 9000 and leaves 9001 for the next.
		int num = S1ProtoDef.sProtoID++;
		// The counter only rises, so each number is new here; the guard keeps an existing
		// registration from being overwritten.
		if (!S1ProtoDef.sProtoTypeMap.ContainsKey(num))
		{
			S1ProtoDef.sProtoTypeMap[num] = type;
		}
		return num;
	}
}

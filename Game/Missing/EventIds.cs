// Event and protocol ids under the names some panels use: EventDef values and enumS1BattleProtoID ids.
public static class EventID
{
    /// <summary>
    /// EventDef is an enum, so each value needs an int cast before it can be a const int; these
    /// names carry the same numbers as the EventDef values they name.
    /// </summary>
    public const int GameProgressNotify = (int)EventDef.GameProgressNotify;
    public const int UPDTAE_TEAM_LOGO_EVENT = (int)EventDef.UpateTeamLogo;
}

/// <summary>
/// Each member takes the number of the EventDef value or enumS1BattleProtoID id it names, so either
/// name reaches the same event.
/// </summary>
public enum ServerUIEvent
{
    EventGameProgressNotify = EventDef.GameProgressNotify,
    ShowNetMessage = enumS1BattleProtoID.ID_S1BattleProto2022ClientShowMessage,
}

public static class PACKET
{
    /// <summary>
    /// The int casts let these protocol ids go wherever an int event or protocol id is taken.
    /// </summary>
    public const int S1BattleProto2022ClientShowMessage = (int)enumS1BattleProtoID.ID_S1BattleProto2022ClientShowMessage;
    public const int S1BattleProto2022ClientKickOffRobotNotify = (int)enumS1BattleProtoID.ID_S1BattleProto2022ClientKickOffRobotNotify;
    public const int S1BattleProto2023ClientSubProcessStatus = (int)enumS1BattleProtoID.ID_S1BattleProto2023ClientSubProcessStatus;
}

public static class URtcProto
{
    public enum ServerMessageType
    {
        /// <summary>
        /// The engine version state protocol id, under the name the message-type switch uses.
        /// </summary>
        AppMsgEngineVersionState = enumS1BattleProtoID.ID_S1BattleProto2024EngineVersionState,
    }
}

// Ids and value sets RobotItem names, joined to the events, protocol ids and values other files give.
public static class ProtocalDefine
{
    public const int SRC_UI_BUFF_CHANGE = (int)EventDef.UIBuffChange; // UIBuffChangeEvent's id
    public const int proto_sim_rfid_notify = (int)enumS1BattleProtoID.ID_S1BattleProto2022RFIDNotify;
    public const int proto_sim_robot_resurgence_notify = (int)enumS1BattleProtoID.ID_S1BattleProto2022RobotResurgenceNotify;

    public const int LOGIN_DEATH_SUBSTATE_MODULE_OFFLINE = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_MODULE_OFFLINE;
    public const int LOGIN_DEATH_SUBSTATE_HITBYCRASH = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_HITBYCRASH;
    public const int LOGIN_DEATH_SUBSTATE_WIFI_OFFLINE = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_WIFI_OFFLINE;
    public const int LOGIN_DEATH_SUBSTATE_WARNING = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_WARNING;
    public const int LOGIN_DEATH_SUBSTATE_OVERPOS = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_OVERPOS;
    public const int LOGIN_DEATH_SUBSTATE_OVERSPEED = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_OVERSPEED;
    public const int LOGIN_DEATH_SUBSTATE_OVERHEAT = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_OVERHEAT;
    public const int LOGIN_DEATH_SUBSTATE_HITBYMUZZLE = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_HITBYMUZZLE;
    public const int LOGIN_DEATH_SUBSTATE_HITBYARMOR = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_HITBYARMOR;
    public const int LOGIN_DEATH_SUBSTATE_HITBYCHASSIS = (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_HITBYCHASSIS;
}

// RobotStatus.deathSubState; values not given by any file (RobotPanelStatus only names 10 "homeDying"), so sequential from 1.
public enum LOGIN_DEATH_SUBSTATE
{
    LOGIN_DEATH_SUBSTATE_MODULE_OFFLINE = 1,
    LOGIN_DEATH_SUBSTATE_HITBYCRASH,
    LOGIN_DEATH_SUBSTATE_WIFI_OFFLINE,
    LOGIN_DEATH_SUBSTATE_WARNING,
    LOGIN_DEATH_SUBSTATE_OVERPOS,
    LOGIN_DEATH_SUBSTATE_OVERSPEED,
    LOGIN_DEATH_SUBSTATE_OVERHEAT,
    LOGIN_DEATH_SUBSTATE_HITBYMUZZLE,
    LOGIN_DEATH_SUBSTATE_HITBYARMOR,
    LOGIN_DEATH_SUBSTATE_HITBYCHASSIS,
}

// Team id: 0 red, as UserIDConvertor.Team and the panels' teamid == 0 checks.
public enum TEAM
{
    TEAM_RED,
    TEAM_BLUE,
}

// App.progress, as eGameProgress (curProgress 2 preparation, 4 countdown, 5 battle).
public enum GAME_STATE
{
    PROGRESS_FIVE_MIN_READY = eGameProgress.GAME_PROGRESS_TYPE_PREPARE,
    PROGRESS_PRESTART = eGameProgress.GAME_PROGRESS_TYPE_FIVE_SECOND_COUNTDOWN,
    PROGRESS_IN_BATTLE = eGameProgress.GAME_PROGRESS_TYPE_IN_BATTLE,
}

// Robot number within a team (robot id % 100), as Utility.GetRobotName's switch.
public enum Robot_Type
{
    Hero = 1,
    Engineer,
    Solider,
    Solider1,
    Solider2,
    AirPlane,
    Sentry,
    Dart,
    Radar,
}

// User clientStatus: 1 online, as the other panels' clientStatus == 1 checks.
public enum RobotClientStatus
{
    Inactive,
    Active,
}

// S1BattleProtoRFIDNotify.flag; value not given by any file.
public enum RFIDFlag
{
    ENUM_RFID_FLAG_DETECTED = 1,
}

// BuffData.m_tid of the revive count-down buff; value not given by any file.
public enum BUFF_TYPE
{
    BUFF_DEAD_LEFT_TIME = 1,
}

// AirplaneStatusNotify.isFire: 1 strike allowed, 0 forbidden (S1BattleProto2022AirplaneStatusNotify).
public enum AirPlaneSupportState
{
    Fire = 1,
}

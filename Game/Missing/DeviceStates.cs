// Per-team device states App keeps for the dart launcher and the tech core, read by ExceptionWidget, EnvTechCorePanel, TechCoreCriticalException.
public class DartWellStatus : S1BattleProto2022SiloDevStatus
{
}

public class TechCoreState : S1BattleProto2022ClienTechCoreStateNotify
{
    public byte status; // one of TechCore2026StatusFromServer
}

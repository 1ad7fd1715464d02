// Names the client uses for the match stage the server sends (S1BattleProto2022ClientsServerSync.curProgress:
// 1 waiting, 2 preparation, 3 self-check, 4 countdown, 5 battle, 6 settlement); 0 = not connected.
public enum eGameProgress
{
    GAME_PROGRESS_TYPE_INIT,
    GAME_PROGRESS_TYPE_NOT_IN_BATTLE,
    GAME_PROGRESS_TYPE_PREPARE,
    GAME_PROGRESS_TYPE_SELFCHECKING,
    GAME_PROGRESS_TYPE_FIVE_SECOND_COUNTDOWN,
    GAME_PROGRESS_TYPE_IN_BATTLE,
    GAME_PROGRESS_TYPE_SETTLEMENT,
}

public enum ProgressEnum
{
    OFF_LINE,
    FREE,
    READY,
    SELF_CHECK,
    COUNTDOWN_10S,
    COMBAT,
    SETTLEMENT,
}

public partial class GameProgress
{
    public enum Stage { Free = 1, Prepare, SelfCheck, Freeze, Battle, BattleValidate }
    public const Stage Free = Stage.Free, Prepare = Stage.Prepare, SelfCheck = Stage.SelfCheck, Freeze = Stage.Freeze, Battle = Stage.Battle, BattleValidate = Stage.BattleValidate;
}

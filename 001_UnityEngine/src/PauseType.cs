/// <summary>
/// Int-backed pause choices: None is 0, then red and blue two- and three-minute cases take 1 to 4.
/// </summary>
public enum PauseType : int
{
    None,
    RedTwoMin,
    RedThreeMin,
    BlueTwoMin,
    BlueThreeMin
}

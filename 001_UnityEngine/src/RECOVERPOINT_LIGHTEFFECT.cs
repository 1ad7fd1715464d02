/// <summary>
/// Int-backed light effect choices, from Invalid at 0 through Normal at 6 in declaration order.
/// </summary>
public enum RECOVERPOINT_LIGHTEFFECT : int
{
    Invalid,
    Yellow_Breathe,
    QuickFlashingLight,
    Circulation,
    White,
    Yellow,
    Normal
}

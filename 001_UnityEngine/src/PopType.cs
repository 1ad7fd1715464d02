/// <summary>
/// Int-backed popup category enum with one case, ServerUIPop, equal to 0.
/// </summary>
public enum PopType : int
{
    ServerUIPop
}

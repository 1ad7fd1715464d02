/// <summary>
/// Int-backed network error enum with one case, wifiBwError, equal to 0.
/// </summary>
public enum NetWorkErrorType : int
{
    wifiBwError
}

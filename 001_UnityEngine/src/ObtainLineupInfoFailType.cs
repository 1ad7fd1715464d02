/// <summary>
/// Int-backed side of a lineup retrieval failure: server is 0, client is 1.
/// </summary>
public enum ObtainLineupInfoFailType : int
{
    server,
    client
}

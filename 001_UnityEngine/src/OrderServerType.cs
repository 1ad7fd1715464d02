/// <summary>
/// Int-backed buff order kinds: AddBuff 0, RemoveBuff 1, RemoveAllBuff 2.
/// </summary>
public enum OrderServerType : int
{
    AddBuff,
    RemoveBuff,
    RemoveAllBuff
}

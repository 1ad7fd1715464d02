/// <summary>
/// Shared compile-time constants. Uid_Offset needs a long because 5000000000 exceeds int.MaxValue.
/// The rest are several 32-byte length limits, buffer sizes doubling from 32 to 1024, a float
/// VersionNum and two limits of 100.
/// </summary>
public static class S1Common
{
    public const long Uid_Offset = 5000000000;
    public const int SvrName_Len = 32;
    public const int Account_Len = 32;
    public const int PassWord_Len = 32;
    public const int Token_Len = 32;
    public const int Wifi_Name_Len = 32;
    public const int Wifi_PassWord_Len = 32;
    public const int Buff_Len_32 = 32;
    public const int Buff_Len_64 = 64;
    public const int Buff_Len_128 = 128;
    public const int Buff_Len_256 = 256;
    public const int Buff_Len_512 = 512;
    public const int Buff_Len_1024 = 1024;
    public const float VersionNum = 1.521f;
    public const int TeamMaxNum = 100;
    public const int TeamPlayerMaxNum = 100;
}

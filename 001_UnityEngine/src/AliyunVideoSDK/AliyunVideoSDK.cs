/// <summary>
/// Two enums of integer codes: pixel formats implicitly numbered 0 to 5, and SDK error codes with
/// explicit values 0 to 4.
/// </summary>
public enum FFMPEG_PixFormat
{
    FORMATE_UNKNOE,
    FORMATE_BGR,
    FORMATE_UYVY,
    FORMATE_YUV420,
    FORMATE_BGRA,
    FORMATE_BGRA_FLIP,
}

namespace AliyunVideoSDK
{
    //错误码
    public enum VIDEO_SDK_ERROR
    {
        VIDEO_SDK_ERROR_NONE = 0,
        VIDEO_SDK_ERROR_PARAM = 1,
        VIDEO_SDK_ERROR_INITED = 2,
        VIDEO_SDK_ERROR_SDKSTART = 3,
        VIDEO_SDK_ERROR_INTERNAL = 4,
    }
}

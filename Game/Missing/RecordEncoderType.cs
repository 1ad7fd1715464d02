// ffmpeg encoder names RmRecorder hands to ffmpeg_writer_Init.
public static class RecordEncoderType
{
    public const string h264_nvenc = "h264_nvenc";
    public const string libx264 = "libx264";
}

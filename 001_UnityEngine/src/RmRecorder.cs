/*
 * Renders a camera into an offscreen 1920x1080 texture every frame, reads the pixels back to the
 * CPU and feeds them to a native encoder library that writes a video at a fixed 30 frames per
 * second. Start subscribes to the start and stop events so they drive StartRecord and StopRecord,
 * and InitRecord allocates the buffers and routes the library's log output into Debuger.
 * StartRecord initialises and starts the writer, sets record and launches the OnFrame coroutine.
 * StopRecord stops and releases the writer and clears record, which ends the coroutine on its next
 * pass. Frames are repeated or skipped against a time accumulator so the video's pacing follows
 * real time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using System.Runtime.InteropServices;
using System;

public class RmRecorder : MonoSingleton<RmRecorder>
{
    /// <summary>
    /// Signatures of the library's log callbacks: each receives a pointer to a string, which the
    /// static Output methods below convert into a managed string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] //stdcall与cdecl==>据说unity仅支持cdecl
    public delegate void Output_ERRO(IntPtr log);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Output_WARNING(IntPtr log);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Output_INFO(IntPtr log);

    /// <summary>
    /// All entry points come from the same native library. They are called in this order: Init,
    /// Start, FeedIMG once per output frame, then Stop, Finished and Release.
    /// </summary>
    [DllImport("ffmpeg_writer")]
    public static extern bool ffmpeg_writer_Init(int img_w, int img_h, FFMPEG_PixFormat img_type, float fps, [MarshalAs(UnmanagedType.LPStr)] String filepath, [MarshalAs(UnmanagedType.LPStr)] String filename, [MarshalAs(UnmanagedType.LPStr)] String encodername); //img_h必须为偶数
    [DllImport("ffmpeg_writer")]
    public static extern bool ffmpeg_writer_SetVideoName(string name);
    [DllImport("ffmpeg_writer")]
    public static extern bool ffmpeg_writer_Start();
    [DllImport("ffmpeg_writer")]
    public static extern bool ffmpeg_writer_FeedIMG(byte[] data);
    [DllImport("ffmpeg_writer")]
    public static extern bool ffmpeg_writer_Stop();
    [DllImport("ffmpeg_writer")]
    public static extern bool ffmpeg_writer_Finished();
    [DllImport("ffmpeg_writer")]
    public static extern bool ffmpeg_writer_Release();
    [DllImport("ffmpeg_writer")]
    public static extern void Regist_Log_Outpu_ERRO(Output_ERRO callback);
    [DllImport("ffmpeg_writer")]
    public static extern void Regist_Log_Outpu_WARNING(Output_WARNING callback);
    [DllImport("ffmpeg_writer")]
    public static extern void Regist_Log_Outpu_INFO(Output_INFO callback);

    // Delegates handed to the native library are held here so they stay alive while it uses them.
    static readonly Output_ERRO outputErroCallback = OutputERRO;
    static readonly Output_WARNING outputWarningCallback = OutputWarning;
    static readonly Output_INFO outputInfoCallback = OutputLog;

    /// <summary>
    /// Must be set before StartRecord, which refuses to begin while it is null.
    /// </summary>
    public Camera targetCamera;
    static float FPS30DELTATIME = 1.0f/30.0f;
    /// <summary>
    /// Offscreen target the camera renders into. Its size and BGRA32 format must match pixelBuffer
    /// and the width, height and pixel format passed to ffmpeg_writer_Init.
    /// </summary>
    RenderTexture frameBuffer;
    /// <summary>
    /// Holds the last captured frame. It is fed again unchanged when frames are repeated, and it
    /// keeps the previous frame if a readback fails.
    /// </summary>
    byte[] pixelBuffer;

    Texture2D readbackBuffer;      // Would use AsyncGPUReadback, but some platforms don't support it

    /// <summary>
    /// True between StartRecord and StopRecord. It blocks a second start and tells OnFrame to exit.
    /// </summary>
    bool record = false;
    string graphicsDeviceVendor;

    // Start is called before the first frame update
    void Start()
    {
        App.Instance.AddEvent<StartRecordVideoEvent>(3, OnStartRecord, false);
        App.Instance.AddEvent<StopRecordVideoEvent>(4, OnStopRecord, false);
        InitRecord();
    }

    public void InitRecord()
    {
        frameBuffer = new RenderTexture(1920, 1080, 24, RenderTextureFormat.BGRA32);
        //一帧画面的像素列表，参数是 width * height * 四个通道(rgba)
        pixelBuffer = new byte[1920 * 1080 * 4];

        // Allocated only when async readback is unavailable, which is the same condition under
        // which OnFrame's fallback branch uses it, so that branch never sees null.
        readbackBuffer = SystemInfo.supportsAsyncGPUReadback ? null : new Texture2D(1920, 1080, TextureFormat.BGRA32, mipChain: false, false);

        FPS30DELTATIME = 1f / 30f;
        // Lowercased once so that StartRecord can choose the encoder with a simple substring test.
        graphicsDeviceVendor = SystemInfo.graphicsDeviceVendor.ToLower();
        Debuger.Log(DebugLogEnum.VIDEORECORD, "显卡类型：" + graphicsDeviceVendor);
        // Routes the library's error, warning and info messages into Debuger under the VIDEORECORD
        // channel.
        Regist_Log_Outpu_ERRO(outputErroCallback);
        Regist_Log_Outpu_WARNING(outputWarningCallback);
        Regist_Log_Outpu_INFO(outputInfoCallback);
    }

    public void StartRecord(string name )
    {
        // Videos go into a Video subfolder of the application's base directory, and the file name
        // comes from the caller.
        string projectPath = AppDomain.CurrentDomain.BaseDirectory + "/Video/";
        //判断摄像机是否为空
        if (targetCamera == null)
        {
            Debuger.Error(DebugLogEnum.VIDEORECORD, "targetCamera is null");
            return;
        }
        //判断摄像机有没有正在录制
        if (record == true) return;
        //摄像机的计数器
        frame_timer = 0;
        
        //开始录制时初始化视频，编码器类型，宽，高，fps等等参数
        bool done=false;
        // NVIDIA cards get the hardware h264_nvenc encoder. Every other vendor uses the software
        // libx264 encoder.
        if (graphicsDeviceVendor.Contains("nvidia"))
        { 
            done = ffmpeg_writer_Init(1920, 1080, FFMPEG_PixFormat.FORMATE_BGRA_FLIP, 30, projectPath, name, RecordEncoderType.h264_nvenc);
        }
        else
        { 
            done = ffmpeg_writer_Init(1920, 1080, FFMPEG_PixFormat.FORMATE_BGRA_FLIP, 30, projectPath, name, RecordEncoderType.libx264);
        }
        if (done ==false)
        {
            Debuger.Error(DebugLogEnum.VIDEORECORD, "ffmpeg_writer_Init error");//录制视频的初始化
            return;
        }
        done = ffmpeg_writer_Start();//开始录制
        if (done == false)
        {
            Debuger.Error(DebugLogEnum.VIDEORECORD, "ffmpeg_writer_Start error");
            ffmpeg_writer_Release();
            return;
        }
        record = true;
        Debuger.Log(DebugLogEnum.VIDEORECORD, "开始录屏");

        StartCoroutine(OnFrame());//开始录制
    }

    /// <summary>
    /// Runs once per frame after rendering completes, from StartRecord until record becomes false.
    /// </summary>
    IEnumerator OnFrame()
    {
        var endOfFrame = new WaitForEndOfFrame();

        while (true)
        {
            yield return endOfFrame;

            // We need to return if record is false after yielding, that way we stop trying to record a frame after we released the writer.
            if (!record) yield break;

            // Render the camera's view.
            RenderTexture targetTexturePrev = targetCamera.targetTexture;
            // Rendering into frameBuffer and then restoring the previous target captures a frame
            // without changing what the camera normally draws to.
            targetCamera.targetTexture = frameBuffer;
            targetCamera.Render();
            targetCamera.targetTexture = targetTexturePrev;

            // 如果平台支持GPU回读
            if (SystemInfo.supportsAsyncGPUReadback)
            {
                AsyncGPUReadbackRequest req = AsyncGPUReadback.Request(frameBuffer);
                // 等待直到回读完成或出现错误
                yield return new WaitUntil(() => {
                    if (_lastFrameCount != Time.frameCount)
                    {
                        frame_timer += Time.deltaTime;
                        _lastFrameCount = Time.frameCount;
                    }
                    return req.done;
                });
                if (!record) yield break;


                if (!req.hasError)
                {
                    // NativeArray.CopyTo needs the destination length to equal the readback size,
                    // which is 1920*1080*4 bytes here.
                    req.GetData<byte>().CopyTo(pixelBuffer);
                }
                // After a stall longer than one second the backlog is dropped: the timer resets
                // and a single frame is written, instead of filling the file with duplicates.
                while (frame_timer > 1)
                {
                    frame_timer = 0;
                    ffmpeg_writer_FeedIMG(pixelBuffer);
                }

                // Less than one output interval has built up, so the coroutine waits a frame, and
                // the loop below writes nothing on this pass.
                if (frame_timer < FPS30DELTATIME)
                {
                    yield return 1;
                    if (!record) yield break;
                }
                // Writes one copy for each 1/30 s accumulated and keeps the remainder. Example: a
                // deltaTime of 0.05 writes once and leaves about 0.017; the next such frame
                // reaches about 0.067 and writes two copies. With faster frames of 0.01 s, nothing
                // is written until the total passes 1/30.
                while (frame_timer > FPS30DELTATIME)
                {
                    ffmpeg_writer_FeedIMG(pixelBuffer);
                    frame_timer -= FPS30DELTATIME;
                }
            }
            // Platforms without support must read back the frame buffer
            else
            {
                RenderTexture prevActive = RenderTexture.active;
                RenderTexture.active = frameBuffer;
                // ReadPixels copies from RenderTexture.active, which is why frameBuffer was made
                // active just above.
                readbackBuffer.ReadPixels(new Rect(0f, 0f, frameBuffer.width, frameBuffer.height), 0, 0, false);
                readbackBuffer.GetRawTextureData<byte>().CopyTo(pixelBuffer);
                RenderTexture.active = prevActive;

                // Uses the same pacing as the async branch, but the delta is added directly
                // because this path does not wait across frames first.
                frame_timer += Time.deltaTime;
                while (frame_timer > 1)
                {
                    frame_timer = 0;
                    ffmpeg_writer_FeedIMG(pixelBuffer);
                }

                if (frame_timer < FPS30DELTATIME)
                {
                    yield return 1;
                    if (!record) yield break;
                }
                while (frame_timer > FPS30DELTATIME)
                {
                    ffmpeg_writer_FeedIMG(pixelBuffer);
                    frame_timer -= FPS30DELTATIME;
                }
            }
        }
    }
    /// <summary>
    /// Does nothing unless recording is active. The writer is stopped, finished and released in
    /// that order, and only the result of the release is checked.
    /// </summary>
    public void StopRecord()
    {
        if (!record) return;
        Debuger.Log(DebugLogEnum.VIDEORECORD, "结束录屏");
        ffmpeg_writer_Stop();//停止录屏
        ffmpeg_writer_Finished();
        if (!ffmpeg_writer_Release()){
            Debuger.Error(DebugLogEnum.VIDEORECORD, "ffmpeg_writer_Release error");//释放录屏资源
        }
        record = false;
    }
    /// <summary>
    /// Last frame whose deltaTime was added to frame_timer during the async wait.
    /// </summary>
    int _lastFrameCount;
    //摄像机计数器变量
    float frame_timer;
    /// <summary>
    /// Static log callbacks handed to the native library. Each reads the pointer as an ANSI string.
    /// </summary>
    public static void OutputERRO(IntPtr log)
    {
        Debuger.Error(DebugLogEnum.VIDEORECORD, Marshal.PtrToStringAnsi(log));
    }

    public static void OutputWarning(IntPtr log)
    {
        Debuger.Warning(DebugLogEnum.VIDEORECORD, Marshal.PtrToStringAnsi(log));
    }

    public static void OutputLog(IntPtr log)
    {
        Debuger.Log(DebugLogEnum.VIDEORECORD, Marshal.PtrToStringAnsi(log));
    }

    protected override void UnInitlize()
    {
        StopRecord();
    }

    private void OnStartRecord(StartRecordVideoEvent ev)
    {
        // The event's filename becomes the video file name.
        StartRecord(ev.filename);
    }
    private void OnStopRecord(StopRecordVideoEvent ev)
    {
        StopRecord();
    }

}

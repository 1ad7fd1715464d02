/*
 * Starts the game server, logs the window's UDP client in, then has the judge client send a GM
 * order and waits for the server's log line of it; events queued by the network side run only when
 * RunInMainThread is called. A separate test checks the level filter alone.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using Xunit;
using FilterRule = RMServerLog.FilterRule;
using LogDataItem = RMServerLog.LogDataItem;

// The log window (003) through its own non-WPF classes: its UDP client and decoding against the running server, its filter.
public class LogWindowTests
{
    [Fact]
    public void ScriptLogLineOfTheRunningServerReachesALoggedInWindow()
    {
        var p = Programs.Start(Programs.GameServer);
        try
        {
            IChannel channel = null;
            ClientLoginAck ack = null;
            ServerLogNotify line = null;
            // Handlers are added before the client starts, so they are registered by the first
            // RunInMainThread that dispatches its events.
            var loop = RMServerLog.MainThreadMsgCenter.Instance.m_loop;
            loop.AddEvent((int)RMServerLog.GameEventDef.UDPConnectEvent, new Action<RMServerLog.UDPConnectEvent>(ev => channel = ev.channel));
            loop.AddEvent(S0ProtoDef.LoginClientAck, new Action<RMServerLog.RecvProtoEvent>(ev => ack = (ClientLoginAck)ev.proto));
            // Only the line ending in ": pause 1" is kept, since the server logs other lines too.
            loop.AddEvent(S0ProtoDef.ServerLogNotify, new Action<RMServerLog.RecvProtoEvent>(ev => { if (TextOf((ServerLogNotify)ev.proto).EndsWith(": pause 1")) line = (ServerLogNotify)ev.proto; }));
            RMServerLog.NettyClient.RunUDPClient();
            // Up to 60 rounds of about half a second; once the channel is known, the login request
            // is sent again each round until an ack arrives.
            for (int i = 0; i < 60 && ack == null; i++)
            {
                loop.RunInMainThread();
                if (channel != null)
                    SendAsWindow(channel, S0ProtoDef.LoginClientReq, new ClientLoginReq { client_name = null, client_version = 1, user_id = 151 });
                Thread.Sleep(500);
                loop.RunInMainThread();
            }
            Assert.Equal(0u, ack.result);

            // the judge client logs in and sends a GM order, which the room script logs (CSAPI_Common_Log_Pro)
            Program.Main(new[] { "1" });
            new RoomState().Init();
            // Waits up to about two seconds for the judge client's login time to turn positive.
            for (int i = 0; i < 100 && App.Instance.app_login_time <= 0; i++) { Thread.Sleep(20); UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update"); }
            Utility.JudgeSendGMOrder("pause {0}", 1);
            UnityEngine.MonoBehaviour.CallOn(App.Instance, "Update");
            // Up to 40 rounds of 250 ms, about ten seconds, for the log line to arrive.
            for (int i = 0; i < 40 && line == null; i++)
            {
                Thread.Sleep(250);
                loop.RunInMainThread();
            }
            Assert.Equal((byte)ConsoleColor.Gray, line.colorID);
            Assert.Equal((int)RMServerLog.LogMode.Log_GameMode, line.logmode);
            Assert.Equal((int)RMServerLog.LogType.Log_Other, line.logType);
        }
        finally { p.Kill(); p.WaitForExit(); }
    }

    [Fact]
    public void LevelFilterDropsASwitchedOffLevel()
    {
        // Mode and type are set to their All values, so the warning box is the one setting turned
        // off; with it off, Yellow alone of the colors tried is dropped.
        var rule = new FilterRule { mode = RMServerLog.LogMode.Log_AllMode, type = RMServerLog.LogType.Log_All, m_checkbox_state_warning = false };
        Func<ConsoleColor, bool> shown = color => rule.FilterLogByRealTime(new LogDataItem { colorid = (int)color, log_content = "line" });
        Assert.False(shown(ConsoleColor.Yellow));
        Assert.True(shown(ConsoleColor.Red) && shown(ConsoleColor.Green) && shown(ConsoleColor.Gray));
    }

    // As MainWindow.SendProto: header (prefix 0xF1, sender the user id) and body to the server's log port.
    static void SendAsWindow(IChannel channel, int cmdid, object body)
    {
        byte[] data = ProtoManager.StructToBytes(body);
        // sender_id is the same 151 as the login's user_id.
        var header = new ProtoClientHeader { prefix = 0xF1, sender_id = 151, protoid = (ushort)cmdid, datalen = (ushort)data.Length };
        channel.WriteAndFlushAsync(new DatagramPacket(Unpooled.WrappedBuffer(ProtoManager.StructToBytes(header), data), new IPEndPoint(IPAddress.Loopback, 62103)));
    }

    // As MainWindow.OnServerLogNotify: UTF-8 up to the first NUL.
    static string TextOf(ServerLogNotify notify)
    {
        string text = Encoding.UTF8.GetString(notify.log, 0, notify.log.Length);
        int end = text.IndexOf("\0");
        // A NUL at index 0 gives end 0, and then the whole decoded text is returned.
        return end > 0 ? text.Substring(0, end) : text;
    }
}

public enum EventDef
{
    //Send proto
    SendProto,

    //Receive proto
    RecvProto,

    //parse proto
    ParseProto,

    StartRecordVideo,

    StopRecordVideo,

    //连接成功
    ConnectSuccess,

    //关闭连接
    CloseConnect,

    //关闭连接成功
    DisConnectSuccess,

    //更新战队Logo
    UpateTeamLogo,

    //更新比赛进度
    //打印比赛进程
    GameProgressNotify,

    UIBuffChange,

    ExceptionRecorcdUpdate,
};

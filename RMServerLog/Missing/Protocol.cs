// The log window's messages to and from the server are the game's own (001_UnityEngine/src/Protocal.cs, KejiNetwork_Message.cs, ids from S0ProtoDef.cs):
// Game is referenced under the alias `game`, so its global types don't hide the window's WPF names, and these aliases name them for the window's files.
extern alias game;

global using ProtoDef = game::S0ProtoDef;
global using ProtoManager = game::ProtoManager;
global using ProtoClientHeader = game::ProtoClientHeader;
global using ClientLoginReq = game::ClientLoginReq;
global using ClientLoginAck = game::ClientLoginAck;
global using ClientHeartBeatData = game::ClientHeartBeatData;
global using ClientHeartBeatDataAck = game::ClientHeartBeatDataAck;
global using GameFinish = game::GameFinish;
global using ServerLogNotify = game::ServerLogNotify;
global using SchoolNameTolog = game::SchoolNameTolog;

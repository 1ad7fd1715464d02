using System;
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GetCheckCapAck //检测电容检测调取，上传数据
{
    public float checked_cap;       //检测的电容值，单位 F
    public float voltage_first;     //刚检测时电容端电压，单位 V
    public float voltage_final;     //检测结束时的电容端电压，单位 V
    public float measure_time;      //检测时常，单位秒
    public float output_q_energy;   //检测过程中输出给电容的能量，单位 J
    public float recharing_q_energy;//充电比赛阶段电容获取能量值
    public UInt32 date;             //检测时间，字节含义与 0x0306 一致
    public UInt32 time;             //检测时间，字节含义与 0x0306 一致
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GetCheckCapReq
{
    public byte res;
};

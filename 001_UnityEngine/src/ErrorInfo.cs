using System;
using System.Runtime.InteropServices;
using UnityEngine;

//Exception 0x0020               Info UI
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ErrorInfo
{
    public byte errorCode;
}

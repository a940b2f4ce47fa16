/*
 * Holds the value types passed between the managed code and the native scanning library declared
 * in HM_UDM_DLL: positions, mark and laser parameter blocks, result and status enums, and a
 * message record. Field order and field types set the binary layout the native functions receive,
 * so reordering or retyping fields changes what they read.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CyveLin
{
public enum enumResult
{
    HM_OK,
    HM_FAILED,
    HM_UNKNOW,
}
public enum enumConnectStatus
{
    HM_DEV_Connect,
    HM_DEV_Ready,
    HM_DEV_NotAvailable,
}
/// <summary>
/// This has four floats in default sequential layout, 16 bytes in total. It is passed by value to
/// UDM_Line2D and the circle calls, and in arrays to the polyline calls.
/// </summary>
public struct structUdmPos
{
    public float x;
    public float y;
    public float z;
    public float a;
}
public struct STMarkSetting
{
    public int nMarkV;
    public int nMarkDelay;
    public int nJumpDelay;
    public int nPolygonDelay;
    public int nLeadTime;
    public int nExtendTime;
    public int nXMarkVGate;
    public int nYMarkVGate;
    public int nZMarkVGate;
    public int nJumpSpeed;
};
/// <summary>
/// Pack = 1 removes padding. The 20 int fields take 80 bytes and the four one-byte bools follow
/// directly, giving 84 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct STLaserSetting
{
    public int nLaserTotalDelay;
    public int nLaserOnDelay;
    public int nLaserOffDelay;
    public int nFPSLength;
    public int nFPSDelay;
    public int nQDelay;
    public int nQWidth;
    public int nQPeriod;
    public int nQStandbyWidth;
    public int nQStandbyPeriod;
    public int nLaserPower;
    public int nFPSStart;
    public int nFPSMode;
    public int nQControlMode;
    public int nAnalogMode;
    public int nWaveform;
    public int nFPSTime;
    public int nFPSPower;
    public int nIdlePower;
    public int nStandyPower;       
    /// <summary>
    /// Without U1, a bool marshals as a four-byte Win32 BOOL. That would widen each of these fields
    /// and shift the layout.
    /// </summary>
    [MarshalAs(UnmanagedType.U1)]
    public bool bLaserOutLevel;
    [MarshalAs(UnmanagedType.U1)]
    public bool bEnterStandyPower;
    [MarshalAs(UnmanagedType.U1)]
    public bool bLaserPowerMode;
    [MarshalAs(UnmanagedType.U1)]
    public bool bLaserEnable;
};
public struct paraInfoStruct
{
    public uint a;
    public Int32 b;
};
public enum OffsetReceiveStatus
{
    Default = 0,
    OK = 1,
    NG = 2,
    ShapeCountError = 3,
    FormatError = 4
}
public enum SafetyStatus
{
    Default = 0,
    EmergencyStop = 1,
    SafetyDoor = 2,
    LockLaserOn = 3,
    LaserOn = 4,
    LaserOnError = 5,
    XInitializeAlarm = 6,
    YInitializeAlarm = 7,
    XEncoderAlarm = 8,
    YEncoderAlarm = 9,
    XTemperAlarm = 10,
    YTemperAlarm = 11,
    XCurrentAlarm = 12,
    YCurrentAlarm = 13,
    GalvoInitializeAlarm = 14,
    GalvoStatusNoConnect = 15,
    SystemAlarm = 16
}
public delegate void updateDeviceList(object sender, UpdateDeviceListEventArgs e);
/// <summary>
/// Default sequential layout applies here. lpData is marshaled as a pointer to a null-terminated
/// ANSI copy of the string, and DataLength is not computed from that string.
/// </summary>
public struct SENDDATASTRUCT
{
    public UInt32 dwData;
    public Int32 DataLength;
    [MarshalAs(UnmanagedType.LPStr)]
    public string lpData;
};
}

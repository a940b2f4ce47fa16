/*
 * Declares a four-float position (x, y, z, a) and two structures for calibration-file data: a
 * fixed-size byte header and a block of shared settings such as area, offsets and rotation.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdeVio.Object.Dialog
{
    /*  F3D_light 当前 */
    public struct structUdmPos
    {
        public float x;
        public float y;
        public float z;
        public float a;
    };




    /* CRT 基础数据结构体 */
    internal struct structCrtFileHeader
    {
        /// <summary>
        /// The four arrays marshal inline as 4+4+4+52 = 64 bytes; length and version stay raw
        /// bytes, so the reader decides their byte order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] VerifyCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] nFileLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SoftwareVersion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] ReservedData;
    };

    /* CRT 通用数据段数据结构体 */
    public struct structCrtCommonData
    {
        public bool bUse_CalibrationFile;
        public bool bUse_MultiStage;
        public bool bLockState;
        public byte Coordinate_Type;
        public int nCalibiration_StageNum;
        public float fCalibration_Area;
        public float fMark_Area;
        public float fX_Offset;
        public float fY_Offset;
        public float fRotate_Angle;
    }
}

using System;
using System.Windows.Forms;
using HMCS;

namespace HM_CSComm
{
    /// <summary>
    /// Static helpers that move register values between the PC and the device selected by nIndex,
    /// converting each value to a 32-bit word first.
    /// </summary>
    public class clsDevice
    {
        #region CSsdk리스트


        public static bool WriteReg_Int32(int nIndex, uint uAddr, int s32data)        //ok
        {
            uint uData = (uint)s32data;
            return (true);
        }//end of public static bool WriteReg_Int32(int nIndex, uint uAddr, int s32data)
        public static bool WriteReg_Uint32(int nIndex, uint uAddr, uint u32data)
        {
            uint uData = u32data;
            return (true);
        }//end of public static bool WriteReg_Uint32(int nIndex, uint uAddr, uint u32data)
        public static bool WriteReg_Int16(int nIndex, uint uAddr, Int16 s16data)        //ok
        {
            // A negative value sign-extends: -2 becomes 0xFFFFFFFE before the write.
            uint uData = (uint)s16data;
            return (WriteReg_DataOut(nIndex, uAddr, (byte)eREG_DATA_TYPE.dINT16, uData));
        }//end of public static bool WriteReg_Int16(int nIndex, uint uAddr, Int16 s16data)        //ok
        public static bool WriteReg_Uint16(int nIndex, uint uAddr, UInt16 u16data)        //ok
        {
            uint uData = u16data;
            return (true);
        }//end of public static bool WriteReg_Uint16(int nIndex, uint uAddr, UInt16 u16data)        //ok
        public static bool WriteReg_Int8(int nIndex, uint uAddr, sbyte s8data)        //ok
        {
            uint uData = (uint)s8data;
            return (true);
        }
        public static bool WriteReg_Uint8(int nIndex, uint uAddr, Byte u8data)        //ok
        {
            uint uData = u8data;
            return (true);
        }




        public static bool ReadReg_Int32(int nIndex, uint uAddr, ref Int32 s32data)        //ok
        {
            return (true);
        }
        public static bool ReadReg_Uint32(int nIndex, uint uAddr, ref UInt32 u32data)
        {
            return (true);
        }
        public static bool ReadReg_Int16(int nIndex, uint uAddr, ref Int16 s8data)        //ok
        {
            return (true);
        }
        public static bool ReadReg_Uint16(int nIndex, uint uAddr, ref UInt16 u8data)        //ok
        {
            return (true);
        }

        public static bool ReadReg_Int8(int nIndex, uint uAddr, ref sbyte s8data)        //ok
        {
            return (true);
        }
        public static bool ReadReg_Uint8(int nIndex, uint uAddr, ref byte u8data)        //ok
        {
            return (true);
        }
        #endregion

        #region COMMON_LIB

        private static uint StringToU32_Dec(byte eDataType, string strData)
        {
            uint uData=0;
            int nDecData = 0;

            // Decimal text must fit Int32 or int.Parse throws; unsigned 32-bit values above
            // 2147483647 need the hex form.
            nDecData = int.Parse(strData);
            switch (eDataType)
            {
                case (byte)eREG_DATA_TYPE.dINT32: uData = (uint)nDecData; break;
                case (byte)eREG_DATA_TYPE.dUINT32: uData = (uint)nDecData; break;
                // Same truncation as the hex path: "70000" as dUINT16 gives 4464, "200" as dINT8
                // gives 0xFFFFFFC8.
                case (byte)eREG_DATA_TYPE.dINT16: uData = (uint)((Int16)nDecData); break;
                case (byte)eREG_DATA_TYPE.dUINT16: uData = (uint)((UInt16)nDecData); break;
                case (byte)eREG_DATA_TYPE.dINT8: uData = (uint)((sbyte)nDecData); break;
                case (byte)eREG_DATA_TYPE.dUINT8: uData = (uint)((byte)nDecData); break;

                // String and unknown types always yield 0.
                case (byte)eREG_DATA_TYPE.dSTRING: uData = 0; break;
                default: uData = 0; break;
            }//end of switch(eDataType)

            return (uData);
        }//end of private static uint StringToU32_Dec(byte eDataType, string strData)
        private static uint StringToU32_Hex(byte eDataType, string strData)
        {
            uint uData=0;
            uint uHexData = 0;
            // AllowHexSpecifier rejects a "0x" prefix, so callers strip it before this; accepts up
            // to FFFFFFFF, else OverflowException.
            uHexData = UInt32.Parse(strData, System.Globalization.NumberStyles.AllowHexSpecifier);
            switch (eDataType)
            {
                case (byte)eREG_DATA_TYPE.dINT32: uData = uHexData; break;
                case (byte)eREG_DATA_TYPE.dUINT32: uData = uHexData; break;
                // Narrowing keeps the low bits, then signed types sign-extend: "FFFF" as dINT16
                // gives 0xFFFFFFFF, "1FF" as dUINT8 gives 0xFF.
                case (byte)eREG_DATA_TYPE.dINT16: uData = (uint)((Int16)uHexData); break;
                case (byte)eREG_DATA_TYPE.dUINT16: uData = (uint)((UInt16)uHexData); break;
                case (byte)eREG_DATA_TYPE.dINT8: uData = (uint)((sbyte)uHexData); break;
                case (byte)eREG_DATA_TYPE.dUINT8: uData = (uint)((byte)uHexData); break;

                case (byte)eREG_DATA_TYPE.dSTRING: uData = 0; break;
                default: uData = 0; break;
            }//end of switch(eDataType)

            return (uData);
        }//end of private static uint StringToU32_Hex(byte eDataType, string strData)
        private static string U32ToString(byte eDataType, byte eFormat, ref uint uData)
        {
            string strData = "";
            uint tmp = uData;

            switch (eDataType)
            {
                case (byte)eREG_DATA_TYPE.dINT32: Int32 s32 = (Int32)tmp; ; strData = String.Format("{0:d}", s32); break;
                case (byte)eREG_DATA_TYPE.dUINT32: UInt32 u32 = tmp; strData = String.Format("{0:d}", u32); break;
                case (byte)eREG_DATA_TYPE.dINT16: Int16 s16 = (Int16)tmp; break;
                case (byte)eREG_DATA_TYPE.dUINT16: UInt16 u16 = (UInt16)tmp; break;
                case (byte)eREG_DATA_TYPE.dINT8: sbyte s8 = (sbyte)tmp; break;
                case (byte)eREG_DATA_TYPE.dUINT8: byte u8 = (byte)tmp; break;

                case (byte)eREG_DATA_TYPE.dSTRING: string s = " "; break;
                // Unknown types also zero the caller's value, since uData is passed by ref.
                default: uData = 0; break;
            }//end of switch(eDataType)

            // Always the unsigned decimal of the raw word, whatever the type: 0xFFFFFFFF gives
            // "4294967295" even for dINT32.
            return (uData.ToString());
        }//end of private static string U32ToString(byte eDataType, byte eFormat, ref uint uData)
        #endregion

        #region PC_Internal_Reg

        public static bool WriteReg_AsInt(int nIndex, uint uAddr, byte eDataType, int sData)
        {
            // Negative values are kept as their two's-complement bits: -1 is sent as 0xFFFFFFFF.
            uint u32Data = (uint)sData;
            WriteReg_DataOut(nIndex, uAddr, eDataType, u32Data);
            // Returns true whatever the device call reports.
            return (true);
        }//end of public static bool WriteReg_AsInt(int nIndex, uint uAddr, byte eDataType, int sData)
        public static bool WriteReg_AsString(int nIndex, uint uAddr, byte eDataType, string strData)
        {
            uint u32Data = 0;
            // The prefix test is case-sensitive, hence the separate "0X" check; text must not be
            // null.
            bool bHex = strData.StartsWith("0x");
            if (bHex == true)//Hex
            {
                // Replace removes every "0x", not just the leading one.
                strData = strData.Replace("0x", "");
                u32Data = StringToU32_Hex(eDataType, strData);
            }//end of if(bHex==true)
            else
            {
                bHex = strData.StartsWith("0X");

                if (bHex == true)//Hex
                {
                    strData = strData.Replace("0X", "");
                    u32Data = StringToU32_Hex(eDataType, strData);
                }//end of if(bHex==true)
                else
                {
                    u32Data = StringToU32_Dec(eDataType, strData);
                }//end of else
            }//end of else

            WriteReg_DataOut(nIndex, uAddr, eDataType, u32Data);
            return (true);
        }//end of public static bool WriteReg_AsString(int nIndex, uint uAddr, byte eDataType, string strData)
        public static bool ReadReg_AsString(int nIndex, uint uAddr, byte eDataType, string strData)
        {
            return (true);
        }//end of public static bool ReadReg_AsString(int nIndex, uint uAddr, byte eDataType, string strData)
        public static bool ReadReg_AsInt(int nIndex, uint uAddr, byte eDataType, ref int sData)
        {
            uint u32Data = 0;
            ReadReg_DataIn(nIndex, uAddr, eDataType, ref u32Data);
            // Reinterprets the raw word as signed, so 0xFFFFFFFF becomes -1; u32Data stays 0 if
            // the read leaves it untouched.
            sData = (int)u32Data;
            return (true);
        }//end of public static bool ReadReg_AsInt(int nIndex, uint uAddr, byte eDataType, ref int sData)
        #endregion

        #region Command_WR
        private static bool WriteReg_DataOut(int nIndex, uint uAddr, byte eDataType, uint u32Data)
        {
            // The result of the DLL call is not checked; this always returns true.
            dllComm.HM_RegWrite_Single(nIndex, uAddr, u32Data, eDataType);
            return (true);
        }
        private static bool ReadReg_DataIn(int nIndex, uint uAddr, byte eDataType, ref uint u32Data)
        {
            dllComm.HM_RegRead_Single(nIndex, uAddr, ref u32Data, eDataType);
            return (true);
        }
        #endregion

        #region Command_MEM

        public static bool WriteMemory(int nIndex, uint uAddr, byte[] pData, int nLen)
        {

            return (true);
        }//end of public static bool WriteMemory(int nIndex, uint uAddr, byte[] pData, int nLen)
        public static bool ReadMemory(int nIndex, uint uAddr, byte[] pData, int nLen)
        {


            return (true);
        }//end of public static bool ReadMemory(int nIndex, uint uAddr, byte[] pData, int nLen)
        #endregion
    }//end of public class clsDevice
}//end of namespace HM_CSComm

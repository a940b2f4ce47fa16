/*
 * Wraps the native device library dllComm for one active device. Nearly every call forwards to it
 * with m_nActiveIndex, which callers set through SetActiveDeviceIndex, because connecting does not
 * change it. HM_Connect and HM_DisConnect keep a single connection flag, and _CheckConnectionState
 * checks it before a breakpoint is added. Register values travel as a UInt32 carrier: the typed
 * and As* methods cast to or from UInt32, the string paths parse decimal or 0x-prefixed hex text
 * with StringToU32 and render it with U32ToString, and each single-register access passes through
 * RegRead_DataIn or RegWrite_DataOut. Memory, flash, stream, debug and DAQ methods pass their
 * arguments straight through and return the library's int code.
 */
using HM_Common;
using System;
using System.Text;
using System.Windows.Forms;


namespace HM_CSComm
{
    public partial class clsDeviceManager
    {
        


        /// <summary>
        /// Device index that every register, memory, stream, debug and DAQ call below passes to the
        /// library; starts at 0 and is changed only by SetActiveDeviceIndex.
        /// </summary>
        private int m_nActiveIndex = 0;

        /// <summary>
        /// Stores the index without checking it against HM_CommGetDeviceCount, so an out-of-range
        /// index shows up only in the library's return codes on later calls.
        /// </summary>
        public void SetActiveDeviceIndex(int nIndex)
        {
            m_nActiveIndex = nIndex;
        }
        public int GetActiveDeviceIndex()
        {
            return m_nActiveIndex;
        }


        /// <summary>
        /// One flag for the whole manager, not one per device: HM_Connect sets it from its result,
        /// HM_DisConnect clears it, and _CheckConnectionState reads it.
        /// </summary>
        private bool m_bConnectionState = false;

        /// <summary>
        /// Held for callers through the setter and getter below; no other code in this file reads
        /// it.
        /// </summary>
        private UInt64 m_uActiveDeviceIP = 0;
        public void SetActiveDeviceIP(UInt64 uActiveDeviceIP)
        {
            m_uActiveDeviceIP = uActiveDeviceIP;
        }
        public UInt64 GetActiveDeviceIP()
        {
            return m_uActiveDeviceIP;
        }

        /// <summary>
        /// When the flag is false, shows a modal message box and returns ERROR, so it must run
        /// where a message box can be shown; it reports only the stored flag and does not ask the
        /// library.
        /// </summary>
        public enumResult _CheckConnectionState()
        {
            if (false == m_bConnectionState)
            {
                MessageBox.Show("设备未连接....");
                return enumResult.ERROR;
            }

            return enumResult.OK;
        }
        /// <summary>
        /// Passes the window handle and message number straight to the library and returns its code
        /// unchanged.
        /// </summary>
        public int HM_CommInit(IntPtr hWnd_DeviceStatusUpdate, UInt32 uMsg_DeviceStatusUpdate)
        {
            return dllComm.HM_CommInit(hWnd_DeviceStatusUpdate, uMsg_DeviceStatusUpdate);
        }
        /// <summary>
        /// Walks every index the library reports and disconnects each one whose status is 0, then
        /// shuts the library down; with a count of 0 it goes straight to HM_CommDeInit.
        /// </summary>
        public int HM_CommDeInit()
        {
            UInt32 uDeviceCount = 0;
            dllComm.HM_CommGetDeviceCount(ref uDeviceCount);

            for (int i = 0; i < uDeviceCount; ++i)
            {
                if (0 == HM_GetDeviceStatusByIndex(i))
                {
                    // Calls the library's disconnect directly instead of this class's
                    // HM_DisConnect, so m_bConnectionState keeps its value here.
                    dllComm.HM_DisConnect(i);
                }
            }

            return dllComm.HM_CommDeInit();
        }
        /// <summary>
        /// Connecting does not touch m_nActiveIndex, so the device used by later calls is still the
        /// one chosen through SetActiveDeviceIndex.
        /// </summary>
        public int HM_Connect(int nIndex)
        {
            // Any return other than OK, including codes enumResult does not name, clears the flag;
            // a failed connect to one index therefore clears it even after another index
            // connected.
            enumResult eResult = (enumResult)dllComm.HM_Connect(nIndex);

            if (enumResult.OK == eResult)
            {
                m_bConnectionState = true;//connect
            }
            else
            {
                m_bConnectionState = false;
            }

            return (int)eResult;
        }
        public int HM_DisConnect(int nIndex)
        {
            // The flag is cleared before the library call, whatever that call returns.
            m_bConnectionState = false;
            return dllComm.HM_DisConnect(nIndex);
        }
        public int HM_CommGetDeviceCount(ref UInt32 nCount)
        {
            return dllComm.HM_CommGetDeviceCount(ref nCount);
        }
        public int HM_GetDeviceStatusByIndex(int nIndex)
        {
            return dllComm.HM_GetDeviceStatusByIndex(nIndex);
        }
        /// <summary>
        /// strIP goes to the library as given; the result is the library's code.
        /// </summary>
        public int HM_ScanDevice(string strIP)
        {
            return dllComm.HM_ScanDevice(strIP);
        }
        public int HM_SendSoftwareShutDown(int nIndex)
        {
            return dllComm.HM_SendSoftwareShutDown(nIndex);
        }


        /// <summary>
        /// The cast keeps the two's-complement bits, so -1 goes out as 0xFFFFFFFF with type code 0.
        /// </summary>
        public int RegWrite_Int32(UInt32 uAddr, Int32 s32data)
        {
            UInt32 uData = (UInt32)s32data;
            return RegWrite_DataOut(uAddr, 0, uData);
        }
        public int RegWrite_Uint32(UInt32 uAddr, UInt32 u32data)
        {
            UInt32 uData = u32data;
            return RegWrite_DataOut(uAddr, 1, uData);
        }
        /// <summary>
        /// The cast sign-extends, so -2 becomes 0xFFFFFFFE before it is sent with type code 2.
        /// </summary>
        public int RegWrite_Int16(UInt32 uAddr, Int16 s16data)
        {
            UInt32 uData = (UInt32)s16data;
            return RegWrite_DataOut(uAddr, 2, uData);
        }
        public int RegWrite_Uint16(UInt32 uAddr, UInt16 u16data)
        {
            // Widened with zero fill, so 0xFFFF stays 0x0000FFFF.
            UInt32 uData = u16data;
            return RegWrite_DataOut(uAddr, 3, uData);
        }
        public int RegWrite_Int8(UInt32 uAddr, sbyte s8data)
        {
            // Sign-extended like the Int16 case: -128 becomes 0xFFFFFF80.
            UInt32 uData = (UInt32)s8data;
            return RegWrite_DataOut(uAddr, 4, uData);
        }
        public int RegWrite_Uint8(UInt32 uAddr, byte u8data)
        {
            UInt32 uData = u8data;
            return RegWrite_DataOut(uAddr, 5, uData);
        }



        public int RegRead_Int32(UInt32 uAddr, ref Int32 s32data)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, 0, ref uData);
            // The raw UInt32 is reinterpreted, so 0xFFFFFFFF reads as -1; the ref value is
            // assigned whatever result reports.
            s32data = (Int32)uData;
            return result;
        }
        public int RegRead_Uint32(UInt32 uAddr, ref UInt32 u32data)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, 1, ref uData);
            u32data = uData;
            return result;
        }
        public int RegRead_Int16(UInt32 uAddr, ref Int16 s16data)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, 2, ref uData);
            // Narrowing keeps only the low 16 bits, so a raw 0x0001FFFF reads as -1 here and as
            // 65535 in RegRead_Uint16.
            s16data = (Int16)uData;
            return result;
        }
        public int RegRead_Uint16(UInt32 uAddr, ref UInt16 u16data)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, 3, ref uData);
            u16data = (UInt16)uData;
            return result;
        }
        public int RegRead_Int8(UInt32 uAddr, ref sbyte s8data)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, 4, ref uData);
            // Keeps only the low 8 bits: 0x000001FF reads as -1 here and as 255 in RegRead_Uint8.
            s8data = (sbyte)uData;
            return result;
        }
        public int RegRead_Uint8(UInt32 uAddr, ref byte u8data)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, 5, ref uData);
            u8data = (byte)uData;
            return result;
        }



        /// <summary>
        /// Returns 0 for text that Int32.TryParse rejects, except uint32 text that UInt32.TryParse
        /// accepts, so a failed parse cannot be told apart from "0". Example: "-1" gives 0xFFFFFFFF for int16 and
        /// 0x0000FFFF for uint16.
        /// </summary>
        public UInt32 StringToU32_Dec(byte eDataType, string strData)
        {

            UInt32 ret = 0;
            Int32 data = 0;
            // Text outside the Int32 range fails this parse. Only DF_uint32 gets a second,
            // unsigned parse, so "4294967295" gives 0xFFFFFFFF for uint32 but 0 for int32.
            if (false == Int32.TryParse(strData, out data))
            {
                UInt32 u32Data = 0;
                if (eDataType == (byte)emDataFormat.DF_uint32 && true == UInt32.TryParse(strData, out u32Data))
                {
                    return u32Data;
                }
                return 0;
            }

            switch (eDataType)
            {

                case (byte)emDataFormat.DF_int32: ret = (UInt32)data; break;//int32
                case (byte)emDataFormat.DF_uint32: ret = (UInt32)data; break;//uint32
                // Values outside the Int16 range wrap first: 40000 becomes -25536 and then
                // 0xFFFF9C40.
                case (byte)emDataFormat.DF_int16: ret = (UInt32)(Int16)data; break;//int16
                case (byte)emDataFormat.DF_uint16: ret = (UInt16)data; break;//uint16
                case (byte)emDataFormat.DF_int8: ret = (UInt32)(sbyte)data; break;//int8
                // Only the low byte survives, so 300 becomes 44.
                case (byte)emDataFormat.DF_uint8: ret = (byte)data; break;//uint8
                // Any nonzero number, negatives included, becomes 1.
                case (byte)emDataFormat.DF_bool: ret = (UInt32)(data != 0 ? 1 : 0); break;//bool

                // error
                case (byte)emDataFormat.DF_fp32: break;
                // These cases, like DF_fp32 above them, leave ret at 0; StringToU32 converts float
                // text itself when it parses as a float.
                case (byte)emDataFormat.DF_INT19: break;
                case (byte)emDataFormat.DF_QInt16: break;
                case (byte)emDataFormat.DF_QUint16: break;
                case (byte)emDataFormat.DF_MTN: break;

                case (byte)emDataFormat.DF_char: ret = 0; break;
                default: ret = 0; break;//string ==>0
            }
            return ret;
        }
        /// <summary>
        /// Parses the text after the prefix with UInt32.Parse, so empty text, non-hex characters or
        /// a value above 0xFFFFFFFF throw instead of giving a code. DF_bool has no case here and
        /// falls to the default, which yields 0.
        /// </summary>
        private UInt32 StringToU32_Hex(byte eDataType, string strData)
        {
            UInt32 ret = 0;
            UInt32 u32Data = UInt32.Parse(strData, System.Globalization.NumberStyles.AllowHexSpecifier);

            switch (eDataType)
            {
                case (byte)emDataFormat.DF_int32: ret = (UInt32)u32Data; break;//int32
                case (byte)emDataFormat.DF_uint32: ret = (UInt32)u32Data; break;//uint32
                // "FFFF" is read as -1 and sign-extended to 0xFFFFFFFF; "1FFFF" keeps only its low
                // half and also gives 0xFFFFFFFF.
                case (byte)emDataFormat.DF_int16: ret = (UInt32)(Int16)u32Data; break;//int16
                case (byte)emDataFormat.DF_uint16: ret = (UInt16)u32Data; break;//uint16
                case (byte)emDataFormat.DF_int8: ret = (UInt32)(sbyte)u32Data; break;//int8
                // "1FF" keeps only the low byte, 0xFF.
                case (byte)emDataFormat.DF_uint8: ret = (byte)u32Data; break;//uint8

                // error
                case (byte)emDataFormat.DF_fp32: break;
                case (byte)emDataFormat.DF_INT19: break;
                case (byte)emDataFormat.DF_QInt16: break;
                case (byte)emDataFormat.DF_QUint16: break;
                case (byte)emDataFormat.DF_MTN: break;

                case (byte)emDataFormat.DF_char: ret = 0; break;
                default: ret = 0; break;//string ==>0
            }
            return ret;
        }
        /// <summary>
        /// Reinterprets the raw register bits as eDataType and formats them with the pattern
        /// clsDataFormat gives for eFormat. DF_INT19, the Q types, DF_char and unknown codes return
        /// an empty string.
        /// </summary>
        private static string U32ToString(byte eDataType, byte eFormat, UInt32 uData)
        {
            string strData = "";
            UInt32 u32Data = uData;
            switch (eDataType)
            {
                case (byte)emDataFormat.DF_int32:
                    {
                        // The cast reinterprets the bits, so 0xFFFFFFFF prints as -1, while the
                        // DF_uint32 case prints 4294967295.
                        int nData = (int)(u32Data);
                        strData = string.Format(clsDataFormat.DataFormat_GetFormatString(eFormat), nData);
                    }
                    break;
                case (byte)emDataFormat.DF_uint32:
                    {
                        UInt32 uiData = (u32Data);
                        strData = string.Format(clsDataFormat.DataFormat_GetFormatString(eFormat), uiData);
                    }
                    break;
                case (byte)emDataFormat.DF_int16:
                    {
                        // Only the low 16 bits count, so 0x00018000 prints as -32768.
                        Int16 nData = (Int16)(u32Data);
                        strData = string.Format(clsDataFormat.DataFormat_GetFormatString(eFormat), nData);
                    }
                    break;
                case (byte)emDataFormat.DF_uint16:
                    {
                        UInt16 unData = (UInt16)(u32Data);
                        strData = string.Format(clsDataFormat.DataFormat_GetFormatString(eFormat), unData);
                    }
                    break;
                case (byte)emDataFormat.DF_int8:
                    {
                        sbyte s8Data = (sbyte)u32Data;
                        strData = string.Format(clsDataFormat.DataFormat_GetFormatString(eFormat), s8Data);
                    }
                    break;
                case (byte)emDataFormat.DF_uint8:
                    {
                        byte u8Data = (byte)u32Data;
                        strData = string.Format(clsDataFormat.DataFormat_GetFormatString(eFormat), u8Data);
                    }
                    break;
                case (byte)emDataFormat.DF_fp32:
                    {
                        UInt32 u32tempData = u32Data;
                        // The config library turns the bits into a float. The float becomes text
                        // in the current culture before formatting, so the pattern receives a
                        // string, not a number.
                        float fData = dllConfigData.HM_DataConfig_u32_to_fp32(u32tempData);
                        strData = fData.ToString();
                        strData = string.Format(clsDataFormat.DataFormat_GetFormatString(eFormat), strData);
                    }
                    break;
                case (byte)emDataFormat.DF_INT19: break;
                case (byte)emDataFormat.DF_QInt16: break;
                case (byte)emDataFormat.DF_QUint16: break;
                case (byte)emDataFormat.DF_bool:
                    {
                        // Any nonzero value counts as true.
                        if (u32Data != 0)
                        {
                            strData = "是";
                        }
                        else
                        {
                            strData = "否";
                        }
                    }
                    break;
                case (byte)emDataFormat.DF_char:
                    break;
                default: break;
            }
            return strData;
        }

        /// <summary>
        /// A "0x" or "0X" prefix selects hex parsing; any other text is parsed as decimal. Decimal
        /// text that is not a valid number returns false; hex parse problems show up as an
        /// exception.
        /// </summary>
        public bool StringToU32(string strData, byte eDataType, ref UInt32 uData)
        {
            // strData must not be null, because StartsWith is called on it at once. Replace
            // removes every "0x" in the text, not only the leading one, before the hex parse.
            if (strData.StartsWith("0x") == true)
            {
                strData = strData.Replace("0x", "");
                uData = StringToU32_Hex(eDataType, strData);
            }
            else if (strData.StartsWith("0X") == true)
            {
                strData = strData.Replace("0X", "");
                uData = StringToU32_Hex(eDataType, strData);
            }
            else
            {
                Int32 nCheck = 0;
                UInt32 uCheck = 0;
                float fData = 0;
                bool bData = false;
                // Float text is accepted this way only for DF_fp32; the library turns the float
                // into its UInt32 bit pattern, and the method returns early.
                if (eDataType == (byte)emDataFormat.DF_fp32 && true == float.TryParse(strData, out fData))
                {
                    uData = dllConfigData.HM_DataConfig_fp32_to_u32(fData);
                    return true;
                }
                // bool.TryParse accepts only "true" or "false" in any letter case. Digits such as
                // "1" fall through to the integer path, where StringToU32_Dec maps any nonzero
                // value to 1.
                if (eDataType == (byte)emDataFormat.DF_bool && true == bool.TryParse(strData, out bData))
                {
                    uData = bData ? 1u : 0u;
                    return true;
                }
                // The check accepts anything that parses as Int32 or UInt32, so empty or
                // non-numeric text returns false and leaves uData unchanged.
                if (false == Int32.TryParse(strData, out nCheck) && false == UInt32.TryParse(strData, out uCheck))
                {
                    return false;
                }
                uData = StringToU32_Dec(eDataType, strData);
            }

            return true;
        }
        /// <summary>
        /// Accepts decimal text in the Int32 range, or hex text after a 0x or 0X prefix that fits
        /// 32 bits. "0xFFFFFFFF" passes because the hex style reads it as -1, while "3000000000"
        /// and a bare "0x" fail; null text throws.
        /// </summary>
        public static bool StringIsDigit(string strData)
        {

            if (strData.StartsWith("0x") == true)
            {
                strData = strData.Replace("0x", "");
                int data = 0;
                if (false == Int32.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier, null, out data))
                {
                    return false;
                }
            }
            else if (strData.StartsWith("0X") == true)
            {
                strData = strData.Replace("0X", "");
                int data = 0;
                if (false == Int32.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier, null, out data))
                {
                    return false;
                }
            }
            else
            {
                Int32 data = 0;
                if (false == Int32.TryParse(strData, out data))
                {
                    return false;
                }
            }

            return true;
        }







        public int HM_RegWrite_AsInt(UInt32 uAddr, byte eDataType, Int32 sData)
        {
            // The signed value is reinterpreted as UInt32 bits and sent with the caller's type
            // code, which is forwarded without a check.
            UInt32 uData = (UInt32)sData;
            return RegWrite_DataOut(uAddr, eDataType, uData);
        }
        public int HM_RegWrite_AsUInt(UInt32 uAddr, byte eDataType, UInt32 uData)
        {
            return RegWrite_DataOut(uAddr, eDataType, uData);
        }
        /// <summary>
        /// The else branch runs when StringToU32 rejects the text.
        /// </summary>
        public int HM_RegWrite_AsString(UInt32 uAddr, byte eDataType, string strData)
        {
            // Exceptions from the hex parse inside StringToU32 are not caught here and reach the
            // caller.
            UInt32 uData = 0;
            if (true == StringToU32(strData, eDataType, ref uData))
            {
                return RegWrite_DataOut(uAddr, eDataType, uData);
            }
            else
            {
                return (int)(enumResult.ERROR);
            }
        }



        /// <summary>
        /// Appends to the caller's builder without clearing it, so reusing one builder joins the
        /// results. The text is built and appended whatever the library returns, so the returned
        /// code must be checked before the text is trusted.
        /// </summary>
        public int HM_RegRead_AsString(UInt32 uAddr, byte eDataType, byte eFormatType, StringBuilder strData)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, eDataType, ref uData);
            string strTempData = U32ToString(eDataType, eFormatType, uData);
            strData.Append(strTempData);
            return result;
        }
        public int HM_RegRead_AsInt(UInt32 uAddr, byte eDataType, ref Int32 sData)
        {
            UInt32 uData = 0;
            int result = RegRead_DataIn(uAddr, eDataType, ref uData);
            // Reinterprets the bits, so 0x80000000 becomes Int32.MinValue.
            sData = (Int32)uData;
            return result;
        }
        public int HM_RegRead_AsUInt(UInt32 uAddr, byte eDataType, ref UInt32 uData)
        {
            UInt32 u32Data = 0;
            int result = RegRead_DataIn(uAddr, eDataType, ref u32Data);
            uData = u32Data;
            return result;
        }




        /// <summary>
        /// Every single-register write in this class ends here and goes to m_nActiveIndex; the
        /// library takes the data before the type code.
        /// </summary>
        private int RegWrite_DataOut(UInt32 uAddr, byte eDataType, UInt32 u32Data)
        {
            return dllComm.HM_RegWrite_Single(m_nActiveIndex, uAddr, u32Data, eDataType);
        }
        /// <summary>
        /// Every single-register read ends here; through the ref parameter, u32Data keeps the
        /// caller's initial 0 unless the library writes it.
        /// </summary>
        private int RegRead_DataIn(UInt32 uAddr, byte eDataType, ref UInt32 u32Data)
        {
            return dllComm.HM_RegRead_Single(m_nActiveIndex, uAddr, ref u32Data, eDataType);
        }


        /// <summary>
        /// The buffer and length pass through unchanged; this method does not compare nLen with
        /// pData.Length.
        /// </summary>
        public int HM_MemoryRead(UInt32 uAddr, byte[] pData, UInt32 nLen)
        {
            return dllComm.HM_MemoryRead(m_nActiveIndex, uAddr, pData, nLen);
        }
        public int HM_MemoryWrite(UInt32 uAddr, byte[] pData, UInt32 nLen)
        {
            return dllComm.HM_MemoryWrite(m_nActiveIndex, uAddr, pData, nLen);
        }
        /// <summary>
        /// nRegCount and the buffer pass through unchanged, so sizing the buffer is up to the
        /// caller.
        /// </summary>
        public int HM_RegDataRead(UInt32 nStartReg, byte[] pData, UInt32 nRegCount)
        {
            return dllComm.HM_RegDataRead(m_nActiveIndex, nStartReg, pData, nRegCount);
        }
        public int HM_RegDataWrite(UInt32 nStartReg, byte[] pData, UInt32 nRegCount)
        {
            return dllComm.HM_RegDataWrite(m_nActiveIndex, nStartReg, pData, nRegCount);
        }

        public int HM_SystemReBoot()
        {
            return dllComm.HM_SystemReBoot(m_nActiveIndex);
        }

        /// <summary>
        /// The three byte arrays go to the library as given, with no length check here.
        /// </summary>
        public int HM_SetDeviceIPMaskGatewayMac(byte[] ip, byte[] mask, byte[] gateway)
        {
            return dllComm.HM_SetDeviceIPMaskGatewayMac(m_nActiveIndex, ip, mask, gateway);
        }


        public int HM_SystemSelfTest()
        {
            return dllComm.HM_SystemSelfTest(m_nActiveIndex);
        }
        public int HM_SystemParaWriteToFlash()
        {
            return dllComm.HM_SystemParaWriteToFlash(m_nActiveIndex);
        }
        public int HM_SystemUDMWriteToFlash()
        {
            return dllComm.HM_SystemUDMWriteToFlash(m_nActiveIndex);
        }
        public int HM_LaserPointerEnable(bool bEnable)
        {
            return dllComm.HM_LaserPointerEnable(m_nActiveIndex, bEnable);
        }
        public int HM_SetUDMOffset(float offsetX, float offsetY, float offsetZ)
        {
            return dllComm.HM_SetUDMOffset(m_nActiveIndex, offsetX, offsetY, offsetZ);
        }
        public int HM_SetGrayEnergyTable(UInt16[] uPower)
        {
            return dllComm.HM_SetGrayEnergyTable(m_nActiveIndex, uPower);
        }
        public int HM_MotorReEnable()
        {
            return dllComm.HM_MotorReEnable(m_nActiveIndex);
        }
        public int HM_UseCorrectTable(uint bUseCT)
        {
            return dllComm.HM_UseCorrectTable(m_nActiveIndex, bUseCT);
        }
        public int HM_CoordinateMode(uint nCSMode)
        {
            return dllComm.HM_CoordinateMode(m_nActiveIndex, nCSMode);
        }
        public int HM_CMD_ChirpStart()
        {
            return dllComm.HM_CMD_ChirpStart(m_nActiveIndex);
        }


        public int HM_CMD_ChirpStop()
        {
            return dllComm.HM_CMD_ChirpStop(m_nActiveIndex);
        }
        /// <summary>
        /// The caller's array goes through as given; its length is not checked here.
        /// </summary>
        public int HM_CMD_ChirpConfig(int[] pData)
        {
            return dllComm.HM_CMD_ChirpConfig(m_nActiveIndex, pData);
        }


        public int HM_StreamDownloadCancel()
        {
            return dllComm.HM_StreamDownloadCancel(m_nActiveIndex);
        }
        /// <summary>
        /// This start method and the ones below pass the file paths, sizes, window handle and
        /// message number to the library for m_nActiveIndex unchanged.
        /// </summary>
        public int HM_StreamDownloadStart_SDHC(string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamDownloadStart_SDHC(m_nActiveIndex, strLocalFilePath, strDeviceFilePath, hWnd, uMsg);
        }
        public int HM_StreamDownloadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamDownloadStart_QSPIFlash(m_nActiveIndex, strLocalFilePath, nStartPage, nTotalBytes, hWnd, uMsg);
        }
        public int HM_StreamDownloadStart_QSPIFlash_Correction(string strLocalFilePath, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamDownloadStart_QSPIFlash_Correction(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }
        public int HM_StreamDownloadStart_DDR_Common(string strLocalFilePath, UInt32 uAddr, int nLen, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamDownloadStart_DDR_Common(m_nActiveIndex, strLocalFilePath, uAddr, nLen, hWnd, uMsg);
        }
        public int HM_StreamDownloadStart_DDR_UDM(string strLocalFilePath, int bDebug, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamDownloadStart_DDR_UDM(m_nActiveIndex, strLocalFilePath, bDebug, hWnd, uMsg);
        }

        public int HM_StreamDownloadStart_DDR_Correction(string strLocalFilePath, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamDownloadStart_DDR_Correction(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }


        public int HM_StreamDownloadStart_PL(string strLocalFilePath, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamDownloadStart_PL(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }



        public int StreamUploadCancel()
        {
            return dllComm.StreamUploadCancel(m_nActiveIndex);
        }
        public int HM_StreamUploadStart_DDR_GlavoParam(string strLocalFilePath, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.HM_StreamUploadStart_DDR_GlavoParam(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }
        public int StreamUploadStart_SDHC(string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.StreamUploadStart_SDHC(m_nActiveIndex, strLocalFilePath, strDeviceFilePath, hWnd, uMsg);
        }
        public int StreamUploadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, UInt32 uMsg)
        {
            return dllComm.StreamUploadStart_QSPIFlash(m_nActiveIndex, strLocalFilePath, nStartPage, nTotalBytes, hWnd, uMsg);
        }

        public int StreamUploadStart_DDR_UDM(string strLocalFilePath, int bDebug, IntPtr hWnd, UInt32 uBinBlockIndex)
        {
            return dllComm.StreamUploadStart_DDR_UDM(m_nActiveIndex, strLocalFilePath, bDebug, hWnd, uBinBlockIndex);
        }



        /// <summary>
        /// m_hWnd here is a parameter, not a field; the window handle and the five handler
        /// delegates go to the library together with m_nActiveIndex.
        /// </summary>
        public int HM_DebugServerSetCallBack(IntPtr m_hWnd,
            FUN_UDM_DebugCallBack_RunningCtrlHandler pFUN_UDM_DebugCallBack_RunningCtrlHandler,
            FUN_UDM_DebugCallBack_BreakPointHandler pFUN_UDM_DebugCallBack_BreakPointHandler,
            FUN_UDM_DebugCallBack_MemorySpecHandler pFUN_UDM_DebugCallBack_MemorySpecHandler,
            FUN_UDM_DebugCallBack_DebugFeedBackInfoHandler pFUN_UDM_DebugCallBack_DebugFeedBackInfoHandler,
            FUN_UDM_DebugCallBack_RegSpecHandler pFUN_UDM_DebugCallBack_RegSpecHandler)
        {
            return dllComm.HM_DebugServerSetCallBack(m_nActiveIndex, m_hWnd, pFUN_UDM_DebugCallBack_RunningCtrlHandler, pFUN_UDM_DebugCallBack_BreakPointHandler,
                pFUN_UDM_DebugCallBack_MemorySpecHandler, pFUN_UDM_DebugCallBack_DebugFeedBackInfoHandler, pFUN_UDM_DebugCallBack_RegSpecHandler);
        }

        public int HM_DebugLoadC2dParam()
        {
            return dllComm.HM_DebugLoadC2dParam(m_nActiveIndex);
        }
        public int HM_DebugEnterDebugMode()
        {
            return dllComm.HM_DebugEnterDebugMode(m_nActiveIndex);
        }
        public int HM_DebugEnterExecMode()
        {
            return dllComm.HM_DebugEnterExecMode(m_nActiveIndex);
        }
        public int HM_DebugExitDebugMode()
        {
            return dllComm.HM_DebugExitDebugMode(m_nActiveIndex);
        }
        public int HM_DebugStep()
        {
            return dllComm.HM_DebugStep(m_nActiveIndex);
        }
        public int HM_DebugStepIn()
        {
            return dllComm.HM_DebugStepIn(m_nActiveIndex);
        }
        public int HM_DebugStepOut()
        {
            return dllComm.HM_DebugStepOut(m_nActiveIndex);
        }
        public int HM_DebugContinueRun()
        {
            return dllComm.HM_DebugContinueRun(m_nActiveIndex);
        }
        public int HM_DebugEnableBreakPoint()
        {
            return dllComm.HM_DebugEnableBreakPoint(m_nActiveIndex);
        }
        public int HM_DebugDisableBreakPoint()
        {
            return dllComm.HM_DebugDisableBreakPoint(m_nActiveIndex);
        }
        public int HM_DebugDeleteAllBreakPoint()
        {
            return dllComm.HM_DebugDeleteAllBreakPoint(m_nActiveIndex);
        }

        /// <summary>
        /// Of the methods in this file, only this one is gated by _CheckConnectionState: when the
        /// flag is false it shows the message and returns 1 without calling the library.
        /// </summary>
        public int HM_DebugAddBreakPoint(UInt32 nInstructionIndex)
        {
            if (enumResult.OK != _CheckConnectionState())
                return (1);
            else
                return dllComm.HM_DebugAddBreakPoint(m_nActiveIndex, nInstructionIndex);
        }
        public int HM_DebugDeleteBreakPoint(UInt32 nInstructionIndex)
        {
            return dllComm.HM_DebugDeleteBreakPoint(m_nActiveIndex, nInstructionIndex);
        }
        public int HM_DebugReset()
        {
            return dllComm.HM_DebugReset(m_nActiveIndex);
        }
        public int HM_DebugPause()
        {
            return dllComm.HM_DebugPause(m_nActiveIndex);
        }
        public int HM_QueryExecProcess()
        {
            return dllComm.HM_QueryExecProcess(m_nActiveIndex);
        }

        public int HM_DAQForcedStart(int nIndex)
        {
            return (dllComm.HM_DAQForcedStart(m_nActiveIndex));
        }

        public int HM_DAQForcedEnd(int nIndex)
        {
            return (dllComm.HM_DAQForcedEnd(m_nActiveIndex));
        }
        /// <summary>
        /// Both Int32 arguments are passed through unchanged.
        /// </summary>
        public int HM_DAQSetLoop(Int32 bLoop, Int32 nWaitTime)
        {
            return (dllComm.HM_DAQSetLoop(m_nActiveIndex, bLoop, nWaitTime));

        }
        /// <summary>
        /// The config struct is passed by ref, so the library can write back into the caller's
        /// copy; the callback and handler pointers pass through unchanged.
        /// </summary>
        public int HM_DAQThreadStart(ref cs_struct_DAQConfig pstructComm_DAQConfig, IntPtr pFun_DaqDataCallBack, IntPtr hDaqMsgHandler)
        {
            return (dllComm.HM_DAQThreadStart(m_nActiveIndex, ref pstructComm_DAQConfig, pFun_DaqDataCallBack, hDaqMsgHandler));
        }


        public int HM_DAQThreadEnd()
        {
            return (dllComm.HM_DAQThreadEnd(m_nActiveIndex));
        }







    }
}

/*
 * Wraps a native communication layer (dllComm) so the rest of the program can reach one or more
 * devices by index. Many methods pass straight through to dllComm and use the stored active index.
 * The explicit-index variants let a second device be driven without changing that index. Register
 * values travel as one 32-bit word plus a byte type code from HM_Common.clsEnumDataType: narrow
 * signed values are sign-extended before a write and truncated after a read. String helpers turn
 * decimal or 0x-prefixed hex text into that word and format words back into text. HM_CommInit
 * comes before the other calls, and HM_CommDeInit disconnects the devices that report status 0
 * before it shuts the layer down.
 */
using System;
using System.Linq;
using System.Text;

namespace HM_CSComm
{
    public class clsDeviceManager
    {
        /// <summary>
        /// 设备发给窗口的消息号，与 HM_Common.clsEnumMessageDef 相同
        /// </summary>
        public enum HM_CSCOMM_MSGID_ENUM
        {
            HM_CSMSG_ENUM_CONNECTED_CHANGED = HM_Common.clsEnumMessageDef.HM_MSG_DeviceStatusUpdate,
            HM_CSMSG_ENUM_STREAM_PROGRESS = HM_Common.clsEnumMessageDef.HM_MSG_StreamProgress,
            HM_CSMSG_ENUM_STREAM_END = HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd,
            HM_CSMSG_ENUM_DEBUG_HALT = HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt
        }

        /// <summary>
        /// 寄存器读写的数据类型代号（0：int32，1：uint32）
        /// </summary>
        public enum enumRegDataType
        {
            HMREG_INT = 0,
            HMREG_UINT = 1
        }

        /// <summary>
        /// Device index used by every call here that takes no index of its own. It starts at 0 and
        /// is never range-checked here, so a bad value goes straight to the native layer.
        /// </summary>
        private int m_nActiveIndex = 0;

        /// <summary>
        /// Set only by HM_Connect and HM_DisConnect on this object, whatever index they were given.
        /// _CheckConnectionState does not use it and asks the device for its live status instead.
        /// </summary>
        private bool m_bConnectionState = false;//设备链接状态
        /// <summary>
        /// Only stored and returned through SetActiveDeviceIP and GetActiveDeviceIP. No dllComm
        /// call in this class receives it.
        /// </summary>
        private ulong m_uActiveDeviceIP = 0;

        /// <summary>
        /// Changing this redirects every later index-less register, memory, stream, debug and DAQ
        /// call to the new device.
        /// </summary>
        public void SetActiveDeviceIndex(int nIndex)
        {
            m_nActiveIndex = nIndex;
        }

        public int GetActiveDeviceIndex()
        {
            return m_nActiveIndex;
        }
        public void SetActiveDeviceIP(ulong uActiveDeviceIP)
        {
            m_uActiveDeviceIP = uActiveDeviceIP;
        }
        public ulong GetActiveDeviceIP()
        {
            return m_uActiveDeviceIP;
        }
        /// <summary>
        /// Only a status of exactly 0 counts as working. Any other value shows a modal message box,
        /// which blocks until it is closed, and then returns HM_FAILED.
        /// </summary>
        public HM_Common.enumResult _CheckConnectionState()
        {
            int nStatus = HM_GetDeviceStatusByIndex(m_nActiveIndex);//判断设备工作状态
            if (nStatus != 0)
            {
                System.Windows.Forms.MessageBox.Show(OblaTia.DialogResource.ErrorMessage);
                return HM_Common.enumResult.HM_FAILED;
            }
            return HM_Common.enumResult.HM_OK;
        }
        //双机管理
        public HM_Common.enumResult _CheckConnectionState(int deviceIndex)
        {
            int nStatus = HM_GetDeviceStatusByIndex(deviceIndex);//判断设备工作状态
            if (nStatus != 0)
            {
                return HM_Common.enumResult.HM_FAILED;
            }
            return HM_Common.enumResult.HM_OK;
        }

        /// <summary>
        /// The window handle and message number go to the native layer unchanged, and so does its
        /// return code.
        /// </summary>
        public int HM_CommInit(IntPtr hWnd_DeviceStatusUpdate, uint uMsg_DeviceStatusUpdate)
        {
            return dllComm.HM_CommInit(hWnd_DeviceStatusUpdate, uMsg_DeviceStatusUpdate);
        }

        //反初始化
        public int HM_CommDeInit()
        {
            // If the count query fails and leaves the value at 0, the loop is skipped and the
            // method goes straight to deinitialisation.
            uint uDevicesFindCount = 0;
            dllComm.HM_CommGetDeviceCount(ref uDevicesFindCount);
            for (int i = 0; i < (int)uDevicesFindCount; i++)
            {
                // A device is disconnected only when it reports status 0. This goes to dllComm
                // directly, so m_bConnectionState is left as it was. Disconnecting has to come
                // before HM_CommDeInit, which is the final call.
                if (0 == HM_GetDeviceStatusByIndex(i))
                    dllComm.HM_DisConnect(i);
            }
            return dllComm.HM_CommDeInit();
        }

        //链接设备
        public int HM_Connect(int nIndex)
        {
            // The native int is cast to enumResult and back when returned, so a code that is not
            // in the enum still reaches the caller unchanged.
            HM_Common.enumResult result = (HM_Common.enumResult)dllComm.HM_Connect(nIndex);
            if (HM_Common.enumResult.HM_OK == result)
            {
                m_bConnectionState = true;
            }
            else
            {
                m_bConnectionState = false;
            }
            return (int)result;
        }

        //断开连接
        public int HM_DisConnect(int nIndex)
        {
            // The flag is cleared before the native call, so it reads false even when the
            // disconnect itself reports an error.
            m_bConnectionState = false;
            return dllComm.HM_DisConnect(nIndex);
        }

        //获取设备的数量
        public int HM_CommGetDeviceCount(ref UInt32 nCount)
        {
            return dllComm.HM_CommGetDeviceCount(ref nCount);
        }

        //获取设备的状态
        public int HM_GetDeviceStatusByIndex(int nIndex)
        {
            return dllComm.HM_GetDeviceStatusByIndex(nIndex);
        }

        //扫描设备
        public int HM_ScanDevice(string strIP)
        {
            return dllComm.HM_ScanDevice(strIP);
        }

        //发送软关机命令
        public int HM_SendSoftwareShutDown(int nIndex)
        {
            return dllComm.HM_SendSoftwareShutDown(nIndex);
        }


        /************************************************************************/
        /* 下面为设备的读写操作
             *
           注 :
                2.与32偏移的是PCB1035的DSP板自研原生指令。
                3.以下函数相当于32设备的原生指令 HM_SetInt32()、HM_SetUint32()、HM_SetInt16()、HM_SetUint16()、HM_SetInt8()、HM_SetUint8()。
             
                以下函数相当于4000设备的POKE原生命令。                    
            */
        /************************************************************************/
        //写入Int32数据
        public int RegWrite_Int32(uint uAddr, int s32data)
        {
            // The cast reinterprets the bits without checking: -1 becomes 0xFFFFFFFF, and the
            // INT32 type code tells the native layer how to treat the word.
            return RegWrite_DataOut(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT32, (uint)s32data);
        }
        public int RegWrite_Int32_ByIndex(int deviceIndex, uint uAddr, int s32data)
        {
            return RegWrite_DataOut_index(deviceIndex, uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT32, (uint)s32data);
        }
        //写入Uint32数据
        public int RegWrite_Uint32(uint uAddr, uint u32data)
        {
            return RegWrite_DataOut(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_UINT32, u32data);
        }

        //写入int16数据
        public int RegWrite_Int16(uint uAddr, Int16 s16data)
        {
            // Casting a negative short to uint sign-extends it: -2 becomes 0xFFFFFFFE. The UINT16
            // overload below zero-extends instead: 65535 becomes 0x0000FFFF.
            return RegWrite_DataOut(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT16, (uint)s16data);
        }

        //写入Uint16数据
        public int RegWrite_Uint16(uint uAddr, ushort u16data)
        {
            return RegWrite_DataOut(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_UINT16, u16data);
        }

        //写入int8数据
        public int RegWrite_Int8(uint uAddr, sbyte s8data)
        {
            // sbyte is sign-extended in the same way: -1 becomes 0xFFFFFFFF, while 0x7F stays
            // 0x0000007F.
            return RegWrite_DataOut(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT8, (uint)s8data);
        }

        //写入Uint8数据
        public int RegWrite_Uint8(uint uAddr, byte u8data)
        {
            return RegWrite_DataOut(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_UINT8, u8data);
        }

        //读取int32数据
        public int RegRead_Int32(uint uAddr, ref int s32data)
        {
            // The word is read as unsigned and then reinterpreted: 0xFFFFFFFF gives -1. The output
            // is assigned even when nRet reports an error, so the caller has to check nRet before
            // trusting s32data.
            uint u32data = 0;
            int nRet = RegRead_DataIn(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT32, ref u32data);
            s32data = (int)u32data;
            return nRet;
        }
        //按设备索引读取int32数据
        public int RegRead_Int32_ByIndex(int deviceIndex, uint uAddr, ref int s32data)
        {
            // Same as RegRead_Int32 but on the given device. m_nActiveIndex is left untouched.
            uint u32data = 0;
            int nRet = RegRead_DataIn_ByIndex(deviceIndex, uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT32, ref u32data);
            s32data = (int)u32data;
            return nRet;
        }

        //读取Uint32数据
        public int RegRead_Uint32(uint uAddr, ref uint u32data)
        {
            uint regValue = 0;
            int nRet = RegRead_DataIn(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_UINT32, ref regValue);
            u32data = regValue;
            return nRet;
        }

        //读取int16数据
        public int RegRead_Int16(uint uAddr, ref Int16 s16data)
        {
            uint regValue = 0;
            int nRet = RegRead_DataIn(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT16, ref regValue);
            // Only the low 16 bits survive the cast: 0x0001FFFF gives -1, and 0x00008000 gives
            // -32768.
            s16data = (Int16)regValue;
            return nRet;
        }

        //读取Uint16数据
        public int RegRead_Uint16(uint uAddr, ref ushort u16data)
        {
            uint regValue = 0;
            int nRet = RegRead_DataIn(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_UINT16, ref regValue);
            // Only the low 16 bits are kept: 0x12345678 gives 0x5678.
            u16data = (ushort)regValue;
            return nRet;
        }

        //读取int8数据
        public int RegRead_Int8(uint uAddr, ref sbyte s8data)
        {
            uint regValue = 0;
            int nRet = RegRead_DataIn(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_INT8, ref regValue);
            // Only the low 8 bits are kept, read as signed: 0x80 gives -128 and 0x17F gives 127.
            s8data = (sbyte)regValue;
            return nRet;
        }

        //读取Uint8数据
        public int RegRead_Uint8(uint uAddr, ref byte u8data)
        {
            uint regValue = 0;
            int nRet = RegRead_DataIn(uAddr, HM_Common.clsEnumDataType.ENUM_DataType_UINT8, ref regValue);
            u8data = (byte)regValue;
            return nRet;
        }

        //将字符串转换为十进制数据
        public uint StringToU32_Dec(byte eDataType, string strData)
        {
            // The result is the 32-bit word to write for eDataType. Text that parses as neither
            // int nor float returns 0, which a caller cannot tell apart from a real zero.
            uint datavalue = 0;
            int tempint = 0;
            float tempfloat = 0;

            // UINT32 text is tried as uint first, so "4294967295" works even though int.TryParse
            // would reject it. For every other type the && short-circuits and datavalue stays 0.
            if (eDataType == HM_Common.clsEnumDataType.ENUM_DataType_UINT32 && uint.TryParse(strData, out datavalue))
                return datavalue;
            // When the int parse fails but the float parse succeeds, tempint stays 0. So "1.5"
            // gives 0 for every integer type and for BOOL, and only FP32 uses the float value.
            if (!int.TryParse(strData, out tempint))//转换为int类型
            {
                if (!float.TryParse(strData, out tempfloat)) //转换为float类型
                {
                    return 0;
                }
            }
            switch (eDataType)
            {
                case HM_Common.clsEnumDataType.ENUM_DataType_INT32: datavalue = (UInt32)tempint; break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT32: datavalue = (UInt32)tempint; break;
                // Truncate to 16 bits, then sign-extend: 70000 (0x11170) gives 4464 (0x1170), and
                // -1 gives 0xFFFFFFFF.
                case HM_Common.clsEnumDataType.ENUM_DataType_INT16: datavalue = (UInt32)(Int16)tempint; break;
                // Truncate and zero-extend: -1 gives 65535 and 65536 gives 0.
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT16: datavalue = (UInt16)tempint; break;
                // Truncate to 8 bits, then sign-extend: 200 gives 0xFFFFFFC8 (-56 as a signed
                // byte), and -1 gives 0xFFFFFFFF.
                case HM_Common.clsEnumDataType.ENUM_DataType_INT8: datavalue = (UInt32)(sbyte)tempint; break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT8: datavalue = (Byte)tempint; break;
                case HM_Common.clsEnumDataType.ENUM_DataType_FP32:
                    // When the int parse succeeded, the float parse never ran and tempfloat is
                    // still 0. The integer is then used, so "3" becomes 3.0f before the native bit
                    // conversion. "0" stays 0.0f.
                    if (tempfloat == 0 && tempint != 0)
                        tempfloat = tempint;
                    datavalue = dllComm.HM_DataConfig_fp32_to_u32(tempfloat); break;
                // FP64, INT64 and UINT64 leave datavalue at 0, because the uint parse at the top
                // runs only for UINT32.
                case HM_Common.clsEnumDataType.ENUM_DataType_FP64: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_INT64: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT64: break;
                // Any non-zero integer gives 1. "0.5" parses only as a float, so tempint stays 0
                // and the result is 0.
                case HM_Common.clsEnumDataType.ENUM_DataType_BOOL: datavalue = (UInt32)(tempint != 0 ? 1 : 0); break;
                case HM_Common.clsEnumDataType.ENUM_DataType_STRING: datavalue = 0; break;
                default: datavalue = 0; break;
            }
            return datavalue;
        }


        //将字符串转换为十六进制数据
        private uint StringToU32_Hex(byte eDataType, string strData)
        {
            // strData must already have its 0x prefix removed.
            UInt32 datavalue = 0;
            // uint.Parse throws FormatException for text that is not hex (including an empty
            // string) and OverflowException above eight hex digits. Both reach the caller, since
            // nothing here catches them.
            uint tempu32 = uint.Parse(strData, System.Globalization.NumberStyles.AllowHexSpecifier);
            switch (eDataType)
            {
                case HM_Common.clsEnumDataType.ENUM_DataType_INT32: datavalue =  tempu32; break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT32: datavalue =  tempu32; break;
                // The low 16 bits are sign-extended: "FFFF" gives 0xFFFFFFFF, and "1FFFF" gives
                // the same because the upper digit is dropped.
                case HM_Common.clsEnumDataType.ENUM_DataType_INT16: datavalue = (uint)(Int16)tempu32; break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT16: datavalue = (UInt16)tempu32; break;
                case HM_Common.clsEnumDataType.ENUM_DataType_INT8: datavalue = (uint)(sbyte)tempu32; break;
                // Only the low byte is kept: "1FF" gives 0xFF.
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT8: datavalue = (Byte)tempu32; break;
                case HM_Common.clsEnumDataType.ENUM_DataType_FP32: break;	// Hexidecimal is not applicable because it is floating point numbers that are being considered
                case HM_Common.clsEnumDataType.ENUM_DataType_FP64: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_INT64: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT64: break;
                // BOOL, like FP32 and the 64-bit types, falls through with datavalue still 0, so
                // "0x1" as BOOL gives 0.
                case HM_Common.clsEnumDataType.ENUM_DataType_BOOL: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_STRING: datavalue = 0; break;
                default: datavalue = 0; break;
            }
            return datavalue;
        }

        //将uint32数据转换为字符串
        private static string U32ToString(byte eDataType, byte eFormat, uint uData)
        {
            // Reinterprets the raw word at the width of eDataType and formats it with the pattern
            // clsDataFormat gives for eFormat. Types with no case here return an empty string.
            string strData = "";
            UInt32 tempu32 = uData;
            Int32 temps32;
            UInt32 tempu32a;
            switch (eDataType)
            {
                // The signed cast makes the pattern see a negative number: 0xFFFFFFFF formats as
                // -1 rather than 4294967295.
                case HM_Common.clsEnumDataType.ENUM_DataType_INT32: temps32 = (Int32)tempu32; strData = string.Format(HM_Common.clsDataFormat.DataFormat_GetFormatString(eFormat), temps32); break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT32: tempu32a = tempu32; strData = string.Format(HM_Common.clsDataFormat.DataFormat_GetFormatString(eFormat), tempu32a); break;
                // The narrower cases cast first, so only the low 16 or 8 bits are formatted. For
                // example, 0x0001FFFF as INT16 gives -1.
                case HM_Common.clsEnumDataType.ENUM_DataType_INT16: Int16 temps16 = (Int16)tempu32; strData = string.Format(HM_Common.clsDataFormat.DataFormat_GetFormatString(eFormat), temps16); break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT16: UInt16 tempu16 = (UInt16)tempu32; strData = string.Format(HM_Common.clsDataFormat.DataFormat_GetFormatString(eFormat), tempu16); break;
                case HM_Common.clsEnumDataType.ENUM_DataType_INT8: sbyte temps8 = (sbyte)tempu32; strData = string.Format(HM_Common.clsDataFormat.DataFormat_GetFormatString(eFormat), temps8); break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT8: byte temps1 = (Byte)tempu32; strData = string.Format(HM_Common.clsDataFormat.DataFormat_GetFormatString(eFormat), temps1); break;
                case HM_Common.clsEnumDataType.ENUM_DataType_FP32: tempu32a = tempu32;
                    // The native layer turns the stored bits back into a float. The float is
                    // turned into text with the current culture before the pattern is applied, so
                    // the pattern receives a string, not a number.
                    float tempf = dllComm.HM_DataConfig_u32_to_fp32(tempu32a);
                    strData = tempf.ToString();
                    strData = string.Format(HM_Common.clsDataFormat.DataFormat_GetFormatString(eFormat), strData);
                    break;
                case HM_Common.clsEnumDataType.ENUM_DataType_FP64: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_INT64: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_UINT64: break;
                case HM_Common.clsEnumDataType.ENUM_DataType_BOOL:
                    // BOOL ignores eFormat and gives one of two fixed words, chosen by whether the
                    // whole 32-bit word is non-zero.
                    if (tempu32 != 0)
                        strData = "是";
                    else
                        strData = "否";
                    break;
                case HM_Common.clsEnumDataType.ENUM_DataType_STRING:
                    break;
                default: tempu32 = 0; break;
            }
            return strData;
        }

        //字符串转换为uint32数据类型
        public bool StringToU32(string strData, byte eDataType, ref uint uData)
        {
            // Only a lowercase "0x" or an uppercase "0X" prefix selects hex. Text such as "FF"
            // with no prefix goes down the decimal path and is rejected there.
            if (strData.StartsWith("0x"))//如果是0x开头的一串字符，则需要将0x去掉
            {
                strData = strData.Replace("0x", "");
                uData = StringToU32_Hex(eDataType, strData);//如果是0x类型的16进制数，则转换成16进制数
            }
            else if (strData.StartsWith("0X"))
            {
                strData = strData.Replace("0X", "");
                uData = StringToU32_Hex(eDataType, strData);
            }
            else
            {
                // These parses only check the text. StringToU32_Dec parses the same text again to
                // build the value. A null strData already throws at StartsWith above.
                int tempint;
                float tempfloat;
                // float.TryParse accepts forms such as "1e3". Those pass this check, but
                // StringToU32_Dec turns them into 0 for integer types, because only the float
                // parse succeeds.
                if (!int.TryParse(strData, out tempint) && !float.TryParse(strData, out tempfloat))
                    return false;//数据错误
                uData = StringToU32_Dec(eDataType, strData);//如果不是0x类型的16进制数，则转换成10进制数
            }
            // Decimal text that is not a number reports failure above, and hex failures throw
            // before this line is reached.
            return true;
        }


        //判断是否是数字
        public static bool StringIsDigit(string strData)
        {
            int hexValue;
            if (strData.StartsWith("0x"))
            {
                strData = strData.Replace("0x", "");
                hexValue = 0;
                // With AllowHexSpecifier, int.TryParse takes up to eight hex digits, so
                // "0xFFFFFFFF" is accepted (it parses to -1). A bare "0x" leaves an empty string
                // and returns false.
                if (!int.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier, null, out hexValue)) return false;
            }
            else if (strData.StartsWith("0X"))
            {
                strData = strData.Replace("0X", "");
                hexValue = 0;
                if (!int.TryParse(strData, System.Globalization.NumberStyles.AllowHexSpecifier, null, out hexValue)) return false;
            }
            else
            {
                int decimalValue;
                // Only whole numbers within int range pass the decimal check.
                if (!int.TryParse(strData, out decimalValue)) return false;
                else return true;
            }
            return true;
        }


        //写入指定类型的int32数据
        public int HM_RegWrite_AsInt(uint uAddr, byte eDataType, int sData)
        {
            // The int is reinterpreted bit for bit as uint. eDataType alone tells the native layer
            // how wide and how signed the value is.
            return RegWrite_DataOut(uAddr, eDataType, (uint)sData);
        }

        //写入指定类型的uint32数据
        public int HM_RegWrite_AsUInt(uint uAddr, byte eDataType, uint uData)
        {
            return RegWrite_DataOut(uAddr, eDataType, uData);
        }
        /// <summary>
        /// ipIndex is used as the device index passed to the native write.
        /// </summary>
        public int HM_RegWrite_AsUInt_index(int ipIndex, uint uAddr, byte eDataType, uint uData)
        {
            return RegWrite_DataOut_index(ipIndex, uAddr, eDataType, uData);
        }
        //写入指定类型的字符串数据
        public int HM_RegWrite_AsString(uint uAddr, byte eDataType, string strData)
        {
            // The text is parsed before any device access, so decimal text that is not a number
            // never reaches the device. Hex text that fails to parse throws out of this method
            // instead of returning 1.
            uint uData = 0;
            if (StringToU32(strData, eDataType, ref uData))
            {
                return RegWrite_DataOut(uAddr, eDataType, uData);
            }
            // This branch is reached when decimal text is not a number.
            return 1;  //数据错误
        }

        //读取某一类型的字符串数据
        public int HM_RegRead_AsString(uint uAddr, byte eDataType, byte eFormatType, StringBuilder strData)
        {
            // The raw word is read and then formatted by U32ToString. The text is appended, so
            // earlier contents of strData stay in front of it.
            uint uData = 0;
            int nRet = RegRead_DataIn(uAddr, eDataType, ref uData);
            // Formatting runs even when nRet reports an error. In that case uData's starting 0, or
            // whatever the native read left in it, is formatted.
            string strName = U32ToString(eDataType, eFormatType, uData);
            strData.Append(strName);
            return nRet;
        }

        //读取某一类型的Int32数据
        public int HM_RegRead_AsInt(uint uAddr, byte eDataType, ref int sData)
        {
            uint uData = 0;
            int nRet = RegRead_DataIn(uAddr, eDataType, ref uData);
            // The whole 32-bit word is reinterpreted with no narrowing to eDataType's width.
            // Unlike RegRead_Int16 and RegRead_Int8, no sign extension from 16 or 8 bits happens
            // here.
            sData = (int)uData;
            return nRet;
        }

        //读取某一类型的Unit32数据
        public int HM_RegRead_AsUInt(uint uAddr, byte eDataType, ref uint uData)
        {
            uint regValue = 0;
            int nRet = RegRead_DataIn(uAddr, eDataType, ref regValue);
            uData = regValue;
            return nRet;
        }


        //数据写入底层调用
        private int RegWrite_DataOut(uint uAddr, byte eDataType, uint u32Data)
        {
            // Every typed write in this class ends here or in RegWrite_DataOut_index. The native
            // call takes the value before the type code, the reverse of this method's parameter
            // order.
            return dllComm.HM_RegWrite_Single(m_nActiveIndex, uAddr, u32Data, eDataType);
        }
        public int RegWrite_DataOut_index(int deviceIndex, uint uAddr, byte eDataType, uint u32Data)
        {
            return dllComm.HM_RegWrite_Single(deviceIndex, uAddr, u32Data, eDataType);
        }
        //数据读取底层调用
        private int RegRead_DataIn(uint uAddr, byte eDataType, ref uint u32Data)
        {
            // The native read also takes the value before the type code, and fills u32Data through
            // the ref.
            return dllComm.HM_RegRead_Single(m_nActiveIndex, uAddr, ref u32Data, eDataType);
        }
        private int RegRead_DataIn_ByIndex(int deviceIndex, uint uAddr, byte eDataType, ref uint u32Data)
        {
            return dllComm.HM_RegRead_Single(deviceIndex, uAddr, ref u32Data, eDataType);
        }
        //读取存储器的值
        public int HM_MemoryRead(UInt32 uAddr, Byte[] pData, UInt32 nLen)
        {
            // pData and nLen are passed as given. Nothing here checks nLen against pData.Length.
            return dllComm.HM_MemoryRead(m_nActiveIndex, uAddr, pData, nLen);
        }

        //写入存储器的值
        public int HM_MemoryWrite(UInt32 uAddr, Byte[] pData, UInt32 nLen)
        {
            return dllComm.HM_MemoryWrite(m_nActiveIndex, uAddr, pData, nLen);
        }

        //读取寄存器的值
        public int HM_RegDataRead(uint nStartReg, Byte[] pData, uint nRegCount)
        {
            return dllComm.HM_RegDataRead(m_nActiveIndex, nStartReg, pData, nRegCount);
        }

        //写入寄存器的值
        public int HM_RegDataWrite(uint nStartReg, Byte[] pData, uint nRegCount)
        {
            // Bulk register write counterpart of HM_RegDataRead, on the active device with the
            // caller's buffer and count.
            return dllComm.HM_RegDataWrite(m_nActiveIndex, nStartReg, pData, nRegCount);
        }

        /************************************************************************/
        /* 下面为一些常用的操作
             *
             * 1.reboot
             * 2.mac,ipaddress,mask,gateway
             * 3.UDM swtich control
             * 4.Correction swtich control
             * 5.Laser on switch control
             * 6.UDM offset
             * 7.gray table
             * 8.motor enable
             * 9.stream download stop 、file 、 correction
             * 10.stream upload stop 、file 
             * 11.debug funs
             * 12.da count
             */
        /************************************************************************/

        //重启设备
        public int HM_SystemReBoot()
        {
            // Like most maintenance calls below, this acts only on the device at m_nActiveIndex.
            return dllComm.HM_SystemReBoot(m_nActiveIndex);
        }

        //设置设备的IP地址等
        public int HM_SetDeviceIPMaskGatewayMac(byte[] ip, byte[] mask, byte[] gateway)
        {
            return dllComm.HM_SetDeviceIPMaskGatewayMac(m_nActiveIndex, ip, mask, gateway);
        }

        //设备的自检
        public int HM_SystemSelfTest()
        {
            return dllComm.HM_SystemSelfTest(m_nActiveIndex);
        }

        //参数回写
        public int HM_SystemParaWriteToFlash()
        {
            return dllComm.HM_SystemParaWriteToFlash(m_nActiveIndex);
        }

        //UDM的数据回写
        public int HM_SystemUDMWriteToFlash(bool bEnable)
        {
            // Acts on the active device. The overload below takes an explicit device index.
            return dllComm.HM_SystemUDMWriteToFlash(m_nActiveIndex, bEnable);
        }

        public int HM_SystemUDMWriteToFlash(int deviceIndex, bool bEnable)
        {
            return dllComm.HM_SystemUDMWriteToFlash(deviceIndex, bEnable);
        }
        //打开或者关闭激光
        public int HM_LaserPointerEnable(bool bEnable)
        {
            return dllComm.HM_LaserPointerEnable(m_nActiveIndex, bEnable);
        }

        //设置UDM数据整体偏移
        public int HM_SetUDMOffset(float offsetX, float offsetY, float offsetZ)
        {
            // The three offsets are passed to the native layer as floats, unchanged.
            return dllComm.HM_SetUDMOffset(m_nActiveIndex, offsetX, offsetY, offsetZ);
        }

        //设置灰度表
        public int HM_SetGrayEnergyTable(UInt16[] uPower)
        {
            // The array goes to the native layer as is. Its expected length is not enforced here.
            return dllComm.HM_SetGrayEnergyTable(m_nActiveIndex, uPower);
        }

        //设置电机的使能
        public int HM_MotorReEnable()
        {
            return dllComm.HM_MotorReEnable(m_nActiveIndex);
        }

        //使用or不使用矫正表
        public int HM_UseCorrectTable(UInt32 bUseCT)
        {
            return dllComm.HM_UseCorrectTable(m_nActiveIndex, bUseCT);
        }

        //设置所需坐标系
        //0：物理坐标系 1:振镜坐标系
        public int HM_CoordinateMode(UInt32 nCSMode)
        {
            return dllComm.HM_CoordinateMode(m_nActiveIndex, nCSMode);
        }


        //启动chirp校正
        public int HM_CMD_ChirpStart()
        {
            return dllComm.HM_CMD_ChirpStart(m_nActiveIndex);
        }

        //中断或结束chirp校正
        public int HM_CMD_ChirpStop()
        {
            return dllComm.HM_CMD_ChirpStop(m_nActiveIndex);
        }

        //设置chirp校正参数
        public int HM_CMD_ChirpConfig(Int32[] pData)
        {
            // The layout of pData is left to the native layer.
            return dllComm.HM_CMD_ChirpConfig(m_nActiveIndex, pData);
        }

        //下载单文件文件接口
        //停止
        public int HM_StreamDownloadCancel()
        {
            return dllComm.HM_StreamDownloadCancel(m_nActiveIndex);
        }
        /// <summary>
        /// Cancels a download on an explicit device, leaving m_nActiveIndex unchanged.
        /// </summary>
        public int HM_StreamDownloadCancel_index(int deviceIndex)
        {
            return dllComm.HM_StreamDownloadCancel( deviceIndex);
        }
        //SDHC文件下载
        public int HM_StreamDownloadStart_SDHC(string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, uint uMsg)
        {
            // hWnd and uMsg tell the native layer which window and message number to use for this
            // transfer. The returned int is only the native call's result.
            return dllComm.HM_StreamDownloadStart_SDHC(m_nActiveIndex, strLocalFilePath, strDeviceFilePath, hWnd, uMsg);
        }
        //SPI FLASH文件下载
        public int HM_StreamDownloadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_StreamDownloadStart_QSPIFlash(m_nActiveIndex, strLocalFilePath, nStartPage, nTotalBytes, hWnd, uMsg);
        }
        //SPI FLASH校正文件下载
        public int HM_StreamDownloadStart_QSPIFlash_Correction(string strLocalFilePath, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_StreamDownloadStart_QSPIFlash_Correction(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }
        //DDR 图片文件下载
        public int HM_StreamDownloadStart_DDR_Common(string strLocalFilePath, uint uAddr, int nLen, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_StreamDownloadStart_DDR_Common(m_nActiveIndex, strLocalFilePath, uAddr, nLen, hWnd, uMsg);
        }
        //DDR UDM下载
        public int HM_StreamDownloadStart_DDR_UDM(string strLocalFilePath, int bDebug, IntPtr hWnd, uint uMsg) //已经存入股存储阿宁的绝对路径
        {
            // This wrapper calls the SingleDevice native function, while
            // HM_StreamDownloadStart_DDR_UDM_All below calls the native
            // HM_StreamDownloadStart_DDR_UDM. Both pass the active index.
            return dllComm.HM_StreamDownloadStart_DDR_UDM_SingleDevice(m_nActiveIndex, strLocalFilePath, bDebug, hWnd, uMsg);
        }
        public int HM_StreamDownloadStart_DDR_UDM_All(string strLocalFilePath, int bDebug, IntPtr hWnd, uint uMsg) //已经存入股存储阿宁的绝对路径
        {
            return dllComm.HM_StreamDownloadStart_DDR_UDM(m_nActiveIndex, strLocalFilePath, bDebug, hWnd, uMsg);
        }
        public int HM_StreamDownloadStart_DDR_UDM_Index(int deviceIndex, string strLocalFilePath, int bDebug, IntPtr hWnd, uint uMsg) //已经存入股存储阿宁的绝对路径
        {
            // Same single-device native call, but for an explicit device index.
            return dllComm.HM_StreamDownloadStart_DDR_UDM_SingleDevice(deviceIndex, strLocalFilePath, bDebug, hWnd, uMsg);
        }
        //DDR 校正文件
        public int HM_StreamDownloadStart_DDR_Correction(string strLocalFilePath, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_StreamDownloadStart_DDR_Correction(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }

        //完全模式下发序列
        public int HM_StreamDownloadStart_PL(string strLocalFilePath, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_StreamDownloadStart_PL(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }

        //上传单文件文件接口
        // 停止
        public int StreamUploadCancel()
        {
            // Upload wrappers mirror the download ones and act on the active device.
            return dllComm.StreamUploadCancel(m_nActiveIndex);
        }

        //DDR
        public int HM_StreamUploadStart_DDR_GlavoParam(string strLocalFilePath, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_StreamUploadStart_DDR_GlavoParam(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }
        //上传crt数据 2016-12-21 新增接口
        public int HM_StreamUploadStart_DDR_CrtFile(string strLocalFilePath, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_StreamUploadStart_DDR_CrtFile(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }
        //SDHC
        public int StreamUploadStart_SDHC(string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, uint uMsg)
        {
            return dllComm.StreamUploadStart_SDHC(m_nActiveIndex, strLocalFilePath, strDeviceFilePath, hWnd, uMsg);
        }
        //QSPI
        public int StreamUploadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg)
        {
            return dllComm.StreamUploadStart_QSPIFlash(m_nActiveIndex, strLocalFilePath, nStartPage, nTotalBytes, hWnd, uMsg);
        }

        public int HM_UploadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg)
        {
            // Unlike StreamUploadStart_QSPIFlash above, no device index is passed to this native
            // call.
            return dllComm.HM_UploadStart_QSPIFlash(strLocalFilePath, nStartPage, nTotalBytes, hWnd, uMsg);
        }

        //UDM DDR 数据回传接口
        public int StreamUploadStart_DDR_UDM(string strLocalFilePath, int bDebug, IntPtr hWnd, uint uBinBlockIndex)
        {
            // The last argument is uBinBlockIndex, in the position where the other stream calls
            // pass a message number.
            return dllComm.StreamUploadStart_DDR_UDM(m_nActiveIndex, strLocalFilePath, bDebug, hWnd, uBinBlockIndex);
        }
        public int HM_UploadStar_DDR_CrtFile(string strLocalFilePath, IntPtr hWnd, uint uMsg)
        {
            return dllComm.HM_UploadStar_DDR_CrtFile(m_nActiveIndex, strLocalFilePath, hWnd, uMsg);
        }
        /************************************************************************/
        /* 下面为调试类函数
             *
             * 1.设置回调
             * 2.加载参数文件
             * 3.进入调试/执行模式
             * 4.单步调试
             * 5.设置断点
             * 6.准备运行文件
             * 7.继续/暂停运行
             */
        /************************************************************************/

        //调试的回调函数的注册
        public int HM_DebugServerSetCallBack(IntPtr m_hWnd, FUN_UDM_DebugCallBack_RunningCtrlHandler pFUN_UDM_DebugCallBack_RunningCtrlHandler, FUN_UDM_DebugCallBack_BreakPointHandler pFUN_UDM_DebugCallBack_BreakPointHandler, FUN_UDM_DebugCallBack_MemorySpecHandler pFUN_UDM_DebugCallBack_MemorySpecHandler, FUN_UDM_DebugCallBack_DebugFeedBackInfoHandler pFUN_UDM_DebugCallBack_DebugFeedBackInfoHandler, FUN_UDM_DebugCallBack_RegSpecHandler pFUN_UDM_DebugCallBack_RegSpecHandler)
        {
            // Delegates handed to unmanaged code are not kept alive by the call itself. The caller
            // has to hold references to all five for as long as native code may invoke them.
            return dllComm.HM_DebugServerSetCallBack(m_nActiveIndex, m_hWnd, pFUN_UDM_DebugCallBack_RunningCtrlHandler, pFUN_UDM_DebugCallBack_BreakPointHandler, pFUN_UDM_DebugCallBack_MemorySpecHandler, pFUN_UDM_DebugCallBack_DebugFeedBackInfoHandler, pFUN_UDM_DebugCallBack_RegSpecHandler);
        }

        //加载参数文件
        public int HM_DebugLoadC2dParam()
        {
            return dllComm.HM_DebugLoadC2dParam(m_nActiveIndex);
        }

        //进入调试模式
        public int HM_DebugEnterDebugMode()
        {
            return dllComm.HM_DebugEnterDebugMode(m_nActiveIndex);
        }

        //进入点动模式
        public int HM_DebugEnterExecMode()
        {
            return dllComm.HM_DebugEnterExecMode(m_nActiveIndex);
        }

        public int HM_DebugEnterExecMode_Index(int deviceIndex)
        {
            // Enters execution mode on an explicit device, leaving m_nActiveIndex unchanged.
            return dllComm.HM_DebugEnterExecMode(deviceIndex);
        }

        //退出调试模式
        public int HM_DebugExitDebugMode()
        {
            return dllComm.HM_DebugExitDebugMode(m_nActiveIndex);
        }

        //单步调试
        public int HM_DebugStep()
        {
            return dllComm.HM_DebugStep(m_nActiveIndex);
        }

        //步入
        public int HM_DebugStepIn()
        {
            return dllComm.HM_DebugStepIn(m_nActiveIndex);
        }

        //步出
        public int HM_DebugStepOut()
        {
            return dllComm.HM_DebugStepOut(m_nActiveIndex);
        }

        //继续运行
        public int HM_DebugContinueRun()
        {
            return dllComm.HM_DebugContinueRun(m_nActiveIndex);
        }

        //设置断点后开启断点，可以继续运行到断点处
        public int HM_DebugEnableBreakPoint()
        {
            return dllComm.HM_DebugEnableBreakPoint(m_nActiveIndex);
        }

        //关闭断点
        public int HM_DebugDisableBreakPoint()
        {
            return dllComm.HM_DebugDisableBreakPoint(m_nActiveIndex);
        }

        //删除所有断点
        public int HM_DebugDeleteAllBreakPoint()
        {
            return dllComm.HM_DebugDeleteAllBreakPoint(m_nActiveIndex);
        }

        //添加某个断点
        public int HM_DebugAddBreakPoint(UInt32 nInstructionIndex)
        {
            // Unlike the other debug calls, this one checks the device first. On failure the user
            // sees the message box and 1 is returned without the native call.
            if (HM_Common.enumResult.HM_OK != _CheckConnectionState())
                return 1;//FAILED
            return dllComm.HM_DebugAddBreakPoint(m_nActiveIndex, nInstructionIndex);
        }

        //删除某个断点
        public int HM_DebugDeleteBreakPoint(UInt32 nInstructionIndex)
        {
            return dllComm.HM_DebugDeleteBreakPoint(m_nActiveIndex, nInstructionIndex);
        }

        //准备运行文件
        public int HM_DebugReset()
        {
            // The return code of this register write is ignored, so the reset runs even if the
            // write fails. The write is done before the reset.
            HM_RegWrite_AsUInt(534840940, 1, 1);//工作开关关闭
            return dllComm.HM_DebugReset(m_nActiveIndex);
        }
        //准备运行文件
        public int HM_DebugReset_index(int deviceIndex)
        {
            // Same sequence as HM_DebugReset, but both the register write and the reset target
            // deviceIndex.
            HM_RegWrite_AsUInt_index(deviceIndex,534840940, 1, 1);//工作开关关闭
            return dllComm.HM_DebugReset(deviceIndex);
        }
        //暂停调试
        public int HM_DebugPause()
        {
            return dllComm.HM_DebugPause(m_nActiveIndex);
        }

        //查询执行文件的进度
        public int HM_QueryExecProcess()
        {
            return dllComm.HM_QueryExecProcess(m_nActiveIndex);
        }
        public int HM_QueryExecProcess_Index(int deviceIndex)
        {
            // Progress query for an explicit device index.
            return dllComm.HM_QueryExecProcess(deviceIndex);
        }
        /************************************************************************/
        /* 板卡模块
         */
        /************************************************************************/

        //强行启动FIFO
        public int HM_DAQForcedStart(int nIndex)
        {
            return dllComm.HM_DAQForcedStart(m_nActiveIndex);
        }

        //强行停止FIFO
        public int HM_DAQForcedEnd(int nIndex)
        {
            return dllComm.HM_DAQForcedEnd(m_nActiveIndex);
        }

        //开始回读FIFO的状态时的 无限循环，WaitTime是控制开始回读FIFO的最开始的状态时延迟时间 （单位是ms）
       
        public int HM_DAQSetLoop(int bLoop, int nWaitTime)
        {
            return dllComm.HM_DAQSetLoop(m_nActiveIndex, bLoop, nWaitTime);
        }

        //FIFO回读开线程操作
        public int HM_DAQThreadStart(ref cs_struct_DAQConfig pstructComm_DAQConfig, IntPtr pFun_DaqDataCallBack, IntPtr hDaqMsgHandler)
        {
            // The config struct is passed by reference. The callback and the message handler
            // travel as raw IntPtr values, so whatever they point to must stay valid for as long
            // as the thread may use them.
            return dllComm.HM_DAQThreadStart(m_nActiveIndex, ref pstructComm_DAQConfig, pFun_DaqDataCallBack, hDaqMsgHandler);
        }

        //FIFO回读关线程操作
        public int HM_DAQThreadEnd()
        {
            return dllComm.HM_DAQThreadEnd(m_nActiveIndex);
        }

        /************************************************************************/
        /* IO卡
         */
        /************************************************************************/
        /* SetOutPut 造成电机抖动，在HM_DLLComm中增加  uint HM_SetOutPut(uint nChannel, uint uData)以此来修改IO卡输出
         */
        public int HM_SetOutPut(int nChannel, uint uData)
        {
            // These IO card channel calls pass no device index. Only the HM_GetCardInPutStatus and
            // HM_SetCardOutPut methods below use m_nActiveIndex.
            return dllComm.HM_SetOutPut(nChannel, uData);
        }
        public int HM_GetInPut(int nChannel, ref int pData)
        {
            return dllComm.HM_GetInPut(nChannel, ref pData);
        }
        public int HM_SetDA(int nChannel, uint uData)
        {
            return dllComm.HM_SetDA(nChannel, uData);
        }
        public int HM_GetCardInPutStatus()
        {
            // The second native argument is always 0 here.
            return dllComm.HM_GetCardInPutStatus(m_nActiveIndex, 0);
        }
        public int HM_SetCardOutPutAll(int nOutPutValue)
        {
            return dllComm.HM_SetCardOutPutAll(m_nActiveIndex, nOutPutValue);
        }
        public int HM_SetCardOutPutOn(int nOutIndex)
        {
            return dllComm.HM_SetCardOutPutOn(m_nActiveIndex, nOutIndex);
        }
        public int HM_SetCardOutPutOff(int nOutIndex)
        {
            return dllComm.HM_SetCardOutPutOff(m_nActiveIndex, nOutIndex);
        }


        /************************************************************************/
        /* gmc4 系列的集成控制卡
           注意：读写IO专用寄存器，此方法不通用，也无需通用
         */
        /************************************************************************/

        //gmc4的读输入函数,返回值中14位（bit14）为EMCY，13-8bit 为IN1-In6。bit0-7位为EtherCAT状态控制器的输出。
        //型号:	GMC-4XSLT-EC(C44)
        //EtherCAT从站14个用户自定义24V输入，2个24V输出。
        //支持EoE模式，DC模式同步功能，支持3色LED模式
        ////硬件
        //4轴通讯，14路数字量输入，2路数字量输出
        //俩个EtherCAT端口，SubD9端口1: 两个备用输出端口状态寄存器的输入
        //SubD9端口2: RST INP Hall1 Hall2 Hall3 湖8-24V，SubD9端口2
        public int readInputValueA4()
        {
            // Builds one input word from three register reads. Bits 0 to 7 come from the first
            // register, bits 8 to 13 from the second, and bit 14 from bit 0 of the third. The read
            // return codes are ignored.
            int int_states = 0;
            int rr16 = 0;
            int rr17 = 0;
            //获取bit低8位的状态
            HM_RegRead_AsInt(0x7C620008, 0, ref rr16);
            // The raw value is shifted right by one before masking, so the input bits sit from bit
            // 1 upward. For example, raw 0x1FE gives 0xFF.
            rr16 = (rr16 >> 1);
            rr16 = rr16 & 0xFF;
            //获取bit高6位的状态
            HM_RegRead_AsInt(0x7C620009, 5, ref rr17);
            rr17 = rr17 >> 1;
            // Six bits are kept and later moved to bits 8 to 13. For example, raw 0x7E gives 0x3F,
            // which becomes 0x3F00.
            rr17 = rr17 & 0x3F;

            int_states = rr16 + (rr17 << 8);
            int rr18 = 0;
            //获取第15的IO状态 ，意义是：报警，EMCY
            HM_RegRead_AsInt(0x1FE1084C, 0, ref rr18);
            rr18 = rr18 & 1;
            // With all three examples set, the result is 0xFF + 0x3F00 + 0x4000 = 0x7FFF.
            int_states = int_states + (rr18 << 14);
            return int_states;
        }
        /// <summary>
        /// Last full output word written by the GMC4 output methods. It starts at 0 and is never
        /// read back from the device, so the first setOutputOn_GMC4 or setOutputOff_GMC4 call
        /// rewrites every output bit from this cached value.
        /// </summary>
        int outputValue = 0;          //IO数值

        //gmc4集成的写输出函数
        //GMC——4IO卡高低位传输数据顺序相反
        public void setOutPut_GMC4(int nOutPutValue)
        {
            // The cache is updated before the writes, whether or not they succeed.
            outputValue = nOutPutValue;
            int bitvalue_aa1, bitval_ll;

            // The low two bits go to one register and the rest, shifted down by two, to another.
            // For example, 22 (0b10110) writes 2 and 5. Write return codes are not checked.
            bitvalue_aa1 = (nOutPutValue & 3);
            bitval_ll = (nOutPutValue >> 2);
            HM_RegWrite_AsInt(0x1FE10848, 0, bitvalue_aa1);
            HM_RegWrite_AsInt(0x7C620004, 0, bitval_ll);
        }
        public void setOutputOn_GMC4(int outIndex)
        {
            // Sets one bit in the cache and rewrites both registers. Indexes 0 and 1 land in the
            // first register and 2 and up in the second. C# masks the shift count to five bits, so
            // index 33 acts like index 1.
            outputValue = outputValue | (1 << outIndex);
            int bitvalue_aa1, bitval_a2;

            bitvalue_aa1 = (outputValue & 3);
            bitval_a2 = (outputValue >> 2);
            HM_RegWrite_AsInt(0x1FE10848, 0, bitvalue_aa1);
            HM_RegWrite_AsInt(0x7C620004, 0, bitval_a2);
        }
        public void setOutputOff_GMC4(int outIndex)
        {
            // Clears one bit in the cache and rewrites both registers, using the same split as
            // setOutPut_GMC4.
            outputValue = outputValue & ~(1 << outIndex);
            int bitval_aa1, bitval_a2;

            bitval_aa1 = (outputValue & 3);
            bitval_a2 = (outputValue >> 2);
            HM_RegWrite_AsInt(0x1FE10848, 0, bitval_aa1);
            HM_RegWrite_AsInt(0x7C620004, 0, bitval_a2);
        }

        //设置SkyWriting参数Umax并重新加载参数
        public int HM_SetSkyWritingUmax(float Umax)
        {
            // Umax is written as text with three decimals, so 1.23456 becomes "1.235", using the
            // current culture's separator. The write result is ignored; the returned code is that
            // of the parameter reload, which runs after the write.
            HM_RegWrite_AsString(534839344, 6, Umax.ToString("F3"));
            return dllComm.HM_DebugLoadC2dParam(m_nActiveIndex);
        }
    }
}

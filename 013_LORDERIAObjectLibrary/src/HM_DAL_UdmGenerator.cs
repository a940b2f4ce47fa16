/*
 * Assembles a binary program image and writes it to disk. The image has a 256-byte header, fixed
 * 8-byte instruction records, 8-byte data records and a 256-byte global section. Each Gen_ method
 * encodes instructions through a begin/write/commit cycle on one pending record. Geometry methods
 * also stage coordinate payloads in a separate data transaction and store the payload's byte
 * offset in the instruction's last four bytes. Returned positions are byte offsets into the
 * instruction section, which jump instructions take as targets. SaveToFile fills the header from
 * the current section lengths before writing everything in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using GlobalManager;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Holds one program under construction. Instance state carries over between calls: the section
    /// lists, the staged payload, the last segment, the output bit masks and the saved jump
    /// offsets. One instance therefore builds one program, and the order of calls is the order of
    /// the emitted code.
    /// </summary>
    public class HM_DAL_UdmGenerator
    {
        /// <summary>
        /// Committed instruction records in emission order. Each holds 8 bytes, so an instruction's
        /// offset is its index times 8.
        /// </summary>
        List<structUDMSegment> m_arrUDM_InsSegment = new List<structUDMSegment>();
        /// <summary>
        /// Committed data records. Every payload is padded to whole 8-byte records when its
        /// transaction commits, because staged records are always full 8-byte arrays.
        /// </summary>
        List<structUDMSegment> m_arrUDM_DataSegment = new List<structUDMSegment>();
        /// <summary>
        /// Header whose byte-array fields are sized in the constructor and filled by
        /// ReCalculateFileHeader just before saving.
        /// </summary>
        structUDMHeader m_structUDMHeader = new structUDMHeader();

        /// <summary>
        /// Trailing section written after the data records. Its 256-byte array is allocated in the
        /// constructor, and none of these methods write into it, so it is saved as allocated.
        /// </summary>
        structUDMGlobalSection m_structUDMGlobalSection = new structUDMGlobalSection();

        /// <summary>
        /// Bytes used in the last staged data record. The value 8 together with an empty staging
        /// list means no payload is open. GetDataSegmentLength relies on that pairing so that (0 -
        /// 1) * 8 + 8 cancels to zero.
        /// </summary>
        int m_nTempSizeCounter = 8;
        /// <summary>
        /// Data records of the payload being built. They join m_arrUDM_DataSegment only on
        /// Transact_AddData_Commit, and Transact_AddData_Begin drops them.
        /// </summary>
        List<structUDMSegment> m_arrTemp_DataSegment = new List<structUDMSegment>();

        /// <summary>
        /// Default target path for the parameterless SaveToFile.
        /// </summary>
        string m_strFilePath = "";

        /// <summary>
        /// The instruction record being filled between Transact_AddIns_Begin and
        /// Transact_AddIns_Commit. Begin gives it a fresh 8-byte array, and the committed list
        /// entry keeps the old array. Writing again without a new Begin would therefore change a
        /// record that is already committed.
        /// </summary>
        structUDMSegment m_currentInsSegment;
        /// <summary>
        /// Output bit mask remembered across SetOutputOn_GMC4 and SetOutputOff_GMC4, so each call
        /// can re-emit the whole group that holds the changed bit. It starts at zero, and the
        /// multi-bit Gen_OutPutPinValue methods do not update it.
        /// </summary>
        int outputValue = 0;

        /// <summary>
        /// Stores the default path and sizes every header field: ten 4-byte fields plus 216
        /// reserved bytes, 256 in all, matching the 256 used as the instruction section address. It
        /// also sizes the 256-byte global area. The PacketData calls in ReCalculateFileHeader index
        /// these arrays directly, so they must exist before any save.
        /// </summary>
        public HM_DAL_UdmGenerator(string strFilePath)
        {
            m_strFilePath = strFilePath;
            m_arrUDM_InsSegment.Clear();
            m_arrUDM_DataSegment.Clear();

            // Puts staging into the "no open payload" state: counter 8 with an empty list.
            m_nTempSizeCounter = 8;
            m_arrTemp_DataSegment.Clear();

            m_structUDMHeader.VerifyCode = new byte[4];
            m_structUDMHeader.nFileLength = new byte[4];
            m_structUDMHeader.UDMVersion = new byte[4];
            m_structUDMHeader.Reserved = new byte[4];
            m_structUDMHeader.uInstSectionAddr = new byte[4];
            m_structUDMHeader.uInstSectionLen = new byte[4];
            m_structUDMHeader.uDataSectionAddr = new byte[4];
            m_structUDMHeader.uDataSectionLen = new byte[4];
            m_structUDMHeader.uGlobalSectionAddr = new byte[4];
            m_structUDMHeader.uGlobalSectionLen = new byte[4];
            m_structUDMHeader.ReservedData = new byte[216];

            m_structUDMGlobalSection.data = new byte[256];
        }

        /// <summary>
        /// Copies a value into unmanaged memory with Marshal.StructureToPtr, then back into a
        /// managed array of Marshal.SizeOf bytes. The bytes written to disk are therefore the
        /// marshalled layout of T, including any fixed sizes declared on its array fields. The
        /// unmanaged buffer is released in finally on both success and failure.
        /// </summary>
        public static byte[] StructToBytes<T>(T obj)
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(obj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            catch (Exception e)
            {
                // Any marshalling failure is rethrown as a plain Exception carrying only the
                // prefixed message; the original exception is not attached as the inner exception.
                throw new Exception("Error in StructToBytes ! " + e.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Rewrites every header field from the current section sizes, each into its own 4-byte
        /// array from index 0, which is why nAddPos is reset before every call. Example with 3
        /// instructions, 4 committed data records and no open payload: file length 256 + 24 + 32 +
        /// 256 = 568, instruction section at 256 with length 24, data at 280 with length 32, global
        /// at 312. It returns 0 on every path.
        /// </summary>
        int ReCalculateFileHeader()
        {
            int nAddPos = 0;
            nAddPos = 0;
            UInt32 uVerifyCode = 0x5A5AA5A5;
            PacketData_u32(ref m_structUDMHeader.VerifyCode, uVerifyCode, ref nAddPos);

            nAddPos = 0;
            // Header plus instructions plus data plus the 256-byte global section. The data length
            // includes the staged bytes of an open payload, so save only after that payload is
            // committed.
            int uLen = 256 + GetInsSegmentLength() + GetDataSegmentLength() + 256;
            PacketData_s32(ref m_structUDMHeader.nFileLength, uLen, ref nAddPos);

            nAddPos = 0;
            // Format version constant, written as it stands.
            int uUDMVersion = 0x3000000;
            PacketData_s32(ref m_structUDMHeader.UDMVersion, uUDMVersion, ref nAddPos);

            nAddPos = 0;
            int nReserved = 0;
            PacketData_s32(ref m_structUDMHeader.Reserved, nReserved, ref nAddPos);

            nAddPos = 0;
            UInt32 uInstSectionAddr = 256;
            PacketData_u32(ref m_structUDMHeader.uInstSectionAddr, uInstSectionAddr, ref nAddPos);

            nAddPos = 0;
            // Lengths are recomputed from the lists on each call. Records added after a save leave
            // the header stale until the next save recomputes it.
            UInt32 uInstSectionLen = (UInt32)(GetInsSegmentLength());
            PacketData_u32(ref m_structUDMHeader.uInstSectionLen, uInstSectionLen, ref nAddPos);

            nAddPos = 0;
            UInt32 uDataSectionAddr = 256 + (UInt32)GetInsSegmentLength();
            PacketData_u32(ref m_structUDMHeader.uDataSectionAddr, uDataSectionAddr, ref nAddPos);

            nAddPos = 0;
            UInt32 uDataSectionLen = (UInt32)GetDataSegmentLength();
            PacketData_u32(ref m_structUDMHeader.uDataSectionLen, uDataSectionLen, ref nAddPos);

            nAddPos = 0;
            UInt32 uGlobalSectionAddr = 256 + (UInt32)GetInsSegmentLength() + (UInt32)GetDataSegmentLength();
            PacketData_u32(ref m_structUDMHeader.uGlobalSectionAddr, uGlobalSectionAddr, ref nAddPos);

            nAddPos = 0;
            UInt32 uGlobalSectionLen = 0;
            PacketData_u32(ref m_structUDMHeader.uGlobalSectionLen, uGlobalSectionLen, ref nAddPos);


            return 0;
        }

        /// <summary>
        /// Saves to the path given at construction and returns the same 0-or-1 code as the
        /// overload.
        /// </summary>
        public int SaveToFile()
        {
            return SaveToFile(m_strFilePath);
        }

        /// <summary>
        /// Returns 0 on success and 1 on a header or write failure, reporting the reason on the
        /// console instead of throwing. The write order is header, instruction records, data
        /// records, global section. That order must stay as it is, because it matches the addresses
        /// ReCalculateFileHeader put in the header.
        /// </summary>
        public int SaveToFile(string strFilePath)
        {
            if (0 != ReCalculateFileHeader())
            {
                Console.WriteLine("UDM 文件头计算失败...");
                return 1;
            }
            // The existence check and the delete run outside the try. An exception from deleting a
            // locked file therefore reaches the caller instead of producing return code 1.
            if (File.Exists(strFilePath))
            {
                File.Delete(strFilePath);
            }
            FileStream fs;
            try
            {
                // FileMode.Create also truncates an existing file. The share flags let other
                // handles read, write or delete the file while this one is open.
                fs = new FileStream(strFilePath,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write,
                    System.IO.FileShare.ReadWrite | FileShare.Delete);
                // Disposing the writer also closes fs, which flushes every byte before the success
                // message is printed.
                using (BinaryWriter writer = new BinaryWriter(fs))
                {
                    //保存文件头: Save file header
                    byte[] arBuffer = StructToBytes(m_structUDMHeader);
                    writer.Write(arBuffer);

                    //保存指令段: Save instruction segment
                    for (int i = 0; i < m_arrUDM_InsSegment.Count; i++)
                    {
                        // Each record goes through StructToBytes, so the bytes written per record
                        // are its marshalled size.
                        arBuffer = StructToBytes(m_arrUDM_InsSegment[i]);
                        writer.Write(arBuffer);
                    }

                    //保存数据段: It saves data segment
                    for (int i = 0; i < m_arrUDM_DataSegment.Count; i++)
                    {
                        arBuffer = StructToBytes(m_arrUDM_DataSegment[i]);
                        writer.Write(arBuffer);

                    }

                    //保存全局段: Save global section
                    arBuffer = StructToBytes(m_structUDMGlobalSection);
                    writer.Write(arBuffer);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UDM 文件保存失败：" + ex.Message + "...");
                return 1;
            }
            // Timestamp prefix: the local date-time text followed by the millisecond part, joined
            // with colons.
            string currentTime = System.DateTime.Now.ToString() + ":" + System.DateTime.Now.Millisecond.ToString() + ":";
            Console.WriteLine(currentTime + "UDM 文件保存成功...@" + strFilePath);
            return 0;
        }

        //获取当前指令段长度
        //Get current instruction segment length
        public int GetInsSegmentLength()
        {
            // Every instruction record is 8 bytes, so this is also the offset the next instruction
            // will get. The generators read it first in order to return their own address.
            return m_arrUDM_InsSegment.Count * 8;
        }

        //获取当前数据段长度
        //Get current data segment length
        public int GetDataSegmentLength()
        {
            // Committed bytes plus the staged payload: every staged record except the last counts
            // in full, and the last counts only its used bytes. Example: 10 committed records and
            // two staged ones with 4 bytes used in the second give 80 + 8 + 4 = 92. With nothing
            // staged, counter 8 and Count 0 give (0 - 1) * 8 + 8 = 0, leaving just the committed
            // 80.
            return m_arrUDM_DataSegment.Count * 8 + (m_arrTemp_DataSegment.Count - 1) * 8 + m_nTempSizeCounter;
        }

        /// <summary>
        /// Appends a ready-made record outside the transaction cycle and returns the new section
        /// length, which is the offset the following record will get.
        /// </summary>
        public int AddInsSegment(ref structUDMSegment theInsSegment)
        {
            m_arrUDM_InsSegment.Add(theInsSegment);
            return GetInsSegmentLength();
        }

        /// <summary>
        /// Appends a ready-made data record to the committed list. Call it only with no payload
        /// staged: staged records are appended after it on commit, so data offsets taken before
        /// this call would shift.
        /// </summary>
        public int AddDataSegment(ref structUDMSegment theDataSegment)
        {

            m_arrUDM_DataSegment.Add(theDataSegment);

            return GetDataSegmentLength();
        }

        //-------------------写入指定数据到当前段中--------------------
        //-------------------Write specified data into the current segment---
        #region//写入数据
        //Write data
        public int PacketData_s8(ref Byte[] data, sbyte uData, ref int nCurrentPos)
        {
            // Each PacketData_ method stores a value at nCurrentPos, advances the position by the
            // value's size and returns the new position, so successive calls fill a record left to
            // right. There is no bounds check; writing past the array end raises
            // IndexOutOfRangeException.
            bool bLitterEdiean = true;
            data[nCurrentPos] = (byte)uData;
            return nCurrentPos += 1;
        }

        /// <summary>
        /// The segment overloads write into the segment's data array. Arrays are reference objects,
        /// so the bytes land in every record that shares that array, including a list entry.
        /// </summary>
        public int PacketData_s8(ref structUDMSegment currentSegment, sbyte uData, ref int nCurrentPos)
        {
            return PacketData_s8(ref currentSegment.data, uData, ref nCurrentPos);
        }
        public int PacketData_u8(ref Byte[] data, Byte uData, ref int nCurrentPos)
        {
            bool bLitterEdiean = true;
            data[nCurrentPos] = uData;
            return nCurrentPos += 1;
        }

        public int PacketData_u8(ref structUDMSegment currentSegment, Byte uData, ref int nCurrentPos)
        {
            return PacketData_u8(ref currentSegment.data, uData, ref nCurrentPos);
        }


        /* Little */
        public int PacketData_s16(ref Byte[] data, Int16 uData, ref int nCurrentPos)
        {
            // BitConverter.GetBytes uses the host byte order, which on a little-endian host puts
            // the low byte first. The bytes are copied in that order, so 0x1234 is stored as 34
            // 12.
            Byte[] uDataBytes = BitConverter.GetBytes(uData);
            bool bLitterEdiean = true;
            data[nCurrentPos] = uDataBytes[0];
            data[nCurrentPos + 1] = uDataBytes[1];

            return nCurrentPos += 2;
        }

        public int PacketData_s16(ref structUDMSegment currentSegment, Int16 uData, ref int nCurrentPos)
        {
            return PacketData_s16(ref currentSegment.data, uData, ref nCurrentPos);
        }

        /* Little */
        public int PacketData_u16(ref Byte[] data, UInt16 uData, ref int nCurrentPos)
        {
            Byte[] uDataBytes = BitConverter.GetBytes(uData);
            bool bLitterEdiean = true;

            data[nCurrentPos] = uDataBytes[0];
            data[nCurrentPos + 1] = uDataBytes[1];

            return nCurrentPos += 2;
        }

        public int PacketData_u16(ref structUDMSegment currentSegment, UInt16 uData, ref int nCurrentPos)
        {
            return PacketData_u16(ref currentSegment.data, uData, ref nCurrentPos);
        }

        public int PacketData_u32(ref Byte[] data, UInt32 uData, ref int nCurrentPos)
        {
            // Same copy for 32 bits: on a little-endian host, 300 (0x12C) is stored as 2C 01 00
            // 00.
            Byte[] uDataBytes = BitConverter.GetBytes(uData);
            bool bLitterEdiean = true;

            data[nCurrentPos] = uDataBytes[0];
            data[nCurrentPos + 1] = uDataBytes[1];
            data[nCurrentPos + 2] = uDataBytes[2];
            data[nCurrentPos + 3] = uDataBytes[3];

            return nCurrentPos += 4;
        }

        public int PacketData_u32(ref structUDMSegment currentSegment, UInt32 uData, ref int nCurrentPos)
        {
            return PacketData_u32(ref currentSegment.data, uData, ref nCurrentPos);
        }


        /* Little */
        public int PacketData_s32(ref Byte[] data, Int32 uData, ref int nCurrentPos)
        {
            // Signed values are stored in two's complement, so -1 becomes FF FF FF FF.
            Byte[] uDataBytes = BitConverter.GetBytes(uData);
            bool bLitterEdiean = true;

            data[nCurrentPos] = uDataBytes[0];
            data[nCurrentPos + 1] = uDataBytes[1];
            data[nCurrentPos + 2] = uDataBytes[2];
            data[nCurrentPos + 3] = uDataBytes[3];

            return nCurrentPos += 4;
        }

        public int PacketData_s32(ref structUDMSegment currentSegment, Int32 uData, ref int nCurrentPos)
        {
            return PacketData_s32(ref currentSegment.data, uData, ref nCurrentPos);
        }
        /*Little*/
        public int PacketData_fp32(ref Byte[] data, Single uData, ref int nCurrentPos)
        {
            // Stores the IEEE 754 single-precision bit pattern, so 1.0f is written as 00 00 80 3F
            // on a little-endian host.
            Byte[] uDataBytes = BitConverter.GetBytes(uData);
            bool bLitterEdiean = true;

            data[nCurrentPos] = uDataBytes[0];
            data[nCurrentPos + 1] = uDataBytes[1];
            data[nCurrentPos + 2] = uDataBytes[2];
            data[nCurrentPos + 3] = uDataBytes[3];

            return nCurrentPos += 4;
        }

        public int PacketData_fp32(ref structUDMSegment currentSegment, Single uData, ref int nCurrentPos)
        {
            return PacketData_fp32(ref currentSegment.data, uData, ref nCurrentPos);
        }
        #endregion

        /// <summary>
        /// Returns the pending instruction record. Its data array is shared, so changes made
        /// through the result reach the pending record.
        /// </summary>
        private structUDMSegment GetCurrentIntSegment()
        {
            return m_currentInsSegment;
        }

        /// <summary>
        /// Starts a new instruction record with a zeroed 8-byte array, so any bytes the caller does
        /// not write stay zero. The return value is the offset this record will get on commit.
        /// </summary>
        public int Transact_AddIns_Begin()
        {
            m_currentInsSegment = new structUDMSegment();
            m_currentInsSegment.data = new byte[8];

            return GetInsSegmentLength();
        }

        /// <summary>
        /// The caller owns nCurrentPos, which starts at 0 after Begin, and must keep the total
        /// within 8 bytes. Like every Transact_AddIns_ writer, this returns the section length,
        /// which does not change until Commit.
        /// </summary>
        public int Transact_AddIns_s8(sbyte uData, ref int nCurrentPos)
        {
            PacketData_s8(ref m_currentInsSegment, uData, ref nCurrentPos);
            return GetInsSegmentLength();
        }

        public int Transact_AddIns_u8(Byte uData, ref int nCurrentPos)
        {
            PacketData_u8(ref m_currentInsSegment, uData, ref nCurrentPos);
            return GetInsSegmentLength();
        }


        public int Transact_AddIns_s16(Int16 uData, ref int nCurrentPos)
        {
            PacketData_s16(ref m_currentInsSegment, uData, ref nCurrentPos);
            return GetInsSegmentLength();
        }

        public int Transact_AddIns_u16(UInt16 uData, ref int nCurrentPos)
        {
            PacketData_u16(ref m_currentInsSegment, uData, ref nCurrentPos);
            return GetInsSegmentLength();
        }

        public int Transact_AddIns_s32(Int32 uData, ref int nCurrentPos)
        {
            PacketData_s32(ref m_currentInsSegment, uData, ref nCurrentPos);
            return GetInsSegmentLength();
        }

        public int Transact_AddIns_u32(UInt32 uData, ref int nCurrentPos)
        {
            PacketData_u32(ref m_currentInsSegment, uData, ref nCurrentPos);
            return GetInsSegmentLength();
        }

        public int Transact_AddIns_fp32(Single uData, ref int nCurrentPos)
        {
            PacketData_fp32(ref m_currentInsSegment, uData, ref nCurrentPos);
            return GetInsSegmentLength();
        }

        /// <summary>
        /// Appends the pending record. The list entry shares the pending array, so the next Begin
        /// must run before any further writes.
        /// </summary>
        public int Transact_AddIns_Commit()
        {
            m_arrUDM_InsSegment.Add(m_currentInsSegment);
            return GetInsSegmentLength();
        }

        /// <summary>
        /// Reserves nRequestDataLength bytes in the staged payload and returns the record to write
        /// into, with nCurrentPos set to the offset inside it. The offset is the used count modulo
        /// 8, taken before the request, and a new zeroed record opens when the count passes 8.
        /// Example: counter 8 after Begin and a 4-byte request give offset 0, counter 12, a new
        /// record, then counter 4. The next 4-byte request gives offset 4 and counter 8 in the same
        /// record.
        /// </summary>
        private structUDMSegment GetCurrentDataSegment(int nRequestDataLength, ref int nCurrentPos)
        {
            nCurrentPos = m_nTempSizeCounter % 8;
            m_nTempSizeCounter += nRequestDataLength;
            // Values are not split across records, so each value must fit inside one. Every
            // payload here writes its 4-byte values before any single bytes, so each 4-byte value
            // starts at offset 0 or 4 and fits.
            if (m_nTempSizeCounter > 8)
            {
                structUDMSegment theTempSegment = new structUDMSegment();
                theTempSegment.data = new byte[8];
                m_arrTemp_DataSegment.Add(theTempSegment);
                m_nTempSizeCounter %= 8;
            }
            int nCount = m_arrTemp_DataSegment.Count;
            // Returns the last staged record. Its data array is the list entry's array, so the
            // caller's writes go straight into the staged payload.
            return m_arrTemp_DataSegment[nCount - 1];
        }

        /// <summary>
        /// Opens a payload by discarding anything staged, so a payload that was begun but never
        /// committed is lost here. Returns the data offset at which the new payload will start.
        /// </summary>
        public int Transact_AddData_Begin()
        {
            m_nTempSizeCounter = 8;
            m_arrTemp_DataSegment.Clear();
            return GetDataSegmentLength();
        }

        /// <summary>
        /// Each Transact_AddData_ writer reserves its size, writes at the returned offset and
        /// reports the running data length, staged bytes included.
        /// </summary>
        public int Transact_AddData_s8(sbyte uData)
        {
            structUDMSegment currentSegment;
            int nCurrentPos = 0;
            currentSegment = GetCurrentDataSegment(1, ref nCurrentPos);
            PacketData_s8(ref currentSegment, uData, ref nCurrentPos);
            return GetDataSegmentLength();
        }

        public int Transact_AddData_u8(byte uData)
        {
            structUDMSegment currentSegment;
            int nCurrentPos = 0;
            currentSegment = GetCurrentDataSegment(1, ref nCurrentPos);
            PacketData_u8(ref currentSegment, uData, ref nCurrentPos);

            return GetDataSegmentLength();
        }

        public int Transact_AddData_s16(Int16 uData)
        {
            structUDMSegment currentSegment;
            int nCurrentPos = 0;
            currentSegment = GetCurrentDataSegment(2, ref nCurrentPos);
            PacketData_s16(ref currentSegment, uData, ref nCurrentPos);
            return GetDataSegmentLength();
        }

        public int Transact_AddData_u16(UInt16 uData)
        {
            structUDMSegment currentSegment;
            int nCurrentPos = 0;
            currentSegment = GetCurrentDataSegment(2, ref nCurrentPos);
            PacketData_u16(ref currentSegment, uData, ref nCurrentPos);
            return GetDataSegmentLength();
        }

        public int Transact_AddData_s32(Int32 uData)
        {
            structUDMSegment currentSegment;
            int nCurrentPos = 0;
            currentSegment = GetCurrentDataSegment(4, ref nCurrentPos);
            PacketData_s32(ref currentSegment, uData, ref nCurrentPos);
            return GetDataSegmentLength();
        }

        public int Transact_AddData_u32(UInt32 uData)
        {
            structUDMSegment currentSegment;
            int nCurrentPos = 0;
            currentSegment = GetCurrentDataSegment(4, ref nCurrentPos);
            PacketData_u32(ref currentSegment, uData, ref nCurrentPos);
            return GetDataSegmentLength();
        }

        public int Transact_AddData_fp32(Single uData)
        {
            structUDMSegment currentSegment;
            int nCurrentPos = 0;
            currentSegment = GetCurrentDataSegment(4, ref nCurrentPos);
            PacketData_fp32(ref currentSegment, uData, ref nCurrentPos);
            return GetDataSegmentLength();
        }

        /// <summary>
        /// Moves the staged records into the committed list in order and returns to the idle state,
        /// so GetDataSegmentLength then equals committed records times 8. Example: a 46-byte
        /// payload becomes 6 records, the last 2 bytes are zero, and the length grows by 48.
        /// </summary>
        public int Transact_AddData_Commit()
        {
            for (int i = 0; i < m_arrTemp_DataSegment.Count; i++)
            {
                m_arrUDM_DataSegment.Add(m_arrTemp_DataSegment[i]);
            }

            m_nTempSizeCounter = 8;
            m_arrTemp_DataSegment.Clear();
            return GetDataSegmentLength();
        }

        /// <summary>
        /// Last segment of the previous polyline: its second-to-last and last points, recorded only
        /// when JumpExtendLen is positive. markJumpExtend2D/3D and End_Data use it to place jumps
        /// that run past that segment's end. Gen_Main resets both points.
        /// </summary>
        LorderiaPoint4D pStart = new LorderiaPoint4D();
        LorderiaPoint4D pEnd = new LorderiaPoint4D();
        //生成指定指令
        //Generate instructions
        #region //生成指定指令
        //Generate instructions
        public int Gen_Halt()
        {
            // The instruction generators through Gen_Waitc return the offset of their first
            // record, read before Begin. Record layout: byte 0 is zero, byte 1 the opcode, bytes
            // 2–3 a 16-bit operand or two 8-bit ones, bytes 4–7 a 32-bit operand. Halt is opcode 0
            // with every operand zero, so its record is eight zero bytes.
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_u16(0, ref nCurPos);
            UInt32 nVec = 0;
            Transact_AddIns_u32(nVec, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Opcode 1, with the destination in the 32-bit operand. Destinations are instruction
        /// offsets as returned by the generators.
        /// </summary>
        public int Gen_Call_Dest(UInt32 nDest)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(1, ref nCurPos);
            Transact_AddIns_u16(0, ref nCurPos);
            UInt32 nVec = nDest;
            Transact_AddIns_u32(nVec, ref nCurPos);
            Transact_AddIns_Commit();
            return nRetAdd;
        }


        /// <summary>
        /// Opcode 2 with all operands zero.
        /// </summary>
        public int Gen_Ret()
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(2, ref nCurPos);
            Transact_AddIns_u16(0, ref nCurPos);
            UInt32 nVec = 0;
            Transact_AddIns_u32(nVec, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Resets pStart and pEnd so that the first polyline's jump handling takes the branch for
        /// no previous segment, where both points are equal. Emits opcode 0x30, the code Gen_Jmp
        /// uses, with operand 8. When this is the first record, at offset 0, 8 is the offset of the
        /// record that follows it.
        /// </summary>
        public int Gen_Main()
        {
            pStart = new LorderiaPoint4D();
            pEnd = new LorderiaPoint4D();
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x30, ref nCurPos);
            Transact_AddIns_s16(0, ref nCurPos);
            Transact_AddIns_s32(8, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }


        /// <summary>
        /// Emits an Irmove of a base constant into register 128, then stores 1 at memory offset
        /// 1644 with Gen_Immove. This pattern of loading register 128 and then giving an offset
        /// recurs in the I/O helpers below. Returns 0, not an offset.
        /// </summary>
        public int RerurnToZero()
        {
            //设置IO脚输出
            Gen_Irmove(0x1FE10000, 128);
            Gen_Immove(0x00000001, 1644);
            return 0;
        }
        /// <summary>
        /// When JumpExtendLen is positive, emits one jump to a point JumpExtendLen beyond the last
        /// recorded segment end, continuing its direction, at pEnd.Z. Example: pStart (0,0), pEnd
        /// (10,0) and length 2 give a jump to (12,0). Nothing is emitted when the length is zero or
        /// less.
        /// </summary>
        public int End_Data()
        {
            if (GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen > 0.0001)
            {
                PointF pstart1 = new PointF(pStart.X, pStart.Y);
                PointF pend1 = new PointF(pEnd.X, pEnd.Y);

                PointF pos = skyWriting(pend1, pstart1, GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen);
                Gen_Jump(pos.X, pos.Y, pEnd.Z);
            }
            return 0;
        }
        /// <summary>
        /// Register 12 gets mask 2, and the loop target nRetAdd is the offset of the memory read.
        /// Each pass rereads memory into register 13, ANDs registers 12 and 13, and, per Gen_Je's
        /// note, branches back while register 12 is zero. After Gen_Waitt(100) it stores a constant
        /// and emits Ret. It then appends an all-zero record, encoded like Gen_Halt. Returns 0.
        /// </summary>
        public int End_Main()
        {
            Gen_Irmove(0x7C620008, 128);
            Gen_Irmove(0x00000002, 12);
            Gen_Irmove(0x00000001, 0);
            Gen_Irmove(0x00000000, 8);
            int nRetAdd = GetInsSegmentLength();
            Gen_Mrmove(13, 0, 4);
            Gen_And(12, 13);
            Gen_Je(12, (uint)nRetAdd);
            Gen_Waitt(100);
            Gen_Irmove(0x7C620000, 128);
            Gen_Immove(0x30001000, 0);
            Gen_Ret();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s16(0, ref nCurPos);
            Transact_AddIns_s32(0, ref nCurPos);
            Transact_AddIns_Commit();

            return 0;
        }
        /// <summary>
        /// End_Main's closing sequence without its wait loop: a constant store, Ret and an all-zero
        /// record.
        /// </summary>
        public int End_Main_NoTrigger()//结束标记
        {
            Gen_Irmove(0x7C620000, 128);
            Gen_Immove(0x30001000, 0);
            Gen_Ret();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s16(0, ref nCurPos);
            Transact_AddIns_s32(0, ref nCurPos);
            Transact_AddIns_Commit();

            return 0;
        }
        /// <summary>
        /// Emits the same records as End_Main_NoTrigger.
        /// </summary>
        public int End_Main_Old()
        {
            Gen_Irmove(0x7C620000, 128);
            Gen_Immove(0x30001000, 0);
            Gen_Ret();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s16(0, ref nCurPos);
            Transact_AddIns_s32(0, ref nCurPos);
            Transact_AddIns_Commit();

            return 0;
        }

        /// <summary>
        /// Opcode 6, with the block index widened into the 16-bit operand.
        /// </summary>
        public int Gen_Next(byte nBlockIndex)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(6, ref nCurPos);
            Transact_AddIns_u16(nBlockIndex, ref nCurPos);
            UInt32 nVec = 0;
            Transact_AddIns_u32(nVec, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Opcode 0x10, with the two register numbers in bytes 2 and 3 and a zero 32-bit operand.
        /// </summary>
        public int Gen_Rrmove(byte ra, byte rb)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x10, ref nCurPos);
            Transact_AddIns_u8(ra, ref nCurPos);
            Transact_AddIns_u8(rb, ref nCurPos);
            UInt32 nVec = 0;
            Transact_AddIns_u32(nVec, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Opcode 0x11: byte 2 zero, byte 3 the register, bytes 4–7 the constant. The I/O helpers
        /// use register 128 for the base constant before their memory accesses.
        /// </summary>
        public int Gen_Irmove(UInt32 Vec, byte reg)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x11, ref nCurPos);
            Transact_AddIns_s8(0x00, ref nCurPos);
            Transact_AddIns_u8(reg, ref nCurPos);
            Transact_AddIns_u32(Vec, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Opcode 0x12, with the access length in the high nibble of byte 2: length 4 gives 0x40
        /// and length 1 gives 0x10. Lengths of 16 or more lose bits in the byte cast, so 16 becomes
        /// 0x00.
        /// </summary>
        public int Gen_Rmmove(byte reg, UInt32 nAdd, byte nLen)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x12, ref nCurPos);
            Transact_AddIns_u8((byte)(nLen << 4), ref nCurPos);
            Transact_AddIns_u8(reg, ref nCurPos);
            Transact_AddIns_u32(nAdd, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Opcode 0x13, with the same layout as Gen_Rmmove: nLen in the high nibble of byte 2, the
        /// register in byte 3, the memory offset in bytes 4–7.
        /// </summary>
        public int Gen_Mrmove(byte reg, UInt32 nAdd, byte nLen)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x13, ref nCurPos);
            Transact_AddIns_u8((byte)(nLen << 4), ref nCurPos);
            Transact_AddIns_u8(reg, ref nCurPos);
            Transact_AddIns_u32(nAdd, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Opcode 0x14. The second half holds a zero 16-bit offset and a zero byte, and the last
        /// byte holds the second register.
        /// </summary>
        public int Gen_Rpmove(byte regA, byte regP, byte nLen)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x14, ref nCurPos);
            Transact_AddIns_u8((byte)(nLen << 4), ref nCurPos);
            Transact_AddIns_u8(regA, ref nCurPos);
            UInt16 nOffset = 0;
            Transact_AddIns_u16(nOffset, ref nCurPos);
            byte nW = 0;
            Transact_AddIns_u8(nW, ref nCurPos);
            Transact_AddIns_u8(regP, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Opcode 0x15, laid out like Gen_Rpmove.
        /// </summary>
        public int Gen_Prmove(byte regA, byte regP, byte nLen)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x15, ref nCurPos);
            Transact_AddIns_u8((byte)(nLen << 4), ref nCurPos);
            Transact_AddIns_u8(regA, ref nCurPos);
            UInt16 nOffset = 0;
            Transact_AddIns_u16(nOffset, ref nCurPos);
            byte nW = 0;
            Transact_AddIns_u8(nW, ref nCurPos);
            Transact_AddIns_u8(regP, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Opcode 0x16, with the memory offset in the 16-bit field and the constant in bytes 4–7.
        /// The offset is cast to UInt16, so values above 65535 wrap: 65536 becomes 0.
        /// </summary>
        public int Gen_Immove(UInt32 Vec, int nMemoryAdd)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x16, ref nCurPos);
            Transact_AddIns_u16((UInt16)nMemoryAdd, ref nCurPos);
            Transact_AddIns_u32(Vec, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Same opcode 0x16 as Gen_Immove, but the 32-bit field carries a float's bit pattern
        /// instead of an integer.
        /// </summary>
        public int Gen_Immovefp32(Single Vec, int nMemoryAdd)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x16, ref nCurPos);
            Transact_AddIns_u16((UInt16)nMemoryAdd, ref nCurPos);
            Transact_AddIns_fp32(Vec, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// The arithmetic and logic generators share one layout: opcode in byte 1, from 0x20 for
        /// Add to 0x29 for Div, the two register numbers in bytes 2 and 3, and a zero 32-bit
        /// operand.
        /// </summary>
        public int Gen_Add(byte rA, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x20, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(rB, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        public int Gen_Sub(byte rA, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x21, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(rB, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        public int Gen_Mul(byte rA, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x22, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(rB, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        public int Gen_And(byte rA, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x23, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(rB, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        public int Gen_Or(byte rA, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x24, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(rB, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Single-register form: byte 3 is written as zero.
        /// </summary>
        public int Gen_Not(byte rA)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x25, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(0, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        public int Gen_Xor(byte rA, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x26, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(rB, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// The shift count goes into byte 3 as a byte, so only its low 8 bits survive: 260 becomes
        /// 4.
        /// </summary>
        public int Gen_Shl(byte rA, UInt32 nOperate)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x27, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8((byte)nOperate, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Same layout as Gen_Shl, with opcode 0x28.
        /// </summary>
        public int Gen_ShR(byte rA, UInt32 nOperate)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x28, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8((byte)nOperate, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        public int Gen_Div(byte rA, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x29, ref nCurPos);
            Transact_AddIns_u8(rA, ref nCurPos);
            Transact_AddIns_u8(rB, ref nCurPos);

            Int32 nValue = 0;
            Transact_AddIns_s32(nValue, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// The target is a byte offset, such as a generator's return value or GetInsSegmentLength,
        /// not a record index: the fifth record is at offset 32.
        /// </summary>
        public int Gen_Jmp(UInt32 noffset)//无条件跳转
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x30, ref nCurPos); //指令代码
            UInt16 nMem = 0;
            Transact_AddIns_u16(nMem, ref nCurPos);
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// The conditional jumps 0x31 to 0x36 share this layout: the tested register in byte 2,
        /// zero in byte 3, the target offset in bytes 4–7.
        /// </summary>
        public int Gen_Jle(byte RA, UInt32 noffset)//检查到寄存器保存的结果小于等于0 便跳转到指定位置
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x31, ref nCurPos);
            Transact_AddIns_u8((byte)RA, ref nCurPos);  //RA
            byte nB = 0;
            Transact_AddIns_u8(nB, ref nCurPos);//RB
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }

        public int Gen_Jl(byte RA, UInt32 noffset)//低于0跳转指令
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x32, ref nCurPos);
            Transact_AddIns_u8((byte)RA, ref nCurPos);
            byte nB = 0;
            Transact_AddIns_u8(nB, ref nCurPos);//RB
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Same as the two-argument Gen_Jl, except that byte 3 carries the caller's block value
        /// instead of zero. The three-argument Gen_RecycleTail uses this overload.
        /// </summary>
        public int Gen_Jl(byte RA, UInt32 noffset, byte block)//低于0跳转指令
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x32, ref nCurPos);
            Transact_AddIns_u8((byte)RA, ref nCurPos);
            byte nB = block;
            Transact_AddIns_u8(nB, ref nCurPos);//RB
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Opcode 0x33. End_Main and the trigger waits use it to loop back while the tested
        /// register is zero.
        /// </summary>
        public int Gen_Je(byte RA, UInt32 noffset)//等于0跳转
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x33, ref nCurPos);
            Transact_AddIns_u8((byte)RA, ref nCurPos);
            byte nB = 0;
            Transact_AddIns_u8(nB, ref nCurPos);//RB
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Opcode 0x34. The input wait helpers use it to loop back while the tested register is
        /// nonzero.
        /// </summary>
        public int Gen_Jne(byte RA, UInt32 noffset)//不等于0跳转
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x34, ref nCurPos);
            Transact_AddIns_u8((byte)RA, ref nCurPos);
            byte nB = 0;
            Transact_AddIns_u8(nB, ref nCurPos);
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }

        public int Gen_Jge(byte RA, UInt32 noffset)//大于等于0跳转
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x35, ref nCurPos);
            Transact_AddIns_u8((byte)RA, ref nCurPos);
            byte nB = 0;
            Transact_AddIns_u8(nB, ref nCurPos);
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }

        public int Gen_Jg(byte RA, UInt32 noffset)//大于0跳转
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x36, ref nCurPos);
            Transact_AddIns_u8((byte)RA, ref nCurPos);
            byte nB = 0;
            Transact_AddIns_u8(nB, ref nCurPos);
            UInt32 nVec = noffset;
            Transact_AddIns_u32(nVec, ref nCurPos);

            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Takes two records. The first holds opcode 0x40 and x; the second has no opcode byte and
        /// holds y and z as two floats. The returned offset is the first record's, and the next
        /// instruction starts 16 bytes later.
        /// </summary>
        public int Gen_Mark(float x, float y, float z)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x40, ref nCurPos);
            Transact_AddIns_s16(0, ref nCurPos);
            Transact_AddIns_fp32(x, ref nCurPos);
            Transact_AddIns_Commit();

            Transact_AddIns_Begin();
            nCurPos = 0;
            Transact_AddIns_fp32(y, ref nCurPos);
            Transact_AddIns_fp32(z, ref nCurPos);
            Transact_AddIns_Commit();
            return nRetAdd;
        }

        /// <summary>
        /// Same two-record form as Gen_Mark, with opcode 0x41. The extension and lead-in logic
        /// emits its overshoot moves with this generator.
        /// </summary>
        public int Gen_Jump(float x, float y, float z)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x41, ref nCurPos);
            Transact_AddIns_s16(0, ref nCurPos);
            Transact_AddIns_fp32(x, ref nCurPos);
            Transact_AddIns_Commit();

            Transact_AddIns_Begin();
            nCurPos = 0;
            Transact_AddIns_fp32(y, ref nCurPos);
            Transact_AddIns_fp32(z, ref nCurPos);
            Transact_AddIns_Commit();
            return nRetAdd;
        }

        /// <summary>
        /// Times above 0x7FFFFFFF are capped at that value, so the 32-bit field never has its top
        /// bit set.
        /// </summary>
        public int Gen_Fire(UInt32 nTime)
        {
            if (nTime > 0x7fffffff)
            {
                nTime = 0x7fffffff;
            }

            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x43, ref nCurPos);
            Transact_AddIns_u16(0, ref nCurPos);
            Transact_AddIns_u32(nTime, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        //0x44指令 设置坐标
        public int Gen_SetP(float x, float y, float z)
        {
            // Same two-record form as Gen_Mark, with opcode 0x44.
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x44, ref nCurPos);
            Transact_AddIns_u16(0, ref nCurPos);
            Transact_AddIns_fp32(x, ref nCurPos);

            Transact_AddIns_Commit();
            Transact_AddIns_Begin();

            nCurPos = 0;
            Transact_AddIns_fp32(y, ref nCurPos);
            Transact_AddIns_fp32(z, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Opcode 0x50 with every operand zero.
        /// </summary>
        public int Gen_Gstop()
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x50, ref nCurPos);
            Transact_AddIns_u8(0, ref nCurPos);
            Transact_AddIns_u8(0, ref nCurPos);
            Transact_AddIns_u32(0, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        //0x51指令 延时时间
        public int Gen_Waitt(UInt32 nTime)
        {
            // Opcode 0x51, with the time in bytes 4–7. Callers here pass delays multiplied by 100,
            // so a delay of 3 is emitted as 300.
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x51, ref nCurPos);
            Transact_AddIns_u16(0, ref nCurPos);
            Transact_AddIns_u32(nTime, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }
        /// <summary>
        /// Opcode 0x52, with the 16-bit value and the 32-bit condition in their fields.
        /// </summary>
        public int Gen_Waitc(UInt16 nValue, UInt32 nCondition)
        {
            int nRetAdd = GetInsSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x52, ref nCurPos);
            Transact_AddIns_u16(nValue, ref nCurPos);
            Transact_AddIns_u32(nCondition, ref nCurPos);
            Transact_AddIns_Commit();

            return nRetAdd;
        }

        /// <summary>
        /// Loads register 128 with a base constant, then writes the value through register 1 to
        /// memory offset 0 with length 4. Returns 0.
        /// </summary>
        public int Gen_OutPutPinValue(UInt16 nOutPutValue, UInt32 nDelayTime)
        {
            Gen_Irmove(0x7C620004, 128);
            Gen_Irmove(nOutPutValue, 1);
            Gen_Rmmove(1, 0, 4);
            return 0;
        }

        /// <summary>
        /// Chooses the encoding by the global card version: 2 uses the GMC4 form, 3 the GMC5 form,
        /// and any other value the bit-splitting form below. With a nonzero delay, each form waits
        /// 100 × nDelayTime and then writes zeros to the same places.
        /// </summary>
        public int Gen_OutPutPinValue_Card(UInt16 nOutPutValue, UInt32 nDelayTime)
        {
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == 2)
            {
                return Gen_OutPutPinValue_GMC4(nOutPutValue, nDelayTime);
            }
            else if (GlobalManager.HM_GlobalData._SystemParam.m_Version == 3)
            {
                return Gen_OutPutPinValue_GMC5(nOutPutValue, nDelayTime);
            }
            else
            {
                // Splits the value into two groups. Regsiter1 gets input bit 0 as its bit 0 and
                // input bit 2 as its bit 1. Regsiter2 gets bit 1 as bit 0, bit 3 as bit 1, and the
                // bits from bit 4 upward shifted down by 2. Example: 22 (binary 10110) gives
                // Regsiter1 = 2 and Regsiter2 = 1 + 4 = 5.
                int nBit1 = nOutPutValue & 0x0001;
                int nBit2 = (nOutPutValue >> 0x01) & 0x0001;
                int nBit3 = (nOutPutValue >> 0x02) & 0x0001;
                int nBit4 = (nOutPutValue >> 0x03) & 0x0001;
                int nBitOther = nOutPutValue >> 0x04;
                nBitOther = nBitOther << 0x02;
                UInt32 Regsiter1 = 0;
                UInt32 Regsiter2 = 0;

                if (nBit1 == 0x01 && nBit3 == 0x00) //给Regsiter1赋值
                {
                    Regsiter1 = 0x01;
                }
                else if (nBit1 == 0x00 && nBit3 == 0x01)
                {
                    Regsiter1 = 0x02;
                }
                else if (nBit1 == 0x01 && nBit3 == 0x01)
                {
                    Regsiter1 = 0x03;
                }
                else
                {
                    Regsiter1 = 0;
                }
                //设置IO脚输出
                Gen_Irmove(0x1FE10000, 128);
                // The first group is stored by Gen_Immove at offset 2120 after register 128 gets
                // one base constant. The second group goes through register 1 and Gen_Rmmove after
                // register 128 gets another.
                Gen_Immove(Regsiter1, 2120);
                //设置IO脚输出
                if (nBit2 == 0x01 && nBit4 == 0x00)//给Regsiter2赋值
                {
                    Regsiter2 = 0x01;
                }
                else if (nBit2 == 0x00 && nBit4 == 0x01)
                {
                    Regsiter2 = 0x02;
                }
                else if (nBit2 == 0x01 && nBit4 == 0x01)
                {
                    Regsiter2 = 0x03;
                }
                else
                {
                    Regsiter2 = 0;
                }
                // After the shift, nBitOther's low two bits are zero, so adding it cannot carry
                // into bits 0 and 1 set above.
                Regsiter2 += (UInt16)nBitOther;
                Gen_Irmove(0x7C620004, 128);
                Gen_Irmove(Regsiter2, 1);
                Gen_Rmmove(1, 0, 4);
                //延时
                if (nDelayTime != 0)
                {
                    // Clearing both groups after the wait turns the output into a pulse that lasts
                    // as long as the wait.
                    Gen_Waitt(100 * nDelayTime);
                    //输出清零
                    Gen_Irmove(0x1FE10000, 128);
                    Gen_Immove(0, 2120);
                    Gen_Irmove(0x7C620004, 128);
                    Gen_Irmove(0, 1);
                    Gen_Rmmove(1, 0, 4);
                }
                return 0;
            }
        }

        /// <summary>
        /// Bits 0–1 go to the Immove location, and bits 2 and above, shifted down by 2, go through
        /// register 1. Example: 13 (1101) writes 1 to the first group and 3 to the second.
        /// </summary>
        public int Gen_OutPutPinValue_GMC4(UInt16 nOutPutValue, UInt32 nDelayTime)
        {
            int nBit1 = nOutPutValue & 0x0003;
            int nBit2 = nOutPutValue >> 0x02;

            //设置IO脚输出
            Gen_Irmove(0x1FE10000, 128);
            Gen_Immove((uint)nBit1, 2120);
            Gen_Irmove(0x7C620004, 128);
            Gen_Irmove((uint)nBit2, 1);
            Gen_Rmmove(1, 0, 4);
            //延时
            if (nDelayTime != 0)
            {
                Gen_Waitt(100 * nDelayTime);
                //输出清零
                Gen_Irmove(0x1FE10000, 128);
                Gen_Immove(0, 2120);
                Gen_Irmove(0x7C620004, 128);
                Gen_Irmove(0, 1);
                Gen_Rmmove(1, 0, 4);
            }
            return 0;
        }

        /// <summary>
        /// Sets one bit in outputValue and re-emits only the group that holds it: indexes 0 and 1
        /// belong to the first group, higher indexes to the second. Example starting from 0: index
        /// 3 gives 8 and writes 2 to the second group; index 0 then gives 9 and writes 1 to the
        /// first.
        /// </summary>
        public void SetOutputOn_GMC4(int outIndex)
        {
            outputValue = outputValue | (1 << outIndex); //把指定位置的数据置为1
            int nBit1 = outputValue & 0x0003;
            int nBit2 = outputValue >> 0x02;

            if (outIndex <= 1)
            {
                Gen_Irmove(0x1FE10000, 128);
                Gen_Immove((uint)nBit1, 2120);
            }
            else
            {
                Gen_Irmove(0x7C620004, 128);
                Gen_Irmove((uint)nBit2, 1);
                Gen_Rmmove(1, 0, 4);
            }
        }

        /// <summary>
        /// Clears the bit in outputValue and re-emits its group, as SetOutputOn_GMC4 does. Clearing
        /// a bit that is already zero still emits the write.
        /// </summary>
        public void SetOutputOff_GMC4(int outIndex)
        {
            outputValue = outputValue & ~(1 << outIndex); //将outIndex位置的数据置为0
            int nBit1 = outputValue & 0x0003;
            int nBit2 = outputValue >> 0x02;

            if (outIndex <= 1)
            {
                Gen_Irmove(0x1FE10000, 128);
                Gen_Immove((uint)nBit1, 2120);
            }
            else
            {
                Gen_Irmove(0x7C620004, 128);
                Gen_Irmove((uint)nBit2, 1);
                Gen_Rmmove(1, 0, 4);
            }
        }
        /// <summary>
        /// The low 8 bits go to one base and bits 8 and up to another, each through register 1 and
        /// a 4-byte Gen_Rmmove. Example: 0x0203 writes 3, then 2.
        /// </summary>
        public int Gen_OutPutPinValue_GMC5(UInt16 nOutPutValue, UInt32 nDelayTime)
        {
            int nBit1 = nOutPutValue & 0xff;
            int nBit2 = nOutPutValue >> 0x08;
            //设置IO脚输出
            Gen_Irmove(0x7C620004, 128);
            Gen_Irmove((uint)nBit1, 1);
            Gen_Rmmove(1, 0, 4);

            //设置IO扩展脚输出
            Gen_Irmove(0x7C620005, 128);
            Gen_Irmove((uint)nBit2, 1);
            Gen_Rmmove(1, 0, 4);
            //延时
            if (nDelayTime != 0)
            {
                //延时
                Gen_Waitt(100 * nDelayTime);
                //设置IO脚输出
                Gen_Irmove(0x7C620004, 128);
                Gen_Irmove(0, 1);
                Gen_Rmmove(1, 0, 4);

                //设置IO扩展脚输出
                Gen_Irmove(0x7C620005, 128);
                Gen_Irmove(0, 1);
                Gen_Rmmove(1, 0, 4);
            }
            return 0;
        }

        /// <summary>
        /// Output mask for the GMC5 single-bit helpers, kept apart from outputValue, which the GMC4
        /// helpers use. It starts at zero.
        /// </summary>
        int m_OutPutStatus = 0;
        /// <summary>
        /// Sets bit nOutIndex and re-emits the 8-bit group that holds it: 0–7 is the low group, 8
        /// and up the high group. Returns the offset of the first emitted record. Example: status 0
        /// and index 9 give status 0x200 and write 2 to the high group.
        /// </summary>
        public int Gen_SetOutputOnGmc5(int nOutIndex)
        {
            int pos = GetInsSegmentLength();
            m_OutPutStatus = m_OutPutStatus | (1 << nOutIndex);
            //设置IO脚输出
            int nBit1 = m_OutPutStatus & 0xff;
            int nBit2 = m_OutPutStatus >> 0x08;
            if (nOutIndex <= 7)
            {
                Gen_Irmove(0x7C620004, 128);
                Gen_Irmove((uint)nBit1, 1);
                Gen_Rmmove(1, 0, 4);
            }
            else
            {
                //设置IO扩展脚输出
                Gen_Irmove(0x7C620005, 128);
                Gen_Irmove((uint)nBit2, 1);
                Gen_Rmmove(1, 0, 4);
            }
            return pos;
        }

        /// <summary>
        /// Clears bit nOutIndex, re-emits its group and returns the offset of the first emitted
        /// record.
        /// </summary>
        public int Gen_SetOutputOffGmc5(int nOutIndex)
        {
            int pos = GetInsSegmentLength();
            m_OutPutStatus = m_OutPutStatus & ~(1 << nOutIndex);
            int nBit1 = m_OutPutStatus & 0xff;
            int nBit2 = m_OutPutStatus >> 0x08;
            if (nOutIndex <= 7)
            {
                Gen_Irmove(0x7C620004, 128);
                Gen_Irmove((uint)nBit1, 1);
                Gen_Rmmove(1, 0, 4);
            }
            else
            {
                Gen_Irmove(0x7C620005, 128);
                Gen_Irmove((uint)nBit2, 1);
                Gen_Rmmove(1, 0, 4);
            }
            return pos;
        }

        /// <summary>
        /// Shifts the requested input mask left by one, so input 1 becomes mask 2, and emits a
        /// loop. The target is the offset of the memory read, so each pass rereads memory into
        /// register 11, ANDs registers 10 and 11, and, per Gen_Jne's note, jumps back while
        /// register 10 is nonzero. Returns 0, not the loop offset.
        /// </summary>
        public int Gen_InPutPinValueWait(UInt16 nInPutValue)
        {
            nInPutValue = (UInt16)(nInPutValue << 1);
            Gen_Irmove(0x7C620008, 128);
            Gen_Irmove(nInPutValue, 10);
            int nRetAdd = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 4);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)nRetAdd);
            return 0;
        }

        /// <summary>
        /// Converts the time to thousandths with truncation: 0.5 becomes 500. Emits jump, stop and
        /// fire in that order, four records, since the jump takes two.
        /// </summary>
        public int Gen_Point2D(float x, float y, float z, float nTime)
        {
            UInt32 nMarkTime = (UInt32)(nTime * 1000);
            Gen_Jump(x, y, z);
            Gen_Gstop();
            Gen_Fire(nMarkTime);
            return 0;
        }
        /// <summary>
        /// When either extension length is positive, the line is drawn as a two-point polyline so
        /// that the extension and jump handling apply. In that case z and a are dropped and the
        /// polyline's offset is returned; otherwise the result is 0.
        /// </summary>
        public int Gen_Line2D(PointVal_t start, PointVal_t end)
        {
            if (GlobalManager.HM_GlobalData._SystemParam.MarkExtendLen > 0.0001 || GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen > 0.0001)
            {
                List<PointF> tmpAlist = new List<PointF>();
                tmpAlist.Add(new PointF((float)start.x, (float)start.y));
                tmpAlist.Add(new PointF((float)end.x, (float)end.y));

                return Gen_Polyline2D(tmpAlist);
            }

            // Outside edit mode, coordinates are mapped as value × scale / 100 + offset. With
            // scale 200 and offset 5, x = 10 becomes 25.
            if (GlobalManager.HM_GlobalData.workmode != (int)WORKMODE.EDIT)
            {
                start.x = start.x * GlobalManager.HM_GlobalData._SystemParam.GuidScaleX / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetX;
                start.y = start.y * GlobalManager.HM_GlobalData._SystemParam.GuidScaleY / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetY;
                end.x = end.x * GlobalManager.HM_GlobalData._SystemParam.GuidScaleX / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetX;
                end.y = end.y * GlobalManager.HM_GlobalData._SystemParam.GuidScaleY / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetY;
            }

            // Both offsets are read before either transaction opens. The instruction's bytes 4–7
            // must hold the payload's start, which is the data length before staging.
            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x70, ref nCurPos);

            // The data transaction runs while the instruction record is still pending. The two use
            // separate state, so the pending instruction bytes are unaffected. The eight floats
            // fill four data records.
            Transact_AddData_Begin();
            Transact_AddData_fp32((float)start.x);
            Transact_AddData_fp32((float)start.y);
            Transact_AddData_fp32((float)start.z);
            Transact_AddData_fp32((float)start.a);
            Transact_AddData_fp32((float)end.x);
            Transact_AddData_fp32((float)end.y);
            Transact_AddData_fp32((float)end.z);
            Transact_AddData_fp32((float)end.a);
            Transact_AddData_Commit();

            Int16 nLen = 50;
            Transact_AddIns_s16(nLen, ref nCurPos);

            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();

            return 0;
        }
        /// <summary>
        /// Uses only the first two entries, with z and a written as zero. Outside edit mode the
        /// mapped coordinates are written back into the caller's list, so the caller sees the
        /// changed values.
        /// </summary>
        public int Gen_Line2D(List<System.Drawing.PointF> aList)
        {
            if (GlobalManager.HM_GlobalData.workmode != (int)WORKMODE.EDIT)
            {
                for (int i = 0; i < aList.Count; i++)
                {
                    var point = aList[i];
                    point.X = point.X * GlobalManager.HM_GlobalData._SystemParam.GuidScaleX / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetX;
                    point.Y = point.Y * GlobalManager.HM_GlobalData._SystemParam.GuidScaleY / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetY;
                    aList[i] = point;
                }
            }

            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x70, ref nCurPos);

            Transact_AddData_Begin();
            Transact_AddData_fp32((float)aList[0].X);
            Transact_AddData_fp32((float)aList[0].Y);
            Transact_AddData_fp32(0);
            Transact_AddData_fp32(0);
            Transact_AddData_fp32((float)aList[1].X);
            Transact_AddData_fp32((float)aList[1].Y);
            Transact_AddData_fp32(0);
            Transact_AddData_fp32(0);
            Transact_AddData_Commit();

            Int16 nLen = 50;
            Transact_AddIns_s16(nLen, ref nCurPos);

            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();

            return 0;
        }

        /// <summary>
        /// Opcode 0x7B, with start and end including z and a zero fourth value. The coordinates are
        /// not rescaled. Returns 0.
        /// </summary>
        public int Gen_JumpLine3D(PointVal_t start, PointVal_t end)
        {
            int nAddPos = 0;
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x7B, ref nCurPos);

            Transact_AddData_Begin();
            Transact_AddData_fp32((float)start.x);
            Transact_AddData_fp32((float)start.y);
            Transact_AddData_fp32((float)start.z);
            Transact_AddData_fp32(0);
            Transact_AddData_fp32((float)end.x);
            Transact_AddData_fp32((float)end.y);
            Transact_AddData_fp32((float)end.z);
            Transact_AddData_fp32(0);
            Transact_AddData_Commit();

            Int16 nLen = 50;
            Transact_AddIns_s16(nLen, ref nCurPos);

            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();

            return nAddPos;
        }

        /// <summary>
        /// Point extendLen from startPoint, moving away from endPoint along the unit vector.
        /// Example: start (0,0), end (3,4) and length 10 give (-6,-8). Returns startPoint when the
        /// points are closer than 0.0001.
        /// </summary>
        private PointF getReverseExtendPoint(PointF startPoint, PointF endPoint, double extendLen)
        {
            double dx = endPoint.X - startPoint.X;
            double dy = endPoint.Y - startPoint.Y;
            double len = Math.Sqrt(dx * dx + dy * dy);
            if (len < 0.0001)
                return startPoint;

            double valdetia = -dx / len;
            double ddy = -dy / len;

            PointF targetPoint = new PointF();
            targetPoint.X = (float)(startPoint.X + valdetia * extendLen);
            targetPoint.Y = (float)(startPoint.Y + ddy * extendLen);

            return targetPoint;
        }

        /// <summary>
        /// Returns the point extendLen from startPoint on the far side from endPoint, so the line
        /// from endPoint to startPoint continues past startPoint. Vertical and horizontal lines are
        /// handled separately, so no slope is taken for them. Otherwise the offset uses the cosine
        /// and sine of atan(|k|), with signs chosen by quadrant. Example: start (0,0), end (3,4),
        /// length 5: cos 0.6, sin 0.8, result (-3,-4). Coincident points return startPoint.
        /// </summary>
        public PointF skyWriting(PointF startPoint, PointF endPoint, float extendLen)
        {
            if ((Math.Abs(startPoint.X - endPoint.X)) < 0.0001 && (Math.Abs(startPoint.Y - endPoint.Y) < 0.0001))
            {
                return startPoint;
            }
            PointF pot = new PointF(startPoint.X, startPoint.Y);
            if ((Math.Abs(startPoint.X - endPoint.X) < 0.00001))
            {
                if (startPoint.Y > endPoint.Y)
                {
                    pot.X = startPoint.X;
                    pot.Y = startPoint.Y + extendLen;
                }
                else
                {
                    pot.X = startPoint.X;
                    pot.Y = startPoint.Y - extendLen;
                }
            }
            else if (Math.Abs(startPoint.Y - endPoint.Y) < 0.00001)
            {
                if (startPoint.X > endPoint.X)
                {
                    pot.X = startPoint.X + extendLen;
                    pot.Y = startPoint.Y;
                }
                else
                {
                    pot.X = startPoint.X - extendLen;
                    pot.Y = startPoint.Y;
                }
            }
            else
            {
                double k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                double b = startPoint.Y - k * startPoint.X;
                double alpha = Math.Atan(Math.Abs(k));
                if (startPoint.X < endPoint.X && startPoint.Y < endPoint.Y)
                {
                    pot.X = (float)(startPoint.X - Math.Abs(extendLen * Math.Cos(alpha)));
                    pot.Y = (float)(startPoint.Y - Math.Abs(extendLen * Math.Sin(alpha)));

                }
                else if (startPoint.X < endPoint.X && startPoint.Y > endPoint.Y)
                {
                    pot.X = (float)(startPoint.X - Math.Abs(extendLen * Math.Cos(alpha)));
                    pot.Y = (float)(startPoint.Y + Math.Abs(extendLen * Math.Sin(alpha)));
                }
                else if (startPoint.X > endPoint.X && startPoint.Y < endPoint.Y)
                {
                    pot.X = (float)(startPoint.X + Math.Abs(extendLen * Math.Cos(alpha)));
                    pot.Y = (float)(startPoint.Y - Math.Abs(extendLen * Math.Sin(alpha)));
                }
                else if (startPoint.X > endPoint.X && startPoint.Y > endPoint.Y)
                {
                    pot.X = (float)(startPoint.X + Math.Abs(extendLen * Math.Cos(alpha)));
                    pot.Y = (float)(startPoint.Y + Math.Abs(extendLen * Math.Sin(alpha)));
                }
            }
            return pot;
        }
        //以centry为顶点
        //求出这三个点之间的夹角
        private double getAngle(PointF centry,PointF start,PointF end)
        {

            // Angle at centry between the rays to start and end, from 0 to 180 degrees. It is 180
            // when either point coincides with centry within 0.001, and also for a straight line
            // through centry. Callers take |180 - angle| as the turn: 0 for a straight run, 90 for
            // a right angle.
            if (Math.Abs(centry.X - start.X) < 0.001f && Math.Abs(centry.Y - start.Y) < 0.001f) return 180.0f;
            if (Math.Abs(centry.X - end.X) < 0.001f && Math.Abs(centry.Y - end.Y) < 0.001f) return 180.0f;

            double angleStart = getLineAngle(centry,start);
            double angleEnd = getLineAngle(centry,end);
            // The difference of the two directions, folded to at most 180: directions 0 and 315
            // differ by 315, which folds to 45.
            double angle = Math.Max(angleStart, angleEnd) - Math.Min(angleStart, angleEnd);
            if (angle>180)
                angle = 360 - angle;
            return angle;
        }

        /// <summary>
        /// Direction from start to end in degrees, counterclockwise from the +X axis, in the range
        /// 0 up to 360. The asin of |dy|/len gives 0–90, and the sign checks move it into the right
        /// quadrant. Examples: (-1,1) gives 135, (0,-1) gives 270, (1,-1) gives 315. Zero length
        /// returns 180.
        /// </summary>
        private double getLineAngle(PointF start,PointF end)
        {
            float dx = end.X - start.X;
            float dy = end.Y - start.Y;
            double len = Math.Sqrt(dx * dx + dy * dy);
            if (len < 0.0001) return 180.0f;

            double angle = Math.Asin(Math.Abs(dy) / len);
            angle = angle * 180 / Math.PI;
            if (dx < 0 && dy >= 0) angle = 180 - angle;
            if (dx <= 0 && dy < 0) angle = 180 + angle;
            if (dx > 0 && dy < 0) angle = 360 - angle;
            return angle;
            
        }
        /// <summary>
        /// Needs at least two points; fewer return -1. Steps in order: rescale in place, add
        /// extension points and emit lead-in jumps through markJumpExtend2D, emit the polyline in
        /// pieces, then record the last segment for the next shape. The caller's list is modified.
        /// </summary>
        public int Gen_Polyline2D(List<System.Drawing.PointF> alist)
        {
            int nVectexNum = alist.Count;
            if (nVectexNum < 2)
                return -1;

            if (GlobalManager.HM_GlobalData.workmode != (int)WORKMODE.EDIT)
            {
                for (int i = 0; i < alist.Count; i++)
                {
                    var point = alist[i];
                    point.X = point.X * GlobalManager.HM_GlobalData._SystemParam.GuidScaleX / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetX;
                    point.Y = point.Y * GlobalManager.HM_GlobalData._SystemParam.GuidScaleY / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetY;
                    alist[i] = point;
                }
            }
            //--处理延长线
            markJumpExtend2D(ref alist);

            // Re-read after the extension step, which can add two points.
            nVectexNum = alist.Count;
            int nAddPos = GetInsSegmentLength();
            List<PointF> tmpList = new List<PointF>();
            // Points are cut into pieces of 65535 because the count is stored in the 16-bit field.
            // The result is the offset of the last piece's first record. A remainder of a single
            // point makes polyline2D return -1.
            for (int i = 0; i < alist.Count; i++)
            {
                tmpList.Add(alist[i]);
                if (tmpList.Count == 65535)
                {
                    nAddPos = polyline2D(tmpList);
                    tmpList.Clear();
                }
            }
            if (tmpList.Count > 0)
            {
                nAddPos = polyline2D(tmpList);
                tmpList.Clear();
            }

            // Records the final segment after extension, so with MarkExtendLen positive the last
            // point is the tail extension point.
            if (GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen > 0.0001)
            {
                pStart.X = alist[nVectexNum - 2].X;
                pStart.Y = alist[nVectexNum - 2].Y;
                pEnd.X = alist[nVectexNum - 1].X;
                pEnd.Y = alist[nVectexNum - 1].Y;
                pEnd.Z = 0;
            }
            return nAddPos;
        }

        /// <summary>
        /// With power change enabled and a positive change length, the work goes to
        /// setPolygonPower. Otherwise it emits one 0x71 record with the point count in bytes 2–3.
        /// The payload holds four floats per point, x, y, a zero z and a zero power, which is two
        /// data records per point.
        /// </summary>
        private int polyline2D(List<System.Drawing.PointF> alist)
        {
            if (GlobalManager.HM_GlobalData._SystemParam.PowerChangeEnable &&
                        GlobalManager.HM_GlobalData._SystemParam.PowerChangeLen > 0.0001)
            {
                return setPolygonPower(alist);
            }
            else
            {
                int nVectexNum = alist.Count;
                if (nVectexNum <= 1)
                    return -1;

                int nAddPos = GetInsSegmentLength();
                int nDataAddPos = GetDataSegmentLength();
                Transact_AddIns_Begin();

                int nCurPos = 0;
                Transact_AddIns_s8(0, ref nCurPos);
                Transact_AddIns_s8(0x71, ref nCurPos);

                Transact_AddIns_u16((ushort)nVectexNum, ref nCurPos);

                Transact_AddData_Begin();
                for (int i = 0; i < nVectexNum; i++)
                {
                    Transact_AddData_fp32((float)alist[i].X);
                    Transact_AddData_fp32((float)alist[i].Y);
                    Transact_AddData_fp32(0);

                    Transact_AddData_fp32(0); //power
                }
                Transact_AddData_Commit();
                Transact_AddIns_s32(nDataAddPos, ref nCurPos);
                Transact_AddIns_Commit();
                return nAddPos;
            }
        }
        /// <summary>
        /// Same flow as Gen_Polyline2D with a parallel z list, which needs at least as many entries
        /// as there are points. markJumpExtend3D keeps the two lists the same length by repeating
        /// the end z values. Fewer than two points or two z values return -1.
        /// </summary>
        public int Gen_Polyline3D(List<PointF> alist, List<float> zCoord)
        {
            int nVectexNum = alist.Count;
            if (nVectexNum <= 1 || zCoord.Count <= 1)
                return -1;

            if (GlobalManager.HM_GlobalData.workmode != (int)WORKMODE.EDIT)
            {
                for (int i = 0; i < alist.Count; i++)
                {
                    var point = alist[i];
                    point.X = point.X * GlobalManager.HM_GlobalData._SystemParam.GuidScaleX / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetX;
                    point.Y = point.Y * GlobalManager.HM_GlobalData._SystemParam.GuidScaleY / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetY;
                    alist[i] = point;
                }
            }
            
            //--处理延长线
            markJumpExtend3D(ref alist, ref zCoord);
            // Re-read after the extension step, which can add a point at each end of both lists.
            nVectexNum = alist.Count;
            int nAddPos = GetInsSegmentLength();
            List<PointF> tmpList = new List<PointF>();
            List<float> tmpList2 = new List<float>();
            for (int i = 0; i < alist.Count; i++)
            {
                tmpList.Add(alist[i]);
                tmpList2.Add(zCoord[i]);

                if (tmpList.Count == 65535)
                {
                    nAddPos = polyline3D(tmpList, tmpList2);
                    tmpList.Clear();
                    tmpList2.Clear();
                }
            }

            if (tmpList.Count > 0)
            {
                nAddPos = polyline3D(tmpList, tmpList2);
                tmpList.Clear();
                tmpList2.Clear();
            }

            // pEnd.Z takes the last z, so End_Data and the next shape's jumps use that height.
            if (GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen > 0.0001)
            {
                pStart.X = alist[nVectexNum - 2].X;
                pStart.Y = alist[nVectexNum - 2].Y;
                pEnd.X = alist[nVectexNum - 1].X;
                pEnd.Y = alist[nVectexNum - 1].Y;
                pEnd.Z = zCoord[zCoord.Count - 1];
            }
            return nAddPos;
        }
        /// <summary>
        /// Builds a point list with a power value per point and emits it through Gen_Polyline4D.
        /// Fewer than three points emit nothing and return the current instruction offset, and
        /// without zCoord every z is zero. An interior vertex with a turn below 30 degrees gets
        /// base power. A sharper corner gets two extra points along the next segment: one at the
        /// delay distance with raised power, one further on back at base power.
        /// </summary>
        private int setPolygonPower(List<PointF> alist, List<float> zCoord = null)
        {
            List<LorderiaPoint4D> aPointList = new List<LorderiaPoint4D>();
            double weightsScale = 0;
            if (alist == null || alist.Count < 3)
                return GetInsSegmentLength();
            int size = alist.Count;
            if (zCoord == null)
            {
                zCoord = new List<float>();
                for (int i = 0; i < size; i++)
                    zCoord.Add(0);
            }
            //检测转角度，小于30度作为普通点，否则在转角点后按延时距离和功率变化长度生成功率变化点
            float workTimeValue = System.Math.Abs(GlobalManager.HM_GlobalData._SystemParam.PowerChangeDelay * markSpeed / 1000000.0f);
            // PowerChangeLen is the stretch over which the raised power applies. The delay
            // distance computed just above is |PowerChangeDelay × markSpeed / 1,000,000|, so delay
            // 200 at speed 1000 gives 0.2.
            float powerACttIntense = GlobalManager.HM_GlobalData._SystemParam.PowerChangeLen;
            LorderiaPoint4D cur1 = new LorderiaPoint4D(alist[0].X, alist[0].Y, zCoord[0], getPower(0));
            aPointList.Add(cur1);
            for (int k = 0; k < size - 2; ++k)
            {                                                       //begin                               mid                        end
                System.Drawing.PointF curPoint = alist[k];
                System.Drawing.PointF curPoint1 = alist[k + 1];
                System.Drawing.PointF curPoint2 = alist[k + 2];
                double curAngle = getAngle(curPoint1, curPoint, curPoint2);
                // Turn angle: 0 on a straight run, 90 at a right angle, close to 180 for a
                // reversal.
                curAngle = System.Math.Abs(180 - curAngle);

                if (curAngle < 30) //普通点
                {
                    LorderiaPoint4D cur = new LorderiaPoint4D(curPoint1.X, curPoint1.Y, zCoord[k+1], getPower(0));
                    aPointList.Add(cur);
                }
                else
                {
                    // The corner vertex takes the scale left by the previous corner. That is zero
                    // when that corner's second change point was placed and that corner's own
                    // scale when it was not; for the first corner it is zero.
                    LorderiaPoint4D cur1Point = new LorderiaPoint4D(alist[k + 1].X, alist[k + 1].Y, zCoord[k + 1], getPower(weightsScale));
                    aPointList.Add(cur1Point);

                    //通过角度大小获取当前点的功率百分比
                    weightsScale = curAngle / 180;
                    //添加处理角速度点，branch1
                    if(workTimeValue > 0)
                    {
                        // The scale just set is turn / 180, so a 90-degree turn gives 0.5. The
                        // first change point lies workTimeValue along the next segment and gets
                        // that raised power. getPartPoint returns null when the segment is too
                        // short, and the point is then skipped.
                        LorderiaPoint4D curPoint3 = getPartPoint(alist[k + 1], alist[k + 2],zCoord[k+1],zCoord[k+2], workTimeValue);
                        if (curPoint3 != null)
                        {
                            curPoint3.A = getPower(weightsScale);
                            aPointList.Add(curPoint3);
                        }
                    }

                    //添加处理角度强度变化点，branch2
                    if (powerACttIntense > 0)
                    {
                        // The second point lies at delay plus change length along the same segment
                        // and returns to base power. It resets the scale, so the next corner
                        // vertex starts at base power.
                        LorderiaPoint4D curpoint4 = getPartPoint(alist[k + 1], alist[k + 2], zCoord[k + 1], zCoord[k + 2], workTimeValue + powerACttIntense);
                        if (curpoint4 != null)
                        {
                            weightsScale = 0;
                            curpoint4.A = getPower(weightsScale);
                            aPointList.Add(curpoint4);
                        }
                    }
                }

            }
            // The last input point closes the list at base power.
            LorderiaPoint4D curTail = new LorderiaPoint4D(alist[size - 1].X, alist[size - 1].Y, zCoord[size-1], getPower(0));
            aPointList.Add(curTail);
            int addPos = Gen_Polyline4D(aPointList);
            aPointList = null;
            return addPos;
        }
        /// <summary>
        /// Point len along the line from start to end, with z interpolated by the same fraction;
        /// null when len reaches or exceeds the segment length. Example: (0,0) to (10,0), z from 0
        /// to 5, len 2 gives (2,0) with z 1. The caller sets A.
        /// </summary>
        LorderiaPoint4D getPartPoint(PointF start, PointF end,float z1,float z2, float len)
        {
            double length = System.Math.Sqrt((start.X - end.X) * (start.X - end.X)
                + (start.Y - end.Y) * (start.Y - end.Y));
            if (len >= length)
            {
                return null;
            }
            LorderiaPoint4D tmpP = new LorderiaPoint4D();
            tmpP.X = (float)((start.X) + (end.X - start.X) * (len / length));
            tmpP.Y = (float)((start.Y) + (end.Y - start.Y) * (len / length));
            tmpP.Z = (float)((z1) + (z2 - z1) * (len / length));
            return tmpP;
        }
        /// <summary>
        /// Base power and speed set by SetPolygonBasePowerSpeed. The power feeds getPower and the
        /// speed feeds the delay distance in setPolygonPower; the defaults are 0 and 1000.
        /// </summary>
        float basePower = 0;
        int markSpeed = 1000;
        //设置基础功率速度
        public void SetPolygonBasePowerSpeed(float power, int speed)
        {
            basePower = power;
            markSpeed = speed;
        }

        /// <summary>
        /// Computes (basePower + PolygonPower × scale) × 10.23, clamped to 1–1022. Example: base
        /// 50, PolygonPower 20, scale 0.5 give 60 × 10.23 = 613.8. Base 100 with scale 0 gives
        /// 1023, clamped to 1022; base 0 with scale 0 gives 0, raised to 1.
        /// </summary>
        float getPower(double scale)
        {
            float tmpRes = 0;
            float polygonPower = GlobalManager.HM_GlobalData._SystemParam.PolygonPower;
            tmpRes = (float)((basePower + polygonPower * scale) * 10.23);
            if (tmpRes < 1)
                tmpRes = (float)1;
            if (tmpRes > 1022)
                tmpRes = (float)1022;

            return tmpRes;
        }
        /// <summary>
        /// Offset at which the most recent fly, foot or wait block starts; each method that sets it
        /// also returns it.
        /// </summary>
        int lb_start = 0;
        /// <summary>
        /// Runs before the polyline is emitted, so the jumps it generates come ahead of the
        /// polyline. With MarkExtendLen positive it adds a point before the first and after the
        /// last, each MarkExtendLen beyond the ends, and repeats the end z values so zCoord stays
        /// parallel. With JumpExtendLen positive it emits lead-in jumps based on the previous
        /// segment in pStart and pEnd. It needs at least two points.
        /// </summary>
        private void markJumpExtend3D(ref List<System.Drawing.PointF> alist,ref List<float> zCoord)
        {
            int nVectexNum = alist.Count;
            

            // 添加标刻延长线
            if (GlobalManager.HM_GlobalData._SystemParam.MarkExtendLen > 0.0001)
            {
                PointF tmpPos;
                tmpPos = skyWriting(alist[0], alist[1], GlobalManager.HM_GlobalData._SystemParam.MarkExtendLen);
                PointF tmpPosTail;
                tmpPosTail = skyWriting(alist[nVectexNum - 1], alist[nVectexNum - 2], GlobalManager.HM_GlobalData._SystemParam.MarkExtendLen);
                alist.Insert(0, tmpPos);
                alist.Add(tmpPosTail);
                nVectexNum = alist.Count;
                zCoord.Insert(0, zCoord[0]);
                zCoord.Add(zCoord[zCoord.Count - 1]);
            }

            if (GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen > 0.0001)
            {
                // pStart equal to pEnd means there is no previous segment, as after Gen_Main. In
                // that case a single jump goes JumpExtendLen before the first point, away from the
                // second.
                if ((Math.Abs(pStart.X - pEnd.X) < 0.0001 && Math.Abs(pStart.Y - pEnd.Y) < 0.0001))
                {
                    PointF pos = skyWriting(alist[0], alist[1], GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen);
                    Gen_Jump(pos.X, pos.Y, zCoord[0]);
                }
                else
                {
                    //--按拐点角度跳转
                    // 添加延长线
                    //求出目标点和起点的角度来判断 如果小于一定角度再给予一个小角度跳转
                    System.Drawing.PointF start1 = new System.Drawing.PointF(pStart.X, pStart.Y);
                    System.Drawing.PointF end1 = new System.Drawing.PointF(pEnd.X, pEnd.Y);
                    System.Drawing.PointF endPoint = alist[0]; //添加延长线
                    // Turn at the previous end, between the old segment and the move to the new
                    // first point. The overshoot is JumpExtendLen × turn / 180: length 2 with a
                    // 90-degree turn gives 1, and a straight continuation gives 0, so no jump is
                    // emitted.
                    double resAngle = getAngle(end1, start1, endPoint);//两条线的角度
                    resAngle = System.Math.Abs(180 - resAngle);//两条线的角度
                    float exdentW = (float)System.Math.Abs(GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen * resAngle/180);//计算延长线长度
                    if (exdentW > 0.001)//根据顶点角度计算顶点延长值
                    {
                        // Overshoot past the previous end along that segment's own direction, at
                        // the previous end's z.
                        PointF pos = skyWriting(end1, start1, exdentW); //添加延长线
                        Gen_Jump(pos.X, pos.Y, pEnd.Z);//补上延长线的跳转
                    }

                    //添加顶部处理
                    start1 = new PointF(pEnd.X, pEnd.Y);
                    // The second jump uses the turn at the new first point, between the move from
                    // the previous end and the first segment. It lands exdentW before the first
                    // point, away from the second point, at the first z.
                    end1 = alist[0];
                    endPoint = alist[1];
                    resAngle = getAngle(end1, start1, endPoint);
                    resAngle = System.Math.Abs(180 - resAngle);
                    exdentW = (float)System.Math.Abs(GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen * resAngle/180);
                    if (exdentW > 0.001)
                    {
                        PointF pos = skyWriting(alist[0], alist[1], exdentW); //添加延长线
                        Gen_Jump(pos.X, pos.Y, zCoord[0]);//补上延长线的跳转
                    }


                }
            }

        }
        /// <summary>
        /// Same steps as markJumpExtend3D. The jumps toward the new shape use z 0, while the
        /// overshoot past the previous end uses pEnd.Z.
        /// </summary>
        private void markJumpExtend2D(ref List<System.Drawing.PointF> alist)
        {
            int nVectexNum = alist.Count;

            // 添加标刻延长线
            if (GlobalManager.HM_GlobalData._SystemParam.MarkExtendLen > 0.0001)
            {
                PointF tmpPos;
                tmpPos = skyWriting(alist[0], alist[1], GlobalManager.HM_GlobalData._SystemParam.MarkExtendLen);
                PointF tmpPosTail;
                tmpPosTail = skyWriting(alist[nVectexNum - 1], alist[nVectexNum - 2], GlobalManager.HM_GlobalData._SystemParam.MarkExtendLen);
                alist.Insert(0, tmpPos);
                alist.Add(tmpPosTail);
                nVectexNum = alist.Count;
            }

            if (GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen > 0.0001)
            {
                if ((Math.Abs(pStart.X - pEnd.X) < 0.0001 && Math.Abs(pStart.Y - pEnd.Y) < 0.0001))
                {
                    PointF pos = skyWriting(alist[0], alist[1], GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen);
                    Gen_Jump(pos.X, pos.Y, 0);
                }
                else
                {
                    //--按拐点角度跳转
                    // 添加延长线
                    //求出目标点和起点的角度来判断 如果小于一定角度再给予一个小角度跳转
                    System.Drawing.PointF start1 = new System.Drawing.PointF(pStart.X, pStart.Y);
                    System.Drawing.PointF end1 = new System.Drawing.PointF(pEnd.X, pEnd.Y);
                    System.Drawing.PointF endPoint = alist[0]; //添加延长线
                    double resAngle = getAngle(end1, start1, endPoint);//两条线的角度
                    resAngle = System.Math.Abs(180 - resAngle);//两条线的角度
                    float exdentW = (float)System.Math.Abs(GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen * resAngle/180);//计算延长线长度
                    if (exdentW > 0.001)//根据顶点角度计算顶点延长值
                    {
                        PointF pos = skyWriting(end1, start1, exdentW); //添加延长线
                        Gen_Jump(pos.X, pos.Y, pEnd.Z);//补上延长线的跳转
                    }

                    //添加顶部处理
                    start1 = new PointF(pEnd.X, pEnd.Y);
                    end1 = alist[0];
                    endPoint = alist[1];
                    resAngle = getAngle(end1, start1, endPoint);
                    resAngle = System.Math.Abs(180 - resAngle);
                    exdentW = (float)System.Math.Abs(GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen * resAngle/180);
                    if (exdentW > 0.001)
                    {
                        PointF pos = skyWriting(alist[0], alist[1], exdentW); //添加延长线
                        Gen_Jump(pos.X, pos.Y, 0);//补上延长线的跳转
                    }


                }
            }

        }
        /// <summary>
        /// Like polyline2D but writes each point's own z. Fewer than two points or z values return
        /// -1.
        /// </summary>
        private int polyline3D(List<System.Drawing.PointF> alist,List<float> zCoord)
        {
            if (GlobalManager.HM_GlobalData._SystemParam.PowerChangeEnable && GlobalManager.HM_GlobalData._SystemParam.PowerChangeLen > 0.0001)
                return setPolygonPower(alist, zCoord);
            else
            {
                int nVectexNum = alist.Count;
                if (nVectexNum <= 1 || zCoord.Count <= 1)
                    return -1;

                int nAddPos = GetInsSegmentLength();
                int nDataAddPos = GetDataSegmentLength();
                Transact_AddIns_Begin();
                int nCurPos = 0;
                Transact_AddIns_s8(0, ref nCurPos);
                Transact_AddIns_s8(0x71, ref nCurPos);

                Transact_AddIns_u16((ushort)nVectexNum, ref nCurPos);

                Transact_AddData_Begin();
                for (int i = 0; i < nVectexNum; i++)
                {
                    Transact_AddData_fp32((float)alist[i].X);
                    Transact_AddData_fp32((float)alist[i].Y);
                    Transact_AddData_fp32((float)zCoord[i]);

                    Transact_AddData_fp32(0); //power
                }
                Transact_AddData_Commit();
                Transact_AddIns_s32(nDataAddPos, ref nCurPos);
                Transact_AddIns_Commit();
                return nAddPos;
            }
        }
        /// <summary>
        /// One 0x71 record with a zero z and the fourth float taken from aValue, which needs an
        /// entry per point. There is no rescaling and no extension handling, and the count is
        /// written as 16 bits.
        /// </summary>
        public int Gen_PolylineA(List<PointF> alist, List<float> aValue)
        {
            int nVectexNum = alist.Count;
            if (nVectexNum <= 1 || aValue.Count <= 1)
                return -1;

            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x71, ref nCurPos);

            Transact_AddIns_u16((ushort)nVectexNum, ref nCurPos);

            Transact_AddData_Begin();
            for (int i = 0; i < nVectexNum; i++)
            {
                Transact_AddData_fp32((float)alist[i].X);
                Transact_AddData_fp32((float)alist[i].Y);
                Transact_AddData_fp32(0);
                Transact_AddData_fp32(aValue[i]);
            }
            Transact_AddData_Commit();
            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();
            return nAddPos;
        }
        /// <summary>
        /// Splits lists longer than 65535 points into pieces of 65535, one 0x71 record each, and
        /// returns the offset of the last piece. Shorter lists go out as a single record.
        /// </summary>
        public int Gen_Polyline4D(List<LorderiaPoint4D> alist)
        {
            int aListSize = alist.Count;
            if (aListSize > 65535)
            {
                List<LorderiaPoint4D> aPriList = new List<LorderiaPoint4D>();
                int poi = 0;
                for (int k = 0; k < aListSize; k++)
                {
                    aPriList.Add(alist[k]);
                    poi++;
                    if (poi >= 65535)
                    {
                        Gen_tmpPolyline4D(aPriList);
                        poi = 0;
                        aPriList.Clear();
                    }
                }
                return Gen_tmpPolyline4D(aPriList);
            }
            else
            {
                return Gen_tmpPolyline4D(alist);
            }
        }

        /// <summary>
        /// Opcode 0x76, with ten floats per entry: start and end x, y, z, a and b. That is 40
        /// bytes, five data records, per entry.
        /// </summary>
        public int Gen_Polyline10D(List<LorderiaPoint10D> alist)
        {
            int nVectexNum = alist.Count;
            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x76, ref nCurPos);  //x.start,y.start,z.start,a.start,b.start,x.end,y.end,z.end,a.end,b.end,
            Transact_AddIns_u16((ushort)nVectexNum, ref nCurPos);//generated coordinates number
            Transact_AddData_Begin();

            for (int i = 0; i < nVectexNum; i++)
            {
                Transact_AddData_fp32((float)alist[i].X);
                Transact_AddData_fp32((float)alist[i].Y);
                Transact_AddData_fp32((float)alist[i].Z);
                Transact_AddData_fp32(alist[i].A);
                Transact_AddData_fp32(alist[i].B);
                Transact_AddData_fp32((float)alist[i].X1);
                Transact_AddData_fp32((float)alist[i].Y1);
                Transact_AddData_fp32((float)alist[i].Z1);
                Transact_AddData_fp32(alist[i].A1);
                Transact_AddData_fp32(alist[i].B1);
            }
            Transact_AddData_Commit();
            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();
            return nAddPos;
        }

        /// <summary>
        /// Writes x, y, z and A as the four floats per point, so A carries the power value computed
        /// in setPolygonPower.
        /// </summary>
        int Gen_tmpPolyline4D(List<LorderiaPoint4D> alist)
        {
            int nVectexNum = alist.Count;
            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x71, ref nCurPos);

            Transact_AddIns_u16((ushort)nVectexNum, ref nCurPos);

            Transact_AddData_Begin();

            for (int i = 0; i < nVectexNum; i++)
            {
                Transact_AddData_fp32((float)alist[i].X);
                Transact_AddData_fp32((float)alist[i].Y);
                Transact_AddData_fp32((float)alist[i].Z);
                Transact_AddData_fp32(alist[i].A);
            }
            Transact_AddData_Commit();
            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();
            return nAddPos;
        }

        /// <summary>
        /// Payload: center x, y and z, a zero intensity, the start angle, the radius and the
        /// direction as an integer. That is 28 bytes, the same 28 written into bytes 2–3. Rescaling
        /// applies to the center only; the radius is written as passed.
        /// </summary>
        public int Gen_Circle2D(PointVal_t CenterPoint, float startAngle, float Radius, int direction)
        {
            if (GlobalManager.HM_GlobalData.workmode != (int)WORKMODE.EDIT)
            {
                CenterPoint.x = CenterPoint.x * GlobalManager.HM_GlobalData._SystemParam.GuidScaleX / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetX;
                CenterPoint.y = CenterPoint.y * GlobalManager.HM_GlobalData._SystemParam.GuidScaleY / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetY;
            }

            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x72, ref nCurPos);


            Transact_AddData_Begin();
            Transact_AddData_fp32((float)CenterPoint.x);
            Transact_AddData_fp32((float)CenterPoint.y);
            Transact_AddData_fp32((float)CenterPoint.z);
            Transact_AddData_fp32(0);//强度值
            Transact_AddData_fp32((float)startAngle);
            Transact_AddData_fp32((float)Radius);
            Transact_AddData_s32(direction);
            Transact_AddData_Commit();

            Int16 nLen = 28;
            Transact_AddIns_s16(nLen, ref nCurPos);

            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();

            return nAddPos;

        }
        /// <summary>
        /// The payload order differs from the circle's: radius comes before the start angle,
        /// followed by the sweep angle, 28 bytes in all.
        /// </summary>
        public int Gen_Arc2D(PointVal_t CenterPoint, float Radius, float startAngle, float sweepAngle)
        {
            if (GlobalManager.HM_GlobalData.workmode != (int)WORKMODE.EDIT)
            {
                CenterPoint.x = CenterPoint.x * GlobalManager.HM_GlobalData._SystemParam.GuidScaleX / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetX;
                CenterPoint.y = CenterPoint.y * GlobalManager.HM_GlobalData._SystemParam.GuidScaleY / 100 + GlobalManager.HM_GlobalData._SystemParam.GuidOffsetY;
            }

            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x73, ref nCurPos);


            Transact_AddData_Begin();
            Transact_AddData_fp32((float)CenterPoint.x);
            Transact_AddData_fp32((float)CenterPoint.y);
            Transact_AddData_fp32((float)CenterPoint.z);
            Transact_AddData_fp32(0);//强度值
            Transact_AddData_fp32((float)Radius);
            Transact_AddData_fp32((float)startAngle);
            Transact_AddData_fp32(sweepAngle);
            Transact_AddData_Commit();

            Int16 nLen = 28;
            Transact_AddIns_s16(nLen, ref nCurPos);

            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();

            return nAddPos;
        }
        /// <summary>
        /// 36-byte payload: center, zero intensity, start angle, both radii, direction as an
        /// integer, then rotation. The center is not rescaled.
        /// </summary>
        public int Gen_Ellipse2D(PointVal_t CenterPoint, float startAngle, float ra, float rb, int direction, float rotAngle)
        {
            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x74, ref nCurPos);


            Transact_AddData_Begin();
            Transact_AddData_fp32((float)CenterPoint.x);
            Transact_AddData_fp32((float)CenterPoint.y);
            Transact_AddData_fp32((float)CenterPoint.z);
            Transact_AddData_fp32(0);//强度值
            Transact_AddData_fp32((float)startAngle);
            Transact_AddData_fp32((float)ra);
            Transact_AddData_fp32((float)rb);
            Transact_AddData_s32(direction);
            Transact_AddData_fp32(rotAngle);
            Transact_AddData_Commit();

            Int16 nLen = 36;
            Transact_AddIns_s16(nLen, ref nCurPos);

            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();

            return nAddPos;

        }

        /// <summary>
        /// Opcode 0x77, with type 2 in byte 2 and the vertex count in byte 3 as a byte, so counts
        /// above 255 keep only their low 8 bits. Four floats per vertex, with z and intensity zero.
        /// </summary>
        public int Gen_BSpline2D(List<LORDERIAVertex> alist)
        {
            int nVectexNum = alist.Count;
            if (nVectexNum <= 1)
                return -1;

            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x77, ref nCurPos);
            byte nType = 2;
            Transact_AddIns_u8(nType, ref nCurPos);
            byte nVectex = (byte)nVectexNum;
            Transact_AddIns_u8(nVectex, ref nCurPos);

            Transact_AddData_Begin();
            for (int i = 0; i < nVectexNum; i++)
            {
                Transact_AddData_fp32((float)alist[i].Vertex.X);
                Transact_AddData_fp32((float)alist[i].Vertex.Y);
                Transact_AddData_fp32(0);

                Transact_AddData_fp32(0);//强度值
            }
            Transact_AddData_Commit();
            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();
            return nAddPos;
        }


        /// <summary>
        /// Opcode 0x78 with type 0, otherwise laid out like Gen_BSpline2D.
        /// </summary>
        public int Gen_Bezier2D(List<LORDERIAVertex> alist)
        {
            int nVectexNum = alist.Count;
            if (nVectexNum <= 1)
                return -1;

            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x78, ref nCurPos);
            byte nType = 0;
            Transact_AddIns_u8(nType, ref nCurPos);
            byte nVectex = (byte)nVectexNum;
            Transact_AddIns_u8(nVectex, ref nCurPos);

            Transact_AddData_Begin();
            for (int i = 0; i < nVectexNum; i++)
            {
                Transact_AddData_fp32((float)alist[i].Vertex.X);
                Transact_AddData_fp32((float)alist[i].Vertex.Y);
                Transact_AddData_fp32(0);

                Transact_AddData_fp32(0);//强度值
            }
            Transact_AddData_Commit();
            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();
            return nAddPos;
        }


        /// <summary>
        /// Opcode 0x79, with the line index in bytes 2–3. The payload holds start and end as four
        /// floats each, a 32-bit count, then one byte per gray value. Example with 10 values: 32 +
        /// 4 + 10 = 46 bytes, stored as six data records whose last two bytes are zero. Fewer than
        /// two values return -1.
        /// </summary>
        public int Gen_Raster(int nLineIndex, PointVal_t startPoint, PointVal_t endPoint, List<Byte> GrayValueList)
        {
            int count = GrayValueList.Count;
            if (count <= 1)
                return -1;

            int nAddPos = GetInsSegmentLength();
            int nDataAddPos = GetDataSegmentLength();
            Transact_AddIns_Begin();
            int nCurPos = 0;
            Transact_AddIns_s8(0, ref nCurPos);
            Transact_AddIns_s8(0x79, ref nCurPos);

            Transact_AddIns_u16((ushort)nLineIndex, ref nCurPos);

            Transact_AddData_Begin();
            Transact_AddData_fp32((float)startPoint.x);
            Transact_AddData_fp32((float)startPoint.y);
            Transact_AddData_fp32((float)startPoint.z);
            Transact_AddData_fp32((float)startPoint.a);

            Transact_AddData_fp32((float)endPoint.x);
            Transact_AddData_fp32((float)endPoint.y);
            Transact_AddData_fp32((float)endPoint.z);
            Transact_AddData_fp32((float)endPoint.a);

            Transact_AddData_u32((uint)count);
            for (int i = 0; i < count; i++)
            {
                Transact_AddData_u8(GrayValueList[i]);
            }

            Transact_AddData_Commit();
            Transact_AddIns_s32(nDataAddPos, ref nCurPos);
            Transact_AddIns_Commit();
            return nAddPos;
        }
        //------------------生成循环指令--注意解析程序循环的 数值和偏移归零 -----------------
        //------------------Generate loop instructions --notice for analyzer program loop Numerical and offset to return to zero----------
        #region//生成循环指令
        //Generate loop instruction
        public int Gen_OutMachineRecycleHead(uint nRecycles, byte reg)
        {
            // Loop head: register reg gets the count, reg+1 gets zero and register 1 gets 1. It
            // returns the offset after these three records, which the caller passes to the
            // matching tail as its jump target.
            Gen_Irmove(nRecycles, reg);
            Gen_Irmove(0, (byte)(1 + reg));
            Gen_Irmove(1, 1);
            return GetInsSegmentLength();
        }
        /// <summary>
        /// Adds register 1 into reg+1, emits a register move pairing register 0 with reg+1, then
        /// jumps to noffset with Gen_Jl on reg. The head's return value must be passed as noffset.
        /// </summary>
        public int Gen_OutMachineRecycleTail(byte reg, UInt32 noffset)
        {
            Gen_Add((byte)(1 + reg), 1);
            Gen_Rrmove(0, (byte)(1 + reg));
            Gen_Jl(reg, noffset);
            return 0;
        }

        /// <summary>
        /// Same shape as the out-machine head, but register 0 holds the counter, so a loop body
        /// that changes register 0 affects the count.
        /// </summary>
        public int Gen_RecycleHead(uint nRecycles, byte reg)
        {
            Gen_Irmove(nRecycles, reg);
            Gen_Irmove(0, 0);
            Gen_Irmove(1, 1);
            return GetInsSegmentLength();
        }
        /// <summary>
        /// Tail for Gen_RecycleHead: adds register 1 into register 0, then jumps back to noffset
        /// with Gen_Jl on reg.
        /// </summary>
        public int Gen_RecycleTail(byte reg, UInt32 noffset)
        {

            Gen_Add(0, 1);
            Gen_Jl(reg, noffset);
            return 0;
        }

        /// <summary>
        /// Same as the two-argument tail, with the block value placed in byte 3 of the jump.
        /// </summary>
        public int Gen_RecycleTail(byte reg, UInt32 noffset, byte block)
        {

            Gen_Add(0, 1);
            Gen_Jl(reg, noffset, block);
            return 0;
        }

        /// <summary>
        /// Loops on a memory reread tested against mask 2, repeating while the tested register is
        /// nonzero, then stores 2 with Gen_Immove. Returns the start offset, which is also kept in
        /// lb_start.
        /// </summary>
        public int Gen_StartFly()
        {
            lb_start = GetInsSegmentLength();
            Gen_Irmove(0x7C620008, 128);
            Gen_Irmove(0x00000002, 10);
            int pos = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 4);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos);

            Gen_Irmove(0x7C60006C, 128);
            Gen_Immove(0x00000002, 0);
            return lb_start;
        }
        /// <summary>
        /// Offset just after the trigger wait, set by Gen_StartFly(uint) or Gen_StartFly_IxvaRia;
        /// Gen_ContinueJumpAddr jumps there. It is 0 until one of them runs.
        /// </summary>
        int m_nContinueJumpAdd = 0;
        /// <summary>
        /// With the IO trigger enabled, trigger mode 0 first loops while the tested bit is zero
        /// (Gen_Je). Every mode then loops while it is nonzero (Gen_Jne), followed by a wait of 100
        /// × nDelayTime. Mode 0 therefore waits for the bit to set and then to clear. Afterwards 2
        /// is stored at offset 0x6C through register 1.
        /// </summary>
        public int Gen_StartFly(uint nDelayTime)
        {
            lb_start = GetInsSegmentLength();
            if (GlobalManager.FlyMarkData.m_bIOTriggerEnable)
            {
                if (GlobalManager.FlyMarkData.m_nIOTrigger == 0)
                {
                    Gen_Irmove(0x7C620008, 128);
                    Gen_Irmove(0x00000002, 10);
                    int pos = GetInsSegmentLength();
                    Gen_Mrmove(11, 0, 4);
                    Gen_And(10, 11);
                    Gen_Je(10, (uint)pos);
                }

                Gen_Irmove(0x7C620008, 128);
                Gen_Irmove(0x00000002, 10);
                int pos2 = GetInsSegmentLength();
                Gen_Mrmove(11, 0, 4);
                Gen_And(10, 11);
                Gen_Jne(10, (uint)pos2);
                Gen_Waitt(nDelayTime * 100);
            }
            // Placed after the trigger wait, so a jump back here repeats the start without waiting
            // for the trigger again.
            m_nContinueJumpAdd = GetInsSegmentLength();

            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000002, 1);
            Gen_Rmmove(1, 0x00006c, 1);
            return lb_start;
        }
        /// <summary>
        /// Same as Gen_StartFly(uint), plus storing 1 at offset 0x938 under another base;
        /// Gen_EndFly_Card writes 0 to the same place.
        /// </summary>
        public int Gen_StartFly_IxvaRia(uint nDelayTime)
        {
            lb_start = GetInsSegmentLength();
            if (GlobalManager.FlyMarkData.m_bIOTriggerEnable)
            {
                if (GlobalManager.FlyMarkData.m_nIOTrigger == 0)
                {
                    Gen_Irmove(0x7C620008, 128);
                    Gen_Irmove(0x00000002, 10);
                    int pos = GetInsSegmentLength();
                    Gen_Mrmove(11, 0, 4);
                    Gen_And(10, 11);
                    Gen_Je(10, (uint)pos);
                }

                Gen_Irmove(0x7C620008, 128);
                Gen_Irmove(0x00000002, 10);
                int pos2 = GetInsSegmentLength();
                Gen_Mrmove(11, 0, 4);
                Gen_And(10, 11);
                Gen_Jne(10, (uint)pos2);
                Gen_Waitt(nDelayTime * 100);
            }

            m_nContinueJumpAdd = GetInsSegmentLength();

            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000002, 1);
            Gen_Rmmove(1, 0x00006c, 1);

            Gen_Irmove(0x1FE10000, 128);
            Gen_Immove(1, 0x938);

            return lb_start;
        }

        /// <summary>
        /// The trigger wait of Gen_StartFly(uint) without the enable check and without the start
        /// store. Returns the start offset.
        /// </summary>
        public int SetFoot_Card(uint nDelayTime)
        {
            lb_start = GetInsSegmentLength();

            if (GlobalManager.FlyMarkData.m_nIOTrigger == 0)
            {
                Gen_Irmove(0x7C620008, 128);
                Gen_Irmove(0x00000002, 10);
                int pos = GetInsSegmentLength();
                Gen_Mrmove(11, 0, 4);
                Gen_And(10, 11);
                Gen_Je(10, (uint)pos);
            }

            Gen_Irmove(0x7C620008, 128);
            Gen_Irmove(0x00000002, 10);
            int pos2 = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 4);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos2);
            Gen_Waitt(nDelayTime * 100);

            return lb_start;
        }
        /// <summary>
        /// Puts the trigger wait inside an out-machine loop on registers 12 and 13, whose count
        /// register gets nTimesValid. After it, it waits nDelay × 100 and stores 2 at 0x6C. The
        /// start offset goes to FootTouchAddr for FootTouchRecycleMark.
        /// </summary>
        public int FootTouch(GlobalManager.FootTouchParameter parameter)
        {
            FootTouchAddr = GetInsSegmentLength();

            uint nAdd = 0;
            nAdd = (uint)Gen_OutMachineRecycleHead(parameter.nTimesValid, 12);

            if (parameter.nIOTrigger == 0)
            {
                Gen_Irmove(0x7C620008, 128);
                Gen_Irmove(0x00000002, 10);
                int pos = GetInsSegmentLength();
                Gen_Mrmove(11, 0, 4);
                Gen_And(10, 11);
                Gen_Je(10, (uint)pos);
            }

            Gen_Irmove(0x7C620008, 128);
            Gen_Irmove(0x00000002, 10);
            int pos2 = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 4);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos2);

            Gen_OutMachineRecycleTail(12, nAdd);
            Gen_Waitt(parameter.nDelay * 100);

            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000002, 1);
            Gen_Rmmove(1, 0x00006c, 1);

            return 0;
        }
        /// <summary>
        /// Jumps back to the start of the last FootTouch block, or to offset 0 if FootTouch has not
        /// run.
        /// </summary>
        public int FootTouchRecycleMark()
        {
            Gen_Jmp((uint)FootTouchAddr);
            return 0;
        }
        /// <summary>
        /// Loops while the mask 0x64, ANDed with a memory reread under the loaded base, tests
        /// nonzero. Returns the start offset.
        /// </summary>
        public int LayerWait(int layerIndex)
        {
            lb_start = GetInsSegmentLength();
            Gen_Irmove(0x1FE106A0, 128);
            Gen_Irmove(0x00000064, 10);
            int pos = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 4);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos);
            return lb_start;
        }
        /// <summary>
        /// Clears register 0, then loops on a 2-byte read into register 11 while Gen_Jl's test
        /// holds, and waits 32. It then stores 1 at 0x6C and the fly mode with bit 1 set at 0x6E:
        /// mode 1 becomes 3. Returns the offset of its first record.
        /// </summary>
        public int Gen_EndFly()
        {
            int pos = GetInsSegmentLength();
            Gen_Irmove(0x00000000, 0);
            Gen_Irmove(0x7C620000, 128);
            int pos1 = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 2);
            Gen_Jl((byte)11, (uint)pos1);
            //等待结束
            Gen_Waitt(32);
            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000001, 1);
            Gen_Rmmove(1, 0x00006c, 1);
            Gen_Irmove((uint)GlobalManager.FlyMarkData.m_nFlyMarkMode | 0x00000002, 1);
            Gen_Rmmove(1, 0x00006e, 1);
            return pos;
        }
        /// <summary>
        /// Same as Gen_EndFly, but the 0x6E value combines the mode, the direction shifted left 2,
        /// the coordinate flag shifted left 3 and bit 1. Mode 1, direction 1 and flag 1 give 1 + 4
        /// + 8 = 13, written as 15. It ends by writing 0 at 0x938, undoing the 1 written by
        /// Gen_StartFly_IxvaRia.
        /// </summary>
        public int Gen_EndFly_Card()
        {
            int pos = GetInsSegmentLength();
            Gen_Irmove(0x00000000, 0);
            Gen_Irmove(0x7C620000, 128);
            int pos1 = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 2);
            Gen_Jl((byte)11, (uint)pos1);
            //等待结束
            Gen_Waitt(32);
            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000001, 1);
            Gen_Rmmove(1, 0x00006c, 1);

            uint mode = (uint)GlobalManager.FlyMarkData.m_nFlyMarkMode;
            uint direc = (uint)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);
            uint coor = (uint)(GlobalManager.FlyMarkData.m_nCoordinateReserve<<3);
            uint add = mode + direc+coor;

            Gen_Irmove(0x00000002 | add, 1);
            Gen_Rmmove(1, 0x00006e, 1);

            //动态跟踪的结束代码
            Gen_Irmove(0x1FE10000, 128);
            Gen_Immove(0, 0x938);
            return pos;
        }

        //常规飞行
        public int Gen_GeneralStartFly()
        {
            // Stores 2 at 0x6C without any trigger wait and returns 0.
            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000002, 1);
            Gen_Rmmove(1, 0x00006c, 1);
            return 0;
        }
        //常规飞行
        public int Gen_GeneralEndFly(GlobalManager.FlyMarkData markData)
        {
            // Same end wait as Gen_EndFly, then one Immove packing the mode into the upper 16 bits
            // with 1 in the lowest, so mode 2 gives 0x00020001. The mode is read from the static
            // FlyMarkData.m_nFlyMarkMode, not from markData.
            Gen_Irmove(0x00000000, 0);
            Gen_Irmove(0x7C620000, 128);
            int pos = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 2);
            Gen_Jl((byte)11, (uint)pos);
            Gen_Waitt(32);
            Gen_Irmove(0x7C60006C, 128);
            Gen_Immove((uint)((GlobalManager.FlyMarkData.m_nFlyMarkMode << 16) | 0x00000001), 0);
     
            return 0;
        }
        //连续飞行开始
        public int Gen_StartContinueFly()
        {
            // Loops while the 1-byte value at 0x64, ANDed with mask 2, tests nonzero, then stores
            // 2 at 0x6C. Returns the start offset.
            lb_start = GetInsSegmentLength();
            //判断是否轮到自己
            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000002, 10);
            int pos = GetInsSegmentLength();
            Gen_Mrmove(11, 0x00000064, 1);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos);
            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000002, 1);
            Gen_Rmmove(1, 0x00006c, 1);

            return lb_start;
        }

        //连续飞行结束
        public int Gen_EndContinueFly()
        {
            // Emits the same ending as Gen_GeneralEndFly.
            Gen_Irmove(0x00000000, 0);
            Gen_Irmove(0x7C620000, 128);
            int pos = GetInsSegmentLength();
            Gen_Mrmove(11, 0, 2);
            Gen_Jl((byte)11, (uint)pos);
            Gen_Waitt(32);
            Gen_Irmove(0x7C60006C, 128);
            Gen_Immove((uint)((GlobalManager.FlyMarkData.m_nFlyMarkMode << 16) | 0x00000001), 0);

            return 0;
        }

        /// <summary>
        /// The wait of Gen_StartContinueFly without the store that follows it.
        /// </summary>
        public int Gen_WaitSpaceEnd()
        {
            lb_start = GetInsSegmentLength();
            Gen_Irmove(0x7C600000, 128);
            Gen_Irmove(0x00000002, 10);
            int pos = GetInsSegmentLength();
            Gen_Mrmove(11, 0x00000064, 1);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos);
            return lb_start;
        }

        /// <summary>
        /// Jumps to m_nContinueJumpAdd, so call it after Gen_StartFly(uint) or Gen_StartFly_IxvaRia
        /// in the same program.
        /// </summary>
        public int Gen_ContinueJumpAddr()
        {
            Gen_Jmp((uint)m_nContinueJumpAdd);

            return 0;
        }
        /// <summary>
        /// Register 10 gets mask 2 once, before the loop. The loop target is UDM_GetInPut's first
        /// record, so each pass reloads the base and rereads memory before the And and the Jne
        /// test.
        /// </summary>
        public int Gen_WaitFootTrgUp()
        {
            Gen_Irmove(2, 10);
            int pos = UDM_GetInPut(0, 11);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos);
            return 0;
        }

        /// <summary>
        /// Two loops: the first repeats while the test is zero and the second while it is nonzero,
        /// so the code waits for the bit to set and then to clear.
        /// </summary>
        public int Gen_WaitFootTrgDown()
        {
            Gen_Irmove(2, 10);
            int pos = UDM_GetInPut(0, 11);
            Gen_And(10, 11);
            Gen_Je(10, (uint)pos);

            Gen_Irmove(2, 10);
            int pos1 = UDM_GetInPut(0, 11);
            Gen_And(10, 11);
            Gen_Jne(10, (uint)pos1);
            return 0;
        }
        /// <summary>
        /// Emits a base load and a 4-byte read into rB, and returns the offset of the base load so
        /// the pair can serve as a loop target.
        /// </summary>
        public int UDM_GetInPut(byte nChan, byte rB)
        {
            int nRetAdd = GetInsSegmentLength();

            Gen_Irmove(0x7C620008, 128);
            Gen_Mrmove(rB, 0x00000000, 4);

            return nRetAdd;
        }
        #endregion
        #endregion

        /// <summary>
        /// Start offset of the last FootTouch block, used as the jump target of
        /// FootTouchRecycleMark.
        /// </summary>
        int FootTouchAddr = 0;
    }
}

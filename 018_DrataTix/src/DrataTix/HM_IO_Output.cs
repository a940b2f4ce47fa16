/*
 * Models one IO-output step in a job: three 32-bit IO values and a delay in microseconds, which
 * are serialized, cloned and turned into output. GenScript emits a text "waitc" line built from
 * the two wait values. The UDM generator methods emit a pin-output packet built from
 * OutPut_IO_Value and Delayus. UDMGenBin and UDMGroupGenBin only emit while nUDMIndex is 0, and
 * then set nUDMIndex and nUDMIndexHatch to -1. The fly-mode methods emit every time they are
 * called.
 */
using System;
using System.Text;
using Lorderia.Framework.Shapes;
using System.Runtime.Serialization;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;

namespace DrataTix
{                                                 
    [Serializable]
    public class HM_IO_Output: LorderiaShape,I_HM_EntityCommon
    {
        /// <summary>
        /// View handed in at construction or through SetView. Clone gives the copy this same view,
        /// and GetObjectData does not write it.
        /// </summary>
        UserControl_ZoomView m_view;

        uint m_PinGroup_Value = 0x00;
        #region IO_Output的参数
        uint m_Temp_IO_Output_Value = 0x00;
        uint m_Temp_Valid_IO_Value = 0x00;
        uint m_OutPut_IO_Value = 0x00;
        /// <summary>
        /// Defaults to 50, and the deserializing constructor falls back to the same 50.
        /// </summary>
        uint m_Delayus = 50;
        #endregion

        uint noffset = 0;
        byte Addr = 0;

        public HM_IO_Output(UserControl_ZoomView _view)
        {
            m_view = _view;
            // Only sets the backing field; the ShapeType getter returns this same constant
            // whatever entityType holds.
            this.entityType = LorderiaShapeType.TalsaRa_IO_Output;
        }

        public void SetView(ref UserControl_ZoomView _view)
        {
            this.m_view = _view;
        }

        /// <summary>
        /// Reads the keys that GetObjectData writes, so a key renamed in one place must be renamed
        /// in the other.
        /// </summary>
        protected HM_IO_Output(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.m_Temp_IO_Output_Value = info.GetUInt32("Temp_IO_OutPutValue");
            this.m_Temp_Valid_IO_Value = info.GetUInt32("Temp_Valid_IO_Value");
            this.m_OutPut_IO_Value = info.GetUInt32("OutPut_IO_Value");
            // SerializationInfo.GetUInt32 throws when the entry is missing, so a stream without a
            // "Delayus" entry still loads with the 50 µs default.
            try
            {
                this.Delayus = info.GetUInt32("Delayus");
            }
            catch (Exception)
            {
                this.Delayus = 50;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Temp_IO_OutPutValue", this.m_Temp_IO_Output_Value);
            info.AddValue("Temp_Valid_IO_Value", this.m_Temp_Valid_IO_Value);
            info.AddValue("OutPut_IO_Value", this.m_OutPut_IO_Value);
            info.AddValue("Delayus", this.Delayus);

            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Copies only the three IO values and the delay into a fresh instance that shares m_view.
        /// m_PinGroup_Value and the base shape's state are not copied by this method.
        /// </summary>
        public override LorderiaShape Clone()
        {
            return (new HM_IO_Output(m_view) 
            {
                m_Temp_IO_Output_Value = this.m_Temp_IO_Output_Value, 
                m_Temp_Valid_IO_Value = m_Temp_Valid_IO_Value, 
                m_OutPut_IO_Value = this.m_OutPut_IO_Value,
                Delayus = Delayus
            });
        }

        #region override IO_OutPut
        public override void HM_SetObjectParam(object theParam)
        {
        }

        public override object HM_GetObjectParam()
        {
            return null;
        }

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {

        }

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {

        }
        private void Set_Pin_Value(uint pinValue,int pin_Num)
        {
            uint tempValue=pinValue;
            m_PinGroup_Value &= (tempValue<< pin_Num);
        }
        private UInt16 Get_Pin_Value(int pin_Num)
        {
            return 0;
        }
        public void Set_PinGroup_Value(uint pinGroupValue)
        {
            m_PinGroup_Value = pinGroupValue;
        }
        public UInt16 Get_PinGroup_Value()
        {
            return 0;
        }

        public override string GetPropertyType()
        {
            return "IO_Output";
        }

        /// <summary>
        /// A non-empty ShapeName gets "_" and the resource text appended, so "A" becomes "A_" plus
        /// that text. A null or empty name yields the resource text alone.
        /// </summary>
        public override string GetShapeName()
        {
            if (this.ShapeName != null && this.ShapeName != "")
            {
                return this.ShapeName + "_" + ZoomCtrlResource.输出IO;
            }
            return ZoomCtrlResource.输出IO;
        }

        /// <summary>
        /// Returns a new default point on every read, so this shape reports no position of its own.
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                return new LorderiaPointReadOnly();
            }
        }

        bool bq;
        public override bool EqualFlag
        {
            get
            {
                return bq;
            }
            set
            {
                bq = value;
            }
        }
        protected override void CopyShape(LorderiaShape sourceShape)
        {
        }

        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.TalsaRa_IO_Output;
            }
            set
            {
                this.entityType = value;
            }
        }

        /// <summary>
        /// 发光延时时间
        /// </summary>
        public uint Delayus
        {
            get
            {
                return m_Delayus;
            }
            set
            {
                m_Delayus = value;
            }
        }


        /// <summary>
        /// 等待IO输入的输出值(查询值)
        /// </summary>
        public uint Temp_IO_Output_Value
        {
            get
            {
                return m_Temp_IO_Output_Value;
            }
            set
            {
                m_Temp_IO_Output_Value = value;
            }

        }

        /// <summary>
        /// 等待IO输入的有效值
        /// </summary>
        public uint Temp_Valid_IO_Value
        {
            get
            {
                return m_Temp_Valid_IO_Value;
            }
            set
            {
                m_Temp_Valid_IO_Value = value;
            }
        }


        /// <summary>
        /// IO输出值
        /// </summary>
        public uint OutPut_IO_Value
        {
            get
            {
                return m_OutPut_IO_Value;
            }
            set
            {
                m_OutPut_IO_Value = value;
            }
        }

        //使用脚本的方式
        public override void GenScript(ref StringBuilder strScript)
        {
            // Only the two wait values go into the script. With Temp_IO_Output_Value 3 and
            // Temp_Valid_IO_Value 1 the line is "waitc 3,1;" followed by CRLF. OutPut_IO_Value and
            // Delayus are not written.
            string strAxis = "waitc ";
            strAxis += this.Temp_IO_Output_Value.ToString();
            strAxis += ",";
            strAxis += this.Temp_Valid_IO_Value.ToString();
            strAxis += ";\r\n";
            strScript.Append(strAxis);
        }

        //发光输出控制精密输出
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {                                                                         
            // Emits only while nUDMIndex is 0. Both indices are then set to -1, so a repeat call
            // emits nothing until nUDMIndex is 0 again. The method returns 1 either way.
            if (0 == nUDMIndex)
            {
                // The cast keeps only the low 16 bits, so 0x12345 is sent as 0x2345. This path
                // uses the card variant of the generator call.
                theUDM.Gen_OutPutPinValue_Card((UInt16)OutPut_IO_Value, Delayus);
            }
                                             
            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }
        //阵列模式,轴动不发光
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            if (0 == nUDMIndex)
            {
                theUDM.Gen_OutPutPinValue((UInt16)OutPut_IO_Value, Delayus);
            }

            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }



        //飞行摆镜群控输出
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {           
           // With a repeat count above 1, the single output packet is wrapped in a recycle loop.
           // For a count of 3, the head gets loopCount 3 and returns a position that the tail
           // needs to close the loop. This path neither checks nor resets nUDMIndex.
           if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    uint headpos = 0;
                    uint loopCount = (uint)(this.MarkParameters.m_LaserPropritesStruct.m_repeatCount);
                    headpos = (uint)theUDM.Gen_RecycleHead(loopCount, (byte)ETLUDMDataPacketType.Recycle);

                    theUDM.Gen_OutPutPinValue((UInt16)OutPut_IO_Value, Delayus);

                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, headpos);
                }
                else
                {
                    theUDM.Gen_OutPutPinValue((UInt16)OutPut_IO_Value, Delayus);
                }

           return 1;
        }

        //群控输出
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Emits one packet on every call, with no loop and no index check.
            theUDM.Gen_OutPutPinValue((UInt16)OutPut_IO_Value, Delayus);

            return 1;

        }

        #endregion
    }
}

/*
 * Represents a shape that makes the marking job wait on digital input pins, carrying the input
 * values it waits for and emitting them as script text or as binary through an
 * HM_DAL_UdmGenerator. Its persistent state is three values: Temp_IO_Input_Value,
 * Temp_Valid_IO_Value and InPut_IO_Value. The serialization pair writes and reads these values and
 * Clone copies them. GenScript uses the two uint values and the UDM methods use the UInt16 value.
 * In normal mode the UDM methods emit only when nUDMIndex is 0, while the fly-mode methods emit on
 * every call.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_IO_Input : LorderiaShape , I_HM_EntityCommon
    {
        private UserControl_ZoomView m_view;

        /// <summary>
        /// Sets the shape type to TalsaRa_IO_Input at construction; the view is only held as a
        /// reference, which SetView can replace.
        /// </summary>
        public HM_IO_Input(UserControl_ZoomView _view)
        {
            m_view = _view;
            this.entityType = LorderiaShapeType.TalsaRa_IO_Input;
        }

        public void SetView(ref UserControl_ZoomView _view)
        {
             m_view = _view;
        }

        #region 序列化

        /// <summary>
        /// Deserialization constructor: the keys and Get types must match GetObjectData exactly
        /// (InPut_IO_Value as UInt16), and a renamed or missing key makes restoring a saved shape
        /// throw SerializationException.
        /// </summary>
        protected HM_IO_Input(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.m_Temp_IO_Input_Value = info.GetUInt32("Temp_IO_InPutValue");
            this.m_Temp_Valid_IO_Value = info.GetUInt32("Temp_Valid_IO_Value");
            this.m_InPut_IO_Value = info.GetUInt16("InPut_IO_Value");
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Temp_IO_InPutValue", this.m_Temp_IO_Input_Value);
            info.AddValue("Temp_Valid_IO_Value", this.m_Temp_Valid_IO_Value);
            info.AddValue("InPut_IO_Value", this.m_InPut_IO_Value);
            base.GetObjectData(info, context);
        }

        #endregion

        public override LorderiaShape Clone()
        {
            // The clone shares the same view reference and copies the three input values;
            // m_PinGroup_Value and bv are not carried over and start at their defaults.
            return new HM_IO_Input(this.m_view)
            {
                m_Temp_IO_Input_Value = this.m_Temp_IO_Input_Value,
                m_Temp_Valid_IO_Value = this.m_Temp_Valid_IO_Value,
                m_InPut_IO_Value = this.m_InPut_IO_Value
            };
        }

        //设置参数
        public override void HM_SetObjectParam(object theParam)
        {
            
        }
        //读取参数
        public override object HM_GetObjectParam()
        {
            return null;
        }

        //序列化处理
        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {
        }

        //重置对象参数
        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {

        }

        private void Set_Pin_Value(ushort pinValue,int pin_Num)
        {
            uint shiftedValue = pinValue;
            m_PinGroup_Value &= (ushort)(shiftedValue << pin_Num);
        }

        private ushort Get_Pin_Value(int pin_Num)
        {
            ushort value = 0;

            return value;
        }

        public void Set_PinGroup_Value(ushort pinGroupValue)
        {
            m_PinGroup_Value = pinGroupValue;
        }


        public ushort Get_PinGroup_Value()
        {
            ushort value = 0;

            return value;
        }  

 #region 属性
        ushort m_PinGroup_Value = 0;

        uint m_Temp_IO_Input_Value = 0;

        public uint Temp_IO_Input_Value
        {
            get { return m_Temp_IO_Input_Value; }
            set { m_Temp_IO_Input_Value = value; }
        }

        uint m_Temp_Valid_IO_Value = 0;

        public uint Temp_Valid_IO_Value
        {
            get { return m_Temp_Valid_IO_Value; }
            set { m_Temp_Valid_IO_Value = value; }
        }

        UInt16 m_InPut_IO_Value = 0;

        public UInt16 InPut_IO_Value
        {
            get { return m_InPut_IO_Value; }
            set { m_InPut_IO_Value = value; }
        }

        uint noffset = 0;

        byte Addr = 0;
#endregion           

        public override string GetPropertyType()
        {
            return "IO_Input";
        }

        public override string GetShapeName()
        {
            // With ShapeName "Pin" the result is "Pin_" followed by the resource text; a null or
            // empty name yields the resource text alone.
            if (this.ShapeName != null && this.ShapeName != "")
            {
                return this.ShapeName + "_" + ZoomCtrlResource._16;
            }
            return ZoomCtrlResource._16;
        }

        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Returns a new default point on every get, so the shape stores no position of its
                // own.
                return new LorderiaPointReadOnly();
            }
        }

        public override bool EqualFlag
        {
            get
            {
                return bv;
            }

            set
            {
                bv = value;
            }
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
        }

        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.TalsaRa_IO_Input;
            }
            set
            {
                this.entityType = value;
            }
        }

        private bool bv;

        public override void GenScript(ref StringBuilder strScript)
        {
            // Emits one line per shape; for example, Temp_IO_Input_Value 3 and Temp_Valid_IO_Value
            // 1 give "waitc 3,1;" followed by CRLF.
            string strtemp = "waitc ";
            strtemp += Temp_IO_Input_Value.ToString();
            strtemp += ",";
            strtemp += Temp_Valid_IO_Value.ToString();   
            strtemp += ";\r\n";
            strScript.Append(strtemp);
        }
#region 生成二进制
        public override int UDMGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Emits the wait only while nUDMIndex is 0; the indices are then set to -1, so a
            // repeat call emits nothing unless nUDMIndex is set back to 0.
            if (0 == nUDMIndex)
            {
                theUDM.Gen_InPutPinValueWait(InPut_IO_Value);
            }
            nUDMIndex = -1;
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        public override int UDMGroupGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            if (0 == nUDMIndex)
            {
                theUDM.Gen_InPutPinValueWait(InPut_IO_Value);
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        public override int UDMGenBinFlyMode(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // With m_repeatCount 3 the wait is wrapped in a Recycle loop of count 3.
            // Gen_RecycleHead returns the position that Gen_RecycleTail needs to close the loop,
            // so head, body and tail must be emitted in this order. A count of 1 or less emits a
            // single wait.
            if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                UInt32 tempplace = 0;
                UInt32 kcount = (UInt32)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                tempplace = (UInt32)theUDM.Gen_RecycleHead(kcount, (byte)ETLUDMDataPacketType.Recycle);
                theUDM.Gen_InPutPinValueWait(InPut_IO_Value);
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, tempplace);
            }
            else
            {
                theUDM.Gen_InPutPinValueWait(InPut_IO_Value);
            }
            return 1;
        }

        public override int UDMGenBinGroupFlyMode(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Group fly mode emits a single wait, with no repeat loop and no nUDMIndex check.
            theUDM.Gen_InPutPinValueWait(InPut_IO_Value);

            return 1;
        }
#endregion
    }
}

/*
 * Represents a pause in the output sequence instead of geometry. It holds one delay value,
 * serializes it under "Delay_Time", and emits it as a "waitt" script line or a UDM Gen_Waitt, with
 * the value multiplied by 100 in both cases. UDMGenBin and UDMGroupGenBin emit the wait only while
 * nUDMIndex is 0 and then set it to -1. The fly-mode methods emit the wait on every call, and
 * UDMGenBinFlyMode wraps it in a recycle head and tail when the repeat count is above 1. Property
 * editing goes through HM_Property_Timer.
 */
using System;
using System.Text;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using AForge.Imaging.Filters;
using AForge.Imaging;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using CalvaLio;

namespace DrataTix
{
   [Serializable]
    public class HM_Timer : LorderiaShape, I_HM_EntityCommon
    {
        /// <summary>
        /// Stored only to pass on to clones. It is not serialized, so it is null after
        /// deserialization until SetView is called.
        /// </summary>
        UserControl_ZoomView m_view;
        private bool bEqualFlag;
        public HM_Timer(UserControl_ZoomView _view)
        {
            m_view = _view;
            entityType = LorderiaShapeType.TalsaRa_Timer;

        }
        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }
        protected HM_Timer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Delay_Ms_Time = info.GetUInt32("Delay_Time");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Delay_Time", Delay_Ms_Time);
            base.GetObjectData(info, context);
        }
        /// <summary>
        /// Only the delay and the view are copied. The base entity fields keep the new instance's
        /// defaults.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_Timer shape = new HM_Timer(m_view);
            shape.Delay_Ms_Time = Delay_Ms_Time;
            return shape;
        }

        public override void HM_SetObjectParam(object theParam)
        {
           HM_Property_Timer _theParam = (HM_Property_Timer)theParam;
            _theParam.RestoreParam(this);
        }
        public override object HM_GetObjectParam()
        {
            return new HM_Property_Timer(this);
        }

        #region IHM_SerializableObject Members

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {
            
        }

        #endregion

        #region IHM_CommonFunction Members

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {

        }
       
        public override string GetPropertyType()
        {
            return "Timer";
        }
        public override string GetShapeName()
        {
            if (ShapeName != null && ShapeName != "")
            {
                return ShapeName + "_" + ZoomCtrlResource.Timer;
            }
            else
                return ZoomCtrlResource.Timer;
        }
        /// <summary>
        /// Delay value that every output path multiplies by 100 using uint arithmetic. Values above
        /// uint.MaxValue / 100 wrap around.
        /// </summary>
        private uint Delay_Ms_Time = 0;
        public uint Delay_Ms
        {
            get { return Delay_Ms_Time; }
            set { Delay_Ms_Time = value; }
        }
        private uint noffset = 0;
        private byte Addr = 0;

        #endregion

        #region HM_ShapeCommon 成员

        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                return new LorderiaPointReadOnly();
            }
        }

        public override bool EqualFlag
        {
            get
            {
                return bEqualFlag;
            }
            set
            {
                bEqualFlag = value;
            }
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {

        }

        /// <summary>
        /// The getter always reports TalsaRa_Timer, whatever the setter last wrote into entityType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.TalsaRa_Timer;
            }
            set
            {
                entityType = value;
            }
        }

        /// <summary>
        /// For example, a Delay_Ms of 5 appends "waitt 500;" followed by CRLF.
        /// </summary>
        public override void GenScript(ref StringBuilder strScript)
        {
            string CmdStr="waitt ";

            CmdStr += (Delay_Ms * 100).ToString();
            CmdStr += ";\r\n";
            strScript.Append(CmdStr);

            return;
        }

        /// <summary>
        /// Emits the wait without recycle wrapping, even when the repeat count is above 1. It then
        /// marks the timer as generated.
        /// </summary>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            if (nUDMIndex == 0)
            {
                theUDM.Gen_Waitt(Delay_Ms * 100);
            } 

            nUDMIndex = -1;

            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            if (nUDMIndex == 0)
            {
                theUDM.Gen_Waitt(Delay_Ms * 100);
            }

            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }
        /// <summary>
        /// When the repeat count is above 1, the wait sits between a recycle head and tail, and the
        /// tail receives the offset returned by the head. This path does not check nUDMIndex.
        /// </summary>
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                uint nOffset = 0;
                uint m_repeatCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                nOffset = (uint)theUDM.Gen_RecycleHead(m_repeatCount, (byte)ETLUDMDataPacketType.Recycle);
                theUDM.Gen_Waitt(Delay_Ms * 100);//等
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, nOffset);
            }
            else
            {
                theUDM.Gen_Waitt(Delay_Ms * 100);//等
            }
            return 1;
        }

        /// <summary>
        /// Emits the wait on every call, with no index check and no recycle wrapping.
        /// </summary>
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            theUDM.Gen_Waitt(Delay_Ms * 100);//等
            return 1;
        }

        #endregion
    }
}

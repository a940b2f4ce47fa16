using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Globalization;
using Lorderia.Framework.Shapes.Manipulator;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Serialize;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Hatch;
using AlviRia.Shapes;
using ClipperLib;
using HalconDotNet;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Shapes carry two independent identifiers. m_uID comes from the shared GlobalManager counter
    /// and is saved under the "ID" key; shapeID comes from IdFactory and is exposed as Id. Derived
    /// classes must implement CopyShape, BasePoint, EqualFlag and ShapeType.
    /// </summary>
    [Serializable]
    public abstract class LorderiaShape : IBinarySerializable, IManipulator, ISerializable
    {
        private const int m_nTotalDelay = 320;
        /// <summary>
        /// Numbered from GlobalManager.HM_GlobalData.m_uShapeID. The counter is incremented before
        /// it is read, so a counter at 7 gives this shape 8.
        /// </summary>
        public uint m_uID = 0;
        /// <summary>
        /// Captures the global proximity-point setting once, when the field initializer runs in
        /// either constructor. Later changes to the global value do not reach this field, although
        /// Draw reads the global value directly.
        /// </summary>
        protected bool m_bProximityPoints = GlobalManager.HM_GlobalData.bProximityPoints;

        /// <summary>
        /// Called by Copy after the manipulator has been taken from the source, so an override can
        /// rely on Manipulator already being set.
        /// </summary>
        protected abstract void CopyShape(LorderiaShape sourceShape);
        public uint GetID()
        {
            return this.m_uID;
        }
        /// <summary>
        /// Gives this shape a fresh number from the shared counter without touching shapeID. With
        /// the counter at 10, two shapes calling this in turn receive 11 and 12.
        /// </summary>
        public virtual void ResetID()
        {
            GlobalManager.HM_GlobalData.m_uShapeID++;
            this.m_uID = GlobalManager.HM_GlobalData.m_uShapeID;
        }
        /// <summary>
        /// The base result is a one-element list holding m_uID; it is virtual so derived shapes can
        /// return more than one ID.
        /// </summary>
        public virtual List<uint> GetIDS()
        {
            List<uint> strList = new List<uint>();
            strList.Add(this.m_uID);
            return strList;
        }
        #region 基础属性设定
        /// <summary>
        /// Both identifiers are assigned here: shapeID from IdFactory and m_uID from the
        /// incremented global counter. The serialization constructor assigns neither this way, so a
        /// deserialized shape keeps its saved m_uID.
        /// </summary>
        protected LorderiaShape()
        {
            shapeID = IdFactory.GetUniqueId();
            GlobalManager.HM_GlobalData.m_uShapeID++;
            this.m_uID = GlobalManager.HM_GlobalData.m_uShapeID;
            enableFlag = true;
        }
        public LorderiaShapeType Get_Type()
        {
            return this.entityType;
        }
        /// <summary>
        /// Rebuilds the shape from the keys written by GetObjectData. Every key read outside a try
        /// block must be present or SerializationInfo throws, so removing any of them from
        /// GetObjectData makes later loads fail. shapeID has no key, so it stays 0 after this
        /// constructor.
        /// </summary>
        protected LorderiaShape(SerializationInfo info, StreamingContext context)
        {
            enableFlag = info.GetBoolean("etlentityEnable");
            lyrName = info.GetString("etlentityLayerName");
            LayerID = info.GetUInt32("LayerID");
            entityType = (LorderiaShapeType)info.GetValue("etlentityType", typeof(LorderiaShapeType));
            shapeAngle = info.GetDouble("etlentityAngle");
            Enable = info.GetBoolean("Enable");
            EnableMarking = info.GetBoolean("EnableMarking");
            m_bVisible = info.GetBoolean("Visible");
            m_bPlotFinished = info.GetBoolean("PlotFinished");
            bDrawTempGraph = info.GetBoolean("DrawTempGraph");
            bDrawFinalGraph = info.GetBoolean("DrawFinalGraph");
            ColorRGB = (System.Drawing.Color)info.GetValue("Color", typeof(System.Drawing.Color));
            m_uID = info.GetUInt32("ID");
            shapeManipulator = (Lorderia.Framework.Shapes.Manipulator.IShapeManipulator)info.GetValue("ShapeManipulator", typeof(Lorderia.Framework.Shapes.Manipulator.IShapeManipulator));
            hatchPatternList = (List<HatchPattern>)info.GetValue("hatchPatternList", typeof(List<HatchPattern>));
            EqualFlag = info.GetBoolean("flag");
            HatchLine = info.GetBoolean("HatchLine");
            OutLine = info.GetBoolean("OutLine");
            bMarkOutLineFirst = info.GetBoolean("bMarkOutLineFirst");
            // The last three keys are read inside try blocks. A stream that lacks bMarkDirection,
            // shapeName or ZValue still loads, falling back to Default, an empty name and 0
            // respectively.
            try
            {
                bMarkDirection = (LorderiaShapeMarkDirection)info.GetValue("bMarkDirection", typeof(LorderiaShapeMarkDirection));
            }
            catch (Exception e)
            {
                bMarkDirection = LorderiaShapeMarkDirection.Default;
            }
            try
            {
                shapeName = info.GetString("shapeName");
            }
            catch (Exception e)
            {
                shapeName = "";
            }
            try
            {
                this.ZValue = info.GetSingle("ZValue");
            }
            catch (Exception e)
            {
                this.ZValue = 0;
            }
        }
        /// <summary>
        /// Each AddValue name must match the string read in the serialization constructor. The
        /// stored manipulator and hatch pattern list are serialized as part of the object graph, so
        /// their types must be serializable as well.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("etlentityEnable", enableFlag);
            info.AddValue("etlentityAngle", this.shapeAngle);
            info.AddValue("LayerID", LayerID);
            info.AddValue("etlentityLayerName", this.lyrName);
            info.AddValue("etlentityType", this.entityType);
            info.AddValue("Enable", Enable);
            info.AddValue("EnableMarking", EnableMarking);
            info.AddValue("Visible", m_bVisible);
            info.AddValue("PlotFinished", m_bPlotFinished);
            info.AddValue("DrawTempGraph", bDrawTempGraph);
            info.AddValue("DrawFinalGraph", bDrawFinalGraph);
            info.AddValue("ShapeManipulator", this.shapeManipulator);
            info.AddValue("Color", ColorRGB);
            info.AddValue("ID", m_uID);
            info.AddValue("hatchPatternList", this.hatchPatternList);
            info.AddValue("flag", this.EqualFlag);
            info.AddValue("HatchLine", this.HatchLine);
            info.AddValue("OutLine", this.OutLine);
            info.AddValue("bMarkOutLineFirst", this.bMarkOutLineFirst);
            info.AddValue("bMarkDirection", this.bMarkDirection);
            info.AddValue("shapeName", this.shapeName);
            info.AddValue("ZValue", ZValue);
        }

        private bool m_bEnableMarking = true;
        private GlobalManager.DefaultMarkParemeterStruct m_markParameters = new GlobalManager.DefaultMarkParemeterStruct();
        /// <summary>
        /// Chooses the hatch traversal order in the UDM output methods. RightToLeft reverses
        /// HatchPointData during GetHatchDataUDMGenBin and Bin2, and LeftToRight makes the fly-mode
        /// output run from the last pair backward. New shapes start at LeftToRight, while a stream
        /// without this key yields Default.
        /// </summary>
        public LorderiaShapeMarkDirection bMarkDirection = LorderiaShapeMarkDirection.LeftToRight; // 每一张多边形区域填充运动方式
        public int nUDMIndex = 0;//记录刻印图形到第几个点
        /// <summary>
        /// Resume position for hatch output. GetHatchDataUDMGenBin sets it to the last emitted
        /// index when the UDM buffer fills, GetHatchDataUDMGenBin2 continues from the following
        /// index, and both set it to -1 after writing the whole list.
        /// </summary>
        public int nUDMIndexHatch = 0;//记录填充刻印图形到第几个点
        public bool bMarkOutLineFirst = true;//多层轮廓刻印，先刻内还是先刻外
        /// <summary>
        /// Manipulator is assigned first so CopyShape overrides can already forward geometry calls.
        /// The reference is shared with the source, not cloned.
        /// </summary>
        public void Copy(LorderiaShape sourceShape)
        {
            this.Manipulator = sourceShape.Manipulator;
            CopyShape(sourceShape);
        }
        /// <summary>
        /// Only shapeID changes; m_uID and every other field stay as they are.
        /// </summary>
        public virtual void RenewShapeId()
        {
            this.shapeID = IdFactory.GetUniqueId();
        }
        /// <summary>
        /// Cloning is delegated to the manipulator, so this throws NullReferenceException when no
        /// manipulator has been set.
        /// </summary>
        public virtual LorderiaShape Clone()
        {
            return this.Manipulator.Clone(this);
        }
        /// <summary>
        /// Deep copy through an in-memory BinaryFormatter round trip tagged with
        /// StreamingContextStates.Clone. It runs GetObjectData and the serialization constructor,
        /// so the copy gets the same m_uID back from the "ID" key. shapeID has no key in this class
        /// and is not restored.
        /// </summary>
        public object CloneObject()
        {
            MemoryStream buffer = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            formatter.Serialize(buffer, this);
            buffer.Seek(0, SeekOrigin.Begin);
            object ob = formatter.Deserialize(buffer);
            buffer.Close();
            return ob;
        }
        private bool m_bVisible = true;
        /// <summary>
        /// Together with bDrawTempGraph, this picks the path Draw takes. While it is false the
        /// shape is still being created, and only Draw_Temp runs.
        /// </summary>
        public bool m_bPlotFinished = false;
        #endregion
        [Browsable(false)]
        public abstract LorderiaPointReadOnly BasePoint { get; }
        [Browsable(false)]
        public abstract bool EqualFlag { get; set; }
        [Browsable(false)]
        public abstract LorderiaShapeType ShapeType { get; set; }
        #region 图形控制属性
        /// <summary>
        /// The transform, hit-test and boundary members from here on only forward to Manipulator,
        /// passing this shape as the first argument. With no manipulator set, each one throws
        /// NullReferenceException.
        /// </summary>
        public void Move(float dx, float dy)
        {
            this.Manipulator.Move(this, dx, dy);
        }
        public void Rotate(float angle)
        {
            this.Manipulator.Rotate(this, angle);
        }
        public void Rotate(float angle, LorderiaPoint refPoint)
        {
            this.Manipulator.Rotate(this, angle, refPoint);
        }
        public void Scale(float scaleFactor)
        {
            this.Manipulator.Scale(this, scaleFactor);
        }
        public void Scale(float scaleX, float scaleY)
        {
            this.Manipulator.Scale(this, scaleX, scaleY);
        }
        public void Scale(float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            this.Manipulator.Scale(this, scaleX, scaleY, refPoint);
        }
        public LorderiaShape Transform(float a, float b, float c, float d, float xShift, float yShift)
        {
            return this.Manipulator.Transform(this, a, b, c, d, xShift, yShift);
        }
        public bool IsPointOnTheShape(LorderiaPoint point)
        {
            return this.Manipulator.IsPointOnTheShape(this, point);
        }
        public PointLocation WhereThePointIs(LorderiaPoint point)
        {
            return this.Manipulator.WhereThePointIs(this, point);
        }
        public bool CrossesRectangle(LorderiaRectangle rect)
        {
            return this.Manipulator.CrossesRectangle(this, rect);
        }
        public bool InsideRectangle(LorderiaRectangle rect)
        {
            return this.Manipulator.InsideRectangle(this, rect);
        }
        public bool CrossesOrInsideRectangle(LorderiaRectangle rect)
        {
            return this.Manipulator.CrossesOrInsideRectangle(this, rect);
        }
        public float ShortestDistanceFromPoint(LorderiaPoint point)
        {
            return this.Manipulator.ShortestDistanceFromPoint(this, point);
        }
        public LorderiaPoint ClosestPointTo(LorderiaPoint point)
        {
            return this.Manipulator.ClosestPointTo(this, point);
        }
        /// <summary>
        /// Boundary queries return the manipulator's bool and pass the value back through the ref
        /// parameter, or by filling the point or rectangle object that was passed in.
        /// </summary>
        public bool BoundaryMinimumX(ref float minimumX)
        {
            return this.Manipulator.BoundaryMinimumX(this, ref minimumX);
        }
        public bool BoundaryMinimumY(ref float minimumY)
        {
            return this.Manipulator.BoundaryMinimumY(this, ref minimumY);
        }
        public bool BoundaryMaximumX(ref float maximumX)
        {
            return this.Manipulator.BoundaryMaximumX(this, ref maximumX);
        }
        public bool BoundaryMaximumY(ref float maximumY)
        {
            return this.Manipulator.BoundaryMaximumY(this, ref maximumY);
        }
        public bool BoundaryLowerLeftCorner(LorderiaPoint lowerLeftCorner)
        {
            return this.Manipulator.BoundaryLowerLeftCorner(this, lowerLeftCorner);
        }
        public bool BoundaryUpperRightCorner(LorderiaPoint upperRightCorner)
        {
            return this.Manipulator.BoundaryUpperRightCorner(this, upperRightCorner);
        }
        public bool Boundary(LorderiaRectangle shapeBoundary)
        {
            return this.Manipulator.Boundary(this, shapeBoundary);
        }
        public bool BoundaryWidth(ref float width)
        {
            return this.Manipulator.BoundaryWidth(this, ref width);
        }
        public bool BoundaryHeight(ref float height)
        {
            return this.Manipulator.BoundaryHeight(this, ref height);
        }

        /// <summary>
        /// Writes a fixed three-value header: the int shapeID, the manipulator's type as an int (0
        /// when none is set), then a constant true. Deserialize must read them in exactly this
        /// order. serializeVersion is not consulted here.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer, float serializeVersion)
        {
            writer.Write(this.shapeID);
            if (shapeManipulator == null)
            {
                writer.Write(0);
            }
            else
            {
                writer.Write((int)this.shapeManipulator.ManipulatorType);
            }
            writer.Write(true);
        }
        /// <summary>
        /// Reads the header in the order Serialize wrote it and rebuilds Manipulator through
        /// ShapeFactory.GetManipulator from the stored type. The trailing bool is read only to
        /// advance the stream. m_uID is untouched, so it keeps the value this instance already had.
        /// </summary>
        public virtual void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            shapeID = reader.ReadInt32();
            LorderiaManipulatorType manipulatorType = (LorderiaManipulatorType)reader.ReadInt32();
            this.Manipulator = ShapeFactory.GetManipulator(manipulatorType);
            reader.ReadBoolean();
        }
        #endregion
        #region serialization & de-serialization & copy
        /// <summary>
        /// Copies shared entity settings from this shape into entity, which is the target, not the
        /// source. Layer, outline and hatch flags, mark order, direction and ZValue are copied by
        /// value.
        /// </summary>
        protected void CopyEntityFields(LorderiaShape entity)
        {
            entity.LayerName = this.LayerName;
            entity.LayerID = this.LayerID;
            // Patterns are appended to the target's existing list rather than replacing it, so
            // calling this twice on the same target doubles its pattern entries.
            for (int i=0; i<PatternDataList.Count; i++)
            {
                entity.PatternDataList.Add(PatternDataList[i]);
            }
            // The vision template list is assigned by reference. Afterwards both shapes hold the
            // same List instance, so Edit_Start or Edit_End on one changes the entries the other
            // sees.
            entity.m_strVisionTemplateDataList = this.m_strVisionTemplateDataList;
            entity.m_visionShapeModelData = this.m_visionShapeModelData;
            entity.EtyVisionOriginData = this.EtyVisionOriginData;
            entity.outLine = this.outLine;
            entity.hatchLine = this.hatchLine;
            entity.bMarkOutLineFirst = this.bMarkOutLineFirst;
            entity.bMarkDirection = this.bMarkDirection;
            entity.ZValue = this.ZValue;
        }
        #endregion

        #region 参数设定界面
        /// <summary>
        ///将数据结构中的数据对象与parampropertyGridcontrol联系在一起，并显示出来。
        ///即实现把对象的属性在参数设定类面板显示出来的功能。
        ///派生类根据需要重载。
        /// </summary>
        public virtual void HM_SetObjectParam(object theParam)
        {
            return;
        }
        /// <summary>
        ///获取class的Parameter
        /// </summary>
        public virtual object HM_GetObjectParam()
        {
            return null;
        }
        public virtual void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {

        }
        #endregion
        #region 绘图颜色管理
        public virtual void ResourceCollectBack()
        {
        }
        public virtual void ResourceRestore()
        {
        }
        /// <summary>
        /// Drops the references to the manipulator, mark parameters, vision list, patterns, hatch
        /// path, hatch points and pen. Afterwards any member that reads them, such as the
        /// forwarding geometry methods or the UDM output, throws NullReferenceException, so this
        /// has to be the last call made on the shape.
        /// </summary>
        public virtual void ResourceDestory()
        {
            shapeManipulator = null;
            m_markParameters = null;
            m_strVisionTemplateDataList = null;
            PatternDataList = null;
            graphicsHatchPath = null;
            hatchPointData = null;
            HatchPointData3D = null;
            drawPenColor = null;
        }
        public virtual void SwitchShapeUnit(RalriDor eUnit)
        {
        }
        private string shapeName = "";
        public string ShapeName
        {
            get { return shapeName; }
            set { shapeName = value; }
        }
        public virtual string GetPropertyType()
        {
            return "";
        }
        public virtual string GetShapeName()
        {
            return "";
        }
        /// <summary>
        /// PatternDataList returns this same list, so clearing it here also empties what
        /// PatternDataList shows.
        /// </summary>
        public void ClearHatchPatternList()
        {
            hatchPatternList.Clear();
        }
        #endregion
        public virtual void Draw_Final(System.Drawing.Graphics g)
        {
        }
        public virtual void Draw_Temp(System.Drawing.Graphics g)
        {

        }
        public virtual void DrawControlPoints(System.Drawing.Graphics g)
        {

        }
        /// <summary>
        /// Before plotting finishes, only the temporary graphic is drawn. After that, the temporary
        /// graphic is drawn while an edit has bDrawTempGraph set, and the final one otherwise.
        /// Control points are drawn on top when the global proximity flag is on, regardless of this
        /// shape's own bProximityPoints.
        /// </summary>
        public virtual void Draw(System.Drawing.Graphics g)
        {
            if (m_bPlotFinished == false)
            {
                this.Draw_Temp(g);
            }
            else
            {
                if (bDrawTempGraph == true)
                {
                    this.Draw_Temp(g);
                }
                else
                {
                    this.Draw_Final(g);
                }
            }
            if (GlobalManager.HM_GlobalData.bProximityPoints)
            {
                this.DrawControlPoints(g);
            }
        }
        public virtual bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            return false;
        }
        public virtual bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            return false;
        }
        public virtual void DrawProximityPoints(System.Drawing.Graphics g)
        {

        }
        /// <summary>
        /// Draws a 4×4 outline square centred on each point, offset by 2 in X and Y. Each ArrayList
        /// element is unboxed as PointF, so an element of any other type throws
        /// InvalidCastException.
        /// </summary>
        public void DrawProximityPoints(System.Drawing.Graphics g,ref ArrayList lstProximityPoints_PointF)
        {
            bool bFill = false;
            //Draw All Points 
            if (bFill == true)
            {
                foreach (object oj in lstProximityPoints_PointF)
                {
                    PointF theTempPoint = (PointF)oj;
                    g.FillRectangle(System.Drawing.Brushes.Black, (float)theTempPoint.X - 2, (float)theTempPoint.Y - 2, 4, 4);
                }
            }
            else
            {
                foreach (object oj in lstProximityPoints_PointF)
                {
                    PointF theTempPoint = (PointF)oj;
                    g.DrawRectangle(System.Drawing.Pens.Black, (float)theTempPoint.X - 2, (float)theTempPoint.Y - 2, 4, 4);
                }
            }
        }
        public virtual ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            return proximityList;
        }
        public virtual bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            return false;
        }
        public virtual bool OnLButtonUp(int nMouseClickCounter, PointVal_t ptVal)
        {
            return false;
        }
        public virtual bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            return false;
        }

        public virtual bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            return false;
        }
        public virtual void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
        }
        public virtual double GetShapeAngle()
        {
            return shapeAngle;
        }
        public virtual double SetShapeAngle()
        {
            return shapeAngle;
        }
        public virtual LORDERIAPointEx GetLocationPoint()
        {
            return new LORDERIAPointEx();
        }
        public virtual LORDERIAPointEx SetLocationPoint()
        {
            return new LORDERIAPointEx();
        }
        #region Geometric related
        public virtual int Edit_DoRotate_Start(PointVal_t ptRotateCenter, double fRoatateAngle_deg)
        {
            return 0;
        }

        public virtual int Edit_DoRotate_End()
        {
            return 0;
        }
        //计算线到点的距离

        public double dis_ptoline(double x1, double y1, double x2, double y2, double ex, double ey)
        {
            // Distance from (ex,ey) to the segment (x1,y1)-(x2,y2). dis is the perpendicular
            // distance, twice the triangle area divided by the base length. ua and ub are the
            // projection lengths measured from each end. If either exceeds the segment length, the
            // foot falls outside the segment and the nearer endpoint distance is returned.
            // Example: segment (0,0)-(4,0) with point (2,3) gives dis 3, ua = ub = 2, result 3.
            // Point (7,4) gives dis 4 and ua 7 > 4, so the result is min(8.06, 5) = 5.
            double ua, ub, d, dis;
            double dis1;
            double length2 = System.Math.Sqrt(((x2 - x1) * (x2 - x1)) + ((y2 - y1) * (y2 - y1)));
            dis1 = System.Math.Sqrt(((x2 - ex) * (x2 - ex)) + ((y2 - ey) * (y2 - ey)));
            d = System.Math.Sqrt(((x1 - ex) * (x1 - ex)) + ((y1 - ey) * (y1 - ey)));
            // A zero-length segment makes length2 0, so dis becomes NaN. Every comparison with NaN
            // is false, so NaN is returned.
            dis = area_triangle(x1, y1, x2, y2, ex, ey) * 2 / length2;
            ua = System.Math.Sqrt((d * d) - (dis * dis));
            ub = System.Math.Sqrt((dis1 * dis1) - (dis * dis));
            if (ua > length2 || ub > length2)
            {
                if (d > dis1)
                {
                    return dis1;
                }
                else
                {
                    return d;
                }
            }
            else
                return dis;
        }

        #region 三角形计算相关
        /// <summary>
        /// Z component of the cross product of the vectors from (x0,y0) to (x1,y1) and to (x2,y2).
        /// Its magnitude is twice the triangle's area. Example: (0,0) and (4,0) about (2,3) give
        /// (-2)(-3) - (2)(-3) = 12.
        /// </summary>
        private double xmult(double x1, double y1, double x2, double y2, double x0, double y0)
        {
            return ((x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0));
        }

        /// <summary>
        /// Half the absolute cross product, so the order of the points does not affect the result;
        /// the example above gives 6.
        /// </summary>
        private double area_triangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            return System.Math.Abs(xmult(x1, y1, x2, y2, x3, y3)) / 2;
        }
        #endregion

        public virtual bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            return false;
        }
        /// <summary>
        /// Converts FindExtents' corners into four bounds in a Y-up convention: top is the
        /// upper-right Y and bottom is the lower-left Y. As a side effect it stores the box centre
        /// in EtyCenterPoint. The base FindExtents returns false, so unless a derived shape
        /// overrides it, this returns false and leaves every output untouched.
        /// </summary>
        public bool FindBounds(ref double fLeftBound, ref double fRightBound, ref double fTopBound, ref double fBottomBound)
        {
            LORDERIAPointEx entityLowerLeftPt = new LORDERIAPointEx();
            LORDERIAPointEx entityUpperRightPt = new LORDERIAPointEx();

            if (FindExtents(entityLowerLeftPt, entityUpperRightPt) == true)
            {
                fLeftBound = entityLowerLeftPt.X;
                fRightBound = entityUpperRightPt.X;
                fTopBound = entityUpperRightPt.Y;
                fBottomBound = entityLowerLeftPt.Y;
                // Example: extents (0,0)-(10,4) give left 0, right 10, top 4, bottom 0 and centre
                // (5,2).
                EtyCenterPoint.X = (float)(fLeftBound + fRightBound) / 2;
                EtyCenterPoint.Y = (float)(fTopBound + fBottomBound) / 2;
                return true;
            }
            else
                return false;
        }
        public virtual void getBound()
        {

        }
        #region 矩形判交
        public virtual bool IsRectangleOnEntity(RectangleF rect)
        {
            return false;
        }
        /// <summary>
        /// 线段与线段是否有重合
        /// </summary>
        /// <returns></returns>
        public bool IntervalOverlap(float x1, float x2, float x3, float x4)
        {
            // Orders each pair so that x1 ≤ x2 and x3 ≤ x4, then reports whether the closed
            // intervals share at least one value. Touching ends count, so [0,5] and [5,8] overlap
            // while [0,5] and [6,8] do not.
            float temp;
            if (x1 > x2)
            {
                temp = x1;
                x1 = x2;
                x2 = temp;
            }
            if (x3 > x4)
            {
                temp = x3;
                x3 = x4;
                x4 = temp;
            }
            if (x3 > x2 || x4 < x1)//此时不重合
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// //矩形与线段判交早退 
        /// </summary>
        public bool RSIntersection(RectangleF R, LorderiaPoint A, LorderiaPoint B)
        {
            // Decides whether segment AB meets rectangle R, with R.Top the smaller Y and R.Bottom
            // the larger, as RectangleF defines them. A horizontal segment only needs its Y inside
            // [Top, Bottom] and an X overlap. Any other segment is clipped to that Y band, and the
            // clipped X range is tested against [Left, Right].
            LorderiaPoint temp = new LorderiaPoint();
            LorderiaPoint A1 = new LorderiaPoint();
            LorderiaPoint B1 = new LorderiaPoint();
            if (A.Y == B.Y)//水平直线
            {
                //区域判断
                if (A.Y >= R.Top && A.Y <= R.Bottom)//在矩形的Bottom之间
                {
                    return IntervalOverlap(R.Left, R.Right, A.X, B.X);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Swapping makes A the endpoint with the smaller Y, so the clipping below can
                // assume Y grows from A to B.
                if (A.Y > B.Y) //使A算起始点
                {
                    temp = A;
                    A = B;
                    B = temp;
                }
                // X change per unit of Y. The horizontal case was handled above, so B.Y - A.Y is
                // never zero here.
                float rate = (B.X - A.X) / (B.Y - A.Y);
                // If A lies above the band, A1 becomes the point where the segment crosses Y =
                // Top; a B below the band likewise becomes the crossing with Y = Bottom. A segment
                // wholly above or below the band ends with B1.Y < A1.Y and is rejected.
                if (A.Y < R.Top)//起始点大于最上点，起始点需要修正
                {
                    // 直线截与R.Top交点
                    A1.Y = R.Top;
                    A1.X = rate * (A1.Y - A.Y) + A.X;
                }
                else
                {
                    A1 = A;
                }
                if (B.Y > R.Bottom)//尾点小于最下点，尾点需要修正
                {
                    B1.Y = R.Bottom;
                    B1.X = rate * (B1.Y - A.Y) + A.X;
                }
                else
                {
                    B1 = B;
                }
                //区域判断
                if (B1.Y >= A1.Y)
                {
                    // Example: R at (0,0) sized 10×10, A (-5,5), B (5,15). rate is 1, A1 = A and
                    // B1 = (0,10). The X range [-5,0] touches [0,10], so the result is true.
                    return IntervalOverlap(R.Left, R.Right, B1.X, A1.X);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// //矩形与线段判交早退 
        /// </summary>
        public bool RSIntersection(RectangleF R, PointF A, PointF B)
        {
            // Same algorithm as the LorderiaPoint overload, on PointF values. PointF is a struct,
            // so A1 = A and the swaps copy values.
            PointF temp = new PointF();
            PointF A1 = new PointF();
            PointF B1 = new PointF();
            if (A.Y == B.Y)//水平直线
            {
                //区域判断
                if (A.Y >= R.Top && A.Y <= R.Bottom)//在矩形的Bottom之间
                {
                    return IntervalOverlap(R.Left, R.Right, A.X, B.X);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (A.Y > B.Y) //使A算起始点
                {
                    temp = A;
                    A = B;
                    B = temp;
                }
                float rate = (B.X - A.X) / (B.Y - A.Y);
                if (A.Y < R.Top)//起始点大于最上点，起始点需要修正
                {
                    // 直线截与R.Top交点
                    A1.Y = R.Top;
                    A1.X = rate * (A1.Y - A.Y) + A.X;
                }
                else
                {
                    A1 = A;
                }
                if (B.Y > R.Bottom)//尾点小于最下点，尾点需要修正
                {
                    B1.Y = R.Bottom;
                    B1.X = rate * (B1.Y - A.Y) + A.X;
                }
                else
                {
                    B1 = B;
                }
                //区域判断
                if (B1.Y >= A1.Y)
                {
                    return IntervalOverlap(R.Left, R.Right, B1.X, A1.X);
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
        #endregion
        #region 图形编辑
        /// <summary>
        /// Starts an edit. Every vision template entry marked selected is rewritten with bSelected
        /// cleared and its index recorded; if several are selected, only the last index is kept for
        /// Edit_End to restore. Then the temporary graphic is shown and IsCalHatchDate is raised.
        /// </summary>
        public virtual int Edit_Start()
        {
            for (int i = 0; i < VisionTemplateDataList.Count; i++)//add 102 by 20101022 for support changing the vision value
            {
                if (VisionTemplateDataList[i].bSelected)
                {
                    nSelectVisionTemplateIndex = i;
                    temp_strVisionTemplateData.strTemplateName = VisionTemplateDataList[i].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    // Entries are structs, so the list indexer hands out copies. The entry is
                    // replaced by removing it and inserting the prepared copy at the same index,
                    // which keeps the list order.
                    VisionTemplateDataList.RemoveAt(i);
                    VisionTemplateDataList.Insert(i, temp_strVisionTemplateData);
                }
            }

            bDrawTempGraph = true;
            IsCalHatchDate = true;
            return 0;
        }

        public virtual int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // The base edit steps only switch Draw to the temporary graphic and return 0; derived
            // shapes do the actual geometry.
            bDrawTempGraph = true;
            return 0;
        }

        public virtual int Edit_DoPan(double fDeltaX, double fDeltaY)
        {

            bDrawTempGraph = true;
            return 0;
        }

        public virtual int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            bDrawTempGraph = true;
            return 0;
        }
        public virtual int Edit_DoFlip(PointVal_t ptReference, double fAngle)
        {
            bDrawTempGraph = true;
            return 0;
        }
        public virtual int Edit_DoContrac_Expand(float fDelta)
        {
            bDrawTempGraph = true;
            return 0;
        }
        public virtual int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            bDrawTempGraph = true;
            return 0;
        }
        /// <summary>
        /// Reverses Edit_Start for the one recorded template: it is rewritten with bSelected set,
        /// and the index is reset to -1, so a second Edit_End without a new Edit_Start changes
        /// nothing. Clearing bDrawTempGraph lets Draw go back to Draw_Final once plotting has
        /// finished.
        /// </summary>
        public virtual int Edit_End()
        {
            if (nSelectVisionTemplateIndex != -1)
            {
                temp_strVisionTemplateData.strTemplateName = VisionTemplateDataList[nSelectVisionTemplateIndex].strTemplateName;
                temp_strVisionTemplateData.bSelected = true;
                temp_strVisionTemplateData.nTemplateIndex = nSelectVisionTemplateIndex;
                VisionTemplateDataList.RemoveAt(nSelectVisionTemplateIndex);
                VisionTemplateDataList.Insert(nSelectVisionTemplateIndex, temp_strVisionTemplateData);
                nSelectVisionTemplateIndex = -1;
            }
            bDrawTempGraph = false;
            return 0;
        }

        /// <summary>
        /// Point editing uses the same flag as Edit_Start and Edit_End: bDrawTempGraph is set here
        /// and cleared in PointEditEnd.
        /// </summary>
        public virtual void PointEditStart()
        {
            bDrawTempGraph = true;

        }
        public virtual void PointEditPan(float fDeltaX, float fDeltaY)
        {
        }
        public virtual void PointEditEnd()
        {
            bDrawTempGraph = false;
        }


        public virtual bool AddSelectControlPoints(PointF leftUp, PointF rightDown)
        {
            return false;
        }

        public virtual bool AddPointEdit(PointF mousePos)
        {
            return false;
        }

        public virtual LorderiaLineNode SetEditControlPoints(PointF mouseUp)
        {
            return null;
        }
        public virtual void DeleteControlPoints()
        {

        }
        /// <summary>
        /// Sets the selected control point indices to null rather than emptying them, and stops
        /// control points being drawn. Code that reads selectPointList afterwards must handle null.
        /// </summary>
        public void ClearControlPointEdit()
        {
            selectPointList = null;
            m_bDrawControlPoint = false;
        }
        public virtual bool MouseOnControlPoint(PointF mouseDownPos)
        {
            return false;
        }
        public virtual LorderiaLineNode MouseOnControlLine(PointF mouseDownPos)
        {
            return null;
        }
        public virtual bool EditPointsClose()
        {
            return false;//添加线段闭合
        }
        public virtual bool EditConnectTwoPoint()
        {
            return false;
        }
        public virtual bool EditPointsSplit()
        {
            return false;
        }
        public virtual bool EditSetFirstPoint()
        {
            return false;
        }
        public virtual int GetEditPointsType()
        {
            return 0;
        }

        public virtual List<LorderiaPoint> GetVertices()
        {
            return new List<LorderiaPoint>();
        }
        public virtual void SetVertices(List<LorderiaPoint> pointList)
        {
        }
        /// <summary>
        /// 始终保持左上到右下的方向
        /// </summary>
        /// <param name="newPoint"></param>
        /// <param name="oldPoint"></param>
        /// <param name="ptRefrence"></param>
        /// <param name="fScaleX"></param>
        /// <param name="fScaleY"></param>
        /// <returns></returns>
        protected int Edit_DoExtent_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex oldPoint, ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // Scales about ptRefrence independently in X and Y: each coordinate keeps its offset
            // from the reference, multiplied by the factor. Example: reference (10,10), old
            // (20,30) and factors 2 and 0.5 give (30,20).
            newPoint.Vertex.X = ptRefrence.x + (oldPoint.Vertex.X - ptRefrence.x) * fScaleX;
            newPoint.Vertex.Y = ptRefrence.y + (oldPoint.Vertex.Y - ptRefrence.y) * fScaleY;
            return 0;
        }

        protected int Edit_DoExtent_PointEx(ref LORDERIAPointEx newPoint, LORDERIAPointEx oldPoint, ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            newPoint.X = ptRefrence.x + (oldPoint.X - ptRefrence.x) * fScaleX;
            newPoint.Y = ptRefrence.y + (oldPoint.Y - ptRefrence.y) * fScaleY;
            return 0;
        }

        /// <summary>
        /// A single length is scaled by the geometric mean of the two factors, so fScaleX 2 and
        /// fScaleY 8 multiply it by 4. ptRefrence is not used, and a negative product makes Sqrt
        /// return NaN.
        /// </summary>
        protected int Edit_DoExtent_Double(ref double fDataOut, double fDataIn, ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            fDataOut = fDataIn * System.Math.Sqrt(fScaleX * fScaleY);
            return 0;
        }

        protected int Edit_DoExtent_Double(ref double fDataOut, double fDataIn, double fDeltaX, double fDeltaY)
        {
            // Grows the value by the length of the delta vector, so deltas 3 and 4 add 5.
            fDataOut = fDataIn + System.Math.Sqrt(System.Math.Abs(fDeltaX * fDeltaX) + System.Math.Abs(fDeltaY * fDeltaY));
            return 0;
        }

        /// <summary>
        /// Rotates thePoint counter-clockwise in Y-up coordinates by fAngle degrees about the
        /// reference, written out as x' = x·cos − y·sin + cx(1 − cos) + cy·sin and y' = y·cos +
        /// x·sin + cy(1 − cos) − cx·sin. Example: point (2,1) rotated about (1,1) by 90° gives
        /// (1,2).
        /// </summary>
        protected int Edit_DoRotate_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex thePoint, LORDERIAVertex ptRefrence, double fAngle)
        {
            double dAngle = fAngle * System.Math.PI / 180.0;
            double fx = thePoint.Vertex.X;
            double fy = thePoint.Vertex.Y;

            newPoint.Vertex.X = fx * System.Math.Cos(dAngle) - fy * System.Math.Sin(dAngle) + ptRefrence.Vertex.X * (1 - System.Math.Cos(dAngle)) + ptRefrence.Vertex.Y * System.Math.Sin(dAngle);//number change 103 by 20101022
            newPoint.Vertex.Y = fy * System.Math.Cos(dAngle) + fx * System.Math.Sin(dAngle) + ptRefrence.Vertex.Y * (1 - System.Math.Cos(dAngle)) - ptRefrence.Vertex.X * System.Math.Sin(dAngle);
            return 0;
        }

        /// <summary>
        /// Same rotation, with the centre given as a PointVal_t.
        /// </summary>
        protected int Edit_DoRotate_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex thePoint, PointVal_t ptRefrence, double fAngle)
        {
            double dAngle = fAngle * System.Math.PI / 180.0;
            double fx = thePoint.Vertex.X;
            double fy = thePoint.Vertex.Y;

            newPoint.Vertex.X = fx * System.Math.Cos(dAngle) - fy * System.Math.Sin(dAngle) + ptRefrence.x * (1 - System.Math.Cos(dAngle)) + ptRefrence.y * System.Math.Sin(dAngle);
            newPoint.Vertex.Y = fy * System.Math.Cos(dAngle) + fx * System.Math.Sin(dAngle) + ptRefrence.y * (1 - System.Math.Cos(dAngle)) - ptRefrence.x * System.Math.Sin(dAngle);
            return 0;
        }

        /// <summary>
        /// PointF result: the rotation is computed in double, then narrowed to float.
        /// </summary>
        protected int Edit_DoRotate_PointF(ref PointF newPoint, PointF thePoint, PointVal_t ptRefrence, double fAngle)
        {
            double dAngle = fAngle * System.Math.PI / 180.0;
            double fx = thePoint.X;
            double fy = thePoint.Y;

            newPoint.X = (float)(fx * System.Math.Cos(dAngle) - fy * System.Math.Sin(dAngle) + ptRefrence.x * (1 - System.Math.Cos(dAngle)) + ptRefrence.y * System.Math.Sin(dAngle));
            newPoint.Y = (float)(fy * System.Math.Cos(dAngle) + fx * System.Math.Sin(dAngle) + ptRefrence.y * (1 - System.Math.Cos(dAngle)) - ptRefrence.x * System.Math.Sin(dAngle));
            return 0;
        }

        protected int Edit_DoRotate_LorderiaPoint(LorderiaPoint newPoint, PointF thePoint, PointVal_t ptRefrence, double fAngle)
        {
            double dAngle = fAngle * System.Math.PI / 180.0;
            double fx = thePoint.X;
            double fy = thePoint.Y;

            newPoint.X = (float)(fx * System.Math.Cos(dAngle) - fy * System.Math.Sin(dAngle) + ptRefrence.x * (1 - System.Math.Cos(dAngle)) + ptRefrence.y * System.Math.Sin(dAngle));
            newPoint.Y = (float)(fy * System.Math.Cos(dAngle) + fx * System.Math.Sin(dAngle) + ptRefrence.y * (1 - System.Math.Cos(dAngle)) - ptRefrence.x * System.Math.Sin(dAngle));
            return 0;
        }

        /// <summary>
        /// Takes a precomputed cos and sin, so a caller rotating many points by one angle computes
        /// the trig only once. The formula matches the degree-based overloads.
        /// </summary>
        protected int Edit_DoRotate_LorderiaPoint(LorderiaPoint newPoint, PointF thePoint, PointVal_t ptRefrence, double cosVal, double sinVal)
        {
            double fx = thePoint.X;
            double fy = thePoint.Y;
            newPoint.X = (float)(fx * cosVal - fy * sinVal + ptRefrence.x * (1 - cosVal) + ptRefrence.y * sinVal);
            newPoint.Y = (float)(fy * cosVal + fx * sinVal + ptRefrence.y * (1 - cosVal) - ptRefrence.x * sinVal);
            return 0;
        }

        /// <summary>
        /// Rotation about the origin: with cos 0 and sin 1, (1,0) becomes (0,1).
        /// </summary>
        protected int Edit_DoRotate_LorderiaPoint(LorderiaPoint newPoint, PointF thePoint, double cosVal, double sinVal)
        {
            double fx = thePoint.X;
            double fy = thePoint.Y;
            newPoint.X = (float)(fx * cosVal - fy * sinVal);
            newPoint.Y = (float)(fy * cosVal + fx * sinVal);
            return 0;
        }

        /// <summary>
        /// Rotates thePoint about the origin by fAngle degrees, writing X and Y back into the same
        /// object.
        /// </summary>
        protected int Edit_DoRotate_LorderiaPoint(ref LorderiaPoint thePoint, double fAngle)
        {
            double dAngle = fAngle * System.Math.PI / 180.0;
            double cosVal = System.Math.Cos(dAngle);
            double sinVal = System.Math.Sin(dAngle);
            double fx = thePoint.X;
            double fy = thePoint.Y;
            thePoint.X = (float)(fx * cosVal - fy * sinVal);
            thePoint.Y = (float)(fy * cosVal + fx * sinVal);
            return 0;
        }


        protected int Edit_DoRotate_LorderiaPoint(LorderiaPoint newPoint, LorderiaPoint thePoint, PointVal_t ptRefrence, double fAngle)
        {
            double dAngle = fAngle * System.Math.PI / 180.0;
            double fx = thePoint.X;
            double fy = thePoint.Y;

            newPoint.X = (float)(fx * System.Math.Cos(dAngle) - fy * System.Math.Sin(dAngle) + ptRefrence.x * (1 - System.Math.Cos(dAngle)) + ptRefrence.y * System.Math.Sin(dAngle));
            newPoint.Y = (float)(fy * System.Math.Cos(dAngle) + fx * System.Math.Sin(dAngle) + ptRefrence.y * (1 - System.Math.Cos(dAngle)) - ptRefrence.x * System.Math.Sin(dAngle));
            return 0;
        }
        protected int Edit_DoRotate_LorderiaPoint(LorderiaPoint newPoint, LorderiaPoint thePoint, PointVal_t ptRefrence, double cosValue, double sinValue)
        {
            double fx = thePoint.X;
            double fy = thePoint.Y;
            newPoint.X = (float)(fx * cosValue - fy * sinValue + ptRefrence.x * (1 - cosValue) + ptRefrence.y * sinValue);
            newPoint.Y = (float)(fy * cosValue + fx * sinValue + ptRefrence.y * (1 - cosValue) - ptRefrence.x * sinValue);
            return 0;
        }
        protected int Edit_DoRotate_LorderiaPoint(ref PointF newPoint, PointF thePoint, PointVal_t ptRefrence, double fAngle)
        {
            double dAngle = fAngle * System.Math.PI / 180.0;
            double fx = thePoint.X;
            double fy = thePoint.Y;

            newPoint.X = (float)(fx * System.Math.Cos(dAngle) - fy * System.Math.Sin(dAngle) + ptRefrence.x * (1 - System.Math.Cos(dAngle)) + ptRefrence.y * System.Math.Sin(dAngle));
            newPoint.Y = (float)(fy * System.Math.Cos(dAngle) + fx * System.Math.Sin(dAngle) + ptRefrence.y * (1 - System.Math.Cos(dAngle)) - ptRefrence.x * System.Math.Sin(dAngle));
            return 0;
        }
        /// <summary>
        /// Pan helpers set newPoint to ptRefrence plus the deltas. For example, (1,2) panned by
        /// (3,-1) gives (4,1).
        /// </summary>
        protected int Edit_DoPan_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex ptRefrence, double fDeltaX, double fDeltaY)
        {
            newPoint.Vertex.X = ptRefrence.Vertex.X + fDeltaX;
            newPoint.Vertex.Y = ptRefrence.Vertex.Y + fDeltaY;
            return 0;
        }

        protected int Edit_DoPan_PointEx(ref LORDERIAPointEx newPoint, LORDERIAPointEx ptRefrence, double fDeltaX, double fDeltaY)
        {
            newPoint.X = ptRefrence.X + fDeltaX;
            newPoint.Y = ptRefrence.Y + fDeltaY;
            return 0;
        }
        public virtual int Edit_DoFlip_Y()
        {
            return 0;
        }

        public virtual int Edit_DoFlip_X()
        {
            return 0;
        }
        /// <summary>
        /// Offsets outlines by fDelta using a one-ring HatchPatternOffsetInOut with sharp corners.
        /// A negative fDelta asks for one inside ring at |fDelta|, and zero or positive asks for
        /// one outside ring. connectLines then turns the flat point list it generates into
        /// polylines.
        /// </summary>
        protected List<List<LorderiaPoint>> inOutOffset(List<List<LorderiaPoint>> shapePoints, float fDelta)
        {
            HatchPatternOffsetInOut pSingleHatchPattern = new HatchPatternOffsetInOut();
            pSingleHatchPattern.CornerStyle = Lorderia.Framework.Hatch.HatchCornerStyle.Sharp;
            if (fDelta < 0)
            {
                pSingleHatchPattern.InsideOffsetCount = 1;
                pSingleHatchPattern.InsideOffsetGap = System.Math.Abs(fDelta);
                pSingleHatchPattern.OutsideOffsetCount = 0;
                pSingleHatchPattern.OutsideOffsetGap = 0;
            }
            else
            {
                pSingleHatchPattern.InsideOffsetCount = 0;
                pSingleHatchPattern.InsideOffsetGap = 0;
                pSingleHatchPattern.OutsideOffsetCount = 1;
                pSingleHatchPattern.OutsideOffsetGap = System.Math.Abs(fDelta);
            }
            List<PointF> hatchPointList = pSingleHatchPattern.GenerateHatchData(shapePoints);
            return connectLines(hatchPointList);
        }
        /// <summary>
        /// Turns a flat list of segment endpoints, taken in pairs (0,1), (2,3) and so on, into
        /// polylines. When a segment's end lies within 0.001 of the next segment's start, the two
        /// are chained; otherwise the current polyline is closed and a new one begins. Null or
        /// empty input gives an empty result.
        /// </summary>
        public List<List<LorderiaPoint>> connectLines(List<LorderiaPoint> pointList)
        {
            List<List<LorderiaPoint>> result = new List<List<LorderiaPoint>>();
            if (pointList == null || pointList.Count == 0)
            {
                return result;
            }
            float offset = 0.001f;
            List<LorderiaPoint> line = new List<LorderiaPoint>();
            line.Add(pointList[0]);
            // i visits each pair's end (1, 3, 5, …) and compares it with the next pair's start at
            // i + 1; when chaining, that duplicate start is not added. Example:
            // [(0,0),(1,0),(1,0),(1,1),(5,5),(6,6)] gives [(0,0),(1,0),(1,1)] and [(5,5),(6,6)].
            for (int i = 1; i < pointList.Count - 1; i = i + 2)
            {
                float dx = pointList[i].X - pointList[i + 1].X;
                float dy = pointList[i].Y - pointList[i + 1].Y;
                if (System.Math.Sqrt(dx * dx + dy * dy) < offset)
                {
                    line.Add(pointList[i]);
                }
                else
                {
                    line.Add(pointList[i]);
                    // Capacity is trimmed to Count on each finished list to release the unused
                    // slots.
                    line.Capacity = line.Count;
                    result.Add(line);
                    line = new List<LorderiaPoint>();
                    line.Add(pointList[i + 1]);
                }
            }
            // The final point is always appended, so a single-point input gives one polyline
            // holding that point twice.
            line.Add(pointList[pointList.Count - 1]);
            line.Capacity = line.Count;
            result.Add(line);
            result.Capacity = result.Count;
            return result;
        }
        /// <summary>
        /// Same pairing as the LorderiaPoint version, turning each PointF into a new LorderiaPoint.
        /// </summary>
        public List<List<LorderiaPoint>> connectLines(List<PointF> pointList)
        {
            List<List<LorderiaPoint>> result = new List<List<LorderiaPoint>>();
            if (pointList == null || pointList.Count == 0)
            {
                return result;
            }
            float offset = 0.001f;
            List<LorderiaPoint> line = new List<LorderiaPoint>();
            line.Add(new LorderiaPoint(pointList[0]));
            for (int i = 1; i < pointList.Count - 1; i = i + 2)
            {
                float dx = pointList[i].X - pointList[i + 1].X;
                float dy = pointList[i].Y - pointList[i + 1].Y;
                if (System.Math.Sqrt(dx * dx + dy * dy) < offset)
                {
                    line.Add(new LorderiaPoint(pointList[i]));
                }
                else
                {
                    line.Add(new LorderiaPoint(pointList[i]));
                    line.Capacity = line.Count;
                    result.Add(line);
                    line = new List<LorderiaPoint>();
                    line.Add(new LorderiaPoint(pointList[i + 1]));
                }
            }
            line.Add(new LorderiaPoint(pointList[pointList.Count - 1]));
            line.Capacity = line.Count;
            result.Add(line);
            result.Capacity = result.Count;
            return result;
        }
        /// <summary>
        /// PointF-to-PointF variant of connectLines with the same pairing; it does not trim
        /// capacities.
        /// </summary>
        public List<List<PointF>> connectLinesF(List<PointF> pointList)
        {
            List<List<PointF>> result = new List<List<PointF>>();
            if (pointList == null || pointList.Count == 0)
            {
                return result;
            }
            float offset = 0.001f;
            List<PointF> line = new List<PointF>();
            line.Add(pointList[0]);
            for (int i = 1; i < pointList.Count - 1; i = i + 2)
            {
                float dx = pointList[i].X - pointList[i + 1].X;
                float dy = pointList[i].Y - pointList[i + 1].Y;
                if (System.Math.Sqrt(dx * dx + dy * dy) < offset)
                {
                    line.Add(pointList[i]);
                }
                else
                {
                    line.Add(pointList[i]);
                    result.Add(line);
                    line = new List<PointF>();
                    line.Add(pointList[i + 1]);
                }
            }
            line.Add(pointList[pointList.Count - 1]);
            result.Add(line);
            return result;
        }

        public virtual int Edit_Horizontal_Turn(PointVal_t point)
        {
            return 0;
        }
        public virtual int Edit_Vertical_Turn(PointVal_t point)
        {
            return 0;
        }

        public virtual void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {

        }
        /// <summary>
        /// Places a point on the line through start and end. For a nearly vertical line (X
        /// difference under 0.0001), only X is snapped to start.X; for a nearly horizontal one,
        /// only Y is snapped to start.Y. Otherwise the result lies on the ray from start toward
        /// end, at the same distance from start as curPoint, which is not the perpendicular foot.
        /// </summary>
        protected LorderiaPoint GetPointOnLine(LorderiaPoint start, LorderiaPoint end, PointF curPoint)
        {
            float divPrecision = 0.0001f;
            LorderiaPoint result = new LorderiaPoint(curPoint.X, curPoint.Y);
            // 处理水平和垂直线的情况
            if (System.Math.Abs(start.X - end.X) < divPrecision)
            {
                result.X = start.X;
            }
            else if (System.Math.Abs(start.Y - end.Y) < divPrecision)
            {
                result.Y = start.Y;
            }
            else
            {
                float lenx = curPoint.X - start.X;
                float leny = curPoint.Y - start.Y;
                float tatlenx = end.X - start.X;
                float tatleny = end.Y - start.Y;
                double mul = System.Math.Sqrt((double)(lenx * lenx + leny * leny));
                double tatmul = System.Math.Sqrt((double)(tatlenx * tatlenx + tatleny * tatleny));
                // Example: start (0,0), end (4,3) and curPoint (3,4) give both lengths 5, rate 1
                // and result (4,3). A curPoint farther away than end gives rate > 1 and a point
                // beyond end.
                double rate = mul / tatmul;
                float x = (float)(start.X + (end.X - start.X) * rate);
                float y = (float)(start.Y + (end.Y - start.Y) * rate);
                result.X = x;
                result.Y = y;
            }
            return result;
        }

        #region MyPlatForm
        /// <summary>
        ///用视觉工具对目标对象进行视觉定位初始
        /// </summary>
        public virtual int Edit_Start_Vision()
        {
            // Vision edits mirror the normal edit pair: the temporary graphic and the hatch
            // recalculation flag are set here, and bDrawTempGraph is cleared in Edit_End_vision.
            // Unlike Edit_Start, this leaves the vision template selection alone.
            bDrawTempGraph = true;
            IsCalHatchDate = true;
            return 0;
        }
        /// <summary>
        /// Add 103 to file EntityEdit.cs , by 20101022
        /// </summary>
        /// <param name="fDeltaX"></param>
        /// <param name="fDeltaY"></param>
        /// <returns></returns>
        public virtual int Edit_DoPan_Vision(double fDeltaX, double fDeltaY)
        {

            bDrawTempGraph = true;
            return 0;
        }
        /// <summary>
        ///根据视觉对象图像的位置对目标对象进行变换
        /// </summary>
        /// <param name="ptReference"></param>
        /// <param name="fAngle"></param>
        /// <returns></returns>
        public virtual int Edit_DoRotate_Vision(PointVal_t ptReference, double fAngle)
        {
            bDrawTempGraph = true;
            return 0;
        }

        ///<summary>
        ///根据视觉图形修改对目标对象的修改
        ///</summary>
        public virtual int Edit_End_vision()
        {
            bDrawTempGraph = false;
            return 0;
        }
        ///<summary>
        ///生成国家激光焊接所需的二进制数据文件功能
        ///</summary>
        ///<param name="strScript"></param>
        public virtual void GenScript(ref StringBuilder strScript)
        {

        }
        public virtual void Interpolation(Graphics g, double fFeedSpeed, double bSimSleep)
        {

        }
        #endregion

        #region 新的激光加工UDM数据
        /// <summary>
        /// The base UDM generation methods emit nothing and return 0; derived shapes override them
        /// and can call the hatch helpers below.
        /// </summary>
        public virtual int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            return 0;
        }
        public virtual int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            return 0;
        }
        public virtual int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            return 0;
        }
        public virtual int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            return 0;
        }
        public virtual int AlterFlyMarkAngle(double dAngle)
        {
            return 0;
        }
        public virtual int RebackFlyMarkAngle()
        {
            return 0;
        }
        /// <summary>
        /// 飞行刻印时按填充方向逐段输出填充线
        /// </summary>
        public int GetHatchDataUDMGenBinFly(ref HM_DAL_UdmGenerator theUDM)
        {
            // Fly-mode hatch output: each start/end pair in HatchPointData becomes one Gen_Line2D
            // call, with no merging and no global buffer counting. An empty list returns 1 at
            // once, and any exception returns -1.
            try
            {
                PointVal_t startPoint = new PointVal_t();
                PointVal_t endPoint = new PointVal_t();
                if (HatchPointData.Count <= 0)
                {
                    return 1;
                }
                // LeftToRight walks from the last pair back and draws each pair end to start, so
                // for p0…p5 the lines are p5→p4, p3→p2, p1→p0. Any other direction draws p0→p1,
                // p2→p3, p4→p5. With an odd count the two branches each leave out a different
                // point: index 0 here and the last index below.
                if (bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
                {
                    for (int i = HatchPointData.Count - 1; i >= 1; i -= 2)
                    {
                        startPoint.x = HatchPointData[i].X;
                        startPoint.y = HatchPointData[i].Y;
                        endPoint.x = HatchPointData[i - 1].X;
                        endPoint.y = HatchPointData[i - 1].Y;
                        theUDM.Gen_Line2D(startPoint, endPoint);
                    }
                }
                else
                {
                    for (int i = 0; i < HatchPointData.Count - 1; i += 2)
                    {
                        startPoint.x = HatchPointData[i].X;
                        startPoint.y = HatchPointData[i].Y;
                        endPoint.x = HatchPointData[i + 1].X;
                        endPoint.y = HatchPointData[i + 1].Y;
                        theUDM.Gen_Line2D(startPoint, endPoint);
                    }
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// 输出填充线，相连的线段合并为多段线；UDM缓存满时记录当前位置并返回-1
        /// </summary>
        public int GetHatchDataUDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // Emits HatchPointData as chained polylines through theUDM, counting each emitted
            // polyline in the shared GlobalManager.UDM_BinSet counter. When that count reaches
            // UDM_Length, the index of the last emitted end point is stored in nUDMIndexHatch and
            // -1 is returned so GetHatchDataUDMGenBin2 can carry on. Otherwise the whole list is
            // written and 1 returned. Null or empty data returns 1.
            try
            {
                if (HatchPointData == null || HatchPointData.Count <= 0)
                {
                    return 1;
                }
                List<PointF> linePoints = new List<PointF>();
                double offset = 0.001f;
                // RightToLeft reverses the list in place for the duration of the call. This
                // reverses both the order of the pairs and the direction of each segment. The list
                // is reversed back before returning, both when the buffer fills and at the end.
                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    HatchPointData.Reverse();
                }
                linePoints.Add(new PointF(HatchPointData[0].X, HatchPointData[0].Y));
                for (int i = 1; i < HatchPointData.Count - 1; i += 2)
                {
                    // Provisional resume index; it is overwritten with i when the buffer fills and
                    // with -1 when the list is finished.
                    nUDMIndexHatch = i + 2;
                    // The chaining test uses a 0.001 box on each axis, not the Euclidean distance
                    // used by connectLines. Example: [a,b,b',c,d,e] with b' inside b's box gives
                    // the polyline a,b,c and then the line d,e.
                    if (System.Math.Abs(HatchPointData[i].X - HatchPointData[i + 1].X) < offset && System.Math.Abs(HatchPointData[i].Y - HatchPointData[i + 1].Y) < offset)
                    {
                        linePoints.Add(new PointF(HatchPointData[i].X, HatchPointData[i].Y));
                    }
                    else
                    {
                        linePoints.Add(new PointF(HatchPointData[i].X, HatchPointData[i].Y));
                        // A two-point run is sent as a single line, and a longer run as one
                        // polyline.
                        if (linePoints.Count == 2)
                        {
                            PointVal_t startPoint = new PointVal_t(linePoints[0].X, linePoints[0].Y);
                            PointVal_t endPoint = new PointVal_t(linePoints[1].X, linePoints[1].Y);
                            theUDM.Gen_Line2D(startPoint, endPoint);
                        }
                        else
                        {
                            theUDM.Gen_Polyline2D(linePoints);
                        }
                        // Only runs closed inside the loop are counted; the final run written
                        // after the loop does not add to UDM_Count.
                        GlobalManager.UDM_BinSet.UDM_Count++;
                        if (GlobalManager.UDM_BinSet.UDM_Count == GlobalManager.UDM_BinSet.UDM_Length)
                        {
                            // i is the end just emitted, so the next run starts at i + 1. The list
                            // is restored before returning, and GetHatchDataUDMGenBin2 reverses it
                            // again the same way, so the stored index refers to the same
                            // orientation.
                            nUDMIndexHatch = i;
                            if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                            {
                                HatchPointData.Reverse();
                            }
                            return -1;
                        }
                        linePoints = new List<PointF>();
                        linePoints.Add(new PointF(HatchPointData[i + 1].X, HatchPointData[i + 1].Y));
                    }
                }
                // The last point always closes the final run, which is emitted without a buffer
                // check.
                linePoints.Add(new PointF(HatchPointData[HatchPointData.Count - 1].X, HatchPointData[HatchPointData.Count - 1].Y));
                if (linePoints.Count == 2)
                {
                    PointVal_t startPoint = new PointVal_t(linePoints[0].X, linePoints[0].Y);
                    PointVal_t endPoint = new PointVal_t(linePoints[1].X, linePoints[1].Y);
                    theUDM.Gen_Line2D(startPoint, endPoint);
                }
                else
                {
                    theUDM.Gen_Polyline2D(linePoints);
                }
                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    HatchPointData.Reverse();
                }
                // -1 marks the hatch as fully written.
                nUDMIndexHatch = -1;
            }
            catch (Exception)
            {
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// 从上次记录的位置继续输出填充线
        /// </summary>
        public int GetHatchDataUDMGenBin2(ref HM_DAL_UdmGenerator theUDM)
        {
            // Continues GetHatchDataUDMGenBin from nUDMIndexHatch + 1 to the end, with the same
            // direction handling and chaining but without counting against the UDM buffer. Unlike
            // the first call, an empty list returns -1. With nUDMIndexHatch at -1, it starts at
            // index 0 and writes the whole list.
            try
            {
                if (HatchPointData == null || HatchPointData.Count <= 0)
                {
                    return -1;
                }
                List<PointF> linePoints = new List<PointF>();
                double offset = 0.001f;
                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    HatchPointData.Reverse();
                }
                // Seeds the run with the first unwritten point, which is the start of the pair
                // after the last emitted end.
                linePoints.Add(new PointF(HatchPointData[nUDMIndexHatch + 1].X, HatchPointData[nUDMIndexHatch + 1].Y));
                for (int i = nUDMIndexHatch + 2; i < HatchPointData.Count - 1; i += 2)
                {
                    if (System.Math.Abs(HatchPointData[i].X - HatchPointData[i + 1].X) < offset && System.Math.Abs(HatchPointData[i].Y - HatchPointData[i + 1].Y) < offset)
                    {
                        linePoints.Add(new PointF(HatchPointData[i].X, HatchPointData[i].Y));
                    }
                    else
                    {
                        linePoints.Add(new PointF(HatchPointData[i].X, HatchPointData[i].Y));
                        if (linePoints.Count == 2)
                        {
                            PointVal_t startPoint = new PointVal_t(linePoints[0].X, linePoints[0].Y);
                            PointVal_t endPoint = new PointVal_t(linePoints[1].X, linePoints[1].Y);
                            theUDM.Gen_Line2D(startPoint, endPoint);
                        }
                        else
                        {
                            theUDM.Gen_Polyline2D(linePoints);
                        }
                        linePoints = new List<PointF>();
                        linePoints.Add(new PointF(HatchPointData[i + 1].X, HatchPointData[i + 1].Y));
                    }
                }
                linePoints.Add(new PointF(HatchPointData[HatchPointData.Count - 1].X, HatchPointData[HatchPointData.Count - 1].Y));
                if (linePoints.Count == 2)
                {
                    PointVal_t startPoint = new PointVal_t(linePoints[0].X, linePoints[0].Y);
                    PointVal_t endPoint = new PointVal_t(linePoints[1].X, linePoints[1].Y);
                    theUDM.Gen_Line2D(startPoint, endPoint);
                }
                else
                {
                    theUDM.Gen_Polyline2D(linePoints);
                }
                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    HatchPointData.Reverse();
                }
                nUDMIndexHatch = -1;
            }
            catch (Exception)
            {
                return -1;
            }
            return 1;
        }
        #endregion
        #endregion
        #region 手机盖板参数
        //得到激光参数的复制
        [Browsable(false)]
        [DefaultValue(false)]
        public GlobalManager.DefaultMarkParemeterStruct MarkParameters
        {
            // Returns the stored parameter object itself, so changes made through it alter this
            // shape's parameters. The setter also stores the given instance, whereas setParameters
            // stores a DeepCopy.
            get
            {
                return m_markParameters;
            }
            set
            {
                m_markParameters = value;
            }
        }
        //设置激光参数
        public void setParameters(GlobalManager.DefaultMarkParemeterStruct astruct)
        {
            // Stores astruct.DeepCopy() rather than astruct, so the caller's later changes to
            // astruct do not reach this shape.
            m_markParameters = astruct.DeepCopy();
        }
        [Browsable(false)]
        public GlobalManager.DefaultMarkParemeterStruct MarkParameter
        {
            get { return m_markParameters; }
        }
        #endregion
        #region 接近点开关
        [Browsable(false)]
        public bool bProximityPoints
        {
            get { return m_bProximityPoints; }
            set { m_bProximityPoints = value; }
        }
        #endregion
        #region add by 20101022 for supporting vision value for shape
        [Browsable(false)]
        public List<strVisionTemplateData> VisionTemplateDataList
        {
            get { return m_strVisionTemplateDataList; }
            set { m_strVisionTemplateDataList = value; }
        }
        /// <summary>
        /// List element for vision templates. Because it is a struct, entries in
        /// VisionTemplateDataList are replaced whole, as Edit_Start and Edit_End do.
        /// </summary>
        public struct strVisionTemplateData
        {
            public int nTemplateIndex;
            public bool bSelected;
            public string strTemplateName;
        }
        #endregion
        #region 视觉定位
        [Browsable(false)]
        public strVisionShapeModelData VisionShapeModelData
        {
            get { return m_visionShapeModelData; }
            set { m_visionShapeModelData = value; }
        }
        public strVisionShapeModelData m_visionShapeModelData = new strVisionShapeModelData();
        /// <summary>
        /// Model handle, check contour, and the initial column, row and angle, all held as HALCON
        /// types.
        /// </summary>
        public struct strVisionShapeModelData
        {
            public HTuple hv_modelID;//temp1
            public HObject ho_Contours;//temp2 store the contort for check 
            public HTuple hv_Column;//initial col
            public HTuple hv_Row;//initial row
            public HTuple hv_Angle;//initialangle
        }

        /// <summary>
        /// 提供视觉定位属性
        /// </summary>
        [Browsable(false)]
        public strEtyVisionOriginData EtyVisionOriginData
        {
            get { return m_EtyVisionOriginData; }
            set { m_EtyVisionOriginData = value; }
        }
        public strEtyVisionOriginData m_EtyVisionOriginData = new strEtyVisionOriginData();
        public struct strEtyVisionOriginData
        {
            public HTuple hv_OrigionColum;
            public HTuple hv_OriginRow;
            public HTuple hv_OriginAngle;
        }
        /// <summary>
        /// 记录图形要进行的视觉定位信息
        /// </summary>
        public System.Collections.Generic.List<strVisionTemplateData> m_strVisionTemplateDataList = new System.Collections.Generic.List<strVisionTemplateData>();

        #endregion

        /// <summary>
        /// Serialized under "ZValue" (0 when the key is missing) and copied by CopyEntityFields.
        /// </summary>
        public float ZValue = 0;
        /// <summary>
        /// Centre of the box from the last successful FindBounds; in this class, only FindBounds
        /// writes it.
        /// </summary>
        public PointF EtyCenterPoint = new PointF();
        /// <summary>
        /// Index of the vision template that Edit_Start deselected, or -1 when no edit is pending.
        /// </summary>
        int nSelectVisionTemplateIndex = -1;
        strVisionTemplateData temp_strVisionTemplateData = new strVisionTemplateData();
        /// <summary>
        /// Backing list for PatternDataList, serialized under "hatchPatternList".
        /// </summary>
        public List<HatchPattern> hatchPatternList = new List<HatchPattern>();
        /// <summary>
        /// 用来过滤material、substrate、polygon图形选择， 
        /// 只有被选择到的图形才能设置参数，没被选到的则不能,
        /// 刻印参数快捷键功能时用到
        /// </summary>
        public bool bSelect = false;
        public LorderiaPoint bTempEditPoint = null;

        public bool m_bDrawControlPoint = false;
        [Browsable(false)]
        protected bool bDrawFinalGraph
        {
            get { return m_bDrawFinalGraph; }
            set { m_bDrawFinalGraph = value; }
        }
        private Pen drawPenColor = new Pen(System.Drawing.Color.Blue, 1);
        [Browsable(false)]
        public bool Enable
        {
            get { return enableFlag; }
            set { enableFlag = value; }
        }
        [Browsable(false)]
        public string LayerName
        {
            get { return lyrName; }
            set { lyrName = value; }
        }
        [Browsable(false)]
        public uint LayerID
        {
            get { return lyrID; }
            set { lyrID = value; }
        }
        [Browsable(false)]
        public bool bDrawTempGraph
        {
            get { return m_bDrawTempGraph; }
            set { m_bDrawTempGraph = value; }
        }
        [Browsable(false)]
        public int Id
        {
            // Returns shapeID, not m_uID.
            get { return shapeID; }
        }
        #region shape regular elements
        /// <summary>
        /// shape regular parameter elements
        /// </summary>
        [Browsable(false)]
        public bool EnableMarking
        {
            get { return m_bEnableMarking; }
            set { m_bEnableMarking = value; }
        }
        [Browsable(false)]
        public IShapeManipulator Manipulator
        {
            get { return shapeManipulator; }
            set { shapeManipulator = value; }
        }
        [Browsable(false)]
        public double ShapeAngle
        {
            get { return shapeAngle; }
            set { shapeAngle = value; }
        }
        [Browsable(false)]
        public virtual bool PlotFinished
        {
            get { return m_bPlotFinished; }
            set { m_bPlotFinished = value; }
        }
        /// <summary>
        /// Not set by the parameterless constructor; Copy, Deserialize, the Manipulator setter or
        /// the serialization constructor supply it.
        /// </summary>
        private IShapeManipulator shapeManipulator = null;
        public List<HatchPattern> PatternDataList
        {
            get
            {
                return hatchPatternList;
            }
            set
            {
                hatchPatternList = value;
            }
        }
        /// <summary>
        /// Starts true and is raised again by Edit_Start and Edit_Start_Vision.
        /// </summary>
        public bool IsCalHatchDate
        {
            get
            {
                return isCalHatchDate;
            }
            set
            {
                isCalHatchDate = value;
            }
        }
        private bool isCalHatchDate = true;
        public GraphicsPath GraphicsHatchPath
        {
            get
            {
                return graphicsHatchPath;
            }
            set
            {
                graphicsHatchPath = value;
            }
        }
        private GraphicsPath graphicsHatchPath = new GraphicsPath();
        /// <summary>
        /// Flat list of hatch segment endpoints, read as start/end pairs by the UDM output,
        /// ConventToPlt and GetHatchPoints.
        /// </summary>
        public List<PointF> HatchPointData
        {
            get
            {
                return hatchPointData;
            }
            set
            {
                hatchPointData = value;
            }
        }
        public List<LorderiaPoint> HatchPointData3D = new List<LorderiaPoint>();
        private List<PointF> hatchPointData = new List<PointF>();
        public Pen DrawPenColor
        {
            get
            {
                // A new 1-width pen in ColorRGB is created on every read, so the caller owns it
                // and should dispose it.
                return new Pen(ColorRGB, 1);
            }
            set
            {
                drawPenColor = value;
            }
        }
        public bool OutLine
        {
            get
            {
                return outLine;
            }
            set
            {
                outLine = value;
            }
        }
        [Browsable(false)]
        private bool outLine = true;
        public bool HatchLine
        {
            get
            {
                return hatchLine;
            }
            set
            {
                hatchLine = value;
            }
        }
        [Browsable(false)]
        private bool hatchLine = true;

        #endregion

        #region 获取boundbox信息
        public virtual double GetLeft()
        {
            return 0;
        }
        public virtual double GetRight()
        {
            return 0;
        }
        public virtual double GetHCenter()
        {
            // Midpoint of left and right; with the base GetLeft and GetRight both returning 0,
            // this is 0.
            return GetLeft() + ((GetRight() - GetLeft()) / 2);
        }
        public virtual double GetTop()
        {
            return 0;
        }
        public virtual double GetBottom()
        {
            return 0;
        }
        public virtual double GetVMiddle()
        {
            // Midpoint of bottom and top, in the Y-up convention where top ≥ bottom.
            return GetBottom() + ((GetTop() - GetBottom()) / 2);
        }
        public virtual RectangleF BoundingRectangle()
        {
            // The rectangle's origin is (left, bottom), and its height top − bottom is measured
            // upward. For left 1, right 5, bottom 2 and top 6 this gives (1,2,4,4).
            return new RectangleF((float)(GetLeft()), (float)(GetBottom()), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }

        #endregion


        // layer
        private string lyrName;
        private uint lyrID;
        /// <summary>
        /// Serialized under "etlentityAngle"; GetShapeAngle and SetShapeAngle both just return it.
        /// </summary>
        protected double shapeAngle;
        // Unique ID
        private int shapeID;
        private System.Drawing.Color crColor;
        // Entity Flags
        private bool enableFlag;
        public LorderiaShapeType entityType;
        /// <summary>
        /// To mark complete
        /// </summary>
        private bool m_bDrawTempGraph;
        private bool m_bDrawFinalGraph;
        public int m_shapeIndexWithinLayer;
        protected List<int> selectPointList;
        /// <summary>
        /// Fixed-point factor for Clipper: coordinates are multiplied by 10000 on the way to
        /// IntPoint and divided on the way back, so detail below 0.0001 units is lost.
        /// </summary>
        private double scale = 10000d;
        /// <summary>
        /// The graphic shape color attribute
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Color ColorRGB
        {
            get
            {
                return crColor;
            }
            set
            {
                crColor = value;
            }
        }
        #region 点坐标生成脚本
        public virtual void ConventToPlt(StreamWriter sw)
        {
            //PU [group]x,y;
            //[LASER ON]
            //PD [group]x,y;
            //LT;
            string str = "";
            // Writes each hatch pair as one HP-GL line: pen up to the start, then pen down to the
            // end, followed by "LT;". Both points are multiplied by 40 and formatted with the
            // invariant culture, so the decimal separator is always a dot. Example: pair
            // (1.5,2)-(3,2) yields "PU60,80;PD120,80;". An odd trailing point is skipped.
            for (int i = 0; i < HatchPointData.Count - 1; i += 2)
            {
                str = "PU" + (HatchPointData[i].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (HatchPointData[i].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
                str = str + "PD" + (HatchPointData[i + 1].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (HatchPointData[i + 1].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
                sw.WriteLine(str);
                sw.WriteLine("LT;");
            }
        }
        #endregion

        #region 提供二维数据三维的数据Module参数
        public virtual LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            return new LorderiaPoint(0, 0, 0);
        }
        /// <summary>
        /// And the function of the 2D data three-dimensional
        /// </summary>
        /// <returns></returns>
        public virtual List<PointF> Get2DdataTo3DModel()
        {
            // Returns the live hatch list, not a copy.
            return hatchPointData;
        }
        /// <summary>
        /// Refresh the 3D data overall line to ensure that the correct load
        /// </summary>
        public virtual void RefreshDataFor3D()
        {

        }
        /// <summary>
        /// GetShapePoints
        /// </summary>
        /// <returns></returns>
        public virtual List<List<LorderiaPoint>> GetShapePoints()
        {
            return new List<List<LorderiaPoint>>();
        }
        /// <summary>
        /// GetBoundaryPoints
        /// </summary>
        /// <returns></returns>
        public virtual List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            return new List<List<LorderiaPoint>>();
        }

        /// <summary>
        /// GetHatchPoints
        /// </summary>
        /// <returns></returns>
        public virtual List<List<LorderiaPoint>> GetHatchPoints()
        {

            // Hatch pairs become polylines through connectLines, which chains segments whose ends
            // meet within 0.001.
            return connectLines(this.hatchPointData);
        }


        public virtual bool CompareShapeEquals(object ety)
        {
            return false;
        }

        public virtual void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {

        }
        public virtual void RefreshBound()
        {

        }
        #endregion
        #region 线段增加节点；组合线段
        #region 在线上增加节点

        /// <summary>
        /// 增加线段节点 
        /// </summary>
        /// <param name="LineNodes"></param>
        /// <param name="p"></param>
        protected void AddPointToLineNode(List<LorderiaLineNode> LineNodes, LorderiaPoint p)
        {
            // Splits every node flagged bCheckLine into start→p and p→end in place. Example: a
            // flagged node A→B becomes A→p, p→B at the same position.
            for (int i = 0; i < LineNodes.Count; i++)
            {
                if (LineNodes[i].bCheckLine == true)
                {
                    // start -> p1 ,  p1->end
                    LorderiaLineNode start = new LorderiaLineNode(LineNodes[i].bStart, p);
                    LorderiaLineNode end = new LorderiaLineNode(p, LineNodes[i].bEnd);
                    // 将LineNodes分成两段
                    LineNodes.RemoveAt(i);
                    LineNodes.Insert(i, start);
                    LineNodes.Insert(i + 1, end);
                }
            }
        }
        #endregion
        #region 删除线段属性，LineNodes.RemoveAt();
        protected void DeletePointToLineNode(List<LorderiaLineNode> LineNodes, LorderiaPoint point)
        {
            // Removes the vertex at point by merging the two nodes that share it; a list with
            // fewer than two nodes is left alone. count is how many nodes have point as their
            // start or end, and counts other than 1 and 2 change nothing.
            if (LineNodes.Count <= 1)
                return;
            #region variable
            int nodeStartIndex = -1; //保存起始node在数组中的索引
            int nodeEndIndex = -1; // 保存节点在数组中的索引
            int count = 0; //保存Node的连接节点个数
            List<int> connectNodes = new List<int>(); //保存相连接节点的下标
            #endregion
            int i = 0;
            for (; i < LineNodes.Count; i++) //判断选中的节点关系类型
            {
                if (LineNodes[i].bStart.EqualXY(point) == true || LineNodes[i].bEnd.EqualXY(point))
                {
                    count++;
                    connectNodes.Add(i);
                }
            }
            // A point touching only one node removes the first node flagged bCheckNode, which need
            // not be the node that touches point.
            if (count == 1) //该节点只连接着一条线段，情况1：只有一条线段没连接好；情况2：原本两条线段就没有连接
            {
                i = 0;
                for (; i < LineNodes.Count; i++)
                {
                    if (LineNodes[i].bCheckNode == true)
                    {
                        LineNodes.Remove(LineNodes[i]);
                        return;
                    }
                }
            }
            else if (count == 2)
            {
                //保存节点对应的上一个节点index和下一个节点index
                nodeStartIndex = connectNodes[0];
                nodeEndIndex = connectNodes[1];
                LorderiaLineNode tempNode = null;
                LorderiaLineNode tempNode2 = null;
                //合并节点
                if (LineNodes[nodeStartIndex].bEnd.EqualXY(point) == true) //选中节点在第一条线段的结尾status
                {
                    // point is the end of the first touching node, so that node and the next
                    // touching one are merged into one node spanning both.
                    if (LineNodes.Count >= 3)
                    {
                        if (nodeStartIndex >= 1) //检查线段头是否越界
                        {
                            // If the two touching nodes and the node before them form a closed
                            // three-node loop, merging would create a node that retraces the
                            // previous one, so both touching nodes are removed instead.
                            if (LineNodes[nodeStartIndex].bStart.EqualXY(LineNodes[nodeStartIndex - 1].bEnd) == true && LineNodes[nodeEndIndex].bEnd.EqualXY(LineNodes[nodeStartIndex - 1].bStart) == true)
                            {
                                tempNode = LineNodes[nodeStartIndex];
                                tempNode2 = LineNodes[nodeEndIndex];
                                LineNodes.Remove(tempNode);
                                LineNodes.Remove(tempNode2);
                            }
                            else
                            {
                                // Normal merge: the first node now ends where the second ended,
                                // and the second is removed. Example: A→P and P→C become A→C.
                                LineNodes[nodeStartIndex].bEnd = LineNodes[nodeEndIndex].bEnd;
                                LineNodes.RemoveAt(nodeEndIndex);
                            }
                        }
                        else  //检查线段尾是否越界
                        {
                            // When the first touching node is at index 0, the node after the
                            // second takes the neighbour's role in the loop check. If no such node
                            // exists, nothing is merged.
                            if (nodeEndIndex + 1 < LineNodes.Count)
                            {
                                if (LineNodes[nodeEndIndex].bEnd.Equals(LineNodes[nodeEndIndex + 1].bStart) == true && LineNodes[nodeStartIndex].bStart.EqualXY(LineNodes[nodeEndIndex + 1].bEnd) == true)
                                {
                                    tempNode = LineNodes[nodeStartIndex];
                                    tempNode2 = LineNodes[nodeEndIndex];
                                    LineNodes.Remove(tempNode);
                                    LineNodes.Remove(tempNode2);
                                }
                                else
                                {
                                    LineNodes[nodeStartIndex].bEnd = LineNodes[nodeEndIndex].bEnd;
                                    LineNodes.RemoveAt(nodeEndIndex);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With only two nodes there is no third to form a loop, so they are merged
                        // directly.
                        LineNodes[nodeStartIndex].bEnd = LineNodes[nodeEndIndex].bEnd;
                        LineNodes.RemoveAt(nodeEndIndex);
                    }
                }
                else if (LineNodes[nodeStartIndex].bStart.EqualXY(point) == true) //选中节点在第一条线段的起始处
                {
                    // point is the start of the first touching node, as in a closed chain where
                    // the last node ends where index 0 begins. The later node is extended to the
                    // first node's end, and the first node is removed. With fewer than three
                    // nodes, nothing happens in this branch.
                    if (LineNodes.Count >= 3)
                    {
                        // If the first node's end meets the next node's start and that node's end
                        // meets the second touching node's start, the three form a loop, so both
                        // touching nodes are removed.
                        if (LineNodes[nodeStartIndex].bEnd.EqualXY(LineNodes[nodeStartIndex + 1].bStart) == true && LineNodes[nodeStartIndex + 1].bEnd.EqualXY(LineNodes[nodeEndIndex].bStart))
                        {
                            tempNode = LineNodes[nodeStartIndex];
                            tempNode2 = LineNodes[nodeEndIndex];
                            LineNodes.Remove(tempNode);
                            LineNodes.Remove(tempNode2);
                        }
                        else
                        {
                            LineNodes[nodeEndIndex].bEnd = LineNodes[nodeStartIndex].bEnd;
                            LineNodes.RemoveAt(nodeStartIndex);
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 连接两条线
        /// 思路：先连接，再翻转
        /// </summary>
        /// <param name="LineNodes"></param>
        protected void ConnectTwoNodes(List<LorderiaLineNode> LineNodes, LorderiaPoint p1, LorderiaPoint p2)
        {
            // Joins the two nodes flagged bCheckNode at the endpoints p1 and p2. It needs more
            // than one node and exactly two flags. index1 and index2 are the list positions of the
            // flagged nodes, with index1 first.
            if (LineNodes.Count <= 1)
                return;
            int num = 0;
            LorderiaLineNode node;
            foreach (LorderiaLineNode tempNode in LineNodes)
            {
                node = tempNode;
                if (node.bCheckNode == true)
                    num++;
            }
            if (num != 2)
                return;
            int index1 = -1; // 保存节点1在数组中的索引
            int index2 = -1; // 保存节点2在数组中的索引
            int i = 0;
            for (; i < LineNodes.Count; i++)
            {
                if (LineNodes[i].bCheckNode == true)
                {
                    index1 = i;
                    break;
                }
            }
            i = index1 + 1;
            for (; i < LineNodes.Count; i++)
            {
                if (LineNodes[i].bCheckNode == true)
                {
                    index2 = i;
                    break;
                }
            }
            if (index1 == -1 || index2 == -1) return;

            // If the first node's end already meets the second's start, the chain is closed by
            // inserting a node from the second's end back to the first's start, directly after
            // index2.
            if (LineNodes[index1].bEnd.EqualXY(LineNodes[index2].bStart))
            {
                // Refuses when p1–p2 is already one of the two flagged nodes, in either direction,
                // so no duplicate segment is created.
                if (LineNodes[index1].bStart.EqualXY(p1) == true && LineNodes[index1].bEnd.EqualXY(p2) == true || LineNodes[index1].bEnd.EqualXY(p1) && LineNodes[index1].bStart.EqualXY(p2) == true
                    || LineNodes[index2].bStart.EqualXY(p1) && LineNodes[index2].bEnd.EqualXY(p2) == true || LineNodes[index2].bEnd.EqualXY(p1) && LineNodes[index2].bStart.EqualXY(p2) == true)
                    return;
                node = new LorderiaLineNode(LineNodes[index2].bEnd, LineNodes[index1].bStart);
                LineNodes.Insert(index2 + 1, node);
            }
            else //不是顺序连接, 需要翻转
            {
                // Otherwise the chains are reordered so they run end to start, and the new joint
                // is the midpoint of the two joined endpoints; for example, (0,0) and (2,2) meet
                // at (1,1).
                if (LineNodes[index1].bStart.EqualXY(p1) == true)//第一条线段的起点需要被连接
                {
                    if (LineNodes[index2].bStart.EqualXY(p2)) // 在第二条线段起始处连接
                    {
                        //需要反转线段1
                        int count1 = 0; //保存线段1相连线段的个数
                        // Start-to-start case. count1 is how many nodes after index1 continue the
                        // first chain. That run is reversed in list order, and node endpoints are
                        // swapped where needed so the chain runs backward and ends at p1.
                        i = index1;
                        for (; i < LineNodes.Count - 1; i++)
                        {
                            if (LineNodes[i].bEnd.EqualXY(LineNodes[i + 1].bStart) == false)
                            {
                                break;
                            }
                            count1 += 1;
                        }
                        LineNodes.Reverse(index1, count1 + 1);
                        LorderiaPoint reverseTempNode = new LorderiaPoint(LineNodes[index1].bEnd.X, LineNodes[index1].bEnd.Y);
                        LineNodes[index1].bEnd = LineNodes[index1].bStart;
                        LineNodes[index1].bStart = reverseTempNode;
                        i = index1 + 1;
                        for (; i < index1 + count1 + 1; i++)
                        {
                            if (LineNodes[i].bEnd.EqualXY(LineNodes[i - 1].bEnd))
                            {
                                LorderiaPoint tempNode2 = new LorderiaPoint(LineNodes[i].bEnd.X, LineNodes[i].bEnd.Y);
                                LineNodes[i].bEnd = LineNodes[i].bStart;
                                LineNodes[i].bStart = tempNode2;
                            }
                        }
                        // index1 now points at the last node of the reversed first chain, whose
                        // end is the joint.
                        index1 += count1;
                        //需要反转线段2
                        count1 = 0;
                        i = index2;
                        for (; i < LineNodes.Count - 1; i++)
                        {
                            if (LineNodes[i].bEnd.EqualXY(LineNodes[i + 1].bStart) == false)
                            {
                                break;
                            }
                            count1 += 1;
                        }
                        // The second chain, counted forward from index2, is moved to follow
                        // index1, so the list reads first chain then second chain.
                        List<LorderiaLineNode> rangeNode = LineNodes.GetRange(index2, count1 + 1);
                        LineNodes.RemoveRange(index2, count1 + 1);
                        LineNodes.InsertRange(index1 + 1, rangeNode);
                        index2 = index1 + 1;
                        LorderiaPoint jointMidpoint = new LorderiaPoint((LineNodes[index1].bEnd.X + LineNodes[index2].bStart.X) / 2.0f,
                            (LineNodes[index1].bEnd.Y + LineNodes[index2].bStart.Y) / 2.0f);
                        LineNodes[index1].bEnd = jointMidpoint;
                        LineNodes[index2].bStart = jointMidpoint;
                    }
                    else if (LineNodes[index2].bEnd.EqualXY(p2) == true)
                    {
                        //反转线段2
                        int count2 = 0;
                        // Start-to-end case. count2 counts the nodes before index2 that lead into
                        // it. The joint midpoint replaces both endpoints, then the second chain is
                        // moved in front of index1 so it flows into the first chain.
                        i = index2;
                        for (; i > 0; i--)
                        {
                            if (LineNodes[i].bStart.EqualXY(LineNodes[i - 1].bEnd) == false)
                            {
                                break;
                            }
                            count2 += 1;
                        }
                        LorderiaPoint rstempNode = new LorderiaPoint((LineNodes[index1].bStart.X + LineNodes[index2].bEnd.X) / 2.0f,
                            (LineNodes[index1].bStart.Y + LineNodes[index2].bEnd.Y) / 2.0f);
                        LineNodes[index1].bStart = rstempNode;
                        LineNodes[index2].bEnd = rstempNode;
                        List<LorderiaLineNode> rangeNode = LineNodes.GetRange(index2 - count2, count2 + 1);
                        LineNodes.RemoveRange(index2 - count2, count2 + 1);
                        LineNodes.InsertRange(index1, rangeNode);
                    }

                }
                else if (LineNodes[index1].bEnd.EqualXY(p1) == true)//第一个节点的末尾被选择
                {
                    // End-to-start case. The second chain, counted forward, is moved directly
                    // after index1 and joined at the midpoint; no reversal is needed.
                    if (LineNodes[index2].bStart.EqualXY(p2))
                    {
                        int count2 = 0;//保存第二个线段是否是否有连接节点个数
                        i = index2 + 1;
                        for (; i < LineNodes.Count; i++)
                        {
                            if (LineNodes[i].bStart.EqualXY(LineNodes[i - 1].bEnd) == false)
                            {
                                break;
                            }
                            count2 += 1;
                        }
                        List<LorderiaLineNode> rangeNode = LineNodes.GetRange(index2, count2 + 1);
                        LineNodes.RemoveRange(index2, count2 + 1);
                        LineNodes.InsertRange(index1 + 1, rangeNode);
                        index2 = index1 + 1;
                        LorderiaPoint jointMidpoint = new LorderiaPoint((LineNodes[index1].bEnd.X + LineNodes[index2].bStart.X) / 2.0f,
                            (LineNodes[index1].bEnd.Y + LineNodes[index2].bStart.Y) / 2.0f);
                        LineNodes[index1].bEnd = jointMidpoint;
                        LineNodes[index2].bStart = jointMidpoint;
                    }
                    else if (LineNodes[index2].bEnd.EqualXY(p2))
                    {
                        // End-to-end case. The chain leading into index2 is reversed and its
                        // endpoints swapped so it runs away from p2, then it is moved after index1
                        // and joined at the midpoint. The swap loop here runs to the end of the
                        // list.
                        int count2 = 0;//保存第二个线段是否是否有连接节点个数
                        i = index2;
                        for (; i > 0; i--)
                        {
                            if (LineNodes[i].bStart.EqualXY(LineNodes[i - 1].bEnd) == false)
                            {
                                break;
                            }
                            count2 += 1;
                        }
                        LineNodes.Reverse(index2 - count2, count2 + 1);
                        index2 -= count2;
                        LorderiaPoint reverseTempNode = new LorderiaPoint(LineNodes[index2].bEnd.X, LineNodes[index2].bEnd.Y);
                        LineNodes[index2].bEnd = LineNodes[index2].bStart;
                        LineNodes[index2].bStart = reverseTempNode;
                        i = index2 + 1;
                        for (; i < LineNodes.Count; i++)
                        {
                            if (LineNodes[i].bEnd.EqualXY(LineNodes[i - 1].bEnd))
                            {
                                LorderiaPoint tempNode2 = new LorderiaPoint(LineNodes[i].bEnd.X, LineNodes[i].bEnd.Y);
                                LineNodes[i].bEnd = LineNodes[i].bStart;
                                LineNodes[i].bStart = tempNode2;
                            }
                        }
                        // insert into first line node in array
                        List<LorderiaLineNode> rangeNode = LineNodes.GetRange(index2, count2 + 1);
                        LineNodes.RemoveRange(index2, count2 + 1);
                        LineNodes.InsertRange(index1 + 1, rangeNode);
                        index2 = index1 + 1;
                        LorderiaPoint jointMidpoint = new LorderiaPoint((LineNodes[index1].bEnd.X + LineNodes[index2].bStart.X) / 2.0f,
                            (LineNodes[index1].bEnd.Y + LineNodes[index2].bStart.Y) / 2.0f);
                        LineNodes[index1].bEnd = jointMidpoint;
                        LineNodes[index2].bStart = jointMidpoint;
                    }
                }
            }
        }



        /// <summary>
        /// lineNodes如果ConNodes有2个，将这两个节点插入到移动到末尾，然后合并
        /// </summary>
        /// <param name="LineNodes"></param>
        protected void SplitLineNode(List<LorderiaLineNode> LineNodes, LorderiaPoint p)
        {
            #region variable
            // Undoes a joint between the two flagged nodes. If p is the start of the first and the
            // end of the second, or the end of the first and the start of the second, both flags
            // are cleared and one node gets a new point object at p, so the two nodes hold
            // separate point objects there. Any other layout changes nothing.
            if (LineNodes.Count <= 1)
                return;
            int index1 = -1; // 保存节点1在数组中的索引
            int index2 = -1; // 保存节点2在数组中的索引
            int i = 0;
            for (; i < LineNodes.Count; i++)
            {
                if (LineNodes[i].bCheckNode == true)
                {
                    index1 = i;
                    break;
                }
            }
            i = index1 + 1;
            for (; i < LineNodes.Count; i++)
            {
                if (LineNodes[i].bCheckNode == true)
                {
                    index2 = i;
                    break;
                }
            }
            if (index1 == -1 || index2 == -1) return;
            #endregion
            if (LineNodes[index1].bStart.EqualXY(p)) // 在第一条线的开头连接
            {
                if (LineNodes[index2].bEnd.EqualXY(p)) //在第二条线段的开头连接
                {
                    LorderiaPoint jointPoint = new LorderiaPoint(p.X, p.Y);
                    LineNodes[index1].bCheckNode = false;
                    LineNodes[index2].bCheckNode = false;
                    LineNodes[index1].bStart = jointPoint;
                }
                else // 在其他位置,不用考虑，暂时
                {
                }
            }
            else if (LineNodes[index1].bEnd.EqualXY(p)) //在第一条线段的尾端需要连接
            {
                if (LineNodes[index2].bStart.EqualXY(p)) //在第二条线段的尾端
                {
                    LorderiaPoint jointPoint = new LorderiaPoint(p.X, p.Y);
                    LineNodes[index1].bCheckNode = false;
                    LineNodes[index2].bCheckNode = false;
                    LineNodes[index2].bStart = jointPoint;
                }
                else // 在其他位置
                {

                }
            }
        }
        /// <summary>
        /// 用于线段的闭合操作
        ///根据lineNodes是否闭合，改变endpointee的操作
        ///如果lineNodes是闭合的，在结尾添加一个node节点，连接首尾
        ///如果是未闭合，将该node节点删除
        /// </summary>
        /// <param name="LineNodes"></param>
        protected void ClosedLineNode(List<LorderiaLineNode> LineNodes)
        {
            // Appends a closing node from the last node's end to the first node's start whenever
            // there are at least two nodes. It does not check whether the chain is already closed,
            // so a second call adds another closing node.
            if (LineNodes.Count >= 2)
            {
                LorderiaLineNode theTempLine = new LorderiaLineNode(LineNodes[LineNodes.Count - 1].bEnd, LineNodes[0].bStart);
                LineNodes.Add(theTempLine);
            }
        }
        /// <summary>
        /// 设置起始标记点：
        /// 线段的起始标记点由选中的节点决定，末尾节点不能选择，如果选中，则将选中节点到末尾线段移动到数组的最前端
        /// bCheckNode =true
        /// </summary>
        /// <param name="LineNodes"></param>
        /// <param name="p"></param>
        protected void SetFirstPoint(List<LorderiaLineNode> LineNodes, LorderiaPoint p)
        {
            // Rotates the node list so the first node starting at p comes first, keeping the
            // cyclic order: [A,B,C,D] with p at B's start becomes [B,C,D,A]. No match, or fewer
            // than two nodes, leaves the list unchanged.
            if (LineNodes.Count <= 1)
                return;
            int index = -1; // 保存节点1在数组中的索引
            int i = 0;
            for (; i < LineNodes.Count; i++)
            {
                if (LineNodes[i].bStart.EqualXY(p) == true)
                {
                    index = i;
                    break;
                }
            }
            if (index == -1) return;
            List<LorderiaLineNode> rangeNodes = LineNodes.GetRange(index, LineNodes.Count - index);
            LineNodes.RemoveRange(index, LineNodes.Count - index);
            LineNodes.InsertRange(0, rangeNodes);
        }
        #endregion
        #region 修正偏移路径方法

        /// <summary>
        /// Clipper用多边形来表示线条，且顶点为EtlPoint对象。
        ///由于Clipper类做布尔运算和路径偏移时使用int类的矩阵来做操作，因此需要将EtlPoint类的点转换为int类点数据。
        ///这一方法来源于
        ///https://sourceforge.net/projects/polyclipping/files/polyclipping/ 里面的另一个项目
        ///ClipperLibX和polyclipping 4.8，，但适用于本项目的是Clipper_2512的算法，基本一样
        /// </summary>
        /// <param name="srcPointList">图形的外边界点</param>
        /// <param name="offset">图形偏移后的边界</param>
        /// <returns></returns>
        public List<List<LorderiaPoint>> ClipperOffSet(List<List<LorderiaPoint>> srcPointList, float offset)
        {
            // Offsets closed outlines by offset units. The points are scaled to integers, and
            // SimplifyPolygons resolves self-intersections with even-odd filling. ClipperOffset
            // then grows each polygon for a positive offset or shrinks it for a negative one, and
            // the result is scaled back to floats.
            List<List<IntPoint>> simpleResults = Clipper.SimplifyPolygons(pointToIntPoint(srcPointList), PolyFillType.pftEvenOdd);

            // Miter limit 2 and arc tolerance 0.25, in scaled units. With jtMiter joins, sharp
            // corners stay sharp until the miter would exceed twice the offset, and are squared
            // off beyond that.
            ClipperOffset offsetClipper = new ClipperOffset(2, 0.25);
            offsetClipper.AddPaths(simpleResults, JoinType.jtMiter, EndType.etClosedPolygon);

            List<List<IntPoint>> solnPath = new List<List<IntPoint>>();
            // The offset must be scaled like the points, so 0.5 becomes 5000.
            offsetClipper.Execute(ref solnPath, offset * scale);

            List<List<LorderiaPoint>> results = solnPath.Select(path => path.Select(p => new LorderiaPoint((float)(p.X / scale), (float)(p.Y / scale))).ToList()).ToList();
            return results;
        }

        /// <summary>
        /// 加载Clipper类开源库之后添加的函数
        /// 作用是将点的数据转换成整型数据
        /// </summary>
        /// <param name="outlineList"></param>
        /// <returns></returns>
        public List<List<IntPoint>> pointToIntPoint(List<List<LorderiaPoint>> outlineList)
        {
            // Multiplies each coordinate by scale (10000) for Clipper, keeping the nesting of
            // paths. Null or empty input gives an empty list.
            List<List<IntPoint>> retList = new List<List<IntPoint>>();
            if (outlineList == null || outlineList.Count == 0)
            {
                return retList;
            }
            foreach (List<LorderiaPoint> points in outlineList)
            {
                List<IntPoint> line = new List<IntPoint>();
                foreach (LorderiaPoint p in points)
                {
                    line.Add(new IntPoint(p.X * scale, p.Y * scale));
                }
                retList.Add(line);
            }
            return retList;
        }
        #endregion
    }
}

/*
 * Holds a serializable set of 2D points as one shape. Left clicks add the points, which are drawn
 * as 4-pixel squares through the zoom view and sent to a UDM generator as point commands with a
 * mark time, plus an optional wait before each point. Editing is a three-step cycle: Edit_Start
 * copies every vertex into tempEditPointList, then pan, rotate and extent compute new positions
 * from that copy rather than from the current positions, and Edit_End drops the copy.
 * Serialization stores the coordinates as two parallel float arrays together with the mark and
 * delay times. UDM output is gated by nUDMIndex: points are emitted only while it is 0, and it is
 * then set to -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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
    public class HM_Point2D : LorderiaShape, I_HM_EntityCommon
    {
        /// <summary>
        /// View used to convert model values to pixels and to measure cursor distance and hit
        /// tolerance. It is set only by the public constructor or SetView and is not serialized, so
        /// a deserialized shape needs SetView before it can be drawn or hit-tested.
        /// </summary>
        UserControl_ZoomView m_view;
        #region Private variables
        /// <summary>
        /// The shape's points. Their list order is the order in which they are emitted to the UDM
        /// generator, and every edit, draw and hit-test loop works on this list.
        /// </summary>
        private List<LorderiaPoint> vertices;
        private bool bEqualFlag;
        /// <summary>
        /// Passed unchanged as the last argument of Gen_Point2D for each point. It defaults to 1.
        /// </summary>
        private float m_markTime = 1;
        /// <summary>
        /// Wait before each point, multiplied by 100 and truncated to uint for Gen_Waitt; for
        /// example, 0.25 gives a wait of 25. The wait is emitted only when the value is greater
        /// than 0.
        /// </summary>
        private float delayTime = 0;
        #endregion

        #region Public Methods
        //初始化
        public HM_Point2D(UserControl_ZoomView _view)
        {
            vertices = new List<LorderiaPoint>();
            m_view = _view;
            entityType = LorderiaShapeType.Dot;
        }
        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }
        /// <summary>
        /// MarkTime is read outside the try block, so a missing key there makes deserialization
        /// throw. Any failure while reading the arrays or delayTime, including a y array shorter
        /// than x, discards any points already read and leaves one default LorderiaPoint with a
        /// delay of 0.
        /// </summary>
        protected HM_Point2D(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            MarkTime = info.GetSingle("MarkTime");
            try
            {
                float[] x = (float[])info.GetValue("xList", typeof(float[]));
                float[] y = (float[])info.GetValue("yList", typeof(float[]));
                vertices = new List<LorderiaPoint>(x.Length);
                for (int i = 0; i < x.Length; i++)
                {
                    vertices.Add(new LorderiaPoint(x[i], y[i]));
                }
                delayTime = info.GetSingle("delayTime");
            }
            catch (Exception)
            {
                vertices = new List<LorderiaPoint>();
                vertices.Add(new LorderiaPoint());
                delayTime = 0;
            }
        }
        /// <summary>
        /// Writes the vertices as parallel arrays, so x[i] and y[i] form one point, in the layout
        /// the deserialization constructor reads back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("MarkTime", MarkTime);
            float[] x = new float[vertices.Count];
            float[] y = new float[vertices.Count];
            for (int i = 0; i < vertices.Count; i++)
            {
                x[i] = vertices[i].X;
                y[i] = vertices[i].Y;
            }
            info.AddValue("xList", x);
            info.AddValue("yList", y);
            info.AddValue("delayTime", delayTime);
            base.GetObjectData(info, context);
        }
        #endregion

        public override void HM_SetObjectParam(object theParam)
        {
            // The cast throws if theParam is not an HM_Property_Point2D, for example one produced
            // by another shape type.
            HM_Property_Point2D _theParam = (HM_Property_Point2D)theParam;
            _theParam.RestoreParam(this);
        }
        public override object HM_GetObjectParam()
        {
            return new HM_Property_Point2D(this);
        }
        #region Public Methods
        /// <summary>
        /// Builds a new shape on the same view and copies the base entity fields. Each vertex is
        /// copied into a new LorderiaPoint, so later edits to the clone do not move the original's
        /// points.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_Point2D returnShape = new HM_Point2D(m_view);
            this.CopyEntityFields(returnShape);
            returnShape.m_markTime = m_markTime;
            returnShape.delayTime = delayTime;
            returnShape.ColorRGB = this.ColorRGB;
            returnShape.EtyVisionOriginData = this.EtyVisionOriginData;
            foreach (LorderiaPoint vertice in vertices)
            {
                returnShape.vertices.Add(new LorderiaPoint(vertice.X, vertice.Y));
            }
            return returnShape;
        }
        /// <summary>
        /// Mirrors the points across the X axis by negating each Y, then lets the base class update
        /// its own state.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            for (int i = 0; i < vertices.Count; i++)
            {
                vertices[i].Y *= -1;
            }
            base.Edit_DoFlip_Y();
            return 0;
        }
        public override int Edit_DoFlip_X()
        {
            for (int i = 0; i < vertices.Count; i++)
            {
                vertices[i].X *= -1;
            }
            base.Edit_DoFlip_X();
            return 0;
        }
        /// <summary>
        /// Reflects the points about the vertical line x = point.x using x' = 2*px - x. For
        /// example, px = 5 and x = 3 give x' = 7.
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            for (int i = 0; i < vertices.Count; i++)
            {
                vertices[i].X = -1 * vertices[i].X + (float)(2 * point.x);
            }
            return 0;
        }
        /// <summary>
        /// Reflects the points about the horizontal line y = point.y. For example, py = 2 and y = 5
        /// give y' = -1.
        /// </summary>
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            for (int i = 0; i < vertices.Count; i++)
            {
                vertices[i].Y = -1 * vertices[i].Y + (float)(2 * point.y);
            }
            return 0;
        }
        /// <summary>
        /// Runs the whole start, rotate, end cycle so that the rotation is taken from a fresh
        /// snapshot of the current positions, not from a stale one.
        /// </summary>
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
            base.Edit_SetRotate(ptReference, fAngle);
        }
        /// <summary>
        /// Vertex positions captured by Edit_Start. The Do methods index this list by vertex
        /// position, so the number of vertices must not change between Edit_Start and Edit_End.
        /// </summary>
        private List<PointF> tempEditPointList = new List<PointF>();
        public override int Edit_Start()
        {

            int count = vertices.Count;
            tempEditPointList = new List<PointF>();
            for (int i = 0; i < count; i++)
            {
                PointF tempPoint = new PointF(vertices[i].X, vertices[i].Y);
                tempEditPointList.Add(tempPoint);
            }
            base.Edit_Start();
            return 0;
        }
        /// <summary>
        /// Each position is set to its snapshot plus the delta, so repeated calls during a drag do
        /// not add up. A snapshot of (1,2) with a delta of (3,-1) always gives (4,1).
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            for (int i = 0; i < vertices.Count; i++)
            {
                vertices[i].X = tempEditPointList[i].X + (float)fDeltaX;
                vertices[i].Y = tempEditPointList[i].Y + (float)fDeltaY;
            }
            return 0;
        }
        /// <summary>
        /// The rotation of each vertex is computed by the base helper from that vertex's snapshot
        /// position.
        /// </summary>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            for (int i = 0; i < vertices.Count; i++)
            {
                base.Edit_DoRotate_LorderiaPoint(vertices[i], tempEditPointList[i], ptReference, fAngle);
            }
            return 0;
        }

        /// <summary>
        /// Clears the snapshot. Any Do method called after this, before the next Edit_Start, finds
        /// a null list.
        /// </summary>
        public override int Edit_End()
        {
            tempEditPointList = null;
            base.Edit_End();
            return 0;
        }
        /// <summary>
        /// Scales each point about the reference using x' = rx + (sx - rx) * scaleX, where sx is
        /// the snapshot value. For example, rx = 10, sx = 14 and a scale of 0.5 give 12.
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {

            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X = (float)ptRefrence.x + (float)((tempEditPointList[i].X - ptRefrence.x) * fScaleX);
                Vertices[i].Y = (float)ptRefrence.y + (float)((tempEditPointList[i].Y - ptRefrence.y) * fScaleY);
            }
            return 0;
        }
        /// <summary>
        /// Only click counter 0 adds a point and returns true. Any other counter adds nothing and
        /// returns false.
        /// </summary>
        public override bool OnLButtonDown(int nMouseClickCounter, LORDERIA.ObjectLibrary.PointVal_t ptVal)
        {
            bool bRetVal = false;
            switch (nMouseClickCounter)
            {
                case 0:
                    {
                        vertices.Add(new LorderiaPoint(ptVal.x, ptVal.y));
                        bRetVal = true;
                        break;
                    }
            }


            return bRetVal;
        }

        /// <summary>
        /// Writes the minimum and maximum X and Y of all points into the two objects passed in.
        /// With no points, both objects are left untouched and the method returns false.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            if (vertices.Count > 0)
            {
                entityLowerLeftPt.X = vertices[0].X;
                entityLowerLeftPt.Y = vertices[0].Y;
                entityUpperRightPt.X = vertices[0].X;
                entityUpperRightPt.Y = vertices[0].Y;
                foreach (LorderiaPoint point in vertices)
                {
                    entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, point.X);
                    entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, point.Y);
                    entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, point.X);
                    entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, point.Y);
                }
            }
            return vertices.Count > 0;
        }
        /// <summary>
        /// Draws every point as a blue 4-pixel square centred on its pixel position, all in one
        /// FillRectangles call.
        /// </summary>
        public override void Draw_Temp(Graphics g)
        {
            SolidBrush pointBrush = new SolidBrush(Color.Blue);
            float size = 4;
            List<RectangleF> allRect = new List<RectangleF>(vertices.Count);
            foreach (var pt in vertices)
            {
                float x = m_view.GetPixelFromValueX(pt.X);
                float y = m_view.GetPixelFromValueY(pt.Y);
                RectangleF tempFillEllipseRect = new RectangleF(x - size / 2, y - size / 2, size, size);
                allRect.Add(tempFillEllipseRect);
            }
            g.FillRectangles(pointBrush, allRect.ToArray());
            allRect = null;
        }
        /// <summary>
        /// Draws with the entity pen's colour instead of blue. A forced garbage collection follows
        /// when there are more than 10000 points.
        /// </summary>
        public override void Draw_Final(Graphics g)
        {
            Pen DrawPen = DrawPenColor;
            SolidBrush pointBrush = new SolidBrush(DrawPen.Color);
            float size = 4;
            List<RectangleF> allRect = new List<RectangleF>(vertices.Count);
            foreach (var pt in vertices)
            {
                float x = m_view.GetPixelFromValueX(pt.X);
                float y = m_view.GetPixelFromValueY(pt.Y);
                RectangleF tempFillEllipseRect = new RectangleF(x - size / 2, y - size / 2, size, size);
                allRect.Add(tempFillEllipseRect);
            }
            g.FillRectangles(pointBrush, allRect.ToArray());
            allRect = null;
            if (vertices.Count > 10000)
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Returns true at the first vertex whose distance from the cursor is strictly below the
        /// view's tolerance.
        /// </summary>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {

            double fErrorBound = m_view.fError;// 设置一个误差范围

            for (int i = 0; i < vertices.Count; i++)
            {
                double result = m_view.Calc_Distance(vertices[i].X, vertices[i].Y, ptCursor);
                if (result < fErrorBound)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Only the first vertex is tested, with the rectangle's edges counted as inside. An empty
        /// vertex list makes the indexer throw.
        /// </summary>
        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            double lpx = Vertices[0].X;
            double lpy = Vertices[0].Y;

            if (lpx >= rect.Left && lpx <= rect.Right && lpy <= rect.Bottom && lpy >= rect.Top)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region HM_ShapeCommon Members

        protected override void CopyShape(LorderiaShape sourceShape)
        {

        }
        #endregion

        #region Properties

        public override bool EqualFlag
        {
            get
            {
                return this.bEqualFlag;
            }
            set
            {
                this.bEqualFlag = value;
            }
        }
        /// <summary>
        /// The getter always reports Dot, whatever the setter last wrote into entityType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.Dot;
            }
            set
            {
                entityType = value;
            }
        }
        /// <summary>
        /// The setter replaces the list reference itself, which is how
        /// HM_Property_Point2D.RestoreParam installs its copied points.
        /// </summary>
        public List<LorderiaPoint> Vertices
        {
            get
            {
                return vertices;
            }
            set
            {
                vertices = value;
            }
        }
        /// <summary>
        /// 位置：第一个点；设定时所有点一起平移
        /// </summary>
        public double LocationX
        {
            get { return vertices.Count > 0 ? vertices[0].X : 0; }
            // Moves all points by the difference from the first point's X. Setting 5 when the
            // first point is at X = 3 shifts every point by +2. With no points the getter gives 0
            // and nothing moves.
            set { MovePoints((float)(value - LocationX), 0); }
        }
        public double LocationY
        {
            get { return vertices.Count > 0 ? vertices[0].Y : 0; }
            set { MovePoints(0, (float)(value - LocationY)); }
        }
        /// <summary>
        /// Changes the existing LorderiaPoint objects in place, so anyone holding the list sees the
        /// move.
        /// </summary>
        private void MovePoints(float dx, float dy)
        {
            foreach (LorderiaPoint point in vertices)
            {
                point.X += dx;
                point.Y += dy;
            }
        }
        public float DelayTime
        {
            get
            {
                return delayTime;
            }
            set
            {
                delayTime = value;
            }
        }
        #endregion


        /// <summary>
        /// When the repeat count is above 1, the points sit between Gen_RecycleHead and
        /// Gen_RecycleTail; the tail receives the offset returned by the head and the packet index
        /// read just after it. Points, and the head, are generated only when nUDMIndex is 0, but
        /// the tail is written in either case. In the single-pass branch no wait is emitted, even
        /// when delayTime is positive. The method always returns 1.
        /// </summary>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {

            uint nOffset;
            byte Addr;
            if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                nOffset = 0;
                Addr = 0;
                if (nUDMIndex == 0)
                {
                    uint m_repeatCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    nOffset = (uint)theUDM.Gen_RecycleHead(m_repeatCount, (byte)ETLUDMDataPacketType.Recycle);
                    Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                    LorderiaPoint point;
                    foreach (var vertice in vertices)
                    {
                        point = vertice;
                        if (delayTime > 0)
                        {
                            theUDM.Gen_Waitt((uint)(delayTime * 100));
                        }
                        theUDM.Gen_Point2D(point.X, point.Y, 0, m_markTime);
                    }
                }
                // Setting the index to -1 makes later calls emit no points until something resets
                // it to 0.
                nUDMIndex = -1;//add  only one 
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, nOffset, Addr);
            }
            else
            {
                if (nUDMIndex == 0)
                {
                    LorderiaPoint point;
                    foreach (var vertice in vertices)
                    {
                        point = vertice;
                        theUDM.Gen_Point2D(point.X, point.Y, 0, m_markTime);
                    }
                }
                nUDMIndex = -1;//add  only one 
            }

            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }
       
        /// <summary>
        /// Group variant: it has no recycle wrapping, and it emits the wait before each point
        /// whenever delayTime is positive.
        /// </summary>
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            if (nUDMIndex == 0)
            {
                foreach (var vertice in vertices)
                {
                    LorderiaPoint point = vertice;
                    if (delayTime > 0)
                    {
                        theUDM.Gen_Waitt((uint)(delayTime * 100));
                    }
                    theUDM.Gen_Point2D(point.X, point.Y, 0, m_markTime);
                }
            }

            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }

        #region IHM_CommonFunction Members

        /// <summary>
        /// Always returns false, so no two point shapes ever compare as equal through this method.
        /// </summary>
        public override bool CompareShapeEquals(object obj)
        {
            return false;
        }
        public override string GetPropertyType()
        {

            return "Point";
        }
        /// <summary>
        /// Adds the localized point label as a suffix to a non-empty shape name, or returns only
        /// the label.
        /// </summary>
        public override string GetShapeName()
        {
            if (ShapeName != null && ShapeName != "")
            {
                return ShapeName + "_" + ZoomCtrlResource.Point2D;
            }
            else
                return ZoomCtrlResource.Point2D;
        }

        #endregion



        #region HM_ShapeCommon 成员

        /// <summary>
        /// Always (0,0), regardless of where the vertices are.
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                return new LorderiaPointReadOnly(0, 0);
            }
        }

        [Category("Point2D")]
        [Description("Mark Time")]
        public float MarkTime
        {
            get
            {
                return m_markTime;
            }
            set
            {
                m_markTime = value;
            }
        }

        #endregion


        #region  For 3DModel 方便刷新
        // 获取数据供3D用
        public override List<PointF> Get2DdataTo3DModel()
        {
            List<PointF> listret = new List<PointF>();
            // When point marking is disabled in the system parameters, the 3D model receives an
            // empty list.
            if (GlobalManager.HM_GlobalData._SystemParam.MarkPointEnable)
            {
                foreach (var vertice in vertices)
                {
                    listret.Add(new PointF(vertice.X, vertice.Y));
                }
            }
            return listret;
        }
        public override void RefreshDataFor3D()
        {

            base.RefreshDataFor3D();
        }
        /// <summary>
        /// Refreshes the view's bounds before the base refresh runs.
        /// </summary>
        public override void RefreshBound()
        {
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
          
        }
        #endregion


        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            // Wraps the live vertex list rather than a copy, so a caller that changes it changes
            // the shape.
            return new List<List<LorderiaPoint>> { vertices };
        }

        /// <summary>
        /// bMarkOutLineFirst sets the order of the outline and hatch groups, and the OutLine and
        /// HatchLine flags decide whether each group is included at all.
        /// </summary>
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            List<List<LorderiaPoint>> retlist = new List<List<LorderiaPoint>>();
            if (bMarkOutLineFirst)//先走轮廓
            {
                if (OutLine)
                {
                    retlist.AddRange(GetBoundaryPoints());
                }
                if (HatchLine)
                {
                    retlist.AddRange(this.GetHatchPoints());
                }
            }
            else
            {
                if (HatchLine)
                {
                    retlist.AddRange(this.GetHatchPoints());
                }
                if (OutLine)
                {
                    retlist.AddRange(GetBoundaryPoints());
                }
            }

            return retlist;
        }
    }
}

/*
 * Models a spiral shape on the drawing canvas: from a center, an outer Radius, an inner radius and
 * a pitch it builds polyline vertices, either one Archimedean spiral or a set of concentric rings,
 * and then draws, hit-tests, edits, serializes and exports those vertices. refreshShape is the
 * only generator, and Draw_Temp and Draw_Final call it before each paint, so the hit tests, the
 * UDM laser output, the plotter export and the 3D data all read whatever the last paint or
 * RefreshDataFor3D produced. The mouse handlers take center, pitch and inner radius from
 * DrawSprialForm on the first click and fix Radius on a later click. Edits work from a snapshot
 * taken in Edit_Start, so Edit_Start must run before the Edit_Do* calls and Edit_End after them.
 * The location properties convert between CenterPoint and an anchor on the bounding square, picked
 * by a global setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using System.Windows.Forms;
using Lorderia.Framework.Shapes.Manipulator;
using System.Runtime.Serialization;
using System.Drawing;
using System.Globalization;

using CalvaLio;

namespace DrataTix
{
    /// <summary>
    /// Serialized through GetObjectData and the protected constructor below, which must use the
    /// same key names.
    /// </summary>
    [Serializable]
    public class HM_SpiralLine : LorderiaEllipticalArc,I_HM_EntityCommon
    {
        /// <summary>
        /// View used for every value-to-pixel conversion and for reading EditMode; it can be
        /// replaced later through SetView.
        /// </summary>
        private UserControl_ZoomView m_view;
        public int circleNum = 0;
        public double inRadius = 0;
        public double pitch = 0;
        /// <summary>
        /// Direction switch: it selects the reversed-angle branch in addCircle and the reversed
        /// ring order in refreshCircleArray, and every flip or turn edit toggles it.
        /// </summary>
        public bool DrawFlag;
        /// <summary>
        /// Start angle of the spiral in degrees; refreshSprial converts it to radians and starts
        /// the angle sweep there, which rotates the whole curve.
        /// </summary>
        private double SprialAngle = 0;
        /// <summary>
        /// Spiral angle captured by Edit_Start and written back in Edit_End.
        /// </summary>
        private double tmpAngle;
        /// <summary>
        /// Center captured by Edit_Start; pan and extent edits offset or scale from it rather than
        /// from the current center, so repeated calls during one drag do not add up.
        /// </summary>
        private PointF tmpCentry;
        private bool innerEnable = false;
        private bool outEnable = false;
        private bool circleArrayEnable = false;
        /// <summary>
        /// Number of points per full turn; each generator steps the angle by 2π / spilteCount, so
        /// 40 gives a 9° step.
        /// </summary>
        private int spilteCount = 40;
        /// <summary>
        /// When true the finished path is reversed so it runs from the outside in; for the ring
        /// array the ring order is reversed instead.
        /// </summary>
        private bool outToInEnable = true;
        /// <summary>
        /// Turns of extra circle at the outer radius that addCircle appends; fractions are allowed
        /// in the normal direction.
        /// </summary>
        private float outCircleCount = 0;
        /// <summary>
        /// Turns of extra circle at the inner radius that addCircle places before the spiral.
        /// </summary>
        private float innerCircleCount = 0;
        /// <summary>
        /// Pitch change per turn; any negative value switches refreshSprial to the self-limiting
        /// mode in which the pitch falls to zero at the outer radius.
        /// </summary>
        private float pitchIncrement = 0;

        private LorderiaPoint tempCenterPoint = new LorderiaPoint(0, 0, 0);
        /// <summary>
        /// Generated geometry: a list of polylines in drawing units, holding one polyline for the
        /// spiral or one per ring, rebuilt by refreshShape.
        /// </summary>
        private List<List<Lorderia.Framework.Shapes.LorderiaPoint>> vertices = new List<List<LorderiaPoint>>();
        //*****************************Vision
        private LorderiaPoint tempCenterPoint_Vision1 = new LorderiaPoint(0, 0, 0);
        public double locationX;
        public double locationY;
        private double locationZ;
        private double SprialAngle_Vision = 0;
        /// <summary>
        /// Pitch, inner and outer radius captured by Edit_Start as the base for Edit_DoExtent
        /// scaling.
        /// </summary>
        private double tmpPitch = 0;
        private double tmpInnerRadius = 0;
        private float tmpOuterRadius = 0;
        private List<System.Drawing.PointF> tempEditPointList = new List<System.Drawing.PointF>();
        /// <summary>
        /// Offset returned by Gen_RecycleHead and the packet index read at the same time, kept in
        /// fields so the Gen_RecycleTail call in UDMGenBin gets the values from the head call.
        /// </summary>
        UInt32 noffset = 0;
        Byte Addr = 0;
        /// <summary>
        /// Offsets and rotation that Edit_End removes from CenterPoint to derive CenterPoint_Vision
        /// and SprialAngle_Vision.
        /// </summary>
        double dDeltaX_Vision = 0;
        double dDeltaY_Vision = 0;
        double dAngle_Vision = 0;
        PointVal_t ptReference_Vision = new PointVal_t();

        /// <summary>
        /// The view must not be null: the mouse handlers, drawing and hit tests all read it.
        /// </summary>
        public HM_SpiralLine(UserControl_ZoomView _view)
            : base()
        {
            this.m_view = _view;
            entityType = LorderiaShapeType.Spiral;

            // The circle manipulator supplies the editing handles, since the spiral's outline is
            // treated as a circle of size Radius.
            Manipulator = new CircleManipulator();
        }

        /// <summary>
        /// Swaps the view that coordinate conversion and edit mode come from, for example after the
        /// shape moves to another view.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            this.m_view = _view;
        }

        #region IClone
        /// <summary>
        /// Builds a new spiral on the same view and copies the base fields and then the spiral
        /// parameters.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_SpiralLine spiral = new HM_SpiralLine(this.m_view);
            this.CopyEntityFields(spiral);
            spiral.entityType = this.entityType;
            spiral.Pitch = this.Pitch;
            // The InnerRadius setter checks against the copy's Radius, which is not set yet, so it
            // can reject the value; the direct inRadius assignment further down makes sure the
            // copy holds it anyway.
            spiral.InnerRadius = this.inRadius;
            spiral.Radius = this.Radius;
            spiral.DrawFlag = this.DrawFlag;

            spiral.CenterX = this.CenterX;
            spiral.CenterY = this.CenterY;
            spiral.CenterPoint = this.CenterPoint.Clone();

            spiral.circleNum = this.circleNum;
            spiral.inRadius = this.inRadius;
            spiral.SprialAngle = this.SprialAngle;
            spiral.ColorRGB = this.ColorRGB;
            // The LocationX and LocationY setters recompute CenterPoint from the location and the
            // copy's Radius, so the copy's final center comes from this conversion and not from
            // the cloned CenterPoint above.
            spiral.LocationX = this.LocationX;
            spiral.LocationY = this.LocationY;

            spiral.InnerEnable = this.InnerEnable;
            spiral.OutEnable = this.outEnable;
            spiral.CircleArrayEnable = this.circleArrayEnable;
            spiral.OutToInEnable = this.outToInEnable;
            spiral.spilteCount = this.spilteCount;

            spiral.outCircleCount = this.outCircleCount;
            spiral.innerCircleCount = this.innerCircleCount;
            spiral.pitchIncrement = this.pitchIncrement;

            return spiral;
        }

        #endregion

        /// <summary>
        /// Reads the keys written by GetObjectData; field initializers have already run, so any key
        /// that is not read keeps its declared default.
        /// </summary>
        protected HM_SpiralLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.pitch = (float)info.GetValue("pitch", typeof(float));
            this.inRadius = (float)info.GetValue("inRadius", typeof(float));
            this.Radius = (float)(info.GetDouble("Radius"));
            this.DrawFlag = info.GetBoolean("DrawFlag");
            this.CenterX = (float)(info.GetDouble("CenterX"));
            this.CenterY = (float)(info.GetDouble("CenterY"));

            this.CenterPoint_Vision = (LorderiaPoint)(info.GetValue("CenterPoint_Vision", typeof(LorderiaPoint)));
            this.SprialAngle = info.GetDouble("SprialAngle");

            // If any of these three keys is missing, GetBoolean throws and the fallback turns on
            // inner and outer and turns off the ring array.
            try
            {
                this.innerEnable = info.GetBoolean("innerEnable");
                this.outEnable = info.GetBoolean("outEnable");
                this.circleArrayEnable = info.GetBoolean("circleArrayEnable");
            }
            catch (Exception ex)
            {
                this.innerEnable = true;
                this.outEnable = true;
                this.circleArrayEnable = false;
            }

            // Keys are read in order, so if a later one is missing the earlier ones keep the
            // stored values and only spilteCount is reset to 40; the rest keep the values already
            // read or their defaults.
            try
            {
                this.spilteCount = info.GetInt32("spilteCount");
                this.outToInEnable = info.GetBoolean("outToInEnable");
                this.outCircleCount = info.GetSingle("outCircleCount");
                this.innerCircleCount = info.GetSingle("innerCircleCount");
                this.pitchIncrement = info.GetSingle("pitchIncrement");
            }
            catch (Exception ex)
            {
                this.spilteCount = 40;
            }
        }

        /// <summary>
        /// Writes the spiral fields and then lets the base class add its own; every key here must
        /// match a read in the serialization constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("pitch", this.pitch);
            info.AddValue("inRadius", this.inRadius);
            info.AddValue("Radius", this.Radius);
            info.AddValue("DrawFlag", this.DrawFlag);
            info.AddValue("CenterX", this.CenterX);
            info.AddValue("CenterY", this.CenterY);
            info.AddValue("SprialAngle", this.SprialAngle);
            info.AddValue("CenterPoint_Vision", this.CenterPoint_Vision);
            info.AddValue("innerEnable", this.innerEnable);
            info.AddValue("outEnable", this.outEnable);
            info.AddValue("circleArrayEnable", this.circleArrayEnable);
            info.AddValue("spilteCount", this.spilteCount);
            info.AddValue("outToInEnable", this.outToInEnable);

            info.AddValue("outCircleCount", this.outCircleCount);
            info.AddValue("innerCircleCount", this.innerCircleCount);
            info.AddValue("pitchIncrement", this.pitchIncrement);

            base.GetObjectData(info, context);
        }

        #region Property
        /// <summary>
        /// The outer radius is stored as the length of majorAxisEndPt, a vector relative to the
        /// center.
        /// </summary>
        [DescriptionAttribute("InnerRadius"), CategoryAttribute("Spiral")]
        public float Radius
        {
            get { return (float)(Math.Sqrt(Math.Pow(majorAxisEndPt.X, 2) + Math.Pow(majorAxisEndPt.Y, 2))); }
            set
            {
                // The setter keeps the vector's direction and changes only its length; for a zero
                // vector Atan2(0, 0) is 0, so the radius is laid along +X, e.g. setting 5 gives
                // (5, 0).
                double angle = Math.Atan2(majorAxisEndPt.Y, majorAxisEndPt.X);
                majorAxisEndPt.X = value * (float)Math.Cos(angle);
                majorAxisEndPt.Y = value * (float)Math.Sin(angle);

            }
        }

        [DescriptionAttribute("InnerRadius"), CategoryAttribute("Spiral")]
        public double InnerRadius
        {
            get
            {
                return Math.Abs(inRadius);
            }
            set
            {
                // Values of zero or less, and values larger than the current Radius, are dropped
                // without notice; code that writes inRadius directly (mouse input, extent edits,
                // deserialization) skips this check.
                if (value <= 0 || value > this.Radius)
                    return;
                this.inRadius = value;
            }
        }

        [DescriptionAttribute("Pitch"), CategoryAttribute("Spiral")]
        public double Pitch
        {
            get { return pitch; }
            set
            {
                // Zero and negative pitches are ignored, because every generator divides by the
                // pitch or uses it as the radial step.
                if (value <= 0)
                    return;
                this.pitch = value;
            }
        }

        [DescriptionAttribute("Angle"), CategoryAttribute("Spiral")]
        public double SpiralAngle
        {
            get { return this.SprialAngle; }
            set { this.SprialAngle = value; }
        }
        #endregion

        #region Function

        /// <summary>
        /// The parameter must be an HM_Property_SpiralLine, otherwise the cast throws
        /// InvalidCastException; that object then writes its values back into this shape.
        /// </summary>
        public override void HM_SetObjectParam(object theParam)
        {
            HM_Property_SpiralLine spiralLine = (HM_Property_SpiralLine)theParam;
            spiralLine.RestoreParam(this);
        }
        #endregion
        /// <summary>
        /// Returns a new property object built from this shape, the counterpart of
        /// HM_SetObjectParam.
        /// </summary>
        public override object HM_GetObjectParam()
        {
            return new HM_Property_SpiralLine(this);
        }


        #region I_HM_EntityCommon ≥…‘±
        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {

        }
        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {

        }
        #endregion

        #region Draw & Mouse Func

        /// <summary>
        /// Insert-mode drawing: the first click (counter 0) places the center and copies pitch,
        /// inner radius and direction from DrawSprialForm; any later click sets the outer radius.
        /// Returns true only once the shape is finished.
        /// </summary>
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (!DrawSprialForm.IsDrawFlag)
            {
                return false;
            }
            if (m_view.EditMode == EEditMode.Default)
            {
                return false;
            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    if (0 == nMouseClickCounter)
                    {
                        if (DrawSprialForm.IsDrawFlag)
                        {
                            this.CenterPoint = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
                            this.tempCenterPoint_Vision1 = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
                            this.pitch = DrawSprialForm.m_pitch;
                            this.inRadius = DrawSprialForm.m_InnerRadius;
                            this.DrawFlag = DrawSprialForm.rotateFlag;
                        }
                    }
                    else if (1 <= nMouseClickCounter)
                    {
                        if (DrawSprialForm.IsDrawFlag)
                        {
                            double dRadius = CDrawEx.Distance(new LORDERIAPointEx(this.CenterPoint.X, this.CenterPoint.Y, this.CenterPoint.Z),
                                new LORDERIAPointEx(ptVal.x, ptVal.y));

                            // The click is accepted only if it is farther from the center than
                            // both 0.00001 and the inner radius; otherwise the plot stays open and
                            // the user must click again.
                            if (dRadius > 0.00001d && this.inRadius < dRadius)
                            {
                                Radius = (float)dRadius;
                                // The outline is forced to a full circle: the axis ratio is 1 and
                                // the sweep is 360°.
                                majorAxisLength = Radius;
                                this.RatioMinorMajor = 1;
                                this.SweepAngle = 360;
                                this.CenterPoint_Vision = this.tempCenterPoint_Vision1;

                                m_bPlotFinished = true;
                            }
                            else
                            {
                                m_bPlotFinished = false;
                            }
                        }
                    }
                    return m_bPlotFinished;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// A right-click with a counter of exactly 2 marks the plot finished but still returns
        /// false.
        /// </summary>
        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
                return false;
            else if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    if (nMouseClickCounter == 2)
                    {
                        m_bPlotFinished = true;
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// While an insert is unfinished, every move sets Radius to the cursor's distance from the
        /// center, so the next paint shows the spiral at that size.
        /// </summary>
        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
                return false;
            else if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    if (DrawSprialForm.IsDrawFlag)
                    {
                        Radius = (float)CDrawEx.Distance(new LORDERIAPointEx(this.CenterPoint.X, this.CenterPoint.Y, this.CenterPoint.Z),
                            new LORDERIAPointEx(ptVal.x, ptVal.y));
                    }
                    return m_bPlotFinished;
                }
            }
            return false;
        }

        /// <summary>
        /// Regenerates the vertices and draws each polyline in blue in pixel coordinates.
        /// </summary>
        public override void Draw_Temp(System.Drawing.Graphics g)
        {
            refreshShape();

            PointF ret;
            foreach (List<LorderiaPoint> polyline in this.vertices)
            {
                ret = new PointF();
                List<PointF> pointList = new List<PointF>();
                foreach (LorderiaPoint point in polyline)
                {
                    ret.X = m_view.GetPixelFromValueX(point.X);
                    ret.Y = m_view.GetPixelFromValueY(point.Y);

                    pointList.Add(ret);
                }
                g.DrawLines(Pens.Blue, pointList.ToArray());
            }
        }

        /// <summary>
        /// Regenerates the vertices before the null check, so Draw_Final(null) can be used just to
        /// refresh them, as RefreshDataFor3D does.
        /// </summary>
        public override void Draw_Final(System.Drawing.Graphics g)
        {
            refreshShape();
            if (g == null)
                return;

            PointF pt;
            foreach (List<LorderiaPoint> polyline in vertices)
            {
                pt = new PointF();
                List<PointF> pointList = new List<PointF>();
                // Graphics.DrawLines needs at least two points, so a polyline that is null or too
                // short ends the drawing, and any polylines after it are not drawn either.
                if (polyline == null || polyline.Count < 2)
                {
                    return;
                }
                foreach (LorderiaPoint point in polyline)
                {
                    pt.X = m_view.GetPixelFromValueX(point.X);
                    pt.Y = m_view.GetPixelFromValueY(point.Y);

                    pointList.Add(pt);
                }
                g.DrawLines(DrawPenColor, pointList.ToArray());
            }
        }

        /// <summary>
        /// Picks the ring array or the spiral; any exception is caught here and shown in a message
        /// box so a paint call does not fail.
        /// </summary>
        private void refreshShape()
        {
            try
            {
                if (circleArrayEnable)
                    refreshCircleArray();
                else
                {
                    refreshSprial();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("spiral refreshShape" + ex.ToString());
            }
        }

        private void refreshSprial_old()
        {
            double radian = this.SprialAngle * Math.PI / 180;
            PointF[] point = new PointF[2];
            point[0].X = this.CenterPoint.X + (float)inRadius;
            point[0].Y = this.CenterPoint.Y;

            float a = (float)(Pitch / (2 * Math.PI));
            int numCount = (int)((Radius - inRadius) / pitch + 0.5);
            if (numCount == 0)
                return;
            this.circleNum = numCount;
            List<LorderiaPoint> polyLine = new List<LorderiaPoint>();
            vertices = new List<List<LorderiaPoint>>();
            double angle = 0;
            double increment = 2 * Math.PI / spilteCount;
            while (angle <= numCount * 2 * Math.PI)
            {
                double r = (inRadius + a * angle);
                float x = (float)(this.CenterPoint.X + r * Math.Cos(angle));
                float y = (float)(this.CenterPoint.Y + r * Math.Sin(angle));
                if (DrawFlag)
                {
                    x = (float)(this.CenterPoint.X + r * Math.Cos(-angle));
                    y = (float)(this.CenterPoint.Y + r * Math.Sin(-angle));
                }
                angle = angle + increment;
                polyLine.Add(new LorderiaPoint(x, y));
            }
            addCircle(ref polyLine);
            if (this.outToInEnable)
                polyLine.Reverse();
            vertices.Add(polyLine);

            this.startAngle = (float)radian;
        }

        /// <summary>
        /// Builds the spiral around the origin, adds the extra circles, sets the direction and only
        /// then moves the points by CenterPoint. addCircle must run before the move because it
        /// measures radius and angle from the origin.
        /// </summary>
        private void refreshSprial()
        {
            double radian = this.SprialAngle * Math.PI / 180;

            // The coefficient a makes r grow by one pitch per full turn, r = inRadius + a·angle;
            // with pitch 1 and 40 steps per turn r grows by 0.025 per point.
            float a = (float)(Pitch / (2 * Math.PI));
            // Only used as a guard: e.g. Radius 10, inRadius 2, pitch 3 gives (int)(8 / 3 + 0.5) =
            // 3. A result of zero or less returns before vertices is cleared, so the previous
            // geometry is kept.
            int numCount = (int)((Radius - inRadius) / pitch + 0.5);
            if (numCount <= 0)
                return;
            vertices = new List<List<LorderiaPoint>>();

            #region all
            bool all = false;
            List<LorderiaPoint> polyLine = new List<LorderiaPoint>();
            double angle = radian;
            double increment = 2 * Math.PI / spilteCount;
            double dynAngle = 0;

            // A negative pitchIncrement selects the "all" loop with a computed negative step;
            // otherwise the per-turn increment is spread over spilteCount steps, e.g. 0.4 with 40
            // steps adds 0.01 per point.
            double dynIncrement = this.pitchIncrement;
            if (dynIncrement < 0)
            {
                // With a start angle of 0 and growth u = angle·pitch/(2π), this step gives r =
                // inRadius + u − u²/(4·(Radius − inRadius)), which peaks at exactly Radius when u
                // = 2·(Radius − inRadius); e.g. inRadius 2 and Radius 10 peak after 16 pitches of
                // nominal growth.
                dynIncrement = (Pitch * Pitch * -1) / (4 * (Radius - inRadius) * spilteCount);
                all = true;
            }
            else
            {
                all = false;
                dynIncrement = dynIncrement / spilteCount;
            }

            double increasePitch = 0;
            // The self-limiting loop stops as soon as r no longer increases, that is just past the
            // peak of the parabola, rather than by comparing r with Radius.
            while (all)
            {
                float intIn = (float)this.inRadius;
                // A zero inner radius is replaced by 0.001 in this mode, so r is never 0 at the
                // first point.
                if (intIn == 0)
                    intIn = 0.001f;
                double r = (intIn + (a + dynAngle / (2 * Math.PI)) * angle);
                if (increasePitch >= r)
                    break;
                increasePitch = r;
                float x = (float)(r * Math.Cos(angle));
                float y = (float)(r * Math.Sin(angle));
                angle = angle + increment;
                dynAngle = dynAngle + dynIncrement;
                polyLine.Add(new LorderiaPoint(x, y));
            }

            // The normal loop stops at the first point that would reach Radius, so the last point
            // lies just inside the outer radius. Because the angle starts at the spiral angle, the
            // first r is inRadius + a·radian and not inRadius.
            while (!all)
            {
                double r = (inRadius + (a + dynAngle / (2 * Math.PI)) * angle);
                if (r >= Radius)
                    break;
                float x = (float)(r * Math.Cos(angle));
                float y = (float)(r * Math.Sin(angle));
                angle = angle + increment;
                dynAngle = dynAngle + dynIncrement;
                polyLine.Add(new LorderiaPoint(x, y));
            }
            #endregion

            addCircle(ref polyLine);
            // Reversing turns the path from inner-to-outer into outer-to-inner. The Y-negation
            // loops below run only when outToInEnable differs from DrawFlag.
            if (this.outToInEnable)
            {
                polyLine.Reverse();
                if (!this.DrawFlag)
                {
                    foreach (LorderiaPoint point in polyLine)
                    {
                        LorderiaPoint temp = point;
                        temp.Y = temp.Y * -1;
                    }
                }
            }
            else
            {
                if (this.DrawFlag)
                {
                    foreach (LorderiaPoint point in polyLine)
                    {
                        LorderiaPoint temp = point;
                        temp.Y = temp.Y * -1;
                    }
                }
            }

            foreach (LorderiaPoint point in polyLine)
            {
                LorderiaPoint temp = point;
                temp.X = temp.X + this.CenterPoint.X;
                temp.Y = temp.Y + this.CenterPoint.Y;
            }

            vertices.Add(polyLine);
        }

        /// <summary>
        /// Extends the spiral with circles at its end radii: points at the first point's radius and
        /// angle go in front, and points at the last point's radius and angle go behind, using the
        /// same angular step as the spiral.
        /// </summary>
        private void addCircle(ref List<LorderiaPoint> polyline)
        {
            if (polyline == null || polyline.Count <= 1) return;
            int count = polyline.Count - 1;
            // Both radii are distances from the origin, which is why the polyline must still be
            // centered on the origin when this runs.
            float innerR = (float)Math.Sqrt(polyline[0].X * polyline[0].X + polyline[0].Y * polyline[0].Y);
            float outR = (float)Math.Sqrt(polyline[count].X * polyline[count].X + polyline[count].Y * polyline[count].Y);

            double intAngle = getAngle(polyline[0]);
            intAngle = intAngle * Math.PI / 180;
            double outAngle = getAngle(polyline[count]);
            outAngle = outAngle * Math.PI / 180;

            double angleIncrement = 2 * Math.PI / spilteCount;

            List<LorderiaPoint> tempPolyline = new List<LorderiaPoint>();

            if (!this.DrawFlag)
            {
                if (innerR > 0 && this.innerCircleCount > 0)
                {
                    tempPolyline = new List<LorderiaPoint>();
                    // Runs innerCircleCount turns counter-clockwise in whole angular steps; e.g.
                    // 1.5 turns with 40 steps per turn gives 60 points.
                    for (double angle = intAngle; angle < intAngle + 2 * Math.PI * this.innerCircleCount; angle += angleIncrement)
                    {
                        LorderiaPoint point = new LorderiaPoint();
                        point.X = (float)(innerR * Math.Cos(angle));
                        point.Y = (float)(innerR * Math.Sin(angle));
                        tempPolyline.Add(point);
                    }
                    // Inserted at the front, so the path circles at the inner radius before the
                    // spiral's first point.
                    polyline.InsertRange(0, tempPolyline);
                }

                if (outR > 0 && this.outCircleCount > 0)
                {
                    tempPolyline = new List<LorderiaPoint>();
                    for (double angle = outAngle; angle < outAngle + 2 * Math.PI * this.outCircleCount; angle += angleIncrement)
                    {
                        LorderiaPoint point = new LorderiaPoint();
                        point.X = (float)(outR * Math.Cos(angle));
                        point.Y = (float)(outR * Math.Sin(angle));
                        tempPolyline.Add(point);
                    }
                    polyline.AddRange(tempPolyline);

                }
            }
            else
            {
                // In the DrawFlag branch each circle runs clockwise for exactly one turn whenever
                // its count is positive; the count value itself is not used.
                if (innerR > 0 && this.innerCircleCount > 0)
                {
                    tempPolyline = new List<LorderiaPoint>();
                    for (double angle = intAngle; angle > intAngle - 2 * Math.PI; angle -= angleIncrement)
                    {
                        LorderiaPoint point = new LorderiaPoint();
                        point.X = (float)(innerR * Math.Cos(angle));
                        point.Y = (float)(innerR * Math.Sin(angle));
                        tempPolyline.Add(point);
                    }
                    polyline.InsertRange(0, tempPolyline);
                }

                if (outR > 0 && this.outCircleCount > 0)
                {
                    tempPolyline = new List<LorderiaPoint>();
                    for (double angle = outAngle; angle > outAngle - 2 * Math.PI; angle -= angleIncrement)
                    {
                        LorderiaPoint point = new LorderiaPoint();
                        point.X = (float)(outR * Math.Cos(angle));
                        point.Y = (float)(outR * Math.Sin(angle));
                        tempPolyline.Add(point);
                    }
                    polyline.AddRange(tempPolyline);
                }
            }
        }

        /// <summary>
        /// Returns the polar angle of a point about the origin in degrees, 0 to 360. Points closer
        /// than about 1e-4 to the origin return 0.
        /// </summary>
        private double getAngle(LorderiaPoint currentP)
        {
            float x = currentP.X;
            float y = currentP.Y;
            if (Math.Sqrt(x * x + y * y) < 0.000099999997473787516)
            {
                return 0;
            }
            double line = Math.Sqrt(x * x + y * y);
            // Asin of |y| / length gives the angle folded into the first quadrant; the tests below
            // unfold it, e.g. (-1, 1) gives 45, then 180 − 45 = 135.
            double angle = Math.Asin(Math.Abs(y) / line);
            angle = angle * 180 / Math.PI;
            if (x >= 0 && y >= 0)
            {
            }
            if (x < 0 && y >= 0)
            {
                angle = 180 - angle;
            }
            else if (x <= 0 && y < 0)
            {
                angle = 180.0 + angle;
            }
            else if (x > 0 && y < 0)
            {
                angle = 360 - angle;
            }
            return angle;
        }

        /// <summary>
        /// Builds concentric closed rings instead of a spiral. vertices is cleared first, so a zero
        /// ring count leaves no geometry.
        /// </summary>
        private void refreshCircleArray()
        {
            vertices = new List<List<LorderiaPoint>>();
            // The ring count is truncated and the spacing then stretched to fit exactly: Radius
            // 10, inRadius 2, pitch 3 gives num 2 and spacing 4, so rings at 2, 6 and 10, which is
            // num + 1 rings.
            int num = (int)((this.Radius - this.inRadius) / this.pitch);
            if (num <= 0)
                return;
            double dPitch = (this.Radius - this.inRadius) / num;
            double increment = 2 * Math.PI / spilteCount;
            for (int i = 0; i <= num; i++)
            {
                List<LorderiaPoint> pointList = new List<LorderiaPoint>();
                double radius = this.inRadius + dPitch * i;
                // A ring of nearly zero radius, as with inRadius 0 at i = 0, is skipped.
                if (radius < 0.001)
                    continue;
                // The limit is just under 2π, so the last step does not land on the starting angle
                // again; the ring is closed by adding its first point at the end.
                for (double angle = 0; angle < 6.2831852; angle += increment)
                {
                    float x = (float)(CenterPoint.X + radius * Math.Cos(angle));
                    float y = (float)(CenterPoint.Y + radius * Math.Sin(angle));
                    pointList.Add(new LorderiaPoint(x, y));
                }
                pointList.Add(pointList[0]);
                if (DrawFlag)
                {
                    pointList.Reverse();
                }
                vertices.Add(pointList);
            }
            // Reverses the ring order, so the outermost ring comes first.
            if (this.outToInEnable)
                this.vertices.Reverse();
        }

        /// <summary>
        /// …Ë÷√Õº÷–Œª÷√µ„µƒ¡¯æÿ¿Î
        /// </summary>
        /// <param name="g"></param>
        public override void DrawProximityPoints(Graphics g)
        {
            // Shows five snap points, the center and the four axis points at Radius, after
            // converting them to pixels.
            bProximityPoints = true;
            if (bProximityPoints)
            {
                ArrayList ProximityList = new ArrayList();
                ProximityList = ADDProximityPoint(ProximityList);
                ArrayList ProximityList2 = m_view.ToPixelFFromValue_LORDERIAPointEX(ref ProximityList);
                base.DrawProximityPoints(g, ref ProximityList2);
            }
        }

        /// <summary>
        /// Reports the square of side 2·Radius around centerPt, then updates the location values
        /// from the current center.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
     
                entityLowerLeftPt.X = centerPt.X - this.Radius;
                entityLowerLeftPt.Y = centerPt.Y - this.Radius;

                entityUpperRightPt.X = centerPt.X + this.Radius;
                entityUpperRightPt.Y = centerPt.Y + this.Radius;
                RefreshLocationSystem();
            return true;
        }

        /// <summary>
        /// Appends the center and the points below, right, above and left of it at distance Radius,
        /// in that order.
        /// </summary>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            LORDERIAPointEx temptEnd11 = new LORDERIAPointEx(centerPt.X, centerPt.Y, centerPt.Z);
            proximityList.Add(temptEnd11);
            proximityList.Add(new LORDERIAPointEx(temptEnd11.X, temptEnd11.Y - this.Radius));
            proximityList.Add(new LORDERIAPointEx(temptEnd11.X + this.Radius, temptEnd11.Y));
            proximityList.Add(new LORDERIAPointEx(temptEnd11.X, temptEnd11.Y + this.Radius));
            proximityList.Add(new LORDERIAPointEx(temptEnd11.X - this.Radius, temptEnd11.Y));
            return proximityList;
        }

        /// <summary>
        /// Hit test in pixels: the cursor and every segment are converted with the view, and a hit
        /// is any segment closer to the cursor than the view's fError.
        /// </summary>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            if (vertices == null || vertices.Count == 0)
            {
                return false;
            }
            double fError = m_view.fError;
            PointVal_t point;
            point = new PointVal_t();
            point.x = m_view.GetPixelFromValueX(ptCursor.x);
            point.y = m_view.GetPixelFromValueY(ptCursor.y);

            LORDERIAPointEx ptPixel = new LORDERIAPointEx(point.x, point.y);
            foreach (List<LorderiaPoint> polyline in vertices)
            {
                for (int i = 0; i < polyline.Count - 1; i++)
                {
                    double x1 = m_view.GetPixelFromValueX(polyline[i].X);
                    double y1 = m_view.GetPixelFromValueY(polyline[i].Y);

                    double x2 = m_view.GetPixelFromValueX(polyline[i + 1].X);
                    double y2 = m_view.GetPixelFromValueY(polyline[i + 1].Y);

                    double dis = dis_ptoline(x1, y1, x2, y2, ptPixel.X, ptPixel.Y);
                    if (dis < fError)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rectangle test in drawing units: a segment hits if either end lies inside rect (Top ≤ y
        /// ≤ Bottom) or if RSIntersection reports that it crosses the rectangle.
        /// </summary>
        public override bool IsRectangleOnEntity(System.Drawing.RectangleF rect)
        {
            if (vertices == null || vertices.Count == 0)
            {
                return false;
            }
            foreach (List<LorderiaPoint> polyline in vertices)
            {
                for (int i = 0; i < polyline.Count - 1; i++)
                {
                    double x1 = polyline[i].X;
                    double y1 = polyline[i].Y;
                    double x2 = polyline[i + 1].X;
                    double y2 = polyline[i + 1].Y;
                    if ((x1 >= rect.Left && x1 <= rect.Right && (y1 <= rect.Bottom && y1 >= rect.Top)) ||
                        (x2 >= rect.Left && x2 <= rect.Right && y2 <= rect.Bottom && y2 >= rect.Top))
                    {
                        return true;
                    }

                    if (RSIntersection(rect, polyline[i], polyline[i + 1]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Edit

        #region Edit__Local

        /// <summary>
        /// Snapshots center, pitch, radii and angle, and clears the edit point list; the Edit_Do*
        /// methods compute from these values.
        /// </summary>
        public override int Edit_Start()
        {
            this.tmpCentry = new PointF(this.CenterPoint.X, this.CenterPoint.Y);
            this.tmpPitch = this.pitch;
            this.tmpInnerRadius = this.inRadius;
            this.tmpOuterRadius = this.Radius;
            this.tmpAngle = this.SprialAngle;
            this.tempEditPointList.Clear();

            base.Edit_Start();

            return 0;
        }

        /// <summary>
        /// Uses one uniform factor: the minimum when a factor is at most 1, overridden by the
        /// maximum when either is above 1. E.g. (0.5, 2) gives 2, (0.5, 0.8) gives 0.5, and (1, 1)
        /// gives 1.
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            double scaleNum = 1;
            if (fScaleX <= 1 || fScaleY < 1)
            {
                scaleNum = Math.Min(fScaleX, fScaleY);
            }
            if (fScaleX > 1 || fScaleY > 1)
            {
                scaleNum = Math.Max(fScaleX, fScaleY);
            }
            // Scales the snapshot center about the reference point and scales both radii and the
            // pitch by the same factor, so the number of turns stays the same.
            this.CenterPoint.X = (float)(ptRefrence.x + (this.tmpCentry.X - ptRefrence.x) * scaleNum);
            this.CenterPoint.Y = (float)(ptRefrence.y + (this.tmpCentry.Y - ptRefrence.y) * scaleNum);
            this.inRadius = this.tmpInnerRadius * scaleNum;
            this.Radius = (float)(this.tmpOuterRadius * scaleNum);

            this.pitch = this.tmpPitch * scaleNum;
            return 0;
        }



        /// <summary>
        /// Moves the center by the total drag offset from the Edit_Start snapshot.
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            this.CenterPoint.X = (float)(this.tmpCentry.X + fDeltaX);
            this.CenterPoint.Y = (float)(this.tmpCentry.Y + fDeltaY);

            return 0;
        }

        public override int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            return 0;
        }

        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            return 0;
        }

        /// <summary>
        /// Mirrors the center across the X axis, y becomes −y, and toggles DrawFlag so the
        /// generated curve runs the other way.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            this.DrawFlag = !this.DrawFlag;
            this.CenterPoint.Y = this.CenterPoint.Y * -1;
            base.Edit_DoFlip_Y();
            return 0;
        }

        public override int Edit_DoFlip_X()
        {
            this.DrawFlag = !this.DrawFlag;
            this.CenterPoint.X = this.CenterPoint.X * -1;
            base.Edit_DoFlip_X();
            return 0;
        }

        /// <summary>
        /// Mirrors the center across the vertical line through point: x' = 2·point.x − x, so x 3
        /// about 5 gives 7. DrawFlag is toggled as in the flips.
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            this.DrawFlag = !this.DrawFlag;
            this.CenterPoint.X = (float)(this.CenterPoint.X * -1 + 2 * point.x);
            return 0;
        }

        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            this.DrawFlag = !this.DrawFlag;
            this.CenterPoint.Y = (float)(this.CenterPoint.Y * -1 + 2 * point.y);
            return 0;
        }

        /// <summary>
        /// Also derives the vision center by removing the vision offsets from CenterPoint and
        /// rotating the result back by dAngle_Vision around ptReference_Vision.
        /// </summary>
        public override int Edit_End()
        {
            // The angle captured in Edit_Start is kept as the spiral angle.
            this.SprialAngle = this.tmpAngle;//∆Ω“∆ ±—≠Ω«∂»
            base.Edit_End();

            //------------------------------------------º”π§x æ
            this.CenterPoint_Vision.X = CenterPoint.X - (float)dDeltaX_Vision;
            this.CenterPoint_Vision.Y = CenterPoint.Y - (float)dDeltaY_Vision;
            LorderiaPoint PointOut = new LorderiaPoint();
            this.Edit_DoRotate_LorderiaPoint(PointOut, new PointF(CenterPoint_Vision.X, CenterPoint_Vision.Y), ptReference_Vision, -dAngle_Vision);
            this.CenterPoint_Vision.X = PointOut.X;
            this.CenterPoint_Vision.Y = PointOut.Y;
            SprialAngle_Vision = SprialAngle - dAngle_Vision;
            return 0;
        }

        /// <summary>
        /// Runs a full Start, Rotate, End cycle before passing the rotation to the base class.
        /// </summary>
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            Edit_Start();

            Edit_DoRotate(ptReference, fAngle);

            Edit_End();

            base.Edit_SetRotate(ptReference, fAngle);
        }
        #endregion

   
        #endregion

        #region Laser

        /// <summary>
        /// Sends each polyline to the UDM generator. For RightToLeft the list is reversed before
        /// sending and reversed back after, so vertices keeps its order.
        /// </summary>
        private void changeMarkDirection(ref HM_DAL_UdmGenerator theUDM)
        {
            if (vertices == null || vertices.Count == 0) return;

            foreach (List<LorderiaPoint> polyline in vertices)
            {
                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    polyline.Reverse();
                }
                int nPointNum = 0;

                List<System.Drawing.PointF> pointList = new List<System.Drawing.PointF>();
                foreach (LorderiaPoint point in polyline)
                {
                    nPointNum++;
                    pointList.Add(new System.Drawing.PointF(point.X, point.Y));

                    // Very long polylines are sent in pieces of about 65500 points; each new piece
                    // starts with the last point sent, so the path stays connected.
                    if (nPointNum > 65500)
                    {
                        theUDM.Gen_Polyline2D(pointList);

                        pointList.Clear();
                        pointList.Add(new System.Drawing.PointF(point.X, point.Y));
                        nPointNum = 0;
                    }
                }
                theUDM.Gen_Polyline2D(pointList);
                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    polyline.Reverse();
                }
            }
        }

        /// <summary>
        /// With a repeat count above 1 the geometry is wrapped in a recycle head and tail; geometry
        /// is sent only when nUDMIndex is 0, and the index is then set to -1.
        /// </summary>
        public override int UDMGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {

            if (base.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                if (0 == nUDMIndex)
                {
                    UInt32 repeatCount = (UInt32)base.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    noffset = (UInt32)theUDM.Gen_RecycleHead(repeatCount, (byte)ETLUDMDataPacketType.Recycle);
                    Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                    changeMarkDirection(ref theUDM);
                }
                nUDMIndex = -1;
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
            }
            else
            {
                if (0 == nUDMIndex)
                {
                    changeMarkDirection(ref theUDM);
                }
                nUDMIndex = -1;
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }

        /// <summary>
        /// Group output: sends the geometry only when nUDMIndex is 0, with no repeat wrapper, and
        /// then resets both indices.
        /// </summary>
        public override int UDMGroupGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {

            if (0 == nUDMIndex)
            {
                changeMarkDirection(ref theUDM);
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }

        /// <summary>
        /// Fly-mode output always sends the geometry; repeats use a local head offset passed
        /// straight to the tail.
        /// </summary>
        public override int UDMGenBinFlyMode(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            if (base.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                UInt32 addrTmp = 0;
                UInt32 repeatCount = (UInt32)base.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                addrTmp = (UInt32)theUDM.Gen_RecycleHead(repeatCount, (byte)ETLUDMDataPacketType.Recycle);
                changeMarkDirection(ref theUDM);
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, addrTmp);

            }
            else
            {
                changeMarkDirection(ref theUDM);
            }
            return 0;
        }

        public override int UDMGenBinGroupFlyMode(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            changeMarkDirection(ref theUDM);
            return 1;
        }

        #endregion
        #region Sim
        public override int AlterFlyMarkAngle(double dAngle)
        {
            return 0;
        }


        public override void Interpolation(System.Drawing.Graphics g, double fFeedSpeed, double bSimSleep)
        {
        }

        #endregion

        #region Get/Set

        public override string GetPropertyType()
        {
            return "Spiral";
        }
        /// <summary>
        /// A custom name becomes a prefix joined by an underscore to the default spiral name;
        /// without one only the default name is returned.
        /// </summary>
        public override string GetShapeName()
        {
            if (this.ShapeName != null && this.ShapeName != "")
            {
                return this.ShapeName + "_" + ZoomCtrlResource.strDefaultSprialName;
            }
            return ZoomCtrlResource.strDefaultSprialName;
        }
        public override double GetLeft()
        {
            return 0;
        }
        public override double GetRight()
        {
            return 0;
        }
        public override double GetHCenter()
        {
            return (GetLeft() + (GetRight() - GetLeft()) / 2);
        }

        public override double GetTop()
        {
            return 0;
        }
        public override double GetBottom()
        {
            return 0;
        }
        public override double GetVMiddle()
        {
            return (GetBottom() + (GetTop() - GetBottom()) / 2);
        }
        public override System.Drawing.RectangleF BoundingRectangle()
        {
            return new System.Drawing.RectangleF((float)this.GetLeft(), (float)this.GetBottom(),
                (float)(this.GetRight() - this.GetLeft()), (float)(this.GetTop() - this.GetBottom()));
        }

        #endregion

        /// <summary>
        /// The getter always reports Spiral, whatever the setter has written to entityType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.Spiral; }
            set { this.entityType = value; }
        }

        /// <summary>
        /// Writes each polyline as one line of HP-GL: pen up (PU) to the first point and pen down
        /// (PD) to each point after it, with coordinates multiplied by 40.
        /// </summary>
        public override void ConventToPlt(System.IO.StreamWriter sw)
        {
            if (vertices == null || vertices.Count == 0)
            {
                return;
            }

            foreach (List<LorderiaPoint> poly in vertices)
            {
                // InvariantCulture keeps '.' as the decimal separator, so the ',' between X and Y
                // is never mistaken for one.
                string data = "PU" + (poly[0].X*40).ToString(CultureInfo.InvariantCulture) +
                              "," +
                              (poly[0].Y*40).ToString(CultureInfo.InvariantCulture) +
                              ";";
                for (int i = 1; i < poly.Count; i++)
                {
                    data += "PD" + (poly[i].X * 40).ToString(CultureInfo.InvariantCulture) +
                            "," +
                            (poly[i].Y * 40).ToString(CultureInfo.InvariantCulture) +
                            ";";
                }
                sw.WriteLine(data);
            }
        }

        /// <summary>
        /// Flattens every polyline into separate segments, two points per segment, so a polyline of
        /// n points adds 2·(n − 1) entries.
        /// </summary>
        public override List<System.Drawing.PointF> Get2DdataTo3DModel()
        {
            List<System.Drawing.PointF> point3dList = new List<System.Drawing.PointF>();
            if (vertices == null || vertices.Count == 0)
            {
                return point3dList;
            }
            foreach (List<LorderiaPoint> polyline in vertices)
            {
                for (int i = 0; i < polyline.Count - 1; i++)
                {
                    point3dList.Add(new System.Drawing.PointF(polyline[i].X, polyline[i].Y));
                    point3dList.Add(new System.Drawing.PointF(polyline[i + 1].X, polyline[i + 1].Y));
                }
            }
            return point3dList;
        }

        /// <summary>
        /// Draw_Final(null) regenerates the vertices and returns before drawing.
        /// </summary>
        public override void RefreshDataFor3D()
        {
            try
            {
                this.Draw_Final(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public override void RefreshBound()
        {
            this.m_view.ReFresh_ZoomViewBound();

            base.RefreshBound();

        }

        /// <summary>
        /// The first pen position is the first point of the first polyline for LeftToRight, and
        /// otherwise the first point of the last polyline.
        /// </summary>
        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            if (this.bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
            {
                return this.vertices[0][0];
            }
            else
            {
                return this.vertices[this.vertices.Count - 1][0];
            }
        }

        /// <summary>
        /// Two shapes count as equal whenever both report the "Spiral" property type; no geometry
        /// is compared.
        /// </summary>
        public override bool CompareShapeEquals(object obj)
        {
            if (this.GetPropertyType() != ((LorderiaShape)obj).GetPropertyType())
            {
                return false;
            }
            return true;
        }

        #region ////Vision
        public override int Edit_Start_Vision()
        {
            return 0;
        }

        public override int Edit_DoPan_Vision(double fDeltaX, double fDeltaY)
        {
            return 0;
        }

        public override int Edit_DoRotate_Vision(PointVal_t ptReference, double fAngle)
        {
            return 0;
        }

        public override int Edit_End_vision()
        {
            return 0;
        }
        #endregion

        #region ////Location

        /// <summary>
        /// Setting the location moves CenterPoint by converting the value with GetCenterPoint_X and
        /// the current Radius.
        /// </summary>
        public double LocationX
        {
            get
            {
                return this.locationX;
            }
            set
            {
                this.CenterPoint.X = (float)GetCenterPoint_X(value);
                this.locationX = value;
            }
        }

        public double LocationY
        {
            get
            {
                return this.locationY;
            }
            set
            {
                this.CenterPoint.Y = (float)GetCenterPoint_Y(value);
                this.locationY = value;
            }
        }

        public double LocationZ
        {
            get { return this.locationZ; }
            set { this.locationZ = value; }
        }

        /// <summary>
        /// Sets the location to one of nine anchors of the bounding square chosen by the global
        /// m_location: 0–2 on the top row (y + R), 3–5 on the middle row, 6–8 on the bottom row,
        /// with left, center and right columns. Any other value leaves the location unchanged.
        /// </summary>
        public void RefreshLocationSystem()
        {
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0:
                    // E.g. center (10, 10) and Radius 5 give location (5, 15); since the setters
                    // convert back through GetCenterPoint, the center stays at (10, 10).
                    this.LocationX = this.CenterPoint.X - this.Radius;
                    this.LocationY = this.CenterPoint.Y + this.Radius;
                    break;
                case 1:
                    this.LocationX = this.CenterPoint.X;
                    this.LocationY = this.CenterPoint.Y + this.Radius;
                    break;
                case 2:
                    this.LocationX = this.CenterPoint.X + this.Radius;
                    this.LocationY = this.CenterPoint.Y + this.Radius;
                    break;
                case 3:
                    this.LocationX = this.CenterPoint.X - this.Radius;
                    this.LocationY = this.CenterPoint.Y;
                    break;
                case 4:
                    this.LocationX = this.CenterPoint.X;
                    this.LocationY = this.CenterPoint.Y;
                    break;
                case 5:
                    this.LocationX = this.CenterPoint.X + this.Radius;
                    this.LocationY = this.CenterPoint.Y;
                    break;
                case 6:
                    this.LocationX = this.CenterPoint.X - this.Radius;
                    this.LocationY = this.CenterPoint.Y - this.Radius;
                    break;
                case 7:
                    this.LocationX = this.CenterPoint.X;
                    this.LocationY = this.CenterPoint.Y - this.Radius;
                    break;
                case 8:
                    this.LocationX = this.CenterPoint.X + this.Radius;
                    this.LocationY = this.CenterPoint.Y - this.Radius;
                    break;
            }
        }

        /// <summary>
        /// Inverse of RefreshLocationSystem for X: left-column anchors add Radius, right-column
        /// anchors subtract it. An m_location outside 0–8 returns 0.
        /// </summary>
        public double GetCenterPoint_X(double location)
        {
            double x = 0;
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0:
                    x = location + this.Radius;
                    break;
                case 1:
                    x = location;
                    break;
                case 2:
                    x = location - this.Radius;
                    break;
                case 3:
                    x = location + this.Radius;
                    break;
                case 4:
                    x = location;
                    break;
                case 5:
                    x = location - this.Radius;
                    break;
                case 6:
                    x = location + this.Radius;
                    break;
                case 7:
                    x = location;
                    break;
                case 8:
                    x = location - this.Radius;
                    break;
            }
            return x;
        }

        /// <summary>
        /// Inverse for Y: top-row anchors subtract Radius, bottom-row anchors add it. An m_location
        /// outside 0–8 returns 0.
        /// </summary>
        public double GetCenterPoint_Y(double location)
        {
            double y = 0;
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0:
                    y = location - this.Radius;
                    break;
                case 1:
                    y = location - this.Radius;
                    break;
                case 2:
                    y = location - this.Radius;
                    break;
                case 3:
                    y = location;
                    break;
                case 4:
                    y = location;
                    break;
                case 5:
                    y = location;
                    break;
                case 6:
                    y = location + this.Radius;
                    break;
                case 7:
                    y = location + this.Radius;
                    break;
                case 8:
                    y = location + this.Radius;
                    break;
            }
            return y;
        }

        /// <summary>
        /// In absolute mode the center moves by the gap between the target and the current
        /// location; in relative mode the arguments are added as offsets.
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {

            if (IsAbs)
            {
                this.CenterPoint.X += (float)(m_locationX - LocationX);
                this.CenterPoint.Y += (float)(m_locationY - LocationY);
            }
            else
            {
                this.CenterPoint.X += m_locationX;
                this.CenterPoint.Y += m_locationY;
            }
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }

        #endregion

        /// <summary>
        /// Returns a new outer list, but it holds the same polyline lists as vertices, so changing
        /// a returned polyline changes the shape's geometry.
        /// </summary>
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            List<List<LorderiaPoint>> pointListList = new List<List<LorderiaPoint>>();
            pointListList.AddRange(this.vertices);
            return pointListList;
        }

        /// <summary>
        /// bMarkOutLineFirst decides whether outline or hatch points come first; the OutLine and
        /// HatchLine flags each decide whether that part is included.
        /// </summary>
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            List<List<LorderiaPoint>> pointListList = new List<List<LorderiaPoint>>();
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                    pointListList.AddRange(this.GetBoundaryPoints());
                if (HatchLine)
                    pointListList.AddRange(this.GetHatchPoints());
            }
            else
            {
                if (HatchLine)
                    pointListList.AddRange(this.GetHatchPoints());
                if (OutLine)
                    pointListList.AddRange(this.GetBoundaryPoints());
            }
            return pointListList;
        }

        public bool InnerEnable
        {
            get
            {
                return innerEnable;
            }
            set
            {
                innerEnable = value;
            }
        }

        public bool OutEnable
        {
            get
            {
                return outEnable;
            }
            set
            {
                outEnable = value;
            }
        }

        public bool CircleArrayEnable
        {
            get
            {
                return circleArrayEnable;
            }
            set
            {
                circleArrayEnable = value;
            }
        }

        public int SpilteCount
        {
            get
            {
                return spilteCount;
            }
            set
            {
                spilteCount = value;
            }
        }

        public bool OutToInEnable
        {
            get
            {
                return outToInEnable;
            }
            set
            {
                outToInEnable = value;
            }
        }

        public float OutCircleCount
        {
            get
            {
                return outCircleCount;
            }
            set
            {
                this.outCircleCount = value;
            }
        }

        public float InnerCircleCount
        {
            get
            {
                return innerCircleCount;
            }
            set
            {
                innerCircleCount = value;
            }
        }

        public float PitchIncrement
        {
            get
            {
                return pitchIncrement;
            }
            set
            {
                this.pitchIncrement = value;
            }
        }
    }
}

/*
 * Keeps an energy profile as a chain of cubic Bezier segments in a unit square and lets the user
 * edit it on a PictureBox. energyProfile holds the control points: every index divisible by three
 * is an anchor, and the two points between neighbouring anchors are handles. editPoints keeps the
 * anchors for hit-testing and drawing. A mouse down hit-tests handles first and then the curve,
 * and it splits a segment to add an anchor when no existing one is hit. A mouse move drags the
 * chosen anchor or handle within the bounds set by ModifyLocation, and Draw paints the grid,
 * curves, handles and a crosshair. SetBackground must run before drawing because it sets the axis
 * ranges and grid units that DrawGrids and CurrentPoint read.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.Rendering;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Serialize;
using System.Collections.ObjectModel;

namespace DrataTix.RasterImageEnergyProfileEditor
{
    public class BezierCurveEnergyProfileObject : IEnergyProfileObject, IDisposable
    {
        #region Private Fields

        private bool acceptDataGridChanges;
        /// <summary>
        /// Last mouse position in canvas pixels, with y measured upward from the bottom edge.
        /// DrawSupports draws the crosshair through it and CurrentPoint scales it into axis units.
        /// </summary>
        private System.Drawing.PointF currentMousePount;
        private SolidBrush darkBlueBrush;
        private Pen darkBluePen;
        private SolidBrush darkRedBrush;
        private Pen darkRedPen;
        private string description;
        /// <summary>
        /// Measured in the unit coordinates of the curve, not in pixels, so on a 400-pixel-wide
        /// canvas a radius of 0.015 is 6 pixels horizontally. It sets both the drawn handle circles
        /// and the handle hit test.
        /// </summary>
        private float editCircleRadius;
        /// <summary>
        /// The currently selected anchor. Other methods find it in energyProfile by comparing X and
        /// Y, not by reference or index.
        /// </summary>
        private LorderiaPoint editingPoint;
        /// <summary>
        /// Largest sampled distance from the curve that still counts as a click on it, in unit
        /// coordinates.
        /// </summary>
        private float editNearOffset;
        /// <summary>
        /// Index into editPoints, not into energyProfile. Anchors added by splitting are appended,
        /// so this order need not follow the curve.
        /// </summary>
        private int editPointIndex;
        /// <summary>
        /// Anchors only, that is every third entry of energyProfile, used for the blue squares and
        /// for the anchor hit test.
        /// </summary>
        private List<LorderiaPoint> editPoints;
        private bool editPointSelected;
        /// <summary>
        /// Side length of the anchor squares and of the square hit box around each anchor, in unit
        /// coordinates.
        /// </summary>
        private float editRectHeight;
        /// <summary>
        /// Control points of all segments: segment k uses indices 3k to 3k+3, so adjacent segments
        /// share their anchor.
        /// </summary>
        private List<LorderiaPoint> energyProfile;
        private Brush fontBrush;
        private Font gridCoordinateFont;
        private Pen gridDrawingPen;
        private Font gridLableFont;
        private bool isDisposed;
        private float maximumX;
        private float maximumY;
        private float minimumX;
        private float minimumY;
        private string nonMarkingGrayLevels;
        /// <summary>
        /// -1 in both scale fields means not yet computed; DrawPadMouseMove fills them on the first
        /// move and never recomputes them.
        /// </summary>
        private float scaleX;
        private float scaleY;
        /// <summary>
        /// Index into energyProfile of the handle grabbed on mouse down; its index modulo 3 is 1 or
        /// 2.
        /// </summary>
        private int tangentPointIndex;
        private bool tangentPointSelected;
        private Pen transpearentBlackPen;
        /// <summary>
        /// Grid spacing in axis units, both written by SetBackground; unitLengthX is always 64
        /// there.
        /// </summary>
        private float unitLengthX;
        private float unitLengthY;
        /// <summary>
        /// Stored and returned as given; SetBackground replaces it with the levels it receives.
        /// </summary>
        private int[] usedGrayLevels;

        /// <summary>
        /// 编辑窗体纵轴（能量百分比）的起点、终点与最大调整量
        /// </summary>
        public float initVoltage = 0f;
        public float finalVoltage = 100f;
        public float InitEnergyAdjustInPercent = 100f;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with one straight segment from (0,0) to (1,1), with its handles on the diagonal
        /// at 0.2 and 0.8, so the default profile is linear.
        /// </summary>
        public BezierCurveEnergyProfileObject(int[] usedGrayLevels)
        {
            editNearOffset = .025f;
            editRectHeight = .035f;
            editCircleRadius = .015f;
            scaleX = -1;
            scaleY = -1;
            acceptDataGridChanges = true;
            gridLableFont = new Font("Arial", 8f);
            gridCoordinateFont = new Font("Arial", 6f);
            darkBlueBrush = new SolidBrush(Color.Blue);
            darkRedBrush = new SolidBrush(Color.Red);
            darkBluePen = new Pen(Color.Blue, 0f);
            darkRedPen = new Pen(Color.Red, 0f);
            transpearentBlackPen = new Pen(Color.FromArgb(80, Color.Red), 0f);
            // The grid and label colour comes from the DotNetBar global renderer; the cast
            // requires that renderer to be an Office2007Renderer and throws InvalidCastException
            // otherwise.
            Color color = ((Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.CheckBoxItem.Default.Text;
            gridDrawingPen = new Pen(color, 0f);
            fontBrush = new SolidBrush(color);

            this.usedGrayLevels = usedGrayLevels;
            IList<LorderiaPoint> points =
                new List<LorderiaPoint>()
                    {
                        new LorderiaPoint(.0f, .0f),
                        new LorderiaPoint(.2f, .2f),
                        new LorderiaPoint(.8f, .8f),
                        new LorderiaPoint(1f, 1f)
                    };
            RecreateEnergyProfile(points);
        }

        /// <summary>
        /// Uses the given control points as the profile. A count of 3k+1 gives k full segments;
        /// points past the last full segment are kept, but they are neither drawn nor hit-tested.
        /// </summary>
        public BezierCurveEnergyProfileObject(int[] usedGrayLevels, IList<LorderiaPoint> points)
        {
            editNearOffset = .025f;
            editRectHeight = .035f;
            editCircleRadius = .015f;
            scaleX = -1;
            scaleY = -1;
            acceptDataGridChanges = true;
            gridLableFont = new Font("Arial", 8f);
            gridCoordinateFont = new Font("Arial", 6f);
            darkBlueBrush = new SolidBrush(Color.Blue);
            darkRedBrush = new SolidBrush(Color.Red);
            darkBluePen = new Pen(Color.Blue, 0f);
            darkRedPen = new Pen(Color.Red, 0f);
            transpearentBlackPen = new Pen(Color.FromArgb(80, Color.Red), 0f);
            Color color = ((Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.CheckBoxItem.Default.Text;
            gridDrawingPen = new Pen(color, 0f);
            fontBrush = new SolidBrush(color);

            this.usedGrayLevels = usedGrayLevels;
            RecreateEnergyProfile(points);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Keeps the two handles of an anchor collinear through it: the other handle is placed
        /// opposite the new one and keeps its old distance. The result is E + (E - N) * oldDistance
        /// / length. For example, E=(0.5,0.5), N=(0.6,0.5) and an old distance of 0.2 give length
        /// 0.1 and a result of (0.3,0.5). If the new handle sits on the anchor (length 0), the old
        /// position is returned unchanged.
        /// </summary>
        private static LorderiaPoint CalculateOtherEditingControlPoint(LorderiaPoint newEditingControlPoint,
                                                                  LorderiaPoint editingPoint, LorderiaPoint oldOtherEditingControlPoint)
        {
            float length = newEditingControlPoint.DistanceTo(editingPoint);
            float oldDistance = oldOtherEditingControlPoint.DistanceTo(editingPoint);
            float x = oldOtherEditingControlPoint.X;
            float y = oldOtherEditingControlPoint.Y;
            if (length > 0)
            {
                x = (editingPoint.X * (length + oldDistance) - newEditingControlPoint.X * oldDistance)/length;
                y = (editingPoint.Y * (length + oldDistance) - newEditingControlPoint.Y * oldDistance)/length;
            }

            return new LorderiaPoint(x, y);
        }

        /// <summary>
        /// Approximates the distance from point to one cubic Bezier segment by sampling it with the
        /// Bernstein form. The value is the smallest distance among the samples, not an exact foot
        /// point.
        /// </summary>
        private static float FindShortestDistance(LorderiaPoint p0, LorderiaPoint p1, LorderiaPoint p2, LorderiaPoint p3, LorderiaPoint point)
        {
            float segmentLength = 0.003f;

            float smallestDistanceFound = Single.MaxValue;

            // t takes 0, 0.003, 0.006 and so on while it is below 1, about 334 samples; the
            // endpoint at t = 1 is not sampled exactly.
            for (float t = 0; t < 1f; t = t + segmentLength)
            {
                float x = (1f - t)*(1f - t)*(1f - t)*p0.X +
                          3f*t*(1f - t)*(1f - t)*p1.X +
                          3f*t*t*(1f - t)*p2.X +
                          t*t*t*p3.X;

                float y = (1f - t)*(1f - t)*(1f - t)*p0.Y +
                          3f*t*(1f - t)*(1f - t)*p1.Y +
                          3f*t*t*(1f - t)*p2.Y +
                          t*t*t*p3.Y;

                float distance = point.DistanceTo(x, y);
                if (distance < smallestDistanceFound)
                {
                    smallestDistanceFound = distance;
                }
            }

            return smallestDistanceFound;
        }

        /// <summary>
        /// Samples every full segment and reports, through the ref arguments, the start index of
        /// the segment holding the closest sample and the t of that sample. Because the comparison
        /// is strict, the first of two equally close samples wins. DrawPadMouseDown uses only the
        /// ref outputs to choose where SubdevideBezier splits.
        /// </summary>
        private static LorderiaPoint GetNearestPointOnBazier(float locX, float locY, List<LorderiaPoint> bazierPoints,
                                                        ref float uOfNearestPoint, ref int controlPointIndex)
        {
            const float segmentLength = 0.003f;
            float smallestDistanceFound = Single.MaxValue;
            LorderiaPoint returnValue = new LorderiaPoint();
            // Walks the segments by anchor index; the guard stops when fewer than four points
            // remain, so i + 3 is always inside the list. If nothing is sampled, the ref arguments
            // stay unchanged and a default point is returned.
            for (int i = 0; i < bazierPoints.Count; i += 3)
            {
                if (bazierPoints.Count < i + 4)
                {
                    return returnValue;
                }

                for (float t = 0; t < 1f; t = t + segmentLength)
                {
                    float x = (1f - t)*(1f - t)*(1f - t)*bazierPoints[i].X +
                              3f*t*(1f - t)*(1f - t)*bazierPoints[i + 1].X +
                              3f*t*t*(1f - t)*bazierPoints[i + 2].X +
                              t*t*t*bazierPoints[i + 3].X;

                    float y = (1f - t)*(1f - t)*(1f - t)*bazierPoints[i].Y +
                              3f*t*(1f - t)*(1f - t)*bazierPoints[i + 1].Y +
                              3f*t*t*(1f - t)*bazierPoints[i + 2].Y +
                              t*t*t*bazierPoints[i + 3].Y;

                    float distance = new LorderiaPoint(locX, locY).DistanceTo(x, y);
                    if (distance < smallestDistanceFound)
                    {
                        controlPointIndex = i;
                        uOfNearestPoint = t;
                        smallestDistanceFound = distance;
                        returnValue = new LorderiaPoint(x, y);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Clamps a dragged position so the curve keeps moving left to right. A dragged anchor is
        /// bounded by the neighbouring handles, and a dragged handle by its anchor and the next
        /// control point outward. Finally both coordinates are clamped to [0,1]. It reads the
        /// selection flags, so it must run after DrawPadMouseDown has set them.
        /// </summary>
        private void ModifyLocation(ref float locX, ref float locY, int editingPointindex)
        {
            if ((editPointSelected) && (!tangentPointSelected)) //mouse down hits a point
            {
                // End anchors are pinned to x = 0 and x = 1, so the profile always spans the full
                // horizontal range; only their y can change.
                if (editingPointindex == 0) //the first point
                {
                    locX = 0;
                }
                else if (editingPointindex == energyProfile.Count - 1) //the last point
                {
                    locX = 1f;
                }
                else
                {
                    // The anchor's handles move with it, so each bound stops a handle from
                    // crossing the outer control point on its side. For example, if index i-2 has
                    // X 0.3, index i-1 has X 0.45 and the anchor has X 0.5, the left bound is
                    // 0.35; at that position the handle reaches 0.3.
                    float leftDistaceToEditingPoint = energyProfile[editingPointindex - 2].X + 
                        (energyProfile[editingPointindex].X - energyProfile[editingPointindex - 1].X);

                    float rightDistaceToEditingPoint = energyProfile[editingPointindex + 2].X - 
                        (energyProfile[editingPointindex + 1].X - energyProfile[editingPointindex].X);
                   
                    if (locX < leftDistaceToEditingPoint)
                    {
                        locX = leftDistaceToEditingPoint;
                    }

                    if (locX > rightDistaceToEditingPoint)
                    {
                        locX = rightDistaceToEditingPoint;
                    }
                }
            }

            // When a handle is dragged, its X stays between its anchor and the control point two
            // steps outward. For a right handle (index above the anchor) that is the range from
            // the anchor to index +2; for a left handle it is the range from index -2 to the
            // anchor.
            if ((editPointSelected) && (tangentPointSelected))
            {
                float leftDistaceToEditingPoint = 0f;
                float rightDistaceToEditingPoint = 1f;
                if (tangentPointIndex > editingPointindex)
                {
                    leftDistaceToEditingPoint = energyProfile[editingPointindex].X;
                    rightDistaceToEditingPoint = energyProfile[editingPointindex + 2].X;
                }
                else
                {
                    leftDistaceToEditingPoint = energyProfile[editingPointindex - 2].X;
                    rightDistaceToEditingPoint = energyProfile[editingPointindex].X;
                }
               
                if (leftDistaceToEditingPoint > locX)
                {
                    locX = leftDistaceToEditingPoint;
                }

                if (rightDistaceToEditingPoint < locX)
                {
                    locX = rightDistaceToEditingPoint;
                }
            }

            // A last clamp to the unit square applies in every case, including when no point is
            // selected.
            if (locX < 0f)
            {
                locX = 0f;
            }

            if (locX > 1f)
            {
                locX = 1f;
            }

            if (locY < 0f)
            {
                locY = 0f;
            }

            if (locY > 1f)
            {
                locY = 1f;
            }
        }

        /// <summary>
        /// True when some sampled point of any full segment lies closer than editNearOffset. The
        /// minimum is taken over all segments before the comparison.
        /// </summary>
        private bool PointIsNearBazierPath(float locX, float locY, List<LorderiaPoint> bazierPoints)
        {
            float smallestDistanceFound = Single.MaxValue;
            for (int i = 0; i < bazierPoints.Count; i += 3)
            {
                if (bazierPoints.Count < i + 4)
                {
                    break;
                }

                float distanceCloseTo = FindShortestDistance(bazierPoints[i], bazierPoints[i + 1], bazierPoints[i + 2],
                    bazierPoints[i + 3], new LorderiaPoint(locX, locY));

                if (distanceCloseTo < smallestDistanceFound)
                {
                    smallestDistanceFound = distanceCloseTo;
                }
            }

            return smallestDistanceFound < editNearOffset; //if there is a point is near the bezier
        }

        /// <summary>
        /// Tests a square of side editRectHeight centred on each anchor, in list order. On the
        /// first hit it writes that anchor's index and returns true; on a miss the ref argument is
        /// left as it was.
        /// </summary>
        private bool PointIsNearEditPoint(float locX, float locY, List<LorderiaPoint> editPoints,
                                          ref int editPointIndex)
        {
            for (int p = 0; p < editPoints.Count; p++)
            {
                if (Math.Abs(editPoints[p].X - locX) <= editRectHeight/2 &&
                    Math.Abs(editPoints[p].Y - locY) <= editRectHeight/2)
                {
                    editPointIndex = p;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks only the handles. The counter cycles 0, 1, 2 alongside p, so index 0 is skipped,
        /// indices 1 and 2 are tested, index 3 is skipped, and so on. A handle counts as hit within
        /// editCircleRadius, and the first handle hit in list order is returned through the ref
        /// argument.
        /// </summary>
        private bool PointIsNearTangent(float locX, float locY, List<LorderiaPoint> bezierPoints,
                                        ref int tangentPointIndex)
        {
            int controlPointPostion = 0;
            for (int p = 0; p < bezierPoints.Count; p++)
            {
                switch (controlPointPostion)
                {
                    case 1:
                    case 2:
                        var distance = (float)
                            Math.Sqrt((bezierPoints[p].X - locX)*(bezierPoints[p].X - locX) +
                                      (bezierPoints[p].Y - locY)*(bezierPoints[p].Y - locY));
                        if (distance <= editCircleRadius)
                        {
                            tangentPointIndex = p;
                            return true;
                        }
                        // Setting -1 here makes the increment below bring the counter back to 0
                        // for the next anchor.
                        if (controlPointPostion == 2)
                        {
                            controlPointPostion = -1;
                        }
 
                        //controlPointPostion = 1是较近的控制点，2是较远的控制点，0是终点
                        break;
                }

                controlPointPostion++;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds both lists from scratch. The caller's list is not kept, but its point objects
        /// are placed into both energyProfile and editPoints.
        /// </summary>
        private void RecreateEnergyProfile(IList<LorderiaPoint> points)
        {
            energyProfile = new List<LorderiaPoint>();
            editPoints = new List<LorderiaPoint>();
            for (int i = 0; i < points.Count; i++)
            {
                energyProfile.Add(points[i]);
            }

            for (int i = 0; i < points.Count; i++)
            {
                if (i%3 == 0)
                {
                    editPoints.Add(points[i]);
                }
            }
        }

        /// <summary>
        /// Splits one segment at parameter u with de Casteljau's construction, so the curve's shape
        /// does not change. q[r] holds the points of level r: each is an interpolation between two
        /// neighbours of the level above, weighted by u. Returns q[3][0], the point on the curve,
        /// which becomes the new anchor.
        /// </summary>
        private static LorderiaPoint SubdevideBezier(List<LorderiaPoint> bezierCurve, float uOfInsertoinPoint,
                                                int controlPointIndex)
        {
            var controlPoints = new List<LorderiaPoint>()
                                     {
                                         bezierCurve[controlPointIndex],
                                         bezierCurve[controlPointIndex + 1],
                                         bezierCurve[controlPointIndex + 2],
                                         bezierCurve[controlPointIndex + 3]
                                     };

            var q = new LorderiaPoint[4][];
            for (int i = 0; i < q.Length; i++)
            {
                q[i] = new LorderiaPoint[4 - i];
                // q[0] is allocated when i is 0, so the writes into q[0][i] for later i are valid.
                // Clone2D copies the originals, so the interpolation reads fixed inputs.
                q[0][i] = controlPoints[i].Clone2D();
            }
            for (int r = 1; r < 4; r++)
            {
                for (int i = 0; i < 4 - r; i++)
                {
                    q[r][i] = new LorderiaPoint();
                    float x = q[r - 1][i].X*(1 - uOfInsertoinPoint) + q[r - 1][i + 1].X*uOfInsertoinPoint;
                    float y = q[r - 1][i].Y*(1 - uOfInsertoinPoint) + q[r - 1][i + 1].Y*uOfInsertoinPoint;
                    q[r][i].Copy(x, y);
                }
            }

            // The left half is q[0][0], q[1][0], q[2][0], q[3][0] and the right half starts at
            // q[3][0], which the two halves share. For example, splitting
            // (0,0),(0.2,0.2),(0.8,0.8),(1,1) at 0.5 gives
            // (0,0),(0.1,0.1),(0.3,0.3),(0.5,0.5),(0.7,0.7),(0.9,0.9),(1,1).
            var newControlPoints = new List<LorderiaPoint>()
                                        {
                                            q[0][0],
                                            q[1][0],
                                            q[2][0],
                                            q[3][0],
                                            q[2][1],
                                            q[1][2],
                                            q[0][3]
                                        };

            // Four points are replaced by seven, so the list grows by three and every later anchor
            // index moves up by three. The end anchors of the segment are replaced by copies, and
            // lookups elsewhere compare coordinates, not references.
            bezierCurve.RemoveRange(controlPointIndex, 4);
            bezierCurve.InsertRange(controlPointIndex, newControlPoints);

            return q[3][0];
        }

        #endregion

        #region Public Methods

        public void CellContentClickedChanged(DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// The factory builds a fresh Bezier object that has the same usedGrayLevels, and Copy then
        /// fills in the points and both strings.
        /// </summary>
        public IEnergyProfileObject Clone()
        {
            IEnergyProfileObject retVal = EnergyProfileObjectFactory.CreateEnergyProfileObject(
                EnergyProfileEditMode.Bezier, usedGrayLevels);
            retVal.Copy(this);
            return retVal;
        }

        public void Copy(IEnergyProfileObject objectSource)
        {
            // The source must be a BezierCurveEnergyProfileObject: for any other type the as-cast
            // yields null, and the next line that reads it throws.
            var sourceObject = objectSource as BezierCurveEnergyProfileObject;
            energyProfile = new List<LorderiaPoint>();
            var pointList = new List<LorderiaPoint>();
            // Each point is copied into a new LorderiaPoint so edits on this object do not reach the
            // source. The reverse loop with Insert(0, ...) keeps the order. usedGrayLevels is not
            // copied here; Clone passes it through the factory.
            for (int i = sourceObject.energyProfile.Count - 1; i >= 0; i--)
            {
                var lorderiaPoint = new LorderiaPoint();
                lorderiaPoint.Copy(sourceObject.energyProfile[i]);
                pointList.Insert(0, lorderiaPoint);
            }

            RecreateEnergyProfile(pointList);
            description = sourceObject.description;
            nonMarkingGrayLevels = sourceObject.nonMarkingGrayLevels;
        }

        /// <summary>
        /// Reads the layout that Serialize writes: a count, the points, then the description and
        /// nonMarkingGrayLevels. The version argument is not read.
        /// </summary>
        public void Deserialize(BinaryReader reader, float version)
        {
            int count = reader.ReadInt32();
            var pointList = new List<LorderiaPoint>();
            // Serialize writes the points last-to-first, and inserting each read point at index 0
            // restores the original order. The loop variable only counts the reads.
            for (int i = count - 1; i >= 0; i--)
            {
                var lorderiaPoint = new LorderiaPoint();
                lorderiaPoint.Deserialize(reader);
                pointList.Insert(0, lorderiaPoint);
            }

            RecreateEnergyProfile(pointList);
            // The two strings must be read in the same order in which Serialize writes them.
            description = SerializeHelper.DeserializeStringAsBytes(reader);
            nonMarkingGrayLevels = SerializeHelper.DeserializeStringAsBytes(reader);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the GDI+ fonts, pens and brushes only on an explicit Dispose, then nulls them
        /// and sets isDisposed so a second call does nothing. Draw and SetBackground must not run
        /// afterwards because they use these objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    if (gridLableFont != null)
                    {
                        gridLableFont.Dispose();
                    }

                    if (gridCoordinateFont != null)
                    {
                        gridCoordinateFont.Dispose();
                    }

                    if (gridDrawingPen != null)
                    {
                        gridDrawingPen.Dispose();
                    }

                    if (darkBlueBrush != null)
                    {
                        darkBlueBrush.Dispose();
                    }

                    if (darkRedBrush != null)
                    {
                        darkRedBrush.Dispose();
                    }

                    if (darkBluePen != null)
                    {
                        darkBluePen.Dispose();
                    }

                    if (darkRedPen != null)
                    {
                        darkRedPen.Dispose();
                    }

                    if (transpearentBlackPen != null)
                    {
                        transpearentBlackPen.Dispose();
                    }

                    if (fontBrush != null)
                    {
                        fontBrush.Dispose();
                    }
                }

                // Note disposing has been done.
                gridLableFont = null;
                gridCoordinateFont = null;
                gridDrawingPen = null;
                transpearentBlackPen = null;
                darkBlueBrush = null;
                darkRedBrush = null;
                darkBluePen = null;
                darkRedPen = null;
                fontBrush = null;

                isDisposed = true;
            }
        }

        /// <summary>
        /// Paints in three coordinate systems in turn: DrawGrids in raw pixels, then the curve and
        /// markers in unit coordinates, and finally DrawSupports in pixels flipped so that y points
        /// up.
        /// </summary>
        public void Draw(Graphics graphics, PictureBox pictureBoxCanvas)
        {
            DrawGrids(graphics, pictureBoxCanvas);
            // Appending the scale (Width, -Height) and then the translation by Height maps a unit
            // point (x, y) to pixel (x*W, H - y*H), so y grows upward. The pens have width 0,
            // which GDI+ draws one pixel wide whatever the scale.
            graphics.ScaleTransform(pictureBoxCanvas.ClientRectangle.Width, -pictureBoxCanvas.ClientRectangle.Height, MatrixOrder.Append);
            graphics.TranslateTransform(0, pictureBoxCanvas.ClientRectangle.Height, MatrixOrder.Append);
            for (int i = 0; i < energyProfile.Count; i += 3)
            {
                if (energyProfile.Count < i + 4)
                {
                    break;
                }
                graphics.DrawBezier(darkBluePen,
                                    energyProfile[i].X, energyProfile[i].Y,
                                    energyProfile[i + 1].X, energyProfile[i + 1].Y,
                                    energyProfile[i + 2].X, energyProfile[i + 2].Y,
                                    energyProfile[i + 3].X, energyProfile[i + 3].Y);
            }
            // The squares are sized in unit coordinates, so they stretch with the canvas and
            // become rectangles when it is not square.
            foreach (LorderiaPoint p in editPoints)
            {
                graphics.FillRectangle(darkBlueBrush, p.X - editRectHeight/2, p.Y - editRectHeight/2, editRectHeight,
                                       editRectHeight);
            }

            // Finds the selected anchor by its coordinates and draws its handles in red, with a
            // line from the anchor to each. An interior anchor has two handles; the first and last
            // anchors have one each.
            if (editPointSelected)
            {
                for (int i = 0; i < energyProfile.Count; i += 3)
                {
                    if ((energyProfile[i].X == editingPoint.X) && (energyProfile[i].Y == editingPoint.Y))
                    {
                        if ((i > 0) && (i < energyProfile.Count - 1))
                        {
                            graphics.FillEllipse(darkRedBrush, energyProfile[i - 1].X - editCircleRadius,
                                                 energyProfile[i - 1].Y - editCircleRadius,
                                                 editCircleRadius*2, editCircleRadius*2);
                            graphics.DrawLine(darkRedPen, editingPoint.X, editingPoint.Y, energyProfile[i - 1].X,
                                              energyProfile[i - 1].Y);
                            graphics.FillEllipse(darkRedBrush, energyProfile[i].X - editCircleRadius,
                                                 energyProfile[i].Y - editCircleRadius,
                                                 editCircleRadius*2,
                                                 editCircleRadius*2);
                            graphics.DrawLine(darkRedPen, editingPoint.X, editingPoint.Y, energyProfile[i].X,
                                              energyProfile[i].Y);
                            graphics.FillEllipse(darkRedBrush, energyProfile[i + 1].X - editCircleRadius,
                                                 energyProfile[i + 1].Y - editCircleRadius,
                                                 editCircleRadius*2, editCircleRadius*2);
                            graphics.DrawLine(darkRedPen, editingPoint.X, editingPoint.Y, energyProfile[i + 1].X,
                                              energyProfile[i + 1].Y);
                        }
                        else if (i == 0)
                        {
                            graphics.FillEllipse(darkRedBrush, energyProfile[i + 1].X - editCircleRadius,
                                                 energyProfile[i + 1].Y - editCircleRadius,
                                                 editCircleRadius*2, editCircleRadius*2);
                            graphics.DrawLine(darkRedPen, editingPoint.X, editingPoint.Y, energyProfile[i + 1].X,
                                              energyProfile[i + 1].Y);
                        }
                        else if (i == energyProfile.Count - 1)
                        {
                            graphics.FillEllipse(darkRedBrush, energyProfile[i - 1].X - editCircleRadius,
                                                 energyProfile[i - 1].Y - editCircleRadius,
                                                 editCircleRadius*2, editCircleRadius*2);
                            graphics.DrawLine(darkRedPen, editingPoint.X, editingPoint.Y, energyProfile[i - 1].X,
                                              energyProfile[i - 1].Y);
                        }
                        break;
                    }
                }
            }
            // The crosshair is drawn last; DrawSupports resets the transform to its own pixel
            // system.
            DrawSupports(graphics, pictureBoxCanvas);
        }

        /// <summary>
        /// Selection order on a left click: a handle of the selected anchor, then an existing
        /// anchor on or near the curve, then a new anchor made by splitting the curve. A click away
        /// from the curve clears the selection.
        /// </summary>
        public void DrawPadMouseDown(PictureBox pictureBoxCanvas, MouseEventArgs e, Point absoluteLocation)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The pixel is converted to unit coordinates with y flipped; for example, on a 400
                // by 200 canvas a click at (100, 50) gives (0.25, 0.75).
                float locX = (float) e.X/pictureBoxCanvas.ClientRectangle.Width;
                float locY = (pictureBoxCanvas.ClientRectangle.Height - (float) e.Y)
                             /pictureBoxCanvas.ClientRectangle.Height;
                // A handle counts only while an anchor is selected and the handle belongs to it:
                // index modulo 3 equal to 1 means its anchor is the previous index, otherwise the
                // next one. PointIsNearTangent runs first and updates tangentPointIndex even when
                // the later checks fail.
                if (PointIsNearTangent(locX, locY, energyProfile, ref tangentPointIndex) && editPointSelected &&
                    energyProfile[tangentPointIndex%3 == 1 ? tangentPointIndex - 1 : tangentPointIndex + 1].X == editingPoint.X &&
                    energyProfile[tangentPointIndex%3 == 1 ? tangentPointIndex - 1 : tangentPointIndex + 1].Y == editingPoint.Y)
                {
                    editPointSelected = true;
                    tangentPointSelected = true;
                }
                else if (PointIsNearBazierPath(locX, locY, energyProfile))
                {
                    // The click is near the curve. A nearby anchor is reused; otherwise the
                    // nearest segment is split and the new anchor is appended to editPoints and
                    // selected.
                    editPointIndex = -1;
                    if (!PointIsNearEditPoint(locX, locY, editPoints, ref editPointIndex))
                    {
                        float uOfNearestPoint = 0;
                        int controlPointIndex = 0;

                        GetNearestPointOnBazier(locX, locY, energyProfile, ref uOfNearestPoint,
                                                ref controlPointIndex);
                        editingPoint = SubdevideBezier(energyProfile, uOfNearestPoint, controlPointIndex);
                        editPoints.Add(editingPoint);
                        editPointIndex = editPoints.Count - 1;
                    }
                    else if (!(editPointIndex == -1))
                    {
                        editingPoint = editPoints[editPointIndex];
                    }
                    tangentPointSelected = false;
                    editPointSelected = true;
                }
                else
                {
                    // A click away from both the curve and the selected anchor's handles clears
                    // the selection, so later drags change nothing.
                    tangentPointSelected = false;
                    editPointSelected = false;
                }

                pictureBoxCanvas.Invalidate();
            }
        }

        /// <summary>
        /// Tracks the pointer for the crosshair and, while the left button is held, drags the part
        /// chosen on mouse down. Both drag branches find the selected anchor in energyProfile by
        /// coordinates and restrict it to indices divisible by three.
        /// </summary>
        public void DrawPadMouseMove(PictureBox pictureBoxCanvas, MouseEventArgs e)
        {
            // Computed once on the first move; maximumY and minimumY come from SetBackground. For
            // example, a range of 100 over 200 pixels gives a scaleY of 0.5.
            if (scaleX == -1 && scaleY == -1)
            {
                scaleX = 1;
                scaleY = (maximumY - minimumY)/pictureBoxCanvas.ClientRectangle.Height;
            }
            currentMousePount = new PointF(e.X, pictureBoxCanvas.ClientRectangle.Height - e.Y);
            if (e.Button == MouseButtons.Left)
            {
                float locX = (float) e.X/pictureBoxCanvas.ClientRectangle.Width;
                float locY = (pictureBoxCanvas.ClientRectangle.Height - (float) e.Y)
                             /pictureBoxCanvas.ClientRectangle.Height;
                if ((editPointSelected) && (!(tangentPointSelected))) //mouse down hits a point
                {
                    for (int i = 0; i < energyProfile.Count; i++)
                    {
                        if ((energyProfile[i].X == editingPoint.X) && (energyProfile[i].Y == editingPoint.Y) && (i%3 == 0))
                        {
                            ModifyLocation(ref locX, ref locY, i);

                            // The deltas are taken after clamping, so the handles move only as far
                            // as the anchor actually moved.
                            float deltaX = locX - editingPoint.X;
                            float deltaY = locY - editingPoint.Y;
                            // A new point object goes into both lists, so the coordinate match on
                            // the next move finds this anchor at its new position.
                            editingPoint = new LorderiaPoint(locX, locY);
                            energyProfile[i] = editingPoint;
                            editPoints[editPointIndex] = editingPoint;

                            // The neighbouring handles are read from the list and given the same
                            // deltaX and deltaY as the anchor; an interior anchor has two of them,
                            // an end anchor one.
                            if ((i > 0) && (i < energyProfile.Count - 1))
                            {
                                var prePoint = energyProfile[i - 1];
                                prePoint.X += deltaX;
                                var preCureent = energyProfile[i - 1];
                                preCureent.Y += deltaY;
                                var nexPoint = energyProfile[i + 1];
                                nexPoint.X += deltaX;
                                var nextCurrent = energyProfile[i + 1];
                                nextCurrent.Y += deltaY;
                            }
                            else if (i == energyProfile.Count - 1)
                            {
                                var prePoint = energyProfile[i - 1];
                                prePoint.X += deltaX;
                                var preCurrent = energyProfile[i - 1];
                                preCurrent.Y += deltaY;
                            }
                            else if (i == 0)
                            {
                                var nextPoint = energyProfile[i + 1];
                                nextPoint.X += deltaX;
                                var nextCurrent = energyProfile[i + 1];
                                nextCurrent.Y += deltaY;
                            }

                            break;
                        }
                    }
                }
                else if (editPointSelected && tangentPointSelected)
                {
                    // Handle drag. For an interior anchor the grabbed handle takes the clamped
                    // mouse position and the opposite handle is mirrored through the anchor by
                    // CalculateOtherEditingControlPoint.
                    for (int i = 0; i < energyProfile.Count; i++)
                    {
                        if ((energyProfile[i].X == editingPoint.X) && (energyProfile[i].Y == editingPoint.Y) &&
                            (i%3 == 0))
                        {
                            ModifyLocation(ref locX, ref locY, i);
                            if ((i > 0) && (i < energyProfile.Count - 1))
                            {
                                var newEditingControlPoint = new LorderiaPoint(locX, locY);
                                // An offset of -2 means the grabbed handle is i+1, so the opposite
                                // one is tangentPointIndex - 2, which is i-1. An offset of +2
                                // means the reverse. Halving the offset picks the same two slots
                                // relative to i below.
                                int tangentPointIndexOffset = 0;
                                if (tangentPointIndex > i)
                                {
                                    tangentPointIndexOffset = -2;
                                }
                                else
                                {
                                    tangentPointIndexOffset = 2;
                                }

                                LorderiaPoint newOtherEditingControlPoint =
                                    CalculateOtherEditingControlPoint(newEditingControlPoint,
                                                                      editingPoint,
                                                                      energyProfile[
                                                                          tangentPointIndex +
                                                                          tangentPointIndexOffset]);

                                energyProfile[i - tangentPointIndexOffset/2] = newEditingControlPoint;
                                energyProfile[i + tangentPointIndexOffset/2] = newOtherEditingControlPoint;
                            }
                            else if (i == 0)
                            {
                                // End anchors have only one handle, so it is set directly without
                                // mirroring.
                                var currentPoint = new LorderiaPoint(locX, locY);
                                energyProfile[i + 1] = currentPoint;
                            }
                            else if (i == energyProfile.Count - 1)
                            {
                                var currentPoint = new LorderiaPoint(locX, locY);
                                energyProfile[i - 1] = currentPoint;
                            }
                            break;
                        }
                    }
                }
            }
            // Repaints on every move, even with no button pressed, so the crosshair follows the
            // pointer.
            pictureBoxCanvas.Invalidate();
        }

        public void DrawPadMouseUp(PictureBox pictureBoxCanvas, MouseEventArgs e)
        {
            pictureBoxCanvas.Invalidate();
        }

        /// <summary>
        /// Draws full-width and full-height lines through the stored mouse position in pixel space,
        /// flipped so that y counts up from the bottom, which is how currentMousePount was stored.
        /// </summary>
        private void DrawSupports(Graphics g, PictureBox pictureBoxCanvas)
        {
            g.ResetTransform();
            g.ScaleTransform(1, -1, MatrixOrder.Append);
            g.TranslateTransform(0, pictureBoxCanvas.ClientRectangle.Height, MatrixOrder.Append);
            float locationX = currentMousePount.X;
            float locationY = currentMousePount.Y;
            g.DrawLine(transpearentBlackPen, 0, locationY, pictureBoxCanvas.ClientRectangle.Width, locationY);
            g.DrawLine(transpearentBlackPen, locationX, 0, locationX, pictureBoxCanvas.ClientRectangle.Height);
        }

        public void FillDataGrid(DataGridViewX dataGridView, bool showAll)
        {
        }

        /// <summary>
        /// Hands the whole control point list, handles included, to the helper, which turns it into
        /// the energy values.
        /// </summary>
        public float[] GetEnergyValues()
        {
            return PixelEnergyProfileEditingHelper.ConvertEnergyProfileToPoints(energyProfile);
        }

        /// <summary>
        /// Returns null when the stored string cannot be parsed by the helper.
        /// </summary>
        public int[] GetNonMarkingGrayLevels()
        {
            int[] returnValue;

            if (PixelEnergyProfileEditingHelper.TryParseNonSelectedRegions(nonMarkingGrayLevels, out returnValue))
            {
                return returnValue;
            }

            return null;
        }

        /// <summary>
        /// Draws the profile into a new bitmap: a light background, a 4 by 4 grid and the curve,
        /// with the unit coordinates scaled by width and height.
        /// </summary>
        public Bitmap GetThumbnail(int width, int height)
        {
            var thumbnail = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(thumbnail);
            g.Clear(Color.FromArgb(194, 217, 247));
            var whitePen = new Pen(Color.FromArgb(150, 180, 231));
            // With the default prepend order the translation applies first, so (x, y) maps to (x,
            // Height - y) and the curve is drawn with y upward.
            g.ScaleTransform(1, -1);
            g.TranslateTransform(0, -thumbnail.Height);
            var p1 = new LorderiaPoint(0, 1);
            var p2 = new LorderiaPoint(width - 2, height - 1);
            g.DrawRectangle(whitePen, p1.X, p1.Y, p2.X, p2.Y);
            const int lineCount = 4;
            for (int i = 0; i < lineCount; i++)
            {
                // The lines sit at quarters of the span and start at 0; for a width of 80, p2.X is
                // 78 and the lines fall at 0, 19.5, 39 and 58.5.
                float startX = (i*(p2.X - p1.X))/4f;
                g.DrawLine(whitePen, startX, p1.Y, startX, p2.Y);
            }
            for (int i = 0; i < lineCount; i++)
            {
                float startX = (i*(p2.Y - p1.Y))/4f;
                g.DrawLine(whitePen, p1.X, startX, p2.X, startX);
            }
            var bluePen = new Pen(Color.Blue);
            // Stops once fewer than four points remain, just as Draw does, so a trailing partial
            // segment is not drawn.
            for (int i = 0; i < energyProfile.Count; i += 3)
            {
                if (energyProfile.Count < i + 4)
                {
                    return thumbnail;
                }
                g.DrawBezier(bluePen,
                             energyProfile[i].X*width, energyProfile[i].Y*height,
                             energyProfile[i + 1].X*width, energyProfile[i + 1].Y*height,
                             energyProfile[i + 2].X*width, energyProfile[i + 2].Y*height,
                             energyProfile[i + 3].X*width, energyProfile[i + 3].Y*height);
            }

            return thumbnail;
        }

        public int[] GetUsedGrayLevels()
        {
            return usedGrayLevels;
        }

        public object OnDataGridDataError(int rowIndex, int columnIndex)
        {
            return null;
        }

        public IEnergyProfileObject RecreateWithGivenProfile(IEnergyProfileObject source)
        {
            return this;
        }

        /// <summary>
        /// Writes the point count, the points last-to-first, then the description and
        /// nonMarkingGrayLevels; Deserialize depends on this exact order.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(energyProfile.Count);
            for (int i = energyProfile.Count - 1; i >= 0; i--)
            {
                energyProfile[i].Serialize(writer);
            }

            SerializeHelper.SerializeStringAsBytes(writer, description);
            SerializeHelper.SerializeStringAsBytes(writer, nonMarkingGrayLevels);
        }

        /// <summary>
        /// Records the axis ranges and grid units used by DrawGrids and CurrentPoint, and paints
        /// tick marks, tick labels and axis names into a bitmap that becomes the background box's
        /// image. Positions are offset by the canvas Location, so the canvas is expected to lie
        /// within the background box's area.
        /// </summary>
        public void SetBackground(PictureBox pictureBoxBackground, PictureBox pictureBoxCanvas, int[] presentGrayLevels,
                                  float minimumX, float maximumX, float minimumY, float maximumY, float unitLengthY,
                                  string axisXName, string axisYName)
        {
            usedGrayLevels = presentGrayLevels;
            // The X grid unit is fixed at 64 axis units whatever the caller's range.
            float unitLengthX = 64f;
            this.minimumX = minimumX;
            this.minimumY = minimumY;
            this.maximumX = maximumX;
            this.maximumY = maximumY;
            this.unitLengthX = unitLengthX;
            this.unitLengthY = unitLengthY;
            const float zeroScaleOffsetY = 5f;
            var background = new Bitmap(pictureBoxBackground.Width, pictureBoxBackground.Height);
            Graphics g = Graphics.FromImage(background);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            float textWidthHeightApproximateRatio = 5;
            // One tick more than fits the range is drawn, and a tick past the right edge is pulled
            // in to Width - 1. For example, a range of 0 to 256 on 512 pixels gives ticks at 0,
            // 128, 256, 384 and 512, and the tick for 320, at 640, lands at 511.
            for (int i = 0; i <= (int) ((maximumX - minimumX)/unitLengthX) + 1; i++)
            {
                float number = unitLengthX*i;
                // Every label except the first is one less than its tick value, so the labels read
                // 0, 63, 127 and so on.
                float cellNumberSmall = i == 0 ? 0 : unitLengthX*i - 1;
                float startX = number*(pictureBoxCanvas.Width/(maximumX - minimumX));
                if (startX > pictureBoxCanvas.Width)
                {
                    startX = pictureBoxCanvas.Width - 1;
                }
                g.DrawLine(gridDrawingPen,
                           startX + pictureBoxCanvas.Location.X,
                           pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height,
                           startX + pictureBoxCanvas.Location.X,
                           pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height + zeroScaleOffsetY); //下方单位竖条
                // Centring assumes about 5 pixels per character and uses the length of the tick
                // value, not of the printed label.
                float textStartX = startX - number.ToString(CultureInfo.InvariantCulture).Length*textWidthHeightApproximateRatio/2; //水平单位文本
                g.DrawString(cellNumberSmall.ToString(CultureInfo.CurrentCulture),
                             gridCoordinateFont, fontBrush,
                             new PointF(textStartX + pictureBoxCanvas.Location.X,
                                        pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height +
                                        zeroScaleOffsetY + 5)); //下方单位文本

            }
            g.DrawString(axisXName,
                         gridLableFont, fontBrush,
                         new PointF(pictureBoxCanvas.Location.X + (pictureBoxCanvas.Width/2) -
                                    axisXName.Length*textWidthHeightApproximateRatio/2,
                                    pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height + zeroScaleOffsetY + 17)); //下方单位总文字

            const float textOffsetX = 4;
            // The Y labels count up from 0 in steps of unitLengthY whatever minimumY is, with one
            // tick for each whole unit in the range.
            for (int i = 0; i <= (int) ((maximumY - minimumY)/unitLengthY); i++)
            {
                float number = unitLengthY*i;
                float startY = number*(pictureBoxCanvas.Height/(maximumY - minimumY));
                g.DrawLine(gridDrawingPen, pictureBoxCanvas.Location.X,
                           pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height - startY,
                           pictureBoxCanvas.Location.X - zeroScaleOffsetY,
                           pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height - startY); //左方单位竖条
                float textStartY = number.ToString(CultureInfo.CurrentCulture).Length*textWidthHeightApproximateRatio;
                g.DrawString(number.ToString(CultureInfo.CurrentCulture),
                             gridCoordinateFont, fontBrush,
                             new PointF(pictureBoxCanvas.Location.X - textStartY - 5,
                                        pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height - startY - textOffsetX));
            }
            // A 90-degree rotation followed by scaling by (-1, -1) maps the drawing point (x, y)
            // to (y, -x), so the text runs bottom-to-top at 15 pixels from the left, centred on
            // the canvas height.
            g.RotateTransform(90f, MatrixOrder.Append);
            g.ScaleTransform(-1, -1, MatrixOrder.Append);
            g.DrawString(axisYName, gridLableFont, fontBrush,
                         new PointF(-(pictureBoxCanvas.Height/2 + pictureBoxCanvas.Location.Y +
                                      axisYName.Length*textWidthHeightApproximateRatio/2), 15));
            pictureBoxBackground.Image = background;
        }

        public void SetUsedGrayLevels(int[] usedGrayLevels)
        {
            this.usedGrayLevels = usedGrayLevels;
        }

        #endregion

        #region DrawGrids

        /// <summary>
        /// Draws a one-pixel border and grid lines at each unit of both axes in raw canvas pixels;
        /// the units and ranges must already have been set by SetBackground.
        /// </summary>
        private void DrawGrids(Graphics g, PictureBox pictureBoxCanvas)
        {
            g.ResetTransform();
            g.DrawRectangle(gridDrawingPen, 0, 0, pictureBoxCanvas.ClientRectangle.Width - 1,
                            pictureBoxCanvas.ClientRectangle.Height - 1);
            // Unlike the tick marks in SetBackground, this loop stops at the last whole unit
            // inside the range.
            for (int i = 0; i <= (int)((maximumX - minimumX)/unitLengthX); i++)
            {
                float number = unitLengthX * i;
                float startX = number * (pictureBoxCanvas.Width / (maximumX - minimumX));
                g.DrawLine(gridDrawingPen, startX, pictureBoxCanvas.Location.Y + pictureBoxCanvas.Height, startX, 0);
            }

            for (int i = 0; i <= (int)((maximumY - minimumY) / unitLengthY); i++)
            {
                float number = unitLengthY * i;
                float startY = number * (pictureBoxCanvas.Height / (maximumY - minimumY));
                g.DrawLine(gridDrawingPen, 0, pictureBoxCanvas.Height - startY, pictureBoxCanvas.Width, pictureBoxCanvas.Height - startY);
            }
        }

        #endregion

        #region Properties

        public bool AcceptDataGridChanges
        {
            get { return acceptDataGridChanges; }
            set { acceptDataGridChanges = value; }
        }

        /// <summary>
        /// X stays in pixels because scaleX is 1, while Y is converted to axis units with scaleY;
        /// both are zero until the first mouse move has set the scales.
        /// </summary>
        public PointF CurrentPoint
        {
            get { return new PointF(currentMousePount.X*scaleX, currentMousePount.Y*scaleY); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public EnergyProfileEditMode EditMode
        {
            get { return EnergyProfileEditMode.Bezier; }
        }

        /// <summary>
        /// A read-only view of the live list, so later edits show through it; it holds handles as
        /// well as anchors.
        /// </summary>
        public ReadOnlyCollection<LorderiaPoint> EnergyProfile
        {
            get { return energyProfile.AsReadOnly(); }
        }

        public string NonMarkingGrayLevelsString
        {
            get { return nonMarkingGrayLevels; }
            set { nonMarkingGrayLevels = value; }
        }

        #endregion

        #region Events

        public event EventHandler DataModified;

        #endregion
    }
}

/*
 * Defines a serializable path-like entity holding typed points: figure starts, line-to points and
 * quadratic spline points. Explode walks the list with an index that each case advances itself and
 * turns it into edges: lines for LINETO, and cubic Béziers, via
 * LORDERIAUtility.MakeBezierFromQBSpline, for runs of spline points. Each figure is closed back to
 * its start. Move, scale and rotate apply to every point in place. Clone copies each point.
 * Serialization stores the point list after the base entity's data.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAPolyDraw : LORDERIAEntity
    {
        private ArrayList ptList = new ArrayList();

        public ArrayList PointList
        {
            set { ptList = value; }
            get { return ptList; }
        }

        /// <summary>
        /// Out-of-range reads return null and out-of-range writes are silently ignored.
        /// </summary>
        public LORDERIAPointEx this[int index]
        {
            set
            {
                if ((index >= 0) && (index <= ptList.Count - 1))
                {
                    ptList[index] = value;
                }
            }
            get
            {
                if ((index >= 0) && (index <= ptList.Count - 1))
                {
                    return (LORDERIAPointEx)ptList[index];
                }
                else
                {
                    return null;
                }
            }
        }

        public LORDERIAPolyDraw()
            : base()
        {
            entityType = EN_EntityType.POLYDRAW;
        }

        public ArrayList Explode()
        {
            // OldPoint tracks the current pen position and NewPoint the start of the current
            // figure.
            LORDERIAPointEx OldPoint = new LORDERIAPointEx();
            ArrayList EdgeList = new ArrayList();
            if (this.PointList.Count != 0)
            {
                LORDERIAPointEx NewPoint = new LORDERIAPointEx();
                for (int i = 0; i < this.PointList.Count; )
                {
                    switch (this[i].PointType)
                    {
                        case EN_PointType.POINT:
                            // A new figure start first closes the previous figure. For POINT(0,0),
                            // LINETO(1,0), LINETO(1,1), POINT(5,5), the edges are (0,0)-(1,0),
                            // (1,0)-(1,1), then the closing edge (1,1)-(0,0).
                            if (i != 0)
                            {
                                LORDERIALine AddLine = new LORDERIALine();
                                AddLine.StartPoint.X = OldPoint.X;
                                AddLine.StartPoint.Y = OldPoint.Y;
                                AddLine.EndPoint.X = NewPoint.X;
                                AddLine.EndPoint.Y = NewPoint.Y;

                                EdgeList.Add(AddLine);
                            }
                            OldPoint.X = this[i].X;
                            OldPoint.Y = this[i].Y;
                            NewPoint.X = this[i].X;
                            NewPoint.Y = this[i].Y;
                            i++;

                            break;
                        case EN_PointType.LINETO:
                            AddPolyDrawLines(this, ref i, ref OldPoint, EdgeList);
                            break;
                        case EN_PointType.OFFCURVE_QSPLINETO:
                            AddPolyDrawBeziers(this, ref i, ref OldPoint, EdgeList);
                            break;
                        // Any other type, including an ONCURVE_QSPLINETO not reached through a
                        // spline run, is skipped.
                        default:
                            i++;
                            break;
                    }
                }
                // Closes the last figure. When that figure is a lone POINT, as (5,5) above, this
                // is a zero-length line.
                LORDERIALine EndLine = new LORDERIALine();
                EndLine.StartPoint.X = OldPoint.X;
                EndLine.StartPoint.Y = OldPoint.Y;
                EndLine.EndPoint.X = NewPoint.X;
                EndLine.EndPoint.Y = NewPoint.Y;

                EdgeList.Add(EndLine);
            }

            return EdgeList;
        }
        private void AddPolyDrawBeziers(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx curPoint, ArrayList edgeList)
        { // k starts at bezier 0, ends at bezier N inclusive
            LORDERIAPointEx[] PointSet1, PointSet2;
            PointSet1 = new LORDERIAPointEx[3]; //spline start, 2 control
            PointSet2 = new LORDERIAPointEx[4]; //bezier start, 2 control, end

            // Each off-curve point followed by another off-curve point is a control point, and the
            // curve piece ends at the midpoint of the two. The run must end in an
            // ONCURVE_QSPLINETO point, or PointList[k + 1] runs past the end and throws. From
            // (0,0), off (2,2), off (4,2), on (6,0) gives the pieces control (2,2) ending at
            // (3,2), then control (4,2) ending at (6,0).
            while (((LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k + 1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
            {
                // A copy is needed because curPoint is modified in place after each piece.
                PointSet1[0] = (LORDERIAPointEx)curPoint.Clone();
                PointSet1[1] = (LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k];
                PointSet1[2] = new LORDERIAPointEx
                {
                    X = (((LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k]).X + ((LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k + 1]).X) / 2,
                    Y = (((LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k]).Y + ((LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k + 1]).Y) / 2
                };
                LORDERIAUtility.MakeBezierFromQBSpline(PointSet1, PointSet2);
                LORDERIAEntity temp = new LORDERIADeg3Bezier(PointSet2);
                edgeList.Add(temp);
                // The next piece starts where this cubic ends.
                curPoint.X = PointSet2[3].X;
                curPoint.Y = PointSet2[3].Y;
                k = k + 1;
            }

            // Final piece: point k is the control point and point k+1 is the on-curve end. k is
            // left just past that end point.
            PointSet1[0] = (LORDERIAPointEx)curPoint.Clone();
            PointSet1[1] = (LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k++];
            PointSet1[2] = (LORDERIAPointEx)((LORDERIAPolyDraw)polyEty).PointList[k++];
            LORDERIAUtility.MakeBezierFromQBSpline(PointSet1, PointSet2);
            LORDERIAEntity bezier = new LORDERIADeg3Bezier(PointSet2);
            edgeList.Add(bezier);
            curPoint.X = PointSet2[3].X;
            curPoint.Y = PointSet2[3].Y;
        }
        /// <summary>
        /// Adds a line from the current point to point k, makes point k the current point and
        /// advances k by one.
        /// </summary>
        private void AddPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx curPoint, ArrayList edgeList)
        {
            LORDERIALine line = new LORDERIALine();
            line.StartPoint.X = curPoint.X;
            line.StartPoint.Y = curPoint.Y;
            line.EndPoint.X = polyEty[k].X;
            line.EndPoint.Y = polyEty[k].Y;
            edgeList.Add(line);
            curPoint.X = line.EndPoint.X;
            curPoint.Y = line.EndPoint.Y;
            k = k + 1;
        }
        #region ICloneable Members

        public override object Clone()
        {
            LORDERIAPolyDraw clone = new LORDERIAPolyDraw();
            CopyEntityFields(clone);
            // Each point is cloned, so moving or scaling the clone leaves the original's points
            // alone; the point's Clone drops its type, which is copied here.
            foreach (LORDERIAPointEx p in this.ptList)
            {
                LORDERIAPointEx point = (LORDERIAPointEx)p.Clone();
                point.PointType = p.PointType;
                clone.ptList.Add(point);
            }
            return clone;
        }

        #endregion

        #region LORDERIAEntity Members

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InserPos)
        {
            // Points are changed in place, and an exploded edge list has to be rebuilt afterwards.
            foreach (LORDERIAPointEx pt1 in ptList)
            {
                pt1.SetNewPos(BasePos, InserPos);
            }
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            foreach (LORDERIAPointEx pt1 in ptList)
            {
                pt1.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }

        public override void SetNewAngle(double Angle)
        {
            foreach (LORDERIAPointEx pt1 in ptList)
            {
                pt1.SetNewAngle(Angle);
            }
        }

        public void SetNewAngle(double Angle, LORDERIAPointEx basePoint)
        {
            foreach (LORDERIAPointEx pt1 in ptList)
            {
                pt1.SetNewAngle(Angle, basePoint);
            }
        }

        #endregion

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The whole point list is stored as one value under "pointList".
            info.AddValue("pointList", ptList);
        }

        protected LORDERIAPolyDraw(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // For older file versions ptList keeps its field initializer, an empty list, since
            // that initializer also runs in this constructor.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.ptList = (ArrayList) info.GetValue("pointList", typeof(ArrayList));
            }
           
        }

        #endregion
    }
}

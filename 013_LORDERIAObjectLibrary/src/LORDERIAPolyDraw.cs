/*
 * Holds a path as a list of typed points and turns it into separate drawable edges. Explode walks
 * the list with a moving current point. A POINT entry starts a new figure and closes the previous
 * one, a LINETO adds a straight line, and a run of off-curve quadratic points becomes one or more
 * cubic Bezier curves. The two private helpers advance the shared index k and update the current
 * point in place, so Explode's loop resumes right after the points they consumed. Transforms and
 * cloning act on each stored point.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAPolyDraw:LORDERIAEntity
	{
        # region Variable defination
        private ArrayList ptList;
        #endregion

        # region Constructor
        public LORDERIAPolyDraw()
        { 
            ptList = new ArrayList();
            entityType = EN_EntityType.POLYDRAW;
        }

        /// <summary>
        /// Point data is read only for files at or after FirstModifiedVersion; older files load
        /// with an empty list.
        /// </summary>
        protected LORDERIAPolyDraw(SerializationInfo info, StreamingContext context):base(info,context)
        {
            ptList = new ArrayList();  
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                ptList = (ArrayList)info.GetValue("pointList", typeof(ArrayList));
            }
        }
        #endregion

        #region Private method
        
        /// <summary>
        /// Expects k on an off-curve point and expects the run to end in an ONCURVE_QSPLINETO
        /// point, since the k+1 lookahead would read past the list otherwise. Each pair of
        /// consecutive off-curve points implies an on-curve point at their midpoint, which splits
        /// the run into quadratic pieces. Example: current (0,0), off-curve (2,2) and (4,2),
        /// on-curve (6,0). The first piece ends at the midpoint (3,2), the last piece ends at
        /// (6,0), and k moves past it.
        /// </summary>
        private void AddPolyDrawBeziers(LORDERIAPolyDraw polyEty,ref int k,ref LORDERIAPointEx curPoint,ArrayList edgeList)
        {
            LORDERIAPointEx[] points = new LORDERIAPointEx[3];
            LORDERIAPointEx[] newPoints = new LORDERIAPointEx[4]; 
            LORDERIAEntity et=null;
            while(((LORDERIAPointEx)polyEty.PointList[k+1]).PointType!=EN_PointType.ONCURVE_QSPLINETO)
            {   
                // Quadratic spline object conversion To Bazier curve object
                points[0] =(LORDERIAPointEx) curPoint.Clone();  
                points[1] =(LORDERIAPointEx) polyEty.PointList[k];
                LORDERIAPointEx p=new LORDERIAPointEx();
                // Midpoint of this control point and the next; (2,2) and (4,2) give (3,2).
                p.X=(((LORDERIAPointEx)polyEty.PointList[k]).X+((LORDERIAPointEx)polyEty.PointList[k+1]).X)/2.0;
                p.Y=(((LORDERIAPointEx)polyEty.PointList[k]).Y+((LORDERIAPointEx)polyEty.PointList[k+1]).Y)/2.0;
                LORDERIAPointEx p1=p;
                points[2] = p1;
              
                LORDERIAUtility.MakeBezierFromQBSpline(points, newPoints); 
                et=new LORDERIADeg3Bezier(newPoints);
                edgeList.Add(et);
                // curPoint is the caller's start-point object, so updating its fields here also
                // moves Explode's current position.
                curPoint.X=newPoints[3].X;
                curPoint.Y=newPoints[3].Y;
                k=k+1;
            }
                     
            // Cloned because curPoint is changed below; storing the live object would let those
            // later edits alter this curve's start.
            points[0] =(LORDERIAPointEx) curPoint.Clone();  
            // Consumes the last off-curve point and the on-curve end point, leaving k on the entry
            // after the run.
            points[1] =(LORDERIAPointEx)polyEty.PointList[k++];
            points[2] =(LORDERIAPointEx)polyEty.PointList[k++]; 
            
            LORDERIAUtility.MakeBezierFromQBSpline(points, newPoints); 
            et=new LORDERIADeg3Bezier(newPoints); 
            edgeList.Add(et);
            curPoint.X=newPoints[3].X;
            curPoint.Y=newPoints[3].Y;
        }

        private void AddPolyDrawLines(LORDERIAPolyDraw polyEty,ref int k,ref LORDERIAPointEx curPoint,ArrayList edgeList)
        {   
            // Copies coordinates into the line's own points instead of sharing point objects, so
            // later edits to curPoint do not move this line.
            LORDERIALine line = new LORDERIALine(); 
            line.StartPoint.X=curPoint.X;
            line.StartPoint.Y=curPoint.Y;
            line.EndPoint.X=polyEty[k].X;
            line.EndPoint.Y=polyEty[k].Y;
      
            edgeList.Add(line);
            curPoint.X=line.EndPoint.X;
            curPoint.Y=line.EndPoint.Y;
            k=k+1;
        }  
        #endregion

        # region Public method
        public override object Clone()
        {
            LORDERIAPolyDraw clone=new LORDERIAPolyDraw();
            this.CopyEntityFields(clone);  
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

        public ArrayList Explode()
        {
            LORDERIAPointEx startPt=new LORDERIAPointEx();
            ArrayList edgeList =new ArrayList();

            // An empty path yields an empty list and skips the closing line added at the end.
            if (this.PointList.Count == 0)
                return edgeList;

            LORDERIAPointEx firstPt = new LORDERIAPointEx();

            for (int k = 0; k < this.PointList.Count; )
            {
                switch (this[k].PointType)
                {
                    case EN_PointType.POINT:
                        // At k == 0 there is no earlier figure to close; any later POINT entry
                        // first adds a line back to the previous figure's start.
                        if (k != 0)
                        {
                            LORDERIAEntity enity = new LORDERIALine();
                            ((LORDERIALine)enity).StartPoint.X = startPt.X;
                            ((LORDERIALine)enity).StartPoint.Y = startPt.Y;
                            ((LORDERIALine)enity).EndPoint.X = firstPt.X;
                            ((LORDERIALine)enity).EndPoint.Y = firstPt.Y;
                            edgeList.Add(enity);
                        }
                        startPt.X = this[k].X;
                        startPt.Y = this[k].Y;
                        firstPt.X = this[k].X;
                        firstPt.Y = this[k].Y;
                        k++;
                        break;
                    case EN_PointType.LINETO:	// line
                        AddPolyDrawLines(this, ref k, ref startPt, edgeList);
                        break; 
                    case EN_PointType.OFFCURVE_QSPLINETO:
                        AddPolyDrawBeziers(this, ref k, ref startPt, edgeList);
                        break;
                    // Other point types, including an ONCURVE_QSPLINETO not reached through a run,
                    // are skipped one at a time.
                    default:
                        k++;
                        break;
                }
            }

            // The last figure is always closed, even when the current point already equals its
            // start, which then adds a zero-length line.
            LORDERIAEntity curv = new LORDERIALine();
            ((LORDERIALine)curv).StartPoint.X = startPt.X;
            ((LORDERIALine)curv).StartPoint.Y = startPt.Y;
            ((LORDERIALine)curv).EndPoint.X = firstPt.X;
            ((LORDERIALine)curv).EndPoint.Y = firstPt.Y; 
            edgeList.Add(curv);  
            return edgeList;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info,context);
            info.AddValue("pointList",ptList);
        }

        public override void SetNewAngle(double Angle)
        {                 
            foreach (LORDERIAPointEx p in ptList)
            {
                p.SetNewAngle(Angle);
            }
        }

        /// <summary>
        /// Not an override: rotates each point about basePoint, while the override above uses each
        /// point's one-argument form.
        /// </summary>
        public void SetNewAngle(double Angle, LORDERIAPointEx basePoint)
        {                 
            foreach (LORDERIAPointEx p in ptList)
            {
                p.SetNewAngle(Angle,basePoint);
            }
        }


        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InserPos)
        {             
            foreach (LORDERIAPointEx p in ptList)
                p.SetNewPos(BasePos, InserPos); 
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {    
            foreach (LORDERIAPointEx p in ptList)
                p.SetNewScaleFac(ScaleFacX, ScaleFacY); 
            
        }
        #endregion

        #region Property
        public LORDERIAPointEx this[int index]
        {
            get
            {
                // Out-of-range reads return null instead of throwing, for example index 3 on a
                // three-point list. Out-of-range writes are ignored.
                if (index >= 0 && index <= ptList.Count - 1)
                {
                    return (LORDERIAPointEx)ptList[index];
                }
                return null;
            }
            set
            {
                if (index >= 0 && index <= ptList.Count - 1)
                {
                    ptList[index] = value;
                }
            }
        }
        public ArrayList PointList
        {
            get { return ptList; }
            set { ptList = value; }
        }
        #endregion
    }
}

/*
 * Holds a spline entity as plain data: a flag, a degree, start and end tangent components, three
 * tolerances, a knot array, control points and fit points, plus a separate count for each of the
 * three arrays. No curve is evaluated here. Transforms go to the stored points, FindExtents and
 * ADDProximityPoint read the control points, and Clone copies everything into new arrays. Clone,
 * FindExtents and ADDProximityPoint go by the counts rather than the array lengths, so callers
 * must keep the counts in step with the arrays they assign. Serialization writes every field under
 * its own key and reads them back only for versions at least FirstModifiedVersion.
 */
namespace VALDETIA
{
    using System;
    using System.Collections;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Permissions;
    
    internal partial class DXFTools
    {
        [
            Serializable(),
        ]


        public class LORDERIASpline : LORDERIAEntity
        {
            #region Data Banks
            /// <summary>
            /// Stored, cloned and serialized as given; no method here interprets the flag bits or
            /// the degree.
            /// </summary>
            private int splineFlag;
            private int splineDegree;

            /// <summary>
            /// Tangent components kept as raw numbers. SetNewPos, SetNewScaleFac and SetNewAngle
            /// change only points, so these values stay as stored after a transform.
            /// </summary>
            private double startTanXkVal;
            private double startTanYVal;

            private double endTanXVal;
            private double endTanYVal;

            /// <summary>
            /// The three tolerances are only stored, cloned and serialized here.
            /// </summary>
            private double kntTolerance;
            private double ctrlTolerance;
            private double fitToleranceVal;

            /// <summary>
            /// The counts are kept apart from the arrays: assigning Knots, ControlPoints or
            /// FitPoints does not update them, and no method here derives them from array lengths.
            /// </summary>
            private int controlPointsCount;
            private int fitPointsCount;
            private int knotsCount;

            /// <summary>
            /// The knot values, sized by whoever assigns Knots. AddKnot writes only into slots that
            /// already exist.
            /// </summary>
            private double[] knotSet;
            
            private LORDERIAPointEx[] controlPointSet;
            private LORDERIAPointEx[] fitPointSet;
            #endregion
            #region Public Properties
            
            public int Flag
            {

                get
                {
                    return splineFlag;
                }
                set 
                {

                    splineFlag = value;

                }
            }
			
            public int Degree
            {

                get
                {
                    return splineDegree;
                }
                set 
                {

                    splineDegree = value;

                }
            }
            
            public double StartTangentX
            {

                get
                {
                    return startTanXkVal;
                }
                set 
                {

                    startTanXkVal = value;

                }
            }
            
            
            public double StartTangentY
            {

                get
                {
                    return startTanYVal;
                }
                set 
                {

                    startTanYVal = value;

                } 

            }
						
            public double EndTangentX
            {

                get
                {
                    return endTanXVal;
                }
                set 
                {

                    endTanXVal = value;

                }
            }
			
            public double EndTangentY
            {

                get
                {
                    return endTanYVal;
                }
                set 
                {

                    endTanYVal = value;

                }
            }
			
            public int NoOfControlPoints
            {

                get
                {
                    return controlPointsCount;
                }
                set 
                {

                    controlPointsCount = value;

                }
            }
	
            
            public int NoOfFitPoints
            {

                get
                {
                    return fitPointsCount;
                }
                set 
                {

                    fitPointsCount = value;

                }

            }
						
            public int NoOfKnots
            {

                get
                {
                    return knotsCount;
                }
                set 
                {

                    knotsCount = value;

                }
            }

            public double KnotTolerance
            {

                get
                {
                    return kntTolerance;
                }
                set 
                {

                    kntTolerance = value;

                }
            }
            
            public double ControlTolerance
            {

                get
                {
                    return ctrlTolerance;
                }
                set 
                {

                    ctrlTolerance = value;

                }
            }
            
            public double FitTolerance
            {

	            get
	            {
	                return fitToleranceVal;
	            }
	            set 
	            {
	
	                fitToleranceVal = value;
	
	            }
            }
            
            /// <summary>
            /// Knots, ControlPoints and FitPoints return and store the live arrays, so edits made
            /// through them change this spline directly.
            /// </summary>
            public double[] Knots
            {

                get
                {
                    return knotSet;

                }
                set 
                {

                    knotSet = value;

                }

            }
            
            public LORDERIAPointEx[] ControlPoints
            {

                get
                {
                    return controlPointSet;

                }
                set 
                {

                    controlPointSet = value;

                }

            }
            
            public LORDERIAPointEx[] FitPoints
            {

                get
                {
                    return fitPointSet;

                }
                set 
                {

                    fitPointSet = value;

                }

            }       
            #endregion

            #region Constructor
            
            /// <summary>
            /// Starts with zero counts and empty, non-null arrays, so the transform loops and Clone
            /// have nothing to visit and nothing to dereference.
            /// </summary>
            public LORDERIASpline() : base()
            {
                
                this.entityType = EN_EntityType.SPLINE;

                splineFlag = 0;
                splineDegree = 0;

                startTanXkVal = 0.0f;
                startTanYVal = 0.0f;                                

                endTanXVal = 0.0f;
                endTanYVal = 0.0f;

                kntTolerance = 0.0f;
                ctrlTolerance = 0.0f;
                fitToleranceVal = 0.0f;

                controlPointsCount = 0;
                fitPointsCount = 0;
                knotsCount = 0;

                knotSet = new double[0];
                controlPointSet = new LORDERIAPointEx[0];
                fitPointSet = new LORDERIAPointEx[0];

            }
            #endregion

            #region Public Methods
            
            /// <summary>
            /// Writes val into an existing slot. An index outside the array is ignored rather than
            /// raising an error, and the array never grows: with Knots set to new double[8],
            /// AddKnot(8, 1.0) changes nothing.
            /// </summary>
            public void AddKnot(int index, double val)
            {
                if (index >= 0 && index <= this.knotSet.Length - 1)
                {

                    this.knotSet[index] = val;

                }

            }
            
            /// <summary>
            /// Puts a new point object at index, replacing what was there. Indexes outside the
            /// array are ignored, so ControlPoints must be sized before this is called.
            /// </summary>
            public void AddControlPoint(int index)
            {
                if (index >= 0 && index <= this.controlPointSet.Length - 1)
                {
	            
                    this.controlPointSet[index] = new LORDERIAPointEx();	
	
	            }
	
            }

            /// <summary>
            /// Same rule for fit points: the FitPoints array must already be long enough, or the
            /// call does nothing.
            /// </summary>
            public void AddFitPoint(int index)
            {
                if (index >= 0 && index <= this.fitPointSet.Length - 1)
                {
	            
                    this.fitPointSet[index] = new LORDERIAPointEx();
	
	            }
	
            }
            #endregion


            /// <summary>
            /// Scalars are copied directly and the knots with Array.Clone, which is enough for an
            /// array of doubles. Control and fit points are cloned one at a time, so the copy
            /// shares no point objects with this spline.
            /// </summary>
            public override object Clone()
            {
                LORDERIASpline newSpline = new LORDERIASpline();

                this.CopyEntityFields(newSpline);

                newSpline.splineFlag = this.splineFlag;
                newSpline.knotSet = (double[])this.knotSet.Clone();
                newSpline.splineDegree = this.splineDegree;
                newSpline.startTanXkVal = this.startTanXkVal;
                newSpline.startTanYVal = this.startTanYVal;
                newSpline.endTanXVal = this.endTanXVal;
                newSpline.endTanYVal = this.endTanYVal;
                newSpline.kntTolerance = this.kntTolerance;
                newSpline.ctrlTolerance = this.ctrlTolerance;
                newSpline.fitToleranceVal = this.fitToleranceVal;
                newSpline.controlPointsCount = this.controlPointsCount;
                newSpline.fitPointsCount = this.fitPointsCount;
                newSpline.knotsCount = this.knotsCount;

                // The new arrays are sized by NoOfControlPoints and NoOfFitPoints, not by the
                // source lengths. Points past those counts are not copied, and a count larger than
                // its source array makes the copy loop index past the end.
                newSpline.ControlPoints = new LORDERIAPointEx[this.NoOfControlPoints];
                newSpline.fitPointSet = new LORDERIAPointEx[this.NoOfFitPoints];

                for (int cp = 0; cp < this.NoOfControlPoints ; cp++)
                {

                    newSpline.ControlPoints[cp] = (LORDERIAPointEx)this.ControlPoints[cp].Clone();

                }
                for (int fitPts = 0; fitPts < this.NoOfFitPoints ; fitPts++)
                {

                    newSpline.fitPointSet[fitPts] = (LORDERIAPointEx)this.fitPointSet[fitPts].Clone();

                }


                return newSpline;
            }

            /// <summary>
            /// Moves control and fit points alike. Both arrays are checked for null here,
            /// because deserialization can assign either array from the stream.
            /// </summary>
            public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
            {

                // With no braces, this null test covers only the foreach that follows it.
                if(this.controlPointSet != null)
                foreach (LORDERIAPointEx cpSet in this.ControlPoints)
                {

                    cpSet.SetNewPos(BasePos, InsertPos);

                }

                if(this.fitPointSet != null)
                {

                    foreach (LORDERIAPointEx fitSet in this.fitPointSet)
                    {

                        fitSet.SetNewPos(BasePos, InsertPos);

                    }

                }

            }

            public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
            {

                foreach (LORDERIAPointEx cpSet in this.ControlPoints)
                {

                    cpSet.SetNewScaleFac(ScaleFacX, ScaleFacY);

                }

                if(this.fitPointSet != null)
                {

                    foreach (LORDERIAPointEx fitSet in this.fitPointSet)
                    {

                        fitSet.SetNewScaleFac(ScaleFacX, ScaleFacY);

                    }

                }

            }

            /// <summary>
            /// Rotates the control points and, when that array exists, the fit points. The tangent
            /// components are left as stored.
            /// </summary>
            public override void SetNewAngle(double Angle)
            {

                foreach (LORDERIAPointEx cpSet in this.ControlPoints)
                {

                    cpSet.SetNewAngle(Angle);

                }

                if(this.fitPointSet != null)
                {

                    foreach (LORDERIAPointEx fitSet in this.fitPointSet)
                    {

                        fitSet.SetNewAngle(Angle);

                    }

                }
            
            }

            /// <summary>
            /// The box spans the control points rather than points on the curve itself. With a zero
            /// count it returns false and leaves both output points unchanged.
            /// </summary>
            public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
            {
                if(this.controlPointsCount > 0)
                {
                    entityLowerLeftPt.X = double.PositiveInfinity;
                    entityLowerLeftPt.Y = double.PositiveInfinity;

                    entityUpperRightPt.X = double.NegativeInfinity;
                    entityUpperRightPt.Y = double.NegativeInfinity;

                    // Only the first controlPointsCount entries are visited, so any entries beyond
                    // the count are left out of the box.
                    for (int i = 0; i < this.controlPointsCount; i++)
                    {
                        LORDERIAPointEx CurrentPt = this.controlPointSet[i];
                        if (CurrentPt.X < entityLowerLeftPt.X)
                        {
                            entityLowerLeftPt.X = CurrentPt.X;
                        }
                        if (CurrentPt.Y < entityLowerLeftPt.Y)
                        {
                            entityLowerLeftPt.Y = CurrentPt.Y;
                        }
                        if (CurrentPt.X > entityUpperRightPt.X)
                        {
                            entityUpperRightPt.X = CurrentPt.X;
                        }
                        if (CurrentPt.Y > entityUpperRightPt.Y)
                        {
                            entityUpperRightPt.Y = CurrentPt.Y;
                        }
                    }
                    return true;
                }
                else
                    return false;
            }

            /// <summary>
            /// Adds the first control point and the one at controlPointsCount − 1. With a count of
            /// 1, the same point is added twice.
            /// </summary>
            public override ArrayList ADDProximityPoint(ArrayList proximityList)
            {
                proximityList.Add(controlPointSet[0]);
                proximityList.Add(controlPointSet[controlPointsCount-1]);

                return proximityList;
            }

            [
            SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)
            ]

            public override void GetObjectData(SerializationInfo info,StreamingContext context)
            {
                // Base fields go first, then each spline field under its own key; each key must
                // match the one the reading constructor asks for.
                base.GetObjectData(info,context);
                
                info.AddValue("splineCPC",this.controlPointsCount);
                info.AddValue("splineCPS",this.controlPointSet);
                info.AddValue("splineCT",this.ctrlTolerance);
                info.AddValue("splineendTANX",this.endTanXVal);
                info.AddValue("splineendTANY",this.endTanYVal);
                info.AddValue("splineFPC",this.fitPointsCount);
                info.AddValue("splineFPS",this.fitPointSet);
                info.AddValue("splineFT",this.fitToleranceVal);
                info.AddValue("splineKS",this.knotSet);
                info.AddValue("splineKT",this.kntTolerance);
                info.AddValue("splineKC",this.knotsCount);
                info.AddValue("splineDegree",this.splineDegree);
                info.AddValue("splineFlag",this.splineFlag);
                info.AddValue("splineSTANX",this.startTanXkVal);
                info.AddValue("splineSTANY",this.startTanYVal);
            }

            /// <summary>
            /// Reads back every key written by GetObjectData when the shared file version is high
            /// enough. This constructor does not run the parameterless one, so when the version
            /// test fails the arrays stay null and the counts stay zero. That null state is what
            /// the checks in the transform methods test for.
            /// </summary>
            protected LORDERIASpline(SerializationInfo info,StreamingContext contex):base(info,contex)
            {
                if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
                {
                    this.controlPointsCount = info.GetInt32("splineCPC");
                    this.controlPointSet = (LORDERIAPointEx[])info.GetValue("splineCPS",typeof(LORDERIAPointEx[]));
                    this.ctrlTolerance = info.GetDouble("splineCT");
                    this.endTanXVal = info.GetDouble("splineendTANX");
                    this.endTanYVal = info.GetDouble("splineendTANY");
                    this.fitPointsCount = info.GetInt32("splineFPC");
                    this.fitPointSet = (LORDERIAPointEx[])info.GetValue("splineFPS",typeof(LORDERIAPointEx[]));
                    this.fitToleranceVal = info.GetDouble("splineFT");
                    this.knotSet = (double[])info.GetValue("splineKS",typeof(double[]));
                    this.kntTolerance = info.GetDouble("splineKT");
                    this.knotsCount = info.GetInt32("splineKC");
                    this.splineDegree = info.GetInt32("splineDegree");
                    this.splineFlag = info.GetInt32("splineFlag");
                    this.startTanXkVal = info.GetDouble("splineSTANX");
                    this.startTanYVal = info.GetDouble("splineSTANY");
                }
            }
        }
    }
}

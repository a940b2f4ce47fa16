using LORDERIA.ObjectLibrary.DataStructures;
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary {
    /// <summary>
    /// Summary description for LORDERIASpline.
    /// </summary>
    [Serializable]
    public class LORDERIASpline : LORDERIAEntity {

        // These members are used to hold the object in memory.

        private int controlPointsCount;
        /// <summary>
        /// Each array is paired with a separate count field. Loops in FindExtents and Clone trust
        /// the count, so it must not exceed the array length, and every slot below it must be
        /// non-null.
        /// </summary>
        private LORDERIAPointEx[] controlPointSet;
        private double ctrlTolerance;
        private double endTanXVal;
        private double endTanYVal;
        private int fitPointsCount;
        private LORDERIAPointEx[] fitPointSet;
        private double fitToleranceVal;
        private int knotsCount;
        private double[] knotSet;
        private double kntTolerance;
        private int splineDegree;
        private int splineFlag;
        private double startTanXkVal;
        private double startTanYVal;

        /// <summary>
        /// Arrays start empty rather than null so that the Length checks in the Add methods and the
        /// foreach loops in the transforms work on a new spline.
        /// </summary>
        public LORDERIASpline() : base() {
            entityType = EN_EntityType.SPLINE;
            splineFlag = 0;
            splineDegree = 0;
            startTanXkVal = 0;
            startTanYVal = 0;
            endTanXVal = 0;
            endTanYVal = 0;
            kntTolerance = 0;
            ctrlTolerance = 0;
            fitToleranceVal = 0;
            controlPointsCount = 0;
            fitPointsCount = 0;
            knotsCount = 0;
            knotSet = new double[0];
            controlPointSet = new LORDERIAPointEx[0];//Initliaze to Zero Object.
            fitPointSet = new LORDERIAPointEx[0];//Initliaze to Zero Object.
        }

        /// <summary>
        /// BinaryFormatter Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="contex"></param>
        /// <remarks> 
        /// reference data must be initialized with a default constructor;Thus initialize reference types in 
        /// the default constructor so that they will be correctly initialized.
        /// </remarks>
        protected LORDERIASpline(SerializationInfo info, StreamingContext contex)
            : base(info, contex) {
            //Used for backward file compatability. First retrieve fields saved since version 8.5
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion) {
                // This constructor does not run the parameterless one. When the version check
                // fails, nothing is read, so the arrays stay null and the numbers stay zero. Key
                // names must match GetObjectData exactly.
                controlPointsCount = info.GetInt32("splineCPC");
                controlPointSet = (LORDERIAPointEx[])info.GetValue("splineCPS", typeof(LORDERIAPointEx[]));
                ctrlTolerance = info.GetDouble("splineCT");
                endTanXVal = info.GetDouble("splineendTANX");
                endTanYVal = info.GetDouble("splineendTANY");
                fitPointsCount = info.GetInt32("splineFPC");
                fitPointSet = (LORDERIAPointEx[])info.GetValue("splineFPS", typeof(LORDERIAPointEx[]));
                fitToleranceVal = info.GetDouble("splineFT");
                knotSet = (double[])info.GetValue("splineKS", typeof(double[]));
                kntTolerance = info.GetDouble("splineKT");
                knotsCount = info.GetInt32("splineKC");
                splineDegree = info.GetInt32("splineDegree");
                splineFlag = info.GetInt32("splineFlag");
                startTanXkVal = info.GetDouble("splineSTANX");
                startTanYVal = info.GetDouble("splineSTANY");
            }
        }

        /// <summary>
        /// This does not grow the array or change NoOfControlPoints. It only replaces an existing
        /// slot with a default point. An out-of-range index is silently ignored, so size
        /// ControlPoints first.
        /// </summary>
        public void AddControlPoint(int index) {
            if ((index >= 0) && (index <= (controlPointSet.Length - 1))) {
                controlPointSet[index] = new LORDERIAPointEx();
            }
        }

        public void AddFitPoint(int index) {
            if ((index >= 0) && (index <= (fitPointSet.Length - 1))) {
                fitPointSet[index] = new LORDERIAPointEx();
            }
        }

        /// <summary>
        /// Same rule as the point adders: the slot must already exist, and out-of-range indexes are
        /// ignored. NoOfKnots is left unchanged.
        /// </summary>
        public void AddKnot(int index, double val) {
            if ((index >= 0) && (index <= (knotSet.Length - 1))) {
                knotSet[index] = val;
            }
        }

        /// <summary>
        /// Arrays and points are copied, so moving or scaling the clone leaves the original
        /// untouched.
        /// </summary>
        public override object Clone() {
            LORDERIASpline objectClone = new LORDERIASpline();
            CopyEntityFields(objectClone);
            objectClone.splineFlag = splineFlag;
            objectClone.knotSet = (double[]) (knotSet.Clone());
            objectClone.splineDegree = splineDegree;
            objectClone.startTanXkVal = startTanXkVal;
            objectClone.startTanYVal = startTanYVal;
            objectClone.endTanXVal = EndTangentX;
            objectClone.endTanYVal = EndTangentY;
            objectClone.kntTolerance = kntTolerance;
            objectClone.ctrlTolerance = ctrlTolerance;
            objectClone.fitToleranceVal = fitToleranceVal;
            objectClone.controlPointsCount = controlPointsCount;
            objectClone.fitPointsCount = fitPointsCount;
            objectClone.knotsCount = knotsCount;
            // The new arrays are sized from the counts, not from the source lengths. With
            // NoOfControlPoints 3 and a 5-slot array, the clone gets 3 slots.
            objectClone.ControlPoints = new LORDERIAPointEx[NoOfControlPoints];
            objectClone.fitPointSet = new LORDERIAPointEx[NoOfFitPoints];
            for (int i = 0; (i < NoOfControlPoints); ++i) {
                objectClone.ControlPoints[i] = (LORDERIAPointEx)ControlPoints[i].Clone();
            }
            for (int i = 0; (i < NoOfFitPoints); ++i) {
                objectClone.fitPointSet[i] = (LORDERIAPointEx)fitPointSet[i].Clone();
            }
            return objectClone;
        }

        /// <summary>
        /// Bounds come from the first controlPointsCount control points only, and Z is ignored.
        /// Starting at the infinities lets the first point set both corners. Points (1,5) and (3,2)
        /// give lower-left (1,2) and upper-right (3,5). With no points, the result is false and the
        /// outputs are untouched.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt) {
            if (controlPointsCount > 0) {
                entityLowerLeftPt.X = Double.PositiveInfinity;
                entityLowerLeftPt.Y = Double.PositiveInfinity;
                entityUpperRightPt.X = Double.NegativeInfinity;
                entityUpperRightPt.Y = Double.NegativeInfinity;
                for (int i = 0; i < controlPointsCount; ++i) {
                    LORDERIAPointEx p = controlPointSet[i];
                    if (p.X < entityLowerLeftPt.X) {
                        entityLowerLeftPt.X = p.X;
                    }
                    if (p.Y < entityLowerLeftPt.Y) {
                        entityLowerLeftPt.Y = p.Y;
                    }
                    if (p.X > entityUpperRightPt.X) {
                        entityUpperRightPt.X = p.X;
                    }
                    if (p.Y > entityUpperRightPt.Y) {
                        entityUpperRightPt.Y = p.Y;
                    }
                }
                return true;
            } else {
                return false;
            }
        }
    
        /// <summary>
        /// GetOBjectData iterface implementation for BinaryFormatter.
        /// The values here should be the same as the constructor, or errors will
        /// be introduced in the deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            //This member variables have to be serialized even from the initial version
            base.GetObjectData(info, context);
            // Every field is written regardless of version. Each key here must match the one read
            // in the deserialization constructor.
            info.AddValue("splineCPC", controlPointsCount);
            info.AddValue("splineCPS", controlPointSet);
            info.AddValue("splineCT", ctrlTolerance);
            info.AddValue("splineendTANX", endTanXVal);
            info.AddValue("splineendTANY", endTanYVal);
            info.AddValue("splineFPC", fitPointsCount);
            info.AddValue("splineFPS", fitPointSet);
            info.AddValue("splineFT", fitToleranceVal);
            info.AddValue("splineKS", knotSet);
            info.AddValue("splineKT", kntTolerance);
            info.AddValue("splineKC", knotsCount);
            info.AddValue("splineDegree", splineDegree);
            info.AddValue("splineFlag", splineFlag);
            info.AddValue("splineSTANX", startTanXkVal);
            info.AddValue("splineSTANY", startTanYVal);
        }

        public override ArrayList ADDProximityPoint(ArrayList proximityList) {
            // This adds the first and the last counted control point. It needs at least one point;
            // with a count of 0, the index -1 throws.
            proximityList.Add(controlPointSet[0]);
            proximityList.Add(controlPointSet[controlPointsCount - 1]);
            return proximityList;
        }//end of AddProximityPoint

        /// <summary>
        /// Each control point rotates about the origin by an angle in degrees. The whole array is
        /// walked, not just the counted part.
        /// </summary>
        public override void SetNewAngle(double Angle) {
            foreach (LORDERIAPointEx CaPoint in ControlPoints) {
                CaPoint.SetNewAngle(Angle);
            }
            if (fitPointSet != null) {
                foreach (LORDERIAPointEx FIPoint in fitPointSet) {
                    FIPoint.SetNewAngle(Angle);
                }
            }
        }

        /// <summary>
        /// This shifts by InsertPos minus BasePos. Every control point slot must be non-null. Fit
        /// points are only shifted when the array exists, which covers a spline read from an older
        /// file.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos) {
            double IterCount = 0;
            foreach (LORDERIAPointEx CaPoint in ControlPoints) {
                CaPoint.SetNewPos(BasePos, InsertPos);
                IterCount += 1;
            }
            if (fitPointSet != null) {
                foreach (LORDERIAPointEx FIPoint in fitPointSet) {
                    FIPoint.SetNewPos(BasePos, InsertPos);
                }
            }
        }

        /// <summary>
        /// Scaling is about the origin, with independent X and Y factors.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY) {
            foreach (LORDERIAPointEx CaPoint in ControlPoints) {
                CaPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
            if (fitPointSet != null) {
                foreach (LORDERIAPointEx FIPoint in fitPointSet) {
                    FIPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
                }
            }
        }



        /// <summary>
        /// Assigns or returns the control point array
        /// NOTE: POINTS SPLINE USE THIS FIELD. NOT NORMALLY A CONTROL POINTS FIELD.
        /// </summary>
        public LORDERIAPointEx[] ControlPoints {
            get {
                return controlPointSet;
            }
            set {
                controlPointSet = value;
            }
        }

        /// <summary>
        /// Assigns or returns the control tolerance when reading dxf files. 
        /// </summary>

        public double ControlTolerance {
            get {
                return ctrlTolerance;
            }
            set {
                ctrlTolerance = value;
            }
        }

        /// <summary>
        /// Assigns or returns the degree of the spline polynomial.
        /// </summary>
        public int Degree {
            get {
                return splineDegree;
            }
            set {
                this.splineDegree = value;
            }
        }

        /// <summary>
        /// Assigns or returns the relative X value of the tangent at the end of the spline curve. This field
        /// applies only where the spline curve is not open or periodic.
        /// </summary>
        public double EndTangentX {
            get {
                return endTanXVal;
            }
            set {
                endTanXVal = value;
            }
        }

        /// <summary>
        /// Assigns or returns the relative Y value of the tangent at the end of the spline curve. This field
        /// applies only where the spline curve is not open or periodic.
        /// </summary>
        public double EndTangentY {
            get {
                return endTanYVal;
            }
            set {
                endTanYVal = value;
            }
        }

        public LORDERIAPointEx[] FitPoints {
            get {
                return (fitPointSet);
            }
            set {
                fitPointSet = value;
            }
        }

        public double FitTolerance {
            get {
                return (fitToleranceVal);
            }
            set {
                fitToleranceVal = value;
            }
        }

        /// <summary>
        /// Assigns or returns the spline flag.Flag values are:
        /// 
        ///     - Bit0 Closed
        ///     - Bit1 Periodic
        ///     - Bit2 Rational
        ///     - Bit3 Planar - always set
        ///     - Bit4 Linear - always set
        /// </summary>
        public int Flag {
            get {
                return (splineFlag);
            }
            set {
                splineFlag = value;
            }
        }

        /// <summary>
        /// Assigns or returns the array of knot values
        /// </summary>
        public double[] Knots {
            get {
                return knotSet;
            }
            set {
                knotSet = value;
            }
        }

        /// <summary>
        /// Assigns or returns the valid tolerance when reading dxf files.
        /// The number of knots should be numControlPoints + splineDegree + 1.
        /// </summary>
        public double KnotTolerance {
            get {
                return kntTolerance;
            }
            set {
                kntTolerance = value;
            }
        }

        /// <summary>
        /// Assigns or returns the control point count. For Polyline SPline Types!
        /// </summary>
        public int NoOfControlPoints {
            // Setting the count does not resize ControlPoints. Keep the two in step.
            get {
                return controlPointsCount;
            }
            set {
                controlPointsCount = value;
            }
        }

        public int NoOfFitPoints {
            get {
                return fitPointsCount;
            }
            set {
                fitPointsCount = value;
            }
        }

        /// <summary>
        /// The knot count is stored apart from Knots.Length and is not checked against it.
        /// </summary>
        public int NoOfKnots {
            get {
                return knotsCount;
            }
            set {
                knotsCount = value;
            }
        }

        /// <summary>
        /// Assigns or returns the relative X value of the tangent at the beginning of the spline curve. This field
        /// applies only where the spline curve is not closed or periodic.
        /// </summary> 
        public double StartTangentX {
            get {
                return (startTanXkVal);
            }
            set {
                startTanXkVal = value;
            }
        }

        /// <summary>
        /// Assigns or returns the relative Y value of the tangent at the beginning of the spline curve.
        /// applies only where the spline curve is not closed or periodic.
        /// </summary>
        public double StartTangentY {
            get {
                return startTanYVal;
            }
            set {
                startTanYVal = value;
            }
        }
    }//End of the class LORDERIASpline
}

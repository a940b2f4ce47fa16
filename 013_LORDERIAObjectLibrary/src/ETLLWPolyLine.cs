/*
 * Models a polyline whose vertices are LORDERIAPointEx objects carrying a bulge, and turns it into
 * separate line and arc entities. Vertices live in an array sized by VerticesNo and reached
 * through the indexer. Explode first calls Extrude, which may rescale and mirror the vertices,
 * then, once only, appends a LORDERIALine or a LORDERIAArc for each consecutive vertex pair, plus
 * a closing segment when Flag is 1. FindExtents reads only that segment list. Transforms apply to
 * vertices and segments alike, and all five fields are serialized by key.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class ETLLWPolyLine:LORDERIAEntity
    {
        #region Fields
        /// <summary>
        /// Segments produced by Explode, in vertex order; Clone deep-copies them and FindExtents
        /// takes its bounds from them alone.
        /// </summary>
        private ArrayList etyList;
        /// <summary>
        /// Set once Explode has filled etyList, so later calls don't append the segments a second
        /// time; Clone copies it together with the cloned list.
        /// </summary>
        private bool exploded;
        /// <summary>
        /// Only the value 1 is tested, in Explode, where it adds a segment from the last vertex
        /// back to the first.
        /// </summary>
        private int plFlag;
        private int verticesCount;
        private LORDERIAPointEx[] verticesInfo;
        #endregion
        #region Constructors
        /// <summary>
        /// Starts with no vertices and an empty segment list; VerticesNo must be set before any
        /// vertex can be stored through the indexer.
        /// </summary>
        public ETLLWPolyLine()
            : base()
        {
            this.entityType = EN_EntityType.LWPOLYLINE;
            this.verticesCount = 0;
            this.etyList = new ArrayList();            
        }

        protected ETLLWPolyLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Files older than FirstModifiedVersion carry none of these keys, so the fields keep
            // their defaults apart from an empty segment list. The key strings, spelling included,
            // must match GetObjectData or saved drawings stop loading.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                etyList = (ArrayList)info.GetValue("lwpolyEtyList", typeof(ArrayList));
                exploded = info.GetBoolean("lwpolyExploded");
                plFlag = info.GetInt32("lwpolyFlag");
                verticesCount = info.GetInt32("lwpolyVeticesCount");
                verticesInfo = (LORDERIAPointEx[])info.GetValue("lwpolyVerticeInfo", typeof(LORDERIAPointEx[]));
            }
            else
            {
                etyList = new ArrayList();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Every vertex and every entity in EntityList is passed through its own Clone rather than
        /// shared by reference with the copy.
        /// </summary>
        public override Object Clone()
        {
            ETLLWPolyLine retVal = new ETLLWPolyLine();
            this.CopyEntityFields(retVal);
            retVal.Flag = this.plFlag;
            // The VerticesNo setter allocates retVal's array, so it has to run before the loop
            // writes through the indexer, which ignores every index while the count is zero.
            retVal.VerticesNo = this.verticesCount;
            retVal.exploded = this.exploded;
            for (int i = 0; i < this.verticesCount; i++)
            {
                retVal[i] = (LORDERIAPointEx)this.verticesInfo[i].Clone();
            }
            foreach (LORDERIAEntity ety in this.EntityList)
            {
                LORDERIAEntity clonedEty = (LORDERIAEntity)ety.Clone();
                retVal.EntityList.Add(clonedEty);
            }
            return retVal;
        }

        /// <summary>
        /// Converts one bulged segment into an arc. The chord length c and sagitta s = |bulge| * c
        /// / 2 give the radius (s² + (c/2)²) / (2s); for bulge 1 between (0,0) and (2,0) that is c
        /// = 2, s = 1, radius 1. The centre lies R - s from the chord midpoint, perpendicular to
        /// the chord, and the bulge sign plus the branch tests below choose its side. Coincident
        /// points return null.
        /// </summary>
        public static LORDERIAArc CreateArc(LORDERIAPointEx thisPoint, LORDERIAPointEx nextPoint)
        {
            LORDERIAArc etyArc = new LORDERIAArc();
            double thisX = thisPoint.X;
            double thisY = thisPoint.Y;
            double nextX = nextPoint.X;
            double nextY = nextPoint.Y;
            // The chord slope m. A vertical chord gives positive or negative infinity and takes
            // the first branch; coincident points give NaN but are caught by the length test that
            // follows.
            double divideReminder = (nextY - thisY) / (nextX - thisX);            
            double chordLength = Math.Sqrt(Math.Pow((thisX - nextX),2) + Math.Pow((thisY - nextY),2));
            if (chordLength==0)
            {
                return null;
            }
            double sagittaLength = Math.Abs(thisPoint.Buldge * chordLength / 2);             
            etyArc.Radius = (Math.Pow(sagittaLength,2) + Math.Pow((chordLength / 2),2)) / (2 * sagittaLength);
            double deltaX;
            double startAngle,endAngle;
            // Vertical chord: the centre shares the midpoint's Y and is offset by deltaX along X.
            // For bulge 1 from (0,0) to (0,2), the radius is 1, deltaX 0 and the centre (0,1), and
            // the else branch below gives StartParam 3π/2 and EndParam π/2.
            if (Double.IsInfinity(divideReminder))
            {
                deltaX = etyArc.Radius - sagittaLength;
                startAngle = Math.Atan2((thisY - (thisY + nextY) / 2), (thisX - (thisX + nextX) / 2 - deltaX));
                endAngle = Math.Atan2((nextY - (thisY + nextY) / 2), (nextX - (thisX + nextX) / 2 - deltaX));
                etyArc.CenterPoint.Y = (thisY + nextY) / 2;
                if (thisPoint.Buldge > 0)
                {
                    
                    if (thisY > nextY)
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 + deltaX;
                        // Adding 2π before the modulo maps Atan2's (-π, π] result into [0, 2π).
                        etyArc.StartParam = (startAngle + Math.PI * 2) % (Math.PI * 2);
                        etyArc.EndParam = (endAngle + Math.PI * 2) % (Math.PI * 2);
                    }
                    else
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 - deltaX;
                        etyArc.StartParam = (Math.Atan2((thisY - (thisY + nextY) / 2), (thisX - (thisX + nextX) / 2 + deltaX)) + Math.PI * 2) % (Math.PI * 2);
                        etyArc.EndParam = (Math.Atan2((nextY - (thisY + nextY) / 2), (nextX - (thisX + nextX) / 2 + deltaX)) + Math.PI * 2) % (Math.PI * 2);

                    }
                }
                else
                {
                    if (thisY < nextY)
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 + deltaX;
                        // For a negative bulge the start and end parameters are swapped relative
                        // to the vertex order, and Direction is set to CW at the end.
                        etyArc.StartParam = (endAngle + Math.PI * 2) % (Math.PI * 2);
                        etyArc.EndParam = (startAngle + Math.PI * 2) % (Math.PI * 2);
                    }
                    else
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 - deltaX;
                        etyArc.EndParam = (Math.Atan2((thisY - (thisY + nextY) / 2), (thisX - (thisX + nextX) / 2 + deltaX)) + Math.PI * 2) % (Math.PI * 2);
                        etyArc.StartParam = (Math.Atan2((nextY - (thisY + nextY) / 2), (nextX - (thisX + nextX) / 2 + deltaX)) + Math.PI * 2) % (Math.PI * 2);

                    }
                }
            }
            else
            {
                // deltaX is scaled by 1/√(1+m²), so the offset (m·deltaX, -deltaX) along the
                // chord's normal has length R - s.
                deltaX = (etyArc.Radius - sagittaLength) / (Math.Sqrt(1 + divideReminder * divideReminder));
                startAngle = Math.Atan2((thisY - ((thisY + nextY) / 2 - deltaX)),(thisX - (thisX + nextX) / 2 - divideReminder * deltaX));
                endAngle = Math.Atan2((nextY - ((thisY + nextY) / 2 - deltaX)), (nextX - (thisX + nextX) / 2 - divideReminder * deltaX));
                if (thisPoint.Buldge > 0)
                {
                    // Comparing the two trial angles, taken from the first candidate centre
                    // (midpoint + (m·deltaX, -deltaX)), picks the side. For bulge 1 from (0,0) to
                    // (2,0), m and deltaX are 0 and the trial angles are π and 0, so the else
                    // branch gives centre (1,0), StartParam π and EndParam 0.
                    if (Math.Abs(startAngle) <= Math.Abs(endAngle))
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 + divideReminder * deltaX;
                        etyArc.CenterPoint.Y = (thisY + nextY) / 2 - deltaX;
                        etyArc.StartParam = (startAngle + Math.PI * 2) % (Math.PI * 2);
                        etyArc.EndParam = (endAngle + Math.PI * 2) % (Math.PI * 2);
                    }
                    else
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 - divideReminder * deltaX;
                        etyArc.CenterPoint.Y = (thisY + nextY) / 2 + deltaX;
                        etyArc.StartParam = (Math.Atan2((thisY - ((thisY + nextY) / 2 + deltaX)), (thisX - (thisX + nextX) / 2 + divideReminder * deltaX)) + Math.PI * 2) % (Math.PI * 2);
                        etyArc.EndParam = (Math.Atan2((nextY - ((thisY + nextY) / 2 + deltaX)), (nextX - (thisX + nextX) / 2 + divideReminder * deltaX)) + Math.PI * 2) % (Math.PI * 2);
                    }
                }
                else 
                {
                    if (Math.Abs(startAngle) >= Math.Abs(endAngle))
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 + divideReminder * deltaX;
                        etyArc.CenterPoint.Y = (thisY + nextY) / 2 - deltaX;
                        etyArc.StartParam = (endAngle + Math.PI * 2) % (Math.PI * 2);
                        etyArc.EndParam = (startAngle + Math.PI * 2) % (Math.PI * 2);
                    }
                    else
                    {
                        etyArc.CenterPoint.X = (thisX + nextX) / 2 - divideReminder * deltaX;
                        etyArc.CenterPoint.Y = (thisY + nextY) / 2 + deltaX;
                        etyArc.StartParam = (Math.Atan2((nextY - ((thisY + nextY) / 2 + deltaX)), (nextX - (thisX + nextX) / 2 + divideReminder * deltaX)) + Math.PI * 2) % (Math.PI * 2);
                        etyArc.EndParam = (Math.Atan2((thisY - ((thisY + nextY) / 2 + deltaX)), (thisX - (thisX + nextX) / 2 + divideReminder * deltaX)) + Math.PI * 2) % (Math.PI * 2);
                    }
                }

            }
            // Only a negative bulge marks the arc clockwise; a positive bulge leaves Direction as
            // LORDERIAArc sets it.
            if (thisPoint.Buldge < 0)
            {
                etyArc.Direction = EN_EllipseDirection.CW;
            }
            return etyArc;
        }

        /// <summary>
        /// Stores clones of both vertices rather than the vertex objects themselves; unlike
        /// CreateArc it has no check for coincident points.
        /// </summary>
        public LORDERIALine CreateLine(LORDERIAPointEx thisPoint,LORDERIAPointEx nextPoint)
        {
            LORDERIALine etyLine = new LORDERIALine();
            etyLine.StartPoint = (LORDERIAPointEx)thisPoint.Clone();
            etyLine.EndPoint = (LORDERIAPointEx)nextPoint.Clone();
            return etyLine;
        }

        /// <summary>
        /// Extrude runs on every call, before the exploded check. Each segment takes its bulge from
        /// its starting vertex, and arcs between coincident points are dropped. With three vertices
        /// and Flag 1 the list gains two pair segments plus one closing segment.
        /// </summary>
        public void Explode()
        {
            this.Extrude();
            if (!this.exploded)
            {
                for (int i = 0; i < this.VerticesNo - 1; i++)
                {
                    LORDERIAPointEx thisPoint = this.verticesInfo[i];
                    LORDERIAPointEx nextPoint = this.verticesInfo[i + 1];
                    if (thisPoint.Buldge==0)
                    {
                        LORDERIALine etyLine = this.CreateLine(thisPoint,nextPoint);
                        this.etyList.Add(etyLine);
                    }
                    else
                    {
                        LORDERIAArc etyArc = CreateArc(thisPoint,nextPoint);
                        if (etyArc != null)
                        {
                            this.etyList.Add(etyArc);
                        }
                    }
                }
                // The closing segment runs from the last vertex back to vertex 0 and uses the last
                // vertex's bulge.
                if (this.plFlag == 1)
                {
                    LORDERIAPointEx thisPoint = this.verticesInfo[this.verticesCount - 1];
                    LORDERIAPointEx nextPoint = this.verticesInfo[0];
                    if (thisPoint.Buldge == 0)
                    {
                        LORDERIALine etyLine = this.CreateLine(thisPoint, nextPoint);
                        this.etyList.Add(etyLine);
                    }
                    else
                    {
                        LORDERIAArc etyArc = CreateArc(thisPoint, nextPoint);
                        if (etyArc != null)
                        {
                            this.etyList.Add(etyArc);
                        }
                    }
                }
                this.exploded = true;
            }
        }
        /// <summary>
        /// Runs only when ExtrudeChanged is set. N is a helper axis crossed with the extrusion
        /// vector w: (0,1,0) when |wx| and |wy| are both below 0.015625, else (0,0,1); M = w × N.
        /// N's X share and M's Y share give factors Rx and Ry for each vertex's X and Y; Z is
        /// untouched. For w = (0,0,-1), N = (-1,0,0) and M = (0,1,0), so Rx = -1 and Ry = 1: X
        /// flips and bulges are negated. w = (0,0,1) gives 1 and 1.
        /// </summary>
        public override void Extrude()
        {
            if (this.ExtrudeChanged)
            {
                double newNx, newNy, newNz;
                double wx = this.ExtrusionX;
                double wy = this.ExtrusionY;
                double wz = this.ExtrusionZ;
                double ox = 0, oy = 1, oz = 0, px = 0, py = 0, pz = 1;
                double deltaLimit = 0.015625;
                if (Math.Abs(wx) < deltaLimit && Math.Abs(wy) < deltaLimit)
                {
                    newNx = wz * oy - wy * oz;
                    newNy = wx * oz - wz * ox;
                    newNz = wy * ox - wx * oy;
                }
                else
                {
                    newNx = wz * py - wy * pz;
                    newNy = wx * pz - wz * px;
                    newNz = wy * px - wx * py;
                }
                double newMx = wy * newNz - wz * newNy;
                double newMy = wz * newNx - wx * newNz;
                double newMz = wx * newNy - wy * newNx;
                double newRx = newNx / Math.Sqrt(newNx * newNx + newNy * newNy + newNz * newNz);
                double newRy = newMy / Math.Sqrt(newMx * newMx + newMy * newMy + newMz * newMz);
                // The loop is skipped only when both factors are exactly 1.
                if (newRx != 1 || newRy != 1)
                {
                    for (int i = 0; i < verticesCount; i++)
                    {
                        this[i].X = this[i].X * newRx;
                        this[i].Y = this[i].Y * newRy;
                        // A mirrored vertex list reverses the turning direction of its arcs.
                        if (newRx * newRy < 0)
                            this[i].Buldge = -this[i].Buldge;
                    }
                }
            }
        }
        /// <summary>
        /// Starts the output at +∞ lower-left and -∞ upper-right and widens it with each segment's
        /// own extents, reusing two scratch points across iterations. With an empty segment list,
        /// as before Explode, it returns false and leaves the infinities in place.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            LORDERIAPointEx thisLowerLeft = new LORDERIAPointEx();
            LORDERIAPointEx thisUpperRight = new LORDERIAPointEx();
            entityLowerLeftPt.X = Double.PositiveInfinity;
            entityLowerLeftPt.Y = Double.PositiveInfinity;
            entityUpperRightPt.X = Double.NegativeInfinity;
            entityUpperRightPt.Y = Double.NegativeInfinity;
            foreach (LORDERIAEntity ety in this.etyList)
            {
                ety.FindExtents(thisLowerLeft, thisUpperRight);
                if (thisLowerLeft.X < entityLowerLeftPt.X)
                {
                    entityLowerLeftPt.X = thisLowerLeft.X;
                }
                if (thisLowerLeft.Y < entityLowerLeftPt.Y)
                {
                    entityLowerLeftPt.Y = thisLowerLeft.Y;
                }
                if (thisUpperRight.X > entityUpperRightPt.X)
                {
                    entityUpperRightPt.X = thisUpperRight.X;
                }
                if (thisUpperRight.Y > entityUpperRightPt.Y)
                {
                    entityUpperRightPt.Y = thisUpperRight.Y;
                }
            }
            return etyList.Count>0;
        }

        /// <summary>
        /// Base data goes first; etyList is written whole, so a loaded polyline keeps its exploded
        /// segments alongside the exploded flag.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("lwpolyEtyList", etyList);
            info.AddValue("lwpolyExploded", exploded);
            info.AddValue("lwpolyFlag", plFlag);
            info.AddValue("lwpolyVeticesCount", verticesCount);
            info.AddValue("lwpolyVerticeInfo", verticesInfo);
        }

        /// <summary>
        /// Rotates the stored vertices and every exploded segment alike, so the segment list stays
        /// in step without running Explode again; SetNewPos and SetNewScaleFac below do the same.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            for (int i = 0; i < verticesCount; i++)
            {
                verticesInfo[i].SetNewAngle(angle);
            }
            foreach (LORDERIAEntity ety in etyList)
            {
                ety.SetNewAngle(angle);
            }
        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            for (int i = 0; i < verticesCount; i++)
            {
                verticesInfo[i].SetNewPos(BasePos, InsertPos);
            }
            foreach (LORDERIAEntity ety in etyList)
            {
                ety.SetNewPos(BasePos, InsertPos);
            }
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            for (int i = 0; i < verticesCount; i++)
            {
                verticesInfo[i].SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
            foreach (LORDERIAEntity ety in etyList)
            {
                ety.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// The setter keeps the reference it is given; the foreach loops in Clone, FindExtents and
        /// the transforms throw if it is null.
        /// </summary>
        public ArrayList EntityList
        {
            get { return etyList; }
            set { etyList = value; }
        }
        public int Flag
        {
            get { return plFlag; }
            set { plFlag = value; }
        }
        /// <summary>
        /// Accepts indexes 0 to verticesCount - 1; outside that range the getter returns null and
        /// the setter does nothing. With three vertices, this[3] is null and this[-1] = p has no
        /// effect.
        /// </summary>
        public LORDERIAPointEx this[int index]
        {
            get
            {
                if (index>=0 && index <=this.verticesCount-1)
                {
                    return this.verticesInfo[index];
                }
                return null;
            }
            set
            {
                if (index >= 0 && index <= this.verticesCount - 1)
                {
                    this.verticesInfo[index] = value;
                }
            }
        }
        /// <summary>
        /// Assigning a positive count always allocates a new, all-null array and discards any
        /// vertices already stored, so set it before filling the vertices. A count of zero or below
        /// keeps the old array, but the indexer then accepts no index.
        /// </summary>
        public int VerticesNo
        {
            get 
            { 
                return this.verticesCount; 
            }
            set
            { 
                this.verticesCount = value;
                if (this.verticesCount>0)
                {
                    this.verticesInfo = new LORDERIAPointEx[this.verticesCount];
                }
                
            }
        }
        #endregion
        #region Events
        #endregion
        #region Delegates
        #endregion
    }
}

using System;
using System.Collections;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    #region Hatch
    /// <summary>
    /// LORDERIAEntity called LORDERIAHatch
    /// </summary>
    [Serializable]
    public class LORDERIAHatch : LORDERIAEntity
    {
        #region Private Variables

        private bool associativityFlag;
        private int boundaryPathsCount;
        private LORDERIAHatchBoundary[] hatchBoundaryPaths;
        private int HatchPatType;
        private int hatchStyleVal;
        private double patAngle;
        private int patDefLinesCount;
        private bool patDoubleFlag;
        private LORDERIAHatchPatternLine[] patLines;
        private string patName;
        private double patSpacing;
        private int seedPointsCount;
        private LORDERIAPointEx[] seedPts;
        private bool solidFillFlag;
        #endregion
        /// <summary>
        /// default constructor
        /// </summary>
        public LORDERIAHatch()
        {
            // The entity type is fixed to HATCH here; clones get it by going through this
            // constructor.
            this.entityType = EN_EntityType.HATCH;
            patName = "";
            solidFillFlag = false;
            associativityFlag = false;
            boundaryPathsCount = 0;
            // Arrays start empty rather than null, so Clone, Explode and the transforms can
            // iterate without null checks on a new hatch.
            hatchBoundaryPaths = new LORDERIAHatchBoundary[0];
            hatchStyleVal = 0;
            HatchPatType = 0;
            // The float literal is widened to double; its value is 0.
            patAngle = 0.0f;
            patSpacing = 0.0;
            patDoubleFlag = false;
            patDefLinesCount = 0;
            patLines = new LORDERIAHatchPatternLine[0];
            seedPointsCount = 0;
            seedPts = new LORDERIAPointEx[0];
        }

        /// <summary>
        /// This constructor is for serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LORDERIAHatch(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Fields are read only when the current file version is at least FirstModifiedVersion.
            // For older versions the other hatch fields keep their C# default, while the arrays and
            // patName start empty, as in the default constructor.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                associativityFlag = info.GetBoolean("associativityFlag");
                boundaryPathsCount = info.GetInt32("boundaryPathsCount");
                // The stored count and the array are read separately. Nothing here checks that
                // boundaryPathsCount equals hatchBoundaryPaths.Length, and the same holds for the
                // pattern lines and seed points.
                hatchBoundaryPaths = (LORDERIAHatchBoundary[])info.GetValue("hatchBoundaryPaths", typeof(LORDERIAHatchBoundary[]));
                HatchPatType = (int)info.GetInt32("HatchPatType");
                hatchStyleVal = (int)info.GetInt32("hatchStyleVal");
                patAngle = (double)info.GetDouble("patAngle");
                patDefLinesCount = (int)info.GetInt32("patDefLinesCount");
                patDoubleFlag = info.GetBoolean("patDoubleFlag");
                patLines = (LORDERIAHatchPatternLine[])info.GetValue("patLines", typeof(LORDERIAHatchPatternLine[]));
                patName = info.GetString("patName");
                patSpacing = (double)info.GetDouble("patSpacing");
                seedPointsCount = (int)info.GetInt32("seedPointsCount");
                seedPts = (LORDERIAPointEx[])info.GetValue("seedPts", typeof(LORDERIAPointEx[]));
                solidFillFlag = info.GetBoolean("solidFillFlag");

            }
            else
            {
                patName = "";
                hatchBoundaryPaths = new LORDERIAHatchBoundary[0];
                patLines = new LORDERIAHatchPatternLine[0];
                seedPts = new LORDERIAPointEx[0];
            }
        }


        /// <summary>
        ///  Puts a new, empty boundary path at the given position of the boundary paths
        /// </summary>
        /// <param name="index"> Index of the insert position</param>
        public void addBoundary(int index)
        {
            // This replaces the slot at index; it does not grow the array. An index outside
            // 0..Length-1 is ignored silently, so on an empty array nothing ever happens.
            // boundaryPathsCount is not changed.
            if ((index >= 0) && (index <= this.hatchBoundaryPaths.Length - 1))
                hatchBoundaryPaths[index] = new LORDERIAHatchBoundary();
        }


        /// <summary>
        /// return an obect of type LORDERIAHatch as an exact copy of the entity
        /// </summary>
        /// <returns>a copy of "this" entity</returns>
        public override Object Clone()
        {
            LORDERIAHatch clone = new LORDERIAHatch();
            // The base fields are copied first so that the hatch fields below are set on top of
            // them; the default constructor has already set entityType.
            this.CopyEntityFields(clone);
            clone.patName = patName;
            clone.solidFillFlag = solidFillFlag;
            clone.associativityFlag = associativityFlag;
            clone.boundaryPathsCount = boundaryPathsCount;
            // Each boundary is cloned, so rotating, moving or scaling the clone leaves the
            // original's boundaries alone. patLines and seedPts are shared; no transform changes them.
            clone.hatchBoundaryPaths = (LORDERIAHatchBoundary[])hatchBoundaryPaths.Clone();
            for (int i = 0; i < hatchBoundaryPaths.Length; i++)
            {
                if (hatchBoundaryPaths[i] != null)
                    clone.hatchBoundaryPaths[i] = (LORDERIAHatchBoundary)hatchBoundaryPaths[i].Clone();
            }
            clone.hatchStyleVal = hatchStyleVal;
            clone.HatchPatType = HatchPatType;
            clone.patAngle = patAngle;
            clone.patSpacing = patSpacing;
            clone.patDoubleFlag = patDoubleFlag;
            clone.patDefLinesCount = patDefLinesCount;
            clone.patLines = (LORDERIAHatchPatternLine[])patLines.Clone();
            clone.seedPointsCount = seedPointsCount;
            clone.seedPts = (LORDERIAPointEx[])seedPts.Clone();

            return clone;

        }
        /// <summary>
        /// Performs an Explode Command
        /// </summary>
        /// <returns>ArrayList of LORDERIAEntities</returns>
        public ArrayList Explode()
        {
            ArrayList pEntityList = new ArrayList();
            foreach (LORDERIAHatchBoundary boundary in this.BoundaryPaths)
            {
                // A boundary is kept when HatchStyle is 0 (every path), 1 (outermost or external
                // paths only) or 2 (external paths only). Any other style value skips every
                // boundary, so the result is an empty list.
                if (!((this.HatchStyle == 0) ||
                    ((this.HatchStyle == 1) && ((boundary.Outermost) || (boundary.External))) ||
                    ((this.HatchStyle == 2) && (boundary.External))))
                    continue;
                //For every Boundary explode all the entities stored in the array
                foreach (LORDERIAEntity entity in boundary.Edges)
                {
                    // Each edge is cloned, so the returned entities can be edited without changing
                    // this hatch's boundaries.
                    pEntityList.Add(entity.Clone());
                }
            }
            return pEntityList;

        }

        /// <summary>
        /// Called by once the formatter deems that the object should be serialized.
        /// </summary>
        /// <param name="info"> Is a class that holds all the information needed to serialize or deserialize an entity.</param>
        /// <param name="context"> Describes the source and destination of a given serialized stream, and provides an additional caller-defined context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written before the hatch fields. The key names must match those
            // read in the serialization constructor exactly, or restoring fails with a
            // missing-member error.
            base.GetObjectData(info, context);

            info.AddValue("associativityFlag", this.associativityFlag);
            info.AddValue("boundaryPathsCount", this.boundaryPathsCount);
            info.AddValue("hatchBoundaryPaths", this.hatchBoundaryPaths);
            info.AddValue("HatchPatType", this.HatchPatType);
            info.AddValue("hatchStyleVal", this.hatchStyleVal);
            info.AddValue("patAngle", this.patAngle);
            info.AddValue("patDefLinesCount", this.patDefLinesCount);
            info.AddValue("patDoubleFlag", this.patDoubleFlag);
            info.AddValue("patLines", this.patLines);
            info.AddValue("patName", this.patName);
            info.AddValue("patSpacing", this.patSpacing);
            info.AddValue("seedPointsCount", this.seedPointsCount);
            info.AddValue("seedPts", this.seedPts);
            info.AddValue("solidFillFlag", this.solidFillFlag);
        }

        /// <summary>
        /// Rotates the Entity to the new angle
        /// </summary>
        /// <param name="angle"> Specifies the new angle, that the entity should be rotated at.</param>
        public override void SetNewAngle(double angle)
        {
            // Only the boundaries are transformed. The seed points, pattern angle and pattern
            // lines keep their values, so they can no longer agree with the rotated boundaries.
            foreach (LORDERIAHatchBoundary boundary in this.hatchBoundaryPaths)
            {
                boundary.SetNewAngle(angle);
            }
        }

        /// <summary>
        /// Translates the Entity from the BasePos to the InsertPos
        /// </summary>
        /// <param name="BasePos">Specifies the old position of the entity.</param>
        /// <param name="InsertPos">Specifies the new position of the entity.</param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // The same applies here: seed points are not moved with the boundaries.
            foreach (LORDERIAHatchBoundary boundary in this.hatchBoundaryPaths)
            {
                boundary.SetNewPos(BasePos, InsertPos);
            }
        }

        /// <summary>
        /// Scales the Entity at the new ScaleFacX And ScaleFacY
        /// </summary>
        /// <param name="ScaleFacX"> Specifies the new scaling factor along the X-axis,that the entity should be scaled at.</param> 
        /// <param name="ScaleFacY">Specifies the new scaling factor along the Y-axis,that the entity should be sacelad at.</param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            // Scaling touches only the boundaries; patSpacing and the pattern lines are not
            // scaled.
            foreach (LORDERIAHatchBoundary boundary in this.hatchBoundaryPaths)
            {
                boundary.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }

        #region Public Properties

        /// <summary>
        /// Whether the hatch is associative with its boundaries.
        /// </summary>
        public bool Associativity
        {
            get
            {
                return associativityFlag;
            }
            set
            {
                associativityFlag = value;
            }
        }

        /// <summary>
        /// The boundary paths (loops) of the hatch.
        /// </summary>
        public LORDERIAHatchBoundary[] BoundaryPaths
        {
            get
            {
                return hatchBoundaryPaths;
            }
            set
            {
                // The setter stores the caller's array without copying it or updating
                // NoOfBoundaryPaths. Keeping the count and the array in step is up to the caller.
                hatchBoundaryPaths = value;
            }
        }

        /// <summary>
        /// The hatch style, which decides which boundary paths are exploded.
        /// </summary>
        public int HatchStyle
        {
            get
            {
                return hatchStyleVal;
            }
            set
            {
                hatchStyleVal = value;
            }
        }

        /// <summary>
        /// This property represents the number of boundary paths (loops)
        /// </summary>
        public int NoOfBoundaryPaths
        {
            get
            {
                return boundaryPathsCount;
            }
            set
            {
                // This is stored independently of BoundaryPaths.Length and is not used to size the
                // array.
                boundaryPathsCount = value;
            }
        }

        /// <summary>
        /// This property represents the number of number of pattern definition lines
        /// </summary>
        public int NoOfpatternDefLines
        {
            get
            {
                return patDefLinesCount;
            }
            set
            {
                // This count is independent of PatternLines.Length.
                patDefLinesCount = value;
            }
        }

        /// <summary>
        /// This property represents the number of points where it will by the anchor of the region of interest 
        /// used to compute the hatch.
        /// </summary>
        public int NoOfSeedPoints
        {
            get
            {
                return seedPointsCount;
            }
            set
            {
                // This count is independent of SeedPoints.Length.
                seedPointsCount = value;
            }
        }

        /// <summary>
        /// This property represents the pattern fill angle 
        /// </summary>
        public double PatternAngle
        {
            get
            {
                return patAngle;
            }
            set
            {
                patAngle = value;
            }
        }

        /// <summary>
        /// This boolean true or false if it is a double pattern
        /// </summary>
        public bool PatternDouble
        {
            get
            {
                return patDoubleFlag;
            }
            set
            {
                patDoubleFlag = value;
            }
        }

        /// <summary>
        /// This of type LORDERIAHatchPatternLine is a pattern definition line description consisting of:
        /// the pattern line angle, pattern line base point coordinates, increments in the line direction and 
        /// normal to the line direction, and optionally hatch pattern offsets for dash and space pairs
        /// in the pattern definition line.
        /// </summary>
        public LORDERIAHatchPatternLine[] PatternLines
        {
            get
            {
                return patLines;
            }
            set
            {
                // The array reference is kept as given, so later changes made through it are
                // visible here.
                patLines = value;
            }
        }

        /// <summary>
        /// This property represents the pattern fill name.
        /// </summary>
        public string PatternName
        {
            get
            {
                return patName;
            }
            set
            {
                patName = value;
            }
        }

        /// <summary>
        /// This property represents the pattern fill line spacing.
        /// </summary>
        public double PatternSpacing
        {
            get
            {
                return patSpacing;
            }
            set
            {
                patSpacing = value;
            }
        }

        /// <summary>
        /// This property represents the pattern fill type. 
        /// </summary>
        public int PatternType
        {
            get
            {
                return HatchPatType;
            }
            set
            {
                HatchPatType = value;
            }
        }

        /// <summary>
        /// This property represents the points where it will by the anchor of the region of interest 
        /// used to compute the hatch.
        /// </summary>
        public LORDERIAPointEx[] SeedPoints
        {
            get
            {
                return seedPts;
            }
            set
            {
                // The array reference is kept as given, not copied.
                seedPts = value;
            }
        }

        /// <summary>
        /// This boolean represents the Solid fill flag: false = pattern fill, true = solid fill.
        /// </summary>
        public bool SolidFill
        {
            get
            {
                return solidFillFlag;
            }
            set
            {
                solidFillFlag = value;
            }
        }
        #endregion
    }
    #endregion
}

/*
 * Represents a multi-line entity as an array of ETLMLineVertex objects. It also stores line and
 * vertex counts, justification, scale, a style name and flags, and supports cloning, binary
 * serialization and in-place geometric transforms. The counts are kept apart from the array.
 * NoOfVertices bounds the loops in Clone and the transforms, and NoOfLines sizes new vertices and
 * the offset pairs that scaling walks. Nothing here keeps either count in step with the array
 * length, while the indexer and addVertex check indexes against the array itself.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class ETLMLine : LORDERIAEntity
    {
        // Constructors
        public ETLMLine()
        {
            // The vertex array starts null, so MLineVertices must be assigned before addVertex or
            // the indexer setter is used, since both read its Length.
            entityType = EN_EntityType.MLINE;
            justificationVal = 0;
            lineStyleName = "";
            scaleVal = 0.0;
            linesCount = 0;
            verticesCount = 0;
            flags = 0;
            mLineVerticesSet = null;
        }

        // deserialization constructor
        protected ETLMLine(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Older file versions skip these reads. This constructor does not run the
            // parameterless one, so the fields then hold CLR defaults: LineStyle is null rather
            // than empty, and the array is null.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion) {
                flags = info.GetInt32("flags");
                justificationVal = info.GetInt32("justificationVal");
                linesCount = info.GetInt32("linesCount");
                lineStyleName = info.GetString("lineStyleName");
                mLineVerticesSet = (ETLMLineVertex[])info.GetValue("mLineVerticesSet", typeof(ETLMLineVertex[]));
                scaleVal = info.GetDouble("scaleVal");
                verticesCount = info.GetInt32("verticesCount");
            }
        }

        // Methods
        public void addVertex(int index)
        {
            if ((index >= 0) && (index <= (mLineVerticesSet.Length - 1)))
            {
                mLineVerticesSet[index] = new ETLMLineVertex(linesCount);
            }
        }

        /// <summary>
        /// Copies the base entity fields and the scalars, then shallow-copies the array and
        /// replaces each of the first NoOfVertices slots with a clone, so the copy does not share
        /// those vertex objects. LineStyle and MLineVertices must be non-null here, and
        /// String.Clone returns the same reference.
        /// </summary>
        public override object Clone()
        {
            ETLMLine output = new ETLMLine();
            this.CopyEntityFields(output);

            output.justificationVal = this.Justification;
            output.Flags = this.Flags;
            output.Scale = this.Scale;
            output.LineStyle = (string)this.LineStyle.Clone();
            output.NoOfLines = this.NoOfLines;
            output.NoOfVertices = this.NoOfVertices;
            output.MLineVertices = (ETLMLineVertex[])this.MLineVertices.Clone();

            for (int i = 0; i < this.NoOfVertices; i++)
            {
                output[i] = (ETLMLineVertex)this[i].Clone();
            }
            return output;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("flags", flags);
            info.AddValue("justificationVal", justificationVal);
            info.AddValue("linesCount", linesCount);
            info.AddValue("lineStyleName", lineStyleName);
            info.AddValue("mLineVerticesSet", mLineVerticesSet);
            info.AddValue("scaleVal", scaleVal);
            info.AddValue("verticesCount", verticesCount);
        }

        /// <summary>
        /// Rotates each vertex's base point, miter direction and segment direction about the origin
        /// by angle degrees. Example: at 90 degrees vangle is pi/2, so a base point (2, 0) becomes
        /// (0, 2) and a direction (0, 1) becomes (-1, 0).
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            double vangle = angle * Math.PI / 180.0;
            for (int i = 0; i < NoOfVertices; i++)
            {
                // The old values are saved first because each new Y uses the old X, which would
                // otherwise already be rotated.
                double baseX = this[i].BaseX;
                double baseY = this[i].BaseY;
                double mitterX = this[i].MiterDirectionX;
                double mitterY = this[i].MiterDirectionY;
                double segX = this[i].SegmentDirectionX;
                double segY = this[i].SegmentDirectionY;

                this[i].BaseX = (double)(baseX * Math.Cos(vangle) - baseY * Math.Sin(vangle));
                this[i].BaseY = (double)(baseY * Math.Cos(vangle) + baseX * Math.Sin(vangle));
                this[i].MiterDirectionX = (double)(mitterX * Math.Cos(vangle) - mitterY * Math.Sin(vangle));
                this[i].MiterDirectionY = (double)(mitterY * Math.Cos(vangle) + mitterX * Math.Sin(vangle));
                this[i].SegmentDirectionX = (double)(segX * Math.Cos(vangle) - segY * Math.Sin(vangle));
                this[i].SegmentDirectionY = (double)(segY * Math.Cos(vangle) + segX * Math.Sin(vangle));
            }
        }

        /// <summary>
        /// Moves every base point by InsertPos minus BasePos, and leaves directions and offsets
        /// unchanged. Example: BasePos (1, 1) and InsertPos (4, 3) shift each base point by (3, 2).
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            for (int i = 0; i < NoOfVertices; i++)
            {
                this[i].BaseX += InsertPos.X - BasePos.X;
                this[i].BaseY += InsertPos.Y - BasePos.Y;
            }
        }

        /// <summary>
        /// Scales base points and both direction vectors per axis. It then multiplies each offset
        /// by the cosine of its direction's angle before scaling over the cosine after scaling,
        /// times ScaleFacX. Even offsets follow the miter angle and odd ones the segment angle.
        /// Example: with factors (2, 2) the angles stay the same, both ratios are 1, and every
        /// offset doubles.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            for (int i = 0; i < NoOfVertices; i++)
            {
                this[i].BaseX *= ScaleFacX;
                this[i].BaseY *= ScaleFacY;
                double angleMx = Math.Atan2(this[i].MiterDirectionY, this[i].MiterDirectionX);
                double angleMy = Math.Atan2(this[i].SegmentDirectionY, this[i].SegmentDirectionX);
                this[i].MiterDirectionX *= ScaleFacX;
                this[i].MiterDirectionY *= ScaleFacY;
                this[i].SegmentDirectionX *= ScaleFacX;
                this[i].SegmentDirectionY *= ScaleFacY;
                double angleSx = Math.Atan2(this[i].MiterDirectionY, this[i].MiterDirectionX);
                double angleSy = Math.Atan2(this[i].SegmentDirectionY, this[i].SegmentDirectionX);
                // Each vertex's Offsets must hold at least 2 * NoOfLines values, one pair per
                // line.
                for (int j = 0; j < NoOfLines * 2; j += 2)
                {
                    this[i].Offsets[j] = this[i].Offsets[j] *
                        (Math.Cos(angleMx) / Math.Cos(angleSx)) * ScaleFacX;
                    this[i].Offsets[j + 1] = this[i].Offsets[j + 1] *
                        Math.Cos(angleMy) / Math.Cos(angleSy) * ScaleFacX;


                }
            }
        }

        #region properties

        public int Flags
        {
            get
            {
                return flags;
            }

            set
            {
                flags = value;
            }
        }

        // This property allows us to use ETLMLine as an array
        public ETLMLineVertex this[int index]
        {
            // Returns null for a negative index, an index past the end or a null array.
            get
            {
                if ((index >= 0) && (this.mLineVerticesSet != null) && (index <= (mLineVerticesSet.Length - 1)))
                {
                    return mLineVerticesSet[index];
                }

                else return null;

            }

            // Out-of-range writes are ignored. Unlike the getter, this setter reads Length with no
            // null check.
            set
            {
                if ((index >= 0) && (index <= (mLineVerticesSet.Length - 1)))
                {
                    mLineVerticesSet[index] = value;
                }
            }
        }


        public int Justification
        {
            get
            {
                return justificationVal;
            }

            set
            {
                justificationVal = value;
            }
        }

        public string LineStyle
        {
            get
            {
                return lineStyleName;
            }

            set
            {
                lineStyleName = value;
            }
        }

        /// <summary>
        /// Replacing the array does not update NoOfVertices, so set both together.
        /// </summary>
        public ETLMLineVertex[] MLineVertices
        {
            get
            {
                return mLineVerticesSet;
            }

            set
            {
                mLineVerticesSet = value;
            }
        }

        public int NoOfLines
        {
            get
            {
                return linesCount;
            }

            set
            {
                linesCount = value;
            }
        }

        public int NoOfVertices
        {
            get
            {
                return verticesCount;
            }

            set
            {
                verticesCount = value;
            }
        }

        public double Scale
        {
            get
            {
                return scaleVal;
            }

            set
            {
                scaleVal = value;
            }
        }

        #endregion

        private int flags;
        private int justificationVal;
        private int linesCount;
        private string lineStyleName;
        private ETLMLineVertex[] mLineVerticesSet;
        private double scaleVal;
        private int verticesCount;
    }
}

/*
 * Defines a spiral shape that stores a centre, pitch, inner and outer radius, end angle, rotation
 * counts and direction flags, and writes or reads them in a fixed binary order after the base
 * shape's data. GetSpiralPoints is the one computing member: it turns the stored values into a
 * polyline of Archimedean-spiral points, walking the turn count from inner radius over pitch to
 * outer radius over pitch and spacing points by a requested segment length. A second type
 * snapshots a layer's colour, name, flags and shape references, and later writes them back,
 * re-tagging each shape with that layer's settings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using Lorderia.Framework.Serialize;
using Lorderia.Framework;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Every field is exposed one-to-one through a property, and Serialize and Deserialize handle
    /// the fields in the same order, so a new field has to go in at the same position in both.
    /// </summary>
    public class LorderiaSpiral : LorderiaShape, IBinarySerializable
    {
        /// <summary>
        /// Pitch: radius gained per full turn, so radius = pitch × turns. Both turn limits are
        /// divided by it, so it must be non-zero for them to be finite.
        /// </summary>
        private float m_fVal1;

        private float m_fVal2;

        private float m_fVal3;

        private LorderiaPoint m_lorderiaPoint;

        private int m_nNum1;

        private int m_nNum2;

        private bool m_bool1;

        private bool m_bool2;

        private bool m_bool3;

        /// <summary>
        /// Radians, since it goes straight into Math.Cos and Math.Sin when the outer end of the
        /// spiral is placed.
        /// </summary>
        private float m_fVal4;

        public LorderiaPoint CenterPoint
        {
            get
            {
                return this.m_lorderiaPoint;
            }
            set
            {
                this.m_lorderiaPoint = value;
            }
        }

        public float Pitch
        {
            get
            {
                return this.m_fVal1;
            }
            set
            {
                this.m_fVal1 = value;
            }
        }

        public float InnerRadius
        {
            get
            {
                return this.m_fVal2;
            }
            set
            {
                this.m_fVal2 = value;
            }
        }

        public float OuterRadius
        {
            get
            {
                return this.m_fVal3;
            }
            set
            {
                this.m_fVal3 = value;
            }
        }

        public float Angle
        {
            get
            {
                return this.m_fVal4;
            }
            set
            {
                this.m_fVal4 = value;
            }
        }

        public int InnerRotations
        {
            get
            {
                return this.m_nNum1;
            }
            set
            {
                this.m_nNum1 = value;
            }
        }

        public int OuterRotations
        {
            get
            {
                return this.m_nNum2;
            }
            set
            {
                this.m_nNum2 = value;
            }
        }

        public bool Clockwise
        {
            get
            {
                return this.m_bool1;
            }
            set
            {
                this.m_bool1 = value;
            }
        }

        public bool Outwards
        {
            get
            {
                return this.m_bool2;
            }
            set
            {
                this.m_bool2 = value;
            }
        }

        public bool ReturnToStart
        {
            get
            {
                return this.m_bool3;
            }
            set
            {
                this.m_bool3 = value;
            }
        }

        /// <summary>
        /// Read-only view of the centre, which serves as the shape's base point.
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                return this.m_lorderiaPoint.AsReadOnly();
            }
        }

        public override bool EqualFlag { get; set; }

        /// <summary>
        /// The getter ignores entityType and always reports Spiral; the setter only stores into the
        /// base field.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.Spiral;
            }
            set
            {
                this.entityType = value;
            }
        }

        /// <summary>
        /// Defaults are pitch 0.1, inner radius 0 and outer radius 1, so a new spiral runs from 0
        /// to 10 turns.
        /// </summary>
        public LorderiaSpiral()
        {
            this.m_lorderiaPoint = new LorderiaPoint();
            this.m_fVal1 = 0.1f;
            this.m_fVal3 = 1f;
            this.m_bool2 = true;
        }

        /// <summary>
        /// The source must be a LorderiaSpiral. The centre is copied into this shape's own point
        /// rather than shared.
        /// </summary>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaSpiral lorderiaSpiral = sourceShape as LorderiaSpiral;
            this.m_lorderiaPoint.Copy(lorderiaSpiral.CenterPoint);
            this.m_fVal1 = lorderiaSpiral.Pitch;
            this.m_fVal2 = lorderiaSpiral.InnerRadius;
            this.m_fVal3 = lorderiaSpiral.OuterRadius;
            this.m_nNum1 = lorderiaSpiral.InnerRotations;
            this.m_nNum2 = lorderiaSpiral.OuterRotations;
            this.m_bool1 = lorderiaSpiral.Clockwise;
            this.m_bool2 = lorderiaSpiral.Outwards;
            this.m_bool3 = lorderiaSpiral.ReturnToStart;
            this.m_fVal4 = lorderiaSpiral.Angle;
        }

        /// <summary>
        /// Returns points ordered from the inner radius to the outer radius, offset by the centre's
        /// X and Y. Every point takes the centre's Z, so the spiral lies flat at that height.
        /// </summary>
        public LorderiaPoint[] GetSpiralPoints(float minimumSegmentSize)
        {
            List<LorderiaPoint> list = new List<LorderiaPoint>();
            // Example: pitch 0.1, inner 0.2 and outer 1 give innerTurns 2 and outerTurns 10, so
            // the first point lies at radius 0.2 and the last at radius 1.
            float innerTurns = this.m_fVal2 / this.m_fVal1;
            float outerTurns = this.m_fVal3 / this.m_fVal1;
            if (!this.m_bool1)
            {
                float outerX = this.m_fVal3 * (float)Math.Cos((double)this.m_fVal4);
                float outerY = this.m_fVal3 * (float)Math.Sin((double)this.m_fVal4);
                // Phase offset chosen so that at t = outerTurns the angle 2π·outerTurns + offset equals Angle,
                // placing the outer end at Angle radians. Dividing both atan2 arguments by the
                // same positive value does not change the direction.
                float phase = (float)(Math.Atan2((double)(outerY / this.m_fVal1 / outerTurns), (double)(outerX / this.m_fVal1 / outerTurns)) - 2.0 * Math.PI * (double)outerTurns);
                float turns = innerTurns;
                while (true)
                {
                    double x = (double)(this.m_fVal1 * turns) * Math.Cos(2.0 * Math.PI * (double)turns + (double)phase);
                    double y = (double)(this.m_fVal1 * turns) * Math.Sin(2.0 * Math.PI * (double)turns + (double)phase);
                    LorderiaPoint item = new LorderiaPoint((float)x + this.m_lorderiaPoint.X, (float)y + this.m_lorderiaPoint.Y, this.m_lorderiaPoint.Z);
                    list.Add(item);
                    float previousTurns = turns;
                    // Exact float comparison works only because the clamp below assigns outerTurns
                    // itself. Removing the clamp would loop forever.
                    if (turns == outerTurns)
                    {
                        break;
                    }
                    // Keeps turns² growing by a fixed amount. Arc length per step is about
                    // 2π·pitch·t·Δt = π·pitch·Δ(t²), which equals minimumSegmentSize. Example with
                    // pitch 0.1 and size 0.01: at t = 5 the next value is 5.00318, and the arc is
                    // about 2π·0.5·0.0032 ≈ 0.01. A positive size is needed for turns to advance
                    // at all.
                    turns = (float)Math.Sqrt((double)minimumSegmentSize / Math.PI / (double)this.m_fVal1 + (double)(previousTurns * previousTurns));
                    // Near the centre the square-root step can be large. With pitch 0.1 and size
                    // 1, the first step from t = 0 would be about 1.78 turns, so it is cut to 0.3
                    // to keep the inner coils from collapsing into a few long chords.
                    if (turns - previousTurns > 0.3f)
                    {
                        turns = previousTurns + 0.3f;
                    }
                    // Makes the final point sit exactly at the outer radius. If innerTurns already
                    // exceeds outerTurns, the first step is clamped here, and the result is just
                    // the inner point followed by the outer point.
                    if (turns > outerTurns)
                    {
                        turns = outerTurns;
                    }
                }
            }
            else
            {
                float outerX = this.m_fVal3 * (float)Math.Cos((double)this.m_fVal4);
                float outerY = this.m_fVal3 * (float)Math.Sin((double)this.m_fVal4);
                float phase = (float)(Math.Atan2((double)(outerY / this.m_fVal1 / outerTurns), (double)(outerX / this.m_fVal1 / outerTurns)) - 2.0 * Math.PI * (double)outerTurns);
                float turns = innerTurns;
                while (true)
                {
                    double x = (double)(this.m_fVal1 * turns) * Math.Cos(2.0 * Math.PI * (double)turns + (double)phase);
                    // Negating y mirrors the curve across the horizontal line through the centre,
                    // which reverses the winding direction; x and the phase are computed as in the
                    // other branch.
                    double y = -(double)this.m_fVal1 * (double)turns * Math.Sin(2.0 * Math.PI * (double)turns + (double)phase);
                    LorderiaPoint item2 = new LorderiaPoint((float)x + this.m_lorderiaPoint.X, (float)y + this.m_lorderiaPoint.Y, this.m_lorderiaPoint.Z);
                    list.Add(item2);
                    float previousTurns = turns;
                    if (turns == outerTurns)
                    {
                        break;
                    }
                    turns = (float)Math.Sqrt((double)minimumSegmentSize / Math.PI / (double)this.m_fVal1 + (double)(previousTurns * previousTurns));
                    if (turns - previousTurns > 0.3f)
                    {
                        turns = previousTurns + 0.3f;
                    }
                    if (turns > outerTurns)
                    {
                        turns = outerTurns;
                    }
                }
            }
            // Copies the list into a fixed array, so callers cannot grow or shrink the internal
            // list.
            LorderiaPoint[] array = new LorderiaPoint[list.Count];
            list.CopyTo(array);
            return array;
        }


        /// <summary>
        /// Layout after the base data: centre, pitch, inner radius, outer radius, inner rotations,
        /// outer rotations, the three flags (one byte each), then angle. serializeVersion is passed
        /// only to the base.
        /// </summary>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            this.m_lorderiaPoint.Serialize(writer);
            writer.Write(this.m_fVal1);
            writer.Write(this.m_fVal2);
            writer.Write(this.m_fVal3);
            writer.Write(this.m_nNum1);
            writer.Write(this.m_nNum2);
            writer.Write(this.m_bool1);
            writer.Write(this.m_bool2);
            writer.Write(this.m_bool3);
            writer.Write(this.m_fVal4);
        }

        /// <summary>
        /// Reads in exactly the order Serialize writes. Any mismatch shifts every later value and
        /// corrupts what follows in the stream.
        /// </summary>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            this.m_lorderiaPoint.Deserialize(reader);
            this.m_fVal1 = reader.ReadSingle();
            this.m_fVal2 = reader.ReadSingle();
            this.m_fVal3 = reader.ReadSingle();
            this.m_nNum1 = reader.ReadInt32();
            this.m_nNum2 = reader.ReadInt32();
            this.m_bool1 = reader.ReadBoolean();
            this.m_bool2 = reader.ReadBoolean();
            this.m_bool3 = reader.ReadBoolean();
            this.m_fVal4 = reader.ReadSingle();
        }
    }
    [Serializable]
    public class HM_Property_Layer
    {
        public Color m_cColor;
        public string m_stName;
        public bool m_bHide;
        public bool m_bLock;
        public bool m_bSelect;
        /// <summary>
        /// Holds references to the layer's shape objects, not copies, so later edits to those
        /// shapes show up in the snapshot.
        /// </summary>
        public List<LorderiaShape> m_shapeList = new List<LorderiaShape>();

        public HM_Property_Layer(LorderiaLayer theLayer)
        {
            m_cColor = theLayer.ColorRGB;
            m_stName = theLayer.LayerName;
            m_bHide = theLayer.m_bHide;
            m_bLock = theLayer.m_bLock;
            m_bSelect = theLayer.m_bSelect;
            m_shapeList.Clear();
            foreach (LorderiaShape eShape in theLayer.shapeList)
            {
                m_shapeList.Add(eShape);
            }
        }

        /// <summary>
        /// The layer's own properties are restored first, so the per-shape loop below copies the
        /// restored colour and name onto each shape.
        /// </summary>
        public void RestoreParam(LorderiaLayer theLayer)
        {
            theLayer.ColorRGB = m_cColor;
            theLayer.LayerName = m_stName;
            theLayer.m_bHide = m_bHide;
            theLayer.m_bLock = m_bLock;
            theLayer.m_bSelect = m_bSelect;
            // Clearing first stops shapes from being listed twice when the layer still holds some
            // of them.
            theLayer.shapeList.Clear();
            foreach (LorderiaShape eShape in m_shapeList)
            {
                eShape.ColorRGB = theLayer.ColorRGB;
                eShape.setParameters(theLayer.MarkParameters);
                // Set after setParameters so that this flag ends up true whatever setParameters
                // wrote.
                eShape.MarkParameter.m_bUseParentSetting = true;
                eShape.MarkParameter.m_bUseProfileSetting = theLayer.MarkParameters.m_bUseProfileSetting;
                // LayerID is not stored in the snapshot; shapes take the ID of whichever layer
                // they are restored into.
                eShape.LayerID = theLayer.LayerID;
                eShape.LayerName = theLayer.LayerName;
                theLayer.shapeList.Add(eShape);
            }
        }
    }
}

using System;
using lorderia = Lorderia.Framework.Shapes;
using System.Linq;
using System.IO;
using Lorderia.Framework.Serialize;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// Represents helix hatch pattern.
    /// </summary>
    [Serializable]
    public class HatchPatternHelix : HatchPattern
    {
        private float helixGap;
        private HelixStyle helixStyle;
        private HatchCornerStyle cornerStyle;
        private HatchOffsetAlgorithm offsetAlgorithm;

        /// <summary>
        /// Gets or sets hatch offset style.
        /// </summary>
        public HatchOffsetAlgorithm OffsetAlgorithm
        {
            get { return offsetAlgorithm; }
            set { offsetAlgorithm = value; }
        }

        /// <summary>
        /// Gets or sets hatch corner style.
        /// </summary>
        public HatchCornerStyle CornerStyle
        {
            get { return cornerStyle; }
            set { cornerStyle = value; }
        }

        /// <summary>
        /// Gets or sets helix gap.
        /// </summary>
        public float HelixGap
        {
            get { return helixGap; }
            set { helixGap = value; }
        }

        /// <summary>
        /// Gets or sets helix style.
        /// </summary>
        public HelixStyle HelixStyle
        {
            get { return helixStyle; }
            set { helixStyle = value; }
        }

        /// <summary>
        /// Gets HatchingStyle.Helix.
        /// </summary>
        public override HatchingStyle Style
        {
            get { return HatchingStyle.Helix; }
        }

        /// <summary>
        /// Create a copy of the current pattern.
        /// </summary>
        /// <returns>
        /// Hatch pattern.
        /// </returns>
        public override HatchPattern Clone()
        {
            HatchPatternHelix newPattern = new HatchPatternHelix();
            newPattern.HelixGap = this.HelixGap;
            newPattern.CornerStyle = this.CornerStyle;
            newPattern.OffsetAlgorithm = this.OffsetAlgorithm;
            newPattern.HelixStyle = this.HelixStyle;
            newPattern.ApplySmoothing = ApplySmoothing;
            return newPattern;
        }

        /// <summary>
        /// Returns true if supplied hatch pattern properties
        /// are same as that of this instance.
        /// </summary>
        /// <param name="hatchPattern">
        /// Hatch pattern to compare to this instance.
        /// </param>
        public override bool IsPatternEqual(HatchPattern hatchPattern)
        {
            // The Style check comes before the cast, so another pattern type returns false instead
            // of throwing; a null argument still throws.
            if (hatchPattern.Style == HatchingStyle.Helix)
            {
                HatchPatternHelix otherPattern = (HatchPatternHelix)hatchPattern;
                if (otherPattern.CornerStyle != this.CornerStyle)
                {
                    return false;
                }
                if (otherPattern.OffsetAlgorithm != this.OffsetAlgorithm)
                {
                    return false;
                }
                // Exact float comparison, so gaps that differ only by rounding (for example after
                // Scale) count as unequal.
                if (otherPattern.helixGap != this.helixGap)
                {
                    return false;
                }
                if (otherPattern.HelixStyle != this.HelixStyle)
                {
                    return false;
                }
                if (otherPattern.ApplySmoothing != ApplySmoothing)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scales the current pattern by the specified factor.
        /// </summary>
        /// <param name="scaleFactor">
        /// Scale factor.
        /// </param>
        public override void Scale(float scaleFactor)
        {
            // Only the gap is scaled; styles and algorithm are unit-free.
            this.helixGap = this.helixGap * scaleFactor;
        }

        /// <summary>
        /// Serializes to a binary stream.
        /// </summary>
        /// <param name="writer">
        /// Binary stream.
        /// </param>
        /// <param name="serializeVersion">
        /// File version.
        /// </param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // Field order here must match Deserialize exactly, since the stream has no tags.
            writer.Write(this.helixGap);
            writer.Write((int)this.helixStyle);
            writer.Write((int)this.cornerStyle);
            writer.Write((int)this.offsetAlgorithm);
            // ApplySmoothing is written only for version 30 and later, so older files stay
            // readable by older readers.
            if (serializeVersion >= LorderiaVersion.Version3000)
            {
                writer.Write(ApplySmoothing);
            }
        }

        /// <summary>
        /// DeSerializes data from a binary stream.
        /// </summary>
        /// <param name="reader">
        /// Binary stream.
        /// </param>
        /// <param name="deserializeVersion">
        /// File version.
        /// </param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            this.helixGap = reader.ReadSingle();
            this.helixStyle = (HelixStyle)reader.ReadInt32();
            this.cornerStyle = (HatchCornerStyle)reader.ReadInt32();
            this.offsetAlgorithm = (HatchOffsetAlgorithm)reader.ReadInt32();
            // Files older than version 30 have no smoothing flag, and ApplySmoothing keeps its
            // current value.
            if (deserializeVersion >= LorderiaVersion.Version3000)
            {
                ApplySmoothing = reader.ReadBoolean();
            }
        }
    }
}

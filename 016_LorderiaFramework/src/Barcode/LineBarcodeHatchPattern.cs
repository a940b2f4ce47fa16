/*
 * Holds the settings of a line-style barcode hatch fill: the spacing between lines, whether the
 * lines run vertically, and whether they alternate direction. The constructor, every property
 * setter, Scale, Copy and Deserialize all pass true to the base class's SetBarcodeHatch. Any
 * change to these settings therefore reaches the base class, whichever way it is made. Serialize
 * and Deserialize move the three fields in the same fixed order, so the two methods must be
 * changed together.
 */
using System.IO;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Line barcode fill: parallel lines LineSpace apart, horizontal or vertical, each one
    /// marked in the same direction or alternating (serpentine).
    /// </summary>
    public class LineBarcodeHatchPattern : BarcodeHatchPattern
    {
        private float m_fVal;
        private bool m_bVertical;
        private bool m_bSerpentine;

        /// <summary>
        /// 获取或设置线间距值
        /// </summary>
        public float LineSpace
        {
            get { return m_fVal; }
            set
            {
                // Assigning the value the field already holds does nothing, so SetBarcodeHatch is
                // called only when the value actually changes.
                if (m_fVal != value)
                {
                    this.SetBarcodeHatch(true);
                    m_fVal = value;
                }
            }
        }

        public bool Vertical
        {
            get { return m_bVertical; }
            set
            {
                if (m_bVertical != value)
                {
                    this.SetBarcodeHatch(true);
                    m_bVertical = value;
                }
            }
        }

        public bool Serpentine
        {
            get { return m_bSerpentine; }
            set
            {
                if (m_bSerpentine != value)
                {
                    this.SetBarcodeHatch(true);
                    m_bSerpentine = value;
                }
            }
        }

        public override BarcodeHatchPatternType BarcodeHatchPatternType { get { return BarcodeHatchPatternType.Line; } }

        public LineBarcodeHatchPattern()
        {
            // A new pattern starts with spacing 0, horizontal, not serpentine.
            this.SetBarcodeHatch(true);
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // The fields are written as one single followed by two booleans, which is 6 bytes with
            // BinaryWriter; Deserialize reads them back in exactly this order.
            writer.Write(this.m_fVal);
            writer.Write(this.m_bVertical);
            writer.Write(this.m_bSerpentine);
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            this.m_fVal = reader.ReadSingle();
            this.m_bVertical = reader.ReadBoolean();
            this.m_bSerpentine = reader.ReadBoolean();
            this.SetBarcodeHatch(true);
        }

        public override void Scale(float scaleFactor)
        {
            // Only the spacing is scaled and the direction flags stay as they are; for example, a
            // LineSpace of 0.5 with a factor of 2 becomes 1.0. The field is written directly, so
            // SetBarcodeHatch is called even when the factor is 1.
            this.m_fVal *= scaleFactor;
            this.SetBarcodeHatch(true);
        }

        public override BarcodeHatchPattern Clone()
        {
            LineBarcodeHatchPattern patternLine = new LineBarcodeHatchPattern();
            // The clone is built with the default constructor and then overwritten field by field
            // through Copy.
            patternLine.Copy(this);
            patternLine.SetBarcodeHatch(true);
            return patternLine;
        }

        public override void Copy(BarcodeHatchPattern source)
        {
            // The source must be a LineBarcodeHatchPattern: for any other type, the as-cast yields
            // null and the next line throws NullReferenceException.
            LineBarcodeHatchPattern pattern = source as LineBarcodeHatchPattern;
            this.m_fVal = pattern.m_fVal;
            this.m_bVertical = pattern.m_bVertical;
            this.m_bSerpentine = pattern.m_bSerpentine;
            this.SetBarcodeHatch(true);
        }
    }
}

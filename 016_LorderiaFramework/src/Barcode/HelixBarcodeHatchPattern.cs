/*
 * Holds the single setting of a helix-style barcode fill, the spacing between lines, and keeps the
 * base class in step with it. Both constructors, and every path that changes the spacing, call
 * SetBarcodeHatch(true). The spacing is the only state written to or read from a stream, so
 * Serialize and Deserialize must stay paired.
 */
using System.Drawing.Drawing2D;
using System.IO;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// 螺旋样式二维码填充样式类
    /// </summary>
    public class HelixBarcodeHatchPattern : BarcodeHatchPattern
    {
        private float m_fVal;

        /// <summary>
        /// 获取或设置线间距值
        /// </summary>
        public float LineSpace
        {
            get { return m_fVal; }
            set 
            {
                // Assigning the value already held skips the SetBarcodeHatch call; otherwise the
                // call comes before the new value is stored.
                if (m_fVal != value)
                {
                    this.SetBarcodeHatch(true);
                    m_fVal = value;
                }
            }
        }

        /// <summary>
        /// 获取填充样式类型
        /// </summary>
        public override BarcodeHatchPatternType BarcodeHatchPatternType { get { return BarcodeHatchPatternType.Helix; } }

        public HelixBarcodeHatchPattern()
        {
            this.SetBarcodeHatch(true);
        }
        public HelixBarcodeHatchPattern(float lineSpace)
        {
            m_fVal = lineSpace;
            this.SetBarcodeHatch(true);
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // The version argument is not used; the stream holds just this one float.
            writer.Write(this.m_fVal);
        }
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            this.m_fVal =reader.ReadSingle();
            this.SetBarcodeHatch(true);
        }

        public override void Scale(float scaleFactor)
        {
            // Spacing grows with the factor, so a spacing of 0.5 scaled by 2 becomes 1.0.
            this.m_fVal *= scaleFactor;
            this.SetBarcodeHatch(true);
        }

        public override BarcodeHatchPattern Clone()
        {
            HelixBarcodeHatchPattern patternLine = new HelixBarcodeHatchPattern
            ();
            patternLine.Copy(this);
            patternLine.SetBarcodeHatch(true);

            return patternLine;
        }

        public override void Copy(BarcodeHatchPattern source)
        {
            HelixBarcodeHatchPattern pattern = source as HelixBarcodeHatchPattern;
            
            this.m_fVal = pattern.m_fVal;

            this.SetBarcodeHatch(true);
        }


    }

}

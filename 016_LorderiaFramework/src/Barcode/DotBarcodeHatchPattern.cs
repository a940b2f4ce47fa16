/*
 * Dot barcode hatch pattern with no settings of its own: its overrides for serializing,
 * deserializing, scaling and copying do nothing, and it reports BarcodeHatchPatternType.Dot.
 */
using System.IO;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Algorithm;



namespace Lorderia.Framework.Barcode
{
    public class DotBarcodeHatchPattern : BarcodeHatchPattern
    {
        #region Constructors

        public DotBarcodeHatchPattern()
        {
            this.SetBarcodeHatch(true);
        }

        #endregion

        #region Methods

        public override BarcodeHatchPatternType BarcodeHatchPatternType
        {
            get
            {
                return BarcodeHatchPatternType.Dot;
            }
        }
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
        }

        public override void Scale(float scaleFactor)
        {
        }

        /// <summary>
        /// Makes a fresh instance, runs the empty Copy, and sets the barcode hatch flag again, as
        /// the constructor already did.
        /// </summary>
        public override BarcodeHatchPattern Clone()
        {
            DotBarcodeHatchPattern newDot = new DotBarcodeHatchPattern();
            newDot.Copy(this);
            newDot.SetBarcodeHatch(true);
            return newDot;
        }

        public override void Copy(BarcodeHatchPattern source)
        {
        }

        #endregion Methods
    }
}

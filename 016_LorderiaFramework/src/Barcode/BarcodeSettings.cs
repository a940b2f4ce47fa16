using System.IO;
using Lorderia.Framework.Serialize;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Abstact base class for all the barcode settings.
    /// </summary>
    public abstract class BarcodeSettings
    {
        #region Properties
        /// <summary>
        /// Settings that every barcode kind exposes, so callers can edit any barcode without
        /// knowing its concrete type.
        /// </summary>
        public abstract BarcodeType BarcodeType { get; set; }
        public abstract bool QuietZone { get; set; }
        public abstract float QuietZoneWidth { get; set; }
        public abstract float BorderWidth { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Set up the barcode properties.
        /// </summary>
        /// <param name="barcodeSettings">Barcode settings object.</param>
        public abstract void Copy(BarcodeSettings barcodeSettings);

        /// <summary>
        /// Make a clone of the object.
        /// </summary>
        /// <returns> Object </returns>
        public abstract BarcodeSettings Clone();

        /// <summary>
        /// Serialize the barcode settings.
        /// </summary>
        /// <param name="writer">Barcode writer.</param>
        /// <param name="serializeVersion">Barcode Serialize version.</param>
        public abstract void Serialize(BinaryWriter writer, float serializeVersion);

        /// <summary>
        /// Deserailze the barcode settings.
        /// </summary>
        /// <param name="reader">Barcode reader.</param>
        /// <param name="deserializeVersion">Barcode Deserialize version.</param>
        public abstract void Deserialize(BinaryReader reader, float deserializeVersion);

        /// <summary>
        /// Barcode data.
        /// </summary>
        /// <returns>Barcode Data, Dimension x, Dimension y or MachWidth, UnitMultiplier and a array of crossing points.</returns>
        public abstract BarcodeData GetBarcodeData();
        #endregion
    }

}

using System;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// This class represents the filled macros and cell of filled macros data of a barcode.
    /// </summary>
    public class BarcodeData
    {
        /// <summary>
        /// Barcode Filled Data Type.
        /// </summary>
        private BarcodeFilledDataType filledDataType;

        /// <summary>
        /// Macros of barcode filled data.
        /// </summary>
        private float[] filledData;

        /// <summary>
        /// Cell of barcode filled data.
        /// </summary>
        private float[] outlineData;

        /// <summary>
        /// filled cell radius.
        /// </summary>
        private float cellRadius = 0.01f;

        /// <summary>
        /// Initializes a new instance of the BarcodeData class.
        /// </summary>
        public BarcodeData()
        {
        }

        /// <summary>
        /// Gets or sets filled macros of barcode filled data.
        /// </summary>
        public float[] FilledData
        {
            get { return filledData; }
            set { filledData = value; }
        }

        /// <summary>
        /// Gets or sets outline of barcode filled data.
        /// </summary>
        public float[] OutlineData
        {
            get { return outlineData; }
            set { outlineData = value; }
        }

        /// <summary>
        /// Gets or sets barcode filled data type.
        /// </summary>
        public BarcodeFilledDataType FilledDataType
        {
            get { return filledDataType; }
            set { filledDataType = value; }
        }

        /// <summary>
        /// Gets or sets filled cell radio.
        /// </summary>
        public float CellRadius
        {
            get { return cellRadius; }
            set { cellRadius = value; }
        }
    }
}

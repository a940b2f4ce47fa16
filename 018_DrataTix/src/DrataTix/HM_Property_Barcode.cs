/*
 * Snapshots a barcode shape's location, width, height, draw size, angle and text into a
 * serializable object, and can later write those same values back onto a barcode shape. The
 * constructor captures the values once, and RestoreParam copies them back in a single pass.
 */
using System;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
namespace DrataTix
{
    /// <summary>
    /// The runtime serializers persist every public field, so m_encodeData must be of a
    /// serializable type unless it is null.
    /// </summary>
    [Serializable]
    public class HM_Property_Barcode
    {
        public double LocationX, LocationY, LocationZ;
        public double Width, Height;
        public double DrawWidth, DrawHeight;
        public double Angle;
        public double CenterPoint_X = 0.0, CenterPoint_Y = 0.0;
        public string aText;
        public Dradefen.Barcodes.EncodeData m_encodeData;
        /// <summary>
        /// The values are read once here, so later edits to theShape do not change this snapshot.
        /// </summary>
        public HM_Property_Barcode(HM_Barcode theShape)
        {
            LocationX = theShape.LocationX;
            LocationY = theShape.LocationY;
            LocationZ = theShape.LocationZ;
            Width = theShape.Width;
            Height = theShape.Height;
            DrawWidth = theShape.DrawWidth;
            DrawHeight = theShape.DrawHeight;
            Angle = theShape.Angle;
            aText = theShape.BarCodeText;
        }
        /// <summary>
        /// 属性的还原
        /// </summary>
        public void RestoreParam(HM_Barcode theShape)
        {
            // The snapshot overwrites the target's current values, and the target may be a
            // different HM_Barcode from the one captured.
            theShape.LocationX = LocationX;
            theShape.LocationY = LocationY;
            theShape.LocationZ = LocationZ;
            theShape.DrawWidth = DrawWidth;
            theShape.DrawHeight = DrawHeight;
            theShape.Width = Width;
            theShape.Height = Height;
            theShape.Angle = Angle;
            theShape.BarCodeText = aText;
        }
    }
}

/*
 * Represents a barcode shape: a location, an angle, horizontal and vertical flip flags, and a
 * BarcodeSettings object whose concrete class (DataMatrix, QR code or linear) matches its barcode
 * type. Serialize writes the base shape data, then the two flags, the angle as a double, the
 * location X and Y as doubles, a presence flag for the settings, the settings type, and finally
 * the settings' own data. Deserialize reads the same sequence, creating the matching settings
 * class from the type before handing the rest of the stream to it. CopyShape also chooses the
 * settings class from the source's type before copying.
 */
using System.Collections.Generic;

using Lorderia.Framework.Serialize;
using Lorderia.Framework.Factory;
using System.Runtime.Serialization;
using Lorderia.Framework.Barcode;

using System.IO;
using System.Drawing;

namespace Lorderia.Framework.Shapes
{
    public class LorderiaBarcode : LorderiaShape, IBinarySerializable
    {
        /// <summary>
        /// Backing point for Location and BasePoint. The default constructor creates it.
        /// </summary>
        private LorderiaPoint m_lorderiaPoint; // 'Location' property
        /// <summary>
        /// Backing field of FlipHorizontally.
        /// </summary>
        private bool b_BarFlag;
        /// <summary>
        /// Backing field of Angle. It is stored in the stream as a double and narrowed back to
        /// float on read.
        /// </summary>
        private float m_Number;
        private BarcodeSettings m_Barcode;
        /// <summary>
        /// Backing field of FlipVertically.
        /// </summary>
        private bool bFlag;
        public List<PointF> m_PointFList = new List<PointF>();
        protected LORDERIA.ObjectLibrary.LORDERIAPointEx insertPt;
        protected LORDERIA.ObjectLibrary.LORDERIAPointEx secondPt;
        /// <summary>
        /// A new barcode starts with a default point and linear barcode settings.
        /// </summary>
        public LorderiaBarcode()
        {
            m_lorderiaPoint = new LorderiaPoint();
            m_Barcode = new LinearBarcodeSettings();
        }

        /// <summary>
        /// Unlike the default constructor, this does not create the location or the settings.
        /// </summary>
        protected LorderiaBarcode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // The source must be a LorderiaBarcode with non-null settings. Its BarcodeType picks
            // the new settings class, so Copy receives settings of a matching kind.
            LorderiaBarcode source = (LorderiaBarcode)sourceShape;

            if (source.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                BarcodeSettings = new DataMatrixSettings();
            }
            else if (source.m_Barcode.BarcodeType == BarcodeType.QRCode)
            {
                // The field is assigned directly here, which has the same effect as the
                // BarcodeSettings setter used in the other branches.
                m_Barcode = new QRCodeSettings();
            }
            else
            {
                BarcodeSettings = new LinearBarcodeSettings();
            }
            this.BarcodeSettings.Copy(source.BarcodeSettings);
            // This copies into the existing Location object, so this barcode's location must not
            // be null.
            this.Location.Copy(source.Location);
            this.Angle = source.Angle;
            this.FlipHorizontally = source.FlipHorizontally;
            this.FlipVertically = source.FlipVertically;
        }

        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            // The flags are read in the order Serialize writes them: horizontal first, then
            // vertical.
            this.b_BarFlag = reader.ReadBoolean();

            this.FlipVertically = reader.ReadBoolean();
            this.m_Number = (float)reader.ReadDouble();

            if (m_lorderiaPoint != null)
            {
                this.m_lorderiaPoint.X = (float)reader.ReadDouble();
                this.m_lorderiaPoint.Y = (float)reader.ReadDouble();
            }
            // A false marker means Serialize found no settings, so no type or settings data
            // follows it.
            if (false == reader.ReadBoolean())
            {
                this.m_Barcode = null;
            }
            else
            {
                // The type tag is read first so that the right settings subclass exists before its
                // own data is read. Any unlisted type becomes linear settings.
                switch ((BarcodeType)reader.ReadInt32())
                {
                    case BarcodeType.DataMatrix:
                        this.m_Barcode = new DataMatrixSettings();
                        break;
                    case BarcodeType.QRCode:
                        this.m_Barcode = new QRCodeSettings();
                        break;
                    default:
                        this.m_Barcode = new LinearBarcodeSettings();
                        break;
                }
                this.m_Barcode.Deserialize(reader, deserializeVersion);
            }
        }

        public BarcodeData GetBarcodeData()
        {
            return BarcodeSettings.GetBarcodeData();
        }

        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            // b_BarFlag is FlipHorizontally and bFlag is FlipVertically. Deserialize reads them
            // back in this order.
            writer.Write(this.b_BarFlag);
            writer.Write(this.bFlag);
            writer.Write((double)this.m_Number);

            if (m_lorderiaPoint != null)
            {
                writer.Write((double)this.m_lorderiaPoint.X);
                writer.Write((double)this.m_lorderiaPoint.Y);
            }
            else
            {
                // No marker tells of a null location, so the origin a new barcode holds is written.
                writer.Write((double)0);
                writer.Write((double)0);
            }

            // A presence flag, then the type as an int, lets Deserialize rebuild the correct
            // settings subclass before delegating the rest to it.
            if (m_Barcode != null)
            {
                writer.Write(true);
                writer.Write((int)m_Barcode.BarcodeType);
                m_Barcode.Serialize(writer, serializeVersion);
            }
            else
            {
                writer.Write(false);
            }
        }

        #region LorderiaBarcode Public Properties

        public float Angle
        {
            get { return this.m_Number; }
            set { this.m_Number = value; }
        }

        public BarcodeSettings BarcodeSettings
        {
            get
            {
                return m_Barcode;
            }
            set { this.m_Barcode = value; }
        }

        /// <summary>
        /// Returns a read-only view of the location, so Location must not be null.
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get { return this.m_lorderiaPoint.AsReadOnly(); }
        }

        private bool ax;

        public override bool EqualFlag
        {
            get { return ax; }
            set { ax = value; }
        }

        public bool FlipHorizontally
        {
            get { return this.b_BarFlag; }
            set { this.b_BarFlag = value; }
        }

        public bool FlipVertically
        {
            get { return bFlag; }
            set { this.bFlag = value; }
        }

        public LorderiaPoint Location
        {
            get { return this.m_lorderiaPoint; }
            set { this.m_lorderiaPoint = value; }
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.Barcode; }
            // The setter stores into entityType, but the getter always reports Barcode.
            set { this.entityType = value; }
        }

        #endregion
    }
}

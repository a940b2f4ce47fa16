/*
 * Holds the settings of a QR code barcode and caches the geometry built from them. Setters that
 * affect the output raise m_bool1. GetBarcodeData rebuilds m_BarData through BarcodeNativeMethods
 * only while that flag is set or the hatch pattern reports a pending hatch, then clears both, so
 * repeated reads reuse the cached result. Width takes its value from that cached data. Serialize
 * and Deserialize move the fields through a binary stream in one fixed order, with the hatch
 * pattern written as a presence flag, a type code and its own body.
 */
using Lorderia.Framework.Native;
using Lorderia.Framework.Serialize;
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Encapsulation of the QRCode Barcode.
    /// </summary>
    public class QRCodeSettings : BarcodeSettings
    {
        #region Private Declaration
        private BarcodeType m_BarcodeType;
        private float m_fVal1;
        /// <summary>
        /// Stale flag for m_BarData: while true, the next GetBarcodeData call rebuilds the data
        /// instead of returning the cache.
        /// </summary>
        private bool m_bool1;
        private BarcodeData m_BarData;          // Cached Data
        private string m_strVal;
        private BarcodeHatchPattern m_BarHatchPattern;
        private bool m_bool2;
        private bool m_bool3;
        private bool m_bool4;
        private float m_fVal2;
        private float m_fVal3;
        private QRCodeSize m_QrSize;
        private QRCodeErrorCorrectionLevel m_QRErrorCorrextionLevel;
        private QRCodeEncodingMode m_QREncodingMode;
        private QRCodeMaskPattern m_QRMaskPattern;
        #endregion

        #region Properties
        /// <summary>
        /// Assigning marks the cache stale every time, even when the same pattern object is
        /// assigned again.
        /// </summary>
        public BarcodeHatchPattern HatchPattern
        {
            get
            {
                return m_BarHatchPattern;
            }
            set
            {
                m_BarHatchPattern = value;
                m_bool1 = true;
            }
        }

        public override BarcodeType BarcodeType
        {
            get
            {
                return m_BarcodeType;
            }
            set
            {
                // Only QRCode is accepted; any other value throws ArgumentException before the
                // field is touched.
                if (value != BarcodeType.QRCode)
                {
                    throw new ArgumentException(CCulture.GetString(-1706771286), CCulture.GetString(-1706771623));
                }
                m_BarcodeType = BarcodeType.QRCode;
            }
        }

        public float Height
        {
            get
            {
                return m_fVal1;
            }
            set
            {
                // The cache is marked stale only on a real change, so setting the current height
                // again keeps the cached data.
                if (m_fVal1 != value)
                {
                    m_fVal1 = value;
                    m_bool1 = true;
                }
            }
        }

        public float Width
        {
            get
            {
                // Reading Width can trigger a rebuild, since it goes through GetBarcodeData and
                // may find the stale flag set.
                BarcodeData barcodeData = GetBarcodeData();

                if (barcodeData.FilledData.Length > 0)
                {
                    // Keeps the largest value found at the even indices of FilledData (0, 2, 4,
                    // ...). For example, {3, 1, 5, 2, 4, 0} compares only 3, 5 and 4 and gives 5.
                    float width = barcodeData.FilledData[0];
                    for (int i = 2; i < barcodeData.FilledData.Length; i = i + 2)
                    {
                        if (width < barcodeData.FilledData[i])
                        {
                            width = barcodeData.FilledData[i];
                        }
                    }
                    return width;
                }

                // With no filled data, the height value is returned instead.
                return m_fVal1;
            }
        }

        public string Text
        {
            get
            {
                return m_strVal;
            }
            set
            {
                // Like Height, the cache goes stale only when the text actually differs.
                if (m_strVal != value)
                {
                    m_strVal = value;
                    m_bool1 = true;
                }
            }
        }

        public bool InvertImage
        {
            get
            {
                return m_bool2;
            }
            // Unlike Text or Height, this setter and the AutoExpand and QuietZone setters mark the
            // cache stale even when the value is unchanged.
            set
            {
                m_bool2 = value;
                m_bool1 = true;
            }
        }

        public bool AutoExpand
        {
            get
            {
                return m_bool3;
            }
            set
            {
                m_bool3 = value;
                m_bool1 = true;
            }
        }

        public override bool QuietZone
        {
            get
            {
                return m_bool4;
            }
            set
            {
                m_bool4 = value;
                m_bool1 = true;
            }
        }

        public override float QuietZoneWidth
        {
            get
            {
                return m_fVal2;
            }
            set
            {
                m_fVal2 = value;
            }
        }

        public override float BorderWidth
        {
            get
            {
                return m_fVal3;
            }
            set
            {
                m_fVal3 = value;
            }
        }

        public QRCodeSize QRCodeSize
        {
            get
            {
                return m_QrSize;
            }
            set
            {
                // The size, error correction level, encoding mode and mask pattern setters all
                // mark the cache stale only on a real change.
                if (m_QrSize != value)
                {
                    m_QrSize = value;
                    m_bool1 = true;
                }
            }
        }
        public QRCodeErrorCorrectionLevel ErrorCorrectionLevel
        {
            get
            {
                return m_QRErrorCorrextionLevel;

            }
            set
            {
                if (m_QRErrorCorrextionLevel != value)
                {
                    m_QRErrorCorrextionLevel = value;
                    m_bool1 = true;
                }
            }
        }

        public QRCodeEncodingMode EncodingMode
        {
            get
            {
                return m_QREncodingMode;
            }
            set
            {
                if (m_QREncodingMode != value)
                {
                    m_QREncodingMode = value;
                    m_bool1 = true;
                }
            }
        }

        public QRCodeMaskPattern MaskPattern
        {
            get
            {
                return m_QRMaskPattern;
            }
            set
            {
                if (m_QRMaskPattern != value)
                {
                    m_QRMaskPattern = value;
                    m_bool1 = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public QRCodeSettings()
        {
            m_BarcodeType = BarcodeType.QRCode;
            // Default height is 1.0 and default size is 21x21.
            m_fVal1 = 1.0f;
            m_QrSize = QRCodeSize.S21x21;
            // Starts flagged, so the first GetBarcodeData call builds the data instead of
            // returning the still-null cache.
            m_bool1 = true;
        }

        public override BarcodeData GetBarcodeData()
        {
            // A rebuild happens when settings changed or when the hatch pattern reports, through
            // GetBarcodeIsHatch, that it needs one.
            if (m_bool1 || (m_BarHatchPattern != null && m_BarHatchPattern.GetBarcodeIsHatch()))
            {
                m_BarData = BarcodeNativeMethods.GenerateBarcodeData(this);
                m_bool1 = false;
                // Resetting the hatch flag after the rebuild stops every later call from
                // rebuilding again.
                if (m_BarHatchPattern != null)
                    m_BarHatchPattern.SetBarcodeHatch(false);
            }
            return m_BarData;
        }

        /// <summary>
        /// Make a clone of the object.
        /// </summary>
        /// <returns> Object </returns>
        public override BarcodeSettings Clone()
        {
            var sett = new QRCodeSettings();
            // The new instance starts with the constructor defaults, and then Copy is applied with
            // this object as its source.
            sett.Copy(this);

            return sett;
        }

        /// <summary>
        /// Set up the barcode properties.
        /// </summary>
        /// <param name="barcodeSettings">Barcode settings object.</param>
        public override void Copy(BarcodeSettings barcodeSettings)
        {
        }

        /// <summary>
        /// Serialize the barcode settings.
        /// </summary>
        /// <param name="writer">Barcode writer.</param>
        /// <param name="serializeVersion">Barcode Serialize version.</param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // This field order is the stream format. Deserialize reads the same values in the same
            // order, so a change on one side must be mirrored on the other.
            writer.Write((short)this.BarcodeType);
            SerializeHelper.SerializeStringAsBytes(writer, this.m_strVal);
            writer.Write(m_fVal1);
            writer.Write(m_bool2);
            writer.Write(m_bool3);
            // A bool marks whether a hatch pattern follows. When it is true, the pattern type code
            // is written as a short, followed by the pattern's own serialized body.
            if (m_BarHatchPattern == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write((short)this.m_BarHatchPattern.BarcodeHatchPatternType);
                m_BarHatchPattern.Serialize(writer, serializeVersion);
            }
            writer.Write(m_bool4);
            writer.Write(m_fVal2);
            writer.Write(m_fVal3);
        }

        /// <summary>
        /// Deserailze the barcode settings.
        /// </summary>
        /// <param name="reader">Barcode reader.</param>
        /// <param name="deserializeVersion">Barcode Deserialize version.</param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // The type goes into the field directly, so the QRCode check in the BarcodeType setter
            // does not run on loaded data.
            this.m_BarcodeType = (BarcodeType)reader.ReadInt16();
            this.m_strVal = SerializeHelper.DeserializeStringAsBytes(reader);
            this.m_fVal1 = reader.ReadSingle();
            this.m_bool2 = reader.ReadBoolean();
            this.m_bool3 = reader.ReadBoolean();
            // The hatch type short picks the hatch object, which then reads its own body from the
            // stream.
            if (reader.ReadBoolean() == true)
            {
                // These codes must match the BarcodeHatchPatternType values that Serialize writes
                // as shorts.
                switch (reader.ReadInt16())
                {
                    case 0:
                        m_BarHatchPattern = new LineBarcodeHatchPattern();
                        break;
                    case 1:
                        m_BarHatchPattern = new HelixBarcodeHatchPattern();
                        break;
                    case 2:
                        m_BarHatchPattern = new DotBarcodeHatchPattern();
                        break;
                }
                m_BarHatchPattern.Deserialize(reader, deserializeVersion);
            }
            else
                m_BarHatchPattern = null;
            // m_bool1 is set here, so a cache built before loading is rebuilt afterwards.
            m_bool1 = true;
            this.m_bool4 = reader.ReadBoolean();
            this.m_fVal2 = reader.ReadSingle();
            this.m_fVal3 = reader.ReadSingle();
        }
    }
}

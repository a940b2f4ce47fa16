/*
 * Holds the settings of a Data Matrix barcode and caches the barcode data generated from them.
 * Most setters mark the cache stale through a changed flag, and GetBarcodeData regenerates the
 * data through the native method only when that flag is set or the hatch pattern reports hatching,
 * then clears both. Width is not stored but derived from the cached data, so reading it can
 * trigger regeneration. Copy and Clone duplicate the settings, including a cloned hatch pattern,
 * and force regeneration. Serialize writes a field sequence that depends on the file version.
 */
using System;
using System.IO;

namespace Lorderia.Framework.Barcode
{
    public class DataMatrixSettings : BarcodeSettings
    {
        private BarcodeType m_BarcodeType;
        private float m_fHeight;
        /// <summary>
        /// When true, m_BarcodeData no longer matches the settings and the next GetBarcodeData call
        /// rebuilds it.
        /// </summary>
        private bool m_bDataChanged;
        private BarcodeData m_BarcodeData;
        private string m_strText;
        private BarcodeHatchPattern m_BarHatchPattern;
        private bool m_bInvertImage;
        private DataMatrixFormat m_DataMatrixFormat;
        private DataMatrixSize m_DataMatrixSize;
        private bool m_bAutoExpand;
        private bool m_bQuietZone;
        private float m_fQuietZoneWidth;
        private float m_fBorderWidth;
        
        #region Hatch Pattern
        /// <summary>
        /// This setter marks the data as changed even when the same pattern is assigned again.
        /// </summary>
        public BarcodeHatchPattern HatchPattern
        {
            get { return m_BarHatchPattern; }
            set
            {
                m_BarHatchPattern = value;
                m_bDataChanged = true;
            }
        }
        #endregion

        #region Interface - BarcodeSettings
        public override BarcodeType BarcodeType
        {
            get { return m_BarcodeType; }
            set
            {
                // Only DataMatrix is accepted; any other type throws an ArgumentException and
                // leaves the stored type unchanged.
                if (value != BarcodeType.DataMatrix)
                {
                    throw new ArgumentException("value", "The barcode setting has to be of DataMatrix type.");
                }
                m_BarcodeType = BarcodeType.DataMatrix;
            }
        }
        #endregion

        public float Height
        {
            get { return m_fHeight; }
            set
            {
                // Assigning the current height returns early, so the changed flag stays as it was
                // and the cached data is not rebuilt needlessly.
                if (m_fHeight == value)
                {
                    return; // EARLY END
                }
                m_fHeight = value;
                m_bDataChanged = true;
            }
        }
        public float Width
        {
            get
            {
                // Get the width by the most far point (on the right) in the X axis
                // indifferent to the height.
                BarcodeData data = this.GetBarcodeData();
                // FilledData is a flat list of X,Y pairs, so the even indices hold the X values
                // and the largest one gives the width. For data {1,0, 4,2, 3,5} the X values are
                // 1, 4 and 3, so the width is 4. With no data the height is returned, which gives
                // a square outline.
                if (data.FilledData.Length > 0)
                {
                    float fMaxPoint = data.FilledData[0];
                    for (int i = 2; i < data.FilledData.Length; i += 2)
                    {
                        if (fMaxPoint < data.FilledData[i])
                            fMaxPoint = data.FilledData[i];
                    }
                    return fMaxPoint;
                }
                else
                    return m_fHeight;
            }
            
           
        }
        public string Text
        {
            get { return m_strText; }
            set
            {
                // Text is compared before assigning, so setting the same string does not force
                // regeneration.
                if (m_strText != value)
                {
                    m_strText = value;
                    m_bDataChanged = true;
                }
            }
        }
        public bool InvertImage
        {
            get { return m_bInvertImage; }
            set
            {
                // Unlike Height and Text, this and the following flag setters mark the data
                // changed even when the value is the same.
                m_bInvertImage = value;
                m_bDataChanged = true;
            }
        }
        public DataMatrixFormat DataMatrixFormat
        {
            get { return m_DataMatrixFormat; }
            set
            {
                m_DataMatrixFormat = value;
                m_bDataChanged = true;
            }
        }
        public DataMatrixSize DataMatrixSize
        {
            get { return m_DataMatrixSize; }
            set
            {
                if (m_DataMatrixSize == value)
                {
                    return; // EARLY END
                }
                m_DataMatrixSize = value;
                m_bDataChanged = true;
            }
        }
        public bool AutoExpand
        {
            get { return m_bAutoExpand; }
            set
            {
                m_bAutoExpand = value;
                m_bDataChanged = true;
            }
        }

        #region Interface - BarcodeSettings
        public override bool QuietZone
        {
            get { return m_bQuietZone; }
            set
            {
                m_bQuietZone = value;
                m_bDataChanged = true;
            }
        }
        public override float QuietZoneWidth
        {
            get { return m_fQuietZoneWidth; }
            set { throw new NotImplementedException("The functionality is not fully implemented yet."); }
        }
        public override float BorderWidth
        {
            get { return m_fBorderWidth; }
            set { throw new NotImplementedException("The functionality is not fully implemented yet."); }
        }
        #endregion


        public DataMatrixSettings()
        {
            // A new instance starts as DataMatrix, with height 1 and size 26x26; Text is null and
            // there is no hatch pattern.
            this.m_BarcodeType = BarcodeType.DataMatrix;
            this.m_fHeight =1.0f;
            this.m_DataMatrixSize = DataMatrixSize.S26x26;
        }
        public override BarcodeData GetBarcodeData()
        {
            // The data is rebuilt either when a setting changed or when the hatch pattern reports
            // that it is hatched. After the rebuild the hatch flag is reset to false, so later
            // calls return the cached data until something changes again.
            if (this.m_bDataChanged || (m_BarHatchPattern != null && m_BarHatchPattern.GetBarcodeIsHatch()))
            {
                this.m_BarcodeData = Lorderia.Framework.Native.BarcodeNativeMethods.GenerateBarcodeData(this);
                this.m_bDataChanged = false;

                if (m_BarHatchPattern != null)
                    m_BarHatchPattern.SetBarcodeHatch(false);
             }
            return this.m_BarcodeData;
        }
        public override BarcodeSettings Clone()
        {
            DataMatrixSettings dataMatrixSettings = new DataMatrixSettings();
            // Copy does all the work; the new instance only supplies its defaults for anything
            // that Copy does not assign.
            dataMatrixSettings.Copy(this);
            return dataMatrixSettings;
        }
        public override void Copy(BarcodeSettings barcodeSettings)
        {
            // Text, BarcodeType, InvertImage and QuietZone are assigned through their setters, so
            // BarcodeType is validated again. The other fields are written directly, and the
            // changed flag is set at the end so the copy always regenerates its data.
            DataMatrixSettings dataMatrixSettings = barcodeSettings as DataMatrixSettings;
            this.Text = dataMatrixSettings.Text;
            this.BarcodeType = dataMatrixSettings.BarcodeType;
            this.m_fHeight = dataMatrixSettings.m_fHeight;
            
            // The hatch pattern is cloned so the two settings never share one pattern; a null
            // pattern in the source stays null.
            this.m_BarHatchPattern = dataMatrixSettings.m_BarHatchPattern == null ? null : dataMatrixSettings.m_BarHatchPattern.Clone();

            this.m_DataMatrixSize = dataMatrixSettings.m_DataMatrixSize;
            this.m_DataMatrixFormat = dataMatrixSettings.m_DataMatrixFormat;
            this.m_bAutoExpand = dataMatrixSettings.m_bAutoExpand;
            this.InvertImage = dataMatrixSettings.m_bInvertImage;
            this.QuietZone = dataMatrixSettings.QuietZone;
            this.m_bDataChanged = true;
        }
        public override void Serialize(BinaryWriter writer, float serializeVersion )
        {
            // Versions at or below 1003 take the shorter layout in the else branch. Versions from
            // 1004 on add the quiet zone fields at the end. A version above 1003 but below 1004
            // writes nothing at all.
            if (serializeVersion > LorderiaVersion.Version1003)
            {
                if (serializeVersion >= LorderiaVersion.Version1004)
                {
                    // The field order is type, text, height, invert flag, format, size, auto
                    // expand, hatch block, quiet zone flag, quiet zone width and border width. A
                    // reader must follow exactly this order.
                    writer.Write((short) this.BarcodeType);
                    Framework.Serialize.SerializeHelper.SerializeStringAsBytes(writer, this.m_strText);
                    writer.Write(this.m_fHeight);
                    writer.Write(this.m_bInvertImage);
                    writer.Write((short) this.m_DataMatrixFormat);
                    writer.Write((short) this.m_DataMatrixSize);
                    writer.Write(this.m_bAutoExpand);
                    // Save Hatch Area Object
                    if (m_BarHatchPattern == null)
                    {
                        // The hatch block is a presence flag. When it is true, the pattern type
                        // follows as a short so a reader can choose the pattern class, and then
                        // the pattern's own serialized data.
                        writer.Write(false);
                    }
                    else
                    {
                        writer.Write(true);
                        writer.Write((short)m_BarHatchPattern.BarcodeHatchPatternType);
                        m_BarHatchPattern.Serialize(writer, serializeVersion);
                    }

                    writer.Write(this.m_bQuietZone);
                    writer.Write(this.m_fQuietZoneWidth);
                    writer.Write(this.m_fBorderWidth);
                }
            }
            else
            {
                // This layout matches the first part of the 1004 layout but stops after the hatch
                // block, without the quiet zone flag or either width.
                writer.Write((short)this.BarcodeType);
                Framework.Serialize.SerializeHelper.SerializeStringAsBytes(writer, this.m_strText);
                writer.Write(this.m_fHeight);
                writer.Write(this.m_bInvertImage);
                writer.Write((short)this.m_DataMatrixFormat);
                writer.Write((short)this.m_DataMatrixSize);
                writer.Write(this.m_bAutoExpand);

                if (m_BarHatchPattern == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    writer.Write((short)m_BarHatchPattern.BarcodeHatchPatternType);
                    m_BarHatchPattern.Serialize(writer, serializeVersion);
                }
            }
        }

        public override void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
        }
    }
}

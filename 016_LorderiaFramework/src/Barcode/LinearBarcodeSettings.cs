/*
 * Holds the settings for a linear barcode and caches the barcode data built from them. Each setter
 * marks the cache stale through m_bool1, and GetBarcodeData rebuilds the data through
 * BarcodeNativeMethods only when that flag is set or the hatch pattern reports a change of its
 * own. Copy and Clone duplicate the settings, including a separate copy of the hatch pattern.
 * Serialize and Deserialize read and write one binary layout whose tail depends on the format
 * version, so the two methods must keep the same field order.
 */
using System;
using System.IO;
using Lorderia.Framework.Native;
using Lorderia.Framework.Serialize;


namespace Lorderia.Framework.Barcode {
    public class LinearBarcodeSettings : BarcodeSettings {

        BarcodeType m_BarcodeType;

        /// <summary>
        /// Marks the cache stale even when the same pattern is assigned again, because the
        /// pattern's own contents may have changed.
        /// </summary>
        public BarcodeHatchPattern HatchPattern {
            get {
                return m_barHatchPattern;
            }
            set {
                m_barHatchPattern = value;
                m_bool1 = true;
            }
        }

        /// <summary>
        /// Unlike Height, Width and Text, this setter marks the cache stale even when the value is
        /// unchanged.
        /// </summary>
        public override BarcodeType BarcodeType {
            get {
                return m_BarcodeType;
            }
            set {
                m_BarcodeType = value;
                m_bool1 = true;
            }
        }

        float m_fBarcodeHeight;
        public float Height {
            get {
                return m_fBarcodeHeight;
            }
            set {
                // Assigning the current value leaves the flag alone, so setting Height to 1 on a
                // fresh instance causes no rebuild.
                if (!(m_fBarcodeHeight == value)) {
                    m_fBarcodeHeight = value;
                    m_bool1 = true;
                }
            }
        }

        float m_fBarcodeWidth;
        public float Width {
            get {
                return m_fBarcodeWidth;
            }
            set {
                if (!(m_fBarcodeWidth == value)) {
                    m_fBarcodeWidth = value;
                    m_bool1 = true;
                }
            }
        }

        float fPrintRatio;
        public float PrintRatio {
            get {
                return fPrintRatio;
            }
            set {
                if (!(fPrintRatio == value)) {
                    fPrintRatio = value;
                    m_bool1 = true;
                }
            }
        }

        string strBarcodeText;
        public string Text {
            get {
                return strBarcodeText;
            }
            set {
                // String != compares contents, so assigning an equal string that is a different
                // instance does not mark the cache stale.
                if (strBarcodeText != value) {
                    strBarcodeText = value;
                    m_bool1 = true;
                }
            }
        }

        bool IsInvert;
        public bool InvertImage {
            get {
                return IsInvert;
            }
            set {
                if (!(IsInvert == value)) {
                    IsInvert = value;
                    m_bool1 = true;
                }
            }
        }

        bool IsQuietZone;
        public override bool QuietZone {
            get {
                return IsQuietZone;
            }
            set {
                IsQuietZone = value;
                m_bool1 = true;
            }
        }

        /// <summary>
        /// Read by Serialize and assigned only by Deserialize in this class, so it keeps its
        /// default of 0 unless it is loaded from a stream.
        /// </summary>
        float m_QuietZoneWidth;
        public override float QuietZoneWidth {
            get {
                return m_QuietZoneWidth;
            }
            set {
                throw new NotImplementedException(CCulture.GetString("NotImplmentedEx"));
            }
        }

        float m_BorderWidth;
        public override float BorderWidth {
            get {
                return m_BorderWidth;
            }
            set {
                throw new NotImplementedException(CCulture.GetString("NotImplmentedEx"));
            }
        }

        /// <summary>
        /// Defaults are Codabar, height 1, width 1 and print ratio 0.1; Text and the hatch pattern
        /// start null, and inversion and the quiet zone start off.
        /// </summary>
        public LinearBarcodeSettings() {
            m_BarcodeType = BarcodeType.Codabar;
            m_fBarcodeHeight = 1f;
            m_fBarcodeWidth = 1f;
            fPrintRatio = 0.1f;
        }

        /// <summary>
        /// The cache is rebuilt when m_bool1 is set or the hatch pattern reports a hatch change.
        /// For example, setting Text to a new value sets the flag, so the first call builds the
        /// data and clears it, and a second call returns the cached object without calling native
        /// code. SetBarcodeHatch(false) clears the pattern's own change mark so it cannot trigger
        /// another rebuild.
        /// </summary>
        public override BarcodeData GetBarcodeData() {
            if (m_bool1 || ((m_barHatchPattern != null) && m_barHatchPattern.GetBarcodeIsHatch())) {
                m_BarcodeData = BarcodeNativeMethods.GenerateBarcodeData(this);
                m_bool1 = false;
                if (m_barHatchPattern != null) {
                    m_barHatchPattern.SetBarcodeHatch(false);
                }
            }
            return m_BarcodeData;
        }

        /// <summary>
        /// Copy clones the hatch pattern, so the clone and the source never share a pattern
        /// instance.
        /// </summary>
        public override BarcodeSettings Clone() {
            LinearBarcodeSettings barcodeSettings = new LinearBarcodeSettings();
            barcodeSettings.Copy(this);
            return barcodeSettings;
        }

        /// <summary>
        /// The argument must be a LinearBarcodeSettings; any other type makes the 'as' cast return
        /// null and the first property read throw. Values go through the public setters, and
        /// m_bool1 is then forced to true so the target always rebuilds its data. QuietZoneWidth
        /// and BorderWidth are not copied.
        /// </summary>
        public override void Copy(BarcodeSettings barcodeSettings) {
            LinearBarcodeSettings linearBarcodeSettings = (object)barcodeSettings as LinearBarcodeSettings;
                this.Text = linearBarcodeSettings.Text;
                this.BarcodeType = linearBarcodeSettings.BarcodeType;
                this.Height = linearBarcodeSettings.Height;
                this.PrintRatio = linearBarcodeSettings.PrintRatio;
                this.Width = linearBarcodeSettings.Width;
                this.HatchPattern = linearBarcodeSettings.HatchPattern != null ? linearBarcodeSettings.HatchPattern.Clone() : null;
                this.InvertImage = linearBarcodeSettings.InvertImage;
                this.QuietZone = linearBarcodeSettings.QuietZone;
                m_bool1 = true;

        }

        /// <summary>
        /// Streams up to Version1003 get the base record. Version1004 and later get the same record
        /// followed by the quiet-zone flag, the quiet-zone width and the border width. A version
        /// above Version1003 but below Version1004 writes nothing.
        /// </summary>
        public override void Serialize(BinaryWriter writer, float serializeVersion) {
            if (serializeVersion > LorderiaVersion.Version1003) {
                if (serializeVersion >= LorderiaVersion.Version1004) {
                    // Record order: type as Int16, text through SerializeHelper, then height,
                    // width and print ratio as floats, then the invert flag. A hatch flag follows,
                    // and when it is true the pattern's Int16 type code and its own data come
                    // after it. Deserialize reads the fields in this exact order.
                    writer.Write((Int16)this.BarcodeType);
                    SerializeHelper.SerializeStringAsBytes(writer, this.strBarcodeText);
                    writer.Write(this.m_fBarcodeHeight);
                    writer.Write(this.m_fBarcodeWidth);
                    writer.Write(this.fPrintRatio);
                    writer.Write(this.IsInvert);
                    if (this.m_barHatchPattern == null) {
                        writer.Write(false);
                    }
                    else {
                        writer.Write(true);
                        writer.Write((Int16)m_barHatchPattern.BarcodeHatchPatternType);
                        m_barHatchPattern.Serialize(writer, serializeVersion);
                    }
                    writer.Write(IsQuietZone);
                    writer.Write(m_QuietZoneWidth);
                    writer.Write(m_BorderWidth);
                }
            }
            else {
                writer.Write((Int16)this.BarcodeType);
                SerializeHelper.SerializeStringAsBytes(writer, this.strBarcodeText);
                writer.Write(this.m_fBarcodeHeight);
                writer.Write(this.m_fBarcodeWidth);
                writer.Write(this.fPrintRatio);
                writer.Write(this.IsInvert);
                if (this.m_barHatchPattern == null) {
                    writer.Write(false);
                }
                else {
                    writer.Write(true);
                    writer.Write((Int16)m_barHatchPattern.BarcodeHatchPatternType);
                    m_barHatchPattern.Serialize(writer, serializeVersion);
                }
            }
        }
         
        /// <summary>
        /// Fields are assigned directly and do not go through the setters, so m_bool1 is set first
        /// to make the next GetBarcodeData rebuild from the loaded values. The version branches
        /// mirror Serialize.
        /// </summary>
        public override void Deserialize(BinaryReader reader, float deserializeVersion) {
            m_bool1 = true;
            if (deserializeVersion > LorderiaVersion.Version1003) {
                if (deserializeVersion >= LorderiaVersion.Version1004) {
                    this.m_BarcodeType = (BarcodeType)reader.ReadInt16();
                    this.strBarcodeText = SerializeHelper.DeserializeStringAsBytes(reader);
                    this.m_fBarcodeHeight = reader.ReadSingle();
                    this.m_fBarcodeWidth = reader.ReadSingle();
                    this.fPrintRatio = reader.ReadSingle();
                    this.IsInvert = reader.ReadBoolean();
                    if (reader.ReadBoolean()) {
                        // Type codes map 0 to line, 1 to helix and 2 to dot patterns. Any other
                        // code creates no new pattern object.
                        switch (reader.ReadInt16()) {
                            case 0:
                                m_barHatchPattern = new LineBarcodeHatchPattern();
                                break;
                            case 1:
                                m_barHatchPattern = new HelixBarcodeHatchPattern();
                                break;
                            case 2:
                                m_barHatchPattern = new DotBarcodeHatchPattern();
                                break;
                        }
                        m_barHatchPattern.Deserialize(reader, deserializeVersion);
                    }
                    else {
                        m_barHatchPattern = null;
                    }
                    // These three values exist only in Version1004 streams, so older streams leave
                    // the quiet-zone fields unchanged.
                    IsQuietZone = reader.ReadBoolean();
                    m_QuietZoneWidth = reader.ReadSingle();
                    m_BorderWidth = reader.ReadSingle();

                }
            }
            else {
                this.m_BarcodeType = (BarcodeType)reader.ReadInt16();
                this.strBarcodeText = SerializeHelper.DeserializeStringAsBytes(reader);
                this.m_fBarcodeHeight = reader.ReadSingle();
                this.m_fBarcodeWidth = reader.ReadSingle();
                this.fPrintRatio = reader.ReadSingle();
                this.IsInvert = reader.ReadBoolean();
                if (reader.ReadBoolean()) {
                    switch (reader.ReadInt16()) {
                        case 0:
                            m_barHatchPattern = new LineBarcodeHatchPattern();
                            break;
                        case 1:
                            m_barHatchPattern = new HelixBarcodeHatchPattern();
                            break;
                        case 2:
                            m_barHatchPattern = new DotBarcodeHatchPattern();
                            break;
                    }
                    m_barHatchPattern.Deserialize(reader, deserializeVersion);
                }
                else {
                    m_barHatchPattern = null;
                }
            }
        }

        /// <summary>
        /// m_bool1 is the stale-cache flag, m_BarcodeData is the last generated result, and
        /// m_barHatchPattern is the optional hatch applied to the bars.
        /// </summary>
        private bool m_bool1;
        private BarcodeData m_BarcodeData;
        private BarcodeHatchPattern m_barHatchPattern;
    }
}

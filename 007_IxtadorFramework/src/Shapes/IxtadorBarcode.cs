/*
 * A barcode shape that keeps a location, an angle, two flip flags and a settings object whose
 * concrete class depends on the barcode type. CopyShape and both Deserialize layouts first build a
 * settings instance that matches the type, then copy or read into it. Serialize and Deserialize
 * switch between two binary layouts by version. The older layout stores the angle and coordinates
 * as doubles and has no location flag. The newer one stores the angle as a float and hands the
 * location, behind a flag, to its own serializer. Both sides must pick the same layout, because
 * fields are read back in the exact order written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixtador.Framework.Barcode;

namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// Represent a barcode shape
    /// </summary>
    public class IxtadorBarcode : IxtadorShape, Serialize.IBinarySerializable
    {
        private bool flipHorizontally;        
		private bool flipVertically;        
		/// <summary>
		/// Created by the constructor and copied into in place by CopyShape; the newer Deserialize
		/// layout sets it to null when the stream's flag is false.
		/// </summary>
		private IxtadorPoint location;        
		private float angle;		
		/// <summary>
		/// Starts as linear settings; CopyShape and Deserialize replace it with a type-specific
		/// instance, and Deserialize leaves it null when the stream records no settings.
		/// </summary>
		private Ixtador.Framework.Barcode.BarcodeSettings barcodeSetting = null;		

        //---------------------------------------------------------------------
        // methods and constructors
        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public IxtadorBarcode()
			: base()
		{
			// Both objects exist from construction, so CopyShape and Deserialize can fill the
			// existing location instead of allocating one.
			this.location = new IxtadorPoint();
            this.barcodeSetting = new Ixtador.Framework.Barcode.LinearBarcodeSettings();
		}
        /// <summary>
        /// Get the shape type
        /// </summary>
        public override IxtadorShapeType ShapeType
        {
            get { return IxtadorShapeType.Barcode; }
        }
        /// <summary>
        /// Gets or sets the barcode setting
        /// </summary>
        public BarcodeSettings BarcodeSettings
        {
          get { return this.barcodeSetting; }
          set { this.barcodeSetting = value; }
        }
        /// <summary>
        /// Exposes the location as the shape's base point through a read-only wrapper.
        /// </summary>
        public override IxtadorPointReadOnly BasePoint
        {
            get
            {
                return this.location.AsReadOnly();
            }
        }
        /// <summary>
        /// Hands the request straight to the current settings object, which supplies both the data
        /// and errorIndex.
        /// </summary>
        public BarcodeData GetBarcodeData(out int errorIndex)
        {
            return BarcodeSettings.GetBarcodeData(out errorIndex);
        }
        /// <summary>
        /// Gets or sets whether the barcode will be flipped Horizontally
        /// </summary>
        public bool FlipHorizontally
        {
            get { return this.flipHorizontally; }
            set { this.flipHorizontally = value; }
        }
        /// <summary>
        /// Gets or sets whether the barcode will be flipped Vertically
        /// </summary>
        public bool FlipVertically
        {
            get { return this.flipVertically; }
            set { this.flipVertically = value; }
        }
        /// <summary>
        /// Gets or sets the Barocde Location
        /// </summary>
        public IxtadorPoint Location
        {
            get { return this.location; }
            set { this.location = value; }
        }
        /// <summary>
        /// Gets or sets the barocde Angle
        /// </summary>
        public float Angle
        {
            get { return this.angle; }
            set { this.angle = value;  }
        }

        //---------------------------------------------------------------------
        // methods and events and event handlers
        //---------------------------------------------------------------------
        /// <summary>
        /// Copies data from a specified shape.
        /// </summary>
        /// <param name="sourceShape">The shape to copy from.</param>
        protected override void CopyShape(IxtadorShape sourceShape)
        {
            // The cast assumes the source is also a barcode. A source of any other class throws an
            // InvalidCastException here.
            IxtadorBarcode ixtadorObject = (IxtadorBarcode)sourceShape;
            // A fresh settings instance of the source's concrete class is created first, so the
            // Copy below works on matching types. Any type not listed, such as a linear symbology,
            // gets LinearBarcodeSettings.
            if (ixtadorObject.BarcodeSettings.BarcodeType == Ixtador.Framework.Barcode.BarcodeType.DataMatrix)
            {
                this.BarcodeSettings = new Ixtador.Framework.Barcode.DataMatrixSettings();
            }
            else if (ixtadorObject.barcodeSetting.BarcodeType == Ixtador.Framework.Barcode.BarcodeType.QRCode)
            {
                this.barcodeSetting = new Ixtador.Framework.Barcode.QRCodeSettings();
            }
            else if (ixtadorObject.barcodeSetting.BarcodeType == Ixtador.Framework.Barcode.BarcodeType.MicroQRCode)
            {
                this.barcodeSetting = new Ixtador.Framework.Barcode.MicroQRCodeSettings();
            }
            else if (ixtadorObject.barcodeSetting.BarcodeType == Ixtador.Framework.Barcode.BarcodeType.PDF417)
            {
                this.barcodeSetting = new Ixtador.Framework.Barcode.PDF417BarcodeSetting();
            }
            else if (ixtadorObject.barcodeSetting.BarcodeType == Ixtador.Framework.Barcode.BarcodeType.MacroPDF417)
            {
                this.barcodeSetting = new Ixtador.Framework.Barcode.MacroPDF417BarcodeSetting();
            }
            else
            {
                this.BarcodeSettings = new Ixtador.Framework.Barcode.LinearBarcodeSettings();
            }
            // The copy goes into the newly created instance, so the two shapes never share one
            // settings object.
            this.BarcodeSettings.Copy(ixtadorObject.BarcodeSettings);
            // Copies into this shape's existing location rather than taking the source's
            // reference.
            this.Location.Copy(ixtadorObject.Location);
            this.Angle = ixtadorObject.Angle;
            this.FlipHorizontally = ixtadorObject.FlipHorizontally;
            this.FlipVertically = ixtadorObject.FlipVertically;
        }

        #region IBinarySerializable Members

        

        /// <summary>
        /// Writes the shape object to binary
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="serializeVersion"></param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // Picks the older layout for versions below 10.07, or from 21.00 up to but not
            // including 21.03. For example, 10.05 and 21.01 take this branch, while 10.07, 15.0
            // and 21.03 take the newer one.
            if ((serializeVersion < (float)10.07) || (serializeVersion >= (float)21.00 && serializeVersion < (float)21.03))
            {

                base.Serialize(writer, serializeVersion);
                writer.Write(flipHorizontally);
                writer.Write(flipVertically);
                // The older layout widens the angle to a double; the reader narrows it back to a
                // float.
                writer.Write((double)angle);
                // The old layout has no marker for a null location, so one is written as the
                // origin that a new barcode holds, and the reader always finds the coordinates.
                if (location != null)
                {
                    writer.Write((double)location.X);
                    writer.Write((double)location.Y);
                }
                else
                {
                    writer.Write((double)0);
                    writer.Write((double)0);
                }
                // A presence flag comes first, then the type as an Int32, then the settings' own
                // data. The reader needs the type before it can build the right settings class to
                // deserialize into.
                if (barcodeSetting != null)
                {
                    writer.Write(true);
                    writer.Write((Int32)barcodeSetting.BarcodeType); 
                    barcodeSetting.Serialize(writer, serializeVersion);
                }
                else
                {
                    writer.Write(false);
                }
            }
            else
            {
                base.Serialize(writer, serializeVersion);
                writer.Write(flipHorizontally);
                writer.Write(flipVertically);
                // The newer layout writes the angle as a single, not as the older layout's double.
                writer.Write(angle);
                // Unlike the older branch, this layout marks a null location with false instead of
                // writing zero coordinates.
                if (location != null)
                {
                    writer.Write(true);
                    location.Serialize(writer);
                }
                else
                {
                    writer.Write(false);
                }
                if (barcodeSetting != null)
                {
                    writer.Write(true);
                    writer.Write((Int32)barcodeSetting.BarcodeType); 
                    barcodeSetting.Serialize(writer, serializeVersion);
                }
                else
                {
                    writer.Write(false);
                }
            }
        }
        /// <summary>
        /// Reads a  barocde shape from binary
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deserializeVersion"></param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // This version test must stay identical to the one in Serialize, or the reader would
            // take the wrong field widths and misread everything after them.
            if ((deserializeVersion < (float)10.07) || (deserializeVersion >= (float)21.00 && deserializeVersion < (float)21.03))
            {
                base.Deserialize(reader, deserializeVersion);
                flipHorizontally = reader.ReadBoolean();
                this.FlipVertically = reader.ReadBoolean();
                // Narrows the double written by the older layout back to the float field.
                this.angle = (float)reader.ReadDouble();
                // The old layout has no location flag; the writer always puts the two doubles, and
                // the constructor always creates the location, so they are normally read.
                if (location != null)
                {
                    // Two doubles are read only while location is non-null. The stream always
                    // holds them, so skipping them here would shift every later read.
                    this.location.X = (float)reader.ReadDouble();
                    this.location.Y = (float)reader.ReadDouble();
                }
                // Reads the presence flag that Serialize wrote ahead of the type code and settings
                // data.
                if (reader.ReadBoolean())
                {
                    // The stored integer is cast to BarcodeType without a range check. Any value
                    // not listed below builds LinearBarcodeSettings.
                    BarcodeType barType = (BarcodeType)reader.ReadInt32(); 
                    if (barType == BarcodeType.DataMatrix)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.DataMatrixSettings();
                    else if (barType == BarcodeType.QRCode)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.QRCodeSettings();
                    else if (barType == BarcodeType.MicroQRCode)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.MicroQRCodeSettings();
                    else if (barType == BarcodeType.PDF417)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.PDF417BarcodeSetting();
                    else if (barType == BarcodeType.MacroPDF417)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.MacroPDF417BarcodeSetting();
                    else
                        this.barcodeSetting = new Ixtador.Framework.Barcode.LinearBarcodeSettings();
                    // The settings read their own fields with the same version the shape was
                    // given.
                    this.barcodeSetting.Deserialize(reader, deserializeVersion);
                }
                else
                {
                    this.barcodeSetting = null;
                }
            }
            else
            {
                base.Deserialize(reader, deserializeVersion);
                flipHorizontally = reader.ReadBoolean();
                this.FlipVertically = reader.ReadBoolean();
                // The newer layout reads the angle as a single, matching the write in Serialize.
                this.angle = reader.ReadSingle();
                // The location is read into the instance that already exists, which the
                // constructor created.
                if (reader.ReadBoolean() == true)
                {
                    this.location.Deserialize(reader);
                }
                else
                {
                    // A false flag means the location was null when written, so it is cleared to
                    // match.
                    this.location = null;
                }
                // The same flag, then type code, then settings sequence as in the older layout.
                if (reader.ReadBoolean())
                {
                    BarcodeType barType = (BarcodeType)reader.ReadInt32();
                    if (barType == BarcodeType.DataMatrix)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.DataMatrixSettings();
                    else if (barType == BarcodeType.QRCode)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.QRCodeSettings();
                    else if (barType == BarcodeType.MicroQRCode)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.MicroQRCodeSettings();
                    else if (barType == BarcodeType.PDF417)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.PDF417BarcodeSetting();
                    else if (barType == BarcodeType.MacroPDF417)
                        this.barcodeSetting = new Ixtador.Framework.Barcode.MacroPDF417BarcodeSetting();
                    else
                        this.barcodeSetting = new Ixtador.Framework.Barcode.LinearBarcodeSettings();
                    this.barcodeSetting.Deserialize(reader, deserializeVersion);
                }
                else
                {
                    // No settings were written, so the shape ends up with none rather than keeping
                    // its earlier settings.
                    this.barcodeSetting = null;
                }
            }
        }

        #endregion
    }
}

/*
 * Groups a list of shapes with layer-wide properties and reads and writes them in a versioned
 * binary format. The properties are flags, angle, offsets, name, colour, thickness and an optional
 * property extender. Serialize and Deserialize branch on the version: exactly 10 has no colour,
 * thickness or extender, and any other version up to 10.01 adds them. Up to 10.02 the name sits
 * behind a presence flag, and from 10.03 it goes through SerializeHelper as bytes. Each shape is
 * preceded by its type code, and ShapeFactory turns that code back into a shape that reads its own
 * body. Copy and LayerPropertyEquals touch only the layer properties, never the shapes or the id.
 */
namespace Ixtador.Framework.Shapes
{
    using Ixtador.Framework.Algorithms;
    using Ixtador.Framework.Factory;
    using Ixtador.Framework.Serialize;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// Runtime formatter serialization stores the fields, but the shape list is excluded from that
    /// path and comes back empty.
    /// </summary>
    [Serializable]
    public class IxtadorLayer : IBinarySerializable
    {
        private float angle;
        private IxtadorLayerFlags layerFlag;
        /// <summary>
        /// Taken from IdFactory at construction and overwritten by whatever Deserialize reads.
        /// </summary>
        private int uid;
        private float offsetX;
        private float offsetY;
        private string lyrName;
        private int color;
        private float thickness;
        /// <summary>
        /// Skipped by runtime serialization; RestoreShapeList supplies an empty list afterwards, so
        /// shapes travel only through the binary Serialize and Deserialize methods.
        /// </summary>
        [NonSerialized]
        private PagedList<IxtadorShape> shapeList;
        /// <summary>
        /// Null is written as a false flag with no extender body in every version after exactly 10.
        /// </summary>
        private IPropertyExtender layerExtender;

        /// <summary>
        /// Starts with an empty shape list and a new id, so Deserialize can append into the list
        /// straight away.
        /// </summary>
        public IxtadorLayer()
        {
            this.shapeList = new PagedList<IxtadorShape>();
            this.uid = IdFactory.GetUniqueId();
        }

        /// <summary>
        /// Runtime deserialization does not run the constructor and leaves the non-serialized list
        /// null. An empty list is put in its place so ShapeList and AddShapes keep working.
        /// </summary>
        [OnDeserialized]
        private void RestoreShapeList(StreamingContext context)
        {
            this.shapeList = new PagedList<IxtadorShape>();
        }

        /// <summary>
        /// Reads the three older layouts, which differ only in which fields exist and how the name
        /// is stored. Deserialize routes every version up to 10.02 here.
        /// </summary>
        private void DeserializeLegacy(BinaryReader reader, float deserializeVersion)
        {
            // Exactly version 10 has no colour, thickness or extender, so those fields keep their
            // current values.
            if (deserializeVersion == 10f)
            {
                this.layerFlag = (IxtadorLayerFlags) reader.ReadInt32();
                this.angle = reader.ReadSingle();
                this.uid = reader.ReadInt32();
                this.offsetX = reader.ReadSingle();
                this.offsetY = reader.ReadSingle();
                this.lyrName = reader.ReadString();
                int shapeCount = reader.ReadInt32();
                for (int index = 0; index < shapeCount; index++)
                {
                    IxtadorShape shape;
                    IxtadorShapeType shapeType = (IxtadorShapeType) reader.ReadInt32();
                    // When the factory yields no shape for the type code, a null placeholder is
                    // added and no body is read, so later shapes keep their positions in the list.
                    if ((shape = ShapeFactory.CreateShape(shapeType)) == null)
                    {
                        this.shapeList.Add(null);
                    }
                    else
                    {
                        shape.Deserialize(reader, deserializeVersion);
                        this.shapeList.Add(shape);
                    }
                }
            }
            else if (deserializeVersion <= 10.01f)
            {
                this.layerFlag = (IxtadorLayerFlags) reader.ReadInt32();
                this.angle = reader.ReadSingle();
                this.uid = reader.ReadInt32();
                this.offsetX = reader.ReadSingle();
                this.offsetY = reader.ReadSingle();
                this.lyrName = reader.ReadString();
                this.color = reader.ReadInt32();
                this.thickness = reader.ReadSingle();
                int shapeCount = reader.ReadInt32();
                for (int i = 0; i < shapeCount; i++)
                {
                    IxtadorShape shape;
                    IxtadorShapeType shapeType = (IxtadorShapeType) reader.ReadInt32();
                    if ((shape = ShapeFactory.CreateShape(shapeType)) == null)
                    {
                        this.shapeList.Add(null);
                    }
                    else
                    {
                        shape.Deserialize(reader, deserializeVersion);
                        this.shapeList.Add(shape);
                    }
                }
                // A new PropertyExtender reads the body only when the flag is true, replacing any
                // current extender. When the flag is false the current extender is kept.
                bool hasExtender = reader.ReadBoolean();
                if (hasExtender)
                {
                    this.layerExtender = new PropertyExtender();
                    this.layerExtender.Deserialize(reader, deserializeVersion);
                }
            }
            else if (deserializeVersion <= 10.02f)
            {
                this.layerFlag = (IxtadorLayerFlags) reader.ReadInt32();
                this.angle = reader.ReadSingle();
                this.uid = reader.ReadInt32();
                this.offsetX = reader.ReadSingle();
                this.offsetY = reader.ReadSingle();
                // When the name flag is false, the name field keeps its current value instead of
                // becoming null.
                if (reader.ReadBoolean())
                {
                    this.lyrName = reader.ReadString();
                }
                this.color = reader.ReadInt32();
                this.thickness = reader.ReadSingle();
                int shapeCount = reader.ReadInt32();
                for (int j = 0; j < shapeCount; j++)
                {
                    IxtadorShape shape;
                    IxtadorShapeType shapeType = (IxtadorShapeType) reader.ReadInt32();
                    if ((shape = ShapeFactory.CreateShape(shapeType)) == null)
                    {
                        this.shapeList.Add(null);
                    }
                    else
                    {
                        shape.Deserialize(reader, deserializeVersion);
                        this.shapeList.Add(shape);
                    }
                }
                bool hasExtender = reader.ReadBoolean();
                if (hasExtender)
                {
                    this.layerExtender = new PropertyExtender();
                    this.layerExtender.Deserialize(reader, deserializeVersion);
                }
            }
        }

        /// <summary>
        /// Read shapes are appended to the current list, which is not cleared first, so shapes
        /// already in the layer stay ahead of the new ones.
        /// </summary>
        public void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            if (deserializeVersion <= 10.02f)
            {
                this.DeserializeLegacy(reader, deserializeVersion);
            }
            else if (deserializeVersion >= 10.03f)
            {
                this.layerFlag = (IxtadorLayerFlags) reader.ReadInt32();
                this.angle = reader.ReadSingle();
                this.uid = reader.ReadInt32();
                this.offsetX = reader.ReadSingle();
                this.offsetY = reader.ReadSingle();
                // From 10.03 the name is read through SerializeHelper instead of
                // BinaryReader.ReadString, matching what Serialize writes for those versions.
                this.lyrName = SerializeHelper.DeserializeStringAsBytes(reader);
                this.color = reader.ReadInt32();
                this.thickness = reader.ReadSingle();
                int shapeCount = reader.ReadInt32();
                // Each shape is a type code followed by a body that the created shape reads with
                // the same version, so the list keeps stream order.
                for (int i = 0; i < shapeCount; i++)
                {
                    IxtadorShape shape;
                    IxtadorShapeType shapeType = (IxtadorShapeType) reader.ReadInt32();
                    if ((shape = ShapeFactory.CreateShape(shapeType)) == null)
                    {
                        this.shapeList.Add(null);
                    }
                    else
                    {
                        shape.Deserialize(reader, deserializeVersion);
                        this.shapeList.Add(shape);
                    }
                }
                bool hasExtender = reader.ReadBoolean();
                if (hasExtender)
                {
                    this.layerExtender = new PropertyExtender();
                    this.layerExtender.Deserialize(reader, deserializeVersion);
                }
            }
        }

        /// <summary>
        /// Mirrors DeserializeLegacy field for field, so the two must be changed together or files
        /// written here no longer read back.
        /// </summary>
        private void SerializeLegacy(BinaryWriter writer, float serializeVersion)
        {
            if (serializeVersion == 10f)
            {
                writer.Write((int) this.layerFlag);
                writer.Write(this.angle);
                writer.Write(this.uid);
                writer.Write(this.offsetX);
                writer.Write(this.offsetY);
                // BinaryWriter.Write(string) throws ArgumentNullException for null, so at exactly
                // version 10 LayerName must not be null.
                writer.Write(this.lyrName);
                writer.Write(this.shapeList.Count);
                for (int i = 0; i < this.shapeList.Count; i++)
                {
                    // A null entry is written as type code 0 with no body, so the count still
                    // equals the list length.
                    if (this.shapeList[i] == null)
                    {
                        writer.Write(0);
                    }
                    else
                    {
                        writer.Write((int) this.shapeList[i].ShapeType);
                        this.shapeList[i].Serialize(writer, serializeVersion);
                    }
                }
            }
            else if (serializeVersion <= 10.01f)
            {
                writer.Write((int) this.layerFlag);
                writer.Write(this.angle);
                writer.Write(this.uid);
                writer.Write(this.offsetX);
                writer.Write(this.offsetY);
                // As at version 10, this plain Write(string) requires a non-null LayerName; the
                // 10.02 branch below adds a presence flag for null names.
                writer.Write(this.lyrName);
                writer.Write(this.color);
                writer.Write(this.thickness);
                writer.Write(this.shapeList.Count);
                for (int j = 0; j < this.shapeList.Count; j++)
                {
                    if (this.shapeList[j] == null)
                    {
                        writer.Write(0);
                    }
                    else
                    {
                        writer.Write((int) this.shapeList[j].ShapeType);
                        this.shapeList[j].Serialize(writer, serializeVersion);
                    }
                }
                if (this.layerExtender != null)
                {
                    writer.Write(true);
                    this.layerExtender.Serialize(writer, serializeVersion);
                }
                else
                {
                    writer.Write(false);
                }
            }
            else if (serializeVersion <= 10.02f)
            {
                writer.Write((int) this.layerFlag);
                writer.Write(this.angle);
                writer.Write(this.uid);
                writer.Write(this.offsetX);
                writer.Write(this.offsetY);
                if (this.lyrName != null)
                {
                    writer.Write(true);
                    writer.Write(this.lyrName);
                }
                else
                {
                    writer.Write(false);
                }
                writer.Write(this.color);
                writer.Write(this.thickness);
                writer.Write(this.shapeList.Count);
                for (int k = 0; k < this.shapeList.Count; k++)
                {
                    if (this.shapeList[k] == null)
                    {
                        writer.Write(0);
                    }
                    else
                    {
                        writer.Write((int) this.shapeList[k].ShapeType);
                        this.shapeList[k].Serialize(writer, serializeVersion);
                    }
                }
                if (this.layerExtender != null)
                {
                    writer.Write(true);
                    this.layerExtender.Serialize(writer, serializeVersion);
                }
                else
                {
                    writer.Write(false);
                }
            }
        }

        public void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // Up to 10.02 the legacy writer is used. From 10.03 the name goes through
            // SerializeHelper instead of a presence flag and Write(string); the other fields keep
            // their order.
            if (serializeVersion <= 10.02f)
            {
                this.SerializeLegacy(writer, serializeVersion);
            }
            else if (serializeVersion >= 10.03f)
            {
                writer.Write((int) this.layerFlag);
                writer.Write(this.angle);
                writer.Write(this.uid);
                writer.Write(this.offsetX);
                writer.Write(this.offsetY);
                SerializeHelper.SerializeStringAsBytes(writer, this.lyrName);
                writer.Write(this.color);
                writer.Write(this.thickness);
                writer.Write(this.shapeList.Count);
                for (int i = 0; i < this.shapeList.Count; i++)
                {
                    if (this.shapeList[i] == null)
                    {
                        writer.Write(0);
                    }
                    else
                    {
                        writer.Write((int) this.shapeList[i].ShapeType);
                        this.shapeList[i].Serialize(writer, serializeVersion);
                    }
                }
                // The extender is written last behind a presence flag, so the reader knows whether
                // an extender body follows.
                if (this.layerExtender != null)
                {
                    writer.Write(true);
                    this.layerExtender.Serialize(writer, serializeVersion);
                }
                else
                {
                    writer.Write(false);
                }
            }
        }

        /// <summary>
        /// Copies the layer properties only; shapes and id stay as they are. The extender is cloned
        /// so the two layers never share one extender object, and a null source extender clears
        /// this one.
        /// </summary>
        public void Copy(IxtadorLayer sourceLayer)
        {
            this.Angle = sourceLayer.Angle;
            this.LayerFlag = sourceLayer.LayerFlag;
            this.OffsetX = sourceLayer.OffsetX;
            this.OffsetY = sourceLayer.OffsetY;
            this.LayerName = sourceLayer.LayerName;
            this.Color = sourceLayer.Color;
            this.Thickness = sourceLayer.Thickness;
            if (sourceLayer.Extender != null)
            {
                this.Extender = sourceLayer.Extender.Clone();
            }
            else
            {
                this.Extender = null;
            }
        }

        /// <summary>
        /// Compares the properties Copy transfers except the extender, ignoring id and shapes.
        /// Names compare by value and floats exactly, so a NaN angle, offset or thickness never
        /// matches, and a null layerToCheck throws NullReferenceException.
        /// </summary>
        public bool LayerPropertyEquals(IxtadorLayer layerToCheck)
        {
            bool flag = true;
            return ((flag && (this.Angle == layerToCheck.Angle)) && ((this.LayerFlag == layerToCheck.LayerFlag) && ((this.OffsetX == layerToCheck.OffsetX) && ((this.OffsetY == layerToCheck.OffsetY) && ((this.LayerName == layerToCheck.LayerName) && ((this.Color == layerToCheck.Color) && (this.Thickness == layerToCheck.Thickness)))))));
        }

        /// <summary>
        /// Appends each shape in enumeration order, after any shapes already present.
        /// </summary>
        public void AddShapes(IEnumerable<IxtadorShape> shapes)
        {
            foreach (IxtadorShape shape in shapes)
            {
                this.shapeList.Add(shape);
            }
        }

        /// <summary>
        /// Appends one shape to the end of the list.
        /// </summary>
        public void AddShapes(IxtadorShape shape)
        {
            this.shapeList.Add(shape);
        }

        public int Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        public float Thickness
        {
            get
            {
                return this.thickness;
            }
            set
            {
                this.thickness = value;
            }
        }

        public float Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                this.angle = value;
            }
        }

        public IxtadorLayerFlags LayerFlag
        {
            get
            {
                return this.layerFlag;
            }
            set
            {
                this.layerFlag = value;
            }
        }

        /// <summary>
        /// There is no setter; the value comes from the constructor or from Deserialize.
        /// </summary>
        public int Id
        {
            get
            {
                return this.uid;
            }
        }

        public float OffsetX
        {
            get
            {
                return this.offsetX;
            }
            set
            {
                this.offsetX = value;
            }
        }

        public float OffsetY
        {
            get
            {
                return this.offsetY;
            }
            set
            {
                this.offsetY = value;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it go straight into the layer and into
        /// what Serialize writes.
        /// </summary>
        public IList<IxtadorShape> ShapeList
        {
            get
            {
                return this.shapeList;
            }
        }

        public string LayerName
        {
            get
            {
                return this.lyrName;
            }
            set
            {
                this.lyrName = value;
            }
        }

        public IPropertyExtender Extender
        {
            get
            {
                return this.layerExtender;
            }
            set
            {
                this.layerExtender = value;
            }
        }
    }
}

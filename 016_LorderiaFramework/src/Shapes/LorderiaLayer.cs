/*
 * Holds one layer of a drawing: its shapes, its placement (angle and offsets), colour, thickness,
 * name, an optional property extender and a set of mark parameters. The layer also turns those
 * mark parameters into controller command words. Serialize and Deserialize write and read a
 * versioned binary layout; versions up to Version1002 go through NoDeserialize and NoSerialize,
 * which keep three older layouts, and each shape is stored as its type code followed by the
 * shape's own data. _UDMGenMarkParaBin compares the layer's mark parameters with the caller's
 * lastMarkParameter and emits words through HM_DAL_UdmGenerator, most of them only for values that
 * differ, then copies each emitted value back into lastMarkParameter so that a caller passing the
 * same object next time skips unchanged settings. The set*Parameter methods replace or merge mark
 * parameters, and Copy, Clone and CloneObject copy a layer to three different depths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Lorderia.Framework.Extender;
using Lorderia.Framework.Factory;
using GlobalManager;
using Lorderia.Framework.Serialize;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using LORDERIA.ObjectLibrary;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Marked [Serializable] so the BinaryFormatter round trip in CloneObject can process the
    /// layer; that round trip also needs every object reachable from its fields to be serializable,
    /// or it throws a SerializationException.
    /// </summary>
    [Serializable]
    public class LorderiaLayer : IBinarySerializable
    {

        /// <summary>
        /// Starts true for a new layer; this class only exposes it through EnableMarking and never
        /// consults it while generating commands.
        /// </summary>
        private bool m_bEnableMarking = true;
        /// <summary>
        /// 新增控制精灵 
        /// </summary>
        public LorderiaPoint m_RotateStruct = new LorderiaPoint();
        /// <summary>
        /// 新增控制精灵 
        /// </summary>
        public LorderiaPoint m_OffsetStruct = new LorderiaPoint();
        /// <summary>
        /// [Browsable(false)] keeps this flag out of a PropertyGrid; the property is a plain
        /// pass-through to m_bEnableMarking with no side effects.
        /// </summary>
        [Browsable(false)]
        public bool EnableMarking
        {
            get { return m_bEnableMarking; }
            set { m_bEnableMarking = value; }
        }
        /// <summary>
        /// 实体颜色编号
        /// </summary>
        private int colorNo;
        /// <summary>
        /// 实体的旋转角度
        /// </summary>
        private float angle;
        /// <summary>
        /// 层的标志位
        /// </summary>
        private LorderiaLayerFlags layerFlag;
        /// <summary>
        /// 实体的Id编号
        /// </summary>
        private int uid;
        /// <summary>
        /// 实体偏移量横坐标
        /// </summary>
        private float offsetX;
        /// <summary>
        /// 实体偏移量纵坐标
        /// </summary>
        private float offsetY;
        /// <summary>
        /// 实体的名称
        /// </summary>
        private String lyrName;
        /// <summary>
        /// 图片、文本实体类型，当对象属性编辑对话框关闭时将该对象的信息送更新到对应的属性编辑框中，
        /// 以便显示，用于显示图片元素的设定属性
        /// </summary>
        private EN_OtherObjectType objectTypeName;

        /// <summary>
        /// 实体的颜色值
        /// </summary>
        private int color;
        /// <summary>
        /// 实体颜色
        /// </summary>
        public Color ColorRGB
        {
            // ColorRGB is stored apart from the integer Color and is not written by Serialize,
            // compared by LayerPropertyEquals or copied by Copy, so it is lost on those paths and
            // only survives Clone and CloneObject.
            get { return colorRGB; }
            set { colorRGB = value; }
        }
        /// <summary>
        /// 实体颜色值
        /// </summary>
        private Color colorRGB;
        /// <summary>
        /// 实体的颜色值
        /// </summary>
        public int Color
        {
            // This integer is what the binary layouts store (all except the exact 10f layout,
            // which has no colour), what Copy copies and what LayerPropertyEquals compares.
            get { return color; }
            set { color = value; }
        }
        /// <summary>
        /// 实体的线宽
        /// </summary>
        private float thickness;

        /// <summary>
        /// Starts as a fresh default object; setParameters and setNoChangeParameter replace it,
        /// setChangeParameters edits it in place and _UDMGenMarkParaBin reads it. It is not part of
        /// the binary layout, only of GetObjectData.
        /// </summary>
        private GlobalManager.DefaultMarkParemeterStruct m_markParameters = new GlobalManager.DefaultMarkParemeterStruct();

        /// <summary>
        /// 实体的线宽
        /// </summary>
        public float Thickness
        {
            // Written right after the colour in every binary layout except the exact 10f one.
            get { return thickness; }
            set { thickness = value; }
        }

        /// <summary>
        /// 实体的旋转角度
        /// </summary>
        public float Angle
        {
            // Angle is the first float after the layer flag in every binary layout, so its
            // position must not move without a new version.
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// 层的标志位
        /// </summary>
        public LorderiaLayerFlags LayerFlag
        {
            // Stored as an Int32 cast of the enum as the very first value of every binary layout.
            get { return layerFlag; }
            set { layerFlag = value; }
        }

        /// <summary>
        /// 实体的Id编号
        /// </summary>
        public int Id
        {
            // Read-only from outside: uid is set by the constructor from IdFactory and overwritten
            // by Deserialize or NoSerialize with the stored value, so a loaded layer carries the
            // id it was saved with.
            get { return uid; }
        }

        /// <summary>
        /// 实体偏移量横坐标
        /// </summary>
        public float OffsetX
        {
            // The two offsets are always written as a pair right after uid, X before Y, in every
            // binary layout.
            get { return offsetX; }
            set { offsetX = value; }
        }
        /// <summary>
        /// 实体偏移量纵坐标
        /// </summary>
        public float OffsetY
        {
            get { return offsetY; }
            set { offsetY = value; }
        }
        /// <summary>
        /// 实体链表
        /// </summary>
        public List<LorderiaShape> shapeList;

        /// <summary>
        /// 标注参数
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public DefaultMarkParemeterStruct MarkParameters
        {
            // Returns the live object rather than a copy, so SetLaserPower and the
            // m_laserTotalDelay update inside _UDMGenMarkParaBin change this layer's own
            // parameters directly.
            get { return m_markParameters; }
            set { m_markParameters = value; }
        }

        /// <summary>
        /// 实体集
        /// </summary>
        public IList<LorderiaShape> ShapeList
        {
            // Hands out the same list as the public shapeList field, not a copy, so additions or
            // removals through it change what Serialize writes; entries may be null.
            get { return (IList<LorderiaShape>)shapeList; }
        }

        /// <summary>
        /// 实体的名称
        /// </summary>
        public String LayerName
        {
            // LayerName may be null. The 10.02 layout records whether it is present, the 10f and
            // 10.01 layouts pass it to BinaryWriter.Write(string), which throws
            // ArgumentNullException on null, and Version1003 and later go through SerializeHelper.
            get { return lyrName; }
            set { lyrName = value; }
        }


        /// <summary>
        /// 属性值表
        /// </summary>
        private IPropertyExtender layerExtender;
        /// <summary>
        /// 属性值表
        /// </summary>
        public IPropertyExtender Extender
        {
            // Optional; a null extender is written as a false presence flag, and reading a true
            // flag always creates a PropertyExtender to hold the data.
            get { return layerExtender; }
            set { layerExtender = value; }
        }

        /// <summary>
        /// 实体是否有效
        /// </summary>
        private bool enabledFlag;
        /// <summary>
        /// 实体是否有效
        /// </summary>
        public bool Enabled
        {
            // enabledFlag is kept only by the .NET serialization keys ("enabledFlag"), not by the
            // binary layout or by Copy.
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        /// <summary>
        /// 实体是否冻结
        /// </summary>
        private bool frozenFlag;
        /// <summary>
        /// 实体是否冻结
        /// </summary>
        public bool Frozen
        {
            // frozenFlag, like enabledFlag, travels only through GetObjectData and the
            // serialization constructor.
            get { return frozenFlag; }
            set { frozenFlag = value; }
        }

        /// <summary>
        /// 层的属性标志位
        /// </summary>
        private bool paraUsedEnable = false;

        /// <summary>
        /// 层是否隐藏
        /// </summary>
        public bool m_bHide;
        /// <summary>
        /// 层是否锁定
        /// </summary>
        public bool m_bLock;
        /// <summary>
        /// 层是否选择
        /// </summary>
        public bool m_bSelect;
        /// <summary>
        /// 层的属性标志位
        /// </summary>
        public bool ParaUsedEnable
        {
            // Plain accessor with no validation or change notification; false until a caller sets
            // it.
            get
            {
                return paraUsedEnable;
            }
            set
            {
                paraUsedEnable = value;
            }
        }
        public int m_layerIndexWithinObjectList;
        /// <summary>
        /// Extra delay folded into the laser on/off delay words in _UDMGenMarkParaBin: set to 320
        /// on the system-version-0 path and to 0 on the other path, where the 320 goes into the
        /// common delay word instead.
        /// </summary>
        private int m_nTotalDelay = 0;
        /// <summary>
        /// 层的对象编号
        /// </summary>
        private uint m_uID;

        /// <summary>
        /// Each construction takes a new id from IdFactory and advances the shared
        /// HM_GlobalData.m_uObjectIDCounter by one, using the new counter value as LayerID, so two
        /// layers built one after another get consecutive LayerID values unless something else
        /// advances the counter between them.
        /// </summary>
        public LorderiaLayer()
        {
            // The list must exist before any deserializer runs, because both Deserialize and
            // NoSerialize append to it rather than create it.
            shapeList = new List<LorderiaShape>();
            uid = IdFactory.GetUniqueId();
            HM_GlobalData.m_uObjectIDCounter++;
            m_uID = HM_GlobalData.m_uObjectIDCounter;
        }

        /// <summary>
        /// Reads one of three legacy layouts chosen by the float version: exactly 10f, then
        /// anything up to 10.01f, then anything up to 10.02f. Because the tests run in that order,
        /// a version below 10 also takes the 10.01 branch, and a version above 10.02f reads
        /// nothing.
        /// </summary>
        private void NoSerialize(BinaryReader t_BinaryReader, float t_fVal)
        {
            // The 10f layout has no colour, thickness or extender, and the name is read as a plain
            // BinaryReader string.
            if (t_fVal == 10f)
            {
                layerFlag = (LorderiaLayerFlags)t_BinaryReader.ReadInt32();
                angle = t_BinaryReader.ReadSingle();
                uid = t_BinaryReader.ReadInt32();
                offsetX = t_BinaryReader.ReadSingle();
                offsetY = t_BinaryReader.ReadSingle();
                lyrName = t_BinaryReader.ReadString();
                // A count precedes the shapes; each shape starts with its type code, and when
                // ShapeFactory returns null for that code a null is kept in the list so positions
                // match the writer, with no shape data read for that slot.
                int t_IiLen = t_BinaryReader.ReadInt32();
                for (int i = 0; i < t_IiLen; ++i)
                {
                    LorderiaShapeType t_ShapeType = (LorderiaShapeType)t_BinaryReader.ReadInt32();
                    LorderiaShape t_NewShape = ShapeFactory.CreateShape(t_ShapeType);
                    if (t_NewShape == null)
                    {
                        shapeList.Add(null);
                    }
                    else
                    {
                        // Each shape reads its own data with the same version, so its reader must
                        // consume exactly what its Serialize wrote, or every later field of the
                        // layer is read from the wrong place.
                        t_NewShape.Deserialize(t_BinaryReader, t_fVal);
                        shapeList.Add(t_NewShape);
                    }
                }
            }
            else if (t_fVal <= 10.01f)
            {
                // Versions above 10f up to 10.01f, and any below 10f, add colour and thickness
                // after the name and an extender presence flag after the shapes.
                layerFlag = (LorderiaLayerFlags)t_BinaryReader.ReadInt32();
                angle = t_BinaryReader.ReadSingle();
                uid = t_BinaryReader.ReadInt32();
                offsetX = t_BinaryReader.ReadSingle();
                offsetY = t_BinaryReader.ReadSingle();
                lyrName = t_BinaryReader.ReadString();
                color = t_BinaryReader.ReadInt32();
                thickness = t_BinaryReader.ReadSingle();

                int t_IiLen = t_BinaryReader.ReadInt32();
                for (int i = 0; i < t_IiLen; ++i)
                {
                    LorderiaShapeType t_ShapeType = (LorderiaShapeType)t_BinaryReader.ReadInt32();
                    LorderiaShape t_NewShape = ShapeFactory.CreateShape(t_ShapeType);
                    if (t_NewShape == null)
                    {
                        shapeList.Add(null);
                    }
                    else
                    {
                        t_NewShape.Deserialize(t_BinaryReader, t_fVal);
                        shapeList.Add(t_NewShape);
                    }
                }
                // When the flag is false, layerExtender is left as it was, which is null for a
                // freshly constructed layer.
                bool t_bExitExtender = t_BinaryReader.ReadBoolean();
                if (t_bExitExtender)
                {
                    // A PropertyExtender is always created here whatever extender type was saved,
                    // and its own Deserialize reads the rest of the extender data.
                    layerExtender = new PropertyExtender();
                    layerExtender.Deserialize(t_BinaryReader, t_fVal);
                }
            }
            else if (t_fVal <= 10.02f) //10.02 用于兼容以前的版本
            {
                // The 10.02 layout matches the 10.01 one except that the name is preceded by a
                // presence flag, so a layer saved with a null name reloads with a null name.
                layerFlag = (LorderiaLayerFlags)t_BinaryReader.ReadInt32();
                angle = t_BinaryReader.ReadSingle();
                uid = t_BinaryReader.ReadInt32();
                offsetX = t_BinaryReader.ReadSingle();
                offsetY = t_BinaryReader.ReadSingle();
                // Only when this flag is true does a name string follow; otherwise lyrName keeps
                // its current value.
                bool t_bExitLayerName = t_BinaryReader.ReadBoolean();
                if (t_bExitLayerName)
                {
                    lyrName = t_BinaryReader.ReadString();
                }
                color = t_BinaryReader.ReadInt32();
                thickness = t_BinaryReader.ReadSingle();

                int t_IiLen = t_BinaryReader.ReadInt32();
                for (int i = 0; i < t_IiLen; ++i)
                {
                    LorderiaShapeType t_ShapeType = (LorderiaShapeType)t_BinaryReader.ReadInt32();
                    LorderiaShape t_NewShape = ShapeFactory.CreateShape(t_ShapeType);
                    if (t_NewShape == null)
                    {
                        shapeList.Add(null);
                    }
                    else
                    {
                        t_NewShape.Deserialize(t_BinaryReader, t_fVal);
                        shapeList.Add(t_NewShape);
                    }
                }
                bool t_bExitExtender = t_BinaryReader.ReadBoolean();
                if (t_bExitExtender)
                {
                    layerExtender = new PropertyExtender();
                    layerExtender.Deserialize(t_BinaryReader, t_fVal);
                }
            }
        }
        /// <summary>
        /// Writer counterpart of NoSerialize: exactly 10f, then above 10.01f up to 10.02f, and an
        /// else branch for everything else, which includes versions below 10 and those between 10f
        /// and 10.01f, the same choices the reader makes for those values. A version above 10.02f
        /// writes nothing here.
        /// </summary>
        private void NoDeserialize(BinaryWriter t_BinaryReader2, float t_fVal2)
        {
            if (t_fVal2 == 10f)
            {
                // In the 10f layout lyrName must be non-null, since BinaryWriter.Write(string)
                // throws on null and no presence flag is written.
                t_BinaryReader2.Write((int)layerFlag);
                t_BinaryReader2.Write(angle);
                t_BinaryReader2.Write(uid);
                t_BinaryReader2.Write(offsetX);
                t_BinaryReader2.Write(offsetY);
                t_BinaryReader2.Write(lyrName);

                // The count goes out before the entries because the reader uses it to know how
                // many type codes follow.
                t_BinaryReader2.Write(shapeList.Count);
                for (int i = 0; i < shapeList.Count; ++i)
                {
                    if (shapeList[i] == null)
                    {
                        // A null slot is written as type code 0 with no shape data; the reader
                        // passes 0 to ShapeFactory.CreateShape and keeps the slot empty only if
                        // that call returns null.
                        t_BinaryReader2.Write((int)0);
                    }
                    else
                    {
                        t_BinaryReader2.Write((int)shapeList[i].ShapeType);
                        shapeList[i].Serialize(t_BinaryReader2, t_fVal2);
                    }
                }
            }
            else if (t_fVal2 > 10.01f)
            {
                // Only versions above 10.01f and up to 10.02f get this layout with the name
                // presence flag.
                if (t_fVal2 <= 10.02f)
                {
                    t_BinaryReader2.Write((int)layerFlag);
                    t_BinaryReader2.Write(angle);
                    t_BinaryReader2.Write(uid);
                    t_BinaryReader2.Write(offsetX);
                    t_BinaryReader2.Write(offsetY);
                    #region 为了兼容以前的图层缺少属性的情况
                    // The flag lets a null name be saved here, unlike the other two legacy
                    // layouts.
                    if (lyrName == null)
                    {
                        t_BinaryReader2.Write(false);
                    }
                    else
                    {
                        t_BinaryReader2.Write(true);
                        t_BinaryReader2.Write(lyrName);
                    }
                    #endregion
                    t_BinaryReader2.Write(color);
                    t_BinaryReader2.Write(thickness);

                    t_BinaryReader2.Write(shapeList.Count);
                    for (int i = 0; i < shapeList.Count; ++i)
                    {
                        if (shapeList[i] == null)
                        {
                            t_BinaryReader2.Write((int)0);
                        }
                        else
                        {
                            t_BinaryReader2.Write((int)shapeList[i].ShapeType);
                            shapeList[i].Serialize(t_BinaryReader2, t_fVal2);
                        }
                    }
                    // The presence flag tells the reader whether extender data follows; nothing
                    // follows a false flag.
                    if (layerExtender == null)
                    {
                        t_BinaryReader2.Write(false);
                    }
                    else
                    {
                        t_BinaryReader2.Write(true);
                        layerExtender.Serialize(t_BinaryReader2, t_fVal2);
                    }
                }
            }
            else
            {
                // The 10.01 layout: name, then colour and thickness, then shapes and extender;
                // lyrName must be non-null here as well.
                t_BinaryReader2.Write((int)layerFlag);
                t_BinaryReader2.Write(angle);
                t_BinaryReader2.Write(uid);
                t_BinaryReader2.Write(offsetX);
                t_BinaryReader2.Write(offsetY);
                t_BinaryReader2.Write(lyrName);
                t_BinaryReader2.Write(color);
                t_BinaryReader2.Write(thickness);

                t_BinaryReader2.Write(shapeList.Count);
                for (int i = 0; i < shapeList.Count; ++i)
                {
                    if (shapeList[i] == null)
                    {
                        t_BinaryReader2.Write((int)0);
                    }
                    else
                    {
                        t_BinaryReader2.Write((int)shapeList[i].ShapeType);
                        shapeList[i].Serialize(t_BinaryReader2, t_fVal2);
                    }
                }
                if (layerExtender == null)
                {
                    t_BinaryReader2.Write(false);
                }
                else
                {
                    t_BinaryReader2.Write(true);
                    layerExtender.Serialize(t_BinaryReader2, t_fVal2);
                }
            }
        }

        /// <summary>
        /// 拷贝层的属性
        /// </summary>
        /// <param name="sourceLayer">拷贝的源层</param>
        public void Copy(LorderiaLayer sourceLayer)
        {
            // Copies the seven layer properties and the extender, leaving the shapes, mark
            // parameters, Enabled, Frozen, both ids and the hide, lock and select fields
            // untouched; a null sourceLayer throws NullReferenceException.
            Angle = sourceLayer.Angle;
            LayerFlag = sourceLayer.LayerFlag;
            OffsetX = sourceLayer.OffsetX;
            OffsetY = sourceLayer.OffsetY;

            LayerName = sourceLayer.LayerName;
            Color = sourceLayer.Color;
            Thickness = sourceLayer.Thickness;
            // Assigns the source extender's Clone() result rather than the reference itself; when
            // the source has no extender this layer's extender is cleared too, so an earlier one
            // never lingers.
            if (sourceLayer.Extender != null)
            {
                this.Extender = sourceLayer.Extender.Clone();
            }                
            else
                this.Extender = null;


        }
        /// <summary>
        /// 判断两个层的属性是否一致，暂时取消对Entity比较的影响
        /// </summary>
        /// <param name="layerToCheck">被比较的层</param>
        /// <returns></returns>
        public bool LayerPropertyEquals(LorderiaLayer layerToCheck)
        {
            // Compares the same seven properties that Copy sets, but not the extender, shapes or
            // mark parameters, so after Copy it returns true unless a float field holds NaN, which
            // never equals itself.
            Boolean _b = true;

            // Once _b becomes false the && skips the remaining comparisons, so the result is
            // simply whether all seven match.
            _b = _b && (Angle == layerToCheck.Angle);
            _b = _b && (LayerFlag == layerToCheck.LayerFlag);
            _b = _b && (OffsetX == layerToCheck.OffsetX);
            _b = _b && (OffsetY == layerToCheck.OffsetY);

            // String equality compares content, and two null names count as equal.
            _b = _b && (LayerName == layerToCheck.LayerName);
            _b = _b && (Color == layerToCheck.Color);
            _b = _b && (Thickness == layerToCheck.Thickness);

            return _b;
        }

        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="shapes"></param>
        public void AddShapes(IEnumerable<LorderiaShape> shapes)
        {
            // Appends in the given order; a null sequence makes List.AddRange throw
            // ArgumentNullException, while null elements inside it are accepted.
            shapeList.AddRange(shapes);
        }
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="shape"></param>
        public void AddShapes(LorderiaShape shape)
        {
            // A null shape is accepted and is later serialized as type code 0.
            shapeList.Add(shape);
        }
        #region IBinarySerializable 成员


        /// <summary>
        /// 序列化层
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="serializeVersion"></param>
        public void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // Versions up to Version1002 are handed to the legacy writer; only versions at or
            // above Version1003 use the layout below.
            if (serializeVersion <= LorderiaVersion.Version1002)
            {
                NoDeserialize(writer, serializeVersion);
                return;
            }
            if (serializeVersion >= LorderiaVersion.Version1003)
            {
                // Field order here is the file format: Deserialize reads exactly this sequence, so
                // any change needs a new version on both sides.
                writer.Write((int)layerFlag);
                writer.Write(angle);
                writer.Write(uid);
                writer.Write(offsetX);
                writer.Write(offsetY);

                // From Version1003 the name goes through SerializeHelper instead of
                // BinaryWriter.Write(string); how a null name is stored is decided by that helper.
                SerializeHelper.SerializeStringAsBytes(writer, lyrName);

                writer.Write(color);
                writer.Write(thickness);

                // Shapes follow as a count, then for each a type code (0 for null) and, for
                // non-null shapes, their own Serialize output at the same version.
                writer.Write(shapeList.Count);

                for (int i = 0; i < shapeList.Count; ++i)
                {
                    if (shapeList[i] == null)
                    {
                        writer.Write((int)0);
                    }
                    else
                    {
                        writer.Write((int)shapeList[i].ShapeType);
                        shapeList[i].Serialize(writer, serializeVersion);
                    }
                }
                // The extender presence flag comes last, so it is the final value of the layer in
                // this layout.
                if (layerExtender == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    layerExtender.Serialize(writer, serializeVersion);
                }
            }
        }

        /// <summary>
        /// 反序列化层
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deserializeVersion"></param>
        public void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // Mirrors Serialize: legacy versions go to NoSerialize. Shapes are appended without
            // clearing shapeList, so a layer that already holds shapes keeps them and gets the
            // stored ones after them.
            if (deserializeVersion <= LorderiaVersion.Version1002)
            {
                NoSerialize(reader, deserializeVersion);
                return;
            }
            if (deserializeVersion >= LorderiaVersion.Version1003)
            {
                layerFlag = (LorderiaLayerFlags)reader.ReadInt32();
                angle = reader.ReadSingle();
                // uid is replaced by the stored value, but LayerID keeps the counter value the
                // constructor assigned.
                uid = reader.ReadInt32();
                offsetX = reader.ReadSingle();
                offsetY = reader.ReadSingle();
                lyrName = SerializeHelper.DeserializeStringAsBytes(reader);
                color = reader.ReadInt32();
                thickness = reader.ReadSingle();

                // A count of zero or less leaves the loop unrun and adds no shapes.
                int t_IiLen = reader.ReadInt32();
                for (int i = 0; i < t_IiLen; ++i)
                {
                    LorderiaShapeType t_ShapeType = (LorderiaShapeType)reader.ReadInt32();
                    LorderiaShape t_NewShape = ShapeFactory.CreateShape(t_ShapeType);
                    if (t_NewShape == null)
                    {
                        shapeList.Add(null);
                    }
                    else
                    {
                        t_NewShape.Deserialize(reader, deserializeVersion);
                        shapeList.Add(t_NewShape);
                    }
                }

                // A false flag leaves the current extender in place rather than clearing it.
                bool t_bExitExtender = reader.ReadBoolean();
                if (t_bExitExtender)
                {
                    layerExtender = new PropertyExtender();
                    layerExtender.Deserialize(reader, deserializeVersion);
                }
            }

        }
        #endregion
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="astruct">参数集</param>
        public void setParameters(DefaultMarkParemeterStruct astruct)
        {
            // Stores the DeepCopy result, not astruct itself; a null astruct throws
            // NullReferenceException.
            m_markParameters = astruct.DeepCopy();
        }
        /// <summary>
        /// 设置变化的参数
        /// </summary>
        /// <param name="astruct">A参数集</param>
        public void setChangeParameters(DefaultMarkParemeterStruct astruct)
        {
            // Edits the current parameters in place: pen colour, profile name, the two use-setting
            // flags and thirteen laser fields are taken from astruct, and every other field of
            // m_markParameters is kept. setNoChangeParameter does the reverse for those thirteen
            // laser fields.
            m_markParameters.m_penColor = astruct.m_penColor;
            m_markParameters.m_profileName = astruct.m_profileName;
            m_markParameters.m_bUseParentSetting = astruct.m_bUseParentSetting;
            m_markParameters.m_bUseProfileSetting = astruct.m_bUseProfileSetting;
            m_markParameters.m_LaserPropritesStruct.m_markSpeed = astruct.m_LaserPropritesStruct.m_markSpeed;
            m_markParameters.m_LaserPropritesStruct.m_jumpSpeed = astruct.m_LaserPropritesStruct.m_jumpSpeed;
            m_markParameters.m_LaserPropritesStruct.m_power = astruct.m_LaserPropritesStruct.m_power;
            m_markParameters.m_LaserPropritesStruct.m_PulsePeriod = astruct.m_LaserPropritesStruct.m_PulsePeriod;
            m_markParameters.m_LaserPropritesStruct.m_PulseWidth = astruct.m_LaserPropritesStruct.m_PulseWidth;
            m_markParameters.m_LaserPropritesStruct.m_markDelay = astruct.m_LaserPropritesStruct.m_markDelay;
            m_markParameters.m_LaserPropritesStruct.m_polyDelay = astruct.m_LaserPropritesStruct.m_polyDelay;
            m_markParameters.m_LaserPropritesStruct.m_jumpDelay = astruct.m_LaserPropritesStruct.m_jumpDelay;
            m_markParameters.m_LaserPropritesStruct.m_laserOnDelay = astruct.m_LaserPropritesStruct.m_laserOnDelay;
            m_markParameters.m_LaserPropritesStruct.m_laserOffDelay = astruct.m_LaserPropritesStruct.m_laserOffDelay;
            m_markParameters.m_LaserPropritesStruct.m_repeatCount = astruct.m_LaserPropritesStruct.m_repeatCount;
            m_markParameters.m_LaserPropritesStruct.m_nEmitTime = astruct.m_LaserPropritesStruct.m_nEmitTime;
            m_markParameters.m_LaserPropritesStruct.m_Waveform = astruct.m_LaserPropritesStruct.m_Waveform;
        }

        /// <summary>
        /// 设置不变的参数
        /// </summary>
        /// <param name="astruct">参数集</param>
        public void setNoChangeParameter(DefaultMarkParemeterStruct astruct)
        {
            //保存不变的值
            int markSpeed = m_markParameters.m_LaserPropritesStruct.m_markSpeed;
            // The thirteen laser values are saved to locals first because the DeepCopy below
            // replaces the whole object they live in.
            int jumpSpeed = m_markParameters.m_LaserPropritesStruct.m_jumpSpeed;
            float power = m_markParameters.m_LaserPropritesStruct.m_power;
            float QPeriod = m_markParameters.m_LaserPropritesStruct.m_PulsePeriod;
            float QWidth = m_markParameters.m_LaserPropritesStruct.m_PulseWidth;
            int markDelay = m_markParameters.m_LaserPropritesStruct.m_markDelay;
            int polyDelay = m_markParameters.m_LaserPropritesStruct.m_polyDelay;
            int jumpDelay = m_markParameters.m_LaserPropritesStruct.m_jumpDelay;
            float LaserOnDelay = m_markParameters.m_LaserPropritesStruct.m_laserOnDelay;
            float LaserOffDelay = m_markParameters.m_LaserPropritesStruct.m_laserOffDelay;
            int RepeatCount = m_markParameters.m_LaserPropritesStruct.m_repeatCount;
            int emittime = m_markParameters.m_LaserPropritesStruct.m_nEmitTime;
            int Waveform = m_markParameters.m_LaserPropritesStruct.m_Waveform;

            // 拷贝对象对象参数
            m_markParameters = astruct.DeepCopy();

            //还原保存的值
            m_markParameters.m_LaserPropritesStruct.m_markSpeed = markSpeed;
            // After restoring, the layer holds everything from astruct except these thirteen laser
            // fields, which keep the layer's previous values.
            m_markParameters.m_LaserPropritesStruct.m_jumpSpeed = jumpSpeed;
            m_markParameters.m_LaserPropritesStruct.m_power = power;
            m_markParameters.m_LaserPropritesStruct.m_PulsePeriod = QPeriod;
            m_markParameters.m_LaserPropritesStruct.m_PulseWidth = QWidth;
            m_markParameters.m_LaserPropritesStruct.m_markDelay = markDelay;
            m_markParameters.m_LaserPropritesStruct.m_polyDelay = polyDelay;
            m_markParameters.m_LaserPropritesStruct.m_jumpDelay = jumpDelay;
            m_markParameters.m_LaserPropritesStruct.m_laserOnDelay = LaserOnDelay;
            m_markParameters.m_LaserPropritesStruct.m_laserOffDelay = LaserOffDelay;
            m_markParameters.m_LaserPropritesStruct.m_repeatCount = RepeatCount;
            m_markParameters.m_LaserPropritesStruct.m_nEmitTime = emittime;
            m_markParameters.m_LaserPropritesStruct.m_Waveform = Waveform;
        }


        #region ISerializable 成员
        /// <summary>
        /// .Net方式序列化构造器
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LorderiaLayer(SerializationInfo info, StreamingContext context)
        {
            // Restores only the listed keys; angle, offsets, colour, thickness, uid, extender and
            // LayerID keep their defaults, and unlike the public constructor no id is taken from
            // IdFactory or the global counter.
            shapeList = new List<LorderiaShape>();
            shapeList = (List<LorderiaShape>)info.GetValue("EntityList", typeof(List<LorderiaShape>));
            // colorNo is read and written only by this constructor and GetObjectData.
            colorNo = info.GetInt32("colorNo");
            enabledFlag = info.GetBoolean("enabledFlag");
            frozenFlag = info.GetBoolean("frozenFlag");
            // objectTypeName is assigned nowhere else in this class and is exposed read-only
            // through ObjectType.
            objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName", typeof(EN_OtherObjectType));
            lyrName = info.GetString("lyrName");
            // The mark parameters travel under the key "markParameter", matching the name
            // GetObjectData uses.
            m_markParameters = (DefaultMarkParemeterStruct)info.GetValue("markParameter", typeof(DefaultMarkParemeterStruct));
        }

        /// <summary>
        /// 得到实体属性
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds only these seven values; virtual so a derived class can add more keys.
            info.AddValue("ShapeList", shapeList);
            info.AddValue("colorNo", colorNo);
            info.AddValue("enabledFlag", enabledFlag);
            info.AddValue("frozenFlag", frozenFlag);
            info.AddValue("objectTypeName", (EN_OtherObjectType)objectTypeName);
            info.AddValue("lyrName", lyrName);
            info.AddValue("markParameter", m_markParameters);
        }
        #endregion

        public EN_OtherObjectType ObjectType
        {
            // Read-only; its value comes only from the serialization constructor and is the enum
            // default otherwise.
            get { return objectTypeName; }
        }

        /// <summary>
        /// 层的对象编号
        /// </summary>
        [Browsable(false)]
        public uint LayerID
        {
            // The setter lets a caller renumber a layer; otherwise it keeps the counter value from
            // the constructor.
            get { return m_uID; }
            set { m_uID = value; }
        }

        /// <summary>
        /// 扩展参数
        /// </summary>
        /// <param name="theParam">扩展参数列表</param>
        public void HM_SetObjectParam(object theParam)
        {
            // Any argument that is not an HM_Property_Layer makes the cast throw
            // InvalidCastException, and a null argument throws NullReferenceException on the
            // RestoreParam call, which applies the stored values to this layer.
            HM_Property_Layer tempParam = (HM_Property_Layer)theParam;
            tempParam.RestoreParam(this);
        }
        /// <summary>
        /// 取得扩展属性参数
        /// </summary>
        /// <returns>扩展属性参数</returns>
        public object HM_GetObjectParam()
        {
            // Builds a new HM_Property_Layer from this layer on each call; HM_SetObjectParam takes
            // that object back.
            return new HM_Property_Layer(this);
        }

        /// <summary>
        /// 克隆使用
        /// </summary>
        /// <returns></returns>
        public object CloneObject()
        {
            // Makes a deep copy by serializing the whole object graph into memory with a Clone
            // streaming context and reading it back; the caller casts the returned object.
            MemoryStream m = new MemoryStream();
            BinaryFormatter bformatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            bformatter.Serialize(m, this);
            // Serialize leaves the stream at its end, so it must be rewound before Deserialize can
            // read what was just written.
            m.Seek(0, SeekOrigin.Begin);
            object newTarget = bformatter.Deserialize(m);
            m.Close();
            return newTarget;
        }

        /// <summary>
        /// Clone 方法
        /// </summary>
        /// <returns>返回克隆后的 Entity 对象</returns>
        /// <remarks>
        ///  注意此方法虽然声明为 public 类型，
        ///  但它是本实现类所需，不是系统 ICloneable 的全部需要 
        /// </remarks>
        public object Clone()
        {
            // MemberwiseClone is shallow: the copy shares shapeList, the extender, the mark
            // parameters and both point objects, and keeps the same uid and LayerID.
            return MemberwiseClone();
        }

        /// <summary>
        /// UDM 参数产生库之一： 产生参数语句
        /// </summary>
        /// <param name="theUDM">UDM接口</param>
        /// <param name="lastMarkParameter">上一个参数值</param>
        /// <returns>成功:0 其他：失败</returns>
        public int UDMGenMarkParaBin(ref HM_DAL_UdmGenerator theUDM, ref DefaultMarkParemeterStruct lastMarkParameter)
        {
            // Public entry point; all the work is in _UDMGenMarkParaBin, which always returns 0.
            return _UDMGenMarkParaBin(ref theUDM, ref lastMarkParameter);
        }
        /// <summary>
        ///  UDM 参数产生库之一： 产生参数语句
        /// </summary>
        /// <param name="theUDM">UDM接口</param>
        /// <param name="lastMarkParameter">上一个参数值</param>
        /// <returns>成功:0 其他：失败</returns>
        private int _UDMGenMarkParaBin(ref HM_DAL_UdmGenerator theUDM, ref DefaultMarkParemeterStruct lastMarkParameter)
        {
            #region 设置出光模式

            // Scratch values for building command words. Most words add a small code shifted into
            // bits 24 to 31 to a payload in the lower bits, so 32 << 24 plus 32500 keeps 32 in the
            // top byte and 32500 below it.
            int Temp, Temp1, Temp2, Temp3, Temp4, Temp5;
            // The output-mode block runs only in workmode 1; inside it the emission-time sequence
            // and the IPG sequence are independent, so both can be emitted in one call.
            if (HM_GlobalData.workmode   == 1)
            {
                if (this.MarkParameters.m_LaserPropritesStruct.bMP_ModeEnable)
                {
                    // Nothing is sent when the emission time equals the last one sent.
                    if (MarkParameters.m_LaserPropritesStruct.m_nEmitTime == lastMarkParameter.m_LaserPropritesStruct.m_nEmitTime)
                    {
                        // nothing to do. m_nEmitTime 相等
                    }
                    else
                    {
                        // The emission-time change goes out as a fixed sequence: a block opener,
                        // two setup words, the value word, a wait, then two words that undo the
                        // setup.
                        theUDM.Gen_Irmove(0x7C620000u, 128);


                        Temp1 = 46 << 24;
                        Temp2 = 8;
                        Temp3 = 16;
                        // The payload is 8 + 16 = 24, placed under code 46.
                        Temp = Temp1 + Temp2 + Temp3;
                        theUDM.Gen_Immove((uint)(Temp), 0);

                        // Payload 1 << 13 plus 2 is 8194 under code 48; the closing word at the
                        // end of the sequence sends 8192, dropping the 2.
                        theUDM.Gen_Immove((uint)((48 << 24) + (1 << 13) + 2), 0);

                        Temp1 = 47 << 24;
                        Temp2 = MarkParameters.m_LaserPropritesStruct.m_nEmitTime;
                        Temp3 = 1 << 16;
                        Temp4 = 1 << 17;
                        // Example: an emission time of 50 gives a payload of 50 + 65536 + 131072 =
                        // 196658 under code 47.
                        Temp = Temp1 + Temp2 + Temp3 + Temp4;
                        theUDM.Gen_Immove((uint)(Temp), 0);

                        // The wait is m_nEmitTimeDelay times 100, so a delay of 5 gives a wait of
                        // 500.
                        theUDM.Gen_Waitt((uint)(MarkParameters.m_LaserPropritesStruct.m_nEmitTimeDelay * 100));

                        Temp1 = 46 << 24;
                        Temp2 = 0;
                        Temp3 = 0;
                        Temp = Temp1 + Temp2 + Temp3;
                        theUDM.Gen_Immove((uint)(Temp), 0);

                        theUDM.Gen_Immove((uint)((48 << 24) + (1 << 13)), 0);

                        // Recording the sent value stops the next call with the same
                        // lastMarkParameter from resending this sequence.
                        lastMarkParameter.m_LaserPropritesStruct.m_nEmitTime = MarkParameters.m_LaserPropritesStruct.m_nEmitTime;
                    }

                    
                }
                // The IPG sequence is the same as the emission-time one, with m_nBump as the
                // value.
                if (MarkParameters.m_laserType == LaserType.IPG)
                {
                    if (MarkParameters.m_LaserPropritesStruct.m_nBump == lastMarkParameter.m_LaserPropritesStruct.m_nBump)
                    {
                        // nothing to do. m_nBump 相等
                    }
                    else
                    {
                        theUDM.Gen_Irmove(0x7C620000u, 128);


                        Temp1 = 46 << 24;
                        Temp2 = 8;
                        Temp3 = 16;
                        Temp = Temp1 + Temp2 + Temp3;
                        theUDM.Gen_Immove((uint)(Temp), 0);

                        theUDM.Gen_Immove((uint)((48 << 24) + (1 << 13) + 2), 0);

                        Temp1 = 47 << 24;
                        Temp2 = MarkParameters.m_LaserPropritesStruct.m_nBump;
                        // 0 << 16 leaves bit 16 clear, the only difference from the emission-time
                        // value word besides the payload; a bump of 3 gives 3 + 131072 = 131075.
                        Temp3 = 0 << 16;
                        Temp4 = 1 << 17;
                        Temp = Temp1 + Temp2 + Temp3 + Temp4;
                        theUDM.Gen_Immove((uint)(Temp), 0);

                        theUDM.Gen_Waitt((uint)(MarkParameters.m_LaserPropritesStruct.m_nEmitTimeDelay * 100));

                        Temp1 = 46 << 24;
                        Temp2 = 0;
                        Temp3 = 0;
                        Temp = Temp1 + Temp2 + Temp3;
                        theUDM.Gen_Immove((uint)(Temp), 0);

                        theUDM.Gen_Immove((uint)((48 << 24) + (1 << 13)), 0);

                        // Only m_nBump is recorded, so a later emission-time change is still
                        // detected separately.
                        lastMarkParameter.m_LaserPropritesStruct.m_nBump = MarkParameters.m_LaserPropritesStruct.m_nBump;
                    }
                }
            }

            #endregion 设置出光模式


            //激光器光参数
            theUDM.Gen_Waitt(100);
            // This opener is emitted on every call, before anything below, and separately from the
            // one that opens the batched list further down.
            theUDM.Gen_Irmove(0x7C620000u, 128);
            
            // paraList collects words that go out together as one block near the end; words sent
            // straight through Gen_Immove (common delay, first-pulse and simmer words) therefore
            // appear before this block.
            List<paraInfoStruct> paraList = new List<paraInfoStruct>();
            paraList.Clear();
            // changeflag is set whenever a word is added; the block is emitted only if it is set
            // and the list is not empty.
            bool changeflag = false;
            paraInfoStruct paramInfo;

            #region Laser参数8

            // Two delay schemes: system version 0 adds 320 to each delay separately, and the other
            // path sends a common delay word and makes the on/off delays relative to it.
            if (HM_GlobalData._SystemParam.m_Version == 0)
            {
                m_nTotalDelay = 320;

                //1 激光器开延时
                if (MarkParameters.m_LaserPropritesStruct.m_laserOnDelay * 100 != lastMarkParameter.m_LaserPropritesStruct.m_laserOnDelay * 100)
                {
                    // Example: an on delay of 5 gives 325, then 32500, and the word is (32 << 24)
                    // + 32500; a negative sum is clamped to 0 first.
                    float laserOnDelayF = MarkParameters.m_LaserPropritesStruct.m_laserOnDelay + m_nTotalDelay;
                    if (laserOnDelayF < 0)
                    {
                        laserOnDelayF = 0;
                    }

                    Temp = (int)(laserOnDelayF * 100);
                    Temp1 = (32 << 24) + Temp;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    // Recorded only for this delay, so on and off are tracked separately on this
                    // path.
                    lastMarkParameter.m_LaserPropritesStruct.m_laserOnDelay = MarkParameters.m_LaserPropritesStruct.m_laserOnDelay;
                }

                //2 激光器关延时
                if (MarkParameters.m_LaserPropritesStruct.m_laserOffDelay * 100 != lastMarkParameter.m_LaserPropritesStruct.m_laserOffDelay * 100)
                {
                    // Example: an off delay of 10 gives (10 + 320) × 100 = 33000 under code 33;
                    // this path has no clamp at zero.
                    int laserOffDelay0 = (int)((MarkParameters.m_LaserPropritesStruct.m_laserOffDelay + m_nTotalDelay) * 100);
                    Temp1 = (33 << 24) + laserOffDelay0;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    lastMarkParameter.m_LaserPropritesStruct.m_laserOffDelay = MarkParameters.m_LaserPropritesStruct.m_laserOffDelay;
                }
            }
            else
            {
                //延时参数设置非变参数相关的
                MarkParameters.m_LaserPropritesStruct.m_laserTotalDelay = Math.Min(MarkParameters.m_LaserPropritesStruct.m_laserOnDelay, MarkParameters.m_LaserPropritesStruct.m_laserOffDelay);

                // The common delay is the smaller of the on and off delays plus 320; the line
                // above also stores that minimum into this layer's own m_laserTotalDelay through
                // MarkParameters.
                float totalDelayT = MarkParameters.m_LaserPropritesStruct.m_laserTotalDelay + 320;
                // Example: a minimum of 20 gives 340, whose remainder mod 10 is 0, so it becomes
                // 340.5; a value such as 343 stays unchanged.
                if (Math.Abs(totalDelayT % 10) < 0.01)
                {
                    totalDelayT += 0.5f;//保证每一个公共延时最后一位是5，确保不会因为LaserOn/Off tdelay的置0而混乱。
                }

                // L is the last three decimal digits of the value in hundredths and H is the value
                // in tens shifted up 10 bits: 340.5 gives L = 34050 % 1000 = 50 and H = 34 << 10 =
                // 34816, so the word is (31 << 24) + 34866. L stays below 1000, so it fits under
                // H.
                int L = ((int)(totalDelayT * 100)) % 1000;
                int H = ((int)(totalDelayT / 10)) << 10;
                Temp1 = (31 << 24) + L + H;

                // Sent directly on every call on this path, whether or not the delays changed.
                theUDM.Gen_Immove((uint)(Temp1), 0);
                m_nTotalDelay = 0;//确保不会因为LaserOn/Off tdelay的置0而混乱。

                // If either delay changed, both words are sent, each measured from the common
                // delay.
                if (MarkParameters.m_LaserPropritesStruct.m_laserOnDelay * 100 != lastMarkParameter.m_LaserPropritesStruct.m_laserOnDelay * 100
                    || MarkParameters.m_LaserPropritesStruct.m_laserOffDelay * 100 != lastMarkParameter.m_LaserPropritesStruct.m_laserOffDelay * 100)
                {

                    //延时参数设置
                    //1 激光器开延时
                    float laserOnDelayF = MarkParameters.m_LaserPropritesStruct.m_laserOnDelay + m_nTotalDelay - MarkParameters.m_LaserPropritesStruct.m_laserTotalDelay;
                    // Example: on 10 and off 30 give a common delay of 10, an on payload of 0 and
                    // an off payload of (30 − 10) × 100 = 2000; the shorter delay therefore always
                    // ends at 0.
                    if (laserOnDelayF < 0)
                    {
                        laserOnDelayF = 0;
                    }

                    Temp = (int)(laserOnDelayF * 100);
                    Temp1 = (32 << 24) + Temp;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    // Both delays are recorded together because both words were just sent.
                    lastMarkParameter.m_LaserPropritesStruct.m_laserOnDelay = MarkParameters.m_LaserPropritesStruct.m_laserOnDelay;

                    //2 激光器关延时
                    int laserOffDelay1 = (int)((MarkParameters.m_LaserPropritesStruct.m_laserOffDelay + m_nTotalDelay - MarkParameters.m_LaserPropritesStruct.m_laserTotalDelay) * 100);
                    if (laserOffDelay1 < 0)
                    {
                        laserOffDelay1 = 0;
                    }
                    Temp1 = (33 << 24) + laserOffDelay1;
                    changeflag = true;
                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    lastMarkParameter.m_LaserPropritesStruct.m_laserOffDelay = MarkParameters.m_LaserPropritesStruct.m_laserOffDelay;
                    
                }

            }
            //3 继电器打开延时
            if (MarkParameters.m_LaserPropritesStruct.m_FPKDelay * 100 != lastMarkParameter.m_LaserPropritesStruct.m_FPKDelay * 100)
            {
                float delayTemp = m_nTotalDelay + MarkParameters.m_LaserPropritesStruct.m_laserOnDelay + MarkParameters.m_LaserPropritesStruct.m_FPKDelay;
                delayTemp = MarkParameters.m_LaserPropritesStruct.m_FPKDelay;
                if (delayTemp < 0)
                {
                    delayTemp = 0;
                }

                // The payload is m_FPKDelay alone, clamped at zero and scaled by 100, so 1.5 gives
                // 150 under code 34.
                int FPKDelay = (int)(delayTemp * 100);
                Temp1 = (34 << 24) + FPKDelay;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_FPKDelay = MarkParameters.m_LaserPropritesStruct.m_FPKDelay;
            }

            if (MarkParameters.m_LaserPropritesStruct.m_FPKLength * 100 != lastMarkParameter.m_LaserPropritesStruct.m_FPKLength * 100)
            {
                // Scaled by 100 with no clamp: a length of 2 gives 200 under code 35.
                int FKPLength = (int)(MarkParameters.m_LaserPropritesStruct.m_FPKLength * 100);
                Temp1 = (35 << 24) + FKPLength;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_FPKLength = MarkParameters.m_LaserPropritesStruct.m_FPKLength;
            }
            if (MarkParameters.m_LaserPropritesStruct.m_ModDelay * 100 != lastMarkParameter.m_LaserPropritesStruct.m_ModDelay * 100)
            {
                // Same scaling for code 36: 0.5 gives 50.
                int ModDelay = (int)(MarkParameters.m_LaserPropritesStruct.m_ModDelay * 100);
                Temp1 = (36 << 24) + ModDelay;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_ModDelay = MarkParameters.m_LaserPropritesStruct.m_ModDelay;
            }

            float dutyCycle;
            float pLow; //低脉宽

            // The code-37 word is filled in one of three ways. In duty-cycle mode, and in the
            // fixed half-period mode used when pulse width is disabled, it is added on every call
            // and not recorded. When pulse width is enabled it is sent only when the width
            // changes.
            if (MarkParameters.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle == 1)
            {
                dutyCycle = MarkParameters.m_LaserPropritesStruct.m_PulsePeriod;
                // pLow works out to period times power, so a period of 20 and power 50 give 1000;
                // with m_fMaxDutyCycle 50 the payload is 500.
                pLow = dutyCycle * MarkParameters.m_LaserPropritesStruct.m_power / 100 * 100;
                Temp2 = (int)(pLow * MarkParameters.m_LaserPropritesStruct.m_fMaxDutyCycle / 100);

                // Outside workmode 1 the payload becomes 0, but the word is still sent.
                if (HM_GlobalData.workmode   != 1)
                {
                    Temp2 = 0;
                }

                Temp1 = (37 << 24) + Temp2;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);
            }
            else if (MarkParameters.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle != 1 && MarkParameters.m_LaserPropritesStruct.m_pulseWidthEnable == false)
            {
                dutyCycle = MarkParameters.m_LaserPropritesStruct.m_PulsePeriod;
                // Half the period in hundredths: a period of 20 gives 1000.
                Temp2 = (int)(dutyCycle / 2 * 100);
                if (HM_GlobalData.workmode   != 1)
                {
                    Temp2 = 0;
                }

                Temp1 = (37 << 24) + Temp2;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);
            }
            else
            {
                if (MarkParameters.m_LaserPropritesStruct.m_PulseWidth * 100 != lastMarkParameter.m_LaserPropritesStruct.m_PulseWidth * 100)
                {
                    // A width of 2.5 gives 250 under code 37, recorded so it is not resent until
                    // it changes.
                    Temp2 = (int)(MarkParameters.m_LaserPropritesStruct.m_PulseWidth * 100);
                    if (HM_GlobalData.workmode   != 1)
                    {
                        Temp2 = 0;
                    }

                    Temp1 = (37 << 24) + Temp2;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    lastMarkParameter.m_LaserPropritesStruct.m_PulseWidth = MarkParameters.m_LaserPropritesStruct.m_PulseWidth;
                }
            }

            if (MarkParameters.m_LaserPropritesStruct.m_Q2_Width * 100 != lastMarkParameter.m_LaserPropritesStruct.m_Q2_Width * 100)
            {
                // Same pattern under code 38, with the payload zeroed outside workmode 1.
                Temp2 = (int)(MarkParameters.m_LaserPropritesStruct.m_Q2_Width * 100);
                if (HM_GlobalData.workmode   != 1)
                {
                    Temp2 = 0;
                }
                Temp1 = (38 << 24) + Temp2;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_Q2_Width = MarkParameters.m_LaserPropritesStruct.m_Q2_Width;
            }
            if (MarkParameters.m_LaserPropritesStruct.m_PulsePeriod * 100 != lastMarkParameter.m_LaserPropritesStruct.m_PulsePeriod * 100)
            {
                // Temp2 here is also what setFirstPulseWidth receives, so outside workmode 1 the
                // first-pulse words are computed from 0; they are emitted immediately, ahead of
                // the batched list.
                Temp2 = (int)(MarkParameters.m_LaserPropritesStruct.m_PulsePeriod * 100);
                Temp1 = (39 << 24);
                if (HM_GlobalData.workmode   != 1)
                {
                    Temp2 = 0;
                }

                Temp1 = Temp1 + Temp2;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_PulsePeriod = MarkParameters.m_LaserPropritesStruct.m_PulsePeriod;

                // 首脉宽设置
                setFirstPulseWidth(ref theUDM, Temp2);

                // In MP mode a period change also adds code-37 and code-40 words carrying half the
                // period and a code-42 word carrying the full period; if a code-37 word was added
                // above, this one follows it in the block.
                if (MarkParameters.m_LaserPropritesStruct.bMP_ModeEnable)
                {
                    dutyCycle = MarkParameters.m_LaserPropritesStruct.m_PulsePeriod;
                    Temp2 = (int)(dutyCycle / 2 * 100);
                    if (HM_GlobalData.workmode   != 1)
                    {
                        Temp2 = 0;
                    }

                    Temp1 = (37 << 24) + Temp2;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    dutyCycle = MarkParameters.m_LaserPropritesStruct.m_PulsePeriod;
                    Temp2 = (int)(dutyCycle / 2 * 100);
                    if (HM_GlobalData.workmode   != 1)
                    {
                        Temp2 = 0;
                    }

                    Temp1 = (40 << 24) + Temp2;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    Temp2 = (int)(MarkParameters.m_LaserPropritesStruct.m_PulsePeriod * 100);
                    Temp1 = (42 << 24);
                    if (HM_GlobalData.workmode   != 1)
                    {
                        Temp2 = 0;
                    }

                    Temp1 = Temp1 + Temp2;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);
                }

            }
            if (MarkParameters.m_LaserPropritesStruct.m_standbyPulseWidth * 100 != lastMarkParameter.m_LaserPropritesStruct.m_standbyPulseWidth * 100)
            {
                // Skipped in MP mode, and then not recorded, so the change stays pending until a
                // call with MP mode off.
                if (MarkParameters.m_LaserPropritesStruct.bMP_ModeEnable == false)
                {
                    Temp2 = (int)(MarkParameters.m_LaserPropritesStruct.m_standbyPulseWidth * 100);

                    if (HM_GlobalData.workmode   != 1)
                    {
                        Temp2 = 0;
                    }

                    Temp1 = (40 << 24) + Temp2;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    lastMarkParameter.m_LaserPropritesStruct.m_standbyPulseWidth = MarkParameters.m_LaserPropritesStruct.m_standbyPulseWidth;
                }
            }
            if (MarkParameters.m_LaserPropritesStruct.m_Q2_Width_Standby * 100 != lastMarkParameter.m_LaserPropritesStruct.m_Q2_Width_Standby * 100)
            {
                // Standby Q2 width under code 41, sent on change regardless of MP mode.
                Temp2 = (int)(MarkParameters.m_LaserPropritesStruct.m_Q2_Width_Standby * 100);
                if (HM_GlobalData.workmode   != 1)
                {
                    Temp2 = 0;
                }
                Temp1 = (41 << 24) + Temp2;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_Q2_Width_Standby = MarkParameters.m_LaserPropritesStruct.m_Q2_Width_Standby;
            }
            if (MarkParameters.m_LaserPropritesStruct.m_standbyPulsePeriod * 100 != lastMarkParameter.m_LaserPropritesStruct.m_standbyPulsePeriod * 100)
            {
                if (MarkParameters.m_LaserPropritesStruct.bMP_ModeEnable == false) 
                {
                    // Standby period under code 42, skipped and left unrecorded in MP mode like
                    // the standby width.
                    Temp2 = (int)(MarkParameters.m_LaserPropritesStruct.m_standbyPulsePeriod * 100);
                    Temp1 = (42 << 24);
                    if (HM_GlobalData.workmode   != 1)
                    {
                        Temp2 = 0;
                    }
                    Temp1 = Temp1 + Temp2;
                    changeflag = true;

                    paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                    paraList.Add(paramInfo);

                    lastMarkParameter.m_LaserPropritesStruct.m_standbyPulsePeriod = MarkParameters.m_LaserPropritesStruct.m_standbyPulsePeriod;
                }
            }
            int powerTemp = 0;
            // Power is treated as a percentage of HM_GlobalData.nNormalMaxPower: 50 with a maximum
            // of 1000 gives 500 under code 43. This word is added on every call.
            powerTemp = (int)(MarkParameters.m_LaserPropritesStruct.m_power / 100 * HM_GlobalData.nNormalMaxPower);

            Temp1 = (43 << 24);

            Temp1 = Temp1 + powerTemp;
            changeflag = true;

            paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
            paraList.Add(paramInfo);

            lastMarkParameter.m_LaserPropritesStruct.m_power = MarkParameters.m_LaserPropritesStruct.m_power;

            // 动态设置参数实现可变功率标刻
            if (HM_GlobalData._SystemParam.PowerChangeEnable && HM_GlobalData._SystemParam.PowerChangeLen > 0.0001)
            {
                // Passes base power and speed to the generator only when variable-power marking is
                // enabled with a length above 0.0001.
                theUDM.SetPolygonBasePowerSpeed(MarkParameters.m_LaserPropritesStruct.m_power, MarkParameters.m_LaserPropritesStruct.m_markSpeed);
            }

            // A change in any of these four fields resends the whole combined code-44 word.
            if (MarkParameters.m_LaserPropritesStruct.m_FPSStart != lastMarkParameter.m_LaserPropritesStruct.m_FPSStart
                || MarkParameters.m_LaserPropritesStruct.m_FPSMode != lastMarkParameter.m_LaserPropritesStruct.m_FPSMode
                || MarkParameters.m_LaserPropritesStruct.m_QControlMode != lastMarkParameter.m_LaserPropritesStruct.m_QControlMode
                || MarkParameters.m_LaserPropritesStruct.m_Waveform != lastMarkParameter.m_LaserPropritesStruct.m_Waveform)
            {
                Temp2 = 44 << 24;
                // Scales m_FPSStart against 5: a value of 5 gives 1023 and 0 gives 0.
                Temp3 = (int)(MarkParameters.m_LaserPropritesStruct.m_FPSStart / 5 * 1023);
                // Bit layout: the scaled start occupies bits 0 to 9, m_FPSMode starts at bit 10,
                // m_QControlMode at bit 12, the analog flag is bit 13 and the waveform goes above.
                Temp = (MarkParameters.m_LaserPropritesStruct.m_QControlMode << 12) + (MarkParameters.m_LaserPropritesStruct.m_FPSMode << 10) + Temp3;

                Temp4 = 0;
                Temp5 = 0;

                if (MarkParameters.m_LaserPropritesStruct.m_AnalogMode == 1)
                {
                    Temp4 = 1 << 13;
                }
                if (MarkParameters.m_laserType == LaserType.MOPA)
                {
                    // Multiplication binds before the shift, so this is Waveform × 4 << 14, which
                    // equals Waveform << 16; a waveform of 3 gives 196608.
                    Temp5 = ((int)MarkParameters.m_LaserPropritesStruct.m_Waveform) * 4 << 14;
                }

                Temp1 = Temp2 + Temp + Temp4 + Temp5;
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_FPSStart = MarkParameters.m_LaserPropritesStruct.m_FPSStart;
                lastMarkParameter.m_LaserPropritesStruct.m_FPSMode = MarkParameters.m_LaserPropritesStruct.m_FPSMode;
                lastMarkParameter.m_LaserPropritesStruct.m_QControlMode = MarkParameters.m_LaserPropritesStruct.m_QControlMode;
                lastMarkParameter.m_LaserPropritesStruct.m_Waveform = MarkParameters.m_LaserPropritesStruct.m_Waveform;
            }

            if (MarkParameters.m_LaserPropritesStruct.m_FPSTime != lastMarkParameter.m_LaserPropritesStruct.m_FPSTime
                || MarkParameters.m_LaserPropritesStruct.m_FPSCurrent != lastMarkParameter.m_LaserPropritesStruct.m_FPSCurrent)
            {
                // The current is scaled against m_MaxWorkCurrent by 1023; m_FPSTime / 5 is integer
                // division, so 12 gives 2.
                Temp3 = (int)(MarkParameters.m_LaserPropritesStruct.m_FPSCurrent / MarkParameters.m_LaserPropritesStruct.m_MaxWorkCurrent * 1023);
                Temp4 = MarkParameters.m_LaserPropritesStruct.m_FPSTime / 5;
                // The scaled current sits from bit 10 upward, above the time value.
                Temp = (Temp3 << 10) + Temp4;
                Temp2 = 45 << 24;
                Temp1 = Temp2 + Temp;

                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)Temp1, b = 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_FPSTime = MarkParameters.m_LaserPropritesStruct.m_FPSTime;
                lastMarkParameter.m_LaserPropritesStruct.m_FPSCurrent = MarkParameters.m_LaserPropritesStruct.m_FPSCurrent;
            }
            if (MarkParameters.m_LaserPropritesStruct.m_SimmerCurrent != lastMarkParameter.m_LaserPropritesStruct.m_SimmerCurrent
                || MarkParameters.m_LaserPropritesStruct.m_nMarkStyle != lastMarkParameter.m_LaserPropritesStruct.m_nMarkStyle
                || MarkParameters.m_LaserPropritesStruct.m_IdlePower != lastMarkParameter.m_LaserPropritesStruct.m_IdlePower)
            {
                Temp2 = 46 << 24;
                Temp3 = (int)(MarkParameters.m_LaserPropritesStruct.m_SimmerCurrent / MarkParameters.m_LaserPropritesStruct.m_MaxWorkCurrent * 1023);
                Temp4 = (int)(MarkParameters.m_LaserPropritesStruct.m_IdlePower / MarkParameters.m_LaserPropritesStruct.m_MaxWorkCurrent * 1023);

                // Bit layout: duty-cycle dependency in bit 0, mark style from bit 1, output level
                // from bit 2, a fixed 8 in bit 3, idle power from bit 4 and simmer current from
                // bit 14.
                Temp = (Temp3 << 14) | (Temp4 << 4) | MarkParameters.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle | (MarkParameters.m_LaserPropritesStruct.m_nMarkStyle << 1) | (MarkParameters.m_LaserPropritesStruct.m_OutLightLevel << 2) | 8;
                Temp1 = Temp2 + Temp;
                // The word is sent directly only when MP mode is off, but the three values are
                // recorded in both cases.
                if (MarkParameters.m_LaserPropritesStruct.bMP_ModeEnable == false)
                {
                    theUDM.Gen_Immove((uint)(Temp1), 0);
                }
                lastMarkParameter.m_LaserPropritesStruct.m_SimmerCurrent = MarkParameters.m_LaserPropritesStruct.m_SimmerCurrent;
                lastMarkParameter.m_LaserPropritesStruct.m_nMarkStyle = MarkParameters.m_LaserPropritesStruct.m_nMarkStyle;
                lastMarkParameter.m_LaserPropritesStruct.m_IdlePower = MarkParameters.m_LaserPropritesStruct.m_IdlePower;
            }

            // The collected words are emitted between an opener and a closing Irmove, each with 0
            // as the second argument, in the order they were added.
            if (changeflag == true && paraList.Count > 0)
            {
                theUDM.Gen_Irmove(0x7C620000u, 128);
                
                for (int i = 0; i < paraList.Count; ++i)
                {
                    theUDM.Gen_Immove(paraList[i].a, 0);
                }
                theUDM.Gen_Irmove(0x1A001AB0u, 128);
            }
            #endregion

            #region 参数组，需要同时刷新的参数集合组成一个IR Data5
            // Resetting both the flag and the list starts the second group, which is emitted as
            // its own block.
            changeflag = false;
            paraList.Clear();

            //矢量参数
            if (MarkParameters.m_LaserPropritesStruct.m_markSpeed != lastMarkParameter.m_LaserPropritesStruct.m_markSpeed)
            {
                changeflag = true;

                // The entries in this group pair a raw integer value with 6 << 8 plus a sub-code;
                // mark speed uses 1536 + 0.
                paramInfo = new paraInfoStruct { a = (uint)MarkParameters.m_LaserPropritesStruct.m_markSpeed, b = 6 << 8 | 0 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_markSpeed = MarkParameters.m_LaserPropritesStruct.m_markSpeed;
            }

            //跳转延时
            if (MarkParameters.m_LaserPropritesStruct.m_jumpDelay != lastMarkParameter.m_LaserPropritesStruct.m_jumpDelay)
            {
                changeflag = true;

                // Jump delay uses 1536 | 28 = 1564.
                paramInfo = new paraInfoStruct { a = (uint)MarkParameters.m_LaserPropritesStruct.m_jumpDelay, b = 6 << 8 | 28 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_jumpDelay = MarkParameters.m_LaserPropritesStruct.m_jumpDelay;
            }
            //线性延时
            if (MarkParameters.m_LaserPropritesStruct.m_markDelay != lastMarkParameter.m_LaserPropritesStruct.m_markDelay)
            {
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)MarkParameters.m_LaserPropritesStruct.m_markDelay, b = 6 << 8 | 32 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_markDelay = MarkParameters.m_LaserPropritesStruct.m_markDelay;
            }
            if (MarkParameters.m_LaserPropritesStruct.m_polyDelay != lastMarkParameter.m_LaserPropritesStruct.m_polyDelay)
            {
                changeflag = true;

                // Poly delay uses 1536 | 12 = 1548.
                paramInfo = new paraInfoStruct { a = (uint)MarkParameters.m_LaserPropritesStruct.m_polyDelay, b = 6 << 8 | 12 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_polyDelay = MarkParameters.m_LaserPropritesStruct.m_polyDelay;
            }
            //矢量参数
            if (MarkParameters.m_LaserPropritesStruct.m_jumpSpeed != lastMarkParameter.m_LaserPropritesStruct.m_jumpSpeed)
            {
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)MarkParameters.m_LaserPropritesStruct.m_jumpSpeed, b = 6 << 8 | 36 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_jumpSpeed = MarkParameters.m_LaserPropritesStruct.m_jumpSpeed;
            }
            //Look Ahead参数
            if (MarkParameters.m_LaserPropritesStruct.m_LeadTime != lastMarkParameter.m_LaserPropritesStruct.m_LeadTime)
            {
                changeflag = true;

                // Lead time uses sub-code 4 and extend time uses sub-code 8 in the line below.
                paramInfo = new paraInfoStruct { a = (uint)MarkParameters.m_LaserPropritesStruct.m_LeadTime, b = 6 << 8 | 4 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_LeadTime = MarkParameters.m_LaserPropritesStruct.m_LeadTime;
            }
            if (MarkParameters.m_LaserPropritesStruct.m_ExtendTime != lastMarkParameter.m_LaserPropritesStruct.m_ExtendTime)
            {
                changeflag = true;

                paramInfo = new paraInfoStruct { a = (uint)MarkParameters.m_LaserPropritesStruct.m_ExtendTime, b = 6 << 8 | 8 };
                paraList.Add(paramInfo);

                lastMarkParameter.m_LaserPropritesStruct.m_ExtendTime = MarkParameters.m_LaserPropritesStruct.m_ExtendTime;
            }

            // This group opens with a different Irmove than the laser group but closes with the
            // same one, and it passes each entry's second value to Gen_Immove.
            if (changeflag == true && paraList.Count > 0)
            {
                theUDM.Gen_Irmove(0x1FE10000u, 128);
                
                for (int i = 0; i < paraList.Count; ++i)
                {
                    theUDM.Gen_Immove(paraList[i].a, paraList[i].b);
                }
                theUDM.Gen_Irmove(0x1A001AB0u, 128);
            }
            #endregion

            // The final 800 wait is emitted on every call, and the method always returns 0, so a
            // caller's non-zero failure check never fires for this path.
            theUDM.Gen_Waitt(800);

            return (0);
        }
        /// <summary>
        /// 首脉宽设置
        /// </summary>
        /// <param name="theUDM">UDM接口</param>
        /// <param name="Q_Period">Q开关频率</param>
        private void setFirstPulseWidth(ref HM_DAL_UdmGenerator theUDM, int Q_Period)
        {
            // When first-pulse width is disabled, nothing at all is emitted, not even the opener.
            if (HM_GlobalData._SystemParam.FirstPulseWidthEnable == false)
            {
                return;
            }

            theUDM.Gen_Irmove(0x7C620000u, 128);
            int wordAddress = 55 << 24;
            // Example: a scaled period of 2000 and FirstPulseWidth 0.5 give 1000, so the word is
            // (55 << 24) + 1000.
            int wordValue = (int)(Q_Period * HM_GlobalData._SystemParam.FirstPulseWidth);
            int laserWord = wordAddress + wordValue;
            theUDM.Gen_Immove((uint)(laserWord), 0);

            wordAddress = 56 << 24;
            // The increment word under code 56 uses the same scaled period multiplied by
            // FirstPulseWidthIncrement.
            wordValue = (int)(Q_Period * HM_GlobalData._SystemParam.FirstPulseWidthIncrement);
            laserWord = wordAddress + wordValue;
            theUDM.Gen_Immove((uint)(laserWord), 0);

        }
        /// <summary>
        /// 设置激光器的功率
        /// </summary>
        /// <param name="power">激光器功率</param>
        public void SetLaserPower(float power)
        {
            // Writes straight into the current mark parameter object without range checks;
            // _UDMGenMarkParaBin later reads this value as a percentage of nNormalMaxPower.
            this.MarkParameters.m_LaserPropritesStruct.m_power = power;
        }

    }
}

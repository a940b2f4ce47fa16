/*
 * Represents a polar array: a list of source shapes repeated NumberOfItems times around a center
 * point, each copy turned a further AngleBetweenItems. The source shapes are stored only once.
 * ExplodedArrayShapes builds the copies on demand by deep-cloning the list for every item, then
 * either rotating each clone about the center or only moving it so it keeps its orientation.
 * CopyShape and the Serialize/Deserialize pair carry the same six fields: source list, center,
 * list base point, angle, count and rotate flag. The two stream methods must handle those fields
 * in the same order.
 */
using System;
using System.IO;

using System.Collections.Generic;

using Lorderia.Framework.Serialize;
using Lorderia.Framework.Native;

namespace Lorderia.Framework.Shapes
{
    //极坐标阵列 支持旋转
    public class LorderiaPolarArray : LorderiaShape, IBinarySerializable
    {
        private List<Lorderia.Framework.Shapes.LorderiaShape> m_listLorderiaShape;//阵列里面的图形
        private Lorderia.Framework.Shapes.LorderiaPoint m_LorderiaPoint;//基点
        private Lorderia.Framework.Shapes.LorderiaPoint m_LorderiaPoint2;//图形列表基点
        private float m_fVal1;//移动角度
        private int m_num1;//阵列的次数
        private bool m_bool1;//是否支持跟着一起旋转
        /// <summary>
        /// Backs EqualFlag only; CopyShape does not copy it and the stream methods do not write or
        /// read it.
        /// </summary>
        private bool m_bEqualFlag;

        public Lorderia.Framework.Shapes.LorderiaPoint ShapeListBasePoint
        {
            get { return m_LorderiaPoint2; }
            set { m_LorderiaPoint2 = value; }
        }
        public bool RotateEachItem
        {
            get { return m_bool1; }
            set { m_bool1 = value; }
        }

        public Lorderia.Framework.Shapes.LorderiaPoint Center
        {
            get { return m_LorderiaPoint; }
            set { m_LorderiaPoint = value; }
        }
        public float AngleBetweenItems
        {
            get { return m_fVal1; }
            set { m_fVal1 = value; }
        }
        public int NumberOfItems
        {
            get { return m_num1; }
            set { m_num1 = value; }
        }
        //得到源数据图形
        public IList<Shapes.LorderiaShape> BasicShapeList
        {
            // Returns the live list rather than a copy, so callers that add or remove shapes
            // change the array itself.
            get { return m_listLorderiaShape; }
        }
        //分解阵列图形 得到的数据
        public IEnumerable<Shapes.LorderiaShape> ExplodedArrayShapes
        {
            // A new list is built on every read and holds NumberOfItems full clones of the source
            // list; a count of zero or less gives an empty list.
            get
            {
                //遍历阵列
                if (m_bool1)//true 产生的图形支持旋转一起旋转
                {
                    List<Lorderia.Framework.Shapes.LorderiaShape> listLorderiaShape = new List<LorderiaShape>();
                    // Item i is rotated by the running sum f1, so with a count of 3 and angle a
                    // the copies are turned by 0, a and 2a, and the first copy sits exactly where
                    // the source shapes are.
                    float f1 = 0;
                    for (int i = 0; i < m_num1; i++)
                    {
                        List<Lorderia.Framework.Shapes.LorderiaShape> ListPolar = Util.ShapeUtil.CreateDeepClone(m_listLorderiaShape);
                        Util.ShapeUtil.Rotate(ListPolar, f1, m_LorderiaPoint);
                        listLorderiaShape.AddRange(ListPolar);
                        f1 += m_fVal1;
                    }
                    return listLorderiaShape;
                }
                else//false 产生的图形不支持支持旋转一起旋转
                {
                    List<Lorderia.Framework.Shapes.LorderiaShape> listLorderiaShape = new List<LorderiaShape>();
                    float f1 = 0;
                    for (int i = 0; i < m_num1; i++)
                    {
                        // Only the list base point is rotated, by angle times i, and the clones
                        // are then shifted by how far that point moved, so every copy keeps the
                        // source orientation; if the point goes from (bx,by) to (rx,ry), each
                        // shape in that copy moves by (rx-bx, ry-by).
                        Lorderia.Framework.Shapes.LorderiaPoint lorderia1 = m_LorderiaPoint2.Clone2D();
                        lorderia1.Rotate(m_fVal1 * i, m_LorderiaPoint);
                        List<Lorderia.Framework.Shapes.LorderiaShape> ListPolar = Util.ShapeUtil.CreateDeepClone(m_listLorderiaShape);
                        Util.ShapeUtil.Move(ListPolar, lorderia1.X - m_LorderiaPoint2.X, lorderia1.Y - m_LorderiaPoint2.Y);
                        listLorderiaShape.AddRange(ListPolar);
                        f1 += m_fVal1;
                    }
                    return listLorderiaShape;
                }
            }
        }
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // The array reports its center as its base point, wrapped in a read-only point.
                return new LorderiaPointReadOnly(m_LorderiaPoint);
            }
        }
        public override bool EqualFlag
        {
            get { return m_bEqualFlag; }
            set { m_bEqualFlag = value; }
        }
        public override Shapes.LorderiaShapeType ShapeType
        {
            get
            {
                // The getter always reports PolarArray, whatever the setter stores in entityType.
                return LorderiaShapeType.PolarArray;
            }
            set
            {
                this.entityType = value;
            }
        }
        #region Constructor
        //构造函数
        public LorderiaPolarArray()
            : base()
        {
            // All three start non-null because Deserialize reads the points into these existing
            // instances and appends items to this list.
            this.m_listLorderiaShape = new List<LorderiaShape>();
            this.m_LorderiaPoint2 = new LorderiaPoint();
            this.m_LorderiaPoint = new LorderiaPoint();
        }
        public void AddBasicShapes(IEnumerable<LorderiaShape> shapes)
        {
            // Stores the given shapes by reference without cloning them, so later changes to those
            // shapes show up in the array.
            m_listLorderiaShape.AddRange(shapes);
        }
        protected override void CopyShape(Shapes.LorderiaShape sourceShape)
        {
            // The cast throws InvalidCastException for any other shape type; the points and source
            // shapes are cloned so the copy shares no mutable objects with the source.
            LorderiaPolarArray polarArr = (LorderiaPolarArray)sourceShape;
            this.m_fVal1 = polarArr.AngleBetweenItems;
            this.m_num1 = polarArr.NumberOfItems;
            this.m_LorderiaPoint = polarArr.Center.Clone();
            this.m_LorderiaPoint2 = polarArr.ShapeListBasePoint.Clone();
            this.m_listLorderiaShape = Util.ShapeUtil.CreateDeepClone(polarArr.BasicShapeList);
            this.m_bool1 = polarArr.RotateEachItem;
        }
        #endregion
        #region file operation
        //序列化
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            // After the base data comes a presence flag and count, then for each item its type as
            // an int followed by its own data, or a bare 0 for a null item; then a flag plus data
            // for the center and for the list base point; then angle, count and rotate flag.
            if (this.m_listLorderiaShape == null) writer.Write(false);
            else
            {
                writer.Write(true);
                writer.Write(m_listLorderiaShape.Count);
                for (int i = 0; i < m_listLorderiaShape.Count; i++)
                {
                    if (m_listLorderiaShape[i] == null) writer.Write((int)0);
                    else
                    {
                        writer.Write((int)m_listLorderiaShape[i].ShapeType);
                        m_listLorderiaShape[i].Serialize(writer, serializeVersion);
                    }
                }
            }
            if (this.m_LorderiaPoint == null) writer.Write(false);
            else
            {
                writer.Write(true);
                m_LorderiaPoint.Serialize(writer);
            }
            if (this.m_LorderiaPoint2 == null) writer.Write(false);
            else
            {
                writer.Write(true);
                m_LorderiaPoint2.Serialize(writer);
            }

            writer.Write(this.m_fVal1);
            writer.Write(this.m_num1);
            writer.Write(m_bool1);
        }
        //反序列化
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            if (reader.ReadBoolean())
            {
                // Items are appended, so this depends on the list still being the empty one from
                // the constructor.
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    // The type tag selects which shape the factory builds; when the factory
                    // returns null, nothing more is read for that slot, and a null entry keeps
                    // list positions aligned.
                    LorderiaShapeType shape = (LorderiaShapeType)reader.ReadInt32();
                    LorderiaShape eshape = Factory.ShapeFactory.CreateShape(shape);
                    if (eshape == null)
                        m_listLorderiaShape.Add(null);
                    else
                    {
                        eshape.Deserialize(reader, deserializeVersion);
                        m_listLorderiaShape.Add(eshape);
                    }
                }
            }
            else
                m_listLorderiaShape = null;
            // A true flag reads into the point made by the constructor; a false flag leaves the
            // field null.
            if (reader.ReadBoolean())
                m_LorderiaPoint.Deserialize(reader);
            else m_LorderiaPoint = null;
            if (reader.ReadBoolean())
                m_LorderiaPoint2.Deserialize(reader);
            else
                m_LorderiaPoint2 = null;
            // These three reads must stay in the same order as the final writes in Serialize.
            this.m_fVal1 = reader.ReadSingle();
            this.m_num1 = reader.ReadInt32();
            this.m_bool1=reader.ReadBoolean();
        }
        #endregion
    }
}

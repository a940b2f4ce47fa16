/*
 * Represents a shape made of child shapes held in one list. Its base point is the center of its
 * boundary, and a copy deep-clones every child. Standard serialization stores the list under the
 * key "m_ListShape", which GetObjectData and the serialization constructor must both use.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Lorderia.Framework.Serialize;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// 组合图元
    /// </summary>
    public class LorderiaGroup : LorderiaShape, IBinarySerializable
    {
        private List<LorderiaShape> m_ListShape;

        public IList<LorderiaShape> ShapeList
        {
            get { return m_ListShape; }
        }

        /// <summary>
        /// The getter returns Group whatever the setter stores in entityType.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.Group; }
            set { entityType = value; }
        }

        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Yields null when Boundary reports no boundary, so callers must handle a missing
                // base point.
                LorderiaRectangle boundary = new LorderiaRectangle();
                if (Boundary(boundary))
                    return new LorderiaPointReadOnly(boundary.Center);
                return null;
            }
        }

        [Browsable(false)]
        public override bool EqualFlag
        {
            get { return m_EqualFlag; }
            set { m_EqualFlag = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("m_ListShape", m_ListShape);
        }

        protected bool m_EqualFlag = true;

        public LorderiaGroup()
        {
            m_ListShape = new List<LorderiaShape>();
        }

        protected LorderiaGroup(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Files saved before the list was written lack the key; their groups start empty.
            try
            {
                m_ListShape = (List<LorderiaShape>)info.GetValue("m_ListShape", typeof(List<LorderiaShape>));
            }
            catch (SerializationException)
            {
                m_ListShape = new List<LorderiaShape>();
            }
        }

        /// <summary>
        /// Clears this group's children first and then adds a clone of each source child, so the
        /// two groups share no child instances. A source that is not a LorderiaGroup makes the cast
        /// throw InvalidCastException.
        /// </summary>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaGroup source = (LorderiaGroup)sourceShape;
            ShapeList.Clear();
            for (int i = 0; i < source.ShapeList.Count; i++)
            {
                LorderiaShape shape = source.ShapeList[i].Clone();
                ShapeList.Add(shape);
            }
        }

        /// <summary>
        /// Appends the given instances as they are, without cloning, so they stay shared with the
        /// caller.
        /// </summary>
        public void AddShapes(IEnumerable<LorderiaShape> shapes)
        {
            m_ListShape.AddRange(shapes);
        }
    }
}

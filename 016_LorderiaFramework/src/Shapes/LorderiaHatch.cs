namespace Lorderia.Framework.Shapes
{
    using System;

    [Serializable]
    public class LorderiaHatch : LorderiaShape
    {
        protected bool m_EqualFlag;

        public override LorderiaPointReadOnly BasePoint { get { return null; } }

        public override bool EqualFlag
        {
            get { return m_EqualFlag; }
            set { m_EqualFlag = value; }
        }

        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.Hatch; }
            set { entityType = value; }
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
        }
    }
}

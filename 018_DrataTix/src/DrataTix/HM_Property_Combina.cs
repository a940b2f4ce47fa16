/*
 * Snapshots the size, angle, position and bounding box of an HM_Combina so RestoreParam can write
 * them back later, and the class is marked serializable so the snapshot can be stored.
 */
using System;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable()]
    public class HM_Property_Combina
    {
        private double Width;
        private double Height;
        private double Angle;
        private double LocationX;
        private double LocationY;
        private double LocationZ;
        // 增加包围框信息
        private double m_LeftBound = 0;
        private double m_RightBound = 0;
        private double m_TopBound = 0;
        private double m_BottomBound = 0;

        /// <summary>
        /// Copies the shape's current values into the snapshot, so later edits to the shape do not
        /// change it.
        /// </summary>
        public HM_Property_Combina(HM_Combina theShape)
        {
            Width = theShape.Width;
            Height = theShape.Height;
            Angle = theShape.Angle;
            LocationX = theShape.X;
            LocationY = theShape.Y;
            // 包围框
            m_LeftBound = theShape.m_LeftBound;
            m_RightBound = theShape.m_RightBound;
            m_TopBound = theShape.m_TopBound;
            m_BottomBound = theShape.m_BottomBound;
        }

        /// <summary>
        /// Writes the saved values back: angle and size first, then FindExtents with two new
        /// points, then position.
        /// </summary>
        public void RestoreParam(HM_Combina theShape)
        {
            theShape.Angle = Angle;
            theShape.Width = Width;
            theShape.Height = Height;
            theShape.FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());
            theShape.X = LocationX;
            theShape.Y = LocationY;
            // 还原包围框
            theShape.m_LeftBound =  m_LeftBound;
            theShape.m_RightBound = m_RightBound;
            theShape.m_TopBound =   m_TopBound;
            theShape.m_BottomBound= m_BottomBound;
        }
    }
}

/*
 * Saves an HM_Group's width, height, angle, X/Y position and four bound fields at construction and
 * writes them back onto a group with RestoreParam. Restoring sets angle and size first, then calls
 * FindExtents, and only then writes position and bounds, so the saved X, Y and bounds are applied
 * after FindExtents has run.
 */
using System;
using System.Collections.Generic;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_Group
    {
        private double Width;
        private double Height;
        private double Angle;
        private double LocationX;
        private double LocationY;
        private double LocationZ;

        private double m_LeftBound = 0.0f;
        private double m_RightBound = 0.0f;
        private double m_TopBound = 0;
        private double m_BottomBound = 0;

        List<LorderiaShape> circleList = new List<LorderiaShape>();
        List<LorderiaShape> otherList = new List<LorderiaShape>();

        public HM_Property_Group(HM_Group theShape)
        {
            this.Width = theShape.Width;
            this.Height = theShape.Height;
            this.Angle = theShape.Angle;
            this.LocationX = theShape.X;
            this.LocationY = theShape.Y;

            this.m_LeftBound = theShape.m_LeftBound;
            this.m_RightBound = theShape.m_RightBound;
            this.m_TopBound = theShape.m_TopBound;
            this.m_BottomBound = theShape.m_BottomBound;
        }
        public void RestoreParam(HM_Group theShape)
        {
            theShape.Angle = this.Angle;
            theShape.Width = this.Width;
            theShape.Height = this.Height;
            // FindExtents gets two new points whose values are not read afterwards; because the
            // saved position and bounds are assigned below this call, they take precedence over
            // anything it leaves in those members.
            theShape.FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());
            theShape.X = this.LocationX;
            theShape.Y = this.LocationY;

            theShape.m_LeftBound = this.m_LeftBound;
            theShape.m_RightBound = this.m_RightBound;
            theShape.m_TopBound = this.m_TopBound;
            theShape.m_BottomBound = this.m_BottomBound;
        }
    }
}

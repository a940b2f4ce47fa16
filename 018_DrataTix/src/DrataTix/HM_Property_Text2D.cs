/*
 * Takes a snapshot of an HM_Text2D's position, size, angle, outline points and font settings, and
 * RestoreParam writes that snapshot back onto a shape. The constructor reads from the shape and
 * RestoreParam pushes the same values back, so the pair returns a shape to the captured state.
 */
using System;
using System.Collections.Generic;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_Text2D
    {
        public double X = 0.0;
        public double Y = 0.0;
        public double Z = 0.0;
        /// <summary>
        /// Filled member by member in the constructor and handed back whole through setTTFInfo on
        /// restore.
        /// </summary>
        public OblaTia.Interface.TTF_Info ttfInfo;
        public double Width = 0.0;
        public double Hight = 0.0;
        public double Angle = 0.0;

        private List<Lorderia.Framework.Shapes.LorderiaPoint> Vertices = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
        private int[] boundDot = new int[4];
        private int[] balanceDot = new int[2];

        public HM_Property_Text2D(HM_Text2D theShape)
        {
            this.X = theShape.X;
            this.Y = theShape.Y;
            this.Z = theShape.Z;
            this.Width = theShape.Width;
            this.Hight = theShape.Hight;
            this.Angle = theShape.Angle;

            // Each point is copied into a new LorderiaPoint, so later edits to the shape's outline do
            // not alter the snapshot. Only X and Y are carried over.
            this.Vertices.Clear();
            foreach (Lorderia.Framework.Shapes.LorderiaPoint et in theShape.Vertices)
            {
                this.Vertices.Add(new Lorderia.Framework.Shapes.LorderiaPoint(et.X, et.Y));
            }

            // The shape's font info is read once, and only the members listed below are carried
            // into the snapshot.
            OblaTia.Interface.TTF_Info ti = theShape.getTTFInfo();
            this.ttfInfo.curPointPosition = ti.curPointPosition;
            this.ttfInfo.fontType = ti.fontType;
            this.ttfInfo.selectFontStyle = ti.selectFontStyle;
            this.ttfInfo.selectENFont = ti.selectENFont;
            this.ttfInfo.selectCHFont = ti.selectCHFont;
            this.ttfInfo.strEdit = ti.strEdit;
            this.ttfInfo.fontSize = ti.fontSize;
            this.ttfInfo.charGap = ti.charGap;
            this.ttfInfo.scaleX = ti.scaleX;
            this.ttfInfo.scaleY = ti.scaleY;
            this.ttfInfo.m_arcText = ti.m_arcText;
            this.ttfInfo.m_alignType = ti.m_alignType;
            this.ttfInfo.lineSpace = ti.lineSpace;
            // The pattern list is assigned as is, with no per-item rebuild like the one done for
            // Vertices.
            this.ttfInfo.PatternDataList = ti.PatternDataList;

        }
        public void RestoreParam(HM_Text2D theShape)
        {
            theShape.X = this.X;
            theShape.Y = this.Y;
            theShape.Z = this.Z;
            theShape.Width = this.Width;
            theShape.Hight = this.Hight;
            theShape.Angle = this.Angle;

            // The stored font info goes back in a single call rather than member by member.
            theShape.setTTFInfo(this.ttfInfo);

            // Clearing first means the shape ends with exactly the stored points, whatever it held
            // before, including anything set during setTTFInfo.
            theShape.Vertices.Clear();
            foreach (Lorderia.Framework.Shapes.LorderiaPoint et in this.Vertices)
            {
                theShape.Vertices.Add(new Lorderia.Framework.Shapes.LorderiaPoint(et.X, et.Y));
            }

        }

    }
}

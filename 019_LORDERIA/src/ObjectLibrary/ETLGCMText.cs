using System;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Text entity from TORRIDOR files. The class has no [Serializable] attribute and does not override
    /// Clone.
    /// </summary>
    public class ETLGCMText : LORDERIAEntity
    {
        /// <summary>
        /// Holds text alignment settings like text alignment, character alignment and the associated parameters.
        /// </summary>
        private AlignmentSettings alignmentSettings = new AlignmentSettings();

        /// <summary>
        /// Holds border and fill settings for the text.
        /// </summary>
        private BorderFill borderFill = new BorderFill();

        /// <summary>
        /// Reading Direction
        /// </summary>
        private EN_TTFTextDirection textWrittingDirection;

        /// <summary>
        /// Font style.
        /// </summary>
        private EN_TTFFontStyle fontStyle;

        /// <summary>
        /// Spacing value
        /// </summary>
        private double spacing;

        /// <summary>
        /// Rotation Angle.
        /// </summary>
        private double rotationAngle;

        /// <summary>
        /// Italic Angle.
        /// </summary>
        private double slantAngle;

        /// <summary>
        /// Text height
        /// </summary>
        private double height = 1;

        /// <summary>
        /// Text width factor
        /// </summary>
        private double xWidthFactor = 1;

        /// <summary>
        /// Text
        /// </summary>
        private string textString = "";

        /// <summary>
        /// Text FontFace.
        /// </summary>
        private string fontFace;

        private LORDERIAPointEx frstAllignPt;

        private LORDERIAPointEx scndAllignPt;

        /// <summary>
        /// Type of the text: TTF/Engraved
        /// </summary>
        private EN_TTFTextTypes textType;

        /// <summary>
        /// A public field that the transform methods never move, scale or rotate.
        /// </summary>
        public System.Collections.ArrayList HatchExPatternList;

        public AlignmentSettings Alignment
        {
            get { return alignmentSettings; }
            set { alignmentSettings = value; }
        }

        public BorderFill BorderFillSettings
        {
            get { return borderFill; }
            set { borderFill = value; }
        }

        public EN_TTFTextDirection WrittingDirection
        {
            get { return textWrittingDirection; }
            set { textWrittingDirection = value; }
        }

        public EN_TTFFontStyle FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }

        public double Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }

        public double TextHeight
        {
            get { return height; }
            set { height = value; }
        }

        public double RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }

        public double SlantAngle
        {
            get { return slantAngle; }
            set { slantAngle = value; }
        }

        public double XWidthFac
        {
            get { return xWidthFactor; }
            set { xWidthFactor = value; }
        }

        public string TextString
        {
            get { return textString; }
            set { textString = value; }
        }

        public EN_TTFTextTypes TextType
        {
            get { return textType; }
            set { textType = value; }
        }

        public string FontFace
        {
            get { return fontFace; }
            set { fontFace = value; }
        }

        public LORDERIAPointEx FirstAllignPt
        {
            get { return frstAllignPt; }
            set { frstAllignPt = value; }
        }

        public LORDERIAPointEx SecndAllignPt
        {
            get { return scndAllignPt; }
            set { scndAllignPt = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ETLGCMText()
        {
            entityType = EN_EntityType.GCMTEXT;
            HatchExPatternList = new System.Collections.ArrayList();
            frstAllignPt = new LORDERIAPointEx();
            scndAllignPt = new LORDERIAPointEx();
            textType = EN_TTFTextTypes.TTF;
        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // Both alignment points follow a move, scale or rotate.
            frstAllignPt.SetNewPos(BasePos, InsertPos);
            scndAllignPt.SetNewPos(BasePos, InsertPos);
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            frstAllignPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            scndAllignPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            // Only ScaleFacY changes the height, and XWidthFac is left as it is. Unequal X and Y
            // scales therefore do not stretch the glyphs.
            this.TextHeight = this.TextHeight * ScaleFacY;
        }

        public override void SetNewAngle(double angle)
        {
            frstAllignPt.SetNewAngle(angle);
            scndAllignPt.SetNewAngle(angle);
            // Angles add up with no wrap. For example, 350 + 20 gives 370 and not 10.
            this.rotationAngle = this.rotationAngle + angle;
        }
    }
}

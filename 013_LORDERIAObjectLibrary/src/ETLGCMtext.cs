/*
 * Describes a text entity on top of LORDERIAEntity: the string, font face and style, height, width
 * factor, slant, spacing, rotation, writing direction and two alignment points, plus alignment and
 * border-fill settings objects. The constructor tags the entity as GCMTEXT, selects the TTF text
 * type and creates both alignment points, so the three transform overrides can call into them
 * straight away. Rotating, moving and scaling all act on both alignment points together. Rotation
 * also adds to RotationAngle, and scaling also changes TextHeight.
 */
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
    public class ETLGCMText:LORDERIAEntity
    {
        #region Fields
        /// <summary>
        /// Both settings objects are created with the instance, so Alignment and BorderFillSettings
        /// return non-null until a caller assigns null.
        /// </summary>
        private AlignmentSettings alignmentSettings = new AlignmentSettings();
        private BorderFill borderFill = new BorderFill();
        
        private string fontFace;
        private EN_TTFFontStyle fontStyle;
        
        public ArrayList HatchExPatternList;
        /// <summary>
        /// Defaults to 1.0; SetNewScaleFac multiplies it by the Y factor only.
        /// </summary>
        private double height = 1.0;
        
        private LORDERIAPointEx frstAllignPt;
        private double rotationAngle;
        private LORDERIAPointEx scndAllignPt;
        private double slantAngle;
        private double spacing;
        
        private string textString = "";
        private EN_TTFTextTypes textType;
        private EN_TTFTextDirection textWrittingDirection;
        /// <summary>
        /// Defaults to 1.0 and is left alone by SetNewScaleFac, so a scale of (2, 3) turns a height
        /// of 1.0 into 3.0 while this factor stays 1.0.
        /// </summary>
        private double xWidthFactor = 1.0;
        #endregion
        #region Constructors
        public ETLGCMText():base()
        {
            this.entityType = EN_EntityType.GCMTEXT;
            this.HatchExPatternList = new ArrayList();
            this.frstAllignPt = new LORDERIAPointEx();
            this.scndAllignPt = new LORDERIAPointEx();
            this.textType = EN_TTFTextTypes.TTF;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Both alignment points are rotated. The angle is added to RotationAngle, so repeated
        /// calls accumulate.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            this.frstAllignPt.SetNewAngle(angle);
            this.scndAllignPt.SetNewAngle(angle);
            this.rotationAngle += angle;
            
        }

        /// <summary>
        /// Moves both alignment points.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            this.frstAllignPt.SetNewPos(BasePos, InsertPos);
            this.scndAllignPt.SetNewPos(BasePos, InsertPos);
        }

        /// <summary>
        /// Text height follows only ScaleFacY, and slant, spacing and width factor are unchanged;
        /// for example a height of 2.5 scaled by (4, 0.5) becomes 1.25.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            this.frstAllignPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.scndAllignPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            this.TextHeight *= ScaleFacY;
        }
        #endregion
        #region Properties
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

        /// <summary>
        /// The setter keeps the reference passed in; a null here makes all three transform methods
        /// throw when they call into it.
        /// </summary>
        public LORDERIAPointEx FirstAllignPt
        {
            get { return frstAllignPt; }
            set { frstAllignPt = value; }
        }
        public string FontFace
        {
            get { return fontFace; }
            set { fontFace = value; }
        }
        public EN_TTFFontStyle FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }
        /// <summary>
        /// Assigning here overwrites the total that SetNewAngle builds up, without rotating the
        /// alignment points.
        /// </summary>
        public double RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }
        public LORDERIAPointEx SecndAllignPt
        {
            get { return scndAllignPt; }
            set { scndAllignPt = value; }
        }
        public double SlantAngle
        {
            get { return slantAngle; }
            set { slantAngle = value; }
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
        public EN_TTFTextDirection WrittingDirection
        {
            get { return textWrittingDirection; }
            set { textWrittingDirection = value; }
        }
        public double XWidthFac
        {
            get { return xWidthFactor; }
            set { xWidthFactor = value; }
        }        
        #endregion
        #region Events
        #endregion
        #region Delegates
        #endregion
    }
}

/*
 * Holds an ATTDEF entity: the tag, prompt and text strings, two placement points, and the numbers
 * and codes for height, angles, x scale, style and justification. The constructor sets the entity
 * type and starting values. Clone builds an independent copy by cloning both points and copying
 * every other field. The three transform overrides pass each change straight to the two points
 * through the FirstPoint and SecondPoint properties, and leave the stored height, angles and scale
 * as they are.
 */
using System;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAAttdef : LORDERIAEntity
    {
        #region "Attributes"
        private int attFlag;
        private LORDERIAPointEx firstPt;
        private int horzJust;
        private double obliqueAngleVal;
        private string promptVal;
        private double rotationAngleVal;
        private LORDERIAPointEx scndPt;
        private string styleName;
        private string tagVal;
        private int textGenerationFlag;
        private string txt;
        private double txtHeight;
        private int vertJust;
        private double xScaleFac;
        #endregion
        #region "Constructors"
        //Constructors
        public LORDERIAAttdef()
        {
            // The points start as new objects so the transform methods and Clone can use them at
            // once. The x scale factor starts at 1.0, the neutral value for a factor. Every other
            // number starts at zero and every string starts empty rather than null.
            entityType = EN_EntityType.ATTDEF;
            firstPt = new LORDERIAPointEx();
            scndPt = new LORDERIAPointEx();
            txtHeight = 0.0;
            txt = "";
            tagVal = "";
            promptVal = "";
            rotationAngleVal = 0.0;
            xScaleFac = 1.0;
            obliqueAngleVal = 0.0;
            styleName = "";
            attFlag = 0;
            textGenerationFlag = 0;
            horzJust = 0;
            vertJust = 0;
        }

        #endregion
        #region "Methods"
        public override object Clone()
        {
            // Starting from a new instance puts the constructor values in place. The copy then
            // goes to CopyEntityFields, and only after that are the fields declared here copied.
            LORDERIAAttdef clonedattdef = new LORDERIAAttdef();
            CopyEntityFields(clonedattdef);
            // The points are cloned rather than shared, so moving or scaling the copy leaves the
            // original where it was. The strings can be shared because .NET strings are immutable.
            clonedattdef.firstPt = (LORDERIAPointEx)firstPt.Clone();
            clonedattdef.scndPt = (LORDERIAPointEx)scndPt.Clone();
            clonedattdef.txtHeight = txtHeight;
            clonedattdef.txt = txt;
            clonedattdef.tagVal = tagVal;
            clonedattdef.promptVal = promptVal;
            clonedattdef.rotationAngleVal = rotationAngleVal;
            clonedattdef.xScaleFac = xScaleFac;
            clonedattdef.obliqueAngleVal = obliqueAngleVal;
            clonedattdef.styleName = styleName;
            clonedattdef.attFlag = attFlag;
            clonedattdef.textGenerationFlag = textGenerationFlag;
            clonedattdef.horzJust = horzJust;
            clonedattdef.vertJust = vertJust;
            return clonedattdef;
        }
        /// <summary>
        /// Only the two points are turned. TextRotationAngle keeps its value, so a caller that
        /// needs the text angle changed as well must set it separately.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            FirstPoint.SetNewAngle(angle);
            SecondPoint.SetNewAngle(angle);
        }

        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // Both points get the same base and insert positions, so the distance and direction
            // between them stay as they were.
            FirstPoint.SetNewPos(BasePos, InsertPos);
            SecondPoint.SetNewPos(BasePos, InsertPos);
        }

        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            // Only the points are scaled. TextHeight and XScaleFactor keep their values.
            FirstPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
            SecondPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
        }

        #endregion
        #region "Properties"
        public int AttributeFlag
        {
            get { return attFlag; }
            set { attFlag = value; }
        }

        /// <summary>
        /// The setter accepts any reference, including null. SetNewAngle, SetNewPos and
        /// SetNewScaleFac all call through this property and SecondPoint, so both points must be
        /// set before those methods are called.
        /// </summary>
        public LORDERIAPointEx FirstPoint
        {
            get { return firstPt; }
            set { firstPt = value; }
        }

        public int HorizontalJustification
        {
            get { return horzJust; }
            set { horzJust = value; }
        }

        public double ObliqueAngle
        {
            get { return obliqueAngleVal; }
            set { obliqueAngleVal = value; }
        }

        public string Prompt
        {
            get { return promptVal; }
            set { promptVal = value; }
        }

        public LORDERIAPointEx SecondPoint
        {
            get { return scndPt; }
            set { scndPt = value; }
        }

        public string Style
        {
            get { return styleName; }
            set { styleName = value; }
        }

        public string Tag
        {
            get { return tagVal; }
            set { tagVal = value; }
        }

        public string Text
        {
            get { return txt; }
            set { txt = value; }
        }

        public int TextFlag
        {
            get { return textGenerationFlag; }
            set { textGenerationFlag = value; }
        }

        public double TextHeight
        {
            get { return txtHeight; }
            set { txtHeight = value; }
        }

        public double TextRotationAngle
        {
            get { return rotationAngleVal; }
            set { rotationAngleVal = value; }
        }

        public int VerticalJustification
        {
            get { return vertJust; }
            set { vertJust = value; }
        }

        public double XScaleFactor
        {
            get { return xScaleFac; }
            set { xScaleFac = value; }
        }
        #endregion
    }
}

/*
 * Entity that holds one text attribute: its tag, prompt and value text, two placement points, and
 * text settings such as height, rotation, oblique angle, width scale, style and justification
 * codes. The constructor sets the entity type to ATTRIB and gives every field a default, so both
 * points and all strings start non-null. Clone runs the base CopyEntityFields step, then
 * deep-copies the two points and copies the other fields by value. The three transform overrides
 * move, turn and scale only the two points; height, rotation angle and scale factor are left as
 * stored.
 */
using System;

namespace LORDERIA.ObjectLibrary
{    
    [Serializable]
    public class LORDERIAAttrib : LORDERIAEntity
    {
        private int attFlag; // depends upon R12 or prior version
        private LORDERIAPointEx frstPt = null;
        private int horzJust;
        private double obliqueAngleVal;
        private string promptVal;
        private double rotationAngleVal;
        private LORDERIAPointEx scndPt = null;
        private string styleName;
        private string tagVal;
        private int textGenerationFlag;
        private string txt;
        private double txtHeight;
        private int vertJust;
        private double xScaleFac;

        /// <summary>
        /// Defaults are empty strings, zero angles, flags and height, and an X scale factor of 1.0
        /// rather than 0.
        /// </summary>
        public LORDERIAAttrib()
        {
            entityType = EN_EntityType.ATTRIB;
            frstPt = new LORDERIAPointEx();
            scndPt = new LORDERIAPointEx();
            txtHeight = 0;
            txt = "";
            tagVal = "";
            promptVal = "";
            rotationAngleVal = 0;
            xScaleFac = 1.0;
            obliqueAngleVal = 0.0;
            styleName = "";
            attFlag = 0;
            textGenerationFlag = 0;
            horzJust = 0;
            vertJust = 0;

        }

        /// <summary>
        /// The points are cloned so that transforming the copy leaves the original in place; the
        /// strings can be shared because .NET strings are immutable.
        /// </summary>
        public override object Clone()
        {
            LORDERIAAttrib newObj = new LORDERIAAttrib();
            CopyEntityFields(newObj);
            newObj.frstPt = (LORDERIAPointEx)frstPt.Clone();
            newObj.scndPt = (LORDERIAPointEx)scndPt.Clone();
            newObj.txtHeight = txtHeight;
            newObj.txt = txt;
            newObj.tagVal = tagVal;
            newObj.promptVal = promptVal;
            newObj.rotationAngleVal = rotationAngleVal;
            newObj.xScaleFac = xScaleFac;
            newObj.obliqueAngleVal = obliqueAngleVal;
            newObj.styleName = styleName;
            newObj.attFlag = attFlag;
            newObj.textGenerationFlag = textGenerationFlag;
            newObj.horzJust = horzJust;
            newObj.vertJust = vertJust;
            return newObj;
        }

        /// <summary>
        /// Works through the FirstPoint and SecondPoint properties, so it acts on whatever point
        /// objects were last assigned; TextRotationAngle is not changed here.
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            FirstPoint.SetNewAngle(angle);
            SecondPoint.SetNewAngle(angle);
        }
   

        /// <summary>
        /// Applies the same base-to-insert move to both points, so their offset from each other is
        /// kept.
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            FirstPoint.SetNewPos(BasePos, InsertPos);
            SecondPoint.SetNewPos(BasePos, InsertPos);
        }
    
        /// <summary>
        /// The X and Y factors reach only the points; TextHeight and XScaleFactor keep their stored
        /// values.
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            FirstPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
            SecondPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
        }
        

        #region Properties

        public int AttributeFlag
        {
            get
            {
                return this.attFlag;
            }
            set
            {
                this.attFlag = value;
            }
        }

        /// <summary>
        /// The setter keeps the given object itself, so later changes to that object show in this
        /// attribute, while Clone gives the copy its own point.
        /// </summary>
        public LORDERIAPointEx FirstPoint
        {
            get
            {
                return this.frstPt;
            }
            set
            {
                this.frstPt = value;
            }
        }

        /// <summary>
        /// Stored as a raw int code with no range check; the constructor default is 0.
        /// </summary>
        public int HorizontalJustification
        {
            get
            {
                return this.horzJust;
            }
            set
            {
                this.horzJust = value;
            }
        }

        public double ObliqueAngle
        {
            get
            {
                return this.obliqueAngleVal;
            }
            set
            {
                this.obliqueAngleVal = value;
            }
        }

        public string Prompt
        {
            get
            {
                return this.promptVal;
            }
            set
            {
                this.promptVal = value;
            }
        }

        /// <summary>
        /// Same rules as FirstPoint: the setter keeps the reference, and all three transforms
        /// update this point together with the first.
        /// </summary>
        public LORDERIAPointEx SecondPoint
        {
            get
            {
                return this.scndPt;
            }
            set
            {
                this.scndPt = value;
            }
        }

        public string Style
        {
            get
            {
                return this.styleName;
            }
            set
            {
                this.styleName = value;
            }
        }

        public string Tag
        {
            get
            {
                return this.tagVal;
            }
            set
            {
                this.tagVal = value;
            }
        }

        public string Text
        {
            get
            {
                return this.txt;
            }
            set
            {
                this.txt = value;
            }
        }

        /// <summary>
        /// A raw int with no range check, copied unchanged by Clone.
        /// </summary>
        public int TextFlag
        {
            get
            {
                return this.textGenerationFlag;
            }
            set
            {
                this.textGenerationFlag = value;
            }
        }

        public double TextHeight
        {
            get
            {
                return this.txtHeight;
            }
            set
            {
                this.txtHeight = value;
            }
        }

        /// <summary>
        /// Only this setter changes the value; SetNewAngle turns the two points but leaves it as it
        /// was.
        /// </summary>
        public double TextRotationAngle
        {
            get
            {
                return this.rotationAngleVal;
            }
            set
            {
                this.rotationAngleVal = value;
            }
        }

        public int VerticalJustification
        {
            get
            {
                return this.vertJust;
            }
            set
            {
                this.vertJust = value;
            }
        }

        /// <summary>
        /// Starts at 1.0, and SetNewScaleFac does not change it.
        /// </summary>
        public double XScaleFactor
        {
            get
            {
                return this.xScaleFac;
            }
            set
            {
                this.xScaleFac = value;
            }
        }

        #endregion
    }
}

/*
 * Holds the properties of one text item: starting point, rotation and oblique angles, two heights,
 * scale factors, font settings, mirroring, the string, its text type and a state. The constructor
 * sets neutral starting values. SetFontFaceName writes into the font object the constructor
 * created. Clone builds a new instance and copies each member across. SetDefaults resets only some
 * members so an instance can be reused.
 */
using System.Drawing;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.PS.AI
{
    internal sealed class AIText{
        private float obliqueAngle;

        private float scaleWidth;

        private float scaleX;

        private float scaleY;

        private FontPropertyType fontProperty;

        private TextType typeOfText;

        private TextState state;

        public float ScaleX { get => scaleX; set => scaleX = value; }

        public float ScaleY { get => scaleY; set => scaleY = value; }

        public IxtadorPoint StartingPoint { get; set; }

        public float Angle { get; set; }

        public float TextHeight { get; set; }

        public float MappedTextHeight { get; set; }

        public FontPropertyType FontProperty { get => fontProperty; set => fontProperty = value; }

        public float ScaleWidth { get => scaleWidth; set => scaleWidth = value; }

        public string TextString { get; set; }

        public TextType TypeOfText { get => typeOfText; set => typeOfText = value; }

        public TextState State { get => state; set => state = value; }

        public bool MirroredText { get; set; }

        public float ObliqueAngle { get => obliqueAngle; set => obliqueAngle = value; }

        /// <summary>
        /// Scales start at 1 so an untouched item keeps its size. State starts as UnhandledByLorderia,
        /// unlike SetDefaults, which sets Stroked.
        /// </summary>
        public AIText(TextType typeOfText){
            // The font object is created here so that SetFontFaceName and Clone can use
            // FontProperty directly; if a null is later assigned through the FontProperty setter,
            // both of those methods throw.
            fontProperty = new FontPropertyType();
            fontProperty.Style = FontStyle.Regular;
            TypeOfText = typeOfText;
            fontProperty.FontAvailable = true;
            this.StartingPoint = new IxtadorPoint();
            this.scaleWidth = 1.0f;
            this.ScaleX = 1.0f;
            this.scaleY = 1.0f;
            this.state = TextState.UnhandledByLorderia;
        }

        /// <summary>
        /// Changes the current FontProperty object in place, so any other holder of that same
        /// object also sees the new face name.
        /// </summary>
        public void SetFontFaceName(string faceName) { fontProperty.FaceName = faceName; }

        public AIText Clone(){
            // The constructor's defaults, including State and the scales, are overwritten by the
            // assignments that follow.
            AIText text = new AIText(typeOfText);
            text.FontProperty = FontProperty.Clone(); text.MappedTextHeight = MappedTextHeight; text.TextHeight = TextHeight;
            // Font and starting point are copied through their own Clone methods, while strings
            // and numbers are assigned directly.
            text.MirroredText = MirroredText; text.TextString = TextString; text.ScaleWidth = ScaleWidth; text.StartingPoint = StartingPoint.Clone();
            text.State = State;
            text.Angle = Angle;
            text.ObliqueAngle = ObliqueAngle;
            text.scaleX = ScaleX;
            text.scaleY = ScaleY;
            text.TypeOfText = TypeOfText;
            return text;
        }

        /// <summary>
        /// TextHeight, ScaleWidth, FontProperty and TypeOfText are left unchanged, so their earlier
        /// values carry over.
        /// </summary>
        public void SetDefaults(){
            this.Angle = 0.0f;
            this.obliqueAngle = 0.0f;
            this.MirroredText = false;
            this.StartingPoint = new IxtadorPoint(0f, 0f);
            this.TextString = string.Empty;
            this.MappedTextHeight = 0.0f;
            this.State = TextState.Stroked;
            this.scaleX = 1.0f;
            this.scaleY = 1.0f;
        }
    }
}

/*
 * Holds the settings for one text primitive. The constructor sets alignment and border fill
 * through their own InitializeToDefaultValues, a normal writing direction, a height of 1, an empty
 * string, a new first alignment point and an empty hatch list. Font face stays null, and spacing,
 * slant angle and font style keep their type defaults until set.
 */
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// This structure holds all the necessary parameters that are used for text(TEXT) primitives.
    /// </summary>
    internal class TorridorText
    {
        #region Private Variables
        private TextAlignmentSettings txtAllignmentSettings;
        private TextBorderFill txtBorderFill;
        private TextDirection txtWritingDirection;
        private TtfFontStyle fontStyle;
        private float spacing;
        private float slantAngle;
        private float textHeight;
        private string textString;
        private string fontFace;
        /// <summary>
        /// Only a getter is offered, so callers change this point's coordinates rather than replace
        /// the point.
        /// </summary>
        private IxtadorPoint firstAllignPoint;
        /// <summary>
        /// Likewise fixed after construction: patterns are added to or removed from this one list.
        /// </summary>
        private List<HatchPattern> hatchPatternList;
        #endregion Private Variables

        #region Public Properties
        public TextAlignmentSettings TxtAllignmentSettings
        {
            get { return txtAllignmentSettings; }
            set { txtAllignmentSettings = value; }
        }
        public TextBorderFill TxtBorderFill
        {
            get { return txtBorderFill; }
            set { txtBorderFill = value; }
        }
        public TextDirection TxtWritingDirection
        {
            get { return txtWritingDirection; }
            set { txtWritingDirection = value; }
        }
        public TtfFontStyle FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }
        public float Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }
        public float SlantAngle
        {
            get { return slantAngle; }
            set { slantAngle = value; }
        }
        public string TextString
        {
            get { return textString; }
            set { textString = value; }
        }
        public string FontFace
        {
            get { return fontFace; }
            set { fontFace = value; }
        }
        public IxtadorPoint FirstAllignPoint
        {
            get { return firstAllignPoint; }
        }
        public List<HatchPattern> HatchPatternList
        {
            get { return hatchPatternList; }
        }
        public float TextHeight
        {
            get { return textHeight; }
            set { textHeight = value; }
        }   
        #endregion Public Properties

        #region Methods
        public TorridorText()
        {
            //first set defaults
            txtAllignmentSettings = new TextAlignmentSettings();
            // Each text gets its own alignment and border-fill objects, created and then set to
            // their defaults.
            txtAllignmentSettings.InitializeToDefaultValues();

            txtBorderFill = new TextBorderFill();
            txtBorderFill.InitializeToDefaultValues();

            //text direction = left to right(normal)
            txtWritingDirection = TextDirection.NORMAL;

            textHeight = 1.0f;

            // Starts empty rather than null, so the text can be read before it is assigned.
            textString = string.Empty;
            firstAllignPoint = new IxtadorPoint();
            textHeight = 1.0f;
            hatchPatternList = new List<HatchPattern>();
        }
        #endregion Methods
    }
}

/*
 * Pairs a font number with the slant angle to apply to it. The number is fixed at construction,
 * while the angle can be changed later. Because this is a struct, a node read from a list is a
 * copy, so a changed angle must be stored back.
 */
namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// This stores a font number and its slant angle.
    /// </summary>
    internal struct SlantAngleNode
    {
        #region Private Variables
        private int fontNo;
        private float slantAngle;
        #endregion Private Variables

        #region Public Properties
        public int FontNo
        {
            get { return fontNo; }
        }
        public float SlantAngle
        {
            get { return slantAngle; }
            set { slantAngle = value; }
        }
        #endregion Public Properties

        #region Methods
        public SlantAngleNode(int fontNo, float slantANgle)
        {
            this.fontNo = fontNo;
            slantAngle = slantANgle;
        }
        #endregion
    }
}

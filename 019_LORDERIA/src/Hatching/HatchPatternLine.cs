using LORDERIA.ObjectLibrary;

namespace LORDERIA.Hatching
{
    /// <summary>
    /// A line hatch pattern: parallel lines at Angle (degrees) through the base point, OffsetX/OffsetY
    /// apart, each drawn with the dash lengths in Dashes (none: a continuous line).
    /// </summary>
    public class HatchPatternLine : HatchPattern
    {
        double angleVal;
        double baseXVal;
        double baseYVal;
        double offsetXVal;
        double offsetYVal;
        int dashesCount;
        double[] dashSet;
        int dashIndex;

        public HatchPatternLine()
            : base()
        {
            dashSet = new double[0];
            HatchingPattern = EN_HatchPattern.LINE;
        }

        public double Angle
        {
            get { return angleVal; }
            set { angleVal = value; }
        }

        public double BaseX
        {
            get { return baseXVal; }
            set { baseXVal = value; }
        }

        public double BaseY
        {
            get { return baseYVal; }
            set { baseYVal = value; }
        }

        public double OffsetX
        {
            get { return offsetXVal; }
            set { offsetXVal = value; }
        }

        public double OffsetY
        {
            get { return offsetYVal; }
            set { offsetYVal = value; }
        }

        public int NoOfDashes
        {
            get { return dashesCount; }
            set { dashesCount = value; }
        }

        public double[] Dashes
        {
            get { return dashSet; }
            set { dashSet = value; }
        }

        /// <summary>
        /// Puts the dash cursor back on the first dash.
        /// </summary>
        public void InitilizeDashIndex()
        {
            dashIndex = 0;
        }

        /// <summary>
        /// The dash at the cursor; the cursor then moves on to the next, after the last back to the first.
        /// </summary>
        public double NextDash
        {
            get
            {
                double dash = dashSet[dashIndex];
                dashIndex = (dashIndex + 1) % dashesCount;
                return dash;
            }
        }

        /// <summary>
        /// Moves the cursor back one dash, before the first to the last, and gives that dash.
        /// </summary>
        public double PreviousDash
        {
            get
            {
                dashIndex = (dashIndex + dashesCount - 1) % dashesCount;
                return dashSet[dashIndex];
            }
        }
    }
}

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// Holds Parameters for Ring Text.
    /// </summary>
    internal struct RingText
    {
        #region Private Variables
        private static RingTextAlignment ringTestAllignment;
        private static float allignmentAngle;
        #endregion Private Variables
        public static RingTextAlignment RingTestAllignment
        {
            get { return ringTestAllignment; }
            set { ringTestAllignment = value; }
        }
        public static float AllignmentAngle
        {
            get { return allignmentAngle; }
            set { allignmentAngle = value; }
        }

        /// <summary>
        /// As of now only default alignment allowed for Ring text
        /// default alignment angle of 360 and default allignment left
        /// </summary>
        public static void Innitialize()
        {
            ringTestAllignment = RingTextAlignment.Left;
            allignmentAngle = 360f;
        }
    }
}

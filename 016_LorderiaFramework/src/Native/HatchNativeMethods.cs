namespace Lorderia.Framework.Native
{
    using System.Runtime.InteropServices;

    using Lorderia.Framework.Hatch;

    /// <summary>
    /// This class defines the wrapper functions for Hatching library.
    /// </summary>
    public class HatchNativeMethods
    {
        /// <summary>
        /// Constructor of HatchNativeMethods.
        /// </summary>
        private HatchNativeMethods()
        {
        }

        /// <summary>
		/// Function to add ellipse to HatchLibrary.
		/// </summary>
		/// <param name="centerX"> center x-coordinate of ellipse.</param>
		/// <param name="centerY"> center y-coordinate of ellipse.</param>
		/// <param name="endMajorX">end of the major axis x-coordinate of ellipse.</param>
		/// <param name="endMajorY">end of the major axis y-coordinate of ellipse.</param>
		/// <param name="ratioMinorMajor"> ratio of minor and major axis of ellipse. ratio is between 0 and 1.0.</param>
		/// <param name="startAngle"> start angle in degree (0..359).</param>
		/// <param name="sweepAngle"> sweep angle in degree (0..359).</param>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void AddEllipse(
			float centerX,
			float centerY,
			float endMajorX,
			float endMajorY,
			float ratioMinorMajor,
			float startAngle,
			float sweepAngle);

        /// <summary>
		/// Function to add hatch pattern of helix-filling type to HatchLibrary. It is extended method for HelixFilling.
		/// </summary>
		/// <param name="helixGap">Distance between the helix lines. It is helix gap.</param> 
		/// <param name="style">style of HelixFilling.</param>
		/// <param name="algorithm">Algorithm for Hatch offset.</param>
		/// <param name="cornerStyle">Style of hatch corner.</param>
		/// <param name="isEllipseShape">If true, it's an ellipse shape.</param>
		/// <param name="future1">Reserved for future use.</param>
        /// <param name="future2">Reserved for future use.</param>
        [DllImport("LorderiaHatching.dll", EntryPoint = "AddHatchPatternHelixFillingEx", CharSet = CharSet.Ansi)]
        public static extern void AddHatchPatternHelixFilling(
			float helixGap,
			HelixStyle style,
			HatchOffsetAlgorithm algorithm,
			HatchCornerStyle cornerStyle,
            [MarshalAs(UnmanagedType.Bool)]
			bool isEllipseShape, int future1, int future2);

        /// <summary>
		/// Function to add hatch pattern of line-fill type to HatchLibrary. It is extended method for LineFilling..
		/// </summary>
		/// <param name="borderGap">This parameter define the gap for the hatch lines from the polygon border[in pixel].</param> 
		/// <param name="borderGapDirection">Direction of the border gap.</param>
		/// <param name="lineGap">distance between the hatch lines.</param>
		/// <param name="lineAngle">angle of hatch lines.</param>
		/// <param name="baseX">baseX for the hatch pattern.</param>
		/// <param name="baseY">baseY for the hatch pattern.</param>
		/// <param name="hatchStyle">Style of hatch.</param>
		/// <param name="withOffset">mode of hatching patterns in intersections
        /// with offset -> true, without offset -> false.</param>
		/// <param name="algorithm">Algorithm for Hatch offset.</param>
		/// <param name="cornerStyle">Style of hatch corner.</param>
		/// <param name="future1">Reserved for future use.</param>
        /// <param name="future2">Reserved for future use.</param>
        [DllImport("LorderiaHatching.dll", EntryPoint = "AddHatchPatternLineEx", CharSet = CharSet.Ansi)]
        public static extern void AddHatchPatternLine(
			float borderGap,
			HatchLineBorderGapDirection borderGapDirection,
			float lineGap,
			float lineAngle,
			float baseX,
			float baseY,
			HatchLineStyle hatchStyle,
            [MarshalAs(UnmanagedType.Bool)]
            bool withOffset, 
            HatchOffsetAlgorithm algorithm,
			HatchCornerStyle cornerStyle,
            int future1,
            int future2);

        /// <summary>
		/// Function to add hatch pattern of offset-fill type to HatchLibrary. It is extended method for OffsetFilling.
		/// </summary>
		/// <param name="offsetGap">Gap between the offsets.</param> 
		/// <param name="style">HatchOffsetStyle of OffsetFilling.</param>
		/// <param name="algorithm">Algorithm for Hatch offset.</param>
		/// <param name="cornerStyle">Style of hatch corner.</param>
		/// <param name="future1">Reserved for future use.</param>
        /// <param name="future2">Reserved for future use.</param>
        [DllImport("LorderiaHatching.dll", EntryPoint = "AddHatchPatternOffsetFillingEx", CharSet = CharSet.Ansi)]
        public static extern void AddHatchPatternOffsetFilling(
			float offsetGap,
			HatchOffsetStyle style,
			HatchOffsetAlgorithm algorithm,
			HatchCornerStyle cornerStyle, 
            int future1,
            int future2);

        /// <summary>
		/// Function to add hatch pattern of offset-in-out type to HatchLibrary. It is extended method for
		/// OffsetInOut.
		/// </summary>
		/// <param name="insideOffsetGap">Gap between the inside offsets.</param> 
		/// <param name="insideOffsetCount">Total number of Incide offsets.</param>
		/// <param name="outsideOffsetGap">Gap between the outside offsets.</param> 
		/// <param name="outsideOffsetCount">Total number of Outside offsets.</param>
		/// <param name="algorithm">Algorithm for Hatch offset.</param>
		/// <param name="cornerStyle">Style of hatch corner.</param>
		/// <param name="future1">Reserved for future use.</param>
        /// <param name="future2">Reserved for future use.</param>
        [DllImport("LorderiaHatching.dll", EntryPoint = "AddHatchPatternOffsetInOutEx", CharSet = CharSet.Ansi)]
        public static extern void AddHatchPatternOffsetInOut(
			float insideOffsetGap,
			int insideOffsetCount,
			float outsideOffsetGap,
			int outsideOffsetCount,
			HatchOffsetAlgorithm algorithm,
			HatchCornerStyle cornerStyle, 
            int future1,
            int future2);

		/// <summary>
		/// Function to add line to the HatchLibrary.
		/// </summary>
		/// <param name="startX">starting point of line in x-coordinate.</param>
		/// <param name="startY">starting point of line in y-coordinate.</param>
		/// <param name="endX">end point of line in x-coordinate.</param>
		/// <param name="endY">end point of line in y-coordinate.</param>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void AddLine(
			float startX, 
			float startY, 
			float endX, 
			float endY);

		/// <summary>
		/// Function to add logo to HatchLibrary.
		/// </summary>
		/// <param name="fileName">the file name.</param>
		/// <param name="logoHeight">Height of logo.</param> 
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void AddLogo(string fileName, float logoHeight);

		/// <summary>
		/// Function to add polyline to the HatchLibrary.
		/// </summary>
		/// <param name="hatchPolylineType">type of polyline.</param>
		/// <param name="pointList">Points list of polyline.</param>
		/// <param name="length">total number of polyline.</param>
        [DllImport("LorderiaHatching.dll", EntryPoint = "AddPolyLineEx", CharSet = CharSet.Ansi)]
        public static extern void AddPolyLine(
			HatchPolylineFlag hatchPolylineType,
			System.IntPtr pointList,
			int length);

		/// <summary>
		/// Function to add polyline to the HatchLibrary. It is extended method for AddPolyLine.
		/// </summary>
		/// <param name="flag">type of polyline.</param>
		/// <param name="pointList">Points list of polyline.</param>
		/// <param name="length">total number of polyline.</param>
        [DllImport("LORDERIAHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void AddPolyLineEx(
			HatchPolylineFlag flag,
			System.IntPtr pointList,
			int length);
        
        /// <summary>
        /// Function to clear all data in HatchLibrary.
        /// </summary>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void ClearAll();

		/// <summary>
		/// Function to clear all entity in EntityList.
		/// </summary>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void ClearEntityList();

		/// <summary>
		/// Function to clear all elements having in ListOfHatchPatterns.
		/// </summary>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void ClearListOfHatchPatterns();

		/// <summary>
		/// Function to delete the hatch data.
		/// </summary>
		/// <param name="data">A pointer which gives the access to the hatch data.</param>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern void DeleteHatchData(System.IntPtr data);

		/// <summary>
		/// Function to start the hatch algorithm.
		/// </summary>
		/// <param name="length">Length of the returning value.</param>
		/// <param name="scaleFactor">length of unit vector.</param>
        /// <returns> Returns a pointer to the double array.</returns>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr DoHatch(ref int length, int scaleFactor);

		/// <summary>
		/// Function to start the hatch algorithm.
		/// </summary>
		/// <param name="length">Length of the returning value.</param>
        /// <returns>Returns a pointer to the float array.</returns>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr DoHatchInFloats(ref int length);

		/// <summary>
		/// Function to start the hatch algorithm without smoothing the boundary polylines first.
		/// </summary>
		/// <param name="length">Length of the returning value.</param>
        /// <returns>Returns a pointer to the float array.</returns>
        [DllImport("LorderiaHatching.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr DoHatchInFloatsWithoutPolylineSmoothing(ref int length);
	}
}

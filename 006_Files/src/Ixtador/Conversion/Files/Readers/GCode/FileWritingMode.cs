/*
 * Lists three writing modes, from lines only up to lines with arcs or quadrant arcs.
 */
namespace Ixtador.Conversion.Files.Readers.GCode
{
		public enum FileWritingMode
		{
				Line,
				LineAndArc,
				LineAndQuadrantArc
		}
}

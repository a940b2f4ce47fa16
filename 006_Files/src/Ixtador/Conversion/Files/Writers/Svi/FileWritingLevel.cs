/*
 * Three writing levels, from lines, polylines and dots, then adding arcs, up to all vectors.
 */
namespace Ixtador.Conversion.Files.Writers.Svi
{
		public enum FileWritingLevel
		{
				LinePolylineDot,
				LinePolylineDotArc,
				AllVectors
		}
}

namespace Ixtador.Conversion.Files.Readers.Stl
{
	/// <summary>
	/// Represents the keywords used in the STL File Reader
	/// </summary>
	internal sealed class StlCommands
	{
		#region Constant Variables

		/// <summary>
		/// Keyword that starts an ASCII solid
		/// </summary>
		internal const string SltReaderAsciiSolid = "solid";

		/// <summary>
		/// Keyword that ends a loop of vertices
		/// </summary>
		internal const string StlReaderAsciiEndLoop = "endloop";

		/// <summary>
		/// Keyword that ends an ASCII solid
		/// </summary>
		internal const string StlReaderAsciiEndSolid = "endsolid";

		/// <summary>
		/// Keyword that starts a facet with its normal
		/// </summary>
		internal const string StlReaderAsciiFacetNormal = "facet normal";

		/// <summary>
		/// Keyword that starts a loop of vertices
		/// </summary>
		internal const string StlReaderAsciiOuterLoop = "outer loop";

		/// <summary>
		/// Keyword of a vertex
		/// </summary>
		internal const string StlReaderAsciiVertex = "vertex";

		#endregion Constant Variables
	}
}

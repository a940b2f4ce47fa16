/*
 * Holds an alignment amount and direction. The direction defaults to ToRight.
 */
namespace LORDERIA.ObjectLibrary
{
	public class AlignmentSettings
	{
		public double AlignmentValue;
		public AlignDirection AlignmentType = AlignDirection.ToRight;
	}
}

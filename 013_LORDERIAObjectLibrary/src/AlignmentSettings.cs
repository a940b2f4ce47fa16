/*
 * Holds an alignment direction, ToRight by default, and a numeric alignment value that starts at
 * zero.
 */
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary
{
	public class AlignmentSettings
	{
		public AlignDirection AlignmentType = AlignDirection.ToRight;
		public double AlignmentValue=0.0;

		public AlignmentSettings()
		{
		}
	}
}

/*
 * Holds a border gap and return type, defaulting to OUTLINE_HATCH.
 */
namespace LORDERIA.ObjectLibrary
{
	public class BorderFill
	{
		public EN_ReturnType BorderFillType = EN_ReturnType.OUTLINE_HATCH;
		public double BorderGap;
	}
}

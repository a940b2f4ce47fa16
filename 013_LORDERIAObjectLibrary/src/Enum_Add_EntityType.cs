/*
 * Enumerations for hatch, offset and line-drawing options. Most rely on implicit numbering from
 * zero, so inserting a member shifts the values after it.
 */
namespace LORDERIA.ObjectLibrary
{
	public enum BoundType
	{
		BOUND_BOX,
		BOUND_CIRCLE
	}
	public enum EN_HatchPattern
	{
        LINE,
        HELIX,
		OFFSET,
        LOGO
    }

    public enum EN_HatchStyle
    {
        UNI_DIRECTIONAL,
        DOUBLE_FILL,
        SERPENTINE,
        SERPENTINE_CONNECTED
    }

    public enum EN_HatchCornerStyle
    {
        SHARP,
        SMOOTH_WITH_LINES,
        SMOOTH_WITH_ARCS
    }

	public enum EN_HatchAlgorithm
	{
		DIRECT_OFFSET=0,
		INTERFERENCE_INDEX
	}

	public enum EN_HatchingRegion
	{
		INNER=0,
		OUTER,
		IGNORE
	}

	public enum EN_HelixStyle
	{
		HELIX_FROM_OUT_TO_IN,
		HELIX_FROM_IN_TO_OUT
	}

	public enum EN_OffsetAlgorithm
	{
		DIRECT_OFFSET=0,
		INTERFERENCE_INDEX
	}

	public enum EN_OffsetCornerStyle
	{
		SHARP,
		SMOOTH_WITH_LINES,
		SMOOTH_WITH_ARCS
	}

	public enum EN_OffsetStyle
	{
		FROM_OUT_TO_IN,
		FROM_IN_TO_OUT
	}

	public enum EN_IntersectionPoint
	{
		INNER,
		ONEND,
		OUTER,
		NONE
	}

	public enum EN_LineBendType
	{
		/// <summary>
		/// Explicit values, not declaration order, fix the numbers: MITER is 0, BEVEL 16 and ROUND
		/// 32.
		/// </summary>
		BEVEL =16,
		MITER =0,
		ROUND =32
	}

	public enum EN_LineEndType
	{
		/// <summary>
		/// PROJECTING is pinned at 0, so BUTT is 1 and ROUND is 2.
		/// </summary>
		PROJECTING =0,
		BUTT,
		ROUND
	}

}

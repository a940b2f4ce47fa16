/*
 * Lists every entity kind the library distinguishes, from CAD primitives to the HM_EntityType_
 * kinds, plus the four levels of a hatch boundary.
 */
namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// The trailing numbers match the implicit values only while members stay in this order.
	/// EntityDocument.CreateEntity switches on these names, not on the numbers.
	/// </summary>
	public enum EN_EntityType
	{
		/* Current Logograph Objects */
		POINT,			/* 0 */
		LINE,			/* 1 */
		CIRCLE,			/* 2 */
		ARC,			/* 3 */
		ELLIPSE,		/* 4 */
		ELLIPTICALARC,	/* 5 */
		INSERT,			/* 6 */
		LAYER,			/* 7 */
		BLOCK,			/* 8 */
		/// <summary>
		/// UNKNOWN, value 9, is what CreateEntity builds both for itself and for any type it has no
		/// case for.
		/// </summary>
		UNKNOWN,		/* 9 */
		LWPOLYLINE,		/* 10 */
		VERTEX,			/* 11 */
		POLYLINE,		/* 12 */
		MLINE,			/* 13 */
		RAY,			/* 14 */
		XLINE,			/* 15 */
		TRACE,			/* 16 */
		IMAGEEX,		/* 17 */
		DUALIMAGE,		/* 18 */
		WIPEOUT,		/* 19 */
		VIEWPORT,		/* 20 */
		SPLINE,			/* 21 */
		HATCH,			/* 22 */
		HATCHEX,		/* 23 */
		SOLID,			/* 24 */
		_3DFACE,		/* 25 */
		OLEFRAME,		/* 26 */
		OLE2FRAME,		/* 27 */
		ATTDEF,			/* 28 */
		ATTRIB,			/* 29 */
		SHAPE,			/* 30 */
		MTEXT,			/* 31 */
		TEXT,			/* 32 */
		GCMTEXT,		/* 33 */
		DIMENSION,		/* 34 */
		TOLERANCE,		/* 35 */
		SEQEND,			/* 36 */
		DEG3BEZIER,		/* 37 */
		POLYDRAW,		/* 38 */
		COMMENT,		/* 39 */
		IMAGE,			/* 40 */
		HM_EntityType_clockwiseArc2D,			/* 41 */
		HM_EntityType_RegularPolyGon2D,			/* 42 */
		HM_EntityType_PolyGon2D,				/* 43 */
		HM_EntityType_Rectangle2D,				/* 44 */
		HM_EntityType_Text2D,					/* 45 */
		HM_EntityType_BCurve,					/* 46 */
		HM_EntityType_BezierCurve,				/* 47 */
		HM_EntityType_VectorShape,				/* 48 */
		HM_EntityType_BitMap,					/* 49 */
		HM_EntityType_GridShape,				/* 50 */
		HM_EntityType_BarCode,					/* 51 */
		HM_EntityType_Spiral,					/* 52 */
		HM_EntityType_Hatch,					/* 53 */
		HM_EntityType_Group					/* 54 */
	}

	/// <summary>
	/// Kinds of hatch boundary element, numbered from 0 for REGION to 3 for EDGE.
	/// </summary>
	public enum EN_HatchType
	{
		REGION,
		PATH,
		LOOP,
		EDGE
	}

}

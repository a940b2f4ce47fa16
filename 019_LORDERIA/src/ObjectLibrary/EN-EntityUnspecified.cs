using System;
using System.IO;
namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// The explicit values 0 and 1 let this map directly to an integer flag in either direction.
    /// </summary>
    public enum EN_Bool
    {
      
        /// <summary>
        /// Boolean value: false
        /// </summary>
        LORDERIA_FALSE	    =   0,
        		
        /// <summary>
        /// Boolean value: true
        /// </summary>
        LORDERIA_TRUE        =   1
    };   

    /// <remarks>
    /// In output window left- to right - specifies the direction of border
    /// based on the current edge direction.
    /// </remarks>
    public enum EN_BorderGapDirection
    {
    	/// <summary>
	    /// Inwards  
	    /// </summary>
	    INWARD,	
		/// <summary>
	    /// Outwards 
	    /// </summary>
	    OUTWARD	

	};
	
	/// <summary>
	/// Set operations applied to two groups of polygons.
	/// </summary>
	public enum EN_ClipperOperation
	{
	    Difference,
	    
	    Intersection,
	    
	    XOr,
	    
	    Union
	};
	
    /// <summary>
    /// The order of members gives the implicit values 0 to 3, so reordering changes any stored
    /// integer.
    /// </summary>
    public enum EN_EdgeDirection
    {
    	/// <summary>
	    /// Increasing 
	    /// </summary>
	    INCREASING,
	    /// <summary>
	    /// Decreasing 
	    /// </summary>
	    DECREASING,
	    /// <summary>
	    /// Parallel Down
	    /// </summary>
	    PARALLELDOWN,	
		/// <summary>
	    /// Parallel Up
	    /// </summary>
	    PARALLELUP	
    };
   
    public enum EN_EllipseDirection
    {
        CCW,
        CW
    };

    /// <summary>
    /// Values are implicit and run from POINT as 0 upward; adding a kind anywhere but the end
    /// renumbers every kind after it.
    /// </summary>
    public enum EN_EntityType
    {
        POINT,
        LINE,
        CIRCLE,
        ARC,
        ELLIPSE,
        ELLIPTICALARC,
        INSERT,
        LAYER,
        BLOCK,
        /// <summary>
        /// UNKNOWN sits in the middle of the list, so it is not the default or the highest value.
        /// </summary>
        UNKNOWN,
        LWPOLYLINE,        
        VERTEX,
        POLYLINE,
        MLINE,
        RAY,
        XLINE,
        TRACE,
        IMAGEEX,
        DUALIMAGE,
        WIPEOUT,
        VIEWPORT,
        SPLINE,
        HATCH,
        HATCHEX,
        SOLID,
        _3DFACE,
        OLEFRAME,
        OLE2FRAME,
        ATTDEF,
        ATTRIB,
        SHAPE,
        MTEXT,
        TEXT,
        GCMTEXT,
        DIMENSION,
        TOLERANCE,
        SEQEND,
        DEG3BEZIER,
        POLYDRAW,
        COMMENT,
        IMAGE
    };
    
    /// <summary>
    /// Only one event kind is defined so far, and progress reporting goes through
    /// UpdateProgressCallBack.
    /// </summary>
    public enum EN_Events
    {
        UPDATEPROGESS
        
    };
    public enum EN_ExportFileType
    {
        LOGO,
        
        CMD
    };
    /// <summary>
    /// Settings keys passed with an object value to AddFileReadSetting and AddExportingSetting; the
    /// value's type depends on the key.
    /// </summary>
    public enum EN_FileExportSettings
    {
        LOGO_PopHatchDialogForText,
        
        PopHatchDialogForFilledObjects,
        
        GcodeAbsoluteMode
    };
    /// <summary>
    /// This list matches EN_OffsetAlgorithm member for member, but the two are separate types, and
    /// a value has to be converted explicitly between them.
    /// </summary>
    public enum EN_HatchAlgorithm
    {
        
        DIRECT_OFFSET,
        
        INTERFERENCE_INDEX
        
    }; 
    
    /// <summary>
    /// enumeration for Hatch Corner Style
    /// </summary>
    public enum EN_HatchCornerStyle
    {
        /// <summary>
        /// Sharp corners keep the plain joint, with no added lines or arcs.
        /// </summary>
        SHARP,
        /// <summary>
        /// Smooth Corners will be generate using lines
        /// </summary>
        SMOOTH_WITH_LINES,
        /// <summary>
        /// Smooth Corners will be generate using arcs
        /// </summary>
        SMOOTH_WITH_ARCS
    } ;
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
        
    };
    #region Hatching
    /// <summary>
    /// Which side of a boundary is hatched, with IGNORE meaning the boundary is skipped.
    /// </summary>
    public enum EN_HatchingRegion
    {
        INNER,
        
        OUTER,
        
        IGNORE
        
    }
    #endregion
    #region Helix
    public enum EN_HelixStyle
    {
        HELIX_FROM_OUT_TO_IN,
        
        HELIX_FROM_IN_TO_OUT
    }
    #endregion
    public enum EN_IntersectionPoint
    {
        /// <summary>
        /// Inner
        /// </summary>
        INNER,	
        /// <summary>
        /// The point falls on an end of the segment, between inner and outer.
        /// </summary>
        ONEND,	
		/// <summary>
        /// Outer
        /// </summary>
        OUTER,	
		NONE		
	};
	
    /// <summary>
    /// The values 0, 16 and 32 are explicit rather than sequential, so code must not assume these
    /// join kinds run from 0 to 2.
    /// </summary>
    public enum EN_LineBendType
    {  
        MITER   =   0,
        BEVEL	=	16,
        ROUND	=	32
    };

	/// <remarks>
    /// left- to right order of enum - specifies the type of end line cap style
    /// based on the current line direction.
    /// </remarks>

    public enum EN_LineEndType
    {
        /// <summary>
        /// The members follow the order given in the remarks above, so their implicit values are 0
        /// to 2.
        /// </summary>
        PROJECTING, 
        
        BUTT,
        
        ROUND	
	};

    public enum EN_ListType
    {
        ENTITY,
        LAYER,
        BLOCK,
        STYLE,
        FONT
    }
	/// <summary>
	/// Ordered from most to least severe, so FATAL is 0 and INFO is 3, and a lower value means a
	/// more serious message.
	/// </summary>
	public enum EN_LogType
	{
		FATAL,
		
		ERROR,
		
		WARN,
		
		INFO
	}
	
	#region Offset
	public enum EN_OffsetAlgorithm
	{
	    DIRECT_OFFSET,
	    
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
	};
	#endregion
	public enum EN_OtherObjectType
	{
	    LAYER,
	    
	    BLOCK,
	    
	    STYLE,
	    
	    HEADER
	}
	
	/// <summary>
	/// enumeration for PLT Fill Type
	/// </summary>
	public enum EN_PLTFillType
	{
	    /// <summary>
	    /// enumeration for PLT Fill Type
	    /// </summary>
	    None	        = 0,
	    /// <summary>
	    /// Values are explicit and have gaps (4 to 10, 11 to 21), so they must not be treated as a
	    /// dense range.
	    /// </summary>
	    SOLID1	        = 1,
	    SOLID2	        = 2,
	    PARALLEL        = 3,
	    CROSS           = 4,
	    /// <summary>
	    /// Shading
	    /// </summary>
	    SHADING         = 10,
	    HPGL_USER       = 11,
	    PCL_CROSS       = 21,
	    PCL_USER        = 22		
    };
    /// <summary>
    /// enum Type to decide  the color of an entity for a loop (Single 
    /// element on the list) for Drawing.
    /// </summary>
	public enum EN_PathEntityDrawMode
	{
	    /// <summary>
	    /// enum PathEntityDrawMode-- Switch to Active Path
	    /// </summary>
		ACTIVE_PATH_ENTITY,
		/// <summary>
		/// enum PathEntityDrawMode
		/// </summary>
		LOWER_ACTIVE_PATH_ENTITY,
		/// <summary>
		/// enum PathEntityDrawMode
		/// </summary>
		UPPER_ACTIVE_PATH_ENTITY,
		/// <summary>
		/// enum PathEntityDrawMode
		/// </summary>
		SELECTED_ENTITY,
		/// <summary>
		/// enum PathEntityDrawMode
		/// </summary>
		NORMAL_ENTITY			
	};

	/// <summary>
	/// The two quadratic spline members tell off-curve control points apart from on-curve points.
	/// </summary>
	public enum EN_PointType
	{
	    POINT,
	    
	    LINETO,
	    
	    OFFCURVE_QSPLINETO,
	    
	    ONCURVE_QSPLINETO
	};

    public enum EN_PolyLineFlag
    {
        OPEN,
        
        CLOSED
    };
   
    /// <remarks>
    /// ls: Output loops only in buffer zone
    /// hh: Hatch only
    /// hl: hh + Loops
    /// lh: Loops + hh
    /// </remarks>
    public enum EN_ReturnType
    {
        /// <summary>
        /// ls: Output loops only in buffer zone
        /// </summary>
        OUTLINE_ONLY,
        
        /// <summary>
        /// hh: Hatch only
        /// </summary>
        HATCH_ONLY,
        /// <summary>
        /// lh: Loops + hh
        /// </summary>
        OUTLINE_HATCH,
        /// <summary>
        /// hl: hh + Loops
        /// </summary>
        HATCH_OUTLINE,
        
        /// <summary>
        /// Neither of these two members appears in the remarks above, which only cover the first
        /// four.
        /// </summary>
        OFFSET_ONLY,
        
        OUTLINE_OFFSET_HATCH
    };

    /// <summary>
    /// This and EN_SectioningType hold the same members but are separate types.
    /// </summary>
    public enum EN_SectioningRotorDirection
    {
        PARALLEL_TO_X_AXIS,
        PARALLEL_TO_Y_AXIS
    };
    public enum EN_SectioningType
    {
        PARALLEL_TO_X_AXIS,
        PARALLEL_TO_Y_AXIS
    }
    public enum EN_TTFFontStyle
    {
        TTF_REGULAR,    
        TTF_BOLD,       
        TTF_ITALIC, 	
        TTF_BOLD_ITALIC	
    };
    public enum EN_TTFScript
    {
        TTF_NO_SCRIPT,  
        TTF_SUBSCRIPT,  
        TTF_SUPERSCRIPT 
    };
    public enum EN_TTFTextDirection
    {
        TTF_HORIZONTAL, 
        TTF_VERTICAL,  
        TTF_NURB_PATH  
    };

    public enum EN_TTFTextTypes
    {
        TTF,        
        STANDARD,   
        ALT		
    };
   /// <remarks>
   /// left- to right order of enum - specifies the units selected for 
   /// converting plt ordinates.
   /// </remarks>
    public enum EN_UnitType
    {
        /// <summary>
        /// 1 user unit == 1 PLTu == 0.025 mm 
        /// </summary>
        UNITLESS,
        
        /// <summary>
        /// 1 user unit == 1 inch
        /// </summary>
        INCHES,
        
        /// <summary>
        /// 1 user unit == 1 foot 
        /// </summary>
        FEET,
        
        /// <summary>
        /// 1 user unit == 1 mile
        /// </summary>
        MILES,
        
        /// <summary>
        /// 1 user unit == 1 mm
        /// </summary>
        MILIMETERS,
        
        /// <summary>
        /// 1 user unit == 1 cm 
        /// </summary>
        CENTIMETERS,
        
        /// <summary>
        /// 1 user unit == 1 metre 
        /// </summary>
        METERS,
        
        /// <summary>
        /// 1 user unit == 1 micro inch 
        /// </summary>
        MICROINCHES,
        
        /// <summary>
        /// 1 user unit == 1 thousandth of an inch 
        /// </summary>
        MILS,
        
        /// <summary>
        /// 1 user unit == 1 yard 
        /// </summary>
        YARDS,
        
        /// <summary>
        /// 1 user unit == 1 angstrom 
        /// </summary>
        ANGSTROMS,
        
        /// <summary>
        /// 1 user unit == 1 nanometer
        /// </summary>
        NANOMETERS,
        
        /// <summary>
        /// 1 user unit == 1 micron
        /// </summary>
        MICRONS,
        
        /// <summary>
        /// 1 user unit == 1 decimeter
        /// </summary>
        DECIMETERS,
        
        /// <summary>
        /// 1 user unit == 1 decameter
        /// </summary>
        DECAMETERS
    };

    /// <summary>
    /// enumeration for Extremes 
    /// </summary>
    public enum Extreme
    {
        /// <summary>
        /// Names one end of an entity.
        /// </summary>
        START,	
        END	
	};

	public enum HatchLineBorderGapDirection
	{
	    INWARD,	
	    OUTWARD	
	}
	#region Hatching
	public enum HatchLineStyleType
	{
	    /// <summary>
	    /// Uni_Directional 
	    /// </summary>
	    Uni_Directional,
	    
	    Double_Fill,
	    
	    Serpentine,
	    
	    Serpentine_Connected,
	    
	    Hatch_2_Times,
	    
	    Hatch_3_Times
	};
	#endregion
	
	#region Offset 
	public enum HatchOffsetStyle
	{
	    OutToInward,	
	    InwardToOut	
	}
	
	public enum HatchPatternType
	{
        None,
        Line,
        OffsetFill,
        OffsetInOut,
        Helix
	}
	#endregion
    public enum PasteOption
    {
        /// <summary>
		/// Copies Selected Items
		/// </summary>
		Normal,
        PasteAll
    }
    /// <summary>
    /// This is a bit set: combined members such as Inner are unions of single bits, so test with a
    /// mask, not with equality.
    /// </summary>
    [Flags]
    public enum IntersectionTypes
    {
		/// <summary>
		/// None is zero, so a test of (value &amp; None) is always zero and can never detect it.
		/// </summary>
		None            =	0,
        InnerA          =   1 << 0,
        InnerB          =   1 << 1, 
        OnStartA        =   1 << 2,
        OnEndA          =   1 << 3,
        OnStartB        =   1 << 4, 
        OnEndB          =   1 << 5,
        OuterStartA     =   1 << 6,
        OuterEndA       =   1 << 7,
        OuterStartB     =   1 << 8,
        OuterEndB       =   1 << 9,
        /// <summary>
        /// A true inner intersection needs both segments, so test that both bits are set, not just
        /// one.
        /// </summary>
        Inner           =   InnerA | InnerB, 
        OuterEnd        =   OuterEndA | OuterEndB, 
        OuterStart      =   OuterStartA | OuterStartB, 
        InnerAOuterEndB =   InnerA | OuterEndB,
        InnerBOuterEndA =   InnerB | OuterEndA
    }
    public enum ModeOfOp
    {
        Normal,
        EmptyWorkSpace,
        NoWorkSpace,
        Trim,
        SequanceEditor,
        IsolatedPointVierw
    }
    public enum PreviewType
    {
        /// <summary>
	    /// Small
        /// </summary>
        Small,
        /// <summary>
        /// Large
        /// </summary>
        Large,	
		/// <summary>
        /// List
        /// </summary>
        List
    	
    };

    /// <summary>
    /// Marks where ring text sits relative to its anchor.
    /// </summary>
    public enum RingTextAlignment
    {
        MARK_CENTER,
        MARK_LEFT,
        MARK_RIGHT
    }
    /// <summary>
    /// The last member covers the case where ListType and GuidLineChanged happen together.
    /// </summary>
    public enum TaskType
    {
        ListType,              
        GuidLineChanged,         
        PropertiesChanged,                                
        ListTypeAndGuidLines	
    };
    /// <summary>
    /// Text Mode
    /// </summary>
    public enum TextMode
    {
        Normal,
        
        MirrorX,
        
        MirrorY,
        
        RingText,
        
        Ring_MirrorX,
        
        Ring_MirrorY
    };
    /// <summary>
    /// enumrator for various measurement units usually used
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// Value in Inch
        /// </summary>
        Inch,	
		/// <summary>
        /// Value in mm
        /// </summary>
        Millimeter,	
		/// <summary>
        /// Value in cm
        /// </summary>
        Centimeter	
	};
	
	/// <summary>
	/// A handler must accept any sender, and the event data arrives as LORDERIAEventArgs.
	/// </summary>
	public delegate void UpdateProgressCallBack(object sender, LORDERIAEventArgs eventArgs);
}

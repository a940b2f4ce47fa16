using System;
using System.Runtime.InteropServices;
namespace LORDERIA.TTF.TTFDataStructures
{
    #region TTF STructures
    /// <summary>
    /// A point whose two coordinates are both fixed-point numbers.
    /// </summary>
    public struct POINTFX
    {
        [MarshalAs (UnmanagedType.Struct)]
        public FIXED x;
        
        [MarshalAs (UnmanagedType.Struct)]
        public FIXED y;
    };        
    
    /// <remarks>
    /// The GLYPHMETRICS structure defines the placement of a glyph in a character cell.
    /// </remarks>
    public struct GLYPHMETRICS 
    {
        /// <summary>
        /// The black box is the smallest rectangle that encloses the glyph's outline.
        /// </summary>
        public int		gmBlackBoxX;	
		
		public int		gmBlackBoxY;	
		
        [MarshalAs (UnmanagedType.Struct)]
        public POINTFX	gmptGlyphOrigin;	
		
		/// <summary>
		/// The distance the pen moves to reach the origin of the next character cell.
		/// </summary>
		public short	gmCellIncX;		
		
		public short	gmCellIncY;		
    };
    
    /// <summary>
    /// Two character codes, and the adjustment applied to the spacing between them.
    /// </summary>
    public struct KerningPair {
      public short wFirst; 
      
      public short wSecond; 
      
      public int  iKernAmount; 
    };
    
    /// <remarks>
    /// The MAT2 structure specifies a transformation matrix.
    /// </remarks>
    public struct MAT2 
    { 
        /// <summary>
        /// The fields are a 2x2 matrix in the row and column order their names give.
        /// </summary>
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM11;	
    	
    	[MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM12;	
    	
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM21;	
    	
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM22;	
    };			

    /// <remarks>
    /// The ABC structure contains widths that TrueType and Type 1 fonts define for a
    /// character before the CharWidth value.
    /// </remarks>
    public struct ABC {
        /// <summary>
        /// Width A is the spacing before the glyph, B is the glyph itself, and C is the spacing
        /// after it.
        /// </summary>
        public int   abcA; 
        
        public int   abcB; 
        
        public int   abcC; 
    };

    /// <summary>
    /// fract is declared before val, so the fractional half comes first in memory; the number is
    /// val + fract/65536 with fract unsigned, so {fract 32768, val 1} is 1.5.
    /// </summary>
    public struct FIXED {
        public short  fract; 
        
        public short  val; 
    };
    
    /// <summary>
    /// cb is the byte size of this outline record, including the curves that follow the header.
    /// </summary>
    public struct TTPOLYGONHEADER {
        public int cb;      
        
        public int dwType;  

        [MarshalAs (UnmanagedType.Struct)]
        public POINTFX pfxStart; 
    }
    
    /// <summary>
    /// cpfx is the number of POINTFX values that follow this header.
    /// </summary>
    public struct TTPOLYCURVEHEADER {
        public short wType;  
        
        public short cpfx;   
    }
    #endregion
}

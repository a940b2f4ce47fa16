/*
 * Value structs for glyph metrics, a four-entry FIXED matrix, character widths and outline
 * headers, kept in this writer's own namespace. C# structs lay out fields sequentially in declared
 * order, and nested struct fields carry MarshalAs Struct, so reordering fields or changing their
 * types alters the memory layout whenever these are passed to unmanaged code.
 */
using System.Runtime.InteropServices;
namespace LORDERIA.Writer.LOGO
{
    public struct POINTFX
    {
        [MarshalAs (UnmanagedType.Struct)]
        public FIXED x;
        
        [MarshalAs (UnmanagedType.Struct)]
        public FIXED y;
    };        

    public struct GLYPHMETRICS  
    {
        public int		gmBlackBoxX;	
		
		public int		gmBlackBoxY;	
		
        /// <summary>
        /// Origin uses the TTF namespace POINT type, not this file's POINTFX.
        /// </summary>
        [MarshalAs (UnmanagedType.Struct)]
        public LORDERIA.TTF.TTFDataStructures.POINT	gmptGlyphOrigin;	
		
		public short	gmCellIncX;		
		
		public short	gmCellIncY;		
    };
    
    public struct MAT2 
    { 
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM11;	
    	
    	[MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM12;	
    	
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM21;	
    	
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM22;	
    };			

    public struct ABC {
        public int   abcA; 
        
        public int   abcB; 
        
        public int   abcC; 
    };

    /// <summary>
    /// fract is unsigned and value signed, so only value carries a sign.
    /// </summary>
    public struct FIXED {
        public ushort  fract; 
        
        public short  value; 
    };
    
    public struct TTPOLYGONHEADER {
        public int cb;      
        
        public int dwType;   

        [MarshalAs (UnmanagedType.Struct)]
        public POINTFX pfxStart; 
    }
    
    public struct TTPOLYCURVEHEADER {
        /// <summary>
        /// wType is an unsigned 16-bit field while cpfx stays signed.
        /// </summary>
        public ushort wType;  
        
        public short cpfx;   
    }
}

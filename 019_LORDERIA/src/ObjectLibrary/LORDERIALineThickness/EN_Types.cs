using System;
using System.Collections;
using System.Runtime.InteropServices;
using LORDERIA.ObjectLibrary.DataStructures;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
	/// <summary>
	/// States a point or edge can have against a boundary as the outline is traced.
	/// </summary>
	public enum Cross
	{
	    ENTER,
	    
	    EXIT,
	    
	    INSIDE,
	    
	    NOT_APPL
	}
	
	public enum LineType
	{ 
	    LINE,
	    
	    POLYLINE,
	    
		/// <summary>
		/// A polyline made of just two vertices is handled as its own case.
		/// </summary>
		TWOVERTICESPOLYLINE
	};
	public enum NodeType 
	{
	    /// <summary>
	    /// The two kinds of nodes in the thickness graph.
	    /// </summary>
	    IP,
	    
	    SV
	}
	
	/// <summary>
	/// Which neighbours of a node are on, as the four combinations of next and previous.
	/// </summary>
	public enum State 
	{ 
	    NONE_ON,
	    
	    NEXT_ON,
	    
	    PREVIOUS_ON,
	    
	    BOTH_ON
	}
	public enum Turn
	{ 
	    TO_RIGHT,
	    
	    TO_LEFT,
	    
	    TO_UP,
	    
	    TO_DOWN 
	}
	
	public enum Way
	{
	    NEXT, 
	    
	    PREVIOUS 
	};

	/// <summary>
	/// IStrokeGenerator Interface for access to functions of StrokeGenerator 
	/// </summary>
	[Guid("5DB8BAA4-43C1-4a4a-BBF0-B4FB46AFC469")]
	internal interface IStrokeGenerator
	{
		/// <summary>
		/// Generates the ArrayList of <see cref="HatchLine"/> elements depending upon the 
		/// ArrayList of <see cref="FloatPoint"/> elements and other parameter values 
		/// supplied to it
		/// </summary>
		/// <param name="sourcePoints"></param>
		/// <param name="penWidth"></param>
		/// <param name="lineBendType"></param>
		/// <param name="lineEndType"></param>
		/// <returns></returns>
		ArrayList GenerateStroke(ArrayList sourcePoints, double penWidth, EN_LineBendType lineBendType, EN_LineEndType lineEndType);

		/// <summary>
		/// The coordinates are taken one line at a time, in float precision.
		/// </summary>
		void AddLine(float x0, float y0, float x1, float y1);
		
		/// <summary>
		/// Only the first length values of arr are used, so length may be smaller than the array.
		/// </summary>
		void AddPolyLine(float[] arr, int length);
		
		/// <summary>
		/// Builds the stroke from the lines and polylines added so far, at the given pen width.
		/// </summary>
		void GenerateStrokeEx(float penWidth);
    }
	
}

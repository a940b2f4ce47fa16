/*
 * Feeds drawing geometry and hatch pattern settings into a native hatching library through cdecl
 * P/Invoke calls. AddHatchPattern turns each pattern object into the matching native pattern call,
 * narrowing its doubles to float. AddLORDERIAElement maps each entity to AddLine, AddEllipse or
 * AddPolyLineEx. Circles and arcs become ellipses with a ratio of 1, and polylines are flattened
 * into a float buffer with bulged segments sampled into points. Splines, Bezier curves and
 * poly-draw entities are first converted to primitives through a temporary EntityDocument.
 * DoHatch, DeleteHatchData and the Clear functions are only declared here.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using LORDERIA.ObjectLibrary;
using LORDERIA.ObjectDocument;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for LORDERIAHatchExUtil.
	/// </summary>
	public class LORDERIAHatchExUtil
	{
		#region DLL entry
		private const string HatchingDllPath = "LORDERIAHatching.dll";

		/// <summary>
		/// Coordinates cross as 32-bit floats, so callers narrow their doubles before the call.
		/// </summary>
		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern void AddLine(float startX, float startY, float endX, float endY);

		/// <summary>
		/// pointList must point to x,y float pairs laid out one after another, and callers pass
		/// length as the number of floats rather than points: three points are sent as length 6.
		/// </summary>
		[DllImport(HatchingDllPath, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern void AddPolyLineEx(
			EN_PolyLineFlag flag, 
			IntPtr pointList, 
			int length
			);

		/// <summary>
		/// Angles are in radians, with sweepAngle measured from startAngle; callers here send
		/// circles and arcs with the radius as endMajorX, 0 as endMajorY and a ratio of 1.
		/// </summary>
		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern void AddEllipse(float centerX, float centerY, float endMajorX, 
			float endMajorY, float ratioMinorMajor, float startAngle, float sweepAngle);

		/// <summary>
		/// CharSet.Ansi marshals fileName as a single-byte, null-terminated string.
		/// </summary>
		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern void AddLogo(string fileName, float logoHeight);
		
		[DllImport(HatchingDllPath, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern void AddHatchPatternLineEx(
			float borderGap,
			HatchLineBorderGapDirection borderGapDirection,
			float lineGap,
			float lineAngle,
			float baseX,
			float baseY,
			HatchLineStyleType hatchStyle,
			bool withOffset,
			EN_HatchAlgorithm algo,
			EN_HatchCornerStyle cornerStyle,
			int future_1,
			int future_2
			);

		[DllImport(HatchingDllPath, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern void AddHatchPatternOffsetFillingEx(
			float offsetGap,
			HatchOffsetStyle style,
			EN_HatchAlgorithm algorithm,
			EN_HatchCornerStyle cornerstye,
			int future_1,
			int future_2);
			
		[DllImport(HatchingDllPath, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		public static extern void AddHatchPatternOffsetInOutEx(
			float insideOffsetGap,
			int insideOffsetCount,
			float outsideOffsetGap,
			int outsideOffsetCount,
			EN_HatchAlgorithm algorithm,
			EN_HatchCornerStyle cornerstye,
			int future_1,
			int future_2);

		/// <summary>
		/// Returns a pointer to native data, with a count written back through the ref length
		/// parameter.
		/// </summary>
		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern IntPtr DoHatch(ref int length, int scaleFac);

		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern void ClearEntityList();

		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern void ClearListOfHatchPatterns();

		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern void ClearAll();

		[DllImport(HatchingDllPath,CharSet=CharSet.Ansi,CallingConvention=CallingConvention.Cdecl)]
		public static extern void DeleteHatchData(IntPtr ptr);
		#endregion 

		#region wrappers
		/// <summary>
		/// Dispatches on HatchType and casts to the matching subclass, so a pattern whose HatchType
		/// disagrees with its runtime type throws InvalidCastException; each native call here gets
		/// 0 for both trailing arguments.
		/// </summary>
		static public void AddHatchPattern(LORDERIAHatchExPattern hatchPattern)
		{
			switch(hatchPattern.HatchType)
			{
				case HatchPatternType.Line:
					LORDERIAHatchExPatternLine hatchLine = (LORDERIAHatchExPatternLine)hatchPattern;
					// SafetyMargin is sent as the border gap and SpaceValue as the line gap,
					// following the native parameter order.
					AddHatchPatternLineEx((float)hatchLine.SafetyMargin, hatchLine.BorderGapDirection,
						(float)hatchLine.SpaceValue, (float)hatchLine.Angle, (float)hatchLine.BaseX,
						(float)hatchLine.BaseY, hatchLine.StyleType, hatchLine.LineWithOffset,
						hatchLine.Algorithm, hatchLine.CornerStyle, 0,0);
					break;
				case HatchPatternType.OffsetFill:
					LORDERIAHatchExPatternOffSetFill hatchOffsetFill = (LORDERIAHatchExPatternOffSetFill)hatchPattern;
					AddHatchPatternOffsetFillingEx((float)hatchOffsetFill.OffSetGap, hatchOffsetFill.Direction,
						hatchOffsetFill.Algorithm, hatchOffsetFill.CornerStyle, 0, 0);
					break;
				case HatchPatternType.OffsetInOut:
					LORDERIAHatchExPatternOffsetInOut hatchOffsetInOut = (LORDERIAHatchExPatternOffsetInOut)hatchPattern;
					AddHatchPatternOffsetInOutEx((float)hatchOffsetInOut.InWardGap,hatchOffsetInOut.InWardCount,
						(float)hatchOffsetInOut.OutWardGap, hatchOffsetInOut.OutWardCount,
						hatchOffsetInOut.Algorithm,hatchOffsetInOut.CornerStyle, 0, 0);
					break;
				case HatchPatternType.Helix:
					LORDERIAHatchExPatternHelix hatchHelix = (LORDERIAHatchExPatternHelix)hatchPattern;
					break;
			}
		}

		#endregion 

		/// <summary>
		/// Entity types without a case, such as VERTEX, are ignored.
		/// </summary>
		static public void AddLORDERIAElement(LORDERIAEntity lorderiaEntity)
		{
			EN_EntityType type = lorderiaEntity.EntityType;

			switch(type)
			{
				case EN_EntityType.LINE:
					LORDERIALine line = (LORDERIALine)lorderiaEntity;
					AddLine((float)line.StartPoint.X, (float)line.StartPoint.Y, 
						(float)line.EndPoint.X, (float)line.EndPoint.Y);
					break;

				case EN_EntityType.CIRCLE:
					LORDERIACircle circle = (LORDERIACircle)lorderiaEntity;
					// whole circle
					AddEllipse( (float)circle.CenterPoint.X, (float)circle.CenterPoint.Y, (float)circle.Radius,0.0F,1.0F,0.0F,(float)(2.0*Math.PI));
					break;

				case EN_EntityType.ARC:
					LORDERIAArc arc = (LORDERIAArc)lorderiaEntity;
					// an circle:
					double arcSweep = arc.EndParam-arc.StartParam;
					// The sweep from StartParam to EndParam is wrapped once into positive range: a
					// start of 5.5 and an end of 0.5 give -5.0, which becomes about 1.28 radians.
					if (arcSweep < 0)
					{
						arcSweep += 2.0*Math.PI;
					}
					AddEllipse( (float)arc.CenterPoint.X, (float)arc.CenterPoint.Y, (float)arc.Radius,0.0F,1.0F, (float)arc.StartParam, 
                        (float)arcSweep);
				break;

				case EN_EntityType.ELLIPSE:
                    LORDERIAEllipse ellipse = (LORDERIAEllipse)lorderiaEntity;
					// whole ellipse
					AddEllipse( (float)ellipse.CenterPoint.X, (float)ellipse.CenterPoint.Y, (float)ellipse.EndMajorPoint.X,
						(float)ellipse.EndMajorPoint.Y, (float)ellipse.RatioMinorMajor, 0.0F, (float)(2.0*Math.PI) );			
				break;
			
				case EN_EntityType.ELLIPTICALARC:
                    // Elliptical arcs are read through the same LORDERIAEllipse type; the sweep in
                    // the call below uses the same wrap as the ARC case, adding 2π when EndParam
                    // is less than StartParam.
                    LORDERIAEllipse ellArc = (LORDERIAEllipse)lorderiaEntity;
					// an ellipse:
					AddEllipse( (float)ellArc.CenterPoint.X, (float)ellArc.CenterPoint.Y, (float)ellArc.EndMajorPoint.X,
						(float)ellArc.EndMajorPoint.Y, (float)ellArc.RatioMinorMajor, (float)ellArc.StartParam, (float)(ellArc.EndParam < ellArc.StartParam ? -(float)ellArc.StartParam+ellArc.EndParam+2.0*Math.PI : -(float)ellArc.StartParam+ellArc.EndParam) );

				break;

				case EN_EntityType.POLYLINE:
					// Collects x and y alternately as boxed floats; an open polyline of n+1
					// vertices with straight segments contributes 2*(n+1) values.
					ArrayList floatList = new ArrayList();
					LORDERIAPolyLine pline = (LORDERIAPolyLine) lorderiaEntity;

					// copy polyline points
					if (pline.VerticesAray.Count > 0)
					{
						floatList.Add ((float)((LORDERIAVertex)pline.VerticesAray[0]).Vertex.X);
						floatList.Add ((float)((LORDERIAVertex)pline.VerticesAray[0]).Vertex.Y);
					}

					// The bulge stored on the previous vertex decides whether the segment ending
					// at vertex i is straight or an arc; zero means straight, so only the end
					// point is added.
					for (int i=1; i<pline.VerticesAray.Count; i++)
					{
						double arcAng = ((LORDERIAVertex)pline.VerticesAray[i-1]).Vertex.Buldge;
						if(arcAng == 0) // if line
						{
							floatList.Add ((float)((LORDERIAVertex)pline.VerticesAray[i]).Vertex.X);
							floatList.Add ((float)((LORDERIAVertex)pline.VerticesAray[i]).Vertex.Y);
						}
						else // if arc
						{
							// CreateArc builds the arc between the two vertices; its angles are
							// normalized below before sampling.
							LORDERIAArc  genArc = ETLLWPolyLine.CreateArc(((LORDERIAVertex)pline.VerticesAray[i-1]).Vertex,((LORDERIAVertex)pline.VerticesAray[i]).Vertex);

							double startAngle = genArc.StartParam;
							double endAngle = genArc.EndParam;
                            // The two loops bring endAngle into [startAngle, startAngle+2π): a
                            // start of 1.0 and an end of 4.0 go to about -2.28 and back to 4.0,
                            // while an end equal to the start, or exactly 2π past it, ends up
                            // equal to the start.
                            while(endAngle > startAngle)
                                endAngle -= (2*Math.PI);
                            while(endAngle < startAngle)
                                endAngle += (2*Math.PI);

                            
							if(genArc.Direction == EN_EllipseDirection.CCW )
							{
								// 101 evenly spaced samples include both ends, so the arc's first
								// point repeats the vertex already in the list.
								for(int iCount = 0; iCount <= 100; iCount++)
								{
									double angle = (double) (startAngle + iCount*(endAngle-startAngle)/100.0);
									floatList.Add ((float) (genArc.CenterPoint.X + genArc.Radius * Math.Cos(angle)));
									floatList.Add ((float) (genArc.CenterPoint.Y + genArc.Radius * Math.Sin(angle)));
								}
							}// if arc is in CCW direction
							else
							{
								// arc is in CW Direction:
								for(int iCount = 100; iCount >= 0; iCount--)
								{
									// The same 101 angles are walked from endAngle back to
									// startAngle, reversing the point order for clockwise arcs.
									double angle = (double) (startAngle + iCount*(endAngle-startAngle)/100.0);
									floatList.Add ((float) (genArc.CenterPoint.X + genArc.Radius * Math.Cos(angle)));
									floatList.Add ((float) (genArc.CenterPoint.Y + genArc.Radius * Math.Sin(angle)));
								}
							}
						}
					}

					// The closing segment runs from the last vertex back to the first and uses the
					// last vertex's bulge; it is added for any positive Flag, while only a Flag of
					// exactly 1 is reported as CLOSED below.
					int len = pline.VerticesAray.Count;

					// if this line is closed:
					if(pline.Flag > 0 && len > 0)
					{
						double arcAng = ((LORDERIAVertex)pline.VerticesAray[len-1]).Vertex.Buldge;
						if(arcAng == 0) // if line
						{
							floatList.Add ((float)((LORDERIAVertex)pline.VerticesAray[0]).Vertex.X);
							floatList.Add ((float)((LORDERIAVertex)pline.VerticesAray[0]).Vertex.Y);
						}
						else // if arc
						{
							// Same sampling as the segments above, for the arc from the last
							// vertex back to the first.
							LORDERIAArc  genArc = ETLLWPolyLine.CreateArc(((LORDERIAVertex)pline.VerticesAray[len-1]).Vertex,((LORDERIAVertex)pline.VerticesAray[0]).Vertex);
							double startAngle = genArc.StartParam;
							double endAngle = genArc.EndParam;
                            while(endAngle > startAngle)
                                endAngle -= (2*Math.PI);
                            while(endAngle < startAngle)
                                endAngle += (2*Math.PI);
							if(genArc.Direction == EN_EllipseDirection.CCW )
							{
								for(int iCount = 0; iCount <= 100; iCount++)
								{
									double angle = (double) (startAngle + iCount*(endAngle-startAngle)/100.0);
									floatList.Add ((float) (genArc.CenterPoint.X + genArc.Radius * Math.Cos(angle)));
									floatList.Add ((float) (genArc.CenterPoint.Y + genArc.Radius * Math.Sin(angle)));
								}
							}// if arc is in CCW direction
							else
							{
									// arc is in CW Direction:
								for(int iCount = 100; iCount >= 0; iCount--)
								{
									double angle = (double) (startAngle + iCount*(endAngle-startAngle)/100.0);
									floatList.Add ((float) (genArc.CenterPoint.X + genArc.Radius * Math.Cos(angle)));
									floatList.Add ((float) (genArc.CenterPoint.Y + genArc.Radius * Math.Sin(angle)));
								}
							}
						}
					}


					// Four bytes per float, so 50 collected values need a 200-byte block.
					IntPtr ptr5 = Marshal.AllocCoTaskMem(floatList.Count*4);
					float[] tmpFloatList = new float[1];
					// ToArray with System.Single unboxes the list into a float[] that Marshal.Copy
					// can write into the unmanaged block.
					tmpFloatList = (float[])floatList.ToArray(Type.GetType( "System.Single"));
					Marshal.Copy( tmpFloatList, 0, ptr5, floatList.Count);
					EN_PolyLineFlag flag2 = pline.Flag == 1 ? EN_PolyLineFlag.CLOSED: EN_PolyLineFlag.OPEN;
					AddPolyLineEx(flag2 , ptr5, (floatList.Count));
					// Freed right after the call returns, so the buffer is valid only for the
					// duration of AddPolyLineEx.
					Marshal.FreeCoTaskMem(ptr5);
					break;

				case EN_EntityType.SPLINE:
					LORDERIASpline spline = (LORDERIASpline)lorderiaEntity;
					// The spline is wrapped in a throwaway EntityDocument so PrimitiveConverter
					// can convert it; the results are read from the entity list of the document's
					// first layer, each cast to LORDERIAPolyLine.
					PrimitiveConverter splineConverter = new PrimitiveConverter();
					EntityDocument splineDoc = new EntityDocument();
					splineDoc.AddToList(ref lorderiaEntity);
					splineConverter.ConvertToPrmitives(splineDoc);
					ArrayList splineLayers = splineDoc.GetObjectList(EN_ListType.LAYER);
					ArrayList splinePlines = ((LORDERIALayer)splineLayers[0]).EntityList;

					// send each generated polyline
					for (int s=0; s<splinePlines.Count; s++)
					{
						LORDERIAPolyLine primLine = (LORDERIAPolyLine)splinePlines[s];
						// Only X and Y of each vertex are copied, so a bulge on these polylines is
						// not sampled the way the POLYLINE case samples it.
						float[] primPoints = new float[primLine.VerticesAray.Count*2];
						ArrayList primVertices = primLine.VerticesAray;
						for (int v=0; v<primVertices.Count; v++)
						{
							primPoints[v*2] = (float)((LORDERIAVertex)primVertices[v]).Vertex.X;
							primPoints[v*2+1] = (float)((LORDERIAVertex)primVertices[v]).Vertex.Y;
						}
						// Eight bytes per vertex covers its two floats; the length passed on is
						// the float count, two per vertex.
						IntPtr primPtr = Marshal.AllocCoTaskMem(primVertices.Count*8);
						Marshal.Copy( primPoints, 0, primPtr, primVertices.Count*2);
						EN_PolyLineFlag primFlag = primLine.Flag == 1 ? EN_PolyLineFlag.CLOSED: EN_PolyLineFlag.OPEN;
						AddPolyLineEx(primFlag, primPtr, primVertices.Count*2);
						Marshal.FreeCoTaskMem(primPtr);
					}
					break;

				case EN_EntityType.DEG3BEZIER:
					LORDERIADeg3Bezier bezier = (LORDERIADeg3Bezier)lorderiaEntity;
					// Same conversion and send path as the SPLINE case.
					PrimitiveConverter bezierConverter = new PrimitiveConverter();
					EntityDocument bezierDoc = new EntityDocument();
					bezierDoc.AddToList(ref lorderiaEntity);
					bezierConverter.ConvertToPrmitives(bezierDoc);
					ArrayList bezierLayers = bezierDoc.GetObjectList(EN_ListType.LAYER);
					ArrayList bezierPlines = ((LORDERIALayer)bezierLayers[0]).EntityList;

					// send each generated polyline
					for (int s=0; s<bezierPlines.Count; s++)
					{
						LORDERIAPolyLine primLine = (LORDERIAPolyLine)bezierPlines[s];
						float[] primPoints = new float[primLine.VerticesAray.Count*2];
						ArrayList primVertices = primLine.VerticesAray;
						for (int v=0; v<primVertices.Count; v++)
						{
							primPoints[v*2] = (float)((LORDERIAVertex)primVertices[v]).Vertex.X;
							primPoints[v*2+1] = (float)((LORDERIAVertex)primVertices[v]).Vertex.Y;
						}
						IntPtr primPtr = Marshal.AllocCoTaskMem(primVertices.Count*8);
						Marshal.Copy( primPoints, 0, primPtr, primVertices.Count*2);
						EN_PolyLineFlag primFlag = primLine.Flag == 1 ? EN_PolyLineFlag.CLOSED: EN_PolyLineFlag.OPEN;
						AddPolyLineEx(primFlag, primPtr, primVertices.Count*2);
						Marshal.FreeCoTaskMem(primPtr);
					}
					break;

				case EN_EntityType.POLYDRAW:
					// Converted primitives go back through AddLORDERIAElement, so each one is
					// handled by its own case, including bulge sampling for polylines.
					PrimitiveConverter polyDrawConverter = new PrimitiveConverter();
					EntityDocument polyDrawDoc = new EntityDocument();
					polyDrawDoc.AddToList(ref lorderiaEntity);
					polyDrawConverter.ConvertToPrmitives(polyDrawDoc);
					ArrayList polyDrawLayers = polyDrawDoc.GetObjectList(EN_ListType.LAYER);
					ArrayList polyDrawEntities = ((LORDERIALayer)polyDrawLayers[0]).EntityList;

					// send each generated primitive
					for (int s=0; s<polyDrawEntities.Count; s++)
					{
						AddLORDERIAElement((LORDERIAEntity)polyDrawEntities[s]);
					}
					break;

				default:
					return;
			}
		}
	}
}

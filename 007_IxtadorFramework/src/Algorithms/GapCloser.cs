/*
 * Joins two shapes into one by closing the gap between a chosen pair of their end points. CloseGap
 * deals with null inputs and dispatches on the first shape's type. For a polyline,
 * ClosePolylineGap dispatches again on the second shape's type, reaching JoinPolylines,
 * JoinPolylineAndPath or other handlers. In both join methods the four az values each pair one end
 * of the first shape with one end of the second: ah is start to start, ac start to end, ae end to
 * start and ag end to end. ExtendOrTrim first tries a helper and falls back to a straight
 * connecting segment when it returns null; JoinWithLine always connects with a segment;
 * ShiftOneEnd drops the first shape's joining end so that its neighbouring vertex connects
 * straight to the other shape.
 */
namespace Ixtador.Framework.Algorithms {
	using System;
	using System.Collections.Generic;
	using Ixtador.Framework.Shapes;
	using Ixtador.Framework.Factory;
    using Ixtador.Framework.Util;

	/// <summary>
	/// Used to fill gaps between shapes, with a maximum distance passed in.
	/// </summary>
	public sealed partial class GapCloser {
		/// <summary>
		/// Joins two shapes, choosing the joining method by the type of the first shape.
		/// </summary>
		private static IxtadorShape CloseGap( IxtadorShape first, IxtadorShape second, az joinCase, float maxDistance, ClosingOption option ) {
			// Null inputs never reach the type switch: with both missing there is nothing to join,
			// and with one missing a clone of the other is returned.
			if ( first == null && second == null ) {
				return null;
			}
			
			if ( first == null ) {
				IxtadorShape result;
				result = second.Clone();
				return result;
			}
			if ( second == null ) {
				IxtadorShape result;
				result = first.Clone();
				return result;
			}

			// Only the first shape's type decides the handler here, and each handler then looks at
			// the second shape. Unlisted types give null. The BezierPath handler is not passed
			// maxDistance.
			switch ( first.ShapeType ) {
				case IxtadorShapeType.Line :
					return lx( ( IxtadorLine ) first, second, joinCase, maxDistance, option );
				case IxtadorShapeType.Polyline :
					return ClosePolylineGap( ( IxtadorPolyline ) first, second, joinCase, maxDistance, option );
				case IxtadorShapeType.EllipticalArc :
					return mi( ( IxtadorEllipticalArc ) first, second, joinCase, maxDistance, option );
				case IxtadorShapeType.BezierPath :
					return mf( ( IxtadorBezierPath ) first, second, joinCase, option );
				case IxtadorShapeType.Path :
					return md( ( IxtadorPath ) first, second, joinCase, maxDistance, option );
				default:
					return null;
			}
		}

		/// <summary>
		/// gsPolyline object and one shape object are passed in, they are to be joined and united in this method when the joining condition is met
		/// </summary>
		private static IxtadorShape ClosePolylineGap( IxtadorPolyline first, IxtadorShape second, az joinCase, float maxDistance, ClosingOption option ) {
			switch ( second.ShapeType ) {
				case IxtadorShapeType.Line :
					// For a line paired with a polyline the arguments are swapped so the line
					// comes first, and the join case is passed through nl rather than as given.
					return ly( ( IxtadorLine ) second, first, nl( joinCase ), maxDistance, option );
				case IxtadorShapeType.Polyline :
					return JoinPolylines( first, ( IxtadorPolyline ) second, joinCase, maxDistance, option );
				case IxtadorShapeType.EllipticalArc :
					return lw( first, ( IxtadorEllipticalArc ) second, joinCase, maxDistance, option );
				case IxtadorShapeType.BezierPath :
					return lv( first, ( IxtadorBezierPath ) second, joinCase, option );
				case IxtadorShapeType.Path :
					return JoinPolylineAndPath( first, ( IxtadorPath ) second, joinCase, maxDistance, option );
				default:
					return null;
			}
		}

		/// <summary>
		/// gsPolyline object and gsPolyline object are passed in, they are joined and united in this method when the joining condition is met
		/// </summary>
		private static IxtadorShape JoinPolylines( IxtadorPolyline first, IxtadorPolyline second, az joinCase, float maxDistance, ClosingOption option ) {

			//first polyline's vertex list can not be empty or contains only 1 vertex and second polyline's vertex list can not be empty or contains only 1 vertex
			//  and neither of the polyline can be closed
			if ( first.Vertices.Count > 1 && second.Vertices.Count > 1 && !first.Closed && !second.Closed ) {
				// p0 and p1 are the first polyline's start and end, and p2 and p3 are the second
				// polyline's start and end.
				IxtadorPoint p0 = first.Vertices[ 0 ];
				IxtadorPoint p1 = first.Vertices[ first.Vertices.Count - 1 ];
				IxtadorPoint p2 = second.Vertices[ 0 ];
				IxtadorPoint p3 = second.Vertices[ second.Vertices.Count - 1 ];

				// These distances are only tested for exact zero, a float equality, so that a
				// shared end vertex is not written twice. Ends that nearly coincide are kept as
				// two separate vertices.
				float fDist00 = p0.DistanceTo( p2 );
				float fDist01 = p0.DistanceTo( p3 );
				float fDist10 = p1.DistanceTo( p2 );
				float fDist11 = p1.DistanceTo( p3 );

				// Stays null when joinCase is none of the four handled values or option is none of
				// the three handled options.
				IxtadorPolyline polylineResult = null;
              
				// Case ah joins first's start to second's start: first is reversed so p0 comes
				// last, and then second follows from p2.
				if ( joinCase == az.ah ) {
					// ExtendOrTrim first tries mo. A null result falls through to the
					// straight-segment join below, which is why that condition also tests for
					// null.
					if ( option == ClosingOption.ExtendOrTrim ) {
						polylineResult = mo( first, second, maxDistance, av.ah );
					}
					if ( option == ClosingOption.JoinWithLine || ( polylineResult == null && option == ClosingOption.ExtendOrTrim ) ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
						polylineResult.Vertices.Reverse();
						// p0 is dropped only when it sits exactly on p2, because p2 is appended
						// next.
						if ( fDist00 == 0 ) {
							polylineResult.Vertices.RemoveAt( polylineResult.Vertices.Count - 1 );
						}

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( second.Vertices ) );
					}
					else if ( option == ClosingOption.ShiftOneEnd ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );
                        polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
                        polylineResult.Vertices.Reverse();
						// ShiftOneEnd always drops p0, whatever the distance, so first's second
						// vertex connects straight to p2. At least one vertex of first remains,
						// because the guard requires two.
						polylineResult.Vertices.RemoveAt( polylineResult.Vertices.Count - 1 );
						polylineResult.Vertices.AddRange( PointUtil.CreateClone( second.Vertices ) );
					}
				}

				else if ( joinCase == az.ac ) {
					if ( option == ClosingOption.ExtendOrTrim ) {
						polylineResult = mo( first, second, maxDistance, av.ac );
					}
					if ( option == ClosingOption.JoinWithLine || ( polylineResult == null && option == ClosingOption.ExtendOrTrim ) ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
						polylineResult.Vertices.Reverse();
						if ( fDist01 == 0 ) {
							polylineResult.Vertices.RemoveAt( polylineResult.Vertices.Count - 1 );
						}

						List<IxtadorPoint> vertices = PointUtil.CreateClone( second.Vertices );
						vertices.Reverse();
						polylineResult.Vertices.AddRange( vertices );
					}
					else if ( option == ClosingOption.ShiftOneEnd ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
						polylineResult.Vertices.Reverse();
						polylineResult.Vertices.RemoveAt( polylineResult.Vertices.Count - 1 );

						List<IxtadorPoint> vertices = PointUtil.CreateClone( second.Vertices );
						vertices.Reverse();
						polylineResult.Vertices.AddRange( vertices );
					}
				}

				else if ( joinCase == az.ae ) {
					if ( option == ClosingOption.ExtendOrTrim ) {
						polylineResult = mo( first, second, maxDistance, av.ae );
					}
					if ( option == ClosingOption.JoinWithLine || ( polylineResult == null && option == ClosingOption.ExtendOrTrim ) ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
						if ( fDist10 == 0 ) {
							polylineResult.Vertices.RemoveAt( polylineResult.Vertices.Count - 1 );
						}

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( second.Vertices ) );
					}
					else if ( option == ClosingOption.ShiftOneEnd ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
						polylineResult.Vertices.RemoveAt( polylineResult.Vertices.Count - 1 );
						polylineResult.Vertices.AddRange( PointUtil.CreateClone( second.Vertices ) );
					}
				}

				else if ( joinCase == az.ag ) {
					if ( option == ClosingOption.ExtendOrTrim ) {
						polylineResult = mo( first, second, maxDistance, av.ag );
					}
					if ( option == ClosingOption.JoinWithLine || ( polylineResult == null && option == ClosingOption.ExtendOrTrim ) ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
						polylineResult.Vertices.Reverse();
						if ( fDist11 == 0 ) {
							// After the reversal p1 is at index 0, so it is removed there rather
							// than at the end.
							polylineResult.Vertices.RemoveAt( 0 );
						}

						polylineResult.Vertices.InsertRange( 0, PointUtil.CreateClone( second.Vertices ) );
					}
					else if ( option == ClosingOption.ShiftOneEnd ) {
						polylineResult = ( IxtadorPolyline ) ShapeFactory.CreateShape( IxtadorShapeType.Polyline );

						polylineResult.Vertices.AddRange( PointUtil.CreateClone( first.Vertices ) );
						polylineResult.Vertices.Reverse();
						polylineResult.Vertices.RemoveAt( 0 );
						polylineResult.Vertices.InsertRange( 0, PointUtil.CreateClone( second.Vertices ) );
					}
				}

				// This is mo's result, the newly built polyline, or null.
				return polylineResult;
			}

			// Closed polylines, or polylines with fewer than two vertices, are not joined and give
			// null.
			return null;
		}

		/// <summary>
		/// gsPolyline object and gsPath object are passed in, they are joined and united in this method when the joining condition is met
		/// </summary>
		private static IxtadorShape JoinPolylineAndPath( IxtadorPolyline first, IxtadorPath second, az joinCase, float maxDistance, ClosingOption option ) {
			// pointList refers to first's own vertex list. Every branch reverses or trims a
			// CreateClone copy, never this list itself.
			List<IxtadorPoint> pointList = first.Vertices;
			List<IxtadorPoint> vertices;
			IxtadorPath pathResult = null;

			// Used only when the joining subpath of the path is not a polyline subpath, so a new
			// polyline subpath has to be built.
			List<IxtadorPoint> pointListNew = new List<IxtadorPoint>();
			// An empty path or an empty polyline gives null.
			if ( second.SubpathList.Count > 0 ) {
				if ( pointList.Count > 0 ) {
					// p0 is the path's start and p1 is the end point of its last subpath.
					IxtadorPoint p0 = second.StartPointOfPath;
					IxtadorPoint p1 = second.SubpathList[ second.SubpathList.Count - 1 ].SubpathEndPoint;

					// Case ah joins the polyline's start to the path's start: the reversed
					// polyline goes in front of the path, so its start lies next to p0.
					if ( joinCase == az.ah ) {
						if ( option == ClosingOption.ExtendOrTrim ) {
							pathResult = mv( first, second, maxDistance, av.ah );
						}
						if ( option == ClosingOption.JoinWithLine || ( pathResult == null && option == ClosingOption.ExtendOrTrim ) ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							// If the first subpath is already a polyline subpath, the reversed
							// vertices are prepended to its polyline and written back with
							// SetShape. Otherwise a new polyline subpath ending on p0 is inserted
							// before it, so the path stays continuous. In both cases
							// StartPointOfPath moves to the new first vertex, because the path now
							// begins there.
							if ( pathResult.SubpathList[ 0 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, 0 );
								vertices.Reverse();
								po.Vertices.InsertRange( 0, vertices );
								pathResult.SubpathList[ 0 ].SetShape( po );
								pathResult.StartPointOfPath = po.Vertices[ 0 ].Clone2D();
							}
							else {
								vertices.Reverse();
								pointListNew.AddRange( vertices );
								pointListNew.Add( p0.Clone2D() );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Insert( 0, sp );
								pathResult.StartPointOfPath = pointListNew[ 0 ].Clone2D();
							}
						}
						else if ( option == ClosingOption.ShiftOneEnd ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							if ( pathResult.SubpathList[ 0 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, 0 );
								// ShiftOneEnd removes the polyline's start before reversing, so
								// its second vertex connects directly to the path. With a
								// one-vertex polyline nothing is left to add, and in the else
								// branch the new subpath then holds only p0.
								vertices.RemoveAt( 0 );
								vertices.Reverse();
								po.Vertices.InsertRange( 0, vertices );
								pathResult.SubpathList[ 0 ].SetShape( po );
								pathResult.StartPointOfPath = po.Vertices[ 0 ].Clone2D();
							}
							else {
								vertices.RemoveAt( 0 );
								vertices.Reverse();
								pointListNew.AddRange( vertices );
								pointListNew.Add( p0.Clone2D() );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Insert( 0, sp );
								pathResult.StartPointOfPath = pointListNew[ 0 ].Clone2D();
							}
						}
					}

					else if ( joinCase == az.ac ) {
						if ( option == ClosingOption.ExtendOrTrim ) {
							pathResult = mv( first, second, maxDistance, av.ac );
						}
						if ( option == ClosingOption.JoinWithLine || ( pathResult == null && option == ClosingOption.ExtendOrTrim ) ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							if ( pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, pathResult.SubpathList.Count - 1 );
								po.Vertices.AddRange( vertices );
								pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SetShape( po );
							}
							else {
								// The new subpath begins at p1, so it continues from where the
								// path ended.
								pointListNew.Add( p1.Clone2D() );
								pointListNew.AddRange( vertices );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Add( sp );
							}
						}
						else if ( option == ClosingOption.ShiftOneEnd ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							if ( pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, pathResult.SubpathList.Count - 1 );
								// Index 0 is the polyline's start, which is the end being joined.
								vertices.RemoveAt( 0 );
								po.Vertices.AddRange( vertices );
								pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SetShape( po );
							}
							else {
								pointListNew.Add( p1.Clone2D() );
								vertices.RemoveAt( 0 );
								pointListNew.AddRange( vertices );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Add( sp );
							}
						}
					}

					else if ( joinCase == az.ae ) {
						if ( option == ClosingOption.ExtendOrTrim ) {
							pathResult = mv( first, second, maxDistance, av.ae );
						}
						if ( option == ClosingOption.JoinWithLine || ( pathResult == null && option == ClosingOption.ExtendOrTrim ) ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							if ( pathResult.SubpathList[ 0 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, 0 );
								po.Vertices.InsertRange( 0, vertices );
								pathResult.SubpathList[ 0 ].SetShape( po );
								pathResult.StartPointOfPath = po.Vertices[ 0 ].Clone2D();
							}
							else {
								pointListNew.AddRange( vertices );
								pointListNew.Add( p0.Clone2D() );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Insert( 0, sp );
								pathResult.StartPointOfPath = pointListNew[ 0 ].Clone2D();
							}
						}
						else if ( option == ClosingOption.ShiftOneEnd ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							if ( pathResult.SubpathList[ 0 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, 0 );
								// Here the joining end is the polyline's last vertex, so that
								// vertex is the one removed.
								vertices.RemoveAt( vertices.Count - 1 );
								po.Vertices.InsertRange( 0, vertices );
								pathResult.SubpathList[ 0 ].SetShape( po );
								pathResult.StartPointOfPath = po.Vertices[ 0 ].Clone2D();
							}
							else {
								vertices.RemoveAt( vertices.Count - 1 );
								pointListNew.AddRange( vertices );
								pointListNew.Add( p0.Clone2D() );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Insert( 0, sp );
								pathResult.StartPointOfPath = pointListNew[ 0 ].Clone2D();
							}
						}
					}

					else if ( joinCase == az.ag ) {
						if ( option == ClosingOption.ExtendOrTrim ) {
							pathResult = mv( first, second, maxDistance, av.ag );
						}
						if ( option == ClosingOption.JoinWithLine || ( pathResult == null && option == ClosingOption.ExtendOrTrim ) ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							if ( pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, pathResult.SubpathList.Count - 1 );
								vertices.Reverse();
								po.Vertices.AddRange( vertices );
								pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SetShape( po );
							}
							else {
								pointListNew.Add( p1.Clone2D() );
								vertices.Reverse();
								pointListNew.AddRange( vertices );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Add( sp );
							}
						}
						else if ( option == ClosingOption.ShiftOneEnd ) {
							pathResult = ( IxtadorPath ) second.Clone();
							vertices = PointUtil.CreateClone( pointList );
							if ( pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SubpathType == SubpathType.PolylineSubpath ) {
								IxtadorPolyline po = ( IxtadorPolyline ) nf( pathResult, pathResult.SubpathList.Count - 1 );
								// The last vertex is removed before reversing, so the joining end,
								// not the far end, is dropped.
								vertices.RemoveAt( vertices.Count - 1 );
								vertices.Reverse();
								po.Vertices.AddRange( vertices );
								pathResult.SubpathList[ pathResult.SubpathList.Count - 1 ].SetShape( po );
							}
							else {
								pointListNew.Add( p1.Clone2D() );
								vertices.RemoveAt( vertices.Count - 1 );
								vertices.Reverse();
								pointListNew.AddRange( vertices );
								PolylineSubpath sp = new PolylineSubpath( pointListNew );
								pathResult.SubpathList.Add( sp );
							}
						}
					}
				}
			}

			// Null when the path has no subpaths, the polyline has no vertices, or joinCase or
			// option is not handled. With ExtendOrTrim this is mv's result whenever that result is
			// not null.
			return pathResult;
		}

	}
}

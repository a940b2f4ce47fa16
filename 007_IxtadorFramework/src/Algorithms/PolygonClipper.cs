/*
 * Combines closed polylines by polygon clipping. Each polyline's vertices become a Polygon, the
 * polygons are folded together pairwise with Polygon.Clip, and the resulting chain of polygons is
 * turned back into closed polylines. One entry point folds a single list by union or xor. The
 * other unions each of two lists and then subtracts one result from the other. Both entry points
 * reset the static Node.Count when they finish, so each call starts with that counter at zero.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Defines the polygon clipping using Greiner Hormann method
    /// </summary>
    public sealed class PolygonClipper
    {
        /// <summary>
        /// Perform Polygon clippping on the shape list
        /// </summary>
        public static IList<IxtadorPolyline> PolygonClip(IList<IxtadorPolyline> polylineList, ClipOperation clippingType)
        {
            // This list is returned empty when the operation is neither Xor nor Union, or when
            // clipping leaves no polygon.
            List<IxtadorPolyline> shapeList = new List<IxtadorPolyline>();
            Polygon polygon = null;

            if (clippingType == ClipOperation.Xor || clippingType == ClipOperation.Union)
            {
                polygon = UnionPolygons(polylineList, clippingType);
            }

            if (polygon != null)
            {
                shapeList = ConvertToPolyline(polygon);
            }


            // Node.Count is static and shared by every call, so it is reset here even when nothing
            // was clipped.
            Node.Count = 0;

            return shapeList;
        }

        /// <summary>
        /// Subtracts one group of polylines from the other. Only ASubtractB and BSubtractA produce
        /// output; any other operation returns an empty list.
        /// </summary>
        public static IList<IxtadorPolyline> PolygonClip(IList<IxtadorPolyline> polylineListA, IList<IxtadorPolyline> polylineListB, ClipOperation clippingType)
        {
            IList<IxtadorPolyline> shapeList = new List<IxtadorPolyline>();
            Polygon polygon = null;

            if (clippingType == ClipOperation.ASubtractB || clippingType == ClipOperation.BSubtractA)
            {
                polygon = SubtractPolygons(polylineListA, polylineListB, clippingType);
            }

            if (polygon != null)
            {
                shapeList = ConvertToPolyline(polygon);
            }
            
            Node.Count = 0;

            return shapeList;
        }

        #region private helper functions

        /// <summary>
        /// Union the polygons
        /// </summary>
        /// <param name="plRedraw">The polylines to combine.</param>
        /// <param name="clip">The clipping operation.</param>
        /// <returns>The combined polygon.</returns>
        private static Polygon UnionPolygons(IList<IxtadorPolyline> plRedraw, ClipOperation clip)
        {
            // The fold runs left to right: for polylines P0, P1 and P2 the result is (P0 clip P1)
            // clip P2. plRedraw must hold at least one polyline, because index 0 is read without a
            // check.
            Polygon PolyUnion = null;
            if (clip == ClipOperation.Xor)
            {
                PolyUnion = ConvertPolylineToPolygon(plRedraw[0]);
                for (int i = 1; i < plRedraw.Count; ++i)
                {
                    Polygon poly2 = ConvertPolylineToPolygon(plRedraw[i]);
                    PolyUnion = PolyUnion.Clip(poly2, clip);

                    // Under Xor, a null intermediate result ends the fold and null is returned,
                    // which PolygonClip turns into an empty list.
                    if (PolyUnion == null)
                        break;
                }
            }
            else
            {
                PolyUnion = ConvertPolylineToPolygon(plRedraw[0]);
                for (int i = 1; i < plRedraw.Count; ++i)
                {
                    Polygon poly2 = ConvertPolylineToPolygon(plRedraw[i]);
                    PolyUnion = PolyUnion.Clip(poly2, clip);
                }
            }
            return PolyUnion;
        }

        /// <summary>
        /// Each list is unioned on its own first, and an empty list gives null instead of a
        /// polygon.
        /// </summary>
        private static Polygon SubtractPolygons(IList<IxtadorPolyline> polylineListA, IList<IxtadorPolyline> polylineListB, ClipOperation clip)
        {
            Polygon result = null;

            // Perform the union operation of the polygons in ShapeListA
            var pUnionSelectable = polylineListA.Count > 0 ? UnionPolygons(polylineListA, ClipOperation.Union) : null;

            // Then perform the union operation of polygons in ShapeListB
            var pUnionAnnot = polylineListB.Count > 0 ? UnionPolygons(polylineListB, ClipOperation.Union) : null;

            // Subtract polygons.
            if (pUnionSelectable != null && clip == ClipOperation.ASubtractB)
            {
                // With both unions present, the result is A minus B; with no union for B, A's
                // union is returned unchanged.
                result = pUnionSelectable;
                if (pUnionAnnot != null)
                {
                    result = pUnionSelectable.Clip(pUnionAnnot, clip);
                }
            }
            else if (pUnionAnnot != null)
            {
                result = pUnionAnnot;
                if (pUnionSelectable != null)
                {
                    // BSubtractA is carried out as ASubtractB with the operands swapped, so B's
                    // union is the left operand and A's union the right.
                    result = pUnionAnnot.Clip(pUnionSelectable, ClipOperation.ASubtractB);
                }
            }
            return result;

        }

        /// <summary>
        /// The polygon is built with a null constructor argument and gets one AddNode call per
        /// vertex, in list order, each with the same companion point (0, 0) and a third argument of
        /// 0.
        /// </summary>
        private static Polygon ConvertPolylineToPolygon(IxtadorPolyline polyline)
        {
            NodePoint pNext = new NodePoint();
            NodePoint pCurrent = new NodePoint(0, 0);
            Polygon Pin = new Polygon(null);

            for (int j = 0; j < polyline.Vertices.Count; ++j)
            {
                // Vertex coordinates are widened to double here, and ConvertToPolyline narrows
                // them back to float.
                NodePoint temp = new NodePoint((double)polyline.Vertices[j].X,
                    (double)polyline.Vertices[j].Y);
                pNext = new NodePoint(temp.X, temp.Y);

                Pin.AddNode(pNext, pCurrent, 0);
            }

            return Pin;
        }

        /// <summary>
        /// Convert the Polygons into shape type using the nodes in the polygons.
        /// </summary>
        /// <param name="Pout">Polygon pointer which contains the polygon after
        /// clipping operation</param>
        private static List<IxtadorPolyline> ConvertToPolyline(Polygon Pout)
        {
            List<IxtadorPolyline> polylineList = new List<IxtadorPolyline>();

            Node current = null;

            // A null FirstNode on Pout skips the loop and gives an empty list.
            current = Pout.FirstNode;

            // head is used to locate the starting and ending node of each polygon
            Node Head = current;

            while (current != null)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                NodePoint point = Head.CurrentPoint;
                polyline.Vertices.Add(new IxtadorPoint((float)point.X, (float)point.Y));

                Head = Head.Next;
                // The nodes of one polygon form a ring linked by Next. The walk stops when it gets
                // back to the polygon's first node, so a ring A→B→C→A yields the vertices A, B and
                // C once each.
                while (Head != current)
                {
                    point = Head.CurrentPoint;
                    polyline.Vertices.Add(new IxtadorPoint((float)point.X, (float)point.Y));
                    Head = Head.Next;
                }
                // The first vertex is not added again at the end; the Closed flag marks the
                // outline as a loop.
                polyline.Closed = true;
                polylineList.Add(polyline);

                // move to next polygon
                Polygon p = current.NextPolygon;
                // Polygons are chained through NextPolygon, and a null link ends the outer loop.
                if (p != null)
                {
                    current = p.FirstNode;
                    Head = current;
                }
                else
                    current = null;
            }

            return polylineList;
        }

        #endregion
    }
}

/*
 * Writes a drawing's shapes as a flat binary stream of fixed-size records, each made by
 * marshalling the single reused tag struct into a byte buffer. OnBeforeWritingShapes takes the
 * lower-left corner of the document bounding box as the origin and writes a start record. The
 * shape callbacks then turn every shape into point records whose coordinates are offset from that
 * origin, multiplied by Scale and truncated to int. OnAfterWrittenShapes writes an end record and
 * closes the writer. Lines, polylines and Bezier segments write records directly. Text, arcs,
 * spirals and similar shapes are exploded into simpler shapes and sent back through WriteShape.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Algorithms;
using Ixtador.Conversion.Files.Misc;
using System.Runtime.InteropServices;

namespace Ixtador.Conversion.Files.Writers
{
    [FileConversionComponent(ConversionType.Write, typeof(DigWriter), "DIG")]
    public class DigWriter : FileWriter
    {
        /// <summary>
        /// Created in Initialize. It stays null if the stream could not be wrapped, which is why
        /// OnAfterWrittenShapes checks it before closing.
        /// </summary>
        BinaryWriter digBinWriter;
        /// <summary>
        /// One record reused for every write: each writer method calls SetParameters on it and then
        /// WriteDig copies its current contents out.
        /// </summary>
        TagDig tag;
        /// <summary>
        /// Scratch buffer sized in the constructor to the marshalled size of TagDig, so each
        /// WriteDig writes exactly one record of byteSize bytes.
        /// </summary>
        byte[] bytes;
        int byteSize;
        /// <summary>
        /// Origin subtracted from every written coordinate. It is replaced by the bounding box's
        /// lower-left point before any shape is written.
        /// </summary>
        IxtadorPoint pnt_DWG_LLC;
        /// <summary>
        /// ctor
        /// </summary>
        public DigWriter()
            : base()
        {
            pnt_DWG_LLC = new IxtadorPoint();

            tag.ElementType = 55;
            tag.I1 = 0;
            tag.I2 = 0;
            tag.I3 = 0;
            tag.I4 = 0;
            tag.I5 = 0;
            tag.I6 = 0;
            tag.B = 1;
            // Marshal.SizeOf gives the unmanaged layout size, which is the size StructureToPtr
            // fills. This keeps the buffer and the record length in step.
            byteSize = Marshal.SizeOf(typeof(TagDig));
            bytes = new byte[byteSize];

        }
        /// <summary>
        /// Returns false instead of throwing when the BinaryWriter cannot be created over
        /// WritingStream.
        /// </summary>
        protected override bool Initialize()
        {
            bool t = true;
            try
            {
                digBinWriter = new BinaryWriter(WritingStream);
            }
            catch (IOException)
            {
                t = false;
            }
            return t;
        }

        protected override void OnBeforeWritingShapes()
        {
            base.OnBeforeWritingShapes();
            // Coordinates are written relative to this corner, so the lowest, leftmost point of
            // the drawing maps to (0,0).
            IxtadorRectangle oRect = this.DocumentOfShapes.DocumentBoundingBox;
            pnt_DWG_LLC = oRect.LowerLeftPoint;

            tag.SetParameters(7, 0, 0, 0, 0, 0, 0, 0, 0);//문서시작
            WriteDig();

        }
        protected override void OnBeforeWritingLayer()
        {
            base.OnBeforeWritingLayer();
        }

        protected override void OnAfterWrittenLayer()
        {
            base.OnAfterWrittenLayer();
        }

        protected override void OnAfterWrittenShapes()
        {
            // The end-of-document record's first parameter is the character code of '#'.
            byte arrowDef = Convert.ToByte('#');
            tag.SetParameters(arrowDef, 0, 0, 0, 0, 0, 0, 0, 0);//문서끝
            WriteDig();

            if (digBinWriter != null)
            {
                // Closing the BinaryWriter also closes WritingStream.
                digBinWriter.Close();
            }
        }
        protected override void WriteShapeBarcode(IxtadorBarcode barcode)
        {
            IxtadorBarcode barcodeClone = (IxtadorBarcode)barcode.Clone();
            this.ExplodeAndWriteShape(barcodeClone);
        }
        protected override void WriteShapeBezierPath(IxtadorBezierPath bezierPath)
        {
            int offset = 0;
            List<IxtadorPoint> Points = new List<IxtadorPoint>();
            // Consecutive cubic segments share their end points, so the start index advances by 3
            // per segment. For example, 7 control points give 2 segments: points 0..3 and 3..6.
            int nPart = bezierPath.ControlPoints.Count / 3;
            for (int n = 0; n < nPart; n++)
            {
                Points.Add(bezierPath.ControlPoints[offset]);
                Points.Add(bezierPath.ControlPoints[offset + 1]);
                Points.Add(bezierPath.ControlPoints[offset + 2]);
                Points.Add(bezierPath.ControlPoints[offset + 3]);
                WriteBezier(Points);
                offset += 3;
                // The list is cleared so that each WriteBezier call receives exactly four points.
                Points.Clear();                
            }
        }
        protected override void WriteShapeCircle(IxtadorEllipticalArc circle)
        {
            // The cast does not copy. The caller's shape receives the Ellipse manipulator before
            // WriteShapeEllipticalArc clones and explodes it.
            IxtadorEllipticalArc ret = (IxtadorEllipticalArc)circle;
            ret.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
            this.WriteShapeEllipticalArc(circle);
        }
        protected override void WriteShapeCircularArc(IxtadorEllipticalArc circularArc)
        {
            IxtadorEllipticalArc ret = (IxtadorEllipticalArc)circularArc;
            ret.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
            this.WriteShapeEllipticalArc(circularArc);
        }
        protected override void WriteShapeDot(IxtadorDot dot)
        {
        }
        protected override void WriteShapeEllipse(IxtadorEllipticalArc ellipse)
        {
            IxtadorEllipticalArc ret = (IxtadorEllipticalArc)ellipse;
            ret.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
            this.WriteShapeEllipticalArc(ellipse);
        }
        protected override void WriteShapeEllipticalArc(IxtadorEllipticalArc ellipticalArc)
        {
            IxtadorEllipticalArc clonedEllipticalArc = (IxtadorEllipticalArc)ellipticalArc.Clone();
            // Exploding works on a clone, so the caller's arc is never replaced by its exploded
            // parts.
            this.ExplodeAndWriteShape(clonedEllipticalArc);
        }
        protected override void WriteShapeGroup(IxtadorGroup group)
        {
            IEnumerator<IxtadorShape> enumerator = group.ShapeList.GetEnumerator();
            while (enumerator.MoveNext())
                this.WriteShape(enumerator.Current);
        }
        protected override void WriteShapeHatch(IxtadorHatch hatch)
        {
            // Unlike the other exploding writers, this one passes the caller's hatch itself, not a
            // clone.
            IxtadorHatch hatchClone = (IxtadorHatch)hatch;
            this.ExplodeAndWriteShape(hatchClone);
        }
        protected override void WriteShapeImage(IxtadorImage image)
        {
        }
        protected override void WriteShapeLine(IxtadorLine line)
        {
            // Offset then scale, truncated toward zero when cast below. With origin (10,20), Scale
            // 2 and start point (15,20.4), this gives sx=10 and sy=0.8, which is written as
            // (10,0).
            float sx = (line.StartPoint.X - pnt_DWG_LLC.X) * this.Scale;
            float sy = (line.StartPoint.Y - pnt_DWG_LLC.Y) * this.Scale;
            float ex = (line.EndPoint.X - pnt_DWG_LLC.X) * this.Scale;
            float ey = (line.EndPoint.Y - pnt_DWG_LLC.Y) * this.Scale;
            // A point that lands exactly on (0,0) after offsetting and scaling writes no record.
            // The start point carries the first-point flag, so every line begins a new run of
            // points.
            if (sx != 0 || sy != 0)
            {
                tag.SetParameters(71, (int)sx, (int)sy, 0, 0, 0, 0, 0, 1);//첫점일 때 1, 아닌 경우 0
                WriteDig();
            }
            if (ex != 0 || ey != 0)
            {
                tag.SetParameters(71, (int)ex, (int)ey, 0, 0, 0, 0, 0, 0);
                WriteDig();
            }
        }
        protected override void WriteShapeLogo(IxtadorLogo logo)
        {
            IxtadorLogo kr = (IxtadorLogo)logo.Clone();
            this.ExplodeAndWriteShape(kr);
        }
        protected override void WriteShapePath(IxtadorPath path)
        {
            IList<Subpath> subpathList = path.SubpathList;

            for (int i = 0; i < subpathList.Count; i++)
            {
                IxtadorShape shape = null;

                // Each subpath builds its shape from where the previous one ended. Only the first
                // starts at StartPointOfPath, so the pieces join end to end.
                if (i == 0)
                    shape = subpathList[i].GetShape(path.StartPointOfPath);
                else
                    shape = subpathList[i].GetShape(subpathList[i - 1].SubpathEndPoint);

                if (shape != null)
                {
                    switch (shape.ShapeType)
                    {
                        case IxtadorShapeType.Polyline:
                            this.WriteShapePolyline((IxtadorPolyline)shape);
                            break;
                        case IxtadorShapeType.BezierPath:
                            this.WriteShapeBezierPath((IxtadorBezierPath)shape);
                            break;
                        case IxtadorShapeType.EllipticalArc:
                            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
                            // Arcs carrying the CircularArc manipulator go through
                            // WriteShapeCircularArc, which swaps in the Ellipse manipulator before
                            // exploding. Subpath shapes of any type not listed here write nothing.
                            if (arc.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc))
                                this.WriteShapeCircularArc(arc);
                            else
                                this.WriteShapeEllipticalArc(arc);
                            break;
                        default:
                            break;
                    }
                }
            }
            // The closing segment is written as a separate line. Its start point gets the
            // first-point flag, so it starts its own run.
            if (path.Closed == true)
            {
                IxtadorLine line = new IxtadorLine();
                line.StartPoint = path.SubpathList[path.SubpathList.Count - 1].SubpathEndPoint;
                line.EndPoint = path.StartPointOfPath;
                this.WriteShapeLine(line);
            }
        }
        protected override void WriteShapePolarArray(IxtadorPolarArray polarArray)
        {
            if (polarArray.RotateEachItem == true)
            {
                IList<IxtadorShape> cloneShapes;

                // A deep clone lets the loop rotate the copies repeatedly without touching the
                // array's own shapes.
                cloneShapes = ShapeUtil.CreateDeepClone(polarArray.BasicShapeList);
                float numberOfItems = polarArray.NumberOfItems;
                float angle = polarArray.AngleBetweenItems;
                IxtadorPoint center = polarArray.Center;

                for (int i = 0; i < numberOfItems; i++)
                {
                    this.WriteShapeList(cloneShapes);
                    // Rotation builds up on the same clones. With 4 items and 90 degrees, they are
                    // written at 0, 90, 180 and 270 degrees.
                    Ixtador.Framework.Util.ShapeUtil.Rotate(cloneShapes, angle, center);
                }
            }
            else
            {
                IList<IxtadorShape> cloneShapes;
                IxtadorPoint movePoint;

                cloneShapes = Ixtador.Framework.Util.ShapeUtil.CreateDeepClone(polarArray.BasicShapeList);
                // The items keep their orientation. Only the base point is rotated about the
                // center, and the clones are moved by how far it shifted.
                movePoint = polarArray.ShapeListBasePoint.Clone2D();
                IxtadorPoint prevMovePoint = polarArray.ShapeListBasePoint.Clone2D();

                float numberOfItems = polarArray.NumberOfItems;
                float angle = polarArray.AngleBetweenItems;
                IxtadorPoint center = polarArray.Center;

                for (int i = 0; i < numberOfItems; i++)
                {
                    this.WriteShapeList(cloneShapes);

                    // movePoint keeps its previous rotations, so the angle builds up each step.
                    // prevMovePoint holds the last position, so each Move applies just one step's
                    // offset.
                    movePoint.Rotate(angle, center);

                    Ixtador.Framework.Util.ShapeUtil.Move(cloneShapes, movePoint.X - prevMovePoint.X, movePoint.Y - prevMovePoint.Y);

                    prevMovePoint.Copy(movePoint);
                }
            }
        }
        protected override void WriteShapePathText(IxtadorPathText pathText)
        {
            IxtadorPathText pathTextClone = (IxtadorPathText)pathText.Clone();
            this.ExplodeAndWriteShape(pathTextClone);
        }
        protected override void WriteShapePolyline(IxtadorPolyline polyline)
        {
            float sx, sy, ex, ey;
            int cntPOint;
            bool closed = true;

            List<IxtadorPoint> Points = polyline.Vertices;

            cntPOint = Points.Count;
            // An empty vertex list writes nothing and also skips the closing step below.
            if (cntPOint > 0)
            {
                //1번
                sx = (Points[0].X - pnt_DWG_LLC.X) * this.Scale;
                sy = (Points[0].Y - pnt_DWG_LLC.Y) * this.Scale;
                if (sx != 0 || sy != 0)
                {
                    // Only the first vertex carries the first-point flag of 1. Every later vertex,
                    // including the closing repeat, uses 0.
                    tag.SetParameters(71, (int)sx, (int)sy, 0, 0, 0, 0, 0, 1);
                    WriteDig();
                }

            }
            //2번~끝
            for (int i = 1; i < cntPOint; i++)
            {
                ex = (Points[i].X - pnt_DWG_LLC.X) * this.Scale;
                ey = (Points[i].Y - pnt_DWG_LLC.Y) * this.Scale;
                if (ex != 0 || ey != 0)
                {
                    tag.SetParameters(71, (int)ex, (int)ey, 0, 0, 0, 0, 0, 0);
                    WriteDig();
                }
            }

            /////////////////////////////////////////////
            // 폐합처리
            if (polyline.Closed == closed && cntPOint > 0)
            {
                ex = (Points[0].X - pnt_DWG_LLC.X) * this.Scale;
                ey = (Points[0].Y - pnt_DWG_LLC.Y) * this.Scale;
                if (ex != 0 || ey != 0)
                {
                    tag.SetParameters(71, (int)ex, (int)ey, 0, 0, 0, 0, 0, 0);
                    WriteDig();
                }
            }
        }
        protected override void WriteShapeRectangularArray(IxtadorRectangularArray rectangularArray)
        {
            // The array is already expanded into its individual shapes, so each one is written in
            // turn.
            this.WriteShapeList(rectangularArray.ExplodedArrayShapes);
        }
        protected override void WriteShapeSimpleText(IxtadorSimpleText simpleText)
        {
            IxtadorSimpleText simpleTextClone = (IxtadorSimpleText)simpleText.Clone();
            this.ExplodeAndWriteShape(simpleTextClone);
        }
        protected override void WriteShapeText(IxtadorText text)
        {
            IxtadorText textClone = (IxtadorText)text.Clone();
            this.ExplodeAndWriteShape(textClone);
        }
        protected override void WriteShapeSpiral(IxtadorSpiral spiral)
        {
            IxtadorSpiral spiralClone = (IxtadorSpiral)spiral.Clone();
            this.ExplodeAndWriteShape(spiralClone);
        }
        protected override void WriteShapeThreeDFace(Ixtador3DFace threeDFace)
        {
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            // The first corner is added again to close the triangle. Only X and Y are used when
            // writing, so the face is flattened onto the plane.
            polyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());
            polyline.Vertices.Add(threeDFace.SecondCornerPoint.Clone());
            polyline.Vertices.Add(threeDFace.ThirdCornerPoint.Clone());
            polyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());
            this.WriteShapePolyline(polyline);
        }

        void WriteBezier(IList<IxtadorPoint> Points)
        {
            float sx, sy, ex, ey;

            //1번
            sx = (Points[0].X - pnt_DWG_LLC.X) * this.Scale;
            sy = (Points[0].Y - pnt_DWG_LLC.Y) * this.Scale;
            // Each segment writes its own start point with the first-point flag. In a
            // multi-segment path, every segment therefore starts a new run.
            if (sx != 0 || sy != 0)
            {
                tag.SetParameters(71, (int)sx, (int)sy, 0, 0, 0, 0, 0, 1);//첫점일 때 1, 아닌 경우 0
                WriteDig();
            }
            // When both handles sit on their anchors, the curve is a straight line. Only the end
            // point is written, and no exploding is done.
            if (Points[0].EqualXY(Points[1]) && Points[2].EqualXY(Points[3]))
            {
                ex = (Points[3].X - pnt_DWG_LLC.X) * this.Scale;
                ey = (Points[3].Y - pnt_DWG_LLC.Y) * this.Scale;
                if (ex != 0 || ey != 0)
                {
                    tag.SetParameters(71, (int)ex, (int)ey, 0, 0, 0, 0, 0, 0);
                    WriteDig();
                }
            }            
            else
            {
                // A one-segment Bezier path is built from clones of the four points, so exploding
                // it does not alter the caller's control points.
                IxtadorBezierPath bp = (IxtadorBezierPath)Ixtador.Framework.Factory.ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                bp.ControlPoints.Add(Points[0].Clone());
                bp.ControlPoints.Add(Points[1].Clone());
                bp.ControlPoints.Add(Points[2].Clone());
                bp.ControlPoints.Add(Points[3].Clone());

                // GetExplode returns null when MinSegmentSizeToExplode is zero, and the loop then
                // writes nothing.
                IxtadorPolyline pl = GetExplode(bp);  
                
                for (int i = 0; pl != null && i < pl.Vertices.Count; i++)
                {
                    ex = (pl.Vertices[i].X - pnt_DWG_LLC.X) * this.Scale;
                    ey = (pl.Vertices[i].Y - pnt_DWG_LLC.Y) * this.Scale;
                    if (ex != 0 || ey != 0)
                    {
                        tag.SetParameters(71, (int)ex, (int)ey, 0, 0, 0, 0, 0, 0);
                        WriteDig();
                    }
                }
            }
        }

        IxtadorPolyline GetExplode(IxtadorShape shape)
        {
            IxtadorPolyline pl = null;

            if (this.MinSegmentSizeToExplode != 0)
            {
                ShapeExplodeResult expResult = ShapeExploder.ExplodeShapes(shape, ExplodeOption.None, true, this.MinSegmentSizeToExplode);
                foreach (IxtadorShape s in expResult.ResultShapes)
                {
                    // When the explode returns several shapes, only the last one is kept, and it
                    // is cast to a polyline.
                    pl = (IxtadorPolyline)s;
                }
            }

            return pl;
        }

        void ExplodeAndWriteShape(IxtadorShape shape)
        {
            IxtadorShape shp = null;

            // With MinSegmentSizeToExplode at zero, nothing is exploded and the shape writes no
            // records.
            if (this.MinSegmentSizeToExplode != 0)
            {
                // ToUnSupportingTypes is passed here, and each resulting shape goes back through
                // WriteShape. A result of a type this writer handles directly is written by its
                // own method.
                ShapeExplodeResult expResult = ShapeExploder.ExplodeShapes(shape, ExplodeOption.ToUnSupportingTypes, true, this.MinSegmentSizeToExplode);
                foreach (IxtadorShape s in expResult.ResultShapes)
                {
                    shp = s;
                    this.WriteShape(shp);
                }
            }
        }

        void WriteDig()
        {
            // The buffer is pinned so its address stays fixed while StructureToPtr copies the
            // tag's fields into it. It is unpinned before the managed write.
            GCHandle uHandle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(tag, uHandle.AddrOfPinnedObject(), false);
            uHandle.Free();
            digBinWriter.Write(bytes, 0, byteSize);
        }
    }
}

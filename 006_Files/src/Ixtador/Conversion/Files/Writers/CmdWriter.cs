using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;
using Ixtador.Framework.Shapes.Manipulator;

using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers.Cmd;
using Ixtador.Conversion.Files.EventArguments;

namespace Ixtador.Conversion.Files.Writers
{
    /// <summary>
    /// Implements shape output to CMD (command) file.
    /// </summary>
    [FileConversionComponent(ConversionType.Write, typeof(CmdWriter), "CMD")]
    public sealed class CmdWriter : FileWriter
    {
        #region Properties

        /// <summary>
        /// Occurs when hatched text is found.
        /// </summary>
        public event EventHandler<FoundNewHatchedTextEventArgs> HatchedTextFound;

        #endregion //Properties

        #region Private Data

        /// <summary>
        /// Writing position in CMD output file.
        /// </summary>
        private IxtadorPoint cursorPosition;

        /// <summary>
        /// Stream-Writer, which writes the command lines to the output stream.
        /// </summary>
        private StreamWriter streamWriter;

        /// <summary>
        /// Indicates, if the increments should be limited to the largest step in each direction.
        /// </summary>
        private bool enableWriteLimit = false;

        /// <summary>
        /// Provides the formatting for writing of floating point values.
        /// </summary>
        private string toStringFormatForFloatingPoints;

        /// <summary>
        /// Holds the non overlapping already written x-increment, so that
        /// only and exactly the essential increment is written.
        /// </summary>
        private float nonOverlappedIncrementXValue;

        /// <summary>
        /// Holds the non overlapping already written y-increment, so that
        /// only and exactly the essential increment is written.
        /// </summary>
        private float nonOverlappedIncrementYValue;

        /// <summary>
        /// Largest increment in the X direction.
        /// </summary>
        private float largestStepInXDirection;

        /// <summary>
        /// Largest increment in the Y direction.
        /// </summary>
        private float largestStepInYDirection;

        /// <summary>
        /// The index of the layer that is being written currently.
        /// </summary>
        private int layerIndex;

        /// <summary>
        /// Custom commands that should be inserted before all shapes and after all shapes are written.
        /// </summary>
        private IList<string> customCommands;

        #endregion //Private Data

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CmdWriter class.
        /// </summary>
        public CmdWriter()
            : base()
        {
            cursorPosition = new IxtadorPoint();
            this.WriterSettingInstance = new CmdWriterSetting();

            // Both event-argument objects share one list instance, and WriteCustomCommands clears
            // it after output, so commands are consumed once by whichever hook writes first.
            CustomCommandsInsertingEventArgs cCommandsInsertingEventArugmentsInstance = new CustomCommandsInsertingEventArgs();
            customCommands = new List<string>();
            cCommandsInsertingEventArugmentsInstance.CustomCommands = customCommands;
            cCommandsInsertingEventArugmentsInstance.WriterType = FileWriterType.Cmd;
            this.CustomCommandsInsertingInstance = cCommandsInsertingEventArugmentsInstance;

            LayerWiseCustomCommandsInsertingEventArgs lCustomCommandsEventArgsInstance = new LayerWiseCustomCommandsInsertingEventArgs();
            lCustomCommandsEventArgsInstance.CustomCommands = customCommands;
            lCustomCommandsEventArgsInstance.WriterType = FileWriterType.Cmd;
            this.LayerWiseCustomCommandsInsertingInstance = lCustomCommandsEventArgsInstance;

        }

        #endregion //Constructor

        #region Protected Memebers

        /// <summary>
        /// Initialize the CMD writer with settings read from parameter file.
        /// </summary>
        /// <returns>Returns true if successful, false otherwise.</returns>
        protected override bool Initialize()
        {
            bool result = true;

            try
            {
                this.streamWriter = new StreamWriter(this.WritingStream);
            }
            catch (IOException)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Creates CMD header in output file.
        /// </summary>
        protected override void OnBeforeWritingShapes()
        {
            base.OnBeforeWritingShapes();

            // A format like "F3" fixes the decimal places to WritingAccuracy, the same precision
            // used in rounding, so values written from the rounded numbers match them.
            String toStringFormat = "F" + this.WritingAccuracy.ToString(CultureInfo.InvariantCulture);
            this.toStringFormatForFloatingPoints = toStringFormat;

            this.largestStepInXDirection = ((CmdWriterSetting)this.WriterSettingInstance).LargestWritingStepXDirection;
            this.largestStepInYDirection = ((CmdWriterSetting)this.WriterSettingInstance).LargestWritingStepYDirection;
            this.enableWriteLimit = ((CmdWriterSetting)this.WriterSettingInstance).EnableWritingLimit;

            if (this.streamWriter != null)
            {
                this.WriteListDataHeader();

                // Write custom commands if any inserted.
                this.customCommands = this.CustomCommandsInsertingInstance.CustomCommands;
                if (this.customCommands.Count > 0)
                {
                    this.WriteCustomCommands();
                }

                //To get a blank line among all data in the same list.
                this.streamWriter.WriteLine(string.Empty);
            }
        }

        /// <summary>
        /// This method is called before the file writer writes all of the shapes 
        /// that are present in one layer(an <see cref="Ixtador.Framework.Shapes.IxtadorLayer"/>) of a document. 
        /// Notifies this object that a new layer is being written.
        /// </summary>
        protected override void OnBeforeWritingLayer()
        {
            base.OnBeforeWritingLayer();

            this.customCommands = this.LayerWiseCustomCommandsInsertingInstance.CustomCommands;
            // Layer-wise commands replace the default layer start line. WriteCustomCommands clears
            // the shared list after writing.
            if (this.customCommands.Count == 0)
            {
                // If there are no custom code inserted, then write default code to part program.
                this.streamWriter.WriteLine(LocalizedStrings.ResourceString02() + this.DocumentOfShapes.LayerList[this.layerIndex].LayerName + LocalizedStrings.ResourceString03());
            }
            else
            {
                this.WriteCustomCommands();
            }
        }

        /// <summary>
        /// This method is called after the file writer writes all of the shapes 
        /// that are present in one layer(an <see cref="Ixtador.Framework.Shapes.IxtadorLayer"/>) of a document. 
        /// Notifies this object that a layer has been written completely.
        /// </summary>
        protected override void OnAfterWrittenLayer()
        {
            base.OnAfterWrittenLayer();

            this.customCommands = this.LayerWiseCustomCommandsInsertingInstance.CustomCommands;
            if (this.customCommands.Count == 0)
            {
                // The layer index advances in both branches, so the next layer is looked up at
                // the following index.
                this.streamWriter.WriteLine(LocalizedStrings.ResourceString02() + this.DocumentOfShapes.LayerList[this.layerIndex++].LayerName + LocalizedStrings.ResourceString01());
            }
            else
            {
                this.WriteCustomCommands();
                this.layerIndex++;
            }

            // To seperate layers from each other.
            this.streamWriter.WriteLine(string.Empty);
        }

        /// <summary>
        /// Called after the file writer writes list of shapes that are supported by this writer. 
        /// Completes shape list output. Writes trailing meta-data.
        /// </summary>
        protected override void OnAfterWrittenShapes()
        {
            base.OnAfterWrittenShapes();

            // Write custom commands if any inserted.
            this.customCommands = this.CustomCommandsInsertingInstance.CustomCommands;
            if (this.customCommands.Count > 0)
            {
                this.WriteCustomCommands();
            }

            if (this.streamWriter != null)
            {
               this.streamWriter.Close();
            }
        }

        /// <summary>
        /// Writes a IxtadorLine shape to the file.
        /// </summary>
        /// <param name="line">The IxtadorLine object to be written.</param>
        protected override void WriteShapeLine(IxtadorLine line)
        {
            float deltaX = line.StartPoint.X - this.cursorPosition.X;
            float deltaY = line.StartPoint.Y - this.cursorPosition.Y;
            this.MoveCursorTo(deltaX, deltaY);

            deltaX = line.EndPoint.X - this.cursorPosition.X;
            deltaY = line.EndPoint.Y - this.cursorPosition.Y;
            this.DrawTo(deltaX, deltaY);
        }

        /// <summary>
        /// Writes a IxtadorPolyline shape to the file.
        /// </summary>
        /// <param name="polyline">The IxtadorPolyline object to be written.</param>
        protected override void WriteShapePolyline(IxtadorPolyline polyline)
        {
            List<IxtadorPoint> vertices = polyline.Vertices;
            int writeCount;
            // A closed polyline also draws from the last vertex back to the first, using the
            // modulo wrap in the loop.
            int verticesCount = polyline.Closed ?
                                vertices.Count :
                                vertices.Count - 1;

            // Write first point.
            if (vertices.Count > 0)
            {
                float deltaX = vertices[0].X - this.cursorPosition.X;
                float deltaY = vertices[0].Y - this.cursorPosition.Y;
                this.MoveCursorTo(deltaX, deltaY);
            }

            for (writeCount = 1; writeCount <= verticesCount; writeCount++)
            {
                // Deltas are taken between vertices, not from the cursor, so rounding is corrected
                // only through the carried remainder.
                float deltaX = vertices[writeCount % vertices.Count].X - vertices[writeCount - 1].X;
                float deltaY = vertices[writeCount % vertices.Count].Y - vertices[writeCount - 1].Y;
                this.DrawTo(deltaX, deltaY);
            }
        }

        /// <summary>
        /// Writes a IxtadorDot shape to the file.
        /// </summary>
        /// <param name="dot">The IxtadorDot object to be written.</param>
        protected override void WriteShapeDot(IxtadorDot dot)
        {
            float deltaX = dot.X - this.cursorPosition.X;
            float deltaY = dot.Y - this.cursorPosition.Y;
            deltaX *= this.Scale;
            deltaY *= this.Scale;

            float px = deltaX;
            float py = deltaY;
            // Dots are always split by the step limit, whether or not the limit is enabled. All
            // partial steps except the last are written as pen moves, and only the last piece
            // writes the dot.
            while (px != 0 || py != 0)
            {
                this.GetDotStep(ref px, ref py, ref deltaX, ref deltaY);

                // This block is to ignore duplicate dot shape at one point.
                if (px == 0 && py == 0)
                {
                    // This is the same remainder carry as the move and draw paths. It stops
                    // repeated dots and rounded moves from adding up error.
                    float dx = deltaX - this.nonOverlappedIncrementXValue;
                    float dy = deltaY - this.nonOverlappedIncrementYValue;
                    float x = (float)Math.Round((double)dx, this.WritingAccuracy);
                    float y = (float)Math.Round((double)dy, this.WritingAccuracy);

                    // A dot whose rounded offset from the cursor is below the smallest step on
                    // both axes is not written. This drops a second dot at the position just
                    // plotted.
                    if (x * x >= this.SquaredSmallestStep ||
                        y * y >= this.SquaredSmallestStep)
                    {
                        this.Dot(x, y);
                    }

                    this.nonOverlappedIncrementXValue = x - dx;
                    this.nonOverlappedIncrementYValue = y - dy;
                    this.UpdateCursorPosition(deltaX / this.Scale, deltaY / this.Scale);
                }
                else
                {
                    // The intermediate partial step is converted back to drawing units because
                    // MoveCursorTo scales again.
                    this.MoveCursorTo(deltaX / this.Scale, deltaY / this.Scale);
                    deltaX = px;
                    deltaY = py;
                }
            }
        }

        /// <summary>
        /// Write a IxtadorCircularArc shape to the file.
        /// </summary>
        /// <param name="circularArc">The IxtadorCircularArc object to be written.</param>
        protected override void WriteShapeCircularArc(IxtadorEllipticalArc circularArc)
        {
            this.WriteEllipse(circularArc);
        }

        /// <summary>
        /// Write a IxtadorCircle shape to the file.
        /// </summary>
        /// <param name="circle">The IxtadorCircle object to be written.</param>
        protected override void WriteShapeCircle(IxtadorEllipticalArc circle)
        {
            this.WriteEllipse(circle);
        }

        /// <summary>
        /// Writes a IxtadorEllipticalArc shape to the file.
        /// </summary>
        /// <param name="ellipticalArc">The IxtadorEllipticalArc object to be written.</param>
        protected override void WriteShapeEllipticalArc(IxtadorEllipticalArc ellipticalArc)
        {
            this.ExplodeEllipticalArcAndWrite(ellipticalArc);
        }

        /// <summary>
        /// Writes a IxtadorEllipse shape to the file.
        /// </summary>
        /// <param name="ellipse">The IxtadorEllipse object to be written.</param>
        protected override void WriteShapeEllipse(IxtadorEllipticalArc ellipse)
        {
            this.ExplodeEllipticalArcAndWrite(ellipse);
        }

        /// <summary>
        /// Writes a IxtadorBezierPath shape to the file.
        /// </summary>
        /// <param name="bezierPath">The IxtadorBezierPath object to be written.</param>
        protected override void WriteShapeBezierPath(IxtadorBezierPath bezierPath)
        {
            IxtadorPoint lastControlPoint = null;
            float accurarcyRatio = 0.001f;
            List<IxtadorPoint> simplifiedControlPoints = new List<IxtadorPoint>();

            // Obtain all the control points and its coordinates information from the IxtadorBezierPath shape.
            foreach (IxtadorPoint controlPoint in bezierPath.ControlPoints)
            {
                lastControlPoint = controlPoint;
                simplifiedControlPoints.Add(lastControlPoint);
            }

            // Calculate the detailed coordinates information of each segment, using BezierSegmentToPoints.
            // The detailed coordinates information will be restored in the vertexList.
            List<IxtadorPoint> vertexList = new List<IxtadorPoint>();
            // Segments share their end point with the next start, so the index moves by 3. Fewer
            // than four points produce no vertices, and leftover points that do not make a full
            // segment are ignored.
            for (int i = 0; i < simplifiedControlPoints.Count - 3; i += 3)
            {
                IxtadorPoint p1 = simplifiedControlPoints[i];
                IxtadorPoint p2 = simplifiedControlPoints[i + 1];
                IxtadorPoint p3 = simplifiedControlPoints[i + 2];
                IxtadorPoint p4 = simplifiedControlPoints[i + 3];

                BezierSegmentToPoints(p1, p2, p3, p4, vertexList);
            }

            // Simplify the detailed coordinates points using PolylineSimplifier so that the points in the IxtadorBezierPath shape will
            // lessen to a reasonable extent.
            PolylineSimplifier.SimplifyPolyline(vertexList, accurarcyRatio);

            if (vertexList.Count > 0)
            {
                // Write the point as the start point of the shape.
                float deltaX = vertexList[0].X - this.cursorPosition.X;
                float deltaY = vertexList[0].Y - this.cursorPosition.Y;
                this.MoveCursorTo(deltaX, deltaY);

                // Write the rest of the points.
                for (int i = 1; i < vertexList.Count; i++)
                {
                    deltaX = vertexList[i].X - vertexList[i - 1].X;
                    deltaY = vertexList[i].Y - vertexList[i - 1].Y;
                    this.DrawTo(deltaX, deltaY);
                }

                // The cursor is set directly to the last vertex, overwriting the sum of rounded
                // steps that DrawTo built up.
                this.cursorPosition.Copy(vertexList[vertexList.Count - 1]);
            }
        }

        /// <summary>
        /// Writes a IxtadorGroup shape to the file.
        /// </summary>
        /// <param name="group">The IxtadorGroup object to be written.</param>
        protected override void WriteShapeGroup(IxtadorGroup group)
        {
            IEnumerator<IxtadorShape> ie = group.ShapeList.GetEnumerator();

            while (ie.MoveNext())
            {
                this.WriteShape(ie.Current);
            }
        }

        /// <summary>
        /// Writes a IxtadorHatch shape to the file.
        /// </summary>
        /// <param name="hatch">The IxtadorHatch object to be written.</param>
        protected override void WriteShapeHatch(IxtadorHatch hatch)
        {
            float[] hatchGeneratedData = hatch.GetLoadedData();

            // Move the cursor
            float deltaX = (0 - this.cursorPosition.X);
            float deltaY = (0 - this.cursorPosition.Y);
            this.MoveCursorTo(deltaX, deltaY);

            // Reset the cursor position to the origin.
            this.cursorPosition.Copy(0, 0);

            // To interpret the hatch cbn code.
            this.ReadCbnCode(hatchGeneratedData);
        }

        /// <summary>
        /// Writes a IxtadorPath shape to the file.
        /// </summary>
        /// <param name="path">The IxtadorPath object to be written.</param>
        protected override void WriteShapePath(IxtadorPath path)
        {
            IList<Subpath> subpaths = path.SubpathList;

            for (int i = 0; i < subpaths.Count; i++)
            {
                IxtadorShape subpathShape = null;
                if (i == 0)
                {
                    subpathShape = subpaths[i].GetShape(path.StartPointOfPath);
                }
                else
                {
                    subpathShape = subpaths[i].GetShape(subpaths[i - 1].SubpathEndPoint);
                }

                if (subpathShape != null)
                {
                    switch (subpathShape.ShapeType)
                    {
                        case IxtadorShapeType.Polyline:
                        {
                            this.WriteShapePolyline((IxtadorPolyline)subpathShape);
                            break;
                        }
                        case IxtadorShapeType.BezierPath:
                        {
                            this.WriteShapeBezierPath((IxtadorBezierPath)subpathShape);
                            break;
                        }
                        case IxtadorShapeType.EllipticalArc:
                        {
                            this.WriteShapeEllipticalArc((IxtadorEllipticalArc)subpathShape);
                            break;
                        }
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a IxtadorText shape to the file.
        /// </summary>
        /// <param name="text">The IxtadorText object to be written.</param>
        protected override void WriteShapeText(IxtadorText text)
        {
            using (Matrix ctm = new Matrix())
            {
                // Assess all the needed start points for drawing texts.
                ctm.Scale(text.ScaleX / TextNativeMethods.IntegerScale, text.ScaleY / TextNativeMethods.IntegerScale, MatrixOrder.Append);
                ctm.Shear((float)Math.Tan(text.ItalicAngle), 0, MatrixOrder.Append);
                ctm.Rotate(text.TextAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                ctm.Translate(text.Location.X, text.Location.Y, MatrixOrder.Append);

                float deltaX = 0;
                float deltaY = 0;
                Transform(
                            ref deltaX,
                            ref deltaY,
                            ctm
                            );

                // The matrix applied to (0, 0) gives the text's drawing origin, and the pen moves
                // there first.
                float deltaDrawingX = deltaX - this.cursorPosition.X;
                float deltaDrawingY = deltaY - this.cursorPosition.Y;

                this.MoveCursorTo(deltaDrawingX, deltaDrawingY);

                // Update the curser position to the start point.
                this.cursorPosition.Copy(0, 0);

                // Raise the event HatchedTextFound to let subscriber to interpret the hatch text cbn code.
                FoundNewHatchedTextEventArgs arg = new FoundNewHatchedTextEventArgs();
                if (this.HatchedTextFound != null)
                {
                    this.HatchedTextFound(this, arg);
                }

                this.ReadCbnCode(text.GetLoadedData(), ctm);
            }
        }

        /// <summary>
        /// Writes a IxtadorSimpleText shape to the file.
        /// </summary>
        /// <param name="simpleText">The IxtadorSimpleText object to be written.</param>
        protected override void WriteShapeSimpleText(IxtadorSimpleText simpleText)
        {
            IxtadorSimpleText tmpSimpleText = (IxtadorSimpleText)simpleText.Clone();
            this.ExelodeAndWriteShape(tmpSimpleText);
        }

        /// <summary>
        /// Writes a IxtadorPathText shape to the file.
        /// </summary>
        /// <param name="pathText">The IxtadorPathText object to be written.</param>
        protected override void WriteShapePathText(IxtadorPathText pathText)
        {
            IxtadorPathText tmpPathText = (IxtadorPathText)pathText.Clone();
            this.ExelodeAndWriteShape(tmpPathText);
        }

        /// <summary>
        /// Writes a IxtadorSpiral shape to the file.
        /// </summary>
        /// <param name="spiral">The IxtadorSpiral object to be written.</param>
        protected override void WriteShapeSpiral(IxtadorSpiral spiral)
        {
            IxtadorSpiral tmpSpiral = (IxtadorSpiral)spiral.Clone();
            this.ExelodeAndWriteShape(tmpSpiral);
        }

        /// <summary>
        /// Writes a IxtadorRectangularArray shape to the file.
        /// </summary>
        /// <param name="rectangularArray">The IxtadorRectangularArray object to be written.</param>
        protected override void WriteShapeRectangularArray(IxtadorRectangularArray rectangularArray)
        {
            WriteShapeList(rectangularArray.ExplodedArrayShapes);
        }

        /// <summary>
        /// Writes a IxtadorPolarArray shape to the file.
        /// </summary>
        /// <param name="polarArray">The IxtadorPolarArray object to be written.</param>
        protected override void WriteShapePolarArray(IxtadorPolarArray polarArray)
        {
            if (polarArray.RotateEachItem)
            {
                IList<IxtadorShape> tmpShapeList = ShapeUtil.CreateDeepClone(polarArray.BasicShapeList);
                float numberofItems = polarArray.NumberOfItems;
                float angleBetweenItems = polarArray.AngleBetweenItems;
                IxtadorPoint p0 = polarArray.Center;

                // The item count is a float, so a fractional count rounds up in this loop.
                // Rotating the cloned set each time makes every item rotate about the center.
                for (int i = 0; i < numberofItems; i++)
                {
                    this.WriteShapeList(tmpShapeList);
                    ShapeUtil.Rotate(tmpShapeList, angleBetweenItems, p0);
                }
            }
            else
            {
                IList<IxtadorShape> tmpShapeList = ShapeUtil.CreateDeepClone(polarArray.BasicShapeList);

                IxtadorPoint tmpA1 = polarArray.ShapeListBasePoint.Clone2D();
                IxtadorPoint tmpA2 = polarArray.ShapeListBasePoint.Clone2D();
                float numberofItems = polarArray.NumberOfItems;
                float angleBetweenItems = polarArray.AngleBetweenItems;
                IxtadorPoint p0 = polarArray.Center;

                for (int i = 0; i < numberofItems; i++)
                {
                    this.WriteShapeList(tmpShapeList);
                    // Only the base point is rotated, and the shapes are moved by how far it
                    // moved, so the items keep their orientation.
                    tmpA1.Rotate(angleBetweenItems, p0);
                    ShapeUtil.Move(tmpShapeList, tmpA1.X - tmpA2.X, tmpA1.Y - tmpA2.Y);
                    tmpA2.Copy(tmpA1);
                }
            }
        }

        /// <summary>
        /// Writes a IxtadorStandardLogo shape to the file.
        /// </summary>
        /// <param name="logo">The IxtadorStandardLogo object to be written.</param>
        protected override void WriteShapeLogo(IxtadorLogo logo)
        {
            using (Matrix ctm = new Matrix())
            {
                // The logo's code box is moved to the origin, scaled to the target width and
                // height, flipped, sheared, rotated and then placed. Append order means these
                // steps apply in that sequence. A zero width or height keeps that axis at scale 1,
                // and a code box with zero extent on an axis gives infinity.
                ctm.Translate(
                    -logo.CbnLowerLeftCorner.X,
                    -logo.CbnLowerLeftCorner.Y,
                    MatrixOrder.Append
                    );

                if (logo.Width == 0)
                {
                    ctm.Scale(
                        1,
                        logo.Height / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y),
                        MatrixOrder.Append
                        );
                }
                else if (logo.Height == 0)
                {
                    ctm.Scale(logo.Width / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X),
                              1,
                              MatrixOrder.Append
                              );
                }
                else
                {
                    ctm.Scale(logo.Width / (logo.CbnUpperRightCorner.X - logo.CbnLowerLeftCorner.X),
                              logo.Height / (logo.CbnUpperRightCorner.Y - logo.CbnLowerLeftCorner.Y),
                              MatrixOrder.Append
                              );
                }

                if (logo.FlippedHorizontally == true)
                {
                    ctm.Scale(-1, 1, MatrixOrder.Append);
                    // After the mirror the logo lies over negative X, so it is moved right by its
                    // width to return to the positive range.
                    ctm.Translate(logo.Width, 0, MatrixOrder.Append);
                }

                ctm.Shear((float)Math.Tan(logo.ItalicAngle), 0, MatrixOrder.Append);
                ctm.Rotate(logo.LogoAngle * 180f / (float)Math.PI, MatrixOrder.Append);
                ctm.Translate(logo.Location.X, logo.Location.Y, MatrixOrder.Append);

                float deltaX = 0;
                float deltaY = 0;
                Transform(
                               ref deltaX,
                               ref deltaY,
                               ctm
                               );

                float deltaDrawingX = deltaX - this.cursorPosition.X;
                float deltaDrawingY = deltaY - this.cursorPosition.Y;

                this.MoveCursorTo(deltaDrawingX, deltaDrawingY);

                this.cursorPosition.Copy(0, 0);
                this.ReadCbnCode(logo.CbnData, ctm, this.cursorPosition);
            }
        }

        /// <summary>
        /// Writes a IxtadorImage shape to the file.
        /// </summary>
        /// <param name="image">The IxtadorImage object to be written.</param>
        protected override void WriteShapeImage(IxtadorImage image)
        {
        }

        /// <summary>
        /// Writes a IxtadorBarcode shape to the file.
        /// </summary>
        /// <param name="barcode">The IxtadorBarcode object to be written.</param>
        protected override void WriteShapeBarcode(IxtadorBarcode barcode)
        {
            IxtadorBarcode tmpBarcode = (IxtadorBarcode)barcode.Clone();
            ExelodeAndWriteShape(tmpBarcode);
        }

        /// <summary>
        /// Writes a Ixtador3DFace shape to the file.
        /// </summary>
        /// <param name="threeDFace">The Ixtador3DFace object to be written.</param>
        protected override void WriteShapeThreeDFace(Ixtador3DFace threeDFace)
        {
            IxtadorPolyline tmpThreeDFacePolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            tmpThreeDFacePolyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());
            tmpThreeDFacePolyline.Vertices.Add(threeDFace.SecondCornerPoint.Clone());
            tmpThreeDFacePolyline.Vertices.Add(threeDFace.ThirdCornerPoint.Clone());
            tmpThreeDFacePolyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());

            this.WriteShapePolyline(tmpThreeDFacePolyline);
        }

        #endregion //Protected Members

        #region Private Funtions

        /// <summary>
        /// Move the cursor to a relative position.
        /// </summary>
        /// <param name="deltaX">The x value to be moved to.</param>
        /// <param name="deltaY">The y value to be moved to.</param>
        private void MoveCursorTo(float deltaX, float deltaY)
        {
            // Scaling happens before the step limit is applied, so the limits are in output units
            // rather than drawing units.
            deltaX *= this.Scale;
            deltaY *= this.Scale;

            // The loop ends when GetDotStep sets both remainders to exactly zero. A limit of zero
            // or below would keep clipping, so the largest-step settings are expected to be
            // positive.
            if (this.enableWriteLimit)
            {
                float px = deltaX;
                float py = deltaY;
                while (px != 0 || py != 0)
                {
                    this.GetDotStep(ref px, ref py, ref deltaX, ref deltaY);

                    // Each partial step is rounded and written separately, and the cursor is
                    // advanced by the same piece converted back to drawing units.
                    this.moveCursorAccurately(deltaX, deltaY);
                    this.UpdateCursorPosition(deltaX / this.Scale, deltaY / this.Scale);

                    deltaX = px;
                    deltaY = py;
                }
            }
            else
            {
                this.moveCursorAccurately(deltaX, deltaY);
                this.UpdateCursorPosition(deltaX / this.Scale, deltaY / this.Scale);
            }
        }

        /// <summary>
        /// Move the cursor to a absolute position.
        /// </summary>
        /// <param name="deltaX">The x value to be moved to.</param>
        /// <param name="deltaY">The y value to be moved to.</param>
        private void moveCursorAccurately(float deltaX, float deltaY)
        {
            // Subtracting the carried rounding remainder makes each emitted step absorb the error
            // of the previous one, so the rounded steps add up to the true total instead of
            // drifting. Example at WritingAccuracy 1: a delta of 0.26 is written as 0.3 and leaves
            // a remainder of 0.04, so a following 0.26 becomes 0.22 and is written as 0.2, giving
            // a total of 0.5 against a true 0.52.
            float dx = deltaX - this.nonOverlappedIncrementXValue;
            float dy = deltaY - this.nonOverlappedIncrementYValue;
            float x = (float)Math.Round((double)dx, this.WritingAccuracy);
            float y = (float)Math.Round((double)dy, this.WritingAccuracy);

            if (x * x >= this.SquaredSmallestStep ||
                y * y >= this.SquaredSmallestStep)
            {
                this.moveAbs(x, y);
            }

            // The remainder is kept even when no command was written. A step below the smallest
            // step is therefore not lost; it is added to the next written step.
            this.nonOverlappedIncrementXValue = x - dx;
            this.nonOverlappedIncrementYValue = y - dy;
        }

        /// <summary>
        /// Adds a relative movement to the stored cursor position.
        /// </summary>
        /// <param name="deltaX">Relative X-movement</param>
        /// <param name="deltaY">Relative Y-movement</param>
        private void UpdateCursorPosition(float deltaX, float deltaY)
        {
            this.cursorPosition.X += deltaX;
            this.cursorPosition.Y += deltaY;
        }

        /// <summary>
        /// Write the header of List data.
        /// </summary>
        private void WriteListDataHeader()
        {
            streamWriter.WriteLine("# ***** Start List Data Header *****");
            streamWriter.WriteLine("#");
            streamWriter.WriteLine("# Generated By = " + Application.ProductName);

            DateTime dt = DateTime.Now;
            streamWriter.WriteLine("# Date / Time  = " + dt.ToString());

            IxtadorRectangle bb = this.DocumentOfShapes.DocumentBoundingBox;
            if (bb != null)
            {
                streamWriter.WriteLine("# Upper Right X = " + bb.UpperRightPoint.X + " # " + bb.UpperRightPoint.Y);
                streamWriter.WriteLine("# Lower Left X  = " + bb.LowerLeftPoint.X + " # " + bb.LowerLeftPoint.Y);
                streamWriter.WriteLine("# Upper Right Y = " + (bb.UpperRightPoint.X * this.Scale) + " # " + (bb.UpperRightPoint.Y * this.Scale));
                streamWriter.WriteLine("# Lower Left Y  = " + (bb.LowerLeftPoint.X * this.Scale) + " # " + (bb.LowerLeftPoint.Y * this.Scale));
                streamWriter.WriteLine("# Height        = " + (bb.Height * this.Scale));
                streamWriter.WriteLine("# Width         = " + (bb.Width * this.Scale));
            }

            // The units are written whether or not a bounding box exists.
            streamWriter.WriteLine("# Units         = " + this.DocumentOfShapes.Units.UnitName);

            streamWriter.WriteLine("# ***** Start List Data Header *****");
            streamWriter.WriteLine(string.Empty);
        }

        /// <summary>
        /// Write customized commands if exist.
        /// </summary>
        private void WriteCustomCommands()
        {
            string tmpCommand;
            foreach (string customCommand in this.customCommands)
            {
                tmpCommand = customCommand;
                this.streamWriter.WriteLine(tmpCommand);
            }

            // Clear all the inserted commands.
            this.customCommands.Clear();
        }

        /// <summary>
        /// Write a "draw" command after moving the pen to a relative position.
        /// </summary>
        /// <param name="deltaX">Relative X-movement</param>
        /// <param name="deltaY">Relative Y-movement</param>
        private void DrawTo(float deltaX, float deltaY)
        {
            // DrawTo works like MoveCursorTo but writes draw commands. The limits are compared
            // against scaled values.
            deltaX *= this.Scale;
            deltaY *= this.Scale;

            if (this.enableWriteLimit)
            {
                float px = deltaX;
                float py = deltaY;
                while (px != 0 || py != 0)
                {
                    this.GetDotStep(ref px, ref py, ref deltaX, ref deltaY);

                    this.positionDrawAccurately(deltaX, deltaY);
                    this.UpdateCursorPosition(deltaX / this.Scale, deltaY / this.Scale);

                    deltaX = px;
                    deltaY = py;
                }
            }
            else
            {
                this.positionDrawAccurately(deltaX, deltaY);
                this.UpdateCursorPosition(deltaX / this.Scale, deltaY / this.Scale);
            }
        }

        /// <summary>
        /// Drawing command after moving the pen to a absolute position.
        /// </summary>
        /// <param name="deltaX">Relative X-movement</param>
        /// <param name="deltaY">Relative Y-movement</param>
        private void positionDrawAccurately(float deltaX, float deltaY)
        {
            // This uses the same error carry as moveCursorAccurately. Both share one remainder
            // pair, so moves, draws, dots and arcs all stay consistent with a single running
            // position.
            float dx = deltaX - this.nonOverlappedIncrementXValue;
            float dy = deltaY - this.nonOverlappedIncrementYValue;
            float x = (float)Math.Round((double)dx, this.WritingAccuracy);
            float y = (float)Math.Round((double)dy, this.WritingAccuracy);

            if (x * x >= this.SquaredSmallestStep ||
                y * y >= this.SquaredSmallestStep)
            {
                this.drawAbs(x, y);
            }

            // The new remainder is the amount written beyond the exact value, and the next step
            // subtracts it. If it is reset anywhere else, the plotted position drifts away from
            // cursorPosition.
            this.nonOverlappedIncrementXValue = x - dx;
            this.nonOverlappedIncrementYValue = y - dy;
        }

        /// <summary>
        /// Computes the largest Valid-Step, when a lager increment has to be written.
        /// </summary>
        /// <param name="px">Previous calculated Delta X Value.</param>
        /// <param name="py">Previous calculated Delta Y Value.</param>
        /// <param name="dx">The delata x for this new increment command.</param>
        /// <param name="dy">The delata y for this new increment command.</param>
        private void GetDotStep(ref float px, ref float py, ref float dx, ref float dy)
        {
            // This splits one scaled delta into a step no longer than the limit on its dominant
            // axis and keeps the direction by scaling the other axis by the same ratio. px and py
            // return the part still left to write, and they become 0 when the step was the last
            // one. Example with a limit of 10 on both axes and a delta of (25, 5): the first step
            // is (10, 2), then (10, 2), then the remainder (5, 1).
            if (Math.Abs(px) > this.largestStepInXDirection)
            {
                dx = this.largestStepInXDirection;
                if (px < 0)
                {
                    dx *= (-1);
                }

                // Using the same ratio keeps the step on the original line. px cannot be zero here
                // because its absolute value is larger than the limit.
                dy = (dx / px) * py;

                px = px - dx;
                py = py - dy;
            }
            else
            {
                // The Y limit is only checked once X already fits. A step clipped by X can still
                // exceed the Y limit, because dy is not checked again.
                if (Math.Abs(py) > this.largestStepInYDirection)
                {
                    dy = this.largestStepInYDirection;
                    if (py < 0)
                    {
                        dy *= (-1);
                    }

                    // Like the X case, py is non-zero here, so the division is defined.
                    dx = (dy / py) * px;
                    py = py - dy;
                    px = px - dx;
                }
                else
                {
                    // Only in this case the delta is a valid move.
                    px = 0;
                    py = 0;
                }
            }
        }

        /// <summary>
        /// Write a drawing command with absolute delta values.
        /// </summary>
        /// <param name="deltaX">Relative X-movement</param>
        /// <param name="deltaY">Relative Y-movement</param>
        private void drawAbs(float deltaX, float deltaY)
        {
            // Move, draw, dot and arc values all use InvariantCulture, so the decimal separator
            // is the same for every command type.
            this.streamWriter.WriteLine("Z," + deltaX.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture) + "," + deltaY.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Write command for point positioning command with absolute values.
        /// </summary>
        /// <param name="deltaX">Relative X-movement</param>
        /// <param name="deltaY">Relative Y-movement</param>
        private void moveAbs(float deltaX, float deltaY)
        {
            this.streamWriter.WriteLine("Q," + deltaX.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture) + "," + deltaY.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture));
        }

        #region Writing dots in dot shape.
        /// <summary>
        /// Writes a dot command with absolute delta values.
        /// </summary>
        /// <param name="deltaX">Relative X-movement</param>
        /// <param name="deltaY">Relative Y-movement</param>
        private void Dot(float deltaX, float deltaY)
        {
            this.streamWriter.WriteLine("X," + deltaX.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture) + "," + deltaY.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture));
        }
        #endregion //Writing dots in dot shape.

        /// <summary>
        /// Writes  a single elliptical arc string.
        /// </summary>
        /// <param name="x1">Delta X-Value for End-Point</param>
        /// <param name="y1">Delta Y-Value for End-Point</param>
        /// <param name="stw">Delta X-Value for Stand-width-point</param>
        /// <param name="sth">Delta Y-Value fot Stand-width-point</param>
        private void ellipticArc(float x1, float y1, float stw, float sth)
        {
            //Write arguments as floating points with invariant culture!
            this.streamWriter.WriteLine("F" + x1.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture) + "," +
                                               y1.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture) + "," +
                                               stw.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture) + "," +
                                               sth.ToString(this.toStringFormatForFloatingPoints, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes an elliptical arc command with rounded, scaled values and updates the cursor position.
        /// </summary>
        /// <param name="deltaX">Delta x-Value from start point to endpoint.</param>
        /// <param name="deltaY">Delta y-Value from start point to endpoint.</param>
        /// <param name="stwX">Standard width value in x-axis.</param>
        /// <param name="stwY">Standard width value in y-axis.</param>
        private void ellipticArcAccurately(float deltaX, float deltaY, float stwX, float stwY)
        {
            // The end point and the arc's width point both subtract the same carried remainder.
            // Only the end point's rounding is carried forward, because the pen ends at the end
            // point and not at the width point.
            float dx = deltaX * this.Scale - this.nonOverlappedIncrementXValue;
            float dy = deltaY * this.Scale - this.nonOverlappedIncrementYValue;
            float sx = stwX * this.Scale - this.nonOverlappedIncrementXValue;
            float sy = stwY * this.Scale - this.nonOverlappedIncrementYValue;
            float x = (float)Math.Round((double)dx, this.WritingAccuracy);
            float y = (float)Math.Round((double)dy, this.WritingAccuracy);
            float stx = (float)Math.Round((double)sx, this.WritingAccuracy);
            float sty = (float)Math.Round((double)sy, this.WritingAccuracy);

            if (x * x >= this.SquaredSmallestStep ||
                y * y >= this.SquaredSmallestStep ||
                stx * stx >= this.SquaredSmallestStep ||
                sty * sty >= this.SquaredSmallestStep)
            {
                this.ellipticArc(x, y, stx, sty);
            }

            // The remainder comes only from the end delta. The width values are relative to the
            // arc start and do not move the pen.
            this.nonOverlappedIncrementXValue = x - dx;
            this.nonOverlappedIncrementYValue = y - dy;
            // cursorPosition is kept in unscaled drawing units, while the remainder is kept in
            // scaled output units.
            this.UpdateCursorPosition(deltaX, deltaY);
        }

        /// <summary>
        /// Write the curve of IxtadorCircularArc and IxtadorCircle.
        /// </summary>
        /// <param name="ea">IxtadorEllipticalArc</param>
        private void WriteEllipse(IxtadorEllipticalArc ea)
        {
            float majlen = ea.MajorLength;
            float minlen = ea.RatioMinorMajor * majlen;

            float axa = ea.AxisAngle;
            // Write the start point
            // ***********************************************************//
            float startAngle = ea.StartAngle;
            float deltaAngle = ea.SweepAngle;
            IxtadorPoint centerPoint = ea.CenterPoint;

            // The pen is first moved to the arc start, because every later arc command is relative
            // to the current position.
            IxtadorPoint tmpPoint = GetPointInEllipticArc(startAngle, majlen, minlen, axa, centerPoint);
            float deltaX = tmpPoint.X - this.cursorPosition.X;
            float deltaY = tmpPoint.Y - this.cursorPosition.Y;
            this.MoveCursorTo(deltaX, deltaY);
            // ***********************************************************//

            // To write the rest of the sweep angles.
            if (deltaAngle > 0)
            {
                // The sweep is written in pieces of at most a quarter turn, so each arc command
                // covers 90 degrees or less. Example: a sweep of 3π/2 from 0 gives pieces 0 to
                // π/2, π/2 to π, and π to 3π/2.
                while (deltaAngle > 0)
                {
                    float tmpEndAngle = 0;
                    tmpEndAngle = startAngle + ((float)Math.PI / 2.0f);

                    // The final piece is trimmed to the remaining sweep, and setting deltaAngle to
                    // 0 ends the loop.
                    if (tmpEndAngle > (startAngle + deltaAngle))
                    {
                        tmpEndAngle = (startAngle + deltaAngle);
                        deltaAngle = 0;
                    }
                    else
                    {
                        deltaAngle -= (float)Math.PI / 2.0f;
                    }

                    // Using point calculated to transform the 
                    // endPoints of the sweep angles to relative values.
                    tmpPoint = GetPointInEllipticArc(startAngle, majlen, minlen, axa, centerPoint);
                    IxtadorPoint endPoint = GetPointInEllipticArc(tmpEndAngle, majlen, minlen, axa, centerPoint);

                    deltaX = endPoint.X - tmpPoint.X;
                    deltaY = endPoint.Y - tmpPoint.Y;
                    // The width values passed here are the offset from the piece's start point to
                    // the ellipse center, not to a point on the arc.
                    float tmpDeltaX = centerPoint.X - tmpPoint.X;
                    float tmpDeltaY = centerPoint.Y - tmpPoint.Y;
                    this.WriteEllipticalArc(deltaX, deltaY, tmpDeltaX, tmpDeltaY, startAngle,
                                            majlen, centerPoint, tmpEndAngle);

                    startAngle = tmpEndAngle;
                }
            }
            else
            {
                // This mirrors the positive branch for clockwise, negative sweeps. A sweep of
                // exactly zero writes only the start move.
                while (deltaAngle < 0)
                {
                    float tmpEndAngle = startAngle - ((float)Math.PI / 2.0f);

                    if (tmpEndAngle < (startAngle + deltaAngle))
                    {
                        tmpEndAngle = (startAngle + deltaAngle);
                        deltaAngle = 0;
                    }
                    else
                    {
                        deltaAngle += (float)Math.PI / 2.0f;
                    }

                    // Using point calculated to transform the 
                    // endPoints of the sweep angles to relative values.
                    tmpPoint = GetPointInEllipticArc(startAngle, majlen, minlen, axa, centerPoint);
                    IxtadorPoint endPoint = GetPointInEllipticArc(tmpEndAngle, majlen, minlen, axa, centerPoint);

                    deltaX = endPoint.X - tmpPoint.X;
                    deltaY = endPoint.Y - tmpPoint.Y;
                    float tmpDeltaX = centerPoint.X - tmpPoint.X;
                    float tmpDeltaY = centerPoint.Y - tmpPoint.Y;
                    this.WriteEllipticalArc(deltaX, deltaY, tmpDeltaX, tmpDeltaY, startAngle,
                                            majlen, centerPoint, tmpEndAngle);

                    startAngle = tmpEndAngle;
                }
            }
        }

        /// <summary>
        /// Explodes the elliptical arc into polylines and writes them.
        /// </summary>
        /// <param name="ellipticalArc">IxtadorEllipticalArc</param>
        private void ExplodeEllipticalArcAndWrite(IxtadorEllipticalArc ellipticalArc)
        { 
            // Each exploded piece is simplified to the minimum segment size before writing, which
            // lowers the number of steps.
            ShapeExplodeResult result = ShapeExploder.ExplodeShapes(ellipticalArc, ExplodeOption.PointsAndLine, false, this.MinSegmentSizeToExplode);

            for (int i = 0; i < result.ResultShapes.Count; i++)
            {
                IxtadorPolyline tmp = (IxtadorPolyline)result.ResultShapes[i];
                PolylineSimplifier.SimplifyPolyline(tmp, this.MinSegmentSizeToExplode);
                this.WriteShapePolyline(tmp);
            }
        }

        /// <summary>
        /// Orthogonally projects a point on an "EllipticalArc"-Shape.
        /// </summary>
        /// <param name="angle">Arc-Angle of the point on the arc.</param>
        /// <param name="longaxis">Length of long axis of the Ellipse.</param>
        /// <param name="shortAxis">Length of the short axis of the Ellipse.</param>
        /// <param name="axisAngle">Rotation of the Ellipse (angle of long axis).</param>
        /// <param name="centerPoint">The point of the origin of the other axes rotated by the axis angle.</param>
        /// <returns>The calculated point.</returns>
        private static IxtadorPoint GetPointInEllipticArc(float angle, float longaxis, float shortAxis, float axisAngle, IxtadorPoint centerPoint)
        {
            IxtadorPoint result = new IxtadorPoint();

            // The angle is a parameter angle on the ellipse, not a polar angle. The point
            // (major·cos t, minor·sin t) is rotated by the axis angle and then moved to the
            // center.
            double cosInput = Math.Cos(axisAngle);
            double sinInput = Math.Sin(axisAngle);

            double cosPram = Math.Cos(angle);
            double sinPram = Math.Sin(angle);

            result.X = (float)(centerPoint.X + longaxis * cosPram * cosInput - shortAxis * sinPram * sinInput);
            result.Y = (float)(centerPoint.Y + longaxis * cosPram * sinInput + shortAxis * sinPram * cosInput);

            return result;
        }

        /// <summary>
        /// Decide whether the arc should be called or it can be approximated without any losses of accurracy by the given arc stroke length and angle.
        /// </summary>
        /// <param name="deltaX">Delta x-Value from start point to endpoint in Matrix relative values.</param>
        /// <param name="deltaY">Delta y-Value from start point to endpoint in Matrix relative values.</param>
        /// <param name="stwX">Standard width value in x-axis.</param>
        /// <param name="stwY">Standard width value in y-axis.</param>
        /// <param name="startAngle">Angle of start point relativ to the center point of the ellipse.</param>
        /// <param name="majorLength">Major length of ellipse.</param>
        /// <param name="centerPoint">The arc's center point.</param>
        /// <param name="endAngle">Angle of end point relative to the center point of the ellipse.</param>
        private void WriteEllipticalArc(float deltaX, float deltaY, float stwX, float stwY, float startAngle,
                                        float majorLength, IxtadorPoint centerPoint, float endAngle)
        {
            if (this.enableWriteLimit)
            {
                float deltaXMatrix = Math.Abs(deltaX * this.Scale);
                float deltaYMatrix = Math.Abs(deltaY * this.Scale);
                float stwXMatrix = Math.Abs(stwX * this.Scale);
                float stwYMatrix = Math.Abs(stwY * this.Scale);

                // If any scaled component exceeds its axis limit, the piece is written as an
                // exploded polyline instead, so that the polyline can be split into steps. The
                // rebuilt arc sets only the start angle, sweep, major length and center, so other
                // properties are left at whatever CreateShape gives.
                if (deltaXMatrix > this.largestStepInXDirection ||
                    deltaYMatrix > this.largestStepInYDirection ||
                    stwXMatrix > this.largestStepInXDirection ||
                    stwYMatrix > this.largestStepInYDirection)
                {
                    IxtadorEllipticalArc ea = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                    ea.StartAngle = startAngle;
                    ea.MajorLength = majorLength;
                    ea.CenterPoint = centerPoint;
                    ea.SweepAngle = endAngle - startAngle;
                    this.ExplodeEllipticalArcAndWrite(ea);
                }
                else
                {
                    this.ellipticArcAccurately(deltaX, deltaY, stwX, stwY);
                }
            }
            else
            {
                this.ellipticArcAccurately(deltaX, deltaY, stwX, stwY);
            }
        }

        /// <summary>
        /// Interprets parameterised hatch code.
        /// </summary>
        /// <param name="cbnList">Parameterised hatch code to be interpreted.</param>
        private void ReadCbnCode(float[] cbnList)
        {
            int i = 0;

            while (i < cbnList.Length)
            {
                // Each record is an opcode followed by its arguments: 40 is a relative move, 41 a
                // relative draw, 42 an arc with four values, and 466 a dot. An unknown opcode
                // stops reading, so trailing data is ignored. A record cut short at the end of the
                // array makes the index go out of range.
                if (cbnList[i] == 40)   //(
                {
                    this.MoveCursorTo(cbnList[i + 1], cbnList[i + 2]);
                    i += 3;
                }
                else if (cbnList[i] == 41)  //)
                {
                    this.DrawTo(cbnList[i + 1], cbnList[i + 2]);
                    i += 3;
                }
                else if (cbnList[i] == 42)  //*
                {
                    // Arc values are passed as they are. ellipticArcAccurately does the scaling,
                    // but it does not apply the step limit.
                    this.ellipticArcAccurately(cbnList[i + 1], cbnList[i + 2], cbnList[i + 3], cbnList[i + 4]);
                    i += 5;
                }
                else if (cbnList[i] == 466)  //.
                {
                    // The dot values are written directly with no scaling, no rounding carry and
                    // no cursor update, unlike the other opcodes.
                    this.Dot(cbnList[i + 1], cbnList[i + 2]);
                    i += 3;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Transform value of the ctm into deltaX and deltaY values. 
        /// </summary>
        /// <param name="deltaX">The x increment.</param>
        /// <param name="deltaY">The y increment.</param>
        /// <param name="ctm">CTM is built in order to facilitate positioning of texts and logos.</param>
        private static void Transform(ref float deltaX, ref float deltaY, Matrix ctm)
        {
            float cValueOne = ctm.Elements[0];
            float cValueThree = ctm.Elements[2];
            float cValueTwo = ctm.Elements[1];
            float cValueFour = ctm.Elements[3];
            float cValueFive = ctm.Elements[4];
            float cValueSix = ctm.Elements[5];

            // This applies the affine matrix to a point: [0],[2] and [4] give the new X from x, y
            // and the X translation, and [1],[3] and [5] give the new Y. Example: scale 2 followed
            // by translation (5, 0) maps (1, 1) to (7, 2).
            float tmpDx = (cValueOne * deltaX) + (cValueThree * deltaY) + cValueFive;
            float tmpDy = (cValueTwo * deltaX) + (cValueFour * deltaY) + cValueSix;

            deltaX = tmpDx;
            deltaY = tmpDy;
        }

        /// <summary>
        /// Interprets parameterised logo code.
        /// </summary>
        /// <param name="cbnList">Parameterised logo code to be interpreted.</param>
        /// <param name="ctm">CTM is built in order to facilitate positioning of texts and logos.</param>
        /// <param name="cursorPosition">Point, that should be the position of the cursor.</param>
        private void ReadCbnCode(float[] cbnList, Matrix ctm, IxtadorPoint cursorPosition)
        {
            float xCoordinate = 0;
            float yCoordinate = 0;
            float deltaX = 0;
            float deltaY = 0;

            float x = cursorPosition.X;
            float y = cursorPosition.Y;

            //Why -2? Because it has to be sufficient space for at least 2 more elements after this position.
            for (int i = 0; i < cbnList.Length - 2; i++)
            {
                if (cbnList[i] == 40)
                {
                    deltaX = xCoordinate + cbnList[i + 1];
                    deltaY = yCoordinate + cbnList[i + 2];
                    x = xCoordinate;
                    y = yCoordinate;
                    xCoordinate = deltaX;
                    yCoordinate = deltaY;

                    // Both endpoints go through the full matrix, so the translation cancels out in
                    // the difference and only the linear part of the move remains.
                    Transform(ref x, ref y, ctm);
                    Transform(ref deltaX, ref deltaY, ctm);

                    float dx = deltaX - x;
                    float dy = deltaY - y;
                    this.MoveCursorTo(dx, dy);
                    i += 2;
                }
                else if (cbnList[i] == 41)
                {
                    deltaX = xCoordinate + cbnList[i + 1];
                    deltaY = yCoordinate + cbnList[i + 2];
                    x = xCoordinate;
                    y = yCoordinate;
                    xCoordinate = deltaX;
                    yCoordinate = deltaY;

                    Transform(ref x, ref y, ctm);
                    Transform(ref deltaX, ref deltaY, ctm);

                    float dx = deltaX - x;
                    float dy = deltaY - y;

                    this.DrawTo(dx, dy);
                    i += 2;
                }
                else if (cbnList[i] == 42)
                {
                    // The arc is built in untransformed code space starting at the running
                    // position, and only then transformed and exploded. This is needed because
                    // shear or uneven scale can turn a circle into an ellipse.
                    IxtadorEllipticalArc shapeOfEllipticArc = LogoUtil.ArcFromCbn(xCoordinate, yCoordinate, cbnList[i + 1], cbnList[i + 2], cbnList[i + 3], cbnList[i + 4]);
                    // cursorPosition is set to the last transformed end before writing the
                    // exploded shapes, because those writers compute their first move from it. The
                    // value is read back afterwards.
                    cursorPosition.X = deltaX;
                    cursorPosition.Y = deltaY;
                    List<IxtadorShape> transformedShapeList = this.TransformEllipticalArc2MatrixAndExplode(shapeOfEllipticArc, ctm);
                    this.WriteShapeList(transformedShapeList);

                    xCoordinate += cbnList[i + 1];
                    yCoordinate += cbnList[i + 2];
                    deltaX = cursorPosition.X;
                    deltaY = cursorPosition.Y;
                    i += 4;
                }
                else
                {
                    break;
                }
            }

            // Update the cursor position.
            cursorPosition.X = deltaX;
            cursorPosition.Y = deltaY;
        }

        /// <summary>
        /// Interprets parameterised hatch text code.
        /// </summary>
        /// <param name="cbnList">Parameterised hatch-text code to be interpreted.</param>
        /// <param name="ctm">CTM is built in order to facilitate positioning of texts and logos.</param>
        private void ReadCbnCode(int[] cbnList, Matrix ctm)
        {
            float xCoordinate = 0;
            float yCoordinate = 0;
            float deltaX = 0;
            float deltaY = 0;

            float x = this.cursorPosition.X;
            float y = this.cursorPosition.Y;

            //Why -2? Because it has to be sufficient space for at least 2 more elements after this position.
            for (int i = 0; i < cbnList.Length - 2; i++)
            {
                if (cbnList[i] == 40)
                {
                    deltaX = xCoordinate + cbnList[i + 1];
                    deltaY = yCoordinate + cbnList[i + 2];
                    x = xCoordinate;
                    y = yCoordinate;
                    xCoordinate = deltaX;
                    yCoordinate = deltaY;

                    Transform(ref x, ref y, ctm);
                    Transform(ref deltaX, ref deltaY, ctm);

                    float dx = deltaX - x;
                    float dy = deltaY - y;
                    this.MoveCursorTo(dx, dy);
                    i += 2;
                }
                else if (cbnList[i] == 41)
                {
                    deltaX = xCoordinate + cbnList[i + 1];
                    deltaY = yCoordinate + cbnList[i + 2];
                    x = xCoordinate;
                    y = yCoordinate;
                    xCoordinate = deltaX;
                    yCoordinate = deltaY;

                    Transform(ref x, ref y, ctm);
                    Transform(ref deltaX, ref deltaY, ctm);

                    float dx = deltaX - x;
                    float dy = deltaY - y;
                    this.DrawTo(dx, dy);
                    i += 2;
                }
                else if (cbnList[i] == 42)
                {
                    IxtadorEllipticalArc shapeOfEllipticArc = LogoUtil.ArcFromCbn(xCoordinate, yCoordinate, cbnList[i + 1], cbnList[i + 2], cbnList[i + 3], cbnList[i + 4]);

                    this.cursorPosition.X = deltaX;
                    this.cursorPosition.Y = deltaY;
                    List<IxtadorShape> transformedShapeList = this.TransformEllipticalArc2MatrixAndExplode(shapeOfEllipticArc, ctm);

                    this.WriteShapeList(transformedShapeList);

                    xCoordinate += cbnList[i + 1];
                    yCoordinate += cbnList[i + 2];
                    deltaX = this.cursorPosition.X;
                    deltaY = this.cursorPosition.Y;
                    i += 4;
                }
                else
                {
                    break;
                }

            }

            this.cursorPosition.X = deltaX;
            this.cursorPosition.Y = deltaY;
        }

        /// <summary>
        /// Calculate exploded shapes based on the given ellipticalArc and the CTM.
        /// </summary>
        /// <param name="ea">A IxtadorEllipticalArc.</param>
        /// <param name="ctm"> CTM is built in order to facilitate positioning of texts and logos.</param>
        /// <returns>A list of IxtadorShape</returns>
        private List<IxtadorShape> TransformEllipticalArc2MatrixAndExplode(IxtadorEllipticalArc ea, Matrix ctm)
        {
            List<IxtadorShape> returnList = new List<IxtadorShape>();
            // A positive sweep is treated as clockwise here. FindArcShape uses this to choose the
            // direction in which to wrap the end angle.
            bool tmpIsClockwise = ea.SweepAngle > 0;
            IxtadorShape revisedShape = null;

            float cValueOne = ctm.Elements[0];
            float cValueThree = ctm.Elements[2];
            float cValueTwo = ctm.Elements[1];
            float cValueFour = ctm.Elements[3];
            float cValueFive = ctm.Elements[4];
            float cValueSix = ctm.Elements[5];

            // The arc is exploded before the transform, so any affine distortion applies to the
            // points, not to the ellipse parameters.
            ShapeExplodeResult tmpshapesList = ShapeExploder.ExplodeShapes(ea, ExplodeOption.PointsAndLine, false, this.MinSegmentSizeToExplode);

            for (int i = 0; i < tmpshapesList.ResultShapes.Count; i++)
            {
                IxtadorPolyline tmp = (IxtadorPolyline)tmpshapesList.ResultShapes[i];
                tmp = (IxtadorPolyline)tmp.Transform(cValueOne, cValueThree, cValueTwo, cValueFour, cValueFive, cValueSix);
                PolylineSimplifier.SimplifyPolyline(tmp, this.MinSegmentSizeToExplode);

                List<IxtadorPoint> tmpPointList = tmp.Vertices;
                if (tmp.Vertices.Count > 0)
                {
                    if (tmpPointList.Count >= 3)
                    {
                        // With at least three points, the writer tries to replace the polyline
                        // with a true circular arc when the first three and last three points give
                        // the same center. Otherwise the polyline is kept.
                        revisedShape = FindArcShape(tmpPointList, tmpIsClockwise);
                    }

                    // revisedShape is declared outside the loop, so after one arc is found, later
                    // polylines with fewer than three points reuse that arc rather than their own
                    // points.
                    if (revisedShape == null)
                    {
                        revisedShape = tmp;
                    }

                    returnList.Add(revisedShape);
                }
            }

            return returnList;
        }

        /// <summary>
        /// Calculate the arc position based on the first three points and the last three points given in parameter tmpPointList.
        /// </summary>
        /// <param name="tmpPointList">A list of IxtadorPoint.</param>
        /// <param name="isClockwise"> If the arc to calculate is clockwise or counter clockwise.</param>
        /// <returns>A IxtadorEllipticalArc.</returns>
        private static IxtadorEllipticalArc FindArcShape(List<IxtadorPoint> tmpPointList, bool isClockwise)
        {
            IxtadorPoint st = tmpPointList[0];
            IxtadorPoint sm = tmpPointList[1];
            IxtadorPoint se = tmpPointList[2];

            IxtadorPoint ct = tmpPointList[tmpPointList.Count - 3];
            IxtadorPoint cm = tmpPointList[tmpPointList.Count - 2];
            IxtadorPoint ce = tmpPointList[tmpPointList.Count - 1];

            IxtadorEllipticalArc revisedfacet = null;

            IxtadorPoint tmpCenterPoint = GetCenterPositionByThreePoints(st, sm, se);

            float tmpMajorLength = tmpCenterPoint.DistanceTo(st);

            IxtadorPoint tmpTestPoint = GetCenterPositionByThreePoints(ct, cm, ce);
            // The two centers must agree within 0.01 percent of the radius. Example: a radius of
            // 1000 allows 0.1 units.
            if (MathUtil.FloatEq(tmpCenterPoint.DistanceTo(tmpTestPoint), 0,
                tmpMajorLength * 0.0001f))
            {
                // According to the calculated relation, using the data building a IxtadorEllipticalArc.
                IxtadorPoint tmpCenterPoint2 = new IxtadorPoint(tmpCenterPoint.X, tmpCenterPoint.Y);
                float tmpStartAngle = (float)Math.Atan2((st.Y - tmpCenterPoint2.Y) / tmpMajorLength, (st.X - tmpCenterPoint2.X) / tmpMajorLength);
                float tmpEndAngle = (float)Math.Atan2((ce.Y - tmpCenterPoint2.Y) / tmpMajorLength, (ce.X - tmpCenterPoint2.X) / tmpMajorLength);

                // The wrap loops place the end angle within 2π of the start in the chosen
                // direction. In the clockwise branch the second loop always leaves the end angle
                // at or above the start.
                if (isClockwise)
                {
                    while (tmpEndAngle > tmpStartAngle)
                    {
                        tmpEndAngle -= (float)Math.PI * 2.0f;
                    }

                    while (tmpEndAngle < tmpStartAngle)
                    {
                        tmpEndAngle += (float)Math.PI * 2.0f;
                    }
                }
                else
                {
                    while (tmpEndAngle < tmpStartAngle)
                    {
                        tmpEndAngle += (float)Math.PI * 2.0f;
                    }

                    while (tmpEndAngle > tmpStartAngle)
                    {
                        tmpEndAngle -= (float)Math.PI * 2.0f;
                    }
                }

                // "revisedfacet" has a higher accuracy than tmp, therefore this is more preferred.
                revisedfacet = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                revisedfacet.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EARadius);
                revisedfacet.MajorLength = tmpMajorLength;
                // A ratio of 1 and an axis angle of 0 make this a circle, so it only fits arcs
                // that stay circular after the transform.
                revisedfacet.RatioMinorMajor = 1;
                revisedfacet.CenterPoint = tmpCenterPoint2;
                revisedfacet.StartAngle = tmpStartAngle;
                revisedfacet.SweepAngle = tmpEndAngle - tmpStartAngle;
                revisedfacet.AxisAngle = 0;
            }

            return revisedfacet;
        }

        /// <summary>
        /// Calculates the center of the circle through three points from the bisectors of their connecting segments.
        /// </summary>
        /// <param name="first">The first point.</param>
        /// <param name="middle">The second point.</param>
        /// <param name="last">The third point.</param>
        /// <returns>The calculated center point.</returns>
        private static IxtadorPoint GetCenterPositionByThreePoints(IxtadorPoint first, IxtadorPoint middle, IxtadorPoint last)
        {
            IxtadorPoint center = new IxtadorPoint();
            double firstMidX = (first.X + middle.X) / 2d;
            double firstMidY = (first.Y + middle.Y) / 2d;
            double lastMidX = (last.X + middle.X) / 2d;
            double lastMidY = (last.Y + middle.Y) / 2d;
            double firstSlope;
            double lastSlope;
            double firstOffset;
            double lastOffset;

            // A vertical chord has an undefined slope, so the bisector of the other chord is used
            // instead. If either slope is zero, the offset divides by zero, and collinear points
            // make the slopes equal, so the center comes out infinite or NaN.
            if (first.X != middle.X)
            {
                if (last.X != middle.X)
                {
                    firstSlope = (double)(middle.Y - first.Y) / (double)(middle.X - first.X);
                    lastSlope = (double)(last.Y - middle.Y) / (double)(last.X - middle.X);
                    // The perpendicular bisector through the midpoint has slope −1/m. The offset
                    // is its y-intercept, written in the form y = −x/m + offset.
                    firstOffset = firstMidY + firstMidX / firstSlope;
                    lastOffset = lastMidY + lastMidX / lastSlope;
                    // This is where the two bisectors cross. Solving −x/m1 + b1 = −x/m2 + b2 gives
                    // x = (b2 − b1)·m1·m2 / (m1 − m2).
                    center.X = (float)((lastOffset - firstOffset) * firstSlope * lastSlope / (firstSlope - lastSlope));
                    center.Y = (float)((firstOffset * firstSlope - lastOffset * lastSlope) / (firstSlope - lastSlope));
                }
                else
                {
                    firstSlope = (double)(middle.Y - first.Y) / (double)(middle.X - first.X);
                    firstOffset = firstMidY + firstMidX / firstSlope;
                    center.X = middle.X;
                    center.Y = (float)(-lastMidX / firstSlope + firstOffset);
                }
            }
            else
            {
                lastSlope = (double)(middle.Y - last.Y) / (double)(middle.X - last.X);
                lastOffset = lastMidY + lastMidX / lastSlope;
                center.X = middle.X;
                center.Y = (float)(-firstMidX / lastSlope + lastOffset);
            }

            return center;
        }

        /// <summary>
        /// Convert a IxtadorBezierPath shape into a list of IxtadorPoint.
        /// </summary>
        /// <param name="p0">The First point.</param>
        /// <param name="p1">The Second point.</param>
        /// <param name="p2">The Thrid point.</param>
        /// <param name="p3">The 4th point.</param>
        /// <param name="vertexList">A list of IxtadorPoint to store the converted.</param>
        private static void BezierSegmentToPoints(IxtadorPoint p0, IxtadorPoint p1, IxtadorPoint p2, IxtadorPoint p3, List<IxtadorPoint> vertexList)
        {
            List<IxtadorPoint> reVertexList = new List<IxtadorPoint>();
            reVertexList.Add(p0.Clone());
            reVertexList.Add(p1.Clone());
            reVertexList.Add(p2.Clone());
            reVertexList.Add(p3.Clone());

            // The step is chosen from the chord length, so longer curves get more samples.
            float increment = CalculateBezierStep(reVertexList);
            float x, y;
            IxtadorPoint tmpPoint = new IxtadorPoint();

            // The start point is added here and also by t = 0 in the loop, so every segment starts
            // with a duplicate point.
            vertexList.Add(p0.Clone());

            float t;
            // Floating-point sums of the step rarely land exactly on 1, so the end point is
            // evaluated separately below. If the sum does land on 1, or just below it, the end
            // point appears twice, and the simplifier is left to handle that.
            for (t = 0; t < 1.0f; t += increment)
            {
                x = ((1 - t) * (1 - t) * (1 - t) * p0.X) + 3 * t * ((1 - t) * (1 - t)) * p1.X + 3 * (t * t) * (1 - t) * p2.X + (t * t * t) * p3.X;
                y = ((1 - t) * (1 - t) * (1 - t) * p0.Y) + 3 * t * ((1 - t) * (1 - t)) * p1.Y + 3 * (t * t) * (1 - t) * p2.Y + (t * t * t) * p3.Y;
                tmpPoint.X = x;
                tmpPoint.Y = y;
                vertexList.Add(tmpPoint.Clone());
            }

            t = 1;

            x = ((1 - t) * (1 - t) * (1 - t) * p0.X) + 3 * t * ((1 - t) * (1 - t)) * p1.X + 3 * (t * t) * (1 - t) * p2.X + (t * t * t) * p3.X;
            y = ((1 - t) * (1 - t) * (1 - t) * p0.Y) + 3 * t * ((1 - t) * (1 - t)) * p1.Y + 3 * (t * t) * (1 - t) * p2.Y + (t * t * t) * p3.Y;
            tmpPoint.X = x;
            tmpPoint.Y = y;
            vertexList.Add(tmpPoint.Clone());
        }

        /// <summary>
        /// Calculate the proper incremnet used for drawing a Bezier Curve.
        /// </summary>
        /// <param name="bezwirinePoints">A list of four IxtadorPoint.</param>
        /// <returns>The suitable step to draw a bezier curve.</returns>
        private static float CalculateBezierStep(List<IxtadorPoint> bezwirinePoints)
        {
            float step = 0.01f;

            if (bezwirinePoints.Count >= 4)
            {
                float chord = bezwirinePoints[0].DistanceTo(bezwirinePoints[3]);
                float chord2 = chord;

                float defAng = bezwirinePoints[0].DistanceTo(bezwirinePoints[1]);
                float defAng2 = bezwirinePoints[3].DistanceTo(bezwirinePoints[2]);

                if (defAng2 > defAng)
                {
                    defAng = defAng2;
                }

                // percent is the chord divided by the longer handle. Short handles compared with
                // the chord mean a flatter curve, which gets smaller steps here. Handles of zero
                // length give infinity, which falls into the "> 5" branch.
                float percent = chord / defAng;
                float smallestStep = 5.0f;

                if (chord2 > 100000)
                {
                    if (percent > 5.0f)
                    {
                        step = 0.001f;
                    }
                    else if (percent > 1.0f)
                    {
                        step = 0.0025f;
                    }
                    else
                    {
                        step = 0.005f;
                    }
                }
                else if (chord2 > 10000)
                {
                    if (percent > 5.0f)
                    {
                        // In the middle chord range the step targets segments about 25, 50 or 125
                        // units long along the chord. Example: a chord of 20000 with percent above
                        // 5 gives 1/(20000/25) = 0.00125.
                        step = 1f / (chord2 / (5.0f * smallestStep));
                    }
                    else if (percent > 1.0f)
                    {
                        step = 1f / (chord2 / (10.0f * smallestStep));
                    }
                    else
                    {
                        step = 1f / (chord2 / (25.0f * smallestStep));
                    }
                }
                else
                {
                    if (percent > 5.0f)
                    {
                        step = 0.0025f;
                    }
                    else if (percent > 1.0f)
                    {
                        step = 0.005f;
                    }
                    else
                    {
                        step = 0.01f;
                    }
                }
            }

            // The lower bound caps a segment at 1000 samples.
            if (step < 0.001f)
            {
                step = 0.001f;
            }

            return step;
        }

        /// <summary>
        /// If the shape has a non-zero "MinSegmentSize", explodes and writes the shape with this accuracy.
        /// </summary>
        /// <param name="shape">The shape going to be exploded.</param>
        private void ExelodeAndWriteShape(IxtadorShape shape)
        {
            IxtadorShape tmpShape;

            // When the minimum segment size is zero, nothing is written for simple text, path
            // text, spirals or barcodes.
            if (this.MinSegmentSizeToExplode != 0)
            {
                ShapeExplodeResult result = ShapeExploder.ExplodeShapes(shape, ExplodeOption.NoExplosion, true, this.MinSegmentSizeToExplode);

                foreach (var tmp in result.ResultShapes)
                {
                    tmpShape = tmp;
                    this.WriteShape(tmpShape);
                }
            }
        }
        #endregion //Private Funtions
    }
}

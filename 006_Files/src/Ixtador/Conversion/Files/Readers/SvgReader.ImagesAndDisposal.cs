using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Globalization;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Conversion.Files.Readers.Svg;

namespace Ixtador.Conversion.Files.Readers
{
	public sealed partial class SvgReader : FileReader, IDisposable
	{
		#region Private Method (and Private/Protected Static Method)

        /// <summary>
        /// Applies a path command to the polyline.
        /// </summary>
        /// <param name="figurePolyline">The figure polyline.</param>
        /// <param name="command">The command.</param>
        /// <param name="coordinatePointList">The coordinate point list.</param>
        /// <param name="currentPoint">The current point.</param>
        /// <param name="polylineList">The polyline list.</param>
        /// <param name="bMoveto">if set to <c>true</c> [b move to].</param>
        private static void ApplyPathCommand(ref IxtadorPolyline figurePolyline, string command, IList<float> coordinatePointList, ref IxtadorPoint currentPoint, IList<IxtadorShape> polylineList, ref bool bMoveto)
        {
            // Each case appends one vertex per coordinate pair (or per single value for H, h, V
            // and v) to figurePolyline and leaves currentPoint on the last vertex added, so the
            // next command continues from there.
            switch (command)
            {
                case "M":
                    // bMoveto true means the last path in polylineList was just created and still
                    // has no subpath, so the moveto only resets its start point instead of
                    // starting another path.
                    if (bMoveto)
                    {
                        IxtadorPath path = (IxtadorPath)polylineList[polylineList.Count - 1];
                        path.StartPointOfPath.X = coordinatePointList[0];
                        path.StartPointOfPath.Y = FlipY(coordinatePointList[1]);

                        // Extra coordinate pairs after the first are appended as vertices, so with
                        // "M 1 2 3 4" the polyline gets (1,2) and (3,4). The list must hold an
                        // even count or the index i + 1 runs past the end.
                        for (int currentItemIdex = 0; currentItemIdex < coordinatePointList.Count; currentItemIdex += 2)
                        {
                            currentPoint = new IxtadorPoint(coordinatePointList[currentItemIdex], FlipY(coordinatePointList[currentItemIdex + 1]));
                            figurePolyline.Vertices.Add(currentPoint);
                        }
                    }
                    else
                    {

                        // The figure built so far is closed off into the previous path before a
                        // new path starts, so polylineList must already hold at least one
                        // IxtadorPath.
                        AddPolylineSubpath(ref figurePolyline, (IxtadorPath)polylineList[polylineList.Count - 1]);

                        // Only the last coordinate pair becomes the new start point. Earlier pairs
                        // in the same moveto are dropped on this branch.
                        currentPoint = new IxtadorPoint(coordinatePointList[coordinatePointList.Count - 2], FlipY(coordinatePointList[coordinatePointList.Count - 1]));

                        IxtadorPath newPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        // The start point is cloned, so later changes to currentPoint or to the
                        // vertex list do not move the path's start.
                        newPath.StartPointOfPath = currentPoint.Clone();
                        polylineList.Add(newPath);

                        figurePolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        figurePolyline.Vertices.Add(currentPoint);
                    }

                    bMoveto = false;
                    break;

                case "m":
                    if (bMoveto)
                    {
                        IxtadorPath path = (IxtadorPath)polylineList[polylineList.Count - 1];
                        // The stored y of currentPoint is already flipped, so the flip is undone
                        // with FlipY before adding, as in the else branch and the lowercase cases.
                        path.StartPointOfPath.X = currentPoint.X + coordinatePointList[0];
                        path.StartPointOfPath.Y = FlipY(FlipY(currentPoint.Y) + coordinatePointList[1]);

                        for (int currentItemIdex = 0; currentItemIdex < coordinatePointList.Count; currentItemIdex += 2)
                        {
                            currentPoint = new IxtadorPoint(currentPoint.X + coordinatePointList[currentItemIdex], FlipY(FlipY(currentPoint.Y) + coordinatePointList[currentItemIdex + 1]));
                            figurePolyline.Vertices.Add(currentPoint);
                        }
                    }
                    else
                    {
                        AddPolylineSubpath(ref figurePolyline, (IxtadorPath)polylineList[polylineList.Count - 1]);

                        // Y is unflipped, offset, then flipped again, so the relative move happens
                        // in the file's own y direction. This assumes FlipY is its own inverse.
                        currentPoint = new IxtadorPoint(currentPoint.X + coordinatePointList[coordinatePointList.Count - 2], FlipY(FlipY(currentPoint.Y) + coordinatePointList[coordinatePointList.Count - 1]));

                        IxtadorPath newPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        newPath.StartPointOfPath = currentPoint.Clone();
                        polylineList.Add(newPath);

                        figurePolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        figurePolyline.Vertices.Add(currentPoint);
                    }

                    // The point is appended a second time after both branches, so a relative
                    // moveto leaves a repeated vertex at the start.
                    figurePolyline.Vertices.Add(currentPoint);
                    bMoveto = false;
                    break;

                case "L":
                // JOINT is handled like an absolute lineto: each x, y pair becomes one vertex.
                case "JOINT":
                    // Count - 1 as the bound means a trailing unpaired value is ignored instead of
                    // read past the end.
                    for (int i = 0; i < coordinatePointList.Count - 1; i += 2)
                    {
                        currentPoint = new IxtadorPoint();
                        currentPoint.X = coordinatePointList[i];
                        currentPoint.Y = FlipY(coordinatePointList[i + 1]);
                        figurePolyline.Vertices.Add(currentPoint);
                    }
                    break;

                case "l":
                // Curve commands c, qc and s are reduced to straight segments through every
                // relative coordinate pair, control points included. Each pair is taken relative
                // to the point reached by the pair before it.
                case "c":
                case "qc":
                case "s":
                    for (int i = 0; i < coordinatePointList.Count - 1; i += 2)
                    {
                        currentPoint = new IxtadorPoint(coordinatePointList[i] + currentPoint.X, FlipY(coordinatePointList[i + 1] + FlipY(currentPoint.Y)));
                        figurePolyline.Vertices.Add(currentPoint);
                    }
                    break;

                case "H":
                    for (int i = 0; i < coordinatePointList.Count; ++i)
                    {
                        // H changes only x. The stored y is already flipped, so it is reused
                        // without calling FlipY.
                        currentPoint = new IxtadorPoint(coordinatePointList[i], currentPoint.Y);
                        figurePolyline.Vertices.Add(currentPoint);
                    }
                    break;

                case "h":
                    for (int i = 0; i < coordinatePointList.Count; ++i)
                    {
                        currentPoint = new IxtadorPoint(currentPoint.X + coordinatePointList[i], currentPoint.Y);
                        figurePolyline.Vertices.Add(currentPoint);
                    }
                    break;

                case "V":
                    for (int i = 0; i < coordinatePointList.Count; ++i)
                    {
                        // V changes only y, so the new value is flipped like every other absolute
                        // y.
                        currentPoint = new IxtadorPoint(currentPoint.X, FlipY(coordinatePointList[i]));
                        figurePolyline.Vertices.Add(currentPoint);
                    }
                    break;

                case "v":
                    for (int i = 0; i < coordinatePointList.Count; ++i)
                    {
                        // Relative vertical moves unflip the stored y, add the offset, then flip
                        // again. For example, if FlipY(y) = H - y with H = 100, a stored 90
                        // unflips to 10, plus 5 gives 15, which flips back to 85.
                        currentPoint = new IxtadorPoint(currentPoint.X, FlipY(FlipY(currentPoint.Y) + coordinatePointList[i]));
                        figurePolyline.Vertices.Add(currentPoint);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds the polyline as a subpath of the path.
        /// </summary>
        /// <param name="figurePolyline">The figure polyline.</param>
        /// <param name="newPath">The new path.</param>
        private static void AddPolylineSubpath(ref IxtadorPolyline figurePolyline, IxtadorPath newPath)
        {
            // A polyline with two or more vertices becomes a subpath. A single vertex, which is a
            // bare moveto, is thrown away. With a null path, a multi-vertex polyline is kept as it
            // is.
            if (figurePolyline.Vertices.Count > 1 && newPath != null)
            {
                // The subpath wraps the current polyline object, so a new polyline is created
                // straight away. Further vertices then go into the new one and do not change the
                // stored subpath.
                newPath.SubpathList.Add(new PolylineSubpath(figurePolyline));
                figurePolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            }
            else if (figurePolyline.Vertices.Count == 1)
            {
                // clear previous information
                figurePolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            }
        }

        /// <summary>
        /// Computes the rotation scale.
        /// </summary>
        /// <param name="transformCoordinateList">The transformation coordinate list.</param>
        private static void ComputeRotationScale(IList<float> transformCoordinateList)
        {
            // Only a full six-value affine matrix (a b c d e f) is handled. Any other length does
            // nothing.
            if (transformCoordinateList.Count == 6)
            {
                // The rotation angle comes from atan2(b, d). The x and y scale are derived by
                // dividing by cos of that angle, which has no finite result when cos is zero.
                double a = Math.Atan2(transformCoordinateList[1], transformCoordinateList[3]);
                float sx = (float)(transformCoordinateList[0] / Math.Cos(a));
                float sy = (float)(transformCoordinateList[3] / Math.Cos(a));
            }
        }

        /// <summary>
        /// Checks the element's image reference.
        /// 
        /// The href attribute's image path must exist.
        /// </summary>
        /// <param name="element">The elment.</param>
        private void ValidateImageReference(SvgElement element)
        {
            // The path stays empty when no href attribute has a value, and an empty path skips the
            // existence check below.
            string path = string.Empty;

            foreach(SvgAttribute attribute in element.Attributes)
            {
                SvgAttribute attr = attribute;

                if (attr.Values.Count > 0 && attr.Name == Code.Core.EnumText.enumSvgReaderText.href)
                {
                    path = attr.Values[0].AttributeValue;

                    // A path starting with '.' is treated as relative to the directory of the
                    // running assembly, not the SVG file's directory or the working directory.
                    if (path.Length > 0 && '.' == path[0])
                    {
                        string parentDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        path = Path.Combine(parentDirectory, path);
                    }

                    // Only the first href with a value is checked.
                    break;
                }
            }

            // A missing file adds an error message with the element's line number but does not
            // stop the read.
            if (!string.IsNullOrEmpty(path) && !File.Exists(path))
            {
                string errorInformation = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString19(), element.LineNo, path);
                ErrorInformationInstance.ErrorInformation.Add(errorInformation);
            }
        }

        /// <summary>
        /// Reads the text and image.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="image">The image.</param>
        /// <param name="element">The element.</param>
        /// <param name="elementAttribute">The element attribute.</param>
        /// <param name="CssClass">The CSS class.</param>
        /// <returns> returns the read text and image</returns>
        private IList<IxtadorShape> LoadImageShapes(String path, ref IxtadorImage image, SvgElement element, SvgAttribute elementAttribute, CssClass CssClass)
        {
            List<IxtadorShape> _shapes = new List<IxtadorShape>();

            // read shape from svg
            if ((Path.GetExtension(path)).ToUpperInvariant() == Code.Core.EnumText.enumSvgReaderText.Unit)
            {
                SvgReader reader = null;
                ShapeDocument document = null;
                // read shapes from svg file
                // we suppose all shapes are stored in the only one layer
                // so get the the first layer's shape list
                try
                {
                    reader = new SvgReader();
                    document = reader.Read(path);
                }
                finally
                {
                    // The nested reader is disposed even if Read throws, and the exception still
                    // propagates.
                    if (reader != null)
                        reader.Dispose();
                }

                if (document != null)
                {
                    // Only the first layer of the nested document is used, so shapes on other
                    // layers are ignored.
                    IList<IxtadorShape> shapes = document.LayerList[0].ShapeList;

                    IxtadorRectangle boundRectangle = new IxtadorRectangle();
                    float widthScale = 1.0f;
                    float heightScale = 1.0f;

                    if (shapes.Count > 0)
                    {
                        // The shapes are scaled so their combined bounds fill the image size. For
                        // example, 50 by 20 bounds into a 100 by 100 image gives scales of 2 and
                        // 5. If no bounds are found, the scale stays 1.
                        if (Framework.Util.ShapeUtil.Boundary(shapes, boundRectangle))
                        {
                            widthScale = image.ImageWidth / boundRectangle.Width;
                            heightScale = image.ImageHeight / boundRectangle.Height;
                        }

                        foreach (IxtadorShape shape in shapes)
                        {
                            shape.Scale(widthScale, heightScale);
                            // The shapes are scaled first and then moved, so the move to the image
                            // location is not scaled.
                            shape.Move(image.Location.X, image.Location.Y);
                        }

                        // find and  set the class attribute
                        if (elementAttribute != null)
                        {
                            for (int i = 0; i < shapes.Count; ++i)
                            {
                                // ApplyShapeAttribute may return a different shape object, so the
                                // list entry is replaced before the style is applied.
                                shapes[i] = ApplyShapeAttribute(shapes[i], elementAttribute, element);
                                ApplyStyle(CssClass,  shapes[i], element.Name, element.LineNo);
                            }
                        }

                        //delete ixtador image
                        image = null;
                        // When the nested document is null or has no shapes, control falls through
                        // and returns an empty list without nulling the image.
                        return shapes;
                    }
                }
            }
            else
            {
                try
                {
                    if (File.Exists(path))
                    {
                        // The Bitmap takes ownership of the file handle and is stored on the
                        // image, so it is not disposed here.
                        Bitmap bitmap = new Bitmap(path);
                        image.ImageData = bitmap;
                        _shapes.Add(image);
                    }
                    else
                    {
                        // A missing raster file nulls the caller's image and returns an empty
                        // list.
                        image = null;
                    }
                }
                catch (Exception)
                {
                    // A failure while loading nulls the image before the exception is rethrown to
                    // the caller.
                    image = null;
                    throw;
                }
            }

            return _shapes;
        }

        /// <summary>
        /// Determines whether font installed.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns>true, is the font installed, false, is not the font installed.</returns>
        private bool IsInstalledFontFamily(string font)
        {
            bool isInstalled = false;
            // Matching is done on lower-cased names. The two caches below, however, store and look
            // up the name exactly as it was passed in.
            string fontName = font.ToLower(CultureInfo.CurrentUICulture); // the font name is not case-sensitive.

            // If the font is installed and has been recorded in the installedfont list, return true.
            if (classNames.Contains(font))
            {
                isInstalled = true;
            }

            // If the font is not installed and has been recorded in the not installedfont list, return false.
            else if (missingFonts.Contains(font))
            {
                isInstalled = false;
            }

            // If the font has not been installed or recorded
            else
            {
                InstalledFontCollection installedFonts = null;

                try
                {
                    installedFonts = new InstalledFontCollection();

                    for (int i = 0; i < installedFonts.Families.Length; ++i)
                    {
                        string currentFont = installedFonts.Families[i].Name.ToLower(CultureInfo.CurrentUICulture);

                        // No match adds nothing to missingFonts, so a missing font is scanned
                        // again on every call.
                        if (currentFont == fontName)
                        {
                            classNames.Add(font);
                            isInstalled = true;
                        }
                    }
                }
                finally
                {
                    // InstalledFontCollection holds native resources, so it is disposed even if
                    // the scan throws.
                    if (installedFonts != null)
                        installedFonts.Dispose();
                }
            }
            return isInstalled;
        }
		#endregion

		#region Public Methods and Destructor
		/// <summary>
		/// Releases all resources used by this <see cref="SvgReader"/>.
		/// </summary>
		public void Dispose() 
		{
			// Call our helper method to do the actual cleanup, and pass it 
			// 'true' to indicate that the object is being explicitly closed or disposed 
			ReleaseResources(true);        
			// To prevent this object from being cleaned up again when the garbage collector gets around to checking to see
			// whether this object has a destructor  and should be placed in the finalization queue, we call
			// the static SuppressFinalize method of the System.GC class.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases all resources used by this <see cref="SvgReader"/>.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		private void ReleaseResources(bool disposing) 
		{ 
			// Check to see if Dispose has already been called. 
			if(!(this.isDisposed)) 
			{ 			
				// Only an explicit Dispose releases xmlReader. The flag is set either way, so a
				// second call does nothing.
				if(disposing) 
				{ 					
					//free any resources that are managed by other objects 				
					if(xmlReader != null)
					{
						((IDisposable)xmlReader).Dispose();
					}
				} 
			} 
			this.isDisposed = true;         
		} 
		#endregion
	}
}

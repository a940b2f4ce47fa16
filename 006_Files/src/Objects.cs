/*
 * Converts drawing entities into Ixtador shapes, and holds the reader-side objects for DXF
 * elliptic arcs, DXF block inserts and PDF page-tree nodes. TextShapeConverter drives a native
 * TrueType text engine through a stateful call sequence: reset, set the font and height, register
 * hatch patterns, append characters, then read the outlines. It then copies the outline integers
 * out of native memory, frees the native buffer, scales the outlines into shapes and writes an
 * eight-float boundary box back to the caller. Text is laid out as one horizontal run, as glyphs
 * placed one by one left to right, or as a vertical stack, depending on direction and mirror mode.
 * InsertShape places a block group by scaling, rotating and translating it about its base point.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Conversion.Files.Readers.Torridor;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;

/// <summary>
/// Holds the DXF parameters of an elliptic arc and turns an already built shape into a polyline,
/// then corrects it from object coordinates into world coordinates using this entity's Extrusion
/// vector.
/// </summary>
internal sealed class EllipticArcShape : LorderiaDxfShape
{
    public EllipticArcShape()
    {
        // New arcs are tagged for ellipse manipulation, and start with fresh points so the center
        // and axis getters do not return null before they are set.
        SetShapeType(DxfShapeType.EllipticArc);
        type = ShapeManipulatingType.Ellipse;
        center = new IxtadorPoint();
        SetMajorAxisEnd(new IxtadorPoint());
    }

    public IxtadorPoint GetCenterPoint() => center;

    public float GetAxisRatio() => ratio;

    public void SetAxisRatio(float value)
    {
        ratio = value;
    }

    public IxtadorPoint GetMajorAxisEnd() => majorAxis;

    public void SetMajorAxisEnd(IxtadorPoint value)
    {
        majorAxis = value;
    }

    public float GetStartAngle() => startAngle;

    public void SetStartAngle(float value)
    {
        startAngle = value;
    }

    public float GetEndAngle() => endAngle;

    public void SetEndAngle(float value)
    {
        endAngle = value;
    }

    public ShapeManipulatingType GetManipulatingType() => type;

    public void SetManipulatingType(ShapeManipulatingType value)
    {
        type = value;
    }

    /// <summary>
    /// Works on the shape passed in, not on this object's fields. It explodes that shape, corrects
    /// the first polyline it finds and returns it. Any other exploded pieces are discarded. If no
    /// polyline comes out, the input shape is returned unchanged.
    /// </summary>
    public IxtadorShape ExplodeToPolyline(IxtadorShape shape)
    {
        float minimumSegmentSizeToExplodeShape = FileConversionUtil.GenerateMinimumSegmentSizeToExplodeShape(shape);
        // The segment size is derived from the shape itself, so the explode resolution follows the
        // size of the arc.
        ShapeExplodeResult result = ShapeExploder.ExplodeShapes(shape, ExplodeOption.None, true, minimumSegmentSizeToExplodeShape);

        foreach (IxtadorShape item in result.ResultShapes)
        {
            if (item.ShapeType == IxtadorShapeType.Polyline)
            {
                double n1 = 1;
                double n2 = 1;
                IxtadorPolyline tempPolyline = (IxtadorPolyline)item;
                // The factors depend only on this entity's Extrusion. They scale X and Y of each
                // vertex in place, so a factor of -1 negates that axis. Factors of exactly 1 skip
                // the loop.
                float[] conversionFactors = FileConversionUtil.CalculateConversionFactorsForOCSToWCS(Extrusion);
                n1 = conversionFactors[0];
                n2 = conversionFactors[1];
                if (n1 != 1 || n2 != 1)
                {
                    for (int index = 0; index < tempPolyline.Vertices.Count; index++)
                    {
                        tempPolyline.Vertices[index].X *= (float)n1;
                        tempPolyline.Vertices[index].Y *= (float)n2;
                    }
                }

                //Mirror EllipticArc here
                if (Extrusion[0] == 0f && Extrusion[1] == 0f && Extrusion[2] == -1f)
                {
                    FileConversionUtil.ProcessMirroring(tempPolyline);
                }

                return tempPolyline;
            }
        }

        return shape;
    }

    // Fields
    private IxtadorPoint center;
    /// <summary>
    /// End point of the major axis, set through SetMajorAxisEnd.
    /// </summary>
    private IxtadorPoint majorAxis;
    private float endAngle;
    /// <summary>
    /// Ratio passed through SetAxisRatio and read back unchanged.
    /// </summary>
    private float ratio;
    private ShapeManipulatingType type;
    private float startAngle;
}

/// <summary>
/// One node of a PDF page tree. It keeps its child objects, its parent node, a count, a number and
/// an indirect reference, together with the document reader that created it.
/// </summary>
internal sealed class PdfPageNode
{
    public PdfPageNode(PdfDocumentReader reader)
    {
        // Starts with an empty child list and the Pages dictionary type, so GetKids never returns
        // null unless SetKids replaces the list with null.
        nodeKids = new List<PdfObject>();
        SetDictionaryType(PdfDictionaryType.Pages);
        this.reader = reader;
    }

    public int GetCount()
    {
        return count;
    }

    public void SetCount(int value)
    {
        count = value;
    }

    public PdfIndirectReference GetReference()
    {
        return pageStreamReference;
    }

    public void SetReference(PdfIndirectReference value)
    {
        pageStreamReference = value;
    }

    internal PdfDictionaryType GetDictionaryType()
    {
        return type;
    }

    internal void SetDictionaryType(PdfDictionaryType value)
    {
        type = value;
    }

    internal IList<PdfObject> GetKids()
    {
        return nodeKids;
    }

    /// <summary>
    /// Replaces the list itself, so later changes the caller makes to the passed list show through
    /// GetKids.
    /// </summary>
    internal void SetKids(IList<PdfObject> value)
    {
        nodeKids = value;
    }

    internal PdfPageNode GetParent()
    {
        return parent;
    }

    internal void SetParent(PdfPageNode value)
    {
        parent = value;
    }

    public int GetNumber()
    {
        return number;
    }

    public void SetNumber(int value)
    {
        number = value;
    }

    // Fields
    private PdfDictionaryType type;
    private PdfPageNode parent;
    private IList<PdfObject> nodeKids;
    /// <summary>
    /// Value stored by SetCount. Nothing here relates it to the size of nodeKids.
    /// </summary>
    private int count;
    private PdfIndirectReference pageStreamReference;
    private int number;
    private PdfDocumentReader reader;
}

/// <summary>
/// Renders text through the native TrueType engine and returns it as polylines and lines in drawing
/// units, writing the text's boundary box into the caller's eight-float array.
/// </summary>
internal static class TextShapeConverter
{
    /// <summary>
    /// The string returned by GetFontFamily is the text that gets rendered. GetLabel supplies the
    /// font face. Horizontal text that is not YMirror is rendered in one native pass. Horizontal
    /// YMirror text is built glyph by glyph. Vertical text is stacked through CreateLogoArcRing.
    /// </summary>
    public static List<IxtadorShape> ConvertTextToShapes(TextStyleSettings logoArcData, TorridorTextMode textMode, float[] box, float xScale, float yScale)
    {
        float textSpace = logoArcData.GetSpacing();
        List<IxtadorShape> list = null;
        if (logoArcData.GetDirection() == TextDirection.Horizontal)
        {
            if (textMode != TorridorTextMode.YMirror)
            {
                IntPtr ppvData = IntPtr.Zero;
                TtfReturnType ttfReturnType = TtfReturnType.AsCubic;
                Matrix scaleMatrix = null;
                TextNativeMethods.ClearTtfHatchPatterns();
                TextNativeMethods.FinishText();
                TextNativeMethods.SetDefaults();
                // The engine works in integer units of 20000, which is why outlines and the box
                // are later scaled by xScale / 20000 and yScale / 20000; for example, xScale 10
                // gives a factor of 0.0005.
                TextNativeMethods.InitializeTtf(20000f);
                TextNativeMethods.SetFontFace(logoArcData.GetLabel());
                TextNativeMethods.SetFontStyle(logoArcData.GetFontStyle());
                TextNativeMethods.SetTextHeight(logoArcData.GetScale());
                ApplyHatchPatterns(logoArcData);
                TextNativeMethods.SetModeHorizontal();
                TextNativeMethods.SetHorizontalCharGap(logoArcData.GetSize() * yScale);
                // Ring-mirror modes draw characters backward, so the string is reversed and the
                // shear spacing is negated. The reversed string is stored back into logoArcData,
                // so "ABC" becomes "CBA" for the caller as well.
                if (textMode == TorridorTextMode.YRingMirror || textMode == TorridorTextMode.XRingMirror)
                {
                    string text = string.Empty;
                    textSpace = -textSpace;
                    TextNativeMethods.SetModeCharacterBackward();
                    text = logoArcData.GetFontFamily();
                    char[] characters = text.ToCharArray();
                    text = string.Empty;
                    for (int i = characters.Length - 1; i >= 0; i--)
                    {
                        char c = characters[i];
                        text += c.ToString();
                    }
                    logoArcData.SetFontFamily(text);
                }
                TextNativeMethods.AppendCharacters(logoArcData.GetFontFamily());
                ttfReturnType = TtfReturnType.AsCubic;
                // The outline data must be copied into managed memory before DeleteTtfData frees
                // the native buffer. Reading ppvData after that call would read freed memory.
                int outLines = TextNativeMethods.GetOutLines(-1, ttfReturnType, ref ppvData, box);
                int[] destination = new int[outLines];
                Marshal.Copy(ppvData, destination, 0, outLines);
                TextNativeMethods.DeleteTtfData(ppvData);
                TextNativeMethods.FinishText();
                try
                {
                    // The Matrix is disposed in the finally block even if the outline conversion
                    // throws.
                    scaleMatrix = new Matrix();
                    scaleMatrix.Scale(xScale / 20000f, yScale / 20000f);
                    list = LogoUtil.ConvertCbnToShapes(destination, scaleMatrix);
                }
                finally
                {
                    if (scaleMatrix != null)
                    {
                        scaleMatrix.Dispose();
                    }
                }
                if (textMode == TorridorTextMode.YMirror || textMode == TorridorTextMode.YRingMirror)
                {
                    MirrorShapesVertically(list);
                }
                // The box comes back from the engine in its integer units, so it is rescaled with
                // the same factors as the outlines.
                SetBoundaryBox(box, xScale / 20000f, yScale / 20000f);
                ShapeShearer.ShearShapes(list, textSpace);
            }
            else if (textMode == TorridorTextMode.YMirror)
            {
                list = CreateArbitraryHorizonLogoArc(logoArcData, box, xScale, yScale);
            }
        }
        else
        {
            list = CreateLogoArcRing(logoArcData, textMode, box, xScale, yScale);
        }
        return list;
    }

    /// <summary>
    /// Registers each of the settings' hatch patterns with the native engine, in list order. It
    /// must run after the font is set and before characters are appended. Styles without a case
    /// here are skipped. Each cast relies on Style matching the pattern's concrete class.
    /// </summary>
    public static void ApplyHatchPatterns(TextStyleSettings logoArcData)
    {
        foreach (HatchPattern item in logoArcData.GetHatchPatterns())
        {
            switch (item.Style)
            {
                case HatchingStyle.Line:
                    {
                        HatchPatternLine hatchPatternLine = (HatchPatternLine)item;
                        float borderGap = hatchPatternLine.BorderGap;
                        float spacing = hatchPatternLine.Spacing;
                        HatchLineStyle lineStyle = hatchPatternLine.LineStyle;
                        float angle = hatchPatternLine.Angle;
                        TextNativeMethods.AddTtfHatchPatternLine(borderGap, HatchLineBorderGapDirection.None, spacing, angle, logoArcData.GetOrigin().X, logoArcData.GetOrigin().Y, lineStyle, optimizeBoundaryIntersection: true, HatchOffsetAlgorithm.Fast, HatchCornerStyle.RightUpInvWedge, 0, 0);
                        break;
                    }
                case HatchingStyle.Offset:
                    {
                        HatchPatternOffset hatchPatternOffset = (HatchPatternOffset)item;
                        float offsetGap = hatchPatternOffset.OffsetGap;
                        TextNativeMethods.AddTtfHatchPatternOffsetFilling(offsetGap, HatchOffsetStyle.OneSided, HatchOffsetAlgorithm.Fast, HatchCornerStyle.RightUpInvWedge, 0, 0);
                        break;
                    }
                case HatchingStyle.OffsetInOut:
                    {
                        HatchPatternOffsetInOut hatchPatternOffsetInOut = (HatchPatternOffsetInOut)item;
                        TextNativeMethods.AddTtfHatchPatternOffsetInOut(hatchPatternOffsetInOut.OutsideOffsetGap, hatchPatternOffsetInOut.OutsideOffsetCount, hatchPatternOffsetInOut.InsideOffsetGap, hatchPatternOffsetInOut.InsideOffsetCount, HatchOffsetAlgorithm.Fast, HatchCornerStyle.RightUpInvWedge, 0, 0);
                        break;
                    }
                case HatchingStyle.Helix:
                    {
                        HatchPatternHelix hatchPatternHelix = (HatchPatternHelix)item;
                        TextNativeMethods.AddTtfHatchPatternHelix(hatchPatternHelix.HelixGap, HelixStyle.Open, HatchOffsetAlgorithm.Fast, HatchCornerStyle.RightUpInvWedge, 0, 0);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Negates Y on every shape in place. Only polylines and lines are handled. Any other type
    /// throws, and shapes earlier in the list stay flipped.
    /// </summary>
    public static void MirrorShapesVertically(List<IxtadorShape> shapeList)
    {
        foreach (IxtadorShape shape in shapeList)
        {
            if (shape.ShapeType == IxtadorShapeType.Polyline)
            {
                IxtadorPolyline ixtadorPolyline = (IxtadorPolyline)shape;
                MirrorPolylineVertices(ixtadorPolyline);
                continue;
            }
            if (shape.ShapeType == IxtadorShapeType.Line)
            {
                IxtadorLine lineShape = (IxtadorLine)shape;
                FlipYLineShape(lineShape);
                continue;
            }
            throw new NotImplementedException("Unsupported Ixtador Shape in ProcessHorizontalMirrorX, shape type:" + shape.ShapeType);
        }
    }

    public static void MirrorPolylineVertices(IxtadorPolyline polyline)
    {
        foreach (IxtadorPoint vertex in polyline.Vertices)
        {
            FlipYPoint(vertex);
        }
    }

    /// <summary>
    /// Lays out mirrored glyphs one at a time from left to right. Each glyph is shifted right by
    /// the running advance and up by GetScale, the value passed as text height.
    /// </summary>
    private static List<IxtadorShape> CreateArbitraryHorizonLogoArc(TextStyleSettings logoArcData, float[] box, float xScale, float yScale)
    {
        List<IxtadorShape> list = new List<IxtadorShape>();
        float[] charBox = new float[8];
        float minX = float.MaxValue;
        float minY = float.MaxValue;
        float maxX = float.MinValue;
        float maxY = float.MinValue;
        float offsetX = 0f;
        float offsetY = 0f;
        for (int i = 0; i < logoArcData.GetFontFamily().Length; i++)
        {
            List<IxtadorShape> charShapes = ConvertCharacterToShapes(i, logoArcData, TorridorTextMode.YMirror, charBox, xScale, yScale);
            float left = charBox[0];
            float bottom = charBox[1];
            float right = charBox[2];
            // The box corners run counter-clockwise from lower-left, so index 5 is the upper-right
            // Y.
            float top = charBox[5];
            if (maxY < top)
            {
                maxY = top;
            }
            // Left and bottom come from the first glyph only. Later glyphs only extend the advance
            // and the top.
            if (i == 0)
            {
                minX = left;
                minY = bottom;
            }
            foreach (IxtadorShape item in charShapes)
            {
                item.Move(offsetX, logoArcData.GetScale() - offsetY);
            }
            list.AddRange(charShapes);
            // Each advance is the glyph width plus the GetSize gap. Widths of 10 and 12 with gap 2
            // give offsets 12 and then 26, so maxX is minX + 26, trailing gap included.
            offsetX += logoArcData.GetSize() + right - left;
        }
        maxX = minX + offsetX;
        box[0] = minX;
        box[1] = minY;
        box[2] = maxX;
        box[3] = minY;
        box[4] = maxX;
        box[5] = maxY;
        box[6] = minX;
        box[7] = maxY;
        return list;
    }

    /// <summary>
    /// Stacks the characters top to bottom, each centred horizontally on x = 0. offsetY keeps
    /// falling, by each glyph height plus a gap of GetSize times yScale.
    /// </summary>
    private static List<IxtadorShape> CreateLogoArcRing(TextStyleSettings logoArcData, TorridorTextMode textMode, float[] box, float xScale, float yScale)
    {
        List<IxtadorShape> list = new List<IxtadorShape>();
        float[] charBox = new float[8];
        float minX = float.MaxValue;
        float minY = float.MaxValue;
        float maxX = float.MinValue;
        float bottomY = float.MinValue;
        float offsetY = 0f;
        for (int i = 0; i < logoArcData.GetFontFamily().Length; i++)
        {
            List<IxtadorShape> charShapes = ConvertCharacterToShapes(i, logoArcData, textMode, charBox, xScale, yScale);
            float left = charBox[0];
            float bottom = charBox[1];
            float right = charBox[2];
            float top = charBox[5];
            if (maxX < right)
            {
                maxX = right;
            }
            if (i == 0)
            {
                minX = left;
                minY = bottom;
            }
            // For example, a first glyph with bottom 0 and height 10 moves down by 10. With a
            // scaled gap of 2 the next glyph starts from -12.
            char character = logoArcData.GetFontFamily()[i];
            float height = top - bottom;
            float centerX = (right + left) / 2f;
            if (character != ' ')
            {
                offsetY += 0f - height - bottom;
                foreach (IxtadorShape item in charShapes)
                {
                    item.Move(0f - centerX, offsetY);
                }
            }
            else
            {
                offsetY += 0f - height;
                foreach (IxtadorShape item2 in charShapes)
                {
                    item2.Move(0f, 0f - minY);
                    item2.Move(0f - centerX, offsetY);
                }
            }
            offsetY -= logoArcData.GetSize() * yScale;
            list.AddRange(charShapes);
        }
        // The lower box edge is minY plus the accumulated negative offset, so indices 5 and 7 hold
        // a value below minY, not above it.
        bottomY = minY + offsetY;
        box[0] = minX;
        box[1] = minY;
        box[2] = maxX;
        box[3] = minY;
        box[4] = maxX;
        box[5] = bottomY;
        box[6] = minX;
        box[7] = bottomY;
        return list;
    }

    /// <summary>
    /// Renders the single character at index with quadratic outlines and writes its box into box.
    /// Ring-mirror modes use backward character mode. Text height comes from GetScale, and the
    /// shear from GetSpacing.
    /// </summary>
    public static List<IxtadorShape> ConvertCharacterToShapes(int index, TextStyleSettings logoArcData, TorridorTextMode textMode, float[] box, float xScale, float yScale)
    {
        int count = 0;
        string text = logoArcData.GetFontFamily().Substring(index, 1);
        int[] outlineData = null;
        Matrix matrix = null;
        TtfReturnType ttfReturnType = TtfReturnType.AsQuadratic;
        IntPtr ppvData = IntPtr.Zero;
        List<IxtadorShape> list = null;
        TextNativeMethods.FinishText();
        TextNativeMethods.ClearTtfHatchPatterns();
        TextNativeMethods.SetFontFace(logoArcData.GetLabel());
        TextNativeMethods.SetFontStyle(logoArcData.GetFontStyle());
        TextNativeMethods.SetTextHeight(logoArcData.GetScale());
        if (textMode == TorridorTextMode.YRingMirror || textMode == TorridorTextMode.XRingMirror)
        {
            TextNativeMethods.SetModeCharacterBackward();
        }
        ApplyHatchPatterns(logoArcData);
        TextNativeMethods.AppendCharacters(text);
        count = TextNativeMethods.GetOutLines(-1, ttfReturnType, ref ppvData, box);
        outlineData = new int[count];
        Marshal.Copy(ppvData, outlineData, 0, count);
        TextNativeMethods.DeleteTtfData(ppvData);
        TextNativeMethods.FinishText();
        try
        {
            matrix = new Matrix();
            // Scales by the engine's IntegerScale constant to turn integer outline units into
            // drawing units.
            matrix.Scale(xScale / TextNativeMethods.IntegerScale * 1f, yScale / (TextNativeMethods.IntegerScale * 1f));
            list = LogoUtil.ConvertCbnToShapes(outlineData, matrix);
            if (textMode == TorridorTextMode.YMirror || textMode == TorridorTextMode.YRingMirror)
            {
                ShapeShearer.ShearShapes(list, logoArcData.GetSpacing());
                MirrorShapesVertically(list);
            }
            else
            {
                ShapeShearer.ShearShapes(list, logoArcData.GetSpacing());
            }
            // Vertical text with outlines takes its box from the scaled shape geometry. In every
            // other case the engine's box is rescaled. An empty glyph, such as a space, is first
            // given a height equal to its width, so a 400-unit-wide space gets a 400 by 400 box
            // before scaling.
            if (list.Count != 0 && logoArcData.GetDirection() == TextDirection.Vertical)
            {
                SetShapeBoundaryBox(list, box);
            }
            else
            {
                if (list.Count == 0)
                {
                    float width = box[4] - box[0];
                    box[5] = box[1] + width;
                    box[7] = box[1] + width;
                }
                SetBoundaryBox(box, xScale / 20000f, yScale / 20000f);
            }
        }
        finally
        {
            if (matrix != null)
            {
                matrix.Dispose();
            }
        }
        return list;
    }

    /// <summary>
    /// Overwrites box with the axis-aligned bounds of the shapes, ordered lower-left, lower-right,
    /// upper-right, upper-left. An empty list leaves box untouched.
    /// </summary>
    private static void SetShapeBoundaryBox(List<IxtadorShape> shapeList, float[] box)
    {
        float minX = float.MaxValue;
        float minY = float.MaxValue;
        float maxX = float.MinValue;
        float maxY = float.MinValue;
        if (shapeList.Count == 0)
        {
            return;
        }
        IxtadorRectangle ixtadorRectangle = new IxtadorRectangle();
        ShapeUtil.Boundary(shapeList, ixtadorRectangle);
        minX = ixtadorRectangle.LowerLeftPoint.X;
        maxX = ixtadorRectangle.UpperRightPoint.X;
        minY = ixtadorRectangle.LowerLeftPoint.Y;
        maxY = ixtadorRectangle.UpperRightPoint.Y;
        box[0] = minX;
        box[1] = minY;
        box[2] = maxX;
        box[3] = minY;
        box[4] = maxX;
        box[5] = maxY;
        box[6] = minX;
        box[7] = maxY;
    }

    private static void FlipYPoint(IxtadorPoint point)
    {
        point.Y = -point.Y;
    }

    private static void FlipYLineShape(IxtadorLine lineShape)
    {
        FlipYPoint(lineShape.StartPoint);
        FlipYPoint(lineShape.EndPoint);
    }

    /// <summary>
    /// Reads only left [0], bottom [1], right [2] and top [5], and rewrites all eight values as a
    /// scaled axis-aligned rectangle. Left 100, bottom 200, right 1100 and top 700 at scale 0.5
    /// give left 50, bottom 100, right 550 and top 350.
    /// </summary>
    private static void SetBoundaryBox(float[] boundaryVertices, double xScale, double yScale)
    {
        float left = boundaryVertices[0];
        float bottom = boundaryVertices[1];
        float width = boundaryVertices[2] - left;
        float height = boundaryVertices[5] - bottom;
        width *= (float)xScale;
        height *= (float)yScale;
        left *= (float)xScale;
        bottom *= (float)yScale;
        float right = left + width;
        float top = bottom + height;
        boundaryVertices[0] = left;
        boundaryVertices[1] = bottom;
        boundaryVertices[2] = right;
        boundaryVertices[3] = bottom;
        boundaryVertices[4] = right;
        boundaryVertices[5] = top;
        boundaryVertices[6] = left;
        boundaryVertices[7] = top;
    }
}

/// <summary>
/// A DXF block reference. It holds the block name, the insertion and base points, per-axis scale
/// factors and a rotation, and places its block group through ApplyTransformToBlock.
/// </summary>
internal sealed class InsertShape : LorderiaDxfShape
{
    public InsertShape()
    {
        SetShapeType(DxfShapeType.Insert);
        insertionPoint = new IxtadorPoint();
        baseReferencePoint = new IxtadorPoint();
        // Scale factors default to 1 so an insert without explicit scale leaves the block at its
        // size.
        scaleX = 1f;
        scaleY = 1f;
        scaleZ = 1f;
    }

    public string GetBlockName() => blockName;

    public void SetBlockName(string value)
    {
        blockName = value;
    }

    public float GetScaleX() => scaleX;

    public void SetScaleX(float value)
    {
        scaleX = value;
    }

    public float GetScaleY() => scaleY;

    public void SetScaleY(float value)
    {
        scaleY = value;
    }

    public void SetScaleZ(float value)
    {
        scaleZ = value;
    }

    public float GetRotation() => rotation;

    public void SetRotation(float value)
    {
        rotation = value;
    }

    public IxtadorPoint GetInsertionPoint() => insertionPoint;

    public void SetBlock(IxtadorGroup shape)
    {
        blockGroup = shape;
    }

    public void SetBasePoint(IxtadorPoint value)
    {
        // Cloned so later changes to the caller's point do not move this insert's base point.
        baseReferencePoint = value.Clone();
    }

    /// <summary>
    /// Places the block in the drawing. It scales and then rotates about the base point, then moves so
    /// that the base point lands on the insertion point. Scaling has to happen before rotating, or
    /// non-uniform scale factors would skew the rotated block. An empty or unset block is left
    /// untouched.
    /// </summary>
    public void ApplyTransformToBlock()
    {
        if (blockGroup == null || blockGroup.ShapeList.Count <= 0)
        {
            return;
        }
        // Moving by minus the base point, scaling, then moving back scales the block about its
        // base point rather than the origin.
        blockGroup.Move(-baseReferencePoint.X, -baseReferencePoint.Y);
        blockGroup.Scale(GetScaleX(), GetScaleY());
        blockGroup.Move(baseReferencePoint.X, baseReferencePoint.Y);
        blockGroup.Rotate(GetRotation(), baseReferencePoint);
        // Moves the base point onto the insertion point. Base (1, 1) and insertion (5, 5) give a
        // move of (4, 4).
        blockGroup.Move(GetInsertionPoint().X - baseReferencePoint.X, GetInsertionPoint().Y - baseReferencePoint.Y);
    }

    // Fields
    private string blockName;
    private IxtadorPoint insertionPoint;
    private float scaleX;
    private float scaleY;
    private float scaleZ;
    private float rotation;
    /// <summary>
    /// Group set through SetBlock and transformed in place by ApplyTransformToBlock, so each call
    /// transforms the same group again.
    /// </summary>
    private IxtadorGroup blockGroup;
    private IxtadorPoint baseReferencePoint;
}

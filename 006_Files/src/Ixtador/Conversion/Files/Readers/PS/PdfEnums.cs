using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixtador.Conversion.Files.Readers.PS
{
    /// <summary>
    /// Marked not CLS-compliant because members such as bAstric and BAstric differ only in case,
    /// which languages that ignore case cannot tell apart.
    /// </summary>
    [CLSCompliant(false)]
    public enum OperatorType
    {
        /// <summary>
        /// Begin a new subpath by moving the current point to coordinates (x, y), omitting any
        /// connecting line segment. If the previous path construction operator in the current
        /// path was also m, the new m overrides it; no vestige of the previous m operation re-
        /// mains in the path.
        /// </summary>
        MoveTo,

        /// <summary>
        ///  Append a straight line segment from the current point to the point (x, y). The new
        ///  current point is (x, y)
        /// </summary>
        LineTo,

        /// <summary>
        /// Close the current subpath by appending a straight line segment from the current point
        /// to the starting point of the subpath.
        /// </summary>
        ClosePath,

        /// <summary>
        /// Append a Bézier curve to the current path between the current point and the point (x3, y3),
        /// using the point (x1, y1) and (x3, y3) as Bézier control points. The new current point
        /// is (x3, y3).
        /// </summary>
        CurveToEnd,

        /// <summary>
        /// Append a Bézier curve to the current path between the current point and the point (x3, y3), using
        /// the current point and (x2, y2) as Bézier control points. The new current point is (x3, y3).
        /// </summary>
        CurveFromCurrent,

        /// <summary>
        /// Append a Bézier curve to the current path between the current point and the point (x3, y3), using
        /// (x1, y1) and (x2, y2) as Bézier control points. The new current point is (x3, y3).
        /// </summary>
        CurveTo,

        /// <summary>
        /// Append a rectangle to the current path as a complete subpath, with (x, y) as the lower-
        /// left corner and width and height as the dimensions. The lower-left, lower-right, upper-
        /// right, and upper-left corners of the rectangle are successively given by the points (x,
        /// y), (x + width, y), (x + width, y + height), and (x, y + height). The subpath is closed.
        /// The current point is implicitly set to (x, y).
        /// </summary>
        AppendRectangle,

        /// <summary>
        /// Fill the path, using the nonzero winding number rule to determine the region to fill
        /// </summary>
        FillPath,

        /// <summary>
        /// Close and stroke the path. Equivalent to h followed by S.
        /// </summary>
        CloseAndStroke,

        /// <summary>
        /// Close, fill, and then stroke the path, using the nonzero winding number rule to determine the
        /// region to fill. Equivalent to h followed by B.
        /// </summary>
        CloseFillAndStroke,

        /// <summary>
        /// Close, fill, and then stroke the path, using the even-odd rule to determine the
        /// region to fill.
        /// </summary>
        bAstric,

        /// <summary>
        /// Fill the path, using the nonzero winding number rule to determine the region to fill. Any subpaths
        /// that are open are implicitly closed before being filled. Same as f
        /// </summary>
        FillPathLegacy,

        /// <summary>
        /// Stroke the path.
        /// </summary>
        StrokePath,

        /// <summary>
        /// Fill and then stroke the path, using the nonzero winding rule to determine the region to fill. This
        /// operator shall produce the same result as constructing two identical path objects, painting the
        /// first with f and the second with S. (The filling and stroking can be performed in either order.)
        /// </summary>
        FillAndStroke,

        /// <summary>
        /// Fill and then stroke the path, using the even-odd rule to determine the
        /// region to fill.
        /// </summary>
        BAstric,

        /// <summary>
        /// End the path object without filling or stroking it. This operator shall be a path-painting no-op
        /// </summary>
        EndPath,

        /// <summary>
        /// Save the current graphics state. 
        /// </summary>
        SaveGraphicsState,

        /// <summary>
        /// Restore the graphics state by removing from the stack any entries that have
        /// been added by q since the most recent save.
        /// </summary>
        RestoreGraphicsState,

        /// <summary>
        /// Set the line cap parameter in the graphics state.
        /// </summary>
        SetLineCap,

        /// <summary>
        /// Set the line join parameter in the graphics state.
        /// </summary>
        SetLineJoin,

        /// <summary>
        /// Set the miter limit parameter in the graphics state.
        /// </summary>
        SetMiterLimit,

        /// <summary>
        /// Set the dash pattern parameter in the graphics state.
        /// </summary>
        SetDashPattern,

        /// <summary>
        /// Set the color rendering intent parameter in the graphics state.
        /// </summary>
        SetRenderingIntent,

        /// <summary>
        /// Set the flatness tolerance in the graphics state.
        /// </summary>
        SetFlatness,

        /// <summary>
        /// Set the specified parameters in the graphics state.
        /// </summary>
        SetGraphicsStateParameters,

        /// <summary>
        /// Modify the current transformation matrix (CTM) by concatenating the specified matrix.
        /// </summary>
        ConcatenateMatrix,

        /// <summary>
        /// Modify the current clipping path by intersecting it with the current
        /// path, using the nonzero winding number rule to determine which regions lie inside the
        /// clipping path.
        /// </summary>
        ClipNonZero,

        /// <summary>
        /// Modify the current clipping path by intersecting it with the current
        /// path, using the even-odd rule to determine which regions lie inside the clipping path.
        /// </summary>
        WAstric,

        /// <summary>
        /// Begin a text object, initializing the text matrix, Tm , and the text line matrix, Tlm , to
        /// the identity matrix. Text objects shall not be nested; a second BT shall not appear
        /// before an ET.
        /// </summary>
        BeginText,

        /// <summary>
        /// End a text object, discarding the text matrix.
        /// </summary>
        EndText,

        /// <summary>
        /// Set the text rendering mode, Tmode, to render, which shall be an integer.
        /// </summary>
        SetTextRenderingMode,

        /// <summary>
        /// Set the character spacing, Tc , to charSpace, which shall be a number expressed
        /// in unscaled text space units.
        /// </summary>
        SetCharacterSpacing,

        /// <summary>
        /// Set the word spacing, Tw , to wordSpace, which shall be a number expressed in unscaled text space units.
        /// </summary>
        SetWordSpacing,

        /// <summary>
        /// Set the text rise, Trise , to rise, which shall be a number expressed in unscaled
        /// text space units.
        /// </summary>
        SetTextRise,

        /// <summary>
        /// Set the text leading, Tl , to leading, which shall be a number expressed in
        /// unscaled text space units. Text leading shall be used only by the T*, ', and "
        /// operators.
        /// </summary>
        SetTextLeadingAlt,

        /// <summary>
        /// Shares its summary with SetTextLeadingAlt, which is documented just above it.
        /// </summary>
        SetTextLeading,

        /// <summary>
        /// Set the text font, Tf , to font and the text font size, Tfs , to size. A font resource
        /// shall be an instance of the Font class
        /// </summary>
        SetFontAndSize,

        /// <summary>
        /// Set the horizontal scaling, Th , to (scale ÷ 100). scale shall be a number specifying the
        /// percentage of the normal width
        /// </summary>
        SetHorizontalScaling,

        /// <summary>
        /// Show text, which shall be a string of bytes identifying
        /// character codes.
        /// </summary>
        ShowText,

        /// <summary>
        /// Show text, allowing individual glyph positioning.
        /// </summary>
        ShowTextWithPositioning,

        /// <summary>
        /// Move to the next line and show text.
        /// </summary>
        TSingleQuots,

        /// <summary>
        /// Move to the next line and show text, updating the character and word spacing
        /// text state parameters.
        /// </summary>
        TDoubleQuots,

        /// <summary>
        /// Set the text matrix, Tm , and the text line matrix, Tlm
        /// </summary>
        SetTextMatrix,

        /// <summary>
        ///  Move to the start of the next line, offset from the start of the current line by
        ///  (tx , ty ). tx and ty shall denote numbers expressed in unscaled text space units
        /// </summary>
        MoveTextPosition,

        /// <summary>
        /// Move to the start of the next line, offset from the start of the current line by
        /// (tx , ty ). tx and ty shall denote numbers expressed in unscaled text space units.
        /// As a side effect, this operator shall set the leading parameter in the text state.
        /// </summary>
        MoveTextPositionAndSetLeading,

        /// <summary>
        /// Move to start of next text line (see Move to the Start of the Next Line (Td )
        /// </summary>
        TAstrinc,

        /// <summary>
        /// Set the line width in the graphics state.
        /// </summary>
        SetLineWidth,

        /// <summary>
        /// Begin a marked-content sequence terminated by a matching EMC operator. 
        /// </summary>
        BeginMarkedContentWithProperties,

        /// <summary>
        /// Closes the sequence opened by BeginMarkedContentWithProperties; both must pair up.
        /// </summary>
        EndMarkedContent
    }

    /// <summary>
    /// Members in the Reserved region name fixed PDF dictionary types; Generic covers any other
    /// dictionary.
    /// </summary>
    public enum PdfDictionaryType
    {
        #region [Reserved]

        Font,
        Page, 
        Pages,
        Root,
        Catalog,

        #endregion
        Generic
    }

    /// <summary>
    /// Names of TrueType font tables, used when reading embedded font programs; Os2 stands for the
    /// OS/2 table.
    /// </summary>
    public enum TableType
    {
        Head,
        Mapx,
        Cmap,
        Loca,
        Glyf,
        Hhea,
        Hmtx,
        Name,
        Post,
        Cvt,
        Fpgm,
        Hdmx,
        Kern,
        Os2,
        Prep
    }

    /// <summary>
    /// Undefined is in the middle, not at 0, so a default value reads as IndirectObject.
    /// </summary>
    public enum PdfObjectType
    {
        IndirectObject,
        Dictionary,
        IndirectReference,
        Stream,
        Array,
        Undefined,
        Number,
        Name,
        String
    }

    public enum PdfEncoding
    {
        WIN,
        MAC,
        Macintosh,
        Unicode,
        Reserved,
        Microsoft,
        None
    }

    /// <summary>
    /// FONTRFILE2 is used as it stands for the embedded TrueType font-file key.
    /// </summary>
    public enum PdfFontFileType
    {
        STANDARD,
        FONTRFILE2
    }

    /// <summary>
    /// Undefined is 0, so a font with no encoding entry defaults to it.
    /// </summary>
    public enum PdfFontEncoding
    {
        Undefined,
        MacRomanEncoding,
        MacExpertEncoding,
        WinAnsiEncoding,
        IdentityH
    }

    /// <summary>
    /// Undefined is 0 here too, the default when a font's subtype is not recognised.
    /// </summary>
    public enum PdfFontSubType
    {
        Undefined,
        TrueType,
        CIDFontType2,
        Type0,
        Type1,
        Type3,
        Type1C
    }

    /// <summary>
    /// The first eight members follow PDF text rendering modes 0 to 7 in order, so casting the Tr
    /// operand gives the matching state; UnhandledByLorderia comes after them at 8.
    /// </summary>
    public enum TextState
    {
        /// <summary>
        /// Bu durumda gösterilen text fill state kullanılarak okunacaktır.
        /// </summary>
        Filled,

        /// <summary>
        /// Bu durumda gösterilen text stroke state kullanılarak okunacaktır.
        /// </summary>
        Stroked,

        /// <summary>
        /// Bu durumda gösterilen text çizgi ve içi state kullanılarak okunacaktır.
        /// </summary>
        FilledAndStroked,

        /// <summary>
        /// Bu durumda gösterilen hiçbir text render olunmayacaktır.
        /// </summary>
        Invisible,

        /// <summary>
        /// Bu durumda ilk empty clipping path etkileşimde bulunarak daha sonra 
        /// Filled state içinde render edilecektir
        /// </summary>
        MaskedAndFilled,

        /// <summary>
        /// Bu durumda ilk empty clipping path etkileşimde bulunarak daha sonra 
        /// Stroked state levha render edilecektir.
        /// </summary>
        MaskedAndStroked,

        /// <summary>
        /// Bu durumda ilk empty clipping path etkileşimde bulunarak daha sonra 
        /// Filled and Stroked state lerde sırasıyla render edilecektir.
        /// </summary>
        MaskedFilledAndStroked,

        /// <summary>
        /// Bu durumda ilk empty clipping path etkileşimde bulunarak daha sonra 
        /// Filled state içinde render edilmeyecektir.
        /// </summary>
        MaskedOnly,

        /// <summary>
        /// Sits past the eight standard modes, so it never collides with a cast from a valid Tr
        /// operand.
        /// </summary>
        UnhandledByLorderia
    }
}

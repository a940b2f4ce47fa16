/*
 * Turns RTF text into outline data through the native text engine in TextNativeMethods. The RTF
 * entry points reset the engine and the cached character state, set the text box and layout
 * options, and then run an RtfParser. The parser's events forward each formatting change and each
 * run of characters to the engine. Outlines are then fetched into a native buffer, copied into a
 * managed array and freed. The cached state and the indent list are static, so every call shares
 * them, and the indent list carries over between calls until the parser reports a clear. The
 * remaining helpers hand hatch patterns to the engine or rewrite a text shape's RTF.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Ixtador.Framework.Text;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Native;
using Ixtador.Framework.Hatch;

namespace Ixtador.Framework.Util
{
    public sealed class TextUtil
    {
        private static CharacterSetting currentState = new CharacterSetting();
        private static List<float> indentPositions = new List<float>();

        /// <summary>
        /// Fetches outlines for whatever the engine currently holds, passing -1 where the other
        /// overload takes a character index. The engine writes into bounding and returns the item
        /// count. The native buffer is copied out and then freed with DeleteTtfData, so it must not
        /// be read after that.
        /// </summary>
        public static int[] GetTextData(float[] bounding, TtfReturnType returnType)
        {
            IntPtr ptrReturnContours = IntPtr.Zero;
            int returnValue = TextNativeMethods.GetMultilineOutLines(-1, returnType, ref ptrReturnContours, bounding);
            int[] data = new int[returnValue];
            Marshal.Copy(ptrReturnContours, data, 0, returnValue);
            TextNativeMethods.DeleteTtfData(ptrReturnContours);

            return data;
        }

        /// <summary>
        /// Same fetch for the single character at characterIndex, the same index GetAllTextData
        /// walks from 0 up.
        /// </summary>
        public static int[] GetTextData(int characterIndex, float[] bounding, TtfReturnType returnType)
        {
            IntPtr ptrReturnContours = IntPtr.Zero;
            int returnValue = TextNativeMethods.GetMultilineOutLines(characterIndex, returnType, ref ptrReturnContours, bounding);
            int[] data = new int[returnValue];
            Marshal.Copy(ptrReturnContours, data, 0, returnValue);
            TextNativeMethods.DeleteTtfData(ptrReturnContours);

            return data;
        }

        /// <summary>
        /// Sets topY from the engine and copies its caret positions into managed structures,
        /// stepping through the native block by the marshalled size of CursorPosition. The block is
        /// freed only after every entry is copied, and a count of zero gives an empty array.
        /// </summary>
        public static CursorPosition[] GetCaretPositionData(out float topY)
        {
            IntPtr pCaretPositions = IntPtr.Zero;
            int count = 0;
            topY = 0;

            TextNativeMethods.GetMultilineCaretPositionData(ref pCaretPositions, ref count, ref topY);

            CursorPosition[] retVal = new CursorPosition[count];
            Type type = default(CursorPosition).GetType();
            int size = Marshal.SizeOf(type);

            IntPtr wrk = pCaretPositions;
            for (int i = 0; i < retVal.Length; i++)
            {
                retVal[i] = (CursorPosition)Marshal.PtrToStructure(wrk, type);
                wrk = new IntPtr(wrk.ToInt64() + size);
            }

            TextNativeMethods.DeleteCaretData(pCaretPositions);

            return retVal;
        }

        /// <summary>
        /// An array of CharacterLineGapInfo structures, or null if 
        /// 
        /// No text has been added
        /// </summary>
        public static CharacterLineGapInfo[] GetCharacterLineGaps()
        {
            // The line count sizes the array the engine fills; zero or less returns null before
            // lgi[0] could be touched on an empty array.
            int count = TextNativeMethods.GetTextLineCount();
            if (count <= 0)
                return null;

            CharacterLineGapInfo[] lgi = new CharacterLineGapInfo[count];

            // Passing the first element by ref gives the engine the start of the array, which it
            // fills with count consecutive entries.
            TextNativeMethods.GetCharacterLineGapInfo(ref lgi[0]);

            return lgi;
        }

        /// <summary>
        /// Registers each pattern with the engine in enumeration order, adding to those already
        /// held.
        /// </summary>
        public static void AddHatchPatternList( IEnumerable<HatchPattern> patternList )
        {
            foreach( HatchPattern hatchPattern in patternList )
            {
                SetHatchPattern( hatchPattern );
            }
        }

        /// <summary>
        /// Dispatches on Style and casts to the matching pattern class. A Style with no case here
        /// is skipped, and a pattern whose Style disagrees with its class throws
        /// InvalidCastException on the cast.
        /// </summary>
        private static void SetHatchPattern( HatchPattern hatchPattern )
        {
            switch( hatchPattern.Style )
            {
                case HatchingStyle.Line:
                    HatchPatternLine patternLine = ( HatchPatternLine )hatchPattern;

                    TextNativeMethods.AddTtfHatchPatternLine(
                        patternLine.BorderGap,
                        patternLine.BorderGapDirection,
                        patternLine.Spacing,
                        patternLine.Angle,
                        patternLine.BaseX,
                        patternLine.BaseY,
                        patternLine.LineStyle,
                        patternLine.WithOffset,
                        patternLine.OffsetAlgorithm,
                        patternLine.CornerStyle,
                        0,                  // Fixed by GetMultilineOutlines
                        0 );                // Fixed by GetMultilineOutlines
                    break;

                case HatchingStyle.OffsetFill:
                    HatchPatternOffset patternOffset = ( HatchPatternOffset )hatchPattern;

                    TextNativeMethods.AddTtfHatchPatternOffsetFilling(
                        patternOffset.OffsetGap,
                        patternOffset.OffsetStyle,
                        patternOffset.OffsetAlgorithm,
                        patternOffset.CornerStyle,
                        0,                  // Fixed by GetMultilineOutlines
                        0 );                // Fixed by GetMultilineOutlines
                    break;

                case HatchingStyle.OffsetInOut:
                    HatchPatternOffsetInOut patternOffsetInOut = ( HatchPatternOffsetInOut )hatchPattern;

                    TextNativeMethods.AddTtfHatchPatternOffsetInOut(
                        patternOffsetInOut.InsideOffsetGap,
                        patternOffsetInOut.InsideOffsetCount,
                        patternOffsetInOut.OutsideOffsetGap,
                        patternOffsetInOut.OutsideOffsetCount,
                        patternOffsetInOut.OffsetAlgorithm,
                        patternOffsetInOut.CornerStyle,
                        0,                  // Fixed by GetMultilineOutlines
                        0 );                // Fixed by GetMultilineOutlines
                    break;

                case HatchingStyle.Helix:
                    HatchPatternHelix patternHelix = ( HatchPatternHelix )hatchPattern;

                    TextNativeMethods.AddTtfHatchPatternHelix(
                        patternHelix.HelixGap,
                        patternHelix.HelixStyle,
                        patternHelix.OffsetAlgorithm,
                        patternHelix.CornerStyle,
                        0,                  // Fixed by GetMultilineOutlines
                        0 );                // Fixed by GetMultilineOutlines
                    break;
            }
        }

        public static int[] GetTextData(
            string rtfText,
            float width,
            float height,
            TextHorizontalAlign horizontalAlign,
            TextVerticalAlign verticalAlign,
            bool wordWrap,
            float lineSpace,
            TextLineSpaceStyle lineSpacingStyle,
            float[] bounding,
            TtfReturnType returnType )
        {
            // A fresh CharacterSetting drops scale and script values cached by the previous call,
            // so the pairs the handler resends start from defaults.
            currentState = new CharacterSetting();

            // Patterns and pending text are cleared and the box and layout are set before parsing.
            // The parser's events change these settings mid-stream, and the handler ignores the
            // box and line-space properties.
            TextNativeMethods.ClearTtfHatchPatterns();
            TextNativeMethods.FinishText();
            TextNativeMethods.SetModeHorizontal();
            TextNativeMethods.SetTextBoxHeight( height );
            TextNativeMethods.SetTextBoxWidth( width );
            TextNativeMethods.SetTextHorizontalAlign( horizontalAlign );
            TextNativeMethods.SetTextVerticalAlign( verticalAlign );
            TextNativeMethods.SetModeWordWrap( wordWrap );
            TextNativeMethods.SetLineSpacing( lineSpace );
            TextNativeMethods.SetLineSpacingStyle( lineSpacingStyle );

            RtfParser parser = new RtfParser();
            // A new parser on each call keeps the static handlers from being subscribed twice;
            // indentPositions is not reset here.
            parser.TextStateChanged += new EventHandler<TextStateChangeEventArgs>( this_TextStateChanged );
            parser.TextAppended += new EventHandler<TextAppendEventArgs>( this_TextAppended );
            parser.VariableAppended += new EventHandler<VariableAppendEventArgs>( this_VariableAppended );
            parser.ParseRtf( rtfText );

            IntPtr ptrReturnContours = IntPtr.Zero;
            int returnValue = TextNativeMethods.GetMultilineOutLines(-1, returnType, ref ptrReturnContours, bounding);
            int[] data = new int[returnValue];
            Marshal.Copy(ptrReturnContours, data, 0, returnValue);
            TextNativeMethods.DeleteTtfData(ptrReturnContours);

            return data;
        }

        /// <summary>
        /// Parses the RTF as GetTextData does, then fetches outlines one character at a time. Each
        /// character's outlines are converted to shapes in output units and collected in order in a
        /// TextRenderResult. A local bounding array receives each character's values.
        /// </summary>
        public static TextRenderResult GetAllTextData(
            string rtfText,
            float width,
            float height,
            TextHorizontalAlign horizontalAlign,
            TextVerticalAlign verticalAlign,
            bool wordWrap,
            float lineSpace,
            TextLineSpaceStyle lineSpacingStyle,
            TtfReturnType returnType )
        {
            currentState = new CharacterSetting();

            TextNativeMethods.ClearTtfHatchPatterns();
            TextNativeMethods.FinishText();
            TextNativeMethods.SetModeHorizontal();
            TextNativeMethods.SetTextBoxHeight( height );
            TextNativeMethods.SetTextBoxWidth( width );
            TextNativeMethods.SetTextHorizontalAlign( horizontalAlign );
            TextNativeMethods.SetTextVerticalAlign( verticalAlign );
            TextNativeMethods.SetModeWordWrap( wordWrap );
            TextNativeMethods.SetLineSpacing( lineSpace );
            TextNativeMethods.SetLineSpacingStyle( lineSpacingStyle );

            RtfParser parser = new RtfParser();
            parser.TextStateChanged += new EventHandler<TextStateChangeEventArgs>( this_TextStateChanged );
            parser.TextAppended += new EventHandler<TextAppendEventArgs>( this_TextAppended );
            // The count matches what reached the engine, since variables are appended by their
            // name text. Subscription order around the forwarding handlers does not change the
            // total.
            int countCharacterAppended = 0;
            // Counts the characters by the length of each appended text and variable, so each
            // character appended to the engine gets an entry of its own.
            parser.TextAppended += delegate( Object sender, TextAppendEventArgs e ) { countCharacterAppended += e.Text.Length; };
            parser.VariableAppended += delegate( Object sender, VariableAppendEventArgs e ) { countCharacterAppended += e.VariableName.Length; };
            parser.VariableAppended += new EventHandler<VariableAppendEventArgs>( this_VariableAppended );
            parser.ParseRtf( rtfText );

            IntPtr ptrReturnContours = IntPtr.Zero;
            // The matrix is scaled first, and each translation is appended after it, so
            // translations are in output units and accumulate. Character k is offset by the sum,
            // for characters 0 to k-1, of the values read from bounding[8] and bounding[9], each
            // divided by IntegerScale.
            Matrix matrix = new Matrix();
            TextRenderResult textResult = new TextRenderResult();
            float[] bounding = new float[16]; // This should be a 16-element array.
            matrix.Scale( 1f / TextNativeMethods.IntegerScale , 1f / TextNativeMethods.IntegerScale, MatrixOrder.Append );
            for( int characterIndex = 0 ; characterIndex < countCharacterAppended ; characterIndex++ )
            {
                int returnValue = TextNativeMethods.GetMultilineOutLines(characterIndex, returnType, ref ptrReturnContours, bounding);
                int[] data = new int[returnValue];
                Marshal.Copy(ptrReturnContours, data, 0, returnValue);
                TextNativeMethods.DeleteTtfData( ptrReturnContours );
                List<IxtadorShape> shapes = LogoUtil.ConvertCbnToShapes( data, matrix );
                textResult.CharacterData.Add( shapes );
                matrix.Translate( bounding[8] / TextNativeMethods.IntegerScale, bounding[9] / TextNativeMethods.IntegerScale, MatrixOrder.Append );
            }

            // Disposed only after the loop, since every character's conversion uses the same
            // matrix.
            matrix.Dispose();
            return textResult;
        }

        /// <summary>
        /// The variable is appended by its name string, which is the length GetAllTextData counts.
        /// </summary>
        private static void this_VariableAppended( object sender, VariableAppendEventArgs e )
        {
            string var = e.VariableName;
            int i = TextNativeMethods.AppendCharacters( var );
        }

        private static void this_TextAppended( object sender, TextAppendEventArgs e )
        {
            string text = e.Text;
            int i = TextNativeMethods.AppendCharacters(text);
        }

        /// <summary>
        /// Applies one formatting change from the parser to the engine. The value object is cast to
        /// the type each property uses, so a mismatched value throws InvalidCastException. For
        /// properties the engine takes in pairs, currentState keeps the last values so that
        /// changing one half resends the other.
        /// </summary>
        private static void this_TextStateChanged( object sender, TextStateChangeEventArgs e )
        {
            TextStateProperty property = e.TextProperty;
            object o = e.PropertyValueObject;

            switch( property )
            {
                case TextStateProperty.FontStyle:
                    {
                        // Stored and then cast to TtfFontStyle by numeric value, so the two enums
                        // must share their values.
                        currentState.FontStyle = ( FontStyle )o;
                        TextNativeMethods.SetFontStyle( (TtfFontStyle)(currentState.FontStyle));
                    }
                    break;
                case TextStateProperty.FontFace:
                    TextNativeMethods.SetFontFace((string)o);
                    break;
                case TextStateProperty.TextHeight:
                    TextNativeMethods.SetTextHeight((float)o);
                    break;                    
                case TextStateProperty.IndentPosition:
                    // The position joins the static list, which is sorted and resent whole;
                    // duplicates are kept, and the list survives across calls until
                    // IndentPositionsClear.
                    indentPositions.Add( ( float )o );
                    indentPositions.Sort();

                    TextNativeMethods.SetIndentPositions( indentPositions.ToArray(),indentPositions.Count );                    
                    break;
                case TextStateProperty.IndentPositionsClear:
                    indentPositions.Clear();

                    TextNativeMethods.SetIndentPositions( indentPositions.ToArray(), indentPositions.Count );
                    break;
                case TextStateProperty.VerticalAlignment:
                    TextNativeMethods.SetTextVerticalAlign((TextVerticalAlign)o);
                    break;
                case TextStateProperty.HorizontalAlignment:
                    TextNativeMethods.SetTextHorizontalAlign((TextHorizontalAlign)o);
                    break;
                case TextStateProperty.WordWrapping:
                    TextNativeMethods.SetModeWordWrap((bool)o);
                    break;
                case TextStateProperty.AutoKerning:
                    TextNativeMethods.SetAutoKern((bool)o);
                    break;
                case TextStateProperty.BackwardCharacter:
                    if((bool)o)
                        TextNativeMethods.SetModeCharacterBackward();
                    else
                        TextNativeMethods.SetModeCharacterForward();
                    break;                    
                case TextStateProperty.CharacterObliqueAngle:                    
                    TextNativeMethods.SetObliqueAngle((float)o);
                    break;
                case TextStateProperty.CharacterRotation:
                    TextNativeMethods.SetCharacterAngle((float)o);
                    break;
                case TextStateProperty.CharacterScaleX:                    
                    // X and Y scales go to the engine together; the other half comes from
                    // currentState, at its CharacterSetting default until the RTF sets it.
                    currentState.CharacterScaleX = (float)o;
                    TextNativeMethods.SetCharacterScale(currentState.CharacterScaleX, currentState.CharacterScaleY);
                    break;
                case TextStateProperty.CharacterScaleY:
                    currentState.CharacterScaleY = (float)o;
                    TextNativeMethods.SetCharacterScale(currentState.CharacterScaleX, currentState.CharacterScaleY);
                    break;
                case TextStateProperty.HorizontalCharGap:
                    TextNativeMethods.SetHorizontalCharGap((float)o);
                    break;
                case TextStateProperty.ScriptMode:
                    // A TextScript value with no case here sends nothing.
                    switch ((TextScript)o)
                    {
                        case TextScript.NoScript:
                            TextNativeMethods.SetModeNoScript();
                            break;
                        case TextScript.Subscript:
                            TextNativeMethods.SetModeSubscript();
                            break;
                        case TextScript.Superscript:
                            TextNativeMethods.SetModeSuperscript();
                            break;
        
                    }
                    break;
                case TextStateProperty.SubscriptOffsetScale:
                    // The subscript pair and the superscript pair below follow the same
                    // cache-and-resend pattern as the character scale.
                    currentState.SubscriptOffsetScale = (float)o;
                    TextNativeMethods.SetPropsSubscript(currentState.SubscriptScale, currentState.SubscriptOffsetScale);
                    break;
                case TextStateProperty.SubscriptScale:
                    currentState.SubscriptScale = (float)o;
                    TextNativeMethods.SetPropsSubscript(currentState.SubscriptScale, currentState.SubscriptOffsetScale);
                    break;
                case TextStateProperty.SuperscriptOffsetScale:
                    currentState.SuperscriptOffsetScale = (float)o;
                    TextNativeMethods.SetPropsSuperscript(currentState.SuperscriptScale, currentState.SuperscriptOffsetScale);
                    break;
                case TextStateProperty.SuperscriptScale:
                    currentState.SuperscriptScale = (float)o;
                    TextNativeMethods.SetPropsSuperscript(currentState.SuperscriptScale, currentState.SuperscriptOffsetScale);
                    break;
                case TextStateProperty.UpsideDownCharacter:
                    if((bool)o)
                        TextNativeMethods.SetModeCharacterUpsideDown();
                    else
                        TextNativeMethods.SetModeCharacterUpside();
                    
                    break;
                case TextStateProperty.HatchPatternClear:
                    // Removes every pattern registered so far, including those added earlier in
                    // the same text.
                    TextNativeMethods.ClearTtfHatchPatterns();
                    break;
                case TextStateProperty.HatchPatterns:
                    // The value must be a List<HatchPattern>; its patterns are added to those
                    // already held.
                    AddHatchPatternList( (List<HatchPattern>)o );
                    break;
                case TextStateProperty.IncludeBorder:
                    TextNativeMethods.IncludeBorder( ( bool )o );
                    break;

                case TextStateProperty.TextBoxWidth:
                    // Default... handled in the main method (GetTextData)
                    // Since everything must be initialized before parsing
                    break;

                case TextStateProperty.TextBoxHeight:
                    // Default... handled in the main method (GetTextData)
                    // Since everything must be initialized before parsing
                    break;

                case TextStateProperty.LineSpaceStyle:
                    // Default... handled in the main method (GetTextData)
                    // Since everything must be initialized before parsing
                    break;

                case TextStateProperty.LineSpace:
                    // Default... handled in the main method (GetTextData)
                    // Since everything must be initialized before parsing
                    break;

            }
        }       

        /// <summary>
        /// Given a string of rtf, this method returns the correct formatting with font sizes scaled by scalefactor
        /// </summary>
        /// <param name="rtfText"></param>
        /// <param name="scaleFactor"></param>
        /// <returns>A string of rtf with fonts scaled by scalefactor</returns>
        public static String ScaleRtfText(String rtfText, float scaleFactor)
        {
            // A negative factor is used by its magnitude, so -2 scales like 2.
            RtfTextScale rtfScaler = new RtfTextScale();
            return rtfScaler.FindScaledText(rtfText, Math.Abs(scaleFactor));            
        }

        /// <summary>
        /// Rebuilds the shape's RTF from its current Text and the new plain text, and stores the
        /// result back in Text.
        /// </summary>
        public static void SetText( IxtadorText textShape, String text )
        {
            RtfTextScale rtfScaler = new RtfTextScale();
            textShape.Text = rtfScaler.GenerateRtfTextWithText( textShape.Text, text );
        }

        /// <summary>
        /// Same rewrite of Text, changing the font face.
        /// </summary>
        public static void SetFontFaceName( IxtadorText textShape, String fontFaceName )
        {
            RtfTextScale rtfScaler = new RtfTextScale();
            textShape.Text = rtfScaler.GenerateRtfTextWithFontFaceName( textShape.Text, fontFaceName );
        }

        /// <summary>
        /// Same rewrite of Text, changing the text height.
        /// </summary>
        public static void SetTextHeight( IxtadorText textShape, float textHeight )
        {
            RtfTextScale rtfScaler = new RtfTextScale();
            textShape.Text = rtfScaler.GenerateRtfTextWithTextHeight( textShape.Text, textHeight );
        }
    }

    /// <summary>
    /// Holds GetAllTextData's output: one shape collection per appended character, in the order the
    /// characters were fetched.
    /// </summary>
    public class TextRenderResult
    {
        private ICollection<ICollection<IxtadorShape>> characterData;

        public TextRenderResult()
        {
            characterData = new List<ICollection<IxtadorShape>>();
        }

        public ICollection<ICollection<IxtadorShape>> CharacterData { get { return characterData; } }
    }
}

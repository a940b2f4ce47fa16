/*
 * Holds the text drawing state: font, spacing, rise, scales, offset, line width, fill flag, text
 * and a state value, all through plain getters and setters. Duplicate copies it with a cloned font
 * and offset, and Reset returns part of it to its defaults.
 */
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Framework.Shapes;
using System.Drawing;

internal sealed class TextParameters
{
    #region Fields
    private IxtadorPoint offset;
    private float wordSpacing;
    private float charSpacing;
    private float rise;
    private float lineWidth;
    private float horizontalScale;
    private float fontSize;
    private float textScale;
    private FontPropertyType font;
    private string text;
    private TextType textType;
    private TextState state;
    private bool isFilled;
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Defaults are a regular font style marked available, an offset at the origin, a horizontal
    /// scale, font size and text scale of 1, and the state UnhandledByLorderia.
    /// </summary>
    public TextParameters(TextType type)
    {
        font = new FontPropertyType();
        font.Style = FontStyle.Regular;
        SetTextType(type);
        font.FontAvailable = true;
        SetOffset(new IxtadorPoint());
        horizontalScale = 1; SetFontSize(1);
        textScale = 1; state = TextState.UnhandledByLorderia;
    }

    #endregion

    #region Public Methods

    public float GetFontSize() { return fontSize; }

    public void SetFontSize(float info) { fontSize = info; }

    public float GetTextScale() { return textScale; }

    public void SetTextScale(float info) { textScale = info; }

    public IxtadorPoint GetOffset() { return offset; }

    /// <summary>
    /// Stores the given point itself, so later changes to that point move the offset.
    /// </summary>
    public void SetOffset(IxtadorPoint info) { offset = info; }

    public float GetWordSpacing() { return wordSpacing; }

    public void SetWordSpacing(float info) { wordSpacing = info; }

    public float GetRise() { return rise; }

    public void SetRise(float info) { rise = info; }

    public float GetLineWidth() { return lineWidth; }

    public void SetLineWidth(float info) { lineWidth = info; }

    public FontPropertyType GetFont() { return font; }

    public void SetFont(FontPropertyType info) { font = info; }

    public float GetHorizontalScale() { return horizontalScale; }

    public void SetHorizontalScale(float info) { horizontalScale = info; }

    public string GetText() { return text; }

    public void SetText(string info) { text = info; }

    public TextType GetTextType() { return textType; }

    public void SetTextType(TextType info) { textType = info; }

    public TextState GetState() { return state; }

    public void SetState(TextState info) { state = info; }

    public bool GetIsFilled() { return isFilled; }

    public void SetIsFilled(bool info) { isFilled = info; }

    public float GetCharSpacing() { return charSpacing; }

    public void SetCharSpacing(float info) { charSpacing = info; }

    public void SetFontFace(string fontFace) { font.FaceName = fontFace; }

    /// <summary>
    /// The font and offset are cloned so the copy can change them without touching this instance;
    /// the text string is shared, and every other value is copied.
    /// </summary>
    public TextParameters Duplicate()
    {
        TextParameters SimpleTextPrintingState = new TextParameters(textType);
        SimpleTextPrintingState.SetFont(font.Clone());

        SimpleTextPrintingState.SetLineWidth(lineWidth);
        SimpleTextPrintingState.SetRise(GetRise());

        SimpleTextPrintingState.SetIsFilled(GetIsFilled());

        SimpleTextPrintingState.SetText(GetText());

        SimpleTextPrintingState.SetHorizontalScale(GetHorizontalScale());

        SimpleTextPrintingState.SetOffset(GetOffset().Clone());

        SimpleTextPrintingState.SetState(GetState());

        SimpleTextPrintingState.SetWordSpacing(GetWordSpacing());

        SimpleTextPrintingState.SetCharSpacing(GetCharSpacing());

        SimpleTextPrintingState.fontSize = GetFontSize();
        SimpleTextPrintingState.textScale = GetTextScale();

        SimpleTextPrintingState.SetTextType(GetTextType());

        return SimpleTextPrintingState;
    }

    /// <summary>
    /// Clears the spacings, fill, offset, text and line width, and sets font size and text scale
    /// back to 1. The state becomes Stroked, not the constructor's UnhandledByLorderia. Font, rise,
    /// horizontal scale and text type keep their values.
    /// </summary>
    public void Reset()
    {
        SetWordSpacing(0f);
        charSpacing = 0f;
        SetIsFilled(false);
        SetOffset(new IxtadorPoint(0f, 0f));
        SetText(string.Empty);
        SetLineWidth(0f);
        SetState(TextState.Stroked);
        fontSize = 1f;
        textScale = 1f;
    }

    #endregion
}

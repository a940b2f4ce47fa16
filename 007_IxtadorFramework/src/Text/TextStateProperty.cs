/*
 * Numbers each text formatting setting with an explicit code, contiguous from IndentPosition 0 to
 * Extender 28, so a setting can be identified by number. The explicit values keep the codes stable
 * if members are reordered.
 */
namespace Ixtador.Framework.Text
{
    public enum TextStateProperty
    {
        IndentPosition = 0,
        IndentPositionsClear = 1,
        HorizontalAlignment = 2,
        VerticalAlignment = 3,
        WordWrapping = 4,
        TextBoxWidth = 5,
        TextBoxHeight = 6,
        LineSpaceStyle = 7,
        LineSpace = 8,
        FontFace = 9,
        FontStyle = 10,
        TextHeight = 11,
        ScriptMode = 12,
        SuperscriptScale = 13,
        SuperscriptOffsetScale = 14,
        SubscriptScale = 15,
        SubscriptOffsetScale = 16,
        CharacterRotation = 17,
        CharacterScaleX = 18,
        CharacterScaleY = 19,
        CharacterObliqueAngle = 20,
        HorizontalCharGap = 21,
        BackwardCharacter = 22,
        UpsideDownCharacter = 23,
        AutoKerning = 24,
        IncludeBorder = 25,
        HatchPatterns = 26,
        HatchPatternClear = 27,
        Extender = 28
    }
}

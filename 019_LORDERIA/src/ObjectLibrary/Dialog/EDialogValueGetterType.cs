/*
 * Four dialog value getter kinds, numbered implicitly from zero to three.
 */
namespace LORDERIA.ObjectLibrary.Dialog
{
    public enum EDialogValueGetterType
    {
        Hatching,
        HatchingEX,
        Tollerance,
        Thickness
    }
}

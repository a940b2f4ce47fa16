/*
 * Lists the four kinds of value a dialog value getter can be asked for.
 */
using System.Windows.Forms;
using LORDERIA.ObjectLibrary.DataStructures;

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

/*
 * Holds only a public count field.
 */
#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public class SVLinkedList
    {
        public int count;
    }
}

/*
 * Three outcomes a loop check can report: valid, invalid or indeterminate.
 */
namespace LORDERIA.ObjectLibrary.DataStructures
{
    public enum EN_LoopState
    {
        VALID,
        INVALID,
        INDETERMINATE
    }
}

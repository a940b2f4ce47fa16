/*
 * Three-way loop validity result, including an undecided INDETERMINATE outcome.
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

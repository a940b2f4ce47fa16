/*
 * Says how one polygon stands to another: they split, it contains the other, or it is contained,
 * with fixed values 0 to 2.
 */
namespace AlviRia.Hatch
{
    public enum PolyPostion
    {
        Split = 0,
        Contains = 1,
        BeContains = 2
    }
}

/*
 * Integer result codes: HM_OK is 0 and HM_FAILED is implicitly 1.
 */
namespace HM_Common
{
    public enum enumResult : int
    {
        HM_OK = 0,
        HM_FAILED
    }
}

/*
 * Result codes: HM_OK is 0, and HM_FAILED is implicitly 1.
 */
namespace HM_Common
{
    // 枚举类型
    public enum enumResult
    {
        HM_OK = 0, 
        HM_FAILED
    }; 
}

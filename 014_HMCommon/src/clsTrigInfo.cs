/*
 * Declares an empty trigger-info class in the HM_Common namespace.
 */
namespace HM_Common
{
    public class clsTrigInfo
    {
    }
}

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 视觉匹配接口，VisionParamSetting 持有它的引用
    /// </summary>
    public class VisionMatchInterface
    {
    }
}

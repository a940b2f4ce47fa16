using System;

namespace FenneLin.Action3D
{
    /// <summary>
    /// 缩放基准: the point of the model's box that stays in place while it is scaled.
    /// </summary>
    [Serializable]
    public enum ScaleDatum
    {
        Center = 0,
        Top = 1,
        Buttom = 2,
        Left = 3,
        Right = 4,
        Front = 5,
        Back = 6,
    }
}

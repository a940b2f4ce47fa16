using System;
namespace FenneLin.Shapes3D
{
	#region 消隐目前支持坐标轴类型

	/// <summary>
	/// Serializable, so renumbering members would change how stored values map back.
	/// </summary>
	[Serializable]
	public enum AxleType
	{
		None = 0,
		XAxle = 1,
		YAxle = 2,
		ZAxle = 3,
	}

	#endregion

    public enum LorderiaShapeType3D
    {
        /// <summary>
        /// Zero is the default for an unset field of this type.
        /// </summary>
        None = 0,
        /// <summary>
        /// 梯形缓降
        /// </summary>
        Ladder3D = 1,
        /// <summary>
        /// 斜坡缓降
        /// </summary>
        Slope3D = 2,
        Sphere3D = 3,
        Cylinder3D = 4,
        Cone3D = 5,
        /// <summary>
        /// 打开stlflie
        /// </summary>
        StlFlie3D = 6,
        /// <summary>
        /// 打开数控代码
        /// </summary>
        NCFile = 7,
    }

	#region 模型右击弹出菜单一些相关的信息和参数

	/// <summary>
    /// 消隐，材料板材右击弹出菜单相关信息
    /// </summary>
    [Serializable]
    public struct QuadInfo
    {
        public float X;
        public float Y;
        public float Z;
        /// <summary>
        /// Spelled With; renaming changes the serialized field name.
        /// </summary>
        public float With;
        public float Length;
    }

    /// <summary>
    /// Settings for lowering a part's top and bottom; RelieEnable false is the default state.
    /// </summary>
    [Serializable]
    public struct RelieParameter
    {
        /// <summary>
        /// 是否降底
        /// </summary>
        public bool RelieEnable;
        /// <summary>
        /// 顶面减底
        /// </summary>
        public float TopThick;
        /// <summary>
        /// 底面加底
        /// </summary>
        public float BottomThick;
        /// <summary>
        /// 千分之一mm
        /// </summary>
        public float BorderThick;
    }
	#endregion
}

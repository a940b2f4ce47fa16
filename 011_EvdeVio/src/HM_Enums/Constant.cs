/*
 * Integer codes: dialog results OK 0 and Cancel 1, array layouts rectangular 1 and polar 2.
 */
namespace HM_Enums
{
    /// <summary>
    /// 对话框返回值与阵列类型
    /// </summary>
    public class Constant
    {
        public const int RESULT_OK = 0;
        public const int RESULT_CANCEL = 1;

        public const int ARRAY_SHAPE_MODE_RECT = 1;
        public const int ARRAY_SHAPE_MODE_POLAR = 2;
    }
}

using System.Windows.Forms;
using FenneLin.Shapes3D;

namespace FenneLin.DialogForm
{
    /// <summary>
    /// 模型参数面板基类: the Load3DModel form shows one panel per model type and reads the model from it.
    /// </summary>
    public class ParameterBaseShape3D : UserControl
    {
        /// <summary>
        /// 获取面板编辑的模型
        /// </summary>
        public virtual LorderiaShape3D GetNewShapeValue()
        {
            return null;
        }

        /// <summary>
        /// 用已有模型的参数填充面板
        /// </summary>
        public virtual void SetParameterModelValue(LorderiaShape3D shape3D)
        {
        }

        /// <summary>
        /// 检查面板的输入，不正确时给出错误信息
        /// </summary>
        public virtual bool IsValidateTextBoxes(ref string messageError)
        {
            return true;
        }
    }
}

/*
 * Mutable value type holding a complex number as two double parts, with no arithmetic of its own.
 */
namespace Lorderia.Framework.Util
{
    /// <summary>
    /// 表示一个复数类型。
    /// </summary>
    public struct ComplexNumber
    {
        /// <summary>
        /// 返回或者设置复数类型的实部。
        /// </summary>
        /// <value>
        /// 值<see cref="System.Double"/>类型。
        /// </value>
        public double RealNumber
        {
            get { return m_realNumber; }
            set { m_realNumber = value; }
        }
        /// <summary>
        /// As a struct, a default instance has both parts 0, and setting a property on a copy
        /// leaves the original unchanged.
        /// </summary>
        private double m_realNumber;

        /// <summary>
        /// 返回或者设置复数类型的虚部。
        /// </summary>
        /// <value>
        /// 值<see cref="System.Double"/>类型。
        /// </value>
        public double ImaginaryNumber
        {
            get { return m_imaginaryNumber; }
            set { m_imaginaryNumber = value; }
        }

        private double m_imaginaryNumber;

    }
}

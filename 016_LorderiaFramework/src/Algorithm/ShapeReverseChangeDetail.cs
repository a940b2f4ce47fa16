/*
 * Records one mirror operation in the change history. The constructor tags the entry with the
 * ShapeReverse change type and stores three things: the layer index, the shape index within that
 * layer, and the shape as it stood after mirroring. All three are plain read-write properties with
 * no checks on their values.
 */
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithm 
{
    /// <summary>
    /// 镜像图形操作历史数据
    /// </summary>
    public class ShapeReverseChangeDetail : SequenceChangeDetail
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeReverseChangeDetail( int layerIndex, int shapeIndex,
            LorderiaShape shapeAfterReverse )
        {
            this.ChangeType = SequenceChangeType.ShapeReverse;
            m_num1 = layerIndex;
            m_num2 = shapeIndex;
            m_lorderiaShape = shapeAfterReverse;
        }
        private int m_num1;
        public int LayerIndex
        {
            get { return this.m_num1; }
            set { this.m_num1 = value; }
        }
        private int m_num2;
        public int ShapeIndex
        {
            get { return this.m_num2; }
            set { this.m_num2 = value; }
        }

        private LorderiaShape m_lorderiaShape;

        public LorderiaShape ShapeAfterReverse
        {
            get { return this.m_lorderiaShape; }
            set { this.m_lorderiaShape = value; }
        }
    }

}

/*
 * Holds triangle and vertex counts for a model and lets two sets of counts be summed with +.
 */
namespace FenneLin
{
    /// <summary>
    /// 模型的统计信息
    /// </summary>
    public class ModelStats
    {
        private int triangleCount;
        private int vertexCount;

        public int TriangleCount
        {
            get
            {
                return triangleCount;
            }
            set
            {
                triangleCount = value;
            }
        }

        public int VertexCount
        {
            get
            {
                return vertexCount;
            }
            set
            {
                vertexCount = value;
            }
        }

        /// <summary>
        /// Builds a new instance from the sums, leaving both operands unchanged; a null operand
        /// throws.
        /// </summary>
        public static ModelStats operator +(ModelStats s1, ModelStats s2)
        {
            return new ModelStats
            {
                TriangleCount = s1.TriangleCount + s2.TriangleCount,
                VertexCount = s1.VertexCount + s2.VertexCount
            };
        }
    }
}

using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    // Customer shape reverse process function according to reverse flag="HandleByCustomShapeReverseProcess". 
    // The default return value is the same shape by default.
    // If there is the special type shape, it will reverse the special type shape by this parameter. 
    // This flag will inform caller to use the reverseShape as shape to replace the original shape.
    public struct ReverseCustomShapeDetails
    {
        /// <summary>
        /// default(ReverseCustomShapeDetails) leaves this false and the shape null, the same as the
        /// one-argument constructor.
        /// </summary>
        private bool b_ReveseFlag;
        private LorderiaShape m_lorderiaShape;

        // This flag will inform caller to use the reverseShape as shape to replace the original shape.
        public LorderiaShape ReversedShape
        {
            get
            {
                return m_lorderiaShape;
            }
            set
            {
                m_lorderiaShape = value;
            }
        }

        // Customer shape reverse process function according to reverse flag="HandleByCustomShapeReverseProcess". The default return value is the same shape by default. 
        public bool HandleByCustomShapeReverseProcess
        {
            get
            {
                return b_ReveseFlag;
            }
            set
            {
                b_ReveseFlag = value;
            }
        }

        /// <summary>
        /// Pass true with a non-null reversedShape when the caller is to swap the original for the
        /// returned shape.
        /// </summary>
        public ReverseCustomShapeDetails
            (bool handleByCustomShapeReverseProcess, LorderiaShape reversedShape)
        {
            this.b_ReveseFlag = handleByCustomShapeReverseProcess;
            this.m_lorderiaShape = reversedShape;
        }

        /// <summary>
        /// Leaves ReversedShape null, so callers must check it before using the shape even when the
        /// flag is true.
        /// </summary>
        public ReverseCustomShapeDetails(bool handleByCustomShapeReverseProcess)
        {
            this.b_ReveseFlag = handleByCustomShapeReverseProcess;
            this.m_lorderiaShape = null;
        }
    }
}

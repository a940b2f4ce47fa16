/*
 * Pairs a flag, which says whether the custom shape reverse process handles a shape, with the
 * shape that process produced.
 */
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Because this is a struct, each copy made by assignment or by passing it as an argument
    /// changes independently through the setters.
    /// </summary>
    public struct ReverseCustomShapeDetails
    {
        #region Fields

        private bool m_HandleByCustomShapeReverseProcess;

        private IxtadorShape m_ReversedShape;

        #endregion

        #region Constructors

        public ReverseCustomShapeDetails(
            bool handleByCustomShapeReverseProcess, IxtadorShape reversedShape)
        {
            this.m_HandleByCustomShapeReverseProcess = handleByCustomShapeReverseProcess;
            this.m_ReversedShape = reversedShape;
        }

        /// <summary>
        /// Use this when only the flag is known; ReversedShape stays null until it is set.
        /// </summary>
        public ReverseCustomShapeDetails(bool handleByCustomShapeReverseProcess)
        {
            this.m_HandleByCustomShapeReverseProcess = handleByCustomShapeReverseProcess;
            this.m_ReversedShape = null;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the reversed shape.
        /// </summary>
        public IxtadorShape ReversedShape
        {
            get { return this.m_ReversedShape; }
            set { this.m_ReversedShape = value; }
        }

        /// <summary>
        /// Gets or sets whether the custom shape reverse process handles the shape.
        /// </summary>
        public bool HandleByCustomShapeReverseProcess
        {
            get { return this.m_HandleByCustomShapeReverseProcess; }
            set { this.m_HandleByCustomShapeReverseProcess = value; }
        }

        #endregion
    }
}

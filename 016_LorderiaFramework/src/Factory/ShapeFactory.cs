using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Associations;
using Lorderia.Framework.Shapes.Manipulator;

namespace Lorderia.Framework.Factory
{
    /// <summary>
    /// Implements a shape geometric object factory.
    /// </summary>
    public sealed class ShapeFactory
    {
        /// <summary>
        /// Defining the Constructors
        /// </summary>
        private ShapeFactory() 
        {
            // The static field already holds a default factory and the constructor is private and
            // never called, so this assignment has no effect.
            m_ShapeFactory = new CustomShapeFactory();
        }

        /// <summary>
        /// Swap a shape factory instance to the new one.
        /// </summary>
        /// <param name="factory">A custom shape factory instance.</param>
        public static void ChangeCustomShapeFactoryInstance(CustomShapeFactory factory)
        {
            // Every later creation, manipulator lookup and handler lookup goes through the new
            // instance; passing null makes them all throw.
            m_ShapeFactory = factory;
        }

        /// <summary>
        /// Creates a new shape object using the factory.
        /// </summary>
        /// <param name="shapeType">A shape geometric object type.</param>
        /// <returns>A reference to the shape geometric object instance.</returns>
        public static LorderiaShape CreateShape(LorderiaShapeType shapeType)
        {
            return m_ShapeFactory.CreateShape(shapeType);
        }

        /// <summary>
        /// Gets a reference to the shape manipulator.
        /// </summary>
        /// <param name="manipulatorType">A shape manipulator type.</param>
        /// <returns>A reference to the shape type manipulator instance.</returns>
        public static IShapeManipulator GetManipulator(LorderiaManipulatorType manipulatorType)
        {
            return m_ShapeFactory.GetManipulator(manipulatorType);
        }

        /// <summary>
        /// Gets a reference to the shape association handler.
        /// </summary>
        /// <param name="associationHandlerType">A shape association handler type.</param>
        /// <param name="document">A document instance to be assigned to the
        /// association handler instance.</param>
        /// <returns>A reference to the shape association manipulator instance.</returns>
        public static IShapeAssociationHandler GetAssociationHandler(LorderiaAssociationHandlerType associationHandlerType, ShapeDocument document)
        {
            IShapeAssociationHandler t_shapeAssociationHandler = m_ShapeFactory.GetAssociationHandler(associationHandlerType);
            // The handler from the factory has its document replaced on every call, so a factory
            // that returns a shared handler changes it for all holders.
            t_shapeAssociationHandler.Document = document;
            return t_shapeAssociationHandler;
        }

        /// <summary>
        /// Stores a default custom shape factory instance.
        /// </summary>
        static CustomShapeFactory m_ShapeFactory = new CustomShapeFactory();
    }
}

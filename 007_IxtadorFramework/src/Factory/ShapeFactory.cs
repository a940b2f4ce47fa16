/*
 * Routes shape, manipulator and association-handler requests through a static list of
 * CustomShapeFactory instances, which starts with a default one added by the static constructor.
 * Each lookup walks the list from startIndex and takes the first non-null answer. Because the
 * default sits first and handles the built-in types, added factories are only reached for types it
 * returns null for, unless IgnoreDefaultFactory skips it. For example, a Line request is answered
 * by the default, so an added factory's Line override is never used while the default is included.
 */
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Associations;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Framework.Factory
{
    public sealed class ShapeFactory
    {
        private static List<CustomShapeFactory> customShapeFactoryInstance;
        /// <summary>
        /// Holds 0 to include the default factory at index 0 and 1 to skip it. It is only set
        /// through IgnoreDefaultFactory.
        /// </summary>
        private static int startIndex;

        static ShapeFactory()
        {
            customShapeFactoryInstance = new List<CustomShapeFactory>();
            customShapeFactoryInstance.Add(new CustomShapeFactory());
        }

        /// <summary>
        /// When this is true and no factory has been added, every lookup loop runs zero times and
        /// returns null.
        /// </summary>
        public static bool IgnoreDefaultFactory
        {
            get
            {
                return startIndex == 1;
            }
            set
            {
                startIndex = value ? 1 : 0;
            }
        }

        public static void AddCustomShapeFactoryInstance(CustomShapeFactory factory)
        {
            // New factories go after the default, so they are asked only after it.
            customShapeFactoryInstance.Add(factory);
        }

        public static IxtadorShape CreateShape(IxtadorShapeType shapeType)
        {
            IxtadorShape shape = null;
            for (int count = startIndex; count < customShapeFactoryInstance.Count; count++)
            {
                shape = customShapeFactoryInstance[count].CreateShape(shapeType);
                if (shape != null)
                {
                    break;
                }
            }
            return shape;
        }

        public static IShapeManipulator GetManipulator(IxtadorManipulatorType manipulatorType)
        {
            IShapeManipulator manipulator = null;
            for (int count = startIndex; count < customShapeFactoryInstance.Count; count++)
            {
                manipulator = customShapeFactoryInstance[count].GetManipulator(manipulatorType);
                if (manipulator != null)
                {
                    break;
                }
            }
            return manipulator;
        }

        public static IShapeAssociationHandler GetAssociationHandler(IxtadorAssociationHandlerType associationHandlerType, ShapeDocument document)
        {
            IShapeAssociationHandler associationHandler = null;
            for (int count = startIndex; count < customShapeFactoryInstance.Count; count++)
            {
                associationHandler = customShapeFactoryInstance[count].GetAssociationHandler(associationHandlerType);
                if (associationHandler != null)
                {
                    // CustomShapeFactory.GetAssociationHandler takes no document, so the document
                    // is attached here, and only to the handler that is returned.
                    associationHandler.Document = document;
                    break;
                }
            }
            return associationHandler;
        }
    }
}

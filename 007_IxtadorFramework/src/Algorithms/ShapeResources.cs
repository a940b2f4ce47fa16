using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// This class is the base abstract class for all the customized shape resource operations.
    /// </summary>
    public abstract class ShapeResources : ICustomShapeResources
    {
        /// <summary>
        /// The implementation of this method in derived class invokes the CustomShape specific get shape name operation.
        /// </summary>
        /// <param name="shape">A customized shape to get its unique name for the customized shape</param>
        /// <returns>The unique name of the customized shape.</returns>
        public abstract string GetCustomShapeName(IxtadorShape shape);

        /// <summary>
        /// Get the unique name of the shape.
        /// </summary>
        /// <param name="shape">A shape to get its name.</param>
        /// <returns>The name of shape.</returns>
        public string GetShapeName(IxtadorShape shape)
        {
            string shapeName = string.Empty;
            // A custom name always wins; the built-in names below are used only when the custom
            // handler returns null or an empty string.
            shapeName = GetCustomShapeName(shape);

            if (string.IsNullOrEmpty(shapeName))
                shapeName = GetCustomGeneralShapeName(shape);

            return shapeName;
        }

        /// <summary>
        /// Because we can not change the resource strings in a SDK dll,
        /// so we construct the general shapes' resource strings.
        /// </summary>
        /// <param name="shape">The shape to get its name.</param>
        /// <returns>The resource strings value.</returns>
        private static string GetCustomGeneralShapeName(IxtadorShape shape)
        {
            string shapeName = string.Empty;
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Dot:
                    shapeName = "Dot";
                    break;

                case IxtadorShapeType.Polyline:
                    var polyline = (IxtadorPolyline)shape;

                    // A polyline or arc whose manipulator type matches none of these branches gets
                    // an empty name.
                    if (polyline.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.SymmetricPolygon)
                        shapeName = "SymmetricPolygon";
                    else if (polyline.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.Rectangle)
                        shapeName = "Rectangle";
                    else if (polyline.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.Polyline)
                        shapeName = "Polyline";
                    break;

                case IxtadorShapeType.EllipticalArc:
                    var arc = (IxtadorEllipticalArc)shape;
                    if (arc.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.Circle)
                        shapeName = "Circle";
                    else if (arc.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.CircularArc)
                        shapeName = "CircularArc";
                    else if (arc.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.Ellipse)
                        shapeName = "Ellipse";
                    else if (arc.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.EllipticalArc)
                        shapeName = "EllipticalArc";
                    break;

                case IxtadorShapeType.Line:
                    shapeName = "Line";
                    break;

                case IxtadorShapeType.Image:
                    shapeName = "Image";
                    break;

                case IxtadorShapeType.Path:
                    shapeName = "Path";
                    break;

                case IxtadorShapeType.BezierPath:
                    shapeName = "BezierPath";
                    break;

                case IxtadorShapeType.Group:
                    shapeName = "Group";
                    break;

                case IxtadorShapeType.Text:
                    shapeName = "Text";
                    break;

                case IxtadorShapeType.Logo:
                    shapeName = "Logo";
                    break;

                case IxtadorShapeType.Hatch:
                    shapeName = "Hatch";
                    break;

                case IxtadorShapeType.RectangularArray:
                    shapeName = "RectangularArray";
                    break;

                case IxtadorShapeType.PolarArray:
                    shapeName = "PolarArray";
                    break;

                case IxtadorShapeType.SimpleText:
                    shapeName = "SimpleText";
                    break;
            }

            return shapeName;
        }
    }
}

/*
 * Resolves a display name for a shape. A subclass-supplied custom name is preferred. Only when it
 * is null or empty does a built-in table take over, keyed on shape type and, for polylines and
 * elliptical arcs, on manipulator type. A subclass that always returns an empty custom name, as
 * EmptyShapeResource does, gets only the default names.
 */
#region Namespaces

using Lorderia.Framework.Native;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Manipulator;

#endregion

namespace Lorderia.Framework.Algorithms
{	
    /// <summary>
    /// Description of ShapeResources.
    /// </summary>
    public abstract class ShapeResources : ICustomShapeResources
    {
        #region ICustomShapeResources Members

        /// <summary>
        /// Get shape name , that is shape type name.
        /// If there have CustomShapeNames, use CustomNames firstly.
        /// </summary>
        /// <returns>Returns shape name.</returns>
        /// <param name="shape">Lorderia shape</param>
        public string GetShapeName(LorderiaShape shape)
        {
            // This starting value is overwritten by the custom lookup immediately below.
            string name = string.Empty;

            // Use custom names if there have CustomShapeNames
            name = GetCustomShapeName(shape);

            // Use default names if needed
            if (string.IsNullOrEmpty(name))
            {
                // Reached for both null and empty custom names, since IsNullOrEmpty treats them
                // alike.
                name = GetDefaultShapeName(shape);
            }

            return name;
        }

        private static string GetDefaultShapeName(LorderiaShape _lorderiaShape)
        {
            string shapeName = string.Empty;

            // Shape types not listed in this switch leave shapeName empty, so GetShapeName returns
            // an empty string for them.
            switch (_lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Dot:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.Polyline:
                {
                    // The cast assumes that a Polyline shape type is always a LorderiaPolyline
                    // instance.
                    LorderiaPolyline polyline1 = (LorderiaPolyline) _lorderiaShape;

                    // Only the SymmetricPolygon, Rectangle and Polyline manipulator types assign a
                    // name; any other manipulator type reaches break with the name still empty.
                    if (polyline1.Manipulator.ManipulatorType == LorderiaManipulatorType.SymmetricPolygon)
                    {
                        shapeName = "图元";
                    }
                    else if (polyline1.Manipulator.ManipulatorType == LorderiaManipulatorType.Rectangle)
                    {
                        shapeName = "图元";
                    }
                    else if (polyline1.Manipulator.ManipulatorType == LorderiaManipulatorType.Polyline)
                    {
                        shapeName = "图元";
                    }
                    break;
                }
                case LorderiaShapeType.EllipticalArc:
                {
                    // The cast assumes that an EllipticalArc shape type is always a
                    // LorderiaEllipticalArc instance.
                    LorderiaEllipticalArc arc1 = (LorderiaEllipticalArc) _lorderiaShape;

                    // As for polylines, only Circle, CircularArc, Ellipse and EllipticalArc
                    // manipulators get a name, and other manipulator types yield an empty string.
                    if (arc1.Manipulator.ManipulatorType == LorderiaManipulatorType.Circle)
                    {
                        shapeName = "图元";
                    }
                    else if (arc1.Manipulator.ManipulatorType == LorderiaManipulatorType.CircularArc)
                    {
                        shapeName = "图元";
                    }
                    else if (arc1.Manipulator.ManipulatorType == LorderiaManipulatorType.Ellipse)
                    {
                        shapeName = "图元";
                    }
                    else if (arc1.Manipulator.ManipulatorType == LorderiaManipulatorType.EllipticalArc)
                    {
                        shapeName = "图元";
                    }
                    break;
                }
                // Every branch in this switch assigns the same literal, so the default name does
                // not tell shape types apart; distinct names can come only from
                // GetCustomShapeName.
                case LorderiaShapeType.Line:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.Image:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.Path:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.BezierPath:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.Group:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.Text:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.Logo:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.Hatch:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.RectangularArray:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.PolarArray:
                    shapeName = "图元";
                    break;
                case LorderiaShapeType.SimpleText:
                    shapeName = "图元";
                    break;
            }

            // This is empty whenever no branch or inner condition matched.
            return shapeName;
        }

        #endregion

        #region Abstract Members

        /// <summary>
        /// Get the custom shape name, must be overritten by the sub class.
        /// </summary>
        /// <param name="shape">Lorderia shape</param>
        /// <returns>Returns custom shape names</returns>
        public abstract string GetCustomShapeName(LorderiaShape shape);

        #endregion
    }
}

/*
 * Maps shape, manipulator and association-handler type codes to objects by asking an overridable
 * hook first and using a built-in switch only when the hook returns null. The constructor creates
 * one manipulator of each kind per factory. CreateShape attaches those same instances to the
 * shapes it builds, and GetManipulator hands them out directly. Association handlers, by contrast,
 * are built new on each call. Subclasses add or replace types by overriding the three "OfNewType"
 * hooks, and they can post-process every created shape through SetShapeExtender.
 */
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Shapes.Associations;

namespace Ixtador.Framework.Factory
{
    /// <summary>
    /// ShapeFactory puts a default instance of this class first in its list, asks each instance in
    /// turn and takes the first non-null result.
    /// </summary>
    public class CustomShapeFactory
    {
        /// <summary>
        /// Every shape this factory builds for a given type points to the same manipulator
        /// instance, so any state held by a manipulator is seen through all shapes of that type
        /// from this factory.
        /// </summary>
        DotManipulator dotManipulator;
        LineManipulator lineManipulator;
        EllipticalArcManipulator arcManipulator;
        EllipseManipulator ellipseManipulator;
        CircularArcManipulator circularArcManipulator;
        CircleManipulator circleManipulator;
        PolylineManipulator freehanddrawManipulator;
        BarcodeManipulator barcodeManipulator;
        BezierPathManipulator bezierMnaipulator;
        ConstructionLineManipulator constructionlineManipulator;
        GroupManipulator groupManipulator;
        RectangularArrayManipulator rectangleArrayManipulator;
        PolarArrayManipulator polarArrayManipulator;
        HatchManipulator hatchManipulator;
        ImageManipulator imageManipulator;
        LogoManipulator logoManipulator;
        PathManipulator pathManipulator;
        PathTextManipulator pathTextManipulator;
        SymmetricPolygonManipulator symmetricPolyManipulator;
        RectangleManipulator rectManipulator;
        TextManipulator textManipulator;
        SimpleTextManipulator simpleTextManipulator;
        /// <summary>
        /// This is a second BarcodeManipulator. CreateShape gives Barcode shapes this instance,
        /// while GetManipulator returns barcodeManipulator for the Barcode type, so the two calls
        /// yield different objects.
        /// </summary>
        BarcodeManipulator barManipulator;
        SpiralManipulator spiralManipulator;
        HeightMapManipulator heightMapManipulator;
        ThreeDFaceManipulator threeDFaceManipulator;

        /// <summary>
        /// Fills every manipulator field once. No other member of this class reassigns them, so the
        /// instances live as long as the factory does.
        /// </summary>
        public CustomShapeFactory()
        {
            ellipseManipulator = new EllipseManipulator();
            arcManipulator = new EllipticalArcManipulator();
            circularArcManipulator = new CircularArcManipulator();
            circleManipulator = new CircleManipulator();
            lineManipulator = new LineManipulator();
            freehanddrawManipulator = new PolylineManipulator();
            barcodeManipulator = new BarcodeManipulator();
            bezierMnaipulator = new BezierPathManipulator();
            constructionlineManipulator = new ConstructionLineManipulator();
            symmetricPolyManipulator = new SymmetricPolygonManipulator();
            groupManipulator = new GroupManipulator();
            polarArrayManipulator = new PolarArrayManipulator();
            rectangleArrayManipulator = new RectangularArrayManipulator();
            hatchManipulator = new HatchManipulator();
            imageManipulator = new ImageManipulator();
            logoManipulator = new LogoManipulator();
            pathManipulator = new PathManipulator();
            pathTextManipulator = new PathTextManipulator();
            rectManipulator = new RectangleManipulator();
            dotManipulator = new DotManipulator();
            textManipulator = new TextManipulator();
            simpleTextManipulator = new SimpleTextManipulator();
            barManipulator = new BarcodeManipulator();
            spiralManipulator = new SpiralManipulator();
            heightMapManipulator = new HeightMapManipulator();
            threeDFaceManipulator = new ThreeDFaceManipulator();
        }

        /// <summary>
        /// Extension hook for association handlers. The base returns null for every value, so
        /// GetAssociationHandler falls through to its built-in switch. An override that returns
        /// non-null takes precedence even for HatchAndShape, ParallelLine and PathTextAndShape.
        /// </summary>
        protected virtual IShapeAssociationHandler GetAssociationHandlerOfNewType(IxtadorAssociationHandlerType associationHandlerType)
        {
            switch (associationHandlerType)
            {
                default:
                    return null;
            }
        }

        /// <summary>
        /// Consulted before the built-in shape switch. A non-null result is used as is, and
        /// CreateShape assigns no manipulator to it, so an override must set Manipulator itself if
        /// the shape needs one.
        /// </summary>
        protected virtual IxtadorShape CreateShapeOfNewType(IxtadorShapeType shapeType)
        {
            switch (shapeType)
            {
                default:
                    return null;
            }
        }

        /// <summary>
        /// Extension hook for manipulators. The base returns null, which leaves the choice to the
        /// shared instances in GetManipulator's switch.
        /// </summary>
        protected virtual IShapeManipulator GetManipulatorOfNewType(IxtadorManipulatorType manipulatorType)
        {
            switch (manipulatorType)
            {
                default:
                    return null;
            }
        }

        /// <summary>
        /// CreateShape calls this on every result, including hook-created shapes and null when no
        /// case matched. The base does nothing, so an override has to cope with a null argument.
        /// </summary>
        protected virtual void SetShapeExtender(IxtadorShape shape)
        {
        }


        /// <summary>
        /// Tries the hook first, then the built-in types, and each built-in shape gets this
        /// factory's shared manipulator for its kind. A shape type with no case here leaves shape
        /// null, and that null is returned so ShapeFactory can try the next factory in its list.
        /// </summary>
        public IxtadorShape CreateShape(IxtadorShapeType shapeType)
        {
            IxtadorShape shape = CreateShapeOfNewType(shapeType);
            if (shape == null)
            {
                switch (shapeType)
                {
                    case IxtadorShapeType.Dot:
                        shape = new IxtadorDot();
                        shape.Manipulator = dotManipulator;
                        break;
                    case IxtadorShapeType.Line:
                        shape = new IxtadorLine();
                        shape.Manipulator = lineManipulator;
                        break;
                    // The ellipse, circular-arc, circle, symmetric-polygon, rectangle and
                    // construction-line manipulators are attached to no shape in this switch. They
                    // can only be reached through GetManipulator.
                    case IxtadorShapeType.EllipticalArc:
                        shape = new IxtadorEllipticalArc();
                        shape.Manipulator = arcManipulator;
                        break;
                    case IxtadorShapeType.Polyline:
                        shape = new IxtadorPolyline();
                        shape.Manipulator = freehanddrawManipulator;
                        break;
                    case IxtadorShapeType.BezierPath:
                        shape = new IxtadorBezierPath();
                        shape.Manipulator = bezierMnaipulator;
                        break;
                    case IxtadorShapeType.Group:
                        shape = new IxtadorGroup();
                        shape.Manipulator = groupManipulator;
                        break;
                    case IxtadorShapeType.RectangularArray:
                        shape = new IxtadorRectangularArray();
                        shape.Manipulator = rectangleArrayManipulator;
                        break;
                    case IxtadorShapeType.PolarArray:
                        shape = new IxtadorPolarArray();
                        shape.Manipulator = polarArrayManipulator;
                        break;
                    case IxtadorShapeType.Hatch:
                        shape = new IxtadorHatch();
                        shape.Manipulator = hatchManipulator;
                        break;
                    case IxtadorShapeType.Image:
                        shape = new IxtadorImage();
                        shape.Manipulator = imageManipulator;
                        break;
                    case IxtadorShapeType.Logo:
                        shape = new IxtadorLogo();
                        shape.Manipulator = logoManipulator;
                        break;
                    case IxtadorShapeType.Path:
                        shape = new IxtadorPath();
                        shape.Manipulator = pathManipulator;
                        break;
                    case IxtadorShapeType.PathText:
                        shape = new IxtadorPathText();
                        shape.Manipulator = pathTextManipulator;
                        break;
                    case IxtadorShapeType.Text:
                        shape = new IxtadorText();
                        shape.Manipulator = textManipulator;
                        break;
                    case IxtadorShapeType.SimpleText:
                        shape = new IxtadorSimpleText();
                        shape.Manipulator = simpleTextManipulator;
                        break;
                    case IxtadorShapeType.Barcode:
                        shape = new IxtadorBarcode();
                        shape.Manipulator = barManipulator;
                        break;
                    case IxtadorShapeType.Spiral:
                        shape = new IxtadorSpiral();
                        shape.Manipulator = spiralManipulator;
                        break;
                    // ThreeDFace and HeightMap shapes get manipulators that GetManipulator has no
                    // case for, so those instances are reachable only through the shapes created
                    // here.
                    case IxtadorShapeType.ThreeDFace:
                        shape = new Ixtador3DFace();
                        shape.Manipulator = threeDFaceManipulator;
                        break;
                    case IxtadorShapeType.HeightMap:
                        shape = new IxtadorHeightMap();
                        shape.Manipulator = heightMapManipulator;
                        break;
                }
            }
            // Runs after the fallback, so an extender sees built-in and hook-created shapes alike.
            SetShapeExtender(shape);
            return shape;
        }

        /// <summary>
        /// Returns the shared instance rather than a new one, which is the same object CreateShape
        /// attaches to shapes of that kind, except for Barcode. Any type without a case returns
        /// null unless the hook supplies a manipulator.
        /// </summary>
        public IShapeManipulator GetManipulator(IxtadorManipulatorType manipulatorType)
        {
            IShapeManipulator manipulator = GetManipulatorOfNewType(manipulatorType);
            if (manipulator == null)
            {
                switch (manipulatorType)
                {
                    case IxtadorManipulatorType.Dot:
                        manipulator = dotManipulator;
                        break;
                    case IxtadorManipulatorType.Line:
                        manipulator = lineManipulator;
                        break;
                    case IxtadorManipulatorType.EllipticalArc:
                        manipulator = arcManipulator;
                        break;
                    case IxtadorManipulatorType.Ellipse:
                        manipulator = ellipseManipulator;
                        break;
                    case IxtadorManipulatorType.CircularArc:
                        manipulator = circularArcManipulator;
                        break;
                    case IxtadorManipulatorType.Circle:
                        manipulator = circleManipulator;
                        break;
                    case IxtadorManipulatorType.Polyline:
                        manipulator = freehanddrawManipulator;
                        break;
                    case IxtadorManipulatorType.SymmetricPolygon:
                        manipulator = symmetricPolyManipulator;
                        break;
                    case IxtadorManipulatorType.Rectangle:
                        manipulator = rectManipulator;
                        break;
                    case IxtadorManipulatorType.Barcode:
                        manipulator = barcodeManipulator;
                        break;
                    case IxtadorManipulatorType.BezierPath:
                        manipulator = bezierMnaipulator;
                        break;
                    case IxtadorManipulatorType.ConstructionLine:
                        manipulator = constructionlineManipulator;
                        break;
                    case IxtadorManipulatorType.Group:
                        manipulator = groupManipulator;
                        break;
                    case IxtadorManipulatorType.RectangularArray:
                        manipulator = rectangleArrayManipulator;
                        break;
                    case IxtadorManipulatorType.PolarArray:
                        manipulator = polarArrayManipulator;
                        break;
                    case IxtadorManipulatorType.Hatch:
                        manipulator = hatchManipulator;
                        break;
                    case IxtadorManipulatorType.Image:
                        manipulator = imageManipulator;
                        break;
                    case IxtadorManipulatorType.Logo:
                        manipulator = logoManipulator;
                        break;
                    case IxtadorManipulatorType.Path:
                        manipulator = pathManipulator;
                        break;
                    case IxtadorManipulatorType.PathText:
                        manipulator = pathTextManipulator;
                        break;
                    case IxtadorManipulatorType.Text:
                        manipulator = textManipulator;
                        break;
                    case IxtadorManipulatorType.SimpleText:
                        manipulator = simpleTextManipulator;
                        break;
                    case IxtadorManipulatorType.Spiral:
                        manipulator = spiralManipulator;
                        break;
                }
            }
            return manipulator;
        }

        /// <summary>
        /// Unlike manipulators, a new handler is constructed on every call, so callers never share
        /// one. An unrecognized type gives null, which lets ShapeFactory move on to the next
        /// factory.
        /// </summary>
        public IShapeAssociationHandler GetAssociationHandler(IxtadorAssociationHandlerType associationHandlerType)
        {
            IShapeAssociationHandler associationHandler = GetAssociationHandlerOfNewType(associationHandlerType);
            if (associationHandler == null)
            {
                switch (associationHandlerType)
                {
                    case IxtadorAssociationHandlerType.HatchAndShape:
                        associationHandler = new HatchBoundaryAssociationHandler();
                        break;
                    case IxtadorAssociationHandlerType.ParallelLine:
                        associationHandler = new LineParallelAssociationHandler();
                        break;
                    case IxtadorAssociationHandlerType.PathTextAndShape:
                        associationHandler = new PathTextPathAssociationHandler();
                        break;
                }
            }
            return associationHandler;
        }    
    }
}

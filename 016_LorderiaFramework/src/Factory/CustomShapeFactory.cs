/*
 * Builds shapes and hands out manipulators and association handlers by enum type. Each public
 * method first calls a protected virtual hook, which returns null in this class, so a subclass can
 * take over any type. Only on null does the built-in switch run. Manipulators are made once in the
 * constructor and shared: every shape of one kind created by this factory holds the same instance,
 * and GetManipulator returns that instance too. Association handlers are created fresh on each
 * call, and a type that no switch case matches yields null.
 */
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Associations;
using Lorderia.Framework.Shapes.Manipulator;

namespace Lorderia.Framework.Factory
{
    /// <summary>
    /// 自定义shape工厂
    /// </summary>
    public class CustomShapeFactory
    {
        /// <summary>
        /// 锚点
        /// </summary>
        private DotManipulator            m_DotManipulator;
        /// <summary>
        /// 线
        /// </summary>
        private LineManipulator           m_LineManipulator;
        /// <summary>
        /// 椭圆弧
        /// </summary>
        private EllipticalArcManipulator  m_EllipseArcManipulator;
        /// <summary>
        /// 圆弧
        /// </summary>
        private CircularArcManipulator    m_CircularArcManipulator;
        /// <summary>
        /// 圆
        /// </summary>
        private CircleManipulator        m_CircularManipulator;
        /// <summary>
        /// 折线
        /// </summary>
        private PolylineManipulator        m_PolylineManipulator;
        /// <summary>
        /// 贝赛尔曲线
        /// </summary>
        private BezierPathManipulator   m_BezierManipulator;
        /// <summary>
        /// 标志
        /// </summary>
        private LogoManipulator      m_LogoManipulator;
        /// <summary>
        /// 条码
        /// </summary>
        private BarcodeManipulator    m_BarcodeManipulator;
        /// <summary>
        /// 路径
        /// </summary>
        private PathManipulator       m_PathManipulator;
        /// <summary>
        /// 初始化
        /// </summary>
        public CustomShapeFactory()
        {
            // One manipulator per kind lives as long as this factory. CreateShape and
            // GetManipulator hand out these instances rather than copies, so any state a
            // manipulator keeps is seen by every shape using it.
            this.m_DotManipulator = new DotManipulator();
            this.m_EllipseArcManipulator = new EllipticalArcManipulator();
            this.m_CircularArcManipulator = new CircularArcManipulator();
            this.m_LineManipulator = new LineManipulator();
            this.m_PolylineManipulator = new PolylineManipulator();
            this.m_BezierManipulator = new BezierPathManipulator();

            this.m_LogoManipulator = new LogoManipulator();
            this.m_BarcodeManipulator = new BarcodeManipulator();
            this.m_PathManipulator = new PathManipulator();
        }

        /// <summary>
        /// 必须派生从这个新的类型shape 关注点
        /// </summary>
        /// <param name="associationHandlerType">关注类型</param>
        /// <returns>关注点shape</returns>
        protected virtual IShapeAssociationHandler GetAssociationHandlerOfNewType(LorderiaAssociationHandlerType associationHandlerType)
        {
            // Null tells GetAssociationHandler to fall back to its own switch; an override that
            // returns a handler for a type replaces the built-in one.
            return null;
        }

        /// <summary>
        /// 必须派生从这个新的类型shape
        /// </summary>
        /// <param name="shapeType">shape 类型</param>
        /// <returns>null</returns>
        protected virtual LorderiaShape CreateShapeOfNewType(LorderiaShapeType shapeType)
        {
            // Returning null lets CreateShape build one of its built-in types. A non-null result
            // is used as is, and CreateShape assigns it no manipulator.
            return null;
        }

        /// <summary>
        /// 必须派生从这个新的类型shape
        /// </summary>
        /// <param name="manipulatorType">指针的类型</param>
        /// <returns>null</returns>
        protected virtual IShapeManipulator GetManipulatorOfNewType(LorderiaManipulatorType manipulatorType)
        {
            // Null sends GetManipulator to its shared fields; an override can answer new types or
            // replace the built-in choice for existing ones.
            return null;
        }

        /// <summary>
        /// 派生类设置扩展shape
        /// </summary>
        /// <param name="shape">shape对象</param>
        protected virtual void SetShapeExtender(LorderiaShape shape)
        {
        }
        #region Public Method 
        /// <summary>
        /// 创建shape
        /// </summary>
        /// <param name="shapeType">shape类型</param>
        /// <returns>新的shape类型</returns>
        public LorderiaShape CreateShape(LorderiaShapeType shapeType)
        {
            LorderiaShape newShape = null;
            //执行新创建shape
            newShape = this.CreateShapeOfNewType(shapeType);
            // Null means the hook did not handle this type, so the built-in cases decide.
            if (newShape == null)
            {
                // Each case pairs a new shape with the factory's shared manipulator for that kind;
                // a type with no case leaves newShape null.
                switch (shapeType)
                {
                    case LorderiaShapeType.Polyline:
                        newShape = new LorderiaPolyline();
                        newShape.Manipulator = this.m_PolylineManipulator;
                        break;
                    case LorderiaShapeType.EllipticalArc:
                        newShape = new LorderiaEllipticalArc();
                        newShape.Manipulator = m_EllipseArcManipulator;
                        break;
                    case LorderiaShapeType.Line:
                        newShape = new LorderiaLine();
                        newShape.Manipulator = this.m_LineManipulator;
                        break;
                 
                    case LorderiaShapeType.BezierPath:
                        newShape = new LorderiaBezierPath();
                        newShape.Manipulator = this.m_BezierManipulator;
                        break;
                    case LorderiaShapeType.Dot:
                        newShape = new LorderiaDot();
                        newShape.Manipulator = this.m_DotManipulator;
                        break;
                    case LorderiaShapeType.Path:
                        newShape = new LorderiaPath();
                        newShape.Manipulator = this.m_PathManipulator;
                        break;
                    // Text is created without a manipulator being set here.
                    case LorderiaShapeType.Text:
                        newShape = new LorderiaText();
                        break;
                }
            }
            // The extender hook runs on every result, whether it came from the hook or the switch.
            // It is passed null when no case matched, so an override must allow for null.
            this.SetShapeExtender(newShape);
            return newShape;
        }

        /// <summary>
        /// 创建指针
        /// </summary>
        /// <param name="manipulatorType">指针类型</param>
        /// <returns>新的类型</returns>
        public IShapeManipulator GetManipulator(LorderiaManipulatorType manipulatorType)
        {
            // A non-null answer from the subclass hook wins over the built-in mapping.
            IShapeManipulator newManipulator = this.GetManipulatorOfNewType(manipulatorType);
            if (newManipulator == null)
            {
                // Returns the same instances that CreateShape assigns to shapes, not new ones;
                // types without a case give null.
                switch (manipulatorType)
                {
                    case LorderiaManipulatorType.BezierPath:
                        newManipulator = this.m_BezierManipulator;
                        break;
                    case LorderiaManipulatorType.Dot:
                        newManipulator = this.m_DotManipulator;
                        break;
                    case LorderiaManipulatorType.Line:
                        newManipulator = this.m_LineManipulator;
                        break;
                    case LorderiaManipulatorType.Polyline:
                        newManipulator = this.m_PolylineManipulator;
                        break;
                    case LorderiaManipulatorType.Path:
                        newManipulator = this.m_PathManipulator;
                        break;
                    case LorderiaManipulatorType.CircularArc:
                        newManipulator = this.m_CircularArcManipulator;
                        break;
                    case LorderiaManipulatorType.EllipticalArc:
                        newManipulator = this.m_EllipseArcManipulator;
                        break;

                }
            }
            return newManipulator;
        }

        /// <summary>
        /// 创建关注shape
        /// </summary>
        /// <param name="associationHandlerType">关注类型</param>
        /// <returns>shape 关注</returns>
        public IShapeAssociationHandler GetAssociationHandler(LorderiaAssociationHandlerType associationHandlerType)
        {
            IShapeAssociationHandler newHandler = this.GetAssociationHandlerOfNewType(associationHandlerType);

            if (newHandler == null)
            {
                // Unlike manipulators, each call builds a new handler, so two calls for one type
                // never return the same object.
                switch (associationHandlerType)
                {
                    case LorderiaAssociationHandlerType.HatchAndShape:
                        newHandler = new HatchBoundaryAssociationHandler();
                        break;
                    case LorderiaAssociationHandlerType.PathTextAndShape:
                        newHandler = new PathTextPathAssociationHandler();
                        break;
                    case LorderiaAssociationHandlerType.ParallelLine:
                        newHandler = new LineParallelAssociationHandler();
                        break;
                }
            }
            // Null for a type that neither the hook nor the switch handles.
            return newHandler;
        }
        #endregion
    }
}

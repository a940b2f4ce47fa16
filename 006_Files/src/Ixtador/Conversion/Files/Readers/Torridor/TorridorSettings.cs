using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// Record of variables from TORRIDOR file and an area where TORRIDOR file calculations are performed.
    /// </summary>
    internal class TorridorSettings
    {
        #region Private Variables

        private static IxtadorPoint relativePoint;
        private static IxtadorPoint absPoint;
        private static IxtadorPoint currentPoint;
        private static IxtadorPoint prevPoint;
        private static float xScale;
        private static float yScale;
        private static float relativeAngle;
        private static float absAngle;
        private static float height;
        private static bool longArc;
        private static float radius;
        private static bool ccwRingMarking;//false = cw
        private static TorridorTextMode torridorTextMode;
        private static List<SlantAngleNode> slantAngleList;

        #endregion Private Variables

        #region Public Properties
        /// <summary>
        /// Present Key In Point, Any Start Point or End Point of Shape can be obtained from this member
        /// </summary>
        public static IxtadorPoint RelativePoint
        {
            get { return relativePoint; }
        }
        /// <summary>
        /// Absolute Start Point of Shape, Any Shape Start Point can be obtained from this member
        /// </summary>
        public static IxtadorPoint AbsPoint
        {
            get { return absPoint; }
        }
        public static IxtadorPoint CurrentPoint
        {
            get { return currentPoint; }
        }
        /// <summary>
        /// Previous Key In Point, Any perticular Start Point or End Point of Shape can be obtained from this member
        /// </summary>
        public static IxtadorPoint PrevPoint
        {
            get { return prevPoint; }
        }
        /// <summary>
        /// Present X Scale Value, This Scale Factor Will be Used To Scale In X Direction.
        /// </summary>
        public static float XScale
        {
            get { return xScale; }
            set { xScale = value; }
        }
        /// <summary>
        /// Present Y Scale Value, This Scale Factor Will be Used To Scale In Y Direction.
        /// </summary>
        public static float YScale
        {
            get { return yScale; }
            set { yScale = value; }
        }
        /// <summary>
        /// Present Angle Of Rotation.
        /// </summary>
        public static float RelativeAngle
        {
            get { return relativeAngle; }
            set { relativeAngle = value; }
        }
        public static float AbsAngle
        {
            get { return absAngle; }
            set { absAngle = value; }
        }
        /// <summary>
        /// Height Of Text,Markers,Grid Markings, etc. 
        /// </summary>
        public static float Height
        {
            get { return height; }
            set { height = value; }
        }
        public static bool LongArc
        {
            get { return longArc; }
            set { longArc = value; }
        }
        public static float Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        public static TorridorTextMode TorridorTextMode
        {
            get { return torridorTextMode; }
            set { torridorTextMode = value; }
        }
        public static List<SlantAngleNode> SlantAngleList
        {
            get { return slantAngleList; }
        }
        /// <summary>
        /// If True Text, Grid Markings, Sheet Markings Will Be Placed In Counter CW Direction Else CW Direction.
        /// </summary>
        public static bool CcwRingMarking
        {
            get { return ccwRingMarking; }
            set { ccwRingMarking = value; }
        }
        #endregion Public Properties

        #region Methods
        /// <summary>
        /// All state is static, so every new instance resets the shared pen position, scales,
        /// height, slant list and ring text defaults for every user of this class.
        /// </summary>
        public TorridorSettings()
        {
            relativePoint = new IxtadorPoint();
            absPoint = new IxtadorPoint();
            currentPoint = new IxtadorPoint();
            prevPoint = new IxtadorPoint();
            xScale = 1;
            yScale = 1;
            height = 1;
            torridorTextMode = TorridorTextMode.Normal;
            slantAngleList = new List<SlantAngleNode>();
            RingText.Innitialize();
        }
        /// <summary>
        /// This absolute position of the ending point to be updated when ever vectors or
        /// markers of arc,circle, ellispe, text markers are called.
        /// </summary>
        public static void UpdateAbsPosition(double absX, double absY)
        {
            AbsPoint.X = (float)absX;
            AbsPoint.Y = (float)absY;

            RelativePoint.X = (float)absX;
            RelativePoint.Y = (float)absY;

            CurrentPoint.X = (float)absX;
            CurrentPoint.Y = (float)absY;

            PrevPoint.X = (float)absX;
            PrevPoint.Y = (float)absY;

            // Assigning zero drops any rotation set before this move; UpdateAbstractAngle must be
            // called afterwards to keep one.
            float zero = 0;
            RelativeAngle = zero;
            AbsAngle = zero;
        }
        /// <summary>
        /// Rotates about aboutPoint by shifting it to the origin, rotating, then shifting back;
        /// skipped at zero angle so points keep exact values.
        /// </summary>
        private static void Rotate(ref IxtadorPoint pointToRotate, IxtadorPoint aboutPoint)
        {
            if (RelativeAngle == 0) return;

            Translate(ref pointToRotate, new IxtadorPoint(-aboutPoint.X, -aboutPoint.Y));
            Rotate(ref pointToRotate);
            Translate(ref pointToRotate, aboutPoint);
        }
        private static void Rotate(ref IxtadorPoint pointToRotate)
        {
            IxtadorPoint tempPoint = new IxtadorPoint();
            // Degrees to radians. This matrix turns clockwise for positive angles in a Y-up frame,
            // e.g. 90 degrees maps (1,0) to (0,-1).
            double cAngle = RelativeAngle * Math.PI / 180.0;
            tempPoint.X = (float)(pointToRotate.X * Math.Cos(cAngle) + pointToRotate.Y * Math.Sin(cAngle));
            tempPoint.Y = (float)((pointToRotate.X * -1) * Math.Sin(cAngle) + pointToRotate.Y * Math.Cos(cAngle));
            pointToRotate = tempPoint;
        }
        private static void Translate(ref IxtadorPoint pointToTranslate, IxtadorPoint distancePoint)
        {
            pointToTranslate = new IxtadorPoint
            {
                X = pointToTranslate.X + distancePoint.X,
                Y = pointToTranslate.Y + distancePoint.Y
            };
        }
        /// <summary>
        /// Sets both angles together so the next relative move and the following current moves use
        /// the same rotation.
        /// </summary>
        public static void UpdateAbstractAngle(double angle)
        {
            AbsAngle = (float)angle;
            RelativeAngle = (float)angle;
        }
        /// <summary>
        /// Positions relative to the absolute point and restarts the rotation from AbsAngle,
        /// discarding increments made since; Current and Prev then start from the result.
        /// </summary>
        public static void UpdateRelativePosition(double xValue, double yValue)
        {
            RelativeAngle = AbsAngle;

            RelativePoint.X = AbsPoint.X + (float)xValue;
            RelativePoint.Y = AbsPoint.Y + (float)yValue;
            // Passes the field by ref because Rotate replaces the point with a new instance; the
            // property only returns the reference.
            Rotate(ref relativePoint, AbsPoint);
            CurrentPoint.X = RelativePoint.X;
            CurrentPoint.Y = RelativePoint.Y;
            PrevPoint.X = CurrentPoint.X;
            PrevPoint.Y = CurrentPoint.Y;
        }
        /// <summary>
        /// Adds to the rotation only; it takes effect on the next current-position move and is
        /// reset by UpdateRelativePosition.
        /// </summary>
        public static void UpdateRelativeAngle(double incrementAngle)
        {
            RelativeAngle += (float)incrementAngle;
        }
        /// <summary>
        /// Steps from the previous point and rotates the step about it, so each segment is turned
        /// by the present RelativeAngle; Prev follows so steps chain.
        /// </summary>
        public static void UpdateCurrentPosition(double xValue, double yValue)
        {
            CurrentPoint.X += (float)xValue;
            CurrentPoint.Y += (float)yValue;
            Rotate(ref currentPoint, PrevPoint);
            PrevPoint.X = CurrentPoint.X;
            PrevPoint.Y = CurrentPoint.Y;
        }
        public static void UpdateCurrentPosition(IxtadorPoint distancePoint)
        {
            UpdateCurrentPosition((double)distancePoint.X, (double)distancePoint.Y);
        }
        /// <summary>
        /// Returns a separate point so later pen updates do not change shapes built from it.
        /// </summary>
        public static IxtadorPoint ClonePoint(IxtadorPoint pointToClone)
        {
            return new IxtadorPoint
                       {
                           X = pointToClone.X,
                           Y = pointToClone.Y
                       };
        }
        #endregion Methods
    }
}

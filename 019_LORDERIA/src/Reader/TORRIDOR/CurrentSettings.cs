using System;
using LORDERIA.ObjectLibrary;
using System.Windows.Forms;
using System.Collections;

namespace LORDERIA.Reader.TORRIDOR
{
    #region class CurrentSettings
    /// <summary>
    /// Reader state for the TORRIDOR parser, held in static fields so every part of one read shares a
    /// single pen position, angle and text setup. Call Reset before each new file, or values from
    /// the last file carry over.
    /// </summary>
    public class CurrentSettings
    {
        //data members
        static private EN_UnitType cmdUnit = EN_UnitType.INCHES;
        /// <summary>
        /// The pen is tracked at three levels. ptAbs is the origin set by an absolute move, ptRel
        /// is an offset from it, and ptCurrent is the running pen position. An update at one level
        /// overwrites every level below it.
        /// </summary>
        static private LORDERIA.ObjectLibrary.LORDERIAPointEx ptAbs = new LORDERIAPointEx();
        /// <summary>
        /// This field is public, so outside code can move it without updating ptCurrent or
        /// ptPrevious.
        /// </summary>
        static public LORDERIA.ObjectLibrary.LORDERIAPointEx ptRel = new LORDERIAPointEx();
        static private LORDERIA.ObjectLibrary.LORDERIAPointEx ptCurrent = new LORDERIAPointEx();
        /// <summary>
        /// The pivot for the next incremental move. UpdateCurrentPosition rotates around it and
        /// then advances it to the new point.
        /// </summary>
        static private LORDERIA.ObjectLibrary.LORDERIAPointEx ptPrevious = new LORDERIAPointEx();
        static private double scaleX = 1;
        static private double scaleY = 1;
        static private double angleAbs = 0;
        static private double angleRel = 0;
        static private double height = 1;
        static private bool isLongArc = false;
        static private double radius = 0;
        static private bool ccwRingMrking = false;

		static private TextMode textMode = TextMode.Normal;
        /// <summary>
        /// Reset replaces this list with a new one rather than clearing it, so any code still
        /// holding the old list keeps the old entries.
        /// </summary>
        static public System.Collections.ArrayList SlantAngleList = new ArrayList();
        internal class RingText
        {
            public static LORDERIA.ObjectLibrary.RingTextAlignment Alignment = LORDERIA.ObjectLibrary.RingTextAlignment.MARK_LEFT;
            /// <summary>
            /// 360 is a full turn, which puts the first and last character at the same spot on the
            /// ring.
            /// </summary>
            public static double AlignmentAngle = 360;
        };

        //properties
        static public bool CcwRingMarking
        {
            get { return ccwRingMrking; }
            set { ccwRingMrking = value; }
        }
        static public LORDERIA.ObjectLibrary.EN_UnitType CmdUnit
        {
            get { return cmdUnit; }
            set { cmdUnit = value; }
        }
        static public LORDERIA.ObjectLibrary.LORDERIAPointEx PtCurrent
        {
            get { return ptCurrent; }
        }
        static public double AngleRel
        {
            get { return angleRel; }
        }
        static public bool IsLongArc
        {
            get { return isLongArc; }
            set { isLongArc = value; }
        }
        static public double ScaleX
        {
            get { return scaleX; }
            set { scaleX = value; }
        }
        static public double ScaleY
        {
            get { return scaleY; }
            set { scaleY = value; }
        }
        static public double Height
        {
            get { return height; }
            set { height = value; }
        }
		static public LORDERIA.ObjectLibrary.TextMode TorridorTextMode
		{ 
			get { return CurrentSettings.textMode; }
			set { CurrentSettings.textMode = value;}
		}
        static public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        #region rotation methods
        /// <summary>
        /// Reset Absolute position.
        /// </summary>
        static private void ResetAbstractPosition()
        {
            // Order matters here. The angles are zeroed first so that ResetRelativePosition copies
            // a zero angleAbs into angleRel.
            angleAbs = angleRel = 0;
            ptAbs.X = 0.0;
            ptAbs.Y = 0.0;
            ResetRelativePosition();
        }


        /// <summary>
        /// Reset Relative position.
        /// </summary>
        static private void ResetRelativePosition()
        {
            // A relative reset drops any incremental rotation and returns to the absolute angle.
            angleRel = angleAbs;
            ptRel.X = 0.0;
            ptRel.Y = 0.0;
            ResetCurrentPosition();
        }


        /// <summary>
        /// Reset Current position.
        /// </summary>
        static private void ResetCurrentPosition()
        {
            ptCurrent.X = 0.0;
            ptCurrent.Y = 0.0;
            ptPrevious.X = 0.0;
            ptPrevious.Y = 0.0;
        }


        /// <summary>
        /// Rotates <paramref name="point"/> around \a aboutPoint with (-\a angleRel)
        /// </summary>
        /// <param name="point">Point which needs to be rotated</param>
        /// <param name="aboutPoint">Indicates the aboutpoint</param>
        static private void Rotate(ref LORDERIA.ObjectLibrary.LORDERIAPointEx point, LORDERIA.ObjectLibrary.LORDERIAPointEx aboutPoint)
        {
            // When the angle is zero the point is left as it is, which saves the two translations.
            if (angleRel == 0)
                return;

            // Moves the pivot to the origin, rotates, then moves back. Swapping the order of these
            // steps would turn the point about (0,0) instead of the pivot.
            Translate(ref point, new LORDERIAPointEx(-1 * aboutPoint.X, -1 * aboutPoint.Y));
            Rotate(ref point);
            Translate(ref point, new LORDERIAPointEx(aboutPoint.X, aboutPoint.Y));
        }


        /// <summary>
        /// Rotates \a point with (-\a angleRel) around (0,0)
        /// </summary>
        /// <param name="point">Point which needs to be rotated</param>
        static private void Rotate(ref LORDERIA.ObjectLibrary.LORDERIAPointEx point)
        {
            LORDERIA.ObjectLibrary.LORDERIAPointEx ptTemp = new LORDERIAPointEx();
            double angle = angleRel * Math.PI / 180;

            // Turns the point clockwise by angleRel degrees. For example, at 90° the point (1,0)
            // maps to about (0,-1).
            ptTemp.X = point.X * Math.Cos(angle) + point.Y * Math.Sin(angle);
            ptTemp.Y = -1 * point.X * Math.Sin(angle) + point.Y * Math.Cos(angle);

            // The point is replaced with a new object instead of being changed in place. Any alias
            // of the old point keeps its earlier coordinates.
            point = ptTemp;
        }


        /// <summary>
        /// Transltes \a point with (\a distance)
        /// </summary>
        /// <param name="point">Point which needs to be translated</param>
        /// <param name="distance">Distance to translate</param>
        static private void Translate(ref LORDERIA.ObjectLibrary.LORDERIAPointEx point, LORDERIA.ObjectLibrary.LORDERIAPointEx distance)
        {
            point = new LORDERIAPointEx(point.X + distance.X, point.Y + distance.Y);
        }
        #endregion


        /// <summary>
        /// Resets all settings to their defaults.
        /// </summary>
        static public void Reset()
        {
            // This already zeroes the angles and every position. The angle assignments below
            // repeat that work.
            ResetAbstractPosition();
            height = 1;
            scaleX = 1;
            scaleY = 1;
            angleAbs = 0;
            angleRel = 0;
            CurrentSettings.cmdUnit = EN_UnitType.INCHES;
            textMode = TextMode.Normal;
            radius = 0;
            isLongArc = false;
            ccwRingMrking = false;
            SlantAngleList = new System.Collections.ArrayList();
        }


        /// <summary>
        /// Updates Absolute positions
        /// </summary>
        /// <param name="ptAbstract">Absolute position</param>
        static public void UpdateAbsolutePos(LORDERIA.ObjectLibrary.LORDERIAPointEx ptAbstract)
        {
            UpdateAbsolutePos(ptAbstract.X, ptAbstract.Y);
        }

        static public void UpdateAbsolutePos(double absX, double absY)
        {
            ptAbs.X = absX;
            ptAbs.Y = absY;

            // An absolute move also resets the relative and current positions and clears any
            // rotation. The lower levels start over at the new point.
            ptRel.X = ptAbs.X;
            ptRel.Y = ptAbs.Y;

            ptCurrent.X = ptAbs.X;
            ptCurrent.Y = ptAbs.Y;
            ptPrevious.X = ptAbs.X;
            ptPrevious.Y = ptAbs.Y;
            angleAbs = angleRel = 0;
        }


        /// <summary>
        /// Updates relative positions
        /// </summary>
        /// <param name="increment">Position relative to absolute</param>
        static public void UpdateRelativePosition(LORDERIA.ObjectLibrary.LORDERIAPointEx increment)
        {
            UpdateRelativePosition(increment.X, increment.Y);
        }

        static public void UpdateRelativePosition(double valX, double valY)
        {
            // Each relative move starts again from the absolute angle, so earlier
            // UpdateCurrentAngle increments are dropped.
            angleRel = angleAbs;

            ptRel.X = ptAbs.X + valX;
            ptRel.Y = ptAbs.Y + valY;

            // Rotate points
            Rotate(ref ptRel, ptAbs);
            ptCurrent.X = ptRel.X;
            ptCurrent.Y = ptRel.Y;
            ptPrevious.X = ptCurrent.X;
            ptPrevious.Y = ptCurrent.Y;
        }


        /// <summary>
        /// Updates Current positions
        /// </summary>
        /// <param name="increment">Position increment</param>
        static public void UpdateCurrentPosition(LORDERIA.ObjectLibrary.LORDERIAPointEx increment)
        {
            UpdateCurrentPosition(increment.X, increment.Y);
        }

        static public void UpdateCurrentPosition(double valX, double valY)
        {
            LORDERIA.ObjectLibrary.LORDERIAPointEx ptNext = new LORDERIAPointEx();

            // The step is added first and only then turned around the previous point. The
            // increment is therefore taken in the rotated frame.
            ptCurrent.X += valX;
            ptCurrent.Y += valY;

            // ptCurrent now refers to a new object. Callers that kept an earlier PtCurrent
            // reference will not see this move.
            Rotate(ref ptCurrent, ptPrevious);

            ptNext.X = ptCurrent.X;
            ptNext.Y = ptCurrent.Y;

            ptPrevious.X = ptNext.X;
            ptPrevious.Y = ptNext.Y;
        }


        /// <summary>
        /// Updates Absolute rotation angle.
        /// </summary>
        /// <param name="angle">Absolute angle</param>
        static public void UpdateAbstractAngle(double angle)
        {
            angleAbs = angle;
            angleRel = angleAbs;
        }

        /// <summary>
        /// Updates Relative rotation angle.
        /// </summary>
        /// <param name="increment">Angle increment</param>
        static public void UpdateCurrentAngle(double increment)
        {
            // The increments add up. Only UpdateAbstractAngle or a relative move brings the angle
            // back to angleAbs.
            angleRel = angleRel + increment;
        }

        /// <summary>
        /// Cloning a point
        /// </summary>
        /// <param name="point">Point reference to clone</param>
        /// <returns>Cloned point.</returns>
        static public LORDERIA.ObjectLibrary. LORDERIAPointEx Clone(LORDERIA.ObjectLibrary.LORDERIAPointEx point)
        {
            LORDERIA.ObjectLibrary.LORDERIAPointEx ptClone = new LORDERIAPointEx();
            ptClone.X = point.X;
            ptClone.Y = point.Y;
            return ptClone;
        }
    };
    #endregion

}

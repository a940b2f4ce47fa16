using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.Readers.Torridor;

/// <summary>
/// Shared drawing state: reference points, scale, rotation and text handling.
/// </summary>
internal sealed class DrawingState
{
    #region Member Variables (14)

    /// <summary>
    /// These fields are static, so every DrawingState instance and every static method share one
    /// set of values.
    /// </summary>
    static IxtadorPoint mintCurrentPoint;
    static IxtadorPoint mintInitialArrowPoint;
    static IxtadorPoint mintTransformedArrowPoint;
    static IxtadorPoint mintTransformedPoint;
    static float mshortScaleX;
    static float mshortScaleY;
    static float mshortSkewX;
    static float mshortSkewY;
    static float mshortTextSize;
    static bool mbolTextMultiply;
    static float mshortZ;
    static bool mbolForce3d;
    static TorridorTextMode mTextMode;
    static List<IndexWeightPair> mlstAttList;
   
    #endregion member variables

    #region Constructor
    
    /// <summary>
    /// Initialize the shared drawing state.
    /// </summary>
    public DrawingState()
    {
        // Constructing any DrawingState resets the shared state for every caller: points, scales,
        // zoom, text mode and item list start fresh, while rotation, translation, opacity and both
        // flags keep their old values.
        mintCurrentPoint = new IxtadorPoint();
        mintInitialArrowPoint = new IxtadorPoint();
        mintTransformedArrowPoint = new IxtadorPoint();
        mintTransformedPoint = new IxtadorPoint();
        mshortScaleX = 1;
        mshortScaleY = 1;
        mshortTextSize = 1;
        mTextMode = TorridorTextMode.Normal;
        mlstAttList = new List<IndexWeightPair>();
        RingTextDefaults.Reset();
    }
    #endregion Constructor

    #region Public Functions

    /// <summary>
    /// Return the current point.
    /// </summary>
    /// <returns></returns>
    public static IxtadorPoint GetCurrentPoint()
    {
        return mintCurrentPoint;
    }

    /// <summary>
    /// Return the base point.
    /// </summary>
    /// <returns></returns>
    public static IxtadorPoint GetBasePoint()
    {
        return mintInitialArrowPoint;
    }

    /// <summary>
    /// Return the mid point.
    /// </summary>
    /// <returns></returns>
    public static IxtadorPoint GetMidPoint()
    {
        return mintTransformedArrowPoint;
    }

    /// <summary>
    /// Return the end point.
    /// </summary>
    /// <returns></returns>
    public static IxtadorPoint GetEndPoint()
    {
        return mintTransformedPoint;
    }

    /// <summary>
    /// Return the current x scale.
    /// </summary>
    /// <returns></returns>
    public static float GetScaleX()
    {
        return mshortScaleX;
    }

    /// <summary>
    /// Set the current x scale.
    /// </summary>
    /// <param name="value"></param>
    public static void SetScaleX(float value)
    {
        mshortScaleX = value;
    }

    /// <summary>
    /// Return the current y scale.
    /// </summary>
    /// <returns></returns>
    public static float GetScaleY()
    {
        return mshortScaleY;
    }

    /// <summary>
    /// Set the current y scale.
    /// </summary>
    /// <param name="value"></param>
    public static void SetScaleY(float value)
    {
        mshortScaleY = value;
    }

    /// <summary>
    /// Return the current rotation in degrees.
    /// </summary>
    /// <returns></returns>
    public static float GetRotation()
    {
        return mshortSkewX;
    }

    /// <summary>
    /// Set the current rotation in degrees.
    /// </summary>
    /// <param name="value"></param>
    public static void SetRotation(float value)
    {
        mshortSkewX = value;
    }

    /// <summary>
    /// Return the current translation value.
    /// </summary>
    /// <returns></returns>
    public static float GetTranslation()
    {
        return mshortSkewY;
    }

    /// <summary>
    /// Set the current translation value.
    /// </summary>
    /// <param name="value"></param>
    public static void SetTranslation(float value)
    {
        mshortSkewY = value;
    }

    /// <summary>
    /// Return the current zoom.
    /// </summary>
    /// <returns></returns>
    public static float GetZoom()
    {
        return mshortTextSize;
    }

    /// <summary>
    /// Set the current zoom.
    /// </summary>
    /// <param name="value"></param>
    public static void SetZoom(float value)
    {
        mshortTextSize = value;
    }

    /// <summary>
    /// Return the visibility flag.
    /// </summary>
    /// <returns></returns>
    public static bool GetIsVisible()
    {
        return mbolTextMultiply;
    }

    /// <summary>
    /// Set the visibility flag.
    /// </summary>
    /// <param name="value"></param>
    public static void SetIsVisible(bool value)
    {
        mbolTextMultiply = value;
    }

    /// <summary>
    /// Return the current opacity.
    /// </summary>
    /// <returns></returns>
    public static float GetOpacity()
    {
        return mshortZ;
    }

    /// <summary>
    /// Set the current opacity.
    /// </summary>
    /// <param name="value"></param>
    public static void SetOpacity(float value)
    {
        mshortZ = value;
    }

    /// <summary>
    /// Return the locked flag.
    /// </summary>
    /// <returns></returns>
    public static bool GetIsLocked()
    {
        return mbolForce3d;
    }

    /// <summary>
    /// Set the locked flag.
    /// </summary>
    /// <param name="value"></param>
    public static void SetIsLocked(bool value)
    {
        mbolForce3d = value;
    }

    /// <summary>
    /// Return the current text mode.
    /// </summary>
    /// <returns></returns>
    public static TorridorTextMode GetTextMode()
    {
        return mTextMode;
    }

    /// <summary>
    /// Indicate how text may be handled.
    /// </summary>
    /// <param name="value"></param>
    public static void SetTextMode(TorridorTextMode value)
    {
        mTextMode = value;
    }

    /// <summary>
    /// Return the item list.
    /// </summary>
    /// <returns></returns>
    public static List<IndexWeightPair> GetItems()
    {
        // Callers get the live list, not a copy, so changes they make are seen by everyone.
        return mlstAttList;
    }
    
    #endregion Public Functions

    #region Public Action Functions

    /// <summary>
    /// Define the initial start point, and transformed points.
    /// </summary>
    /// <param name="p"></param>
    /// <param name="q"></param>
    public static void SetPosition(double p, double q)
    {
        // All four points start at the same place, so a later TranslateEndPoint offsets from this
        // position.
        mintInitialArrowPoint.X = (float) p;
        mintInitialArrowPoint.Y = (float) q;
        mintCurrentPoint.X = (float) p;
        mintCurrentPoint.Y = (float) q;
        mintTransformedPoint.X = (float) p;
        mintTransformedPoint.Y = (float) q;
        mintTransformedArrowPoint.X = (float) p;
        mintTransformedArrowPoint.Y = (float) q;
        // Initialize the rotate angle.
        float tempFloat = 0F;
        // Rotation and translation are both cleared, so the next Translate does not rotate.
        SetRotation(tempFloat);
       
        // Initialize the translation.
        SetTranslation(tempFloat);
    }

    /// <summary>
    /// Rotate a point about the given point by the current rotation.
    /// </summary>
    /// <param name="currentPoint"></param>
    /// <param name="p"></param>
    static void DoTranslate(ref IxtadorPoint currentPoint, IxtadorPoint p)
    {
        // A zero rotation leaves the point unchanged, which also skips the float rounding of the
        // sin and cos terms.
        if (GetRotation() == 0)
        {
            return;
        }
        // Shifting by -p, rotating about the origin and shifting back by p rotates about p. With p
        // = (10,10), point (11,10) and rotation 90: (1,0), then (0,-1), then (10,9).
        DoRotate(ref currentPoint, new IxtadorPoint(-(p.X), -(p.Y)));
        DoRotate(ref currentPoint);
        DoRotate(ref currentPoint, p);

    }

    /// <summary>
    /// Rotate a point about the origin by the current rotation.
    /// </summary>
    /// <param name="currentPoint"></param>
    static void DoRotate(ref IxtadorPoint currentPoint)
    {

        double angle = 0;
        IxtadorPoint p = new IxtadorPoint();
        
        // Convert the rotation from degrees to radian
        angle = GetRotation() * Math.PI / 180;

        // Rotate the point based upon the given angle.
        p.X = (float)(currentPoint.X * Math.Cos(angle) + currentPoint.Y * Math.Sin(angle));
        // With y pointing up, a positive angle turns the point clockwise: at 90 degrees (1,0)
        // becomes (0,-1).
        p.Y = (float)(-currentPoint.X * Math.Sin(angle) + currentPoint.Y * Math.Cos(angle));

        // Assign the newly rotated point to the given point (pass by reference).
        currentPoint = p;
    }

    /// <summary>
    /// Offset a point by the given point.
    /// </summary>
    /// <param name="currentPoint"></param>
    /// <param name="p"></param>
    static void DoRotate(ref IxtadorPoint currentPoint, IxtadorPoint p)
    {
        // A new point is built and then assigned through the ref, so the caller's variable is
        // replaced rather than edited in place.
        IxtadorPoint transFormedCurrentPoint = new IxtadorPoint();

        transFormedCurrentPoint.X = currentPoint.X + p.X;
        transFormedCurrentPoint.Y = currentPoint.Y + p.Y;      
        currentPoint = transFormedCurrentPoint;
    }

    /// <summary>
    /// Set both the rotation and the translation to the given value.
    /// </summary>
    /// <param name="rotate"></param>
    public static void SetSkew(double rotate)
    {
        // Assign the given rotate value.
        SetRotation((float)rotate);
        
        // We also need to update the translation.
        SetTranslation((float)rotate);

    }

    /// <summary>
    /// Move the current point relative to the base point, rotate it about the base point
    /// and carry the result to the mid and end points.
    /// </summary>
    /// <param name="dx"></param>
    /// <param name="dy"></param>
    public static void Translate(double dx, double dy)
    {
        // The rotation is overwritten with the stored translation value, so any angle added by
        // Rotate since the last SetSkew or SetTranslation is dropped here. SetSkew sets both
        // values, so its angle survives this step.
        SetRotation(GetTranslation());

        // dx and dy are measured from the base point, not added to the last result, so repeated
        // calls do not add up.
        mintCurrentPoint.X = mintInitialArrowPoint.X + (float)dx;
        mintCurrentPoint.Y = mintInitialArrowPoint.Y + (float)dy;

        // Rotate the point about the base point.
        DoTranslate(ref mintCurrentPoint, mintInitialArrowPoint);

        // The mid and end points are set equal to the result, and TranslateEndPoint depends on
        // that.
        mintTransformedArrowPoint.X = mintCurrentPoint.X;
        mintTransformedArrowPoint.Y = mintCurrentPoint.Y;

        mintTransformedPoint.X = mintTransformedArrowPoint.X;
        mintTransformedPoint.Y = mintTransformedArrowPoint.Y;
    }

    /// <summary>
    /// Add the given angle to the current rotation.
    /// </summary>
    /// <param name="da"></param>
    public static void Rotate(double da)
    {
        
        // Assign the given rotate value.
        SetRotation(GetRotation() +(float) da);

    }

    /// <summary>
    /// Move the mid point by the given offset, rotate it about the end point
    /// and copy the result to the end point.
    /// </summary>
    /// <param name="dx"></param>
    /// <param name="dy"></param>
    public static void TranslateEndPoint(double dx, double dy)
    {
        // Unlike Translate, offsets here add up across calls, and the rotation is about the
        // current end point.
        mintTransformedArrowPoint.X = mintTransformedArrowPoint.X + (float)dx;
        mintTransformedArrowPoint.Y = mintTransformedArrowPoint.Y + (float)dy;

        // Rotate the point about the end point.
        DoTranslate(ref mintTransformedArrowPoint, mintTransformedPoint);

        // Mid and end stay equal afterwards, so the next call rotates about this new position.
        mintTransformedPoint.X = mintTransformedArrowPoint.X;
        mintTransformedPoint.Y = mintTransformedArrowPoint.Y;
    }

    /// <summary>
    /// Move the mid point by the coordinates of the given point.
    /// </summary>
    /// <param name="p"></param>
    public static void MoveEndPoint(IxtadorPoint p)
    {
        // The point's coordinates are used as an offset, not as an absolute position.
        TranslateEndPoint(p.X, p.Y);
    }

    /// <summary>
    /// Return a copy of the given point.
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    public static IxtadorPoint ClonePoint(IxtadorPoint p)
    {
        // The new point shares no storage with p, so changing the copy leaves p unchanged.
        IxtadorPoint copy = new IxtadorPoint();
        copy.X = p.X;
        copy.Y = p.Y;
        return copy;
    }

    #endregion Public Action Functions
}

/*
 * Models a cubic Bezier curve as four control points, each with X, Y and W, and applies moves,
 * scales and rotations by passing each one on to every control point. OffsetCurve builds a
 * polyline at distance r from the curve along GetNormal's normal. It finds the parameters where
 * the curvature is zero and marks a window around each one. Spans outside the windows go to
 * OffsetBezierPortion, which samples them adaptively, and each window adds only the offset points
 * at its edges. GetMonoToneCurves splits the curve at the same inflection parameters, and
 * FindExtents returns a box that includes interior extrema.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace VALDETIA
{
    internal partial class DXFTools
    {
        /// <summary>
        /// The protected reading constructor and GetObjectData carry the control-point array
        /// through serialization, together with the base entity fields.
        /// </summary>
        [Serializable()]
        public class LORDERIADeg3Bezier : LORDERIAEntity
        {

            /// <summary>
            /// Control points P0..P3 in order, where P0 and P3 are the curve's end points. The
            /// methods here index entries 0 to 3, so the array needs at least four entries.
            /// </summary>
            private LORDERIAPointEx[] ctrlPts;

            /// <summary>
            /// Returns and stores the live array, not a copy, so edits made through it change this
            /// curve. GetMonoToneCurves reads each new piece's points back through it.
            /// </summary>
            public LORDERIAPointEx[] ControlPoints 
            {

                get
                {
                    return ctrlPts;
                }
                set
                {
                    ctrlPts = value; 
                }
            }

            /// <summary>
            /// Copies X, Y and W of the first four input points into new point objects, so
            /// transforming this curve leaves the caller's points alone. The loop reads indices 0
            /// to 3, so an input with fewer than four entries throws IndexOutOfRangeException.
            /// </summary>
            public LORDERIADeg3Bezier(LORDERIAPointEx[] controlPts) : base()
            {
                this.entityType = EN_EntityType.DEG3BEZIER;

                //allocating control points
                ctrlPts = new LORDERIAPointEx[controlPts.Length];
                
                //initializing control points
                for (int i = 0; i < 4; i++)
                {
                    ctrlPts[i] = new LORDERIAPointEx();
                    ctrlPts[i].X = controlPts[i].X;
                    ctrlPts[i].Y = controlPts[i].Y;
                    ctrlPts[i].W = controlPts[i].W;
                }
            }

            /// <summary>
            /// Fills all four slots with new point objects so the transform loops and OffsetCurve
            /// never meet a null entry.
            /// </summary>
            public LORDERIADeg3Bezier() : base()
            {
                this.entityType = EN_EntityType.DEG3BEZIER;

                //allocating control points
                ctrlPts = new LORDERIAPointEx[4];

                //initializing control points
                for (int i = 0; i < 4; i++)
                {
                    ctrlPts[i] = new LORDERIAPointEx();
                }
            }

            /// <summary>
            /// Applies the same operation to each control point in place; the curve follows because
            /// every point on it is computed from these four.
            /// </summary>
            public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
            {
                foreach (LORDERIAPointEx cp in ctrlPts)
                {
                    cp.SetNewPos(BasePos, InsertPos);
                }
                
            }

            /// <summary>
            /// Like SetNewPos and SetNewAngle, this changes this object in place rather than
            /// returning a new curve.
            /// </summary>
            public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
            {
                foreach (LORDERIAPointEx cp in ctrlPts)
                {
                    cp.SetNewScaleFac(ScaleFacX, ScaleFacY);
                }
            }

            public override void SetNewAngle(double Angle)
            {
                foreach (LORDERIAPointEx cp in ctrlPts)
                {
                    cp.SetNewAngle(Angle);
                }
            }

            /// <summary>
            /// Returns an ArrayList of points offset by r along the normal that GetNormal gives,
            /// which is the tangent turned a quarter turn counterclockwise; a negative r offsets to
            /// the other side. flatness sets both the window width around each inflection and the
            /// sampling density inside OffsetBezierPortion.
            /// </summary>
            public ArrayList OffsetCurve(double r, double flatness, double scale)
            {
                ArrayList offsetCurve = new ArrayList();

                LORDERIAPointEx[] P = ctrlPts;
                // -1 marks "no root". It lies outside [0,1], so a missing inflection never opens a
                // window below.
                double t0 = -1.0;
                
                double t1 = -1.0;
                
                // The defaults t1a = 0, t2 = 1, t3 = 1 and t3a = 1 mean "no window". Traced with
                // t0 = t1 = -1: t1a < t3 holds, t1a > 0 fails, t2 and t3 are not below 1, so only
                // the final OffsetBezierPortion(P, 0, 1) runs and the whole curve is sampled in
                // one pass.
                double t1a = 0.0;

                double t2 = 1.0;

                double t3 = 1.0;

                double t3a = 1.0;

                // t4 is the parameter the emitted offset points already reach. Most branches
                // finish by offsetting t4..1.
                double t4 = 0.0;

                LORDERIAPointEx objOffset = P[0];
                
               
                //Find the curvature equation of the function for all t
                double aCurve = -P[0].X + 3 * P[1].X - 3 * P[2].X + P[3].X;
                // a, b and c are the t³, t² and t coefficients of the X polynomial B(t) = a t³ + b
                // t² + c t + P0. The trio with the P suffix holds the same coefficients for Y.
                double bCurve = 3 * P[0].X - 6 * P[1].X + 3 * P[2].X;
                double cCurve = -3 * P[0].X + 3 * P[1].X;

                double aCurveP = -P[0].Y + 3 * P[1].Y - 3 * P[2].Y + P[3].Y;
                double bCurveP = 3 * P[0].Y - 6 * P[1].Y + 3 * P[2].Y;
                double cCurveP = -3 * P[0].Y + 3 * P[1].Y;
                
                //Find the value of t where the curvature is zero.    
                if ((aCurveP * bCurve - aCurve * bCurveP) != 0)
                {
                    // The cross product of the first and second derivatives reduces to 6A t² + 6B
                    // t + 2C, with A = aP·b − a·bP, B = aP·c − a·cP and C = bP·c − b·cP. dCurve is
                    // the midpoint of its two roots and eCurve the squared half-distance between
                    // them.
                    double dCurve = -(aCurveP * cCurve - aCurve * cCurveP) / (2 * (aCurveP * bCurve - aCurve * bCurveP));

                    // A negative value under the root means no real inflection. The -1 sentinel
                    // records that, and t0 and t1 then both stay -1.
                    double eCurve = Math.Pow(dCurve,2) - (bCurveP * cCurve - bCurve * cCurveP) / (3 * (aCurveP * bCurve - aCurve * bCurveP)) >= 0 ? Math.Pow(dCurve,2) - (bCurveP * cCurve - bCurve * cCurveP) / (3 * (aCurveP * bCurve - aCurve * bCurveP)) : -1;

                    if (eCurve != -1)
                    {

                        t0 = dCurve - Math.Sqrt(eCurve);
                        t1 = dCurve + Math.Sqrt(eCurve);
                        // Keeps the root of smaller magnitude in t0.
                        if (Math.Abs(t0) > Math.Abs(t1))
                        {
                            double temp = t0;
                            t0 = t1;
                            t1 = temp;
                        } 
                    }
                }
                else if ((aCurveP * cCurve - aCurve * cCurveP) != 0)
                {

                    // A = 0 leaves the linear equation 6B t + 2C = 0. Example: control points
                    // (0,0), (1,1), (2,−1), (3,0) give A = 0, B = 18 and C = −27, so t0 = 27 / 54
                    // = 0.5, the middle of the S shape.
                    t0 = - (bCurveP * cCurve  - bCurve * cCurveP) / (3 * (aCurveP * cCurve - aCurve * cCurveP));
                    
                }

                // Rounding to 10 places lets a root computed a hair outside 0 or 1 pass the
                // inclusive range tests as an end point.
                t0 = System.Math.Round(t0, 10);                   
                
                t1 = System.Math.Round(t1, 10);

                // When only t1 lies in [0,1], it moves into t0, so the first window always belongs
                // to an in-range root if there is one.
                if (((t0 < 0) || (t0 > 1)) && (t1 >= 0) && (t1 <= 1))
                {
                    double temp = t0;
                    t0 = t1;
                    t1 = temp;
                }

                if ((t0 >= 0) && (t0 <= 1))
                {
                    // rho divides flatness by the Y of P[3] after TransformToRS(P[3], P). The
                    // window half-width is k0 = ∛|rho| times the remaining span 1 − t0. Example:
                    // rho = 0.008 gives k0 = 0.2, and with t0 = 0.5 the window runs from 0.4 to
                    // 0.6.
                    double rho = flatness / LORDERIAUtility.TransformToRS(P[3],P).Y ;
                    
                    double k0 = Math.Pow(Math.Abs(rho),1.0 / 3.0);

                    
                    t1a = t0 - k0 * (1 - t0);

                    
                    t2 = t0 + k0 * (1 - t0);
                }
                // The second in-range root gets a window by the same rule, with its start in t3
                // and its end in t3a.
                if ((t1 >= 0) && (t1 <= 1))
                {
                    double rho = flatness / LORDERIAUtility.TransformToRS(P[3],P).Y;

                    double k0 = Math.Pow(Math.Abs(rho),1.0 / 3.0);

                    
                    t3 = t1 - k0 * (1 - t1);

                    
                    t3a = t1 + k0 * (1 - t1);
                }

                //Check if t0 < t1
                if (t1a < t3)
                {
                
                    // The first window starts inside the curve. The code offsets 0..t1a adaptively
                    // and then adds one point at the window end t2, so t1a..t2 becomes a single
                    // straight segment of the result. Continuing the 0.4..0.6 example with no
                    // second root: portion 0..0.4, a point at 0.6, then the closing portion
                    // 0.6..1.
                    if ((t1a > 0) && (t1a <= 1))
                    {
                        OffsetBezierPortion(P, 0, t1a, offsetCurve, r, flatness);

                        if (t2 < 1)
                        {
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, t2, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, t2).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, t2).Y;
                            offsetCurve.Add(objOffset);
                            t4 = t2;

                            // A second window exists. If it starts after t4, the gap t4..t3 is
                            // sampled and the far edge t3a is added. If the windows overlap, only
                            // t3a is added, and only when it lies beyond t4 and below 1.
                            if (t3 < 1)
                            {
                                if (t3 > t4)
                                {
                                    OffsetBezierPortion(P, t4, t3, offsetCurve, r, flatness);
                                    t4 = t3;

                                    if (t3a < 1)
                                    {
                                        objOffset = LORDERIAUtility.BezierCurveFunc(P, t3a, 3);
                                        objOffset.X = objOffset.X + r * GetNormal(P, t3a).X;
                                        objOffset.Y = objOffset.Y + r * GetNormal(P, t3a).Y;
                                        offsetCurve.Add(objOffset);
                                        t4 = t3a;
                                    }
                                }
                                else
                                {
                                    if ((t4 < t3a) && (t3a < 1))
                                    {
                                        objOffset = LORDERIAUtility.BezierCurveFunc(P, t3a, 3);
                                        objOffset.X = objOffset.X + r * GetNormal(P, t3a).X;
                                        objOffset.Y = objOffset.Y + r * GetNormal(P, t3a).Y;
                                        offsetCurve.Add(objOffset);
                                        t4 = t3a;
                                    }
                                }
                            }                            
                        }
                        else
                        { //t2 = 1
                            // The first window reaches the end of the curve, so the offset of the
                            // end point closes the result. Setting t4 = 1 skips the closing
                            // portion.
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, 1, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, 1).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, 1).Y;
                            offsetCurve.Add(objOffset);
                            t4 = 1;
                        }
                    }   

                    else
                    {
                        // t1a can never exceed t0, so reaching this branch means the first window
                        // begins at or before 0. The offsets at 0 and at the window end t2 are
                        // then added as two direct points.
                        if ((t2 > 0) && (t2 < 1))
                        {
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, 0, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, 0).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, 0).Y;
                            offsetCurve.Add(objOffset);
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, t2, 3);
                            objOffset.X = objOffset.X + r  * GetNormal(P, t2).X;
                            objOffset.Y = objOffset.Y + r  * GetNormal(P, t2).Y;

                            offsetCurve.Add(objOffset);


                            t4 = t2;
                        }
                        // The second window is then stepped over as in the branch above.
                        if ((t3 < 1) && (t4 < t3a))
                        {
                            if (t3 > t4)
                            {
                                OffsetBezierPortion(P, t4, t3, offsetCurve, r, flatness);
                            }
                            // The second window's end is clamped to 1 before its offset point is
                            // added, and t4 then marks it as covered.
                            t4 = (t3a < 1) ? t3a : 1;
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, t4, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, t4).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, t4).Y;
                            offsetCurve.Add(objOffset);
                        }
                    }

                    // Offsets whatever lies after the last window, from t4 to 1.
                    if (t4 < 1)
                    {
                        
                        OffsetBezierPortion(P, t4, 1, offsetCurve, r, flatness);
                    }


                }
                else if (t3 < t1a)
                {
                    // The t1 window starts before the t1a window. The result begins at the offset
                    // point of whichever window end is later, t3a or t2, and continues from there
                    // to 1. A window end at 1 contributes just the end point.
                    if (t3a > t2)
                    {
                        if (t3a < 1)
                        {
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, t3a, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, t3a).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, t3a).Y;
                            offsetCurve.Add(objOffset);
                            
                            t4 = t3a;

                            if (t4 < 1)
                            {
                                OffsetBezierPortion(P, t4, 1, offsetCurve, r, flatness);
                            }

                        }
                        else
                        {
                            //t3a = 1
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, 1, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, 1).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, 1).Y;
                            offsetCurve.Add(objOffset);
                        }
                    }
                    else
                    { //t3a <= t2
                        if (t2 < 1)
                        {
                            objOffset = LORDERIAUtility.BezierCurveFunc(P, t2, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, t2).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, t2).Y;
                            offsetCurve.Add(objOffset);

                            t4 = t2;

                            if (t4 < 1)
                            {
                                OffsetBezierPortion(P, t4, 1, offsetCurve, r, flatness);
                            }

                        }
                        else
                        { //t2 = 1

                            objOffset = LORDERIAUtility.BezierCurveFunc(P, 1, 3);
                            objOffset.X = objOffset.X + r * GetNormal(P, 1).X;
                            objOffset.Y = objOffset.Y + r * GetNormal(P, 1).Y;
                            offsetCurve.Add(objOffset);
                        }
                    }
                }
                else
                { //t3 = t1a
                    // The two windows start at the same parameter, and t4 is still 0 at this
                    // point, so this offsets the whole range 0..1.
                    if (t4 < 1)
                    {

                        OffsetBezierPortion(P, t4, 1, offsetCurve, r, flatness);
                    }
                }
                
                return offsetCurve;
            }

            /// <summary>
            /// Appends offset points for the global parameter span t1..t2 to offset. Each step
            /// comes from flatness and the shape of the current control polygon. P is a parameter
            /// variable, so assigning subdivided pieces to it leaves the caller's reference
            /// unchanged.
            /// </summary>
            private void OffsetBezierPortion(LORDERIAPointEx[] P, double t1, double t2, ArrayList offset, double r, double flatness)
            {
                double step = 0;
                double t = t1;
                double t2Prev = 0;
                LORDERIAPointEx[] leftP;
                LORDERIAPointEx[] rightP;
                LORDERIAPointEx objOffset;


                // A span that does not start at 0 is first subdivided at t1, and the piece
                // returned in leftP is used from then on. A start of 0 uses the curve as given.
                if (t1 != 0)
                {

                    LORDERIAUtility.SubdivideBezier(P, out leftP, out rightP, t1);

                    P = leftP;

                }

                // step starts at 0, so this test passes for any t2 ≥ 0. The first pass of the loop
                // then emits the offset at local parameter 0.
                if (step <= t2)
                {

                    while (t < t2)
                    {


                        objOffset = LORDERIAUtility.BezierCurveFunc(P, step, 3);

                        objOffset.X = objOffset.X + r * GetNormal(P, step).X;

                        objOffset.Y = objOffset.Y + r * GetNormal(P, step).Y;
                        offset.Add(objOffset);
                        // After each point is emitted, P is split at the same local step and
                        // replaced by the leftP piece, so the next step is sized from the newly
                        // split polygon.
                        LORDERIAUtility.SubdivideBezier(P, out leftP, out rightP, step);

                        P = leftP;

                        // tempf1 combines the Y of P[2] and the X of P[1], both after
                        // TransformToRS, with the offset r through the factor 1 − r·y/(3x²). The
                        // step is 2·√(flatness / tempf1); for example, flatness 0.01 and tempf1 4
                        // give a step of 0.1.
                        double tempf1 = Math.Abs(3*Math.Abs((LORDERIAUtility.TransformToRS(P[2],P).Y))*(1 - r*LORDERIAUtility.TransformToRS(P[2],P).Y/(3*Math.Pow(LORDERIAUtility.TransformToRS(P[1],P).X,2))));
                        step = 2 * Math.Sqrt(flatness / tempf1);
                        t2Prev = t;
                        // The local step is scaled by the part of the global range still ahead, 1
                        // − t. With a step of 0.1 on every pass, t goes 0, 0.1, 0.19, 0.271.
                        // t2Prev keeps the parameter of the last emitted point for the closing
                        // one.
                        t += step * (1 - t);
                    }

                }

                
                //for the last curve
                objOffset = LORDERIAUtility.BezierCurveFunc(P, (t2 - t2Prev) / (1 - t2Prev), 3);

                // The closing point maps the global end t2 into the last piece's local parameter,
                // (t2 − t2Prev)/(1 − t2Prev). With t2Prev = 0.8 and t2 = 0.9 it is evaluated at
                // 0.5. If the loop never ran, t2Prev is 0 and the parameter is t2 itself.
                objOffset.X = objOffset.X + r * GetNormal(P, (t2 - t2Prev) / (1 - t2Prev)).X;

                objOffset.Y = objOffset.Y + r * GetNormal(P, (t2 - t2Prev) / (1 - t2Prev)).Y;

                offset.Add(objOffset);

            }

            /// <summary>
            /// Returns the unit normal at t as the derivative turned a quarter turn
            /// counterclockwise, (−dy, dx)/|d|. The derivative comes from the three hodograph
            /// points 3(P1−P0), 3(P2−P1) and 3(P3−P2), evaluated by BezierCurveFunc at degree 2.
            /// </summary>
            private LORDERIAPointEx GetNormal(LORDERIAPointEx[] P, double t)
            {
                //Find first Derivative of P
                LORDERIAPointEx[] P1 = new LORDERIAPointEx[]{new LORDERIAPointEx(), new LORDERIAPointEx(), new LORDERIAPointEx()};


                // When P0 and P1 coincide, the first hodograph point and so the tangent at t = 0
                // would be zero. 3(P2−P0) is used instead so the normal there keeps a direction.
                if ((P[0].X - P[1].X == 0) && (P[0].Y - P[1].Y == 0) )
                {

                    P1[0].X = 3 * (P[2].X - P[0].X);

                    P1[0].Y = 3 * (P[2].Y - P[0].Y);

                }

                else
                {
                    
                    P1[0].X = 3 * (P[1].X - P[0].X);

                    P1[0].Y = 3 * (P[1].Y - P[0].Y);

                }

                P1[1].X = 3 * (P[2].X - P[1].X);

                P1[1].Y = 3 * (P[2].Y - P[1].Y);

                // The same holds at the other end: a P3 equal to P2 takes its direction from the
                // middle hodograph point, P2 − P1.
                if ((P[3].X - P[2].X == 0) && (P[3].Y - P[2].Y == 0))
                {

                    P1[2].X = P1[1].X;

                    P1[2].Y = P1[1].Y;
                }
                else
                {
                    P1[2].X = 3 * (P[3].X - P[2].X);

                    P1[2].Y = 3 * (P[3].Y - P[2].Y);

                }
                
                
                //Find unit normal vector
                LORDERIAPointEx N = new LORDERIAPointEx();        // unit normal at parameter = t


                LORDERIAPointEx objBezierCurveFunc = LORDERIAUtility.BezierCurveFunc(P1, t, 2);

                double iChord = Math.Sqrt(objBezierCurveFunc.X * objBezierCurveFunc.X + objBezierCurveFunc.Y * objBezierCurveFunc.Y);

                // Example: a derivative of (3, 4) has length 5, giving N = (−0.8, 0.6).
                N.X = -objBezierCurveFunc.Y / iChord;

                N.Y = objBezierCurveFunc.X / iChord;
            
            
                return N;
            
            }

            /// <summary>
            /// Appends to bezList the pieces of this curve cut at each inflection parameter
            /// strictly between 0 and 1, found with the same root formulas as OffsetCurve. With no
            /// such parameter, it appends this instance itself rather than a copy.
            /// </summary>
            public void GetMonoToneCurves(ArrayList bezList, double scale)
            {

                ArrayList inflectionPts = new ArrayList();
                
                double aCurve = -ctrlPts[0].X + 3 * ctrlPts[1].X - 3 * ctrlPts[2].X + ctrlPts[3].X;
                double bCurve = 3 * ctrlPts[0].X - 6 * ctrlPts[1].X + 3 * ctrlPts[2].X;
                double cCurve = -3 * ctrlPts[0].X + 3 * ctrlPts[1].X;

                double aCurveP = -ctrlPts[0].Y + 3 * ctrlPts[1].Y - 3 * ctrlPts[2].Y + ctrlPts[3].Y;
                double bCurveP = 3 * ctrlPts[0].Y - 6 * ctrlPts[1].Y + 3 * ctrlPts[2].Y;
                double cCurveP = -3 * ctrlPts[0].Y + 3 * ctrlPts[1].Y; 

                //Find t1 and t2
                //Find the value of t where the curvature is zero.    
                if ((aCurveP * bCurve - aCurve * bCurveP) != 0)
                {

                    // t values.
                    double tMid = -(aCurveP * cCurve - aCurve * cCurveP) / (2 * (aCurveP * bCurve - aCurve * bCurveP));

                    double discriminant = (Math.Pow(tMid,2) - (bCurveP * cCurve - bCurve * cCurveP) / (3 * (aCurveP * bCurve - aCurve * bCurveP))) >= 0 ? Math.Pow(tMid,2) - (bCurveP * cCurve - bCurve * cCurveP) / (3 * (aCurveP * bCurve - aCurve * bCurveP)) : -1;

                    if (discriminant != -1)
                    {
                        double t1 = tMid - Math.Sqrt(discriminant);
                        // Roots are rounded to 10 places for the test and must lie strictly inside
                        // (0,1), so a root at an end point never produces a zero-length piece. The
                        // unrounded value is the one stored.
                        if ((Math.Round(t1, 10) > 0) && (Math.Round(t1, 10) < 1))
                            inflectionPts.Add(t1);
                
                        double t2 = tMid + Math.Sqrt(discriminant);
                        if ((Math.Round(t2, 10) > 0) && (Math.Round(t2, 10) < 1))
                            inflectionPts.Add(t2);
                    }
                }
                else if ((aCurveP * cCurve - aCurve * cCurveP) != 0)
                {
                    double t1 = -(bCurveP * cCurve - bCurve * cCurveP) / (3 * (aCurveP * cCurve - aCurve * cCurveP));
                    if ((Math.Round(t1, 10) > 0) && (Math.Round(t1, 10) < 1))
                        inflectionPts.Add(t1);
                }
                
                LORDERIAPointEx[] h = ctrlPts;
                LORDERIAPointEx[] left = ctrlPts;
                LORDERIADeg3Bezier b3 = this;

                //subdivide base on inflection points.


                if (inflectionPts.Count != 0)
                {

                    double t = 0;
                    LORDERIAPointEx[] splitPoints = null;
                    
                    //Sort the array
                    inflectionPts.Sort();
 
                    // Each pass cuts the piece left over by the previous pass, after the roots are
                    // sorted ascending. localT rescales the global root into that piece. With
                    // inflections at 0.25 and 0.5, the first cut is at 0.25 and the second at (0.5
                    // − 0.25)/(1 − 0.25) = 1/3.
                    for (int i = 0; i < inflectionPts.Count; i++)
                    {
                        h = left = b3.ControlPoints;                    
                        
                        // The ArrayList holds the roots as boxed doubles, so each one is converted
                        // back before the arithmetic.
                        double tempT = Convert.ToDouble(inflectionPts[i]);

                        double localT = (tempT - t) / (1 - t);
                        t = tempT;

                        LORDERIAUtility.SubdivideBezier(h, out left, out splitPoints, localT);

                        // The piece returned as splitPoints goes into the list, and the one
                        // returned as left becomes b3, the curve cut on the next pass. After the
                        // loop the last left piece is appended as well, so n inflections give n +
                        // 1 curves.
                        bezList.Add(new LORDERIADeg3Bezier(splitPoints));

                        b3 = new LORDERIADeg3Bezier(left);
                    }
                    bezList.Add(new LORDERIADeg3Bezier(left));
                }
                else
                    bezList.Add(this);

            }

            public override ArrayList ADDProximityPoint(ArrayList proximityList)
            {
                proximityList.Add(ctrlPts[0]);
                proximityList.Add(ctrlPts[ctrlPts.Length - 1]);

                return proximityList;
            }

            /// <summary>
            /// Builds new points with the same X, Y and W and hands them to the copying
            /// constructor. CopyEntityFields then carries over the base entity's fields.
            /// </summary>
            public override object Clone()
            {
                LORDERIAPointEx[] cPts = new LORDERIAPointEx[ctrlPts.Length];
                
                for(int k = 0; k < ctrlPts.Length; k++)
                {
                    cPts[k] = new LORDERIAPointEx();
                    cPts[k].X = this.ctrlPts[k].X;
                    cPts[k].Y = this.ctrlPts[k].Y;
                    cPts[k].W = this.ctrlPts[k].W;
                }

                

                LORDERIADeg3Bezier newDeg3BEZ = new LORDERIADeg3Bezier(cPts);

                this.CopyEntityFields(newDeg3BEZ);
                

                return newDeg3BEZ;
            }

            /// <summary>
            /// The box covers both endpoints plus every interior extremum with t in [0,1], found
            /// from the roots of the derivative. A NaN root from a negative discriminant fails the
            /// range test and is skipped; with a zero leading term the derivative's one root is used.
            /// </summary>
            public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
            {
                    int numPts = ctrlPts.Length;
                    double P0x = ctrlPts[0].X;
                    double P1x = ctrlPts[1].X;
                    double P2x = ctrlPts[2].X;
                    double P3x = ctrlPts[3].X;

                    double P0y = ctrlPts[0].Y;
                    double P1y = ctrlPts[1].Y;
                    double P2y = ctrlPts[2].Y;
                    double P3y = ctrlPts[3].Y;

                    // Power-form coefficients: B(t) = a t³ + b t² + c t + P0, with c = 3(P1−P0), b
                    // = 3(P2−P1) − c and a = P3 − P0 − c − b. The derivative is therefore 3a t² +
                    // 2b t + c.
                    double cx3 = 3 * (P1x - P0x);
                    double bx3 = 3 * (P2x - P1x) - cx3;
                    double ax3 = P3x - P0x - cx3 - bx3;

                    double cy3 = 3 * (P1y - P0y);
                    double by3 = 3 * (P2y - P1y) - cy3;
                    double ay3 = P3y - P0y - cy3 - by3;

                    // tx1 and tx2 are the roots of the Y derivative and widen the Y bounds; ty1
                    // and ty2 come from the X coefficients and widen the X bounds. If both the t²
                    // and t terms are zero, −c/0 is infinite or NaN and fails the range test.
                    double tx10 = 3 * ay3;
                    double tx20 = 2 * by3;
                    double tx30 = cy3;
                    double tx1 = tx10 == 0 ? -tx30 / tx20 : (-tx20 + System.Math.Sqrt((tx20 * tx20) - 4 * (tx10 * tx30))) / (2 * tx10);
                    double tx2 = tx10 == 0 ? tx1 : (-tx20 - System.Math.Sqrt((tx20 * tx20) - 4 * (tx10 * tx30))) / (2 * tx10);

                    double ty10 = 3 * ax3;
                    double ty20 = 2 * bx3;
                    double ty30 = cx3;
                    double ty1 = ty10 == 0 ? -ty30 / ty20 : (-ty20 + System.Math.Sqrt((ty20 * ty20) - (4 * ty10 * ty30))) / (2 * ty10);
                    double ty2 = ty10 == 0 ? ty1 : (-ty20 - System.Math.Sqrt((ty20 * ty20) - (4 * ty10 * ty30))) / (2 * ty10);


                    if (numPts > 0)
                    {
                        // The box starts inverted at ±infinity, so the first end point compared
                        // always sets each side.
                        entityLowerLeftPt.X = double.PositiveInfinity;
                        entityLowerLeftPt.Y = double.PositiveInfinity;

                        entityUpperRightPt.X = double.NegativeInfinity;
                        entityUpperRightPt.Y = double.NegativeInfinity;

                        if (ctrlPts[0].X < entityLowerLeftPt.X)
                        {
                            entityLowerLeftPt.X = ctrlPts[0].X;
                        }

                        if (ctrlPts[3].X < entityLowerLeftPt.X)
                        {
                            entityLowerLeftPt.X = ctrlPts[3].X;
                        }

                        if (ctrlPts[0].Y < entityLowerLeftPt.Y)
                        {
                            entityLowerLeftPt.Y = ctrlPts[0].Y;
                        }

                        if (ctrlPts[3].Y < entityLowerLeftPt.Y)
                        {
                            entityLowerLeftPt.Y = ctrlPts[3].Y;
                        }

                        if (ctrlPts[0].X > entityUpperRightPt.X)
                        {
                            entityUpperRightPt.X = ctrlPts[0].X;
                        }

                        if (ctrlPts[3].X > entityUpperRightPt.X)
                        {
                            entityUpperRightPt.X = ctrlPts[3].X;
                        }

                        if (ctrlPts[0].Y > entityUpperRightPt.Y)
                        {
                            entityUpperRightPt.Y = ctrlPts[0].Y;
                        }

                        if (ctrlPts[3].Y > entityUpperRightPt.Y)
                        {
                            entityUpperRightPt.Y = ctrlPts[3].Y;
                        }
                        // Example: Y control values 0, 1, 1, 0 give c = 3, b = −3 and a = 0, so
                        // the single root is 0.5. The Y maximum then becomes 0.75, even though
                        // both end points sit at 0.
                        if (0 <= tx1 && tx1 <= 1)
                        {
                            double pt = ay3 * (tx1 * tx1 * tx1) + by3 * (tx1 * tx1) + cy3 * tx1 + P0y;

                            if (pt < entityLowerLeftPt.Y)
                            {
                                entityLowerLeftPt.Y = pt;
                            }
                            if (pt > entityUpperRightPt.Y)
                            {
                                entityUpperRightPt.Y = pt;
                            }
                        }

                        if (0 <= tx2 && tx2 <= 1)
                        {
                            double pt = ay3 * (tx2 * tx2 * tx2) + by3 * (tx2 * tx2) + cy3 * tx2 + P0y;
                            if (pt < entityLowerLeftPt.Y)
                            {
                                entityLowerLeftPt.Y = pt;
                            }
                            if (pt > entityUpperRightPt.Y)
                            {
                                entityUpperRightPt.Y = pt;
                            }
                        }

                        if (0 <= ty1 && ty1 <= 1)
                        {
                            double pt = ax3 * (ty1 * ty1 * ty1) + bx3 * (ty1 * ty1) + cx3 * ty1 + P0x;

                            if (pt < entityLowerLeftPt.X)
                            {
                                entityLowerLeftPt.X = pt;
                            }
                            if (pt > entityUpperRightPt.X)
                            {
                                entityUpperRightPt.X = pt;
                            }
                        }

                        if (0 <= ty2 && ty2 <= 1)
                        {
                            double pt = ax3 * (ty2 * ty2 * ty2) + bx3 * (ty2 * ty2) + cx3 * ty2 + P0x;
                            if (pt < entityLowerLeftPt.X)
                            {
                                entityLowerLeftPt.X = pt;
                            }
                            if (pt > entityUpperRightPt.X)
                            {
                                entityUpperRightPt.X = pt;
                            }
                        }
                        // Returns true with the box filled in. The false path leaves both output
                        // points untouched.
                        return true;
                    }
                    else
                        return false;
            }

            /// <summary>
            /// LinkDemand requires the immediate caller to hold SerializationFormatter permission.
            /// </summary>
            [
            SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)
            ]

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // Base fields are written first, then the control-point array under the key that
                // the reading constructor looks up.
                base.GetObjectData(info, context);
                
                info.AddValue("deg3BezierCP", ctrlPts);
            }

            protected LORDERIADeg3Bezier(SerializationInfo info, StreamingContext context) : base(info,context)
            {
                // CurrentFileVersion is the shared value that LORDERIALayer's reading constructor
                // sets from the stream. For a version below FirstModifiedVersion nothing is read,
                // and ctrlPts stays null because this constructor does not run the parameterless
                // one.
                if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
                {
                    this.ctrlPts = (LORDERIAPointEx[])info.GetValue("deg3BezierCP",typeof(LORDERIAPointEx[]));
                }
               
            } 
            
        }

       
    }
}

/*
 * Static geometry helpers for a drawing model of lines, arcs, elliptical arcs, polylines and
 * splines. The gap-closing path runs CreateTree, which files every open entity end in a GapsTree
 * with its list index, then DrawLines, which pairs nearby ends, then a bridge line or
 * HandleCloseGapExtension for each pair, and finally AddToClosedPolylinesList, which strings
 * entities into ETLLWPolyLine chains. Curve meetings come from line, line-ellipse and
 * ellipse-ellipse solvers. The quartic case goes through FindRoot, BalancedMatrix and
 * FindEigenValues on a companion matrix. Other members split splines into cubic Beziers, read a
 * text drawing file into float records and shapes, and compute extents and angles.
 */
namespace LORDERIA.ObjectLibrary
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Every member is static and the only field is a constant. All working state lives in the
    /// entities, lists and GapsTree objects the caller passes in, and many methods change those in
    /// place.
    /// </summary>
    public class LORDERIAUtility
    {
        /// <summary>
        /// Squared bound on each axis for treating two gap ends as already touching.
        /// CloseGapsInDocumentEntities compares dx² and dy² against it separately, so ends whose
        /// coordinates differ by at most about 3.16e-8 on both axes (the square root of 1e-15) get
        /// no bridge line and no extension.
        /// </summary>
        private const double connectedThresholdSquared = 1E-15;

        /// <summary>
        /// Records an intersection parameter for an arc running from startAngle through sweepAngle.
        /// A value is skipped when the list already holds that exact double, because
        /// ArrayList.IndexOf compares boxed values with Equals. It is also skipped when AngleEq
        /// finds it equal, modulo full turns, to either arc end. Example with tolerance 1e-6: start
        /// 0, sweep π/2, theta 2π. AngleEq steps 2π down one turn to about −1.7e-7, which matches
        /// the start, so nothing is added.
        /// </summary>
        public static void AddThetaToThetaList(double theta, ArrayList thetaList, double startAngle, double sweepAngle, float tolerance)
        {
            if (((thetaList.IndexOf(theta) < 0) && !AngleEq(theta, startAngle, tolerance)) && !AngleEq(theta, startAngle + sweepAngle, tolerance))
            {
                thetaList.Add(theta);
            }
        }

        /// <summary>
        /// Folds one paired gap into the running list of chains. It looks for ETLLWPolyLine chains
        /// whose first or last member is one of the two gap entities. With two such chains, they
        /// are turned to face each other and joined through the optional bridge ln. With one chain,
        /// the bridge and the far entity are attached on the matching side. With none, a new chain
        /// of firstEty, ln and lastEty is started. The extreme argument is overwritten during the
        /// scan and then tells AppendShapeToLWPolyline which end of the far entity faces the gap.
        /// </summary>
        private static void AddToClosedPolylinesList(ArrayList closedPolyLines, LORDERIAEntity firstEty, LORDERIAEntity lastEty, NodePoint firstNode, NodePoint lastNode, Extreme extreme, LORDERIAEntity ln, LORDERIAEntity lwp, string layerName)
        {
            int firstChainIndex = -1;
            int secondChainIndex = -1;
            bool firstAtChainEnd = false;
            bool secondAtChainStart = false;
            // Scans every chain and records at most two that end at one of the gap's entities.
            // firstChainIndex is the first hit and secondChainIndex the second. firstAtChainEnd is
            // set when the first hit matched at its tail, and secondAtChainStart when the second
            // hit matched at its head.
            for (int i = 0; i < closedPolyLines.Count; i++)
            {
                // Only chains are examined. Full circles or ellipses that
                // CloseGapsInDocumentEntities put straight into closedPolyLines are passed over,
                // so the cast to ETLLWPolyLine below never meets them.
                if (((LORDERIAEntity) closedPolyLines[i]).EntityType == EN_EntityType.LWPOLYLINE)
                {
                    ETLLWPolyLine chain = (ETLLWPolyLine) closedPolyLines[i];
                    // The four tests form one else-if ladder, so a chain matches on the first
                    // fitting case only, in this order: tail against firstEty, tail against
                    // lastEty, head against firstEty, head against lastEty.
                    if (chain.EntityList[chain.EntityList.Count - 1] == firstEty)
                    {
                        // A match on firstEty means lastEty is the piece still to attach, so the
                        // orientation kept is lastNode's, the gap end that belongs to lastEty. The
                        // mirrored branches keep firstNode's end for the same reason.
                        extreme = lastNode.extreme;
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = i;
                            firstAtChainEnd = true;
                        }
                        else
                        {
                            secondChainIndex = i;
                        }
                    }
                    else if (chain.EntityList[chain.EntityList.Count - 1] == lastEty)
                    {
                        extreme = firstNode.extreme;
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = i;
                            firstAtChainEnd = true;
                        }
                        else
                        {
                            secondChainIndex = i;
                        }
                    }
                    else if (chain.EntityList[0] == firstEty)
                    {
                        // A head match leaves firstAtChainEnd false. If a second chain is found
                        // later, that makes the first chain be reversed so its matching entity
                        // ends up at the tail.
                        extreme = lastNode.extreme;
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = i;
                        }
                        else
                        {
                            secondChainIndex = i;
                            secondAtChainStart = true;
                        }
                    }
                    else if (chain.EntityList[0] == lastEty)
                    {
                        extreme = firstNode.extreme;
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = i;
                        }
                        else
                        {
                            secondChainIndex = i;
                            secondAtChainStart = true;
                        }
                    }
                }
            }
            if (firstChainIndex > -1)
            {
                if (secondChainIndex > -1)
                {
                    ETLLWPolyLine firstChain = (ETLLWPolyLine) closedPolyLines[firstChainIndex];
                    ETLLWPolyLine secondChain = (ETLLWPolyLine) closedPolyLines[secondChainIndex];
                    // The merge appends the second chain after the first, so the first chain must
                    // end at the gap and the second must start there. ReversePath on a chain flips
                    // every member and the member order, which turns a head match into a tail
                    // match.
                    if (!firstAtChainEnd)
                    {
                        ReversePath(firstChain);
                    }
                    if (!secondAtChainStart)
                    {
                        ReversePath(secondChain);
                    }
                    // The bridge chain goes between the two chains before the second chain's
                    // entities are added.
                    if (ln != null)
                    {
                        // Appending with Extreme.START leaves the bridge unreversed, so it runs
                        // onward from its own start point after the first chain's tail.
                        AppendShapeToLWPolyline(firstChain, ln, false, Extreme.START);
                    }
                    // Only references are copied. The second chain object is dropped from the list
                    // right after, and its entities now belong to the first chain.
                    firstChain.EntityList.AddRange(secondChain.EntityList);
                    // Removing by secondChainIndex is safe because firstChainIndex was found first
                    // in the scan, so firstChainIndex < secondChainIndex and firstChainIndex still
                    // points to the merged chain.
                    closedPolyLines.RemoveAt(secondChainIndex);
                }
                else
                {
                    // Only one chain touches the gap. The bridge chain and the far entity are added
                    // on the side where the match was found, unless the far entity already closes
                    // the chain at its other end.
                    ETLLWPolyLine touchedChain = (ETLLWPolyLine) closedPolyLines[firstChainIndex];
                    bool appendToStart = false;
                    // Tail matches firstEty. CloseGapsInDocumentEntities builds the bridge from
                    // firstNode toward secondNode, so it is appended as it is. lastEty follows,
                    // turned by extreme so its gap end touches the bridge.
                    if (touchedChain.EntityList[touchedChain.EntityList.Count - 1] == firstEty)
                    {
                        appendToStart = false;
                        if (ln != null)
                        {
                            AppendShapeToLWPolyline(touchedChain, ln, appendToStart, Extreme.START);
                        }
                        // If lastEty already heads the chain, the bridge alone closes the loop.
                        // Adding lastEty again would put the same object in the chain twice.
                        if (lastEty != touchedChain.EntityList[0])
                        {
                            AppendShapeToLWPolyline(touchedChain, lastEty, appendToStart, extreme);
                        }
                    }
                    else if (touchedChain.EntityList[touchedChain.EntityList.Count - 1] == lastEty)
                    {
                        appendToStart = false;
                        if (ln != null)
                        {
                            // Here the tail is lastEty. Passing Extreme.END makes
                            // AppendShapeToLWPolyline reverse the bridge so it starts at lastEty's
                            // gap end, and firstEty is attached after it.
                            AppendShapeToLWPolyline(touchedChain, ln, appendToStart, Extreme.END);
                        }
                        if (firstEty != touchedChain.EntityList[0])
                        {
                            AppendShapeToLWPolyline(touchedChain, firstEty, appendToStart, extreme);
                        }
                    }
                    else if (touchedChain.EntityList[0] == firstEty)
                    {
                        // Head matches: pieces are inserted at index 0, so the bridge goes in
                        // first and the far entity is then put in front of it.
                        appendToStart = true;
                        if (ln != null)
                        {
                            // Prepending with Extreme.START reverses the bridge. Its end point
                            // then sits on firstEty's gap end at the chain head.
                            AppendShapeToLWPolyline(touchedChain, ln, appendToStart, Extreme.START);
                        }
                        if (lastEty != touchedChain.EntityList[touchedChain.EntityList.Count - 1])
                        {
                            AppendShapeToLWPolyline(touchedChain, lastEty, appendToStart, extreme);
                        }
                    }
                    else if (touchedChain.EntityList[0] == lastEty)
                    {
                        appendToStart = true;
                        if (ln != null)
                        {
                            // Prepending with Extreme.END keeps the bridge's direction. It already
                            // ends on lastEty's gap end, which is the chain head here.
                            AppendShapeToLWPolyline(touchedChain, ln, appendToStart, Extreme.END);
                        }
                        if (firstEty != touchedChain.EntityList[touchedChain.EntityList.Count - 1])
                        {
                            AppendShapeToLWPolyline(touchedChain, firstEty, appendToStart, extreme);
                        }
                    }
                }
            }
            else
            {
                // No chain touches either entity, so a new chain is started with firstEty as its
                // only member so far.
                lwp = new ETLLWPolyLine();
                ((ETLLWPolyLine) lwp).EntityList.Add(firstEty);
                if (ln != null)
                {
                    // firstNode.extreme says which end of firstEty is at the gap. START means the
                    // bridge and lastEty go in front of firstEty; END means they go after it.
                    if (firstNode.extreme == Extreme.START)
                    {
                        // Prepending with Extreme.START reverses the bridge so it finishes at
                        // firstEty's start point.
                        AppendShapeToLWPolyline((ETLLWPolyLine) lwp, ln, true, Extreme.START);
                    }
                    else
                    {
                        // Appending with Extreme.START keeps the bridge running from firstEty's
                        // end point toward the other gap end.
                        AppendShapeToLWPolyline((ETLLWPolyLine) lwp, ln, false, Extreme.START);
                    }
                }
                // When both paired ends belong to one entity, that entity and the bridge already
                // form a closed loop, so it is not added a second time.
                if (firstEty != lastEty)
                {
                    if (firstNode.extreme == Extreme.START)
                    {
                        // lastNode.extreme names the end of lastEty at the gap, and
                        // AppendShapeToLWPolyline reverses lastEty when needed so that end meets
                        // the bridge. Example: prepending with lastNode at START reverses lastEty,
                        // so its gap end becomes its end point, next to the bridge.
                        AppendShapeToLWPolyline((ETLLWPolyLine) lwp, lastEty, true, lastNode.extreme);
                    }
                    else
                    {
                        AppendShapeToLWPolyline((ETLLWPolyLine) lwp, lastEty, false, lastNode.extreme);
                    }
                }
                // The new chain takes the requested layer. Chains that are merged or extended keep
                // the layer they were created with.
                lwp.LayerName = layerName;
                closedPolyLines.Add(lwp);
            }
        }

        /// <summary>
        /// Records a line parameter t for an intersection. Values within 1e-6 of 0 or 1 are the
        /// line's own ends and are dropped, as are exact duplicates found by ArrayList.IndexOf.
        /// Example: t = 1.0000004 is rejected as the end point, while t = 1.5 is kept.
        /// </summary>
        private static void AddtToTList(double t, ArrayList tList)
        {
            float tolerance = 1E-06f;
            if (((tList.IndexOf(t) < 0) && !FloatEq(t, 0.0, (double) tolerance)) && !FloatEq(t, 1.0, (double) tolerance))
            {
                tList.Add(t);
            }
        }

        /// <summary>
        /// Tests whether two angles are equal within tolerance, modulo full turns. It steps angle1
        /// toward angle2 one turn at a time and compares after every step, stopping once angle1
        /// crosses angle2, so the value just past the crossing is still compared once. Example: 7.0
        /// and 0.7168 with tolerance 1e-4. One step gives 7.0 − 6.2832 = 0.7168, and the test
        /// succeeds.
        /// </summary>
        public static bool AngleEq(double angle1, double angle2, float tolerance)
        {
            if (FloatEq(angle1, angle2, (double) tolerance))
            {
                return true;
            }
            if (angle1 >= angle2)
            {
                while (angle1 > angle2)
                {
                    // The step is 2π held at float precision, about 1.7e-7 above Math.PI * 2, so
                    // each step shifts the compared value by that much beyond an exact turn.
                    angle1 -= 6.2831854820251465;
                    if (FloatEq(angle1, angle2, (double) tolerance))
                    {
                        return true;
                    }
                }
                return false;
            }
            while (angle1 < angle2)
            {
                angle1 += 6.2831854820251465;
                if (FloatEq(angle1, angle2, (double) tolerance))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Inverts PointOnEllipseOfGivenAngle. The point's offset from the centre is rotated back
        /// by the major-axis angle, divided by each radius and passed to Atan2, giving the
        /// parametric angle in (−π, π]. Example: centre (0,0), major point (2,0), ratio 0.5 and
        /// point (0,1) give cosParam 0 and sinParam 1, so the result is π/2.
        /// </summary>
        private static double AngleOfPointOnEllipse(double x, double y, LORDERIAEllipse ellipArc)
        {
            double majorAngle = Math.Atan2(ellipArc.EndMajorPoint.Y, ellipArc.EndMajorPoint.X);
            double majorRadius = Math.Sqrt((ellipArc.EndMajorPoint.X * ellipArc.EndMajorPoint.X) + (ellipArc.EndMajorPoint.Y * ellipArc.EndMajorPoint.Y));
            double minorRadius = ellipArc.RatioMinorMajor * majorRadius;
            double centerX = ellipArc.CenterPoint.X;
            double centerY = ellipArc.CenterPoint.Y;
            double cosMajor = Math.Cos(majorAngle);
            double sinMajor = Math.Sin(majorAngle);
            // Expanded form of ((x − cx)·cos + (y − cy)·sin) / major radius: the coordinate along
            // the major axis, in units of that radius.
            double cosParam = ((((x * cosMajor) + (y * sinMajor)) - (centerX * cosMajor)) - (centerY * sinMajor)) / majorRadius;
            // Expanded form of (−(x − cx)·sin + (y − cy)·cos) / minor radius: the coordinate along
            // the minor axis, in units of that radius.
            double sinParam = ((((centerX * sinMajor) - (centerY * cosMajor)) - (x * sinMajor)) + (y * cosMajor)) / minorRadius;
            return Math.Atan2(sinParam, cosParam);
        }

        /// <summary>
        /// Tests whether theta lies on the arc from startAngle through startAngle + sweepAngle,
        /// widened by tolerance at both ends. Theta is first wrapped by whole turns into the
        /// one-turn window that begins at the start, going forward for a positive sweep and
        /// backward for a negative one. Only the far end is then compared. Example with start 0,
        /// sweep π/2 and tolerance 1e-6: theta 7.0 wraps to 0.7168 and is inside; theta −0.1 wraps
        /// to 6.18 and is outside.
        /// </summary>
        public static bool AngleOnOrInsideRange(double theta, double startAngle, double sweepAngle, float tolerance)
        {
            float floatTwoPi = 6.283185f;
            if (sweepAngle == 0.0)
            {
                // A zero sweep is a single angle. Theta is compared without wrapping, so a value a
                // full turn away from the start does not match.
                return ((startAngle - tolerance) <= theta) && ((startAngle + tolerance) >= theta);
            }
            if (sweepAngle <= 0.0)
            {
                // For a clockwise (negative) sweep, theta is brought into (start + tol − 2π, start
                // + tol]. It must then not be below the arc's far end minus tol.
                while (theta < ((startAngle + tolerance) - floatTwoPi))
                {
                    theta += floatTwoPi;
                }
                while (theta > (startAngle + tolerance))
                {
                    theta -= floatTwoPi;
                }
                return theta >= ((startAngle + sweepAngle) - tolerance);
            }
            // For a positive sweep, theta is brought into [start − tol, start − tol + 2π]. It must
            // then not exceed the far end plus tol.
            while (theta > ((startAngle - tolerance) + floatTwoPi))
            {
                theta -= floatTwoPi;
            }
            while (theta < (startAngle - tolerance))
            {
                theta += floatTwoPi;
            }
            return theta <= ((startAngle + sweepAngle) + tolerance);
        }

        /// <summary>
        /// Attaches one entity to a chain so it lines up with its neighbour. When prepending, the
        /// entity's end point must touch the chain's head, so it is reversed if its gap end is its
        /// START. When appending, its start must touch the tail, so it is reversed if its gap end
        /// is its END. ReversePath changes the entity object itself, not a copy.
        /// </summary>
        private static void AppendShapeToLWPolyline(ETLLWPolyLine sourceLWP, LORDERIAEntity entity, bool appendToStart, Extreme extremeOfEntity)
        {
            LORDERIAPointEx lwPointEx = new LORDERIAPointEx();
            LORDERIAPointEx ln = new LORDERIAPointEx();
            LORDERIAPointEx lwP = new LORDERIAPointEx();
            LORDERIAPointEx LN = new LORDERIAPointEx();
            GetEndPoints(sourceLWP, lwPointEx, ln);
            GetEndPoints(entity, lwP, LN);
            if (appendToStart)
            {
                if (extremeOfEntity == Extreme.START)
                {
                    ReversePath(entity);
                }
                // Inserting at 0 shifts every existing member up by one, and the entity becomes
                // the chain's first member.
                sourceLWP.EntityList.Insert(0, entity);
            }
            else
            {
                if (extremeOfEntity == Extreme.END)
                {
                    ReversePath(entity);
                }
                sourceLWP.EntityList.Add(entity);
            }
        }

        /// <summary>
        /// Lengthens two elliptical arcs so they meet; circular arcs arrive already converted by
        /// the caller. The first arc's chosen end moves to the nearest point beyond that end where
        /// the two full ellipses cross, and the second arc's chosen end moves to the same point.
        /// The return value says whether any crossing was found. When none is found, neither arc is
        /// touched.
        /// </summary>
        public static bool ArcArcExtension(LORDERIAEllipse ellipArc1, LORDERIAEllipse ellipArc2, Extreme extremeOffistEty, Extreme extremeOfSecondEty)
        {
            bool extended = false;
            ArrayList thetaList = new ArrayList();
            // CalculateSweepAngle gives a value in [0, 2π) measured forward from StartParam, so
            // the current end parameter here is StartParam + sweepAngle.
            double sweepAngle = CalculateSweepAngle(ellipArc1);
            double theta = 0.0;
            // thetaList receives parameters on the first ellipse, each already outside both arcs.
            ArcArcIntersection(ellipArc1, ellipArc2, thetaList);
            if (thetaList.Count > 0)
            {
                ArrayList candidates;
                if (extremeOffistEty == Extreme.START)
                {
                    // For the START end the arc grows backward. Every crossing is wrapped to at
                    // most StartParam, and the largest one, nearest below the start, wins.
                    // Example: StartParam 1.0 and crossings 0.5 and 3.0 become 0.5 and −3.28, so
                    // 0.5 is chosen.
                    candidates = CreateThetaListLessThanGivenValue(thetaList, ellipArc1.StartParam);
                    candidates.Sort();
                    theta = (double) candidates[candidates.Count - 1];
                    ellipArc1.StartParam = theta;
                }
                else
                {
                    // For the END end the arc grows forward. Crossings are wrapped to at least the
                    // current end, and the smallest one is taken.
                    candidates = CreateThetaListGreaterThanGivenValue(thetaList, ellipArc1.StartParam + sweepAngle);
                    candidates.Sort();
                    theta = (double) candidates[0];
                    ellipArc1.EndParam = theta;
                }
                extended = true;
            }
            if (extended)
            {
                // The meeting point is rebuilt on the first ellipse and then expressed as a
                // parameter of the second. Both arcs therefore end on the same coordinates even
                // though their parameters differ.
                LORDERIAPointEx meetingPoint = PointOnEllipseOfGivenAngle(theta, ellipArc1);
                theta = AngleOfPointOnEllipse(meetingPoint.X, meetingPoint.Y, ellipArc2);
                if (extremeOfSecondEty == Extreme.START)
                {
                    ellipArc2.StartParam = theta;
                    return extended;
                }
                ellipArc2.EndParam = theta;
            }
            return extended;
        }

        /// <summary>
        /// Finds parameters on the first ellipse where the two full ellipses cross outside both
        /// arcs. Both ellipses are cloned and rotated by the first one's major-axis angle, so the
        /// first becomes axis aligned. Its point (cx + a·cos t, cy + b·sin t) is substituted into
        /// the second ellipse's implicit equation. The half-angle substitution u = tan(t/2) turns
        /// that into a quartic in u, whose real roots give candidate t values.
        /// </summary>
        private static void ArcArcIntersection(LORDERIAEllipse ellipArc1, LORDERIAEllipse ellipArc2, ArrayList thetaList)
        {
            // Absolute tolerance, used both for comparing rebuilt points and for the arc range
            // tests below.
            float tolerance = 1E-06f;
            LORDERIAEllipse firstEllipse = (LORDERIAEllipse) ellipArc1.Clone();
            double majorDegrees = (Math.Atan2(ellipArc1.EndMajorPoint.Y, ellipArc1.EndMajorPoint.X) * 180.0) / Math.PI;
            firstEllipse.SetNewAngle(-majorDegrees);
            LORDERIAEllipse secondEllipse = (LORDERIAEllipse) ellipArc2.Clone();
            secondEllipse.SetNewAngle(-majorDegrees);
            double firstMajor = Math.Sqrt((firstEllipse.EndMajorPoint.X * firstEllipse.EndMajorPoint.X) + (firstEllipse.EndMajorPoint.Y * firstEllipse.EndMajorPoint.Y));
            double firstMinor = firstEllipse.RatioMinorMajor * firstMajor;
            double secondMajor = Math.Sqrt((secondEllipse.EndMajorPoint.X * secondEllipse.EndMajorPoint.X) + (secondEllipse.EndMajorPoint.Y * secondEllipse.EndMajorPoint.Y));
            double secondMinor = secondEllipse.RatioMinorMajor * secondMajor;
            double secondAngle = Math.Atan2(secondEllipse.EndMajorPoint.Y, secondEllipse.EndMajorPoint.X);
            double cosSecond = Math.Cos(secondAngle);
            double sinSecond = Math.Sin(secondAngle);
            double firstCenterX = firstEllipse.CenterPoint.X;
            double firstCenterY = firstEllipse.CenterPoint.Y;
            double secondCenterX = secondEllipse.CenterPoint.X;
            double secondCenterY = secondEllipse.CenterPoint.Y;
            double cosSquaredCoeff = 0.0;
            double cosCoeff = 0.0;
            double sinCoeff = 0.0;
            double sinCosCoeff = 0.0;
            double xxTerm = 0.0;
            double yyTerm = 0.0;
            double rightSide = 0.0;
            double xyTerm = 0.0;
            double centerDx = 0.0;
            double centerDy = 0.0;
            double sinSquaredCoeff = 0.0;
            double constantCoeff = 0.0;
            double u4Coeff = 0.0;
            double u3Coeff = 0.0;
            double u2Coeff = 0.0;
            double u1Coeff = 0.0;
            double u0Coeff = 0.0;
            // The coefficients come from putting the first ellipse's point (x+a*cos, y+b*sin) into
            // the second ellipse's implicit equation. xxTerm, yyTerm and xyTerm are that
            // equation's x², y² and xy terms after its rotation by secondAngle.
            rightSide = ((secondMinor * secondMinor) * secondMajor) * secondMajor * ((cosSecond * cosSecond) + (sinSecond * sinSecond)) * ((cosSecond * cosSecond) + (sinSecond * sinSecond));
            xyTerm = (2.0 * cosSecond) * sinSecond * ((secondMinor * secondMinor) - (secondMajor * secondMajor));
            // Offset of the first centre from the second, so the substituted point is (centerDx +
            // a·cos t, centerDy + b·sin t) relative to the second ellipse.
            centerDx = firstCenterX - secondCenterX;
            centerDy = firstCenterY - secondCenterY;
            xxTerm = ((secondMinor * secondMinor) * cosSecond) * cosSecond + ((secondMajor * secondMajor) * sinSecond) * sinSecond;
            yyTerm = ((secondMinor * secondMinor) * sinSecond) * sinSecond + ((secondMajor * secondMajor) * cosSecond) * cosSecond;
            // Expanding xxTerm·X² + yyTerm·Y² + xyTerm·X·Y = rightSide with X = centerDx + a·cos t
            // and Y = centerDy + b·sin t gives cosSquaredCoeff·cos² + sinSquaredCoeff·sin² +
            // cosCoeff·cos + sinCoeff·sin + sinCosCoeff·sin·cos + constantCoeff = 0.
            cosSquaredCoeff = xxTerm * (firstMajor * firstMajor);
            sinSquaredCoeff = yyTerm * (firstMinor * firstMinor);
            cosCoeff = ((2.0 * centerDx) * xxTerm) * firstMajor + ((xyTerm * centerDy) * firstMajor);
            sinCoeff = ((2.0 * centerDy) * yyTerm) * firstMinor + ((xyTerm * centerDx) * firstMinor);
            sinCosCoeff = (xyTerm * firstMajor) * firstMinor;
            constantCoeff = ((xxTerm * centerDx) * centerDx + (yyTerm * centerDy) * centerDy) + (xyTerm * centerDx) * centerDy - rightSide;
            // These five coefficients come from replacing cos t by (1 − u²)/(1 + u²) and sin t by
            // 2u/(1 + u²), then multiplying by (1 + u²)². For example, cos² contributes (1 − u²)²,
            // which is why cosSquaredCoeff appears in u⁴, in u² with a factor of −2, and in u⁰.
            u4Coeff = (cosSquaredCoeff + constantCoeff) - cosCoeff;
            u3Coeff = ((2.0 * sinCoeff) - (2.0 * sinCosCoeff));
            u2Coeff = (((4.0 * sinSquaredCoeff) + (2.0 * constantCoeff)) - (2.0 * cosSquaredCoeff));
            u1Coeff = (2.0 * sinCoeff) + (2.0 * sinCosCoeff);
            u0Coeff = (cosSquaredCoeff + constantCoeff) + cosCoeff;
            // Coefficients are given highest power first: u4Coeff u^4 down to u0Coeff.
            double[] coefficients = new double[] { u4Coeff, u3Coeff, u2Coeff, u1Coeff, u0Coeff };
            double[] rootRealParts = new double[4];
            double[] rootImaginaryParts = new double[4];
            // Sweeps are measured on the rotated clones. They feed the range tests that decide
            // whether a crossing already lies on an arc.
            double firstSweep = CalculateSweepAngle(firstEllipse);
            double secondSweep = CalculateSweepAngle(secondEllipse);
            // With the u⁴ through u¹ coefficients all zero, the equation has no u term to solve,
            // so no roots are sought and thetaList stays unchanged.
            if (((u4Coeff != 0.0) || (u3Coeff != 0.0)) || ((u2Coeff != 0.0) || (u1Coeff != 0.0)))
            {
                // For degree 4, FindRoot reverses the coefficients array in place and returns four
                // roots sorted by real part. A local array is passed, so nothing else sees the
                // reversal.
                FindRoot(coefficients, 4, out rootRealParts, out rootImaginaryParts);
                for (int i = 0; i < 4; i++)
                {
                    // Only exactly real roots are used. Complex pairs from FindEigenValues carry a
                    // nonzero imaginary part.
                    if (rootImaginaryParts[i] == 0.0)
                    {
                        // Inverting u = tan(t/2) gives t in (−π, π). The opposite angle t + π is
                        // kept as a second candidate, and GetAngleInZeroTo2PI wraps both into [0,
                        // 2π) at float precision.
                        double angle = 2.0 * Math.Atan(rootRealParts[i]);
                        double oppositeAngle = angle + Math.PI;
                        angle = GetAngleInZeroTo2PI(angle);
                        oppositeAngle = GetAngleInZeroTo2PI(oppositeAngle);
                        LORDERIAPointEx pointOnFirst = new LORDERIAPointEx();
                        double sinSecondParam = 0.0;
                        double cosSecondParam = 0.0;
                        LORDERIAPointEx pointOnSecond = new LORDERIAPointEx();
                        bool xMatches = false;
                        bool yMatches = false;
                        // sinSecondParam and cosSecondParam are the second ellipse's sin and cos of
                        // its own parameter at this point, so secondParam is that parameter.
                        sinSecondParam = ((((-secondMajor * sinSecond) * (centerDx + (firstMajor * Math.Cos(angle)))) + ((secondMajor * cosSecond) * (centerDy + (firstMinor * Math.Sin(angle))))) / ((secondMinor * secondMajor) * ((sinSecond * sinSecond) + (cosSecond * cosSecond))));
                        cosSecondParam = (((secondMinor * cosSecond) * (centerDx + (firstMajor * Math.Cos(angle)))) + ((secondMinor * sinSecond) * (centerDy + (firstMinor * Math.Sin(angle))))) / ((secondMinor * secondMajor) * ((sinSecond * sinSecond) + (cosSecond * cosSecond)));
                        double secondParam = Math.Atan2(sinSecondParam, cosSecondParam);
                        // pointOnFirst is the candidate point on the first ellipse. pointOnSecond
                        // is rebuilt from the second ellipse's centre, its axes, and the sin and
                        // cos just computed. The two are then compared coordinate by coordinate
                        // within tolerance.
                        pointOnFirst.X = firstCenterX + (firstMajor * Math.Cos(angle));
                        pointOnFirst.Y = firstCenterY + (firstMinor * Math.Sin(angle));
                        pointOnSecond.X = ((secondCenterX + (secondMajor * cosSecond) * cosSecondParam) - (secondMinor * sinSecond) * sinSecondParam);
                        pointOnSecond.Y = ((secondCenterY + (secondMajor * sinSecond) * cosSecondParam) + (secondMinor * cosSecond) * sinSecondParam);
                        xMatches = FloatEq(pointOnFirst.X, pointOnSecond.X, tolerance);
                        yMatches = FloatEq(pointOnFirst.Y, pointOnSecond.Y, tolerance);
                        if (xMatches && yMatches)
                        {
                            // A crossing is kept only when it lies outside both the first arc and
                            // the second arc, where each arc would have to be extended to reach
                            // it. AddThetaToThetaList also drops values already at the first arc's
                            // ends.
                            if (!(AngleOnOrInsideRange(angle, firstEllipse.StartParam, firstSweep, tolerance) || AngleOnOrInsideRange(secondParam, secondEllipse.StartParam, secondSweep, tolerance)))
                            {
                                AddThetaToThetaList(angle, thetaList, firstEllipse.StartParam, firstSweep, tolerance);
                            }
                        }
                        else if (!(AngleOnOrInsideRange(oppositeAngle, firstEllipse.StartParam, firstSweep, tolerance) || AngleOnOrInsideRange(secondParam, secondEllipse.StartParam, secondSweep, tolerance)))
                        {
                            pointOnFirst.X = firstCenterX + (firstMajor * Math.Cos(oppositeAngle));
                            pointOnFirst.Y = firstCenterY + (firstMinor * Math.Sin(oppositeAngle));
                            sinSecondParam = ((((-secondMajor * sinSecond) * (centerDx + (firstMajor * Math.Cos(oppositeAngle)))) + ((secondMajor * cosSecond) * (centerDy + (firstMinor * Math.Sin(oppositeAngle))))) / ((secondMinor * secondMajor) * ((sinSecond * sinSecond) + (cosSecond * cosSecond))));
                            cosSecondParam = (((secondMinor * cosSecond) * (centerDx + (firstMajor * Math.Cos(oppositeAngle)))) + ((secondMinor * sinSecond) * (centerDy + (firstMinor * Math.Sin(oppositeAngle))))) / ((secondMinor * secondMajor) * ((sinSecond * sinSecond) + (cosSecond * cosSecond)));
                            pointOnSecond.X = ((secondCenterX + (secondMajor * cosSecond) * cosSecondParam) - (secondMinor * sinSecond) * sinSecondParam);
                            pointOnSecond.Y = ((secondCenterY + (secondMajor * sinSecond) * cosSecondParam) + (secondMinor * cosSecond) * sinSecondParam);
                            xMatches = FloatEq(pointOnFirst.X, pointOnSecond.X, tolerance);
                            yMatches = FloatEq(pointOnFirst.Y, pointOnSecond.Y, tolerance);
                            if (xMatches && yMatches)
                            {
                                AddThetaToThetaList(oppositeAngle, thetaList, firstEllipse.StartParam, firstSweep, tolerance);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks a turning direction for an arc from the start vector (x_s, y_s) to the end vector
        /// (x_e, y_e), both measured from the centre. ArcFromCbn and ReadEntityArc treat 1 as
        /// clockwise, moving the end parameter below the start, and 2 as counter-clockwise. 3 means
        /// the vectors are equal, and −1 means no direction was chosen. Each half-plane block picks
        /// the turn that stays inside the half-plane both vectors share. Example: (1,0) to (0,1)
        /// falls in the x ≥ 0 block with y_s &lt; y_e and returns 2.
        /// </summary>
        public static int ArcDirection(double x_s, double y_s, double x_e, double y_e)
        {
            // Both vectors are in the left half-plane (x ≤ 0, at least one strictly negative).
            // Moving toward larger y there is clockwise, so y_s < y_e gives 1 and y_s > y_e gives
            // 2. Example: (−1,0) to (−0.6,0.8) gives 1.
            if (((x_s <= 0.0) && (x_e < 0.0)) || ((x_s < 0.0) && (x_e <= 0.0)))
            {
                if (y_s > y_e)
                {
                    return 2;
                }
                if (y_s < y_e)
                {
                    return 1;
                }
                // With equal y and different x, the direction depends on whether the shared y is
                // above or below the centre. A y of exactly 0 here falls through to −1.
                if (x_s < x_e)
                {
                    if (y_s > 0.0)
                    {
                        return 1;
                    }
                    if (y_s < 0.0)
                    {
                        return 2;
                    }
                }
                else if (x_s > x_e)
                {
                    if (y_s > 0.0)
                    {
                        return 2;
                    }
                    if (y_s < 0.0)
                    {
                        return 1;
                    }
                }
                else if (x_s == x_e)
                {
                    return 3;
                }
                return -1;
            }
            // Right half-plane: rising y is counter-clockwise, so y_s < y_e gives 2 and y_s > y_e
            // gives 1. Example: (1,0) to (0,−1) gives 1, a quarter turn clockwise.
            if (((x_s > 0.0) && (x_e >= 0.0)) || ((x_s >= 0.0) && (x_e > 0.0)))
            {
                if (y_s > y_e)
                {
                    return 1;
                }
                if (y_s < y_e)
                {
                    return 2;
                }
                if (x_s < x_e)
                {
                    if (y_s > 0.0)
                    {
                        return 1;
                    }
                    if (y_s < 0.0)
                    {
                        return 2;
                    }
                }
                else if (x_s > x_e)
                {
                    if (y_s > 0.0)
                    {
                        return 2;
                    }
                    if (y_s < 0.0)
                    {
                        return 1;
                    }
                }
                else if (x_s == x_e)
                {
                    return 3;
                }
                return -1;
            }
            // Upper half-plane: moving toward smaller x is counter-clockwise, so x_s > x_e gives
            // 2. Example: (0.6,0.8) to (−0.6,0.8) gives 2.
            if (((y_s > 0.0) && (y_e >= 0.0)) || ((y_s >= 0.0) && (y_e > 0.0)))
            {
                if (x_s > x_e)
                {
                    return 2;
                }
                if (x_s < x_e)
                {
                    return 1;
                }
                if (y_s < y_e)
                {
                    if (x_s > 0.0)
                    {
                        return 2;
                    }
                    if (x_s < 0.0)
                    {
                        return 1;
                    }
                }
                else if (y_s > y_e)
                {
                    if (x_s > 0.0)
                    {
                        return 1;
                    }
                    if (x_s < 0.0)
                    {
                        return 2;
                    }
                }
                else if (y_s == y_e)
                {
                    return 3;
                }
                return -1;
            }
            // Lower half-plane: moving toward larger x is counter-clockwise, so x_s < x_e gives 2.
            // Example: (−0.6,−0.8) to (0.6,−0.8) gives 2.
            if (((y_s <= 0.0) && (y_e < 0.0)) || ((y_s < 0.0) && (y_e <= 0.0)))
            {
                if (x_s > x_e)
                {
                    return 1;
                }
                if (x_s < x_e)
                {
                    return 2;
                }
                if (y_s < y_e)
                {
                    if (x_s > 0.0)
                    {
                        return 2;
                    }
                    if (x_s < 0.0)
                    {
                        return 1;
                    }
                }
                else if (y_s > y_e)
                {
                    if (x_s > 0.0)
                    {
                        return 1;
                    }
                    if (x_s < 0.0)
                    {
                        return 2;
                    }
                }
                else if (y_s == y_e)
                {
                    return 3;
                }
                return -1;
            }
            // Reached only when the vectors share no half-plane. q only seeds the four sign codes,
            // which are all overwritten with −1, 0 or 1 just below.
            int q = 5;
            int signYEnd = q;
            int signXEnd = q;
            int signYStart = q;
            int signXStart = q;
            if (x_s < 0.0)
            {
                signXStart = -1;
            }
            else if (x_s > 0.0)
            {
                signXStart = 1;
            }
            else
            {
                signXStart = 0;
            }
            if (x_e < 0.0)
            {
                signXEnd = -1;
            }
            else if (x_e > 0.0)
            {
                signXEnd = 1;
            }
            else
            {
                signXEnd = 0;
            }
            if (y_s < 0.0)
            {
                signYStart = -1;
            }
            else if (y_s > 0.0)
            {
                signYStart = 1;
            }
            else
            {
                signYStart = 0;
            }
            if (y_e < 0.0)
            {
                signYEnd = -1;
            }
            else if (y_e > 0.0)
            {
                signYEnd = 1;
            }
            else
            {
                signYEnd = 0;
            }
            // At this point a shared x or y sign can only be a pair of zeros. Example: (0,1) and
            // (0,−1) give signXStart = signXEnd = 0 and return −1, since a half turn has no
            // shorter side.
            if ((signXStart == signXEnd) || (signYStart == signYEnd))
            {
                return -1;
            }
            // The vectors lie in opposite quadrants, and the sign of x_s + x_e tells which side of
            // the centre the shorter turn passes. Example: (0.8,−0.6) to (−0.6,0.8) has an x sum
            // of 0.2 > 0 and y_s < y_e, so it returns 2: counter-clockwise through the right side,
            // about 164° rather than 196°.
            if ((x_s + x_e) > 0.0)
            {
                if (y_s < y_e)
                {
                    return 2;
                }
                if (y_s > y_e)
                {
                    return 1;
                }
                return -1;
            }
            else if ((x_s + x_e) < 0.0)
            {
                if (y_s < y_e)
                {
                    return 1;
                }
                if (y_s > y_e)
                {
                    return 2;
                }
                return -1;
            }
            else if ((y_s + y_e) > 0.0)
            {
                if (x_s < x_e)
                {
                    return 1;
                }
                if (x_s > x_e)
                {
                    return 2;
                }
                return -1;
            }
            else if ((y_s + y_e) >= 0.0)
            {
                return -1;
            }
            if (x_s < x_e)
            {
                return 2;
            }
            if (x_s > x_e)
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Builds a circular arc for a CBN arc record. Offsets are relative to the current pen
        /// position. The start is the pen itself, the centre is pen + (relativeCenterX,
        /// relativeCenterY), and the end is pen + (relativeEndX, relativeEndY). The radius comes
        /// from the start-to-centre distance only; the end's distance from the centre does not
        /// affect it.
        /// </summary>
        public static LORDERIAArc ArcFromCbn(double currentX, double currentY, double relativeEndX, double relativeEndY, double relativeCenterX, double relativeCenterY)
        {
            LORDERIAArc arc = new LORDERIAArc();
            // ArcDirection receives the start and end as vectors from the centre. The start vector
            // is minus the centre offset.
            int direction = ArcDirection(-relativeCenterX, -relativeCenterY, relativeEndX - relativeCenterX, relativeEndY - relativeCenterY);
            arc.CenterPoint = new LORDERIAPointEx(currentX + relativeCenterX, currentY + relativeCenterY);
            arc.Radius = (float) Math.Sqrt((relativeCenterX * relativeCenterX) + (relativeCenterY * relativeCenterY));
            // The arc is also described as an ellipse, with major point (radius, 0) and ratio 1,
            // so its parameters are plain angles measured from the +x axis.
            arc.EndMajorPoint.X = arc.Radius;
            arc.EndMajorPoint.Y = 0.0;
            arc.RatioMinorMajor = 1.0;
            // For results 3 and −1 neither case runs, and StartParam and EndParam keep whatever a
            // new LORDERIAArc holds.
            switch (direction)
            {
                case 1:
                {
                    arc.StartParam = (float) Math.Atan2(-relativeCenterY, -relativeCenterX);
                    float clockwiseEnd = (float) Math.Atan2(relativeEndY - relativeCenterY, relativeEndX - relativeCenterX);
                    // Clockwise: the end angle is moved by float full turns into (start − 2π,
                    // start]. Example: start vector (1,0) and end vector (0,−1) give start 0 and
                    // end −π/2, a quarter turn clockwise.
                    while (clockwiseEnd < arc.StartParam)
                    {
                        clockwiseEnd += 6.283185f;
                    }
                    while (clockwiseEnd > arc.StartParam)
                    {
                        clockwiseEnd -= 6.283185f;
                    }
                    arc.EndParam = clockwiseEnd;
                    break;
                }
                case 2:
                {
                    arc.StartParam = (float) Math.Atan2(-relativeCenterY, -relativeCenterX);
                    float counterClockwiseEnd = (float) Math.Atan2(relativeEndY - relativeCenterY, relativeEndX - relativeCenterX);
                    // Counter-clockwise: the end angle is moved into [start, start + 2π).
                    while (counterClockwiseEnd > arc.StartParam)
                    {
                        counterClockwiseEnd -= 6.283185f;
                    }
                    while (counterClockwiseEnd < arc.StartParam)
                    {
                        counterClockwiseEnd += 6.283185f;
                    }
                    arc.EndParam = counterClockwiseEnd;
                    break;
                }
            }
            return arc;
        }

        /// <summary>
        /// Scales the upper-left n×n block of hessMatrix by powers of the radix 2 so that each
        /// row's and column's off-diagonal sums become comparable. Row i is multiplied by 1/scale
        /// and column i by scale. This is a similarity transform, so eigenvalues are kept while
        /// rounding in FindEigenValues is reduced. Passes repeat until one whole pass makes no
        /// change.
        /// </summary>
        private static void BalancedMatrix(double[,] hessMatrix, int n)
        {
            double radix = 2.0;
            double radixSquared = radix * radix;
            int done = 0;
            while (done == 0)
            {
                done = 1;
                for (int i = 0; i < n; i++)
                {
                    double columnNorm = 0.0;
                    double rowNorm = 0.0;
                    for (int j = 0; j < n; j++)
                    {
                        if (j != i)
                        {
                            columnNorm += Math.Abs(hessMatrix[j, i]);
                            rowNorm += Math.Abs(hessMatrix[i, j]);
                        }
                    }
                    // A row or column with no off-diagonal weight cannot be balanced and is left
                    // alone.
                    if ((columnNorm != 0.0) && (rowNorm != 0.0))
                    {
                        double limit = rowNorm / radix;
                        double scale = 1.0;
                        double normSum = columnNorm + rowNorm;
                        // columnNorm is raised in steps of radixSquared while it is below rowNorm
                        // / 2.
                        while (columnNorm < limit)
                        {
                            columnNorm *= radixSquared;
                        }
                        limit = rowNorm * radix;
                        // While columnNorm exceeds rowNorm · 2, it is divided by radixSquared and
                        // scale is halved. The counter k caps this at 1000 steps (0x3e8).
                        for (int k = 0; (columnNorm > limit) && (k < 0x3e8); k++)
                        {
                            scale /= radix;
                            columnNorm /= radixSquared;
                        }
                        // The scaling is applied only when it cuts the combined row and column sum
                        // below 95 % of its old value. Any applied scaling clears done, so another
                        // pass follows.
                        if (((columnNorm + rowNorm) / scale) < (0.95 * normSum))
                        {
                            done = 0;
                            limit = 1.0 / scale;
                            for (int m = 0; m < n; m++)
                            {
                                hessMatrix[i, m] *= limit;
                            }
                            for (int row = 0; row < n; row++)
                            {
                                hessMatrix[row, i] *= scale;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates a rational Bezier of degree 1, 2 or 3 at u with Bernstein weights. W is the
        /// blend of the weights, and X and Y are weight-blended coordinates divided by W. Any other
        /// degree returns a new point with none of its fields assigned here. Example: degree 1, u =
        /// 0.5, P0 = (0,0) with W 1 and P1 = (2,0) with W 3 give W = 2 and X = (0 + 0.5·2·3)/2 =
        /// 1.5, pulled toward the heavier point.
        /// </summary>
        public static LORDERIAPointEx BezierCurveFunc(LORDERIAPointEx[] P, double u, int degree)
        {
            LORDERIAPointEx point = new LORDERIAPointEx();
            switch (degree)
            {
                case 1:
                    point.W = ((1.0 - u) * P[0].W) + (u * P[1].W);
                    point.X = (((1.0 - u) * P[0].X) * P[0].W) + (u * P[1].X * P[1].W);
                    point.X /= point.W;
                    point.Y = (((1.0 - u) * P[0].Y) * P[0].W) + (u * P[1].Y * P[1].W);
                    point.Y /= point.W;
                    break;

                case 2:
                    point.W = (((((1.0 - u) * (1.0 - u)) * P[0].W) + ((((2.0 * u) * (1.0 - u)) * P[1].W))) + ((u * u) * P[2].W));
                    point.X = (((((((1.0 - u) * (1.0 - u)) * P[0].X) * P[0].W) + ((((((2.0 * u) * (1.0 - u)) * P[1].X) * P[1].W))) + (((u * u) * P[2].X) * P[2].W))) / point.W);
                    point.Y = (((((((1.0 - u) * (1.0 - u)) * P[0].Y) * P[0].W) + ((((((2.0 * u) * (1.0 - u)) * P[1].Y) * P[1].W))) + (((u * u) * P[2].Y) * P[2].W))) / point.W);
                    break;

                case 3:
                    point.W = (((((((((1.0 - u) * (1.0 - u)) * (1.0 - u)) * P[0].W) + ((((((3.0 * u) * (1.0 - u)) * (1.0 - u)) * P[1].W)))) + ((((((3.0 * u) * u) * (1.0 - u)) * P[2].W)))) + ((((((u * u) * u) * P[3].W)))))));
                    point.X = (((((((((((1.0 - u) * (1.0 - u)) * (1.0 - u)) * P[0].X) * P[0].W) + ((((((((3.0 * u) * (1.0 - u)) * (1.0 - u)) * P[1].X) * P[1].W)))) + ((((((((3.0 * u) * u) * (1.0 - u)) * P[2].X) * P[2].W)))) + ((((((((u * u) * u) * P[3].X) * P[3].W)))))))))) / point.W);
                    point.Y = (((((((((((1.0 - u) * (1.0 - u)) * (1.0 - u)) * P[0].Y) * P[0].W) + ((((((((3.0 * u) * (1.0 - u)) * (1.0 - u)) * P[1].Y) * P[1].W)))) + ((((((((3.0 * u) * u) * (1.0 - u)) * P[2].Y) * P[2].W)))) + ((((((((u * u) * u) * P[3].Y) * P[3].W)))))))))) / point.W);
                    break;
            }
            return point;
        }

        /// <summary>
        /// Sweep of an arc taken counter-clockwise from StartParam. EndParam is wrapped into
        /// [StartParam, StartParam + 2π) and the start subtracted, so the result is never negative
        /// and Direction is not read. Example: start 5.0 and end 1.0 give 1.0 + 6.2832 − 5.0 =
        /// 2.2832.
        /// </summary>
        private static double CalculateSweepAngle(LORDERIAEllipse ellipArc)
        {
            return (CreateThetaGreaterThanGivenValue(ellipArc.EndParam, ellipArc.StartParam) - ellipArc.StartParam);
        }

        /// <summary>
        /// Classifies how segments pt1–pt2 and pt3–pt4 meet and writes the meeting point into pt.
        /// Both parameters are rounded to 5 decimals first, so a parameter within 5e-6 of 0 or 1
        /// counts as on that end. Parallel segments return NONE and leave pt unchanged. In every
        /// other outcome pt receives the meeting point, computed along pt1–pt2.
        /// </summary>
        public static EN_IntersectionPoint CheckLineIntersection(LORDERIAPointEx pt1, LORDERIAPointEx pt2, LORDERIAPointEx pt3, LORDERIAPointEx pt4, LORDERIAPointEx pt)
        {
            EN_IntersectionPoint result = EN_IntersectionPoint.NONE;
            double x1 = pt1.X;
            double x2 = pt2.X;
            double x3 = pt3.X;
            double x4 = pt4.X;
            double y1 = pt1.Y;
            double y2 = pt2.Y;
            double y3 = pt3.Y;
            double y4 = pt4.Y;
            double dy13 = y1 - y3;
            double dx13 = x1 - x3;
            double dx34 = x4 - x3;
            double dy34 = y4 - y3;
            double dx12 = x2 - x1;
            double dy12 = y2 - y1;
            // numeratorA / determinant is the parameter along pt1–pt2, and numeratorB /
            // determinant the one along pt3–pt4. Both come from solving pt1 + a·(pt2 − pt1) = pt3
            // + b·(pt4 − pt3) by Cramer's rule.
            double numeratorA = (dx34 * dy13) - (dy34 * dx13);
            double numeratorB = (dx12 * dy13) - (dy12 * dx13);
            double determinant = (dy34 * dx12) - (dx34 * dy12);
            if (determinant == 0.0)
            {
                return result;
            }
            // paramA is the parameter along pt1-pt2 and paramB the one along pt3-pt4.
            double paramA = Math.Round(numeratorA / determinant, 5);
            double paramB = Math.Round(numeratorB / determinant, 5);
            if (((determinant == 0.0) && (numeratorA == 0.0)) && (numeratorB == 0.0))
            {
                result = EN_IntersectionPoint.NONE;
                paramA = Math.Round(numeratorA / determinant, 5);
                paramB = Math.Round(numeratorB / determinant, 5);
                return result;
            }
            // Both parameters lie strictly inside (0,1), so the segments cross in their interiors.
            if (((paramA > 0.0) && (paramA < 1.0)) && ((paramB > 0.0) && (paramB < 1.0)))
            {
                // Only the offset is cast to float; x1 and y1 keep double precision.
                pt.X = x1 + ((float) (paramA * dx12));
                pt.Y = y1 + ((float) (paramA * dy12));
                return EN_IntersectionPoint.INNER;
            }
            // This test is false only when both parameters are exactly 0 or 1, that is, when an
            // end of one segment is an end of the other. Every other case, including a T where one
            // parameter is 0 and the other 0.5, is OUTER. Example: (0,0)–(2,0) and (2,0)–(2,2)
            // give parameters 1 and 0, so the code falls through to ONEND at (2,0).
            if (((paramA != 0.0) || ((paramB != 0.0) && (paramB != 1.0))) && (((paramB != 0.0) || ((paramA != 0.0) && (paramA != 1.0))) && (((paramA != 1.0) || ((paramB != 0.0) && (paramB != 1.0))) && ((paramB != 1.0) || ((paramA != 0.0) && (paramA != 1.0))))))
            {
                pt.X = x1 + ((float) (paramA * dx12));
                pt.Y = y1 + ((float) (paramA * dy12));
                return EN_IntersectionPoint.OUTER;
            }
            pt.X = x1 + ((float) (paramA * dx12));
            pt.Y = y1 + ((float) (paramA * dy12));
            return EN_IntersectionPoint.ONEND;
        }

        public static IntersectionTypes CheckLineIntersectionEx(LORDERIALine lineA, LORDERIALine lineB, LORDERIAPointEx intersectionPoint)
        {
            return CheckLineIntersectionEx(lineA.StartPoint, lineA.EndPoint, lineB.StartPoint, lineB.EndPoint, intersectionPoint);
        }

        public static IntersectionTypes CheckLineIntersectionEx(LORDERIAPointEx startPointA, LORDERIAPointEx endPointA, LORDERIAPointEx startPointB, LORDERIAPointEx endPointB, LORDERIAPointEx intersectionPoint)
        {
            return CheckLineIntersectionEx(startPointA.X, startPointA.Y, endPointA.X, endPointA.Y, startPointB.X, startPointB.Y, endPointB.X, endPointB.Y, intersectionPoint);
        }

        /// <summary>
        /// Classifies where two infinite lines meet relative to each segment and writes the meeting
        /// point. The result combines one flag for A with one for B, each saying outside before
        /// start, on start, inside, on end, or outside past end. Nothing is rounded, unlike
        /// CheckLineIntersection, so the On flags and the snapping to exact end coordinates happen
        /// only when a parameter is exactly 0 or 1. Parallel or coincident lines return None and
        /// leave intersectionPoint untouched.
        /// </summary>
        public static IntersectionTypes CheckLineIntersectionEx(double aX1, double aY1, double aX2, double aY2, double bX1, double bY1, double bX2, double bY2, LORDERIAPointEx intersectionPoint)
        {
            IntersectionTypes intersectionType = IntersectionTypes.None;
            double dyAB = aY1 - bY1;
            double dxAB = aX1 - bX1;
            double dxB = bX2 - bX1;
            double dyB = bY2 - bY1;
            double dxA = aX2 - aX1;
            double dyA = aY2 - aY1;
            double numeratorA = (dxB * dyAB) - (dyB * dxAB);
            double numeratorB = (dxA * dyAB) - (dyA * dxAB);
            double determinant = (dyB * dxA) - (dxB * dyA);
            if (determinant == 0.0)
            {
                return intersectionType;
            }
            // paramA is the parameter along A, paramB the one along B. Example: A (0,0)-(2,0) and B
            // (1,-1)-(1,1) give paramA = 0.5 and paramB = 0.5, so InnerA | InnerB at (1,0).
            double paramA = numeratorA / determinant;
            double paramB = numeratorB / determinant;
            // The point is first computed along A. Later branches may replace it with an exact end
            // point.
            intersectionPoint.X = aX1 + (paramA * dxA);
            intersectionPoint.Y = aY1 + (paramA * dyA);
            if (paramA < 0.0)
            {
                intersectionType = IntersectionTypes.OuterStartA;
            }
            else if (paramA == 0.0)
            {
                intersectionType = IntersectionTypes.OnStartA;
            }
            else if ((paramA > 0.0) && (paramA < 1.0))
            {
                intersectionType = IntersectionTypes.InnerA;
            }
            else if (paramA == 1.0)
            {
                intersectionType = IntersectionTypes.OnEndA;
                intersectionPoint.X = aX2;
                intersectionPoint.Y = aY2;
            }
            else if (paramA > 1.0)
            {
                intersectionType = IntersectionTypes.OuterEndA;
            }
            // A B result that falls before B's start returns at once, leaving the point as the A
            // step set it.
            if (paramB < 0.0)
            {
                return intersectionType | IntersectionTypes.OuterStartB;
            }
            if (paramB == 0.0)
            {
                intersectionType |= IntersectionTypes.OnStartB;
                // With paramB exactly 0 this works out to (bX1, bY1), which overrides A's snapped
                // point.
                intersectionPoint.X = bX1 + (paramB * dxB);
                intersectionPoint.Y = bY1 + (paramB * dyB);
                return intersectionType;
            }
            if ((paramB > 0.0) && (paramB < 1.0))
            {
                return intersectionType | IntersectionTypes.InnerB;
            }
            // When B's parameter is exactly 1, the point is set to B's end coordinates, overriding
            // any value computed along A.
            if (paramB == 1.0)
            {
                intersectionType |= IntersectionTypes.OnEndB;
                intersectionPoint.X = bX2;
                intersectionPoint.Y = bY2;
                return intersectionType;
            }
            if (paramB > 1.0)
            {
                intersectionType |= IntersectionTypes.OuterEndB;
            }
            return intersectionType;
        }

        /// <summary>
        /// Closes gaps with bridge lines and discards the flag saying whether any gap was found.
        /// </summary>
        public static ArrayList CloseGapsInDocumentEntities(ArrayList entityList, string layerName, double threshold)
        {
            bool closeFlag = false;
            return CloseGapsInDocumentEntities(entityList, layerName, threshold, CloseGapsTypes.ADD_LINE, ref closeFlag);
        }

        /// <summary>
        /// Same as the main overload with the chosen closing method. The flag saying whether any
        /// gap was found is discarded.
        /// </summary>
        public static ArrayList CloseGapsInDocumentEntities(ArrayList entityList, string layerName, double threshold, CloseGapsTypes closeGapType)
        {
            bool closeFlag = false;
            return CloseGapsInDocumentEntities(entityList, layerName, threshold, closeGapType, ref closeFlag);
        }

        /// <summary>
        /// Pairs loose ends of open entities that lie within threshold of each other and joins each
        /// pair. The join is either a new line on layerName or, for EXTENSION, a lengthening of the
        /// two shapes until they meet, with a line as fallback. The result holds the chains built
        /// by AddToClosedPolylinesList, then the shapes CreateTree found without ends, then
        /// entities with no paired end. closeFlag is set when DrawLines returned at least one pair,
        /// even if that pair's ends already touch.
        /// </summary>
        public static ArrayList CloseGapsInDocumentEntities(ArrayList entityList, string layerName, double threshold, CloseGapsTypes closeGapType, ref bool closeFlag)
        {
            // The tree carries the pairing distance. DrawLines reads threasHold to size each
            // search window.
            GapsTree lineTree = new GapsTree();
            lineTree.threasHold = threshold;
            GapsTree tree = lineTree;
            // CreateTree stores the ends of open entities in tree, tagged with the entity's
            // position in entityList. Closed polylines and types without ends come back here
            // instead.
            ArrayList closedShapes = CreateTree(entityList, tree);
            ArrayList isolatedEtys = new ArrayList();
            // DrawLines returns matched ends flat, two per gap. It fills isolatedEtys with the
            // indices of entities none of whose ends were matched.
            ArrayList gapEnds = DrawLines(tree, isolatedEtys);
            ArrayList closedPolyLines = new ArrayList();
            LORDERIAEntity lwp = new ETLLWPolyLine();
            closeFlag = false;
            if (gapEnds.Count > 0)
            {
                closeFlag = true;
            }
            // Stepping by two walks one gap per pass; a trailing odd entry would be ignored.
            for (int i = 0; i < (gapEnds.Count - 1); i += 2)
            {
                NodePoint firstNode = (NodePoint) gapEnds[i];
                NodePoint secondNode = (NodePoint) gapEnds[i + 1];
                double firstX = firstNode.X;
                double firstY = firstNode.Y;
                int firstIndex = firstNode.index;
                double secondX = secondNode.X;
                double secondY = secondNode.Y;
                int secondIndex = secondNode.index;
                Extreme start = Extreme.START;
                // NodePoint.index is a position in entityList, so this list must be the one
                // CreateTree indexed, with its order unchanged.
                LORDERIAEntity firstEty = (LORDERIAEntity) entityList[firstIndex];
                LORDERIAEntity lastEty = (LORDERIAEntity) entityList[secondIndex];
                // Node extremes are set from each entity's current geometry, because chaining in
                // earlier passes may have reversed the same entity. A node that matches neither
                // end exactly is taken as END.
                SetExtreme(firstEty, firstNode);
                SetExtreme(lastEty, secondNode);
                // ln stays null unless a bridge line is made. AddToClosedPolylinesList then chains
                // the two entities with no line between them.
                LORDERIAEntity ln = null;
                double dx = firstX - secondX;
                double dy = firstY - secondY;
                bool extended = false;
                // closedOnItself marks a pair that HandleCloseGapExtension turned into a full
                // circle or ellipse. Such a pair skips chaining.
                bool closedOnItself = false;
                // Ends this close are already joined. No fallbackLine or extension is made, but the
                // entities are still chained.
                if (((dx * dx) > connectedThresholdSquared) || ((dy * dy) > connectedThresholdSquared))
                {
                    switch (closeGapType)
                    {
                        case CloseGapsTypes.ADD_LINE:
                            LORDERIALine gapLine = new LORDERIALine(firstX, firstY, secondX, secondY);
                            gapLine.LayerName = layerName;
                            ln = gapLine;
                            break;

                        case CloseGapsTypes.EXTENSION:
                            // HandleCloseGapExtension may move end points of both entities in
                            // place. When both ends belong to one arc, it replaces firstEty
                            // through ref with a full circle or ellipse.
                            extended = HandleCloseGapExtension(ref firstEty, ref lastEty, firstNode.extreme, secondNode.extreme);
                            // A circle or ellipse here can only be that replacement, so it is
                            // stored as a finished shape. It takes the layer of lastEty, which
                            // still refers to the original arc.
                            if ((firstEty.EntityType == EN_EntityType.ELLIPSE) || (firstEty.EntityType == EN_EntityType.CIRCLE))
                            {
                                firstEty.LayerName = lastEty.LayerName;
                                closedPolyLines.Add(firstEty);
                                closedOnItself = true;
                            }
                            // If the shapes could not be extended to meet, a straight bridge fallbackLine
                            // is used instead.
                            if (!extended)
                            {
                                // The fallback line runs from the first node to the second, like
                                // the ADD_LINE bridge, so chaining orients it the same way.
                                LORDERIALine fallbackLine = new LORDERIALine(firstX, firstY, secondX, secondY);
                                fallbackLine.LayerName = layerName;
                                ln = fallbackLine;
                            }
                            break;
                    }
                }
                if (!closedOnItself)
                {
                    AddToClosedPolylinesList(closedPolyLines, firstEty, lastEty, firstNode, secondNode, start, ln, lwp, layerName);
                }
            }
            // Closed shapes are added after all chains, and isolated entities after those, so
            // chains come first in the result.
            if (closedShapes.Count > 0)
            {
                closedPolyLines.AddRange(closedShapes);
            }
            if (isolatedEtys.Count > 0)
            {
                // Isolated entities are added unchanged, as the same objects found in entityList.
                foreach (int entityIndex in isolatedEtys)
                {
                    LORDERIAEntity isolatedEty = (LORDERIAEntity) entityList[entityIndex];
                    closedPolyLines.Add(isolatedEty);
                }
            }
            return closedPolyLines;
        }

        /// <summary>
        /// Runs the same pairing as CloseGapsInDocumentEntities but returns only the bridge lines,
        /// one per matched pair, in pair order, each on LayerName. A line is made for every pair,
        /// even when its two ends already coincide, and the input entities are not changed. The
        /// chain bookkeeping below reorders only its own lists.
        /// </summary>
        public static ArrayList CloseGapsInDocumentEntitiesEx(ArrayList entityList, string LayerName, double Threshold)
        {
            ArrayList gapEnds = new ArrayList();
            GapsTree lineTree = new GapsTree();
            lineTree.threasHold = Threshold;
            GapsTree tree = lineTree;
            CreateTree(entityList, tree);
            ArrayList isolatedEtys = new ArrayList();
            gapEnds = DrawLines(tree, isolatedEtys);
            ArrayList chains = new ArrayList();
            ArrayList bridgeLines = new ArrayList();
            LORDERIAEntity lwp = new ETLLWPolyLine();
            for (int i = 0; i < (gapEnds.Count - 1); i += 2)
            {
                double firstX = ((NodePoint) gapEnds[i]).X;
                double firstY = ((NodePoint) gapEnds[i]).Y;
                int firstIndex = ((NodePoint) gapEnds[i]).index;
                double secondX = ((NodePoint) gapEnds[i + 1]).X;
                double secondY = ((NodePoint) gapEnds[i + 1]).Y;
                int secondIndex = ((NodePoint) gapEnds[i + 1]).index;
                // The bridge runs from the first node of the pair to the second.
                LORDERIALine bridgeLine = new LORDERIALine(firstX, firstY, secondX, secondY);
                bridgeLine.LayerName = LayerName;
                LORDERIAEntity ln = bridgeLine;
                LORDERIAEntity firstEntity = (LORDERIAEntity) entityList[firstIndex];
                LORDERIAEntity secondEntity = (LORDERIAEntity) entityList[secondIndex];
                int firstChainIndex = -1;
                int secondChainIndex = -1;
                bool firstAtChainEnd = false;
                bool secondAtChainStart = false;
                // Same chain scan as in AddToClosedPolylinesList: at most two chains whose head or
                // tail is one of the pair's entities are recorded.
                for (int j = 0; j < chains.Count; j++)
                {
                    ETLLWPolyLine chain = (ETLLWPolyLine) chains[j];
                    if (chain.EntityList[chain.EntityList.Count - 1] == firstEntity)
                    {
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = j;
                            firstAtChainEnd = true;
                        }
                        else
                        {
                            secondChainIndex = j;
                        }
                    }
                    else if (chain.EntityList[chain.EntityList.Count - 1] == secondEntity)
                    {
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = j;
                            firstAtChainEnd = true;
                        }
                        else
                        {
                            secondChainIndex = j;
                        }
                    }
                    else if (chain.EntityList[0] == firstEntity)
                    {
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = j;
                        }
                        else
                        {
                            secondChainIndex = j;
                            secondAtChainStart = true;
                        }
                    }
                    else if (chain.EntityList[0] == secondEntity)
                    {
                        if (firstChainIndex == -1)
                        {
                            firstChainIndex = j;
                        }
                        else
                        {
                            secondChainIndex = j;
                            secondAtChainStart = true;
                        }
                    }
                }
                if (firstChainIndex > -1)
                {
                    if (secondChainIndex > -1)
                    {
                        ETLLWPolyLine firstChain = (ETLLWPolyLine) chains[firstChainIndex];
                        ETLLWPolyLine secondChain = (ETLLWPolyLine) chains[secondChainIndex];
                        // Chains are flipped here by reversing only the gapEnds order. The entities
                        // themselves are not reversed, because only the bridge lines are returned.
                        if (!firstAtChainEnd)
                        {
                            firstChain.EntityList.Reverse();
                        }
                        if (!secondAtChainStart)
                        {
                            secondChain.EntityList.Reverse();
                        }
                        bridgeLines.Add(bridgeLine);
                        firstChain.EntityList.AddRange(secondChain.EntityList);
                        // secondChainIndex was recorded after firstChainIndex in the scan, so
                        // removing it leaves firstChainIndex pointing at the merged chain.
                        chains.RemoveAt(secondChainIndex);
                    }
                    else
                    {
                        ETLLWPolyLine foundChain = (ETLLWPolyLine) chains[firstChainIndex];
                        if (foundChain.EntityList[foundChain.EntityList.Count - 1] == firstEntity)
                        {
                            // Every branch adds the bridge, so each pair contributes exactly one
                            // line whichever chain it joins.
                            bridgeLines.Add(bridgeLine);
                            // When the other entity already heads the chain, the loop is closed
                            // and that entity is not added again.
                            if (secondEntity != foundChain.EntityList[0])
                            {
                                foundChain.EntityList.Add(secondEntity);
                            }
                        }
                        else if (foundChain.EntityList[foundChain.EntityList.Count - 1] == secondEntity)
                        {
                            bridgeLines.Add(bridgeLine);
                            if (firstEntity != foundChain.EntityList[0])
                            {
                                foundChain.EntityList.Add(firstEntity);
                            }
                        }
                        else if (foundChain.EntityList[0] == firstEntity)
                        {
                            bridgeLines.Add(bridgeLine);
                            if (secondEntity != foundChain.EntityList[foundChain.EntityList.Count - 1])
                            {
                                foundChain.EntityList.Insert(0, secondEntity);
                            }
                        }
                        else if (foundChain.EntityList[0] == secondEntity)
                        {
                            bridgeLines.Add(bridgeLine);
                            if (firstEntity != foundChain.EntityList[foundChain.EntityList.Count - 1])
                            {
                                foundChain.EntityList.Insert(0, firstEntity);
                            }
                        }
                    }
                }
                else
                {
                    // A pair touching no chain starts a new one holding its entity or entities.
                    lwp = new ETLLWPolyLine();
                    ((ETLLWPolyLine) lwp).EntityList.Add(firstEntity);
                    bridgeLines.Add(bridgeLine);
                    if (firstEntity != secondEntity)
                    {
                        ((ETLLWPolyLine) lwp).EntityList.Add(secondEntity);
                    }
                    lwp.LayerName = LayerName;
                    chains.Add(lwp);
                }
            }
            return bridgeLines;
        }

        /// <summary>
        /// Turns CBN records into polylines and arcs. Records are read in groups of three floats.
        /// Code 41 draws a straight step from the pen and extends the current polyline. Code 40
        /// moves the pen and ends the polyline. Code 42 is an arc taking five floats: code, end
        /// offset and centre offset. The pen accumulates every offset, so all records are relative.
        /// Unknown codes skip three floats.
        /// </summary>
        public static ArrayList ConvertCbnToShapes(float[] cbnData)
        {
            float x = 0f;
            float y = 0f;
            ArrayList shapes = new ArrayList();
            LORDERIAPolyLine polyline = null;
            for (int i = 0; i < cbnData.Length; i += 3)
            {
                if (cbnData[i] == 41.0)
                {
                    // A polyline starts with the pen position before its first draw, so two draws
                    // give three vertices.
                    if (polyline == null)
                    {
                        polyline = new LORDERIAPolyLine();
                        shapes.Add(polyline);
                        polyline.VerticesAray.Add(new LORDERIAVertex((double) x, (double) y));
                    }
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    polyline.VerticesAray.Add(new LORDERIAVertex((double) x, (double) y));
                }
                else if (cbnData[i] == 40.0)
                {
                    polyline = null;
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                }
                else if (cbnData[i] == 42.0)
                {
                    polyline = null;
                    // The arc starts at the pen and reads its values from i + 1 to i + 4. i is
                    // moved on by two more so the loop's own +3 lands on the next record.
                    LORDERIAArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    shapes.Add(arc);
                    i += 2;
                }
            }
            // A polyline whose first and last vertices are exactly equal is flagged closed.
            // Example: draws of (1,0), (0,1) and (−1,−1) from the origin return to (0,0), so that
            // polyline is closed.
            for (int j = 0; j < shapes.Count; j++)
            {
                LORDERIAEntity entity = (LORDERIAEntity) shapes[j];
                if (entity.EntityType == EN_EntityType.POLYLINE)
                {
                    ArrayList verticesAray = ((LORDERIAPolyLine) entity).VerticesAray;
                    if ((((LORDERIAVertex) verticesAray[0]).Vertex.X == ((LORDERIAVertex) verticesAray[verticesAray.Count - 1]).Vertex.X) && (((LORDERIAVertex) verticesAray[0]).Vertex.Y == ((LORDERIAVertex) verticesAray[verticesAray.Count - 1]).Vertex.Y))
                    {
                        ((LORDERIAPolyLine) entity).Flag = (int) EN_PolyLineFlag.CLOSED;
                    }
                }
            }
            return shapes;
        }

        /// <summary>
        /// Elevates a quadratic Bezier to a cubic with the same shape. The first inner point lies
        /// two thirds of the way from the start to the control point. The second equals endPoint +
        /// 2/3·(controlPoint − endPoint). Example: start (0,0), control (3,3) and end (6,0) give
        /// (2,2) and (4,2).
        /// </summary>
        private static void ConvertQuadraticToCubicBezier(LORDERIAPointEx startPoint, LORDERIAPointEx controlPoint, LORDERIAPointEx endPoint, LORDERIAPointEx controlPoint1, LORDERIAPointEx controlPoint2)
        {
            controlPoint1.X = startPoint.X + ((2.0 / 3.0) * (controlPoint.X - startPoint.X));
            controlPoint1.Y = startPoint.Y + ((2.0 / 3.0) * (controlPoint.Y - startPoint.Y));
            controlPoint2.X = controlPoint1.X + ((endPoint.X - startPoint.X) / 3.0);
            controlPoint2.Y = controlPoint1.Y + ((endPoint.Y - startPoint.Y) / 3.0);
        }

        /// <summary>
        /// Maps a unit name to EN_UnitType without regard to case. Names must match these spellings
        /// exactly, and anything unrecognised returns UNITLESS. A null name throws from ToUpper.
        /// </summary>
        public static EN_UnitType ConvertStringUnitToEnum(string strUnit)
        {
            string unit = strUnit.ToUpper();
            EN_UnitType unitType = EN_UnitType.UNITLESS;
            switch (unit)
            {
                case "UNITLESS":
                    return EN_UnitType.UNITLESS;

                case "INCHES":
                    return EN_UnitType.INCHES;

                case "FEET":
                    return EN_UnitType.FEET;

                case "MILES":
                    return EN_UnitType.MILES;

                case "MILIMETERS":
                    return EN_UnitType.MILIMETERS;

                case "CENTIMETERS":
                    return EN_UnitType.CENTIMETERS;

                case "METERS":
                    return EN_UnitType.METERS;

                case "MICROINCHES":
                    return EN_UnitType.MICROINCHES;

                case "MILS":
                    return EN_UnitType.MILS;

                case "YARDS":
                    return EN_UnitType.YARDS;

                case "ANGSTROMS":
                    return EN_UnitType.ANGSTROMS;

                case "NANOMETERS":
                    return EN_UnitType.NANOMETERS;

                case "MICRONS":
                    return EN_UnitType.MICRONS;

                case "DECIMETERS":
                    return EN_UnitType.DECIMETERS;

                case "DECAMETERS":
                    return EN_UnitType.DECAMETERS;
            }
            return unitType;
        }

        /// <summary>
        /// Makes a full circle, with parameters 0 to 2π and the arc's centre and radius. The centre
        /// coordinates are copied into the circle's own point rather than shared. Layer, direction
        /// and other properties are not carried over.
        /// </summary>
        private static LORDERIACircle CreateCircleFromCircularArc(LORDERIAArc arc)
        {
            LORDERIACircle circle = new LORDERIACircle {
                StartParam = 0.0,
                EndParam = 6.2831853071795862,
                Radius = arc.Radius
            };
            circle.CenterPoint.X = arc.CenterPoint.X;
            circle.CenterPoint.Y = arc.CenterPoint.Y;
            return circle;
        }

        /// <summary>
        /// Wraps four cubic control points in a LORDERIADeg3Bezier that takes the spline's
        /// thickness, line cap and line join.
        /// </summary>
        private static void CreateDegreeThreeBeziers(LORDERIAPointEx[] cubicBezierCtrlPts, LORDERIASpline spline, ArrayList curves)
        {
            LORDERIADeg3Bezier bezier = new LORDERIADeg3Bezier(cubicBezierCtrlPts) {
                Thickness = spline.Thickness
            };
            bezier.SetLineCapType(spline.GetLineCapType());
            bezier.SetLineJoinType(spline.GetLineJoinType());
            curves.Add(bezier);
        }

        /// <summary>
        /// Fills an existing ellipse object so a circular arc can go through the ellipse routines.
        /// Ratio 1 and major point (radius, 0) make its parameters equal the arc's angles from +x,
        /// and callers copy StartParam and EndParam back afterwards.
        /// </summary>
        private static void CreateEllipArcFromCircularArc(LORDERIAArc arc, LORDERIAEllipse ellipArc)
        {
            ellipArc.StartParam = arc.StartParam;
            ellipArc.EndParam = arc.EndParam;
            ellipArc.RatioMinorMajor = 1.0;
            ellipArc.EndMajorPoint = new LORDERIAPointEx(arc.Radius, 0.0);
            ellipArc.Direction = arc.Direction;
            ellipArc.CenterPoint.X = arc.CenterPoint.X;
            ellipArc.CenterPoint.Y = arc.CenterPoint.Y;
        }

        private static LORDERIAEllipse CreateEllipseFromEllipticalArc(LORDERIAEllipse ellipticArc)
        {
            LORDERIAEllipse ellipse = new LORDERIAEllipse {
                StartParam = 0.0,
                EndParam = 6.2831853071795862,
                RatioMinorMajor = ellipticArc.RatioMinorMajor
            };
            ellipse.EndMajorPoint.X = ellipticArc.EndMajorPoint.X;
            ellipse.EndMajorPoint.Y = ellipticArc.EndMajorPoint.Y;
            ellipse.CenterPoint.X = ellipticArc.CenterPoint.X;
            ellipse.CenterPoint.Y = ellipticArc.CenterPoint.Y;
            ellipse.EntityType = EN_EntityType.ELLIPSE;
            return ellipse;
        }

        public static string CreateExportFileName(string fileName, string ex)
        {
            string extension = ex;
            string fileExtension = GetFileExtension(fileName);
            int dotIndex = fileName.LastIndexOf(".");
            if (fileExtension == "")
            {
                return (fileName + "." + extension.ToLower());
            }
            if (fileExtension.Length > 3)
            {
                return (fileName + "." + extension.ToLower());
            }
            if (fileExtension.ToLower() != extension.ToLower())
            {
                fileName = fileName.Remove(dotIndex + 1, fileExtension.Length);
                fileName = fileName + extension.ToLower();
            }
            return fileName;
        }

        public static double CreateThetaGreaterThanGivenValue(double theta, double minimumTheta)
        {
            while (theta > minimumTheta)
            {
                theta -= 6.2831854820251465;
            }
            while (theta < minimumTheta)
            {
                theta += 6.2831854820251465;
            }
            return theta;
        }

        public static double CreateThetaLessThanGivenValue(double theta, double maximumTheta)
        {
            while (theta < maximumTheta)
            {
                theta += 6.2831854820251465;
            }
            while (theta > maximumTheta)
            {
                theta -= 6.2831854820251465;
            }
            return theta;
        }

        public static ArrayList CreateThetaListGreaterThanGivenValue(ArrayList thetaList, double minimumTheta)
        {
            ArrayList movedThetas = new ArrayList();
            for (int i = 0; i < thetaList.Count; i++)
            {
                double theta = (double) thetaList[i];
                while (theta > minimumTheta)
                {
                    theta -= 6.2831854820251465;
                }
                while (theta < minimumTheta)
                {
                    theta += 6.2831854820251465;
                }
                movedThetas.Add(theta);
            }
            return movedThetas;
        }

        public static ArrayList CreateThetaListLessThanGivenValue(ArrayList thetaList, double maximumTheta)
        {
            ArrayList movedThetas = new ArrayList();
            for (int i = 0; i < thetaList.Count; i++)
            {
                double theta = (double) thetaList[i];
                while (theta < maximumTheta)
                {
                    theta += 6.2831854820251465;
                }
                while (theta > maximumTheta)
                {
                    theta -= 6.2831854820251465;
                }
                movedThetas.Add(theta);
            }
            return movedThetas;
        }

        public static ArrayList CreateTree(ArrayList entityList, GapsTree lineTree)
        {
            ArrayList shapesWithoutEnds = new ArrayList();
            int index = 0;
            foreach (LORDERIAEntity entity in entityList)
            {
                bool hasEnds = false;
                switch (entity.EntityType)
                {
                    case EN_EntityType.LINE:
                        hasEnds = true;
                        lineTree.AddEntity(((LORDERIALine) entity).StartPoint, index, EN_EntityType.LINE, Extreme.START);
                        lineTree.AddEntity(((LORDERIALine) entity).EndPoint, index++, EN_EntityType.LINE, Extreme.END);
                        break;

                    case EN_EntityType.ARC:
                    {
                        hasEnds = true;
                        LORDERIAArc arc = (LORDERIAArc) entity;
                        double radius = arc.Radius;
                        double startParam = arc.StartParam;
                        double x = arc.CenterPoint.X;
                        double y = arc.CenterPoint.Y;
                        LORDERIAPointEx pLPointEx = new LORDERIAPointEx((radius * Math.Cos(startParam)) + x, (radius * Math.Sin(startParam)) + y);
                        lineTree.AddEntity(pLPointEx, index, EN_EntityType.ARC, Extreme.START);
                        startParam = arc.EndParam;
                        pLPointEx = new LORDERIAPointEx((radius * Math.Cos(startParam)) + x, (radius * Math.Sin(startParam)) + y);
                        lineTree.AddEntity(pLPointEx, index++, EN_EntityType.ARC, Extreme.END);
                        break;
                    }
                    case EN_EntityType.ELLIPTICALARC:
                    {
                        hasEnds = true;
                        LORDERIAPointEx startPt = new LORDERIAPointEx();
                        LORDERIAPointEx endPt = new LORDERIAPointEx();
                        FindExtreamsOfElipticalArc((LORDERIAEllipse) entity, startPt, endPt);
                        lineTree.AddEntity(startPt, index, EN_EntityType.ELLIPTICALARC, Extreme.START);
                        lineTree.AddEntity(endPt, index++, EN_EntityType.ELLIPTICALARC, Extreme.END);
                        break;
                    }
                    case EN_EntityType.POLYLINE:
                    {
                        LORDERIAPolyLine polyline = (LORDERIAPolyLine) entity;
                        // Flag 0 means the polyline is open. Closed ones fall through to the
                        // returned shapesWithoutEnds.
                        if (polyline.Flag == (int) EN_PolyLineFlag.OPEN)
                        {
                            hasEnds = true;
                            ArrayList verticesAray = polyline.VerticesAray;
                            lineTree.AddEntity(((LORDERIAVertex) verticesAray[0]).Vertex, index, EN_EntityType.POLYLINE, Extreme.START);
                            lineTree.AddEntity(((LORDERIAVertex) verticesAray[verticesAray.Count - 1]).Vertex, index++, EN_EntityType.POLYLINE, Extreme.END);
                        }
                        break;
                    }
                    case EN_EntityType.SPLINE:
                    {
                        hasEnds = true;
                        LORDERIASpline spline = (LORDERIASpline) entity;
                        LORDERIAPointEx pLPointEx = spline.ControlPoints[0];
                        LORDERIAPointEx lastControlPoint = spline.ControlPoints[spline.NoOfControlPoints - 1];
                        lineTree.AddEntity(pLPointEx, index, EN_EntityType.SPLINE, Extreme.START);
                        lineTree.AddEntity(lastControlPoint, index++, EN_EntityType.SPLINE, Extreme.END);
                        break;
                    }
                    case EN_EntityType.LWPOLYLINE:
                    {
                        hasEnds = true;
                        ETLLWPolyLine chain = (ETLLWPolyLine) entity;
                        ArrayList segmentList = chain.EntityList;
                        LORDERIAEntity firstSegment = (LORDERIAEntity) segmentList[0];
                        LORDERIAEntity lastSegment = (LORDERIAEntity) segmentList[segmentList.Count - 1];
                        // Only polyline and arc segments give a chain end. With any other first or
                        // last segment, that end of the chain is not put in the tree.
                        if (firstSegment.EntityType == EN_EntityType.LINE)
                        {
                            lineTree.AddEntity(((LORDERIALine) firstSegment).StartPoint, index, EN_EntityType.LWPOLYLINE, Extreme.START);
                        }
                        else if (firstSegment.EntityType == EN_EntityType.ARC)
                        {
                            LORDERIAArc firstArc = (LORDERIAArc) firstSegment;
                            double firstRadius = firstArc.Radius;
                            double startParam = firstArc.StartParam;
                            double firstCenterX = firstArc.CenterPoint.X;
                            double firstCenterY = firstArc.CenterPoint.Y;
                            LORDERIAPointEx pLPointEx = new LORDERIAPointEx((firstRadius * Math.Cos(startParam)) + firstCenterX, (firstRadius * Math.Sin(startParam)) + firstCenterY);
                            lineTree.AddEntity(pLPointEx, index, EN_EntityType.LWPOLYLINE, Extreme.START);
                        }
                        if (lastSegment.EntityType == EN_EntityType.LINE)
                        {
                            lineTree.AddEntity(((LORDERIALine) lastSegment).EndPoint, index++, EN_EntityType.LWPOLYLINE, Extreme.END);
                        }
                        else if (lastSegment.EntityType == EN_EntityType.ARC)
                        {
                            LORDERIAArc lastArc = (LORDERIAArc) lastSegment;
                            double radius = lastArc.Radius;
                            double x = lastArc.CenterPoint.X;
                            double y = lastArc.CenterPoint.Y;
                            double endParam = lastArc.EndParam;
                            LORDERIAPointEx pLPointEx = new LORDERIAPointEx((radius * Math.Cos(endParam)) + x, (radius * Math.Sin(endParam)) + y);
                            lineTree.AddEntity(pLPointEx, index++, EN_EntityType.LWPOLYLINE, Extreme.END);
                        }
                        break;
                    }
                }
                if (!hasEnds)
                {
                    index++;
                    shapesWithoutEnds.Add(entity);
                }
            }
            return shapesWithoutEnds;
        }

        public static double CrossProduct(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double dx1 = x1 - x2;
            double dy1 = y1 - y2;
            double dx3 = x3 - x2;
            double dy3 = y3 - y2;
            return ((dx1 * dy3) - (dy1 * dx3));
        }

        private static void DecomposeSplineIntoBeziers(int n, int p, double[] knots, LORDERIAPointEx[] currentControlPoints, ref int numberOfBeziers, ArrayList newControlPoints)
        {
            // m = n + p + 1.
            int lastKnotIndex = (n + p) + 1;
            int pieceStartKnot = p;
            int pieceEndKnot = p + 1;
            bool outOfControlPoints = false;
            numberOfBeziers = 0;
            LORDERIAPointEx[] piece = new LORDERIAPointEx[p + 1];
            LORDERIAPointEx[] nextPieceStart = new LORDERIAPointEx[p - 1];
            for (int i = 0; i <= p; i++)
            {
                piece[i] = (LORDERIAPointEx) currentControlPoints[i].Clone();
            }
            while (pieceEndKnot < lastKnotIndex)
            {
                int firstRepeatedKnot;
                int alphaIndex;
                int sourceIndex;
                int pointIndex;
                // Moves pieceEndKnot past repeated knots, whose count is the multiplicity of the knot
                // at pieceEndKnot.
                for (firstRepeatedKnot = pieceEndKnot; (pieceEndKnot < lastKnotIndex) && (knots[pieceEndKnot + 1] == knots[pieceEndKnot]); pieceEndKnot++)
                {
                }
                int multiplicity = (pieceEndKnot - firstRepeatedKnot) + 1;
                double numerator = knots[pieceEndKnot] - knots[pieceStartKnot];
                if (multiplicity < p)
                {
                    double[] alphas = new double[p - multiplicity];
                    for (pointIndex = p; pointIndex > multiplicity; pointIndex--)
                    {
                        // Blend factors for inserting the knot p - multiplicity times. alphas is indexed
                        // from 0 for pointIndex = multiplicity+1 upward.
                        alphas[pointIndex - multiplicity - 1] = numerator / (knots[pieceStartKnot + pointIndex] - knots[pieceStartKnot]);
                    }
                    int insertions = p - multiplicity;
                    for (int j = 1; j <= insertions; j++)
                    {
                        int saveIndex = insertions - j;
                        int firstChanged = multiplicity + j;
                        pointIndex = p;
                        while (pointIndex >= firstChanged)
                        {
                            LORDERIAPointEx blended = new LORDERIAPointEx();
                            alphaIndex = pointIndex - firstChanged;
                            blended.X = (alphas[alphaIndex] * piece[pointIndex].X) + ((1.0 - alphas[alphaIndex]) * piece[pointIndex - 1].X);
                            blended.Y = (alphas[alphaIndex] * piece[pointIndex].Y) + ((1.0 - alphas[alphaIndex]) * piece[pointIndex - 1].Y);
                            blended.W = (alphas[alphaIndex] * piece[pointIndex].W) + ((1.0 - alphas[alphaIndex]) * piece[pointIndex - 1].W);
                            piece[pointIndex] = blended;
                            pointIndex--;
                        }
                        if (pieceEndKnot < lastKnotIndex)
                        {
                            // The last point after each insertion step is also the start of the
                            // next piece, so it is saved into nextPieceStart.
                            nextPieceStart[saveIndex] = (LORDERIAPointEx) piece[p].Clone();
                        }
                    }
                }
                numberOfBeziers++;
                newControlPoints.Add(piece);
                piece = new LORDERIAPointEx[p + 1];
                for (pointIndex = 0; pointIndex < nextPieceStart.Length; pointIndex++)
                {
                    if (nextPieceStart[pointIndex] != null)
                    {
                        piece[pointIndex] = (LORDERIAPointEx) nextPieceStart[pointIndex].Clone();
                    }
                }
                nextPieceStart = new LORDERIAPointEx[p - 1];
                if (pieceEndKnot < lastKnotIndex)
                {
                    pointIndex = p - multiplicity;
                    while (pointIndex <= p)
                    {
                        sourceIndex = (pieceEndKnot - p) + pointIndex;
                        if ((pointIndex >= 0) && (sourceIndex < currentControlPoints.Length))
                        {
                            piece[pointIndex] = (LORDERIAPointEx) currentControlPoints[(pieceEndKnot - p) + pointIndex].Clone();
                        }
                        if (sourceIndex >= currentControlPoints.Length)
                        {
                            outOfControlPoints = true;
                            break;
                        }
                        pointIndex++;
                    }
                    pieceStartKnot = pieceEndKnot;
                    pieceEndKnot++;
                }
                if (outOfControlPoints)
                {
                    break;
                }
            }
        }

        public static double DotProduct(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double dx1 = x1 - x2;
            double dy1 = y1 - y2;
            double dx3 = x3 - x2;
            double dy3 = y3 - y2;
            return ((dx1 * dx3) + (dy1 * dy3));
        }

        public static bool DoubleEQ(double a, double b)
        {
            double tolerance = 1E-10;
            return (((a - b) - tolerance) * ((a - b) + tolerance)) <= 0.0;
        }

        public static bool DoubleEQ(double a, double b, double tolerance)
        {
            return (((a - b) - tolerance) * ((a - b) + tolerance)) <= 0.0;
        }

        public static bool DoubleIsGreater(double a, double b)
        {
            return ((float) a) > ((float) b);
        }

        public static ArrayList DrawLines(GapsTree ltree, ArrayList IsolatedEtys)
        {
            ArrayList pairs = new ArrayList();
            foreach (NodePoint point in ltree.pointList)
            {
                if (!point.added)
                {
                    point.added = true;
                    ltree.searchNode = point;
                    ltree.maxX = point.X + ltree.threasHold;
                    ltree.minX = point.X - ltree.threasHold;
                    ltree.maxY = point.Y + ltree.threasHold;
                    ltree.minY = point.Y - ltree.threasHold;
                    ltree.range(ltree.root, true);
                    NodePoint partner = ltree.nearest();
                    bool noPartner = true;
                    if (partner != null)
                    {
                        double partnerX = partner.X;
                        double pointX = point.X;
                        double partnerY = partner.Y;
                        double pointY = point.Y;
                        for (int i = 0; i < IsolatedEtys.Count; i++)
                        {
                            int isolatedIndex = (int) IsolatedEtys[i];
                            if ((isolatedIndex == partner.index) || (isolatedIndex == point.index))
                            {
                                IsolatedEtys.RemoveAt(i);
                                i--;
                            }
                        }
                        pairs.Add(partner);
                        pairs.Add(point);
                        partner.added = true;
                        noPartner = false;
                    }
                    if (noPartner)
                    {
                        point.added = false;
                        int entityIndex = point.index;
                        bool alreadyListed = false;
                        for (int k = 0; k < IsolatedEtys.Count; k++)
                        {
                            if (((int) IsolatedEtys[k]) == entityIndex)
                            {
                                alreadyListed = true;
                                break;
                            }
                        }
                        for (int m = 0; m < pairs.Count; m++)
                        {
                            if (((NodePoint) pairs[m]).index == entityIndex)
                            {
                                alreadyListed = true;
                                break;
                            }
                        }
                        if (!alreadyListed)
                        {
                            IsolatedEtys.Add(entityIndex);
                        }
                    }
                }
            }
            return pairs;
        }

        public static bool EllipticalArcLineExtension(LORDERIAEllipse ellipArc, LORDERIALine line, Extreme extremeOffistEty, Extreme extremeOfSecondEty)
        {
            bool extended = false;
            ArrayList thetaList = new ArrayList();
            double jointX = 0.0;
            double jointY = 0.0;
            LineEllipticArcIntersection(line, ellipArc, thetaList);
            if (thetaList.Count > 0)
            {
                if (extremeOfSecondEty == Extreme.START)
                {
                    double bestStartT = 1.0;
                    double candidateStartT = 0.0;
                    for (int i = 0; i < thetaList.Count; i++)
                    {
                        candidateStartT = (double) thetaList[i];
                        if (candidateStartT <= 0.0)
                        {
                            if (bestStartT == 1.0)
                            {
                                bestStartT = candidateStartT;
                            }
                            else if (candidateStartT > bestStartT)
                            {
                                bestStartT = candidateStartT;
                            }
                        }
                    }
                    if (bestStartT != 1.0)
                    {
                        extended = true;
                        jointX = (bestStartT * (line.EndPoint.X - line.StartPoint.X)) + line.StartPoint.X;
                        jointY = (bestStartT * (line.EndPoint.Y - line.StartPoint.Y)) + line.StartPoint.Y;
                        line.StartPoint.X = jointX;
                        line.StartPoint.Y = jointY;
                    }
                }
                else
                {
                    double bestEndT = -1.0;
                    double candidateEndT = 0.0;
                    for (int j = 0; j < thetaList.Count; j++)
                    {
                        candidateEndT = (double) thetaList[j];
                        if (candidateEndT >= 1.0)
                        {
                            if (bestEndT == -1.0)
                            {
                                bestEndT = candidateEndT;
                            }
                            else if (candidateEndT < bestEndT)
                            {
                                bestEndT = candidateEndT;
                            }
                        }
                    }
                    if (bestEndT != -1.0)
                    {
                        extended = true;
                        jointX = (bestEndT * (line.EndPoint.X - line.StartPoint.X)) + line.StartPoint.X;
                        jointY = (bestEndT * (line.EndPoint.Y - line.StartPoint.Y)) + line.StartPoint.Y;
                        line.EndPoint.X = jointX;
                        line.EndPoint.Y = jointY;
                    }
                }
            }
            if (extended)
            {
                double angle = AngleOfPointOnEllipse(jointX, jointY, ellipArc);
                if (extremeOffistEty == Extreme.START)
                {
                    ellipArc.StartParam = angle;
                    return extended;
                }
                ellipArc.EndParam = angle;
            }
            return extended;
        }

        private static void EllipticalArcLineIntersection(LORDERIAEllipse ellipticalArc, LORDERIALine line, ArrayList thetaList)
        {
            double dx = 0.0;
            double dy = 0.0;
            double startDx = 0.0;
            double startDy = 0.0;
            double quadA = 0.0;
            double majorRadius = 0.0;
            double minorRadius = 0.0;
            float tolerance = 0f;
            LORDERIALine rotatedLine = (LORDERIALine) line.Clone();
            double majorAngle = Math.Atan2(ellipticalArc.EndMajorPoint.Y, ellipticalArc.EndMajorPoint.X);
            double sweepAngle = CalculateSweepAngle(ellipticalArc);
            double majorDegrees = (majorAngle * 180.0) / Math.PI;
            rotatedLine.SetNewAngle(-majorDegrees);
            LORDERIAEllipse eArc = (LORDERIAEllipse) ellipticalArc.Clone();
            eArc.SetNewAngle(-majorDegrees);
            majorRadius = Math.Sqrt((eArc.EndMajorPoint.X * eArc.EndMajorPoint.X) + (eArc.EndMajorPoint.Y * eArc.EndMajorPoint.Y));
            minorRadius = eArc.RatioMinorMajor * majorRadius;
            dx = rotatedLine.EndPoint.X - rotatedLine.StartPoint.X;
            dy = rotatedLine.EndPoint.Y - rotatedLine.StartPoint.Y;
            startDx = rotatedLine.StartPoint.X - eArc.CenterPoint.X;
            startDy = rotatedLine.StartPoint.Y - eArc.CenterPoint.Y;
            quadA = (minorRadius * minorRadius) * dx * dx + (majorRadius * majorRadius) * dy * dy;
            double quadB = ((minorRadius * minorRadius) * 2.0 * dx * startDx) + ((majorRadius * majorRadius) * 2.0 * dy * startDy);
            double quadC = ((minorRadius * minorRadius) * startDx * startDx) + ((majorRadius * majorRadius) * startDy * startDy) - ((majorRadius * majorRadius) * minorRadius * minorRadius);
            double[] coefficients = new double[] { quadA, quadB, quadC };
            double[] rootRealParts = new double[2];
            double[] rootImaginaryParts = new double[2];
            if ((quadA != 0.0) || (quadB != 0.0))
            {
                // FindRoot's real parts go into rootRealParts and its imaginary parts into
                // rootImaginaryParts.
                FindRoot(coefficients, 2, out rootRealParts, out rootImaginaryParts);
                for (int i = 0; i < 2; i++)
                {
                    if (rootImaginaryParts[i] == 0.0)
                    {
                        double t = rootRealParts[i];
                        if ((t >= 0.0) && (t <= 1.0))
                        {
                            double cosTheta = ((t * dx) + startDx) / majorRadius;
                            double sinTheta = ((t * dy) + startDy) / minorRadius;
                            double theta = Math.Atan2(sinTheta, cosTheta);
                            if (!AngleOnOrInsideRange(theta, eArc.StartParam, sweepAngle, 1E-06f))
                            {
                                AddThetaToThetaList(theta, thetaList, eArc.StartParam, sweepAngle, tolerance);
                            }
                        }
                    }
                }
            }
        }

        public static void ExtractBezierFromSpline(LORDERIASpline spline, ArrayList curves)
        {
            int length = spline.ControlPoints.Length;
            double[] knots = spline.Knots;
            LORDERIAPointEx[] controlPoints = spline.ControlPoints;
            if (length < 4)
            {
                LORDERIAPointEx endPoint;
                double midX;
                double midY;
                LORDERIAPointEx startPoint;
                double firstDx;
                double firstDy;
                double secondDx;
                double secondDy;
                LORDERIAPointEx segmentStart;
                LORDERIAPointEx midPoint;
                double quadFirstDx;
                double quadFirstDy;
                double quadSecondDx;
                double quadSecondDy;
                LORDERIAPointEx segmentEnd;
                LORDERIAPointEx quadStart;
                LORDERIAPointEx quadControl;
                LORDERIAPointEx[] bezierPoints = new LORDERIAPointEx[4];
                switch (length)
                {
                    case 1:
                        bezierPoints[3] = endPoint = controlPoints[0];
                        bezierPoints[2] = startPoint = endPoint;
                        bezierPoints[0] = bezierPoints[1] = startPoint;
                        break;

                    case 2:
                        midX = (controlPoints[0].X + controlPoints[1].X) / 2.0;
                        midY = (controlPoints[0].Y + controlPoints[1].Y) / 2.0;
                        firstDx = 0.66666666666666663 * (midX - controlPoints[0].X);
                        firstDy = 0.66666666666666663 * (midY - controlPoints[0].Y);
                        secondDx = (0.66666666666666663 * (midX - controlPoints[0].X)) + (0.33333333333333331 * (controlPoints[1].X - controlPoints[0].X));
                        secondDy = (0.66666666666666663 * (midY - controlPoints[0].Y)) + (0.33333333333333331 * (controlPoints[1].Y - controlPoints[0].Y));
                        segmentStart = controlPoints[0];
                        midPoint = new LORDERIAPointEx(midX, midY);
                        segmentEnd = controlPoints[1];
                        bezierPoints[0] = segmentStart;
                        bezierPoints[1] = new LORDERIAPointEx(segmentStart.X + firstDx, segmentStart.Y + firstDy);
                        bezierPoints[2] = new LORDERIAPointEx(segmentStart.X + secondDx, segmentStart.Y + secondDy);
                        bezierPoints[3] = segmentEnd;
                        break;

                    case 3:
                        quadStart = controlPoints[0];
                        quadControl = controlPoints[1];
                        endPoint = controlPoints[2];
                        quadFirstDx = 0.66666666666666663 * (quadControl.X - quadStart.X);
                        quadFirstDy = 0.66666666666666663 * (quadControl.Y - quadStart.Y);
                        quadSecondDx = (0.66666666666666663 * (quadControl.X - quadStart.X)) + (0.33333333333333331 * (endPoint.X - quadStart.X));
                        quadSecondDy = (0.66666666666666663 * (quadControl.Y - quadStart.Y)) + (0.33333333333333331 * (endPoint.Y - quadStart.Y));
                        bezierPoints[0] = quadStart;
                        bezierPoints[1] = new LORDERIAPointEx(quadStart.X + quadFirstDx, quadStart.Y + quadFirstDy);
                        bezierPoints[2] = new LORDERIAPointEx(quadStart.X + quadSecondDx, quadStart.Y + quadSecondDy);
                        bezierPoints[3] = endPoint;
                        break;
                }
                LORDERIADeg3Bezier bezier = new LORDERIADeg3Bezier(bezierPoints) {
                    Thickness = spline.Thickness
                };
                bezier.SetLineCapType(spline.GetLineCapType());
                bezier.SetLineJoinType(spline.GetLineJoinType());
                curves.Add(bezier);
            }
            else
            {
                GenerateDegree3BezierPieces(spline, curves);
            }
        }

        public static void ExtractBezierFromSplineOld(LORDERIASpline spline, ArrayList curves)
        {
            int p = 3;
            int splitKnotIndex = p + 1;
            double splitKnot = spline.Knots[splitKnotIndex];
            int multiplicity = 1;
            bool foundDifferentKnot = false;
            // multiplicity counts how many times knots[p+1] repeats. Equal to p+1 means the first piece is
            // already a Bezier.
            while ((splitKnotIndex + multiplicity) < spline.Knots.Length)
            {
                if (foundDifferentKnot)
                {
                    break;
                }
                if (spline.Knots[(splitKnotIndex + multiplicity) - 1] != spline.Knots[splitKnotIndex + multiplicity])
                {
                    foundDifferentKnot = true;
                }
                else
                {
                    multiplicity++;
                }
            }
            if (multiplicity == splitKnotIndex)
            {
                LORDERIAPointEx[] qSplinePts = new LORDERIAPointEx[4];
                for (int i = 0; i < splitKnotIndex; i++)
                {
                    qSplinePts[i] = new LORDERIAPointEx {
                        X = spline.ControlPoints[i].X,
                        Y = spline.ControlPoints[i].Y,
                        W = spline.ControlPoints[i].W
                    };
                }
                curves.Add(new LORDERIADeg3Bezier(qSplinePts));
                if (spline.ControlPoints.Length > 5)
                {
                    LORDERIASpline remainingSpline = new LORDERIASpline();
                    LORDERIAPointEx[] controlPoints = new LORDERIAPointEx[(spline.ControlPoints.Length - p) - 1];
                    for (int j = p + 1; j < spline.ControlPoints.Length; j++)
                    {
                        controlPoints[j - (p + 1)] = new LORDERIAPointEx {
                            X = spline.ControlPoints[j].X,
                            Y = spline.ControlPoints[j].Y,
                            W = spline.ControlPoints[j].W
                        };
                    }
                    double[] knots = new double[spline.Knots.Length - 4];
                    for (int k = 0; k < (spline.Knots.Length - 4); k++)
                    {
                        knots[k] = spline.Knots[k + 4];
                    }
                    remainingSpline.ControlPoints = controlPoints;
                    remainingSpline.Knots = knots;
                    ExtractBezierFromSpline(remainingSpline, curves);
                }
                else if (spline.ControlPoints.Length == 5)
                {
                    LORDERIAPointEx[] piecePoints = new LORDERIAPointEx[4];
                    for (int m = 0; m < (p + 1); m++)
                    {
                        piecePoints[m] = new LORDERIAPointEx {
                            X = spline.ControlPoints[m].X,
                            Y = spline.ControlPoints[m].Y,
                            W = spline.ControlPoints[m].W
                        };
                    }
                    curves.Add(new LORDERIADeg3Bezier(piecePoints));
                }
            }
            else if (multiplicity < splitKnotIndex)
            {
                ArrayList oldPoints = new ArrayList();
                ArrayList leftEdgePoints = new ArrayList();
                ArrayList newPoints = new ArrayList();
                ArrayList rightEdgePoints = new ArrayList();
                // Multiplicity below p+1: the knot is inserted until full, collecting the new left
                // edge in leftEdgePoints and the new right edge in rightEdgePoints.
                for (int n = splitKnotIndex - p; n <= (splitKnotIndex - multiplicity); n++)
                {
                    LORDERIAPointEx item = new LORDERIAPointEx {
                        X = spline.ControlPoints[n].X,
                        Y = spline.ControlPoints[n].Y,
                        W = spline.ControlPoints[n].W
                    };
                    oldPoints.Add(item);
                }
                for (int i = 0; i < 2; i++)
                {
                    LORDERIAPointEx leftEdgePoint = new LORDERIAPointEx {
                        X = spline.ControlPoints[i].X,
                        Y = spline.ControlPoints[i].Y,
                        W = spline.ControlPoints[i].W
                    };
                    leftEdgePoints.Add(leftEdgePoint);
                }
                for (int offset = 0; offset <= multiplicity; offset++)
                {
                    LORDERIAPointEx rightEdgePoint = new LORDERIAPointEx {
                        X = spline.ControlPoints[splitKnotIndex - offset].X,
                        Y = spline.ControlPoints[splitKnotIndex - offset].Y,
                        W = spline.ControlPoints[splitKnotIndex - offset].W
                    };
                    rightEdgePoints.Add(rightEdgePoint);
                }
                for (int pass = 1; pass < ((p - multiplicity) + 1); pass++)
                {
                    newPoints.Clear();
                    for (int pointIndex = (splitKnotIndex - p) + pass; pointIndex < ((splitKnotIndex - multiplicity) + 1); pointIndex++)
                    {
                        double alpha = (splitKnot - spline.Knots[pointIndex]) / (spline.Knots[(pointIndex + p) - pass + 1] - spline.Knots[pointIndex]);
                        LORDERIAPointEx item = new LORDERIAPointEx();
                        LORDERIAPointEx previousPoint = (LORDERIAPointEx) oldPoints[pointIndex - splitKnotIndex + p - pass];
                        LORDERIAPointEx nextPoint = (LORDERIAPointEx) oldPoints[(pointIndex - splitKnotIndex + p - pass) + 1];
                        item.W = ((1.0 - alpha) * previousPoint.W) + (alpha * nextPoint.W);
                        item.X = ((1.0 - alpha) * previousPoint.X * previousPoint.W) + (alpha * nextPoint.X * nextPoint.W);
                        item.X /= item.W;
                        item.Y = ((1.0 - alpha) * previousPoint.Y * previousPoint.W) + (alpha * nextPoint.Y * nextPoint.W);
                        item.Y /= item.W;
                        newPoints.Add(item);
                    }
                    LORDERIAPointEx leftPoint = new LORDERIAPointEx();
                    leftPoint.W = ((LORDERIAPointEx) newPoints[0]).W;
                    leftPoint.X = ((LORDERIAPointEx) newPoints[0]).X;
                    leftPoint.Y = ((LORDERIAPointEx) newPoints[0]).Y;
                    leftEdgePoints.Add(leftPoint);
                    LORDERIAPointEx rightPoint = new LORDERIAPointEx();
                    rightPoint.W = ((LORDERIAPointEx) newPoints[newPoints.Count - 1]).W;
                    rightPoint.X = ((LORDERIAPointEx) newPoints[newPoints.Count - 1]).X;
                    rightPoint.Y = ((LORDERIAPointEx) newPoints[newPoints.Count - 1]).Y;
                    rightEdgePoints.Add(rightPoint);
                    oldPoints.Clear();
                    oldPoints = (ArrayList) newPoints.Clone();
                }
                LORDERIAPointEx[] leftPiecePoints = new LORDERIAPointEx[leftEdgePoints.Count];
                for (int i = 0; i <= (leftEdgePoints.Count - 1); i++)
                {
                    leftPiecePoints[i] = new LORDERIAPointEx {
                        X = ((LORDERIAPointEx) leftEdgePoints[i]).X,
                        Y = ((LORDERIAPointEx) leftEdgePoints[i]).Y,
                        W = ((LORDERIAPointEx) leftEdgePoints[i]).W
                    };
                }
                curves.Add(new LORDERIADeg3Bezier(leftPiecePoints));
                rightEdgePoints.Reverse();
                if (spline.ControlPoints.Length > 5)
                {
                    LORDERIASpline remainingSpline = new LORDERIASpline();
                    LORDERIAPointEx[] controlPoints = new LORDERIAPointEx[spline.ControlPoints.Length - 1];
                    for (int i = 0; i < rightEdgePoints.Count; i++)
                    {
                        controlPoints[i] = new LORDERIAPointEx {
                            X = ((LORDERIAPointEx) rightEdgePoints[i]).X,
                            Y = ((LORDERIAPointEx) rightEdgePoints[i]).Y,
                            W = ((LORDERIAPointEx) rightEdgePoints[i]).W
                        };
                    }
                    for (int pointIndex = rightEdgePoints.Count + 1; pointIndex < spline.ControlPoints.Length; pointIndex++)
                    {
                        controlPoints[pointIndex - 1] = new LORDERIAPointEx {
                            X = spline.ControlPoints[pointIndex].X,
                            Y = spline.ControlPoints[pointIndex].Y,
                            W = spline.ControlPoints[pointIndex].W
                        };
                    }
                    double[] knots = new double[spline.Knots.Length - 1];
                    for (int i = 0; i <= p; i++)
                    {
                        knots[i] = spline.Knots[splitKnotIndex];
                    }
                    for (int knotIndex = p + 2; knotIndex < spline.Knots.Length; knotIndex++)
                    {
                        knots[knotIndex - 1] = spline.Knots[knotIndex];
                    }
                    remainingSpline.ControlPoints = controlPoints;
                    remainingSpline.Knots = knots;
                    ExtractBezierFromSpline(remainingSpline, curves);
                }
                else if (spline.ControlPoints.Length == 5)
                {
                    LORDERIAPointEx[] rightPiecePoints = new LORDERIAPointEx[rightEdgePoints.Count];
                    for (int i = 0; i < rightEdgePoints.Count; i++)
                    {
                        rightPiecePoints[i] = new LORDERIAPointEx {
                            X = ((LORDERIAPointEx) rightEdgePoints[i]).X,
                            Y = ((LORDERIAPointEx) rightEdgePoints[i]).Y,
                            W = ((LORDERIAPointEx) rightEdgePoints[i]).W
                        };
                    }
                    curves.Add(new LORDERIADeg3Bezier(rightPiecePoints));
                }
            }
        }

        private static void FindEigenValues(double[,] hessMatrix, int degreeOfMat, double[] wr, double[] wi)
        {
            double num2 = 0.0;
            double num3 = 0.0;
            double num4 = 0.0;
            double matrixNorm = 0.0;
            // matrixNorm stands in when both diagonal entries next to a
            // subdiagonal entry are zero, in the test that decides the entry is small enough.
            for (int i = 0; i < degreeOfMat; i++)
            {
                for (int normColumn = Math.Max(i - 1, 0); normColumn < degreeOfMat; normColumn++)
                {
                    matrixNorm += Math.Abs(hessMatrix[i, normColumn]);
                }
            }
            int j = degreeOfMat;
            double shiftTotal = 0.0;
            while (j >= 1)
            {
                int a;
                int iterations = 0;
                do
                {
                    double num17 = 0.0;
                    a = j - 1;
                    while (a >= 1)
                    {
                        num17 = Math.Abs(hessMatrix[a - 1, a - 1]) + Math.Abs(hessMatrix[a, a]);
                        if (num17 == 0.0)
                        {
                            num17 = matrixNorm;
                        }
                        if ((Math.Abs(hessMatrix[a, a - 1]) + num17) == num17)
                        {
                            break;
                        }
                        a--;
                    }
                    a++;
                    double num23 = hessMatrix[j - 1, j - 1];
                    // A 1x1 block gives one real eigenvalue. shiftTotal adds back the shifts taken
                    // so far.
                    if (a == j)
                    {
                        wr[j - 1] = num23 + shiftTotal;
                        wi[j - 1] = 0.0;
                        j--;
                    }
                    else
                    {
                        double num14 = 0.0;
                        double x = hessMatrix[j - 2, j - 2];
                        double num13 = hessMatrix[j - 1, j - 2] * hessMatrix[j - 2, j - 1];
                        if (a == (j - 1))
                        {
                            num3 = 0.5 * (x - num23);
                            num4 = (num3 * num3) + num13;
                            num14 = Math.Sqrt(Math.Abs(num4));
                            num23 += shiftTotal;
                            if (num4 >= 0.0)
                            {
                                double num15 = (num3 >= 0.0) ? Math.Abs(num14) : -Math.Abs(num14);
                                num14 = num3 + num15;
                                wr[j - 1] = wr[j - 2] = num23 + num14;
                                if (num14 != 0.0)
                                {
                                    wr[j - 1] = num23 - (num13 / num14);
                                }
                                wi[j - 1] = wi[j - 2] = 0.0;
                            }
                            else
                            {
                                wr[j - 1] = wr[j - 2] = num23 + num3;
                                wi[j - 1] = num14;
                                wi[j - 2] = -num14;
                            }
                            j -= 2;
                        }
                        else
                        {
                            switch (iterations)
                            {
                                case 10:
                                case 20:
                                    shiftTotal += num23;
                                    for (int diagonal = 0; diagonal < j; diagonal++)
                                    {
                                        hessMatrix[diagonal, diagonal] -= num23;
                                    }
                                    num17 = Math.Abs(hessMatrix[j - 1, j - 2]) + Math.Abs(hessMatrix[j - 2, j - 3]);
                                    x = num23 = 0.75 * num17;
                                    num13 = -0.4375 * num17 * num17;
                                    break;
                            }
                            iterations++;
                            int k = j - 3;
                            while (k >= (a - 1))
                            {
                                num14 = hessMatrix[k, k];
                                num2 = num23 - num14;
                                num17 = x - num14;
                                num3 = (((num2 * num17) - num13) / hessMatrix[k + 1, k]) + hessMatrix[k, k + 1];
                                num4 = ((hessMatrix[k + 1, k + 1] - num14) - num2) - num17;
                                num2 = hessMatrix[k + 2, k + 1];
                                num17 = (Math.Abs(num3) + Math.Abs(num4)) + Math.Abs(num2);
                                num3 /= num17;
                                num4 /= num17;
                                num2 /= num17;
                                if (k == (a - 1))
                                {
                                    break;
                                }
                                double num27 = Math.Abs(hessMatrix[k, k - 1]) * (Math.Abs(num4) + Math.Abs(num2));
                                double num28 = Math.Abs(num3) * ((Math.Abs(hessMatrix[k - 1, k - 1]) + Math.Abs(num14)) + Math.Abs(hessMatrix[k + 1, k + 1]));
                                if ((num27 + num28) == num28)
                                {
                                    break;
                                }
                                k--;
                            }
                            for (int m = k + 2; m < j; m++)
                            {
                                hessMatrix[m, m - 2] = 0.0;
                                if (m != (k + 2))
                                {
                                    hessMatrix[m, m - 3] = 0.0;
                                }
                            }
                            for (int n = k; n < (j - 1); n++)
                            {
                                if (n != k)
                                {
                                    num3 = hessMatrix[n, n - 1];
                                    num4 = hessMatrix[n + 1, n - 1];
                                    num2 = 0.0;
                                    if (n != (j - 2))
                                    {
                                        num2 = hessMatrix[n + 2, n - 1];
                                    }
                                    num23 = (Math.Abs(num3) + Math.Abs(num4)) + Math.Abs(num2);
                                    if (num23 != 0.0)
                                    {
                                        num3 /= num23;
                                        num4 /= num23;
                                        num2 /= num23;
                                    }
                                }
                                num17 = Sign(Math.Sqrt(((num3 * num3) + (num4 * num4)) + (num2 * num2)), num3);
                                if (num17 != 0.0)
                                {
                                    if (n == k)
                                    {
                                        if ((a - 1) != k)
                                        {
                                            hessMatrix[n, n - 1] = -hessMatrix[n, n - 1];
                                        }
                                    }
                                    else
                                    {
                                        hessMatrix[n, n - 1] = -num17 * num23;
                                    }
                                    num3 += num17;
                                    num23 = num3 / num17;
                                    x = num4 / num17;
                                    num14 = num2 / num17;
                                    num4 /= num3;
                                    num2 /= num3;
                                    for (int column = n; column < j; column++)
                                    {
                                        num3 = hessMatrix[n, column] + (num4 * hessMatrix[n + 1, column]);
                                        if (n != (j - 2))
                                        {
                                            num3 += num2 * hessMatrix[n + 2, column];
                                            hessMatrix[n + 2, column] -= num3 * num14;
                                        }
                                        hessMatrix[n + 1, column] -= num3 * x;
                                        hessMatrix[n, column] -= num3 * num23;
                                    }
                                    int lastRow = ((j - 1) < (n + 3)) ? (j - 1) : (n + 3);
                                    for (int row = a - 1; row <= lastRow; row++)
                                    {
                                        num3 = (num23 * hessMatrix[row, n]) + (x * hessMatrix[row, n + 1]);
                                        if (n != (j - 2))
                                        {
                                            num3 += num14 * hessMatrix[row, n + 2];
                                            hessMatrix[row, n + 2] -= num3 * num2;
                                        }
                                        hessMatrix[row, n + 1] -= num3 * num4;
                                        hessMatrix[row, n] -= num3;
                                    }
                                }
                            }
                        }
                    }
                }
                while (a < (j - 1));
            }
        }

        public static bool FindExtents(IEntityDocumentAccess docAccess, LORDERIAPointEx lowerLeftPt, LORDERIAPointEx upperRightPt)
        {
            LORDERIAPointEx startPt = new LORDERIAPointEx();
            LORDERIAPointEx endPt = new LORDERIAPointEx();
            bool isFirst = true;
            foreach (LORDERIALayer layer in docAccess.GetObjectList(EN_ListType.LAYER))
            {
                foreach (LORDERIAEntity entity in layer.EntityList)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        lowerLeftPt.X = double.PositiveInfinity;
                        lowerLeftPt.Y = double.PositiveInfinity;
                        upperRightPt.X = double.NegativeInfinity;
                        upperRightPt.Y = double.NegativeInfinity;
                    }
                    if (entity.FindExtents(startPt, endPt))
                    {
                        lowerLeftPt.X = Math.Min(lowerLeftPt.X, startPt.X);
                        lowerLeftPt.Y = Math.Min(lowerLeftPt.Y, startPt.Y);
                        upperRightPt.X = Math.Max(upperRightPt.X, endPt.X);
                        upperRightPt.Y = Math.Max(upperRightPt.Y, endPt.Y);
                    }
                }
            }
            if (((isFirst || double.IsPositiveInfinity(lowerLeftPt.X)) || double.IsPositiveInfinity(lowerLeftPt.Y)) || double.IsNegativeInfinity(upperRightPt.X))
            {
                return false;
            }
            return !double.IsNegativeInfinity(upperRightPt.Y);
        }

        public static bool FindExtents(ArrayList entityList, LORDERIAPointEx lowerLeftPt, LORDERIAPointEx upperRightPt)
        {
            LORDERIAPointEx startPt = new LORDERIAPointEx();
            LORDERIAPointEx endPt = new LORDERIAPointEx();
            bool isFirst = true;
            foreach (LORDERIAEntity entity in entityList)
            {
                if (isFirst)
                {
                    isFirst = false;
                    lowerLeftPt.X = double.PositiveInfinity;
                    lowerLeftPt.Y = double.PositiveInfinity;
                    upperRightPt.X = double.NegativeInfinity;
                    upperRightPt.Y = double.NegativeInfinity;
                }
                if (entity.FindExtents(startPt, endPt))
                {
                    lowerLeftPt.X = Math.Min(lowerLeftPt.X, startPt.X);
                    lowerLeftPt.Y = Math.Min(lowerLeftPt.Y, startPt.Y);
                    upperRightPt.X = Math.Max(upperRightPt.X, endPt.X);
                    upperRightPt.Y = Math.Max(upperRightPt.Y, endPt.Y);
                }
            }
            if (((isFirst || double.IsPositiveInfinity(lowerLeftPt.X)) || double.IsPositiveInfinity(lowerLeftPt.Y)) || double.IsNegativeInfinity(upperRightPt.X))
            {
                return false;
            }
            return !double.IsNegativeInfinity(upperRightPt.Y);
        }

        public static bool FindExtents3D(ArrayList entityList, LORDERIAPointEx lowerLeftPt, LORDERIAPointEx upperRightPt)
        {
            LORDERIAPointEx startPt = new LORDERIAPointEx();
            LORDERIAPointEx endPt = new LORDERIAPointEx();
            bool isFirst = true;
            foreach (LORDERIAEntity entity in entityList)
            {
                if (isFirst)
                {
                    isFirst = false;
                    lowerLeftPt.X = double.PositiveInfinity;
                    lowerLeftPt.Y = double.PositiveInfinity;
                    lowerLeftPt.Z = double.PositiveInfinity;
                    upperRightPt.X = double.NegativeInfinity;
                    upperRightPt.Y = double.NegativeInfinity;
                    upperRightPt.Z = double.NegativeInfinity;
                }
                if (entity.FindExtents3D(startPt, endPt))
                {
                    lowerLeftPt.X = Math.Min(lowerLeftPt.X, startPt.X);
                    lowerLeftPt.Y = Math.Min(lowerLeftPt.Y, startPt.Y);
                    lowerLeftPt.Z = Math.Min(lowerLeftPt.Z, startPt.Z);
                    upperRightPt.X = Math.Max(upperRightPt.X, endPt.X);
                    upperRightPt.Y = Math.Max(upperRightPt.Y, endPt.Y);
                    upperRightPt.Z = Math.Max(upperRightPt.Z, endPt.Z);
                }
            }
            if (((isFirst || double.IsPositiveInfinity(lowerLeftPt.X)) || double.IsPositiveInfinity(lowerLeftPt.Y)) || double.IsNegativeInfinity(upperRightPt.X))
            {
                return false;
            }
            return !double.IsNegativeInfinity(upperRightPt.Y);
        }

        public static void FindExtreamsOfElipticalArc(LORDERIAEllipse ellipticalArc, LORDERIAPointEx startPt, LORDERIAPointEx endPt)
        {
            double ratioMinorMajor = ellipticalArc.RatioMinorMajor;
            double majorX = ellipticalArc.EndMajorPoint.X;
            double majorY = ellipticalArc.EndMajorPoint.Y;
            double majorLength = Math.Sqrt((majorX * majorX) + (majorY * majorY));
            double majorCos = majorX / majorLength;
            double majorSin = majorY / majorLength;
            double cosParam = Math.Cos(ellipticalArc.StartParam);
            double sinParam = Math.Sin(ellipticalArc.StartParam);
            double rotatedCos = (majorCos * cosParam) - (majorSin * sinParam);
            double rotatedSin = (majorSin * cosParam) + (majorCos * sinParam);
            startPt.X = (ellipticalArc.CenterPoint.X + ((1.0 - ratioMinorMajor) * majorX * cosParam)) + (ratioMinorMajor * majorLength * rotatedCos);
            startPt.Y = (ellipticalArc.CenterPoint.Y + ((1.0 - ratioMinorMajor) * majorY * cosParam)) + (ratioMinorMajor * majorLength * rotatedSin);
            cosParam = Math.Cos(ellipticalArc.EndParam);
            sinParam = Math.Sin(ellipticalArc.EndParam);
            rotatedCos = (majorCos * cosParam) - (majorSin * sinParam);
            rotatedSin = (majorSin * cosParam) + (majorCos * sinParam);
            endPt.X = (ellipticalArc.CenterPoint.X + ((1.0 - ratioMinorMajor) * majorX * cosParam)) + (ratioMinorMajor * majorLength * rotatedCos);
            endPt.Y = (ellipticalArc.CenterPoint.Y + ((1.0 - ratioMinorMajor) * majorY * cosParam)) + (ratioMinorMajor * majorLength * rotatedSin);
        }

        public static ArrayList FindIsolatedPointList(ArrayList entityList, double Threshold)
        {
            ArrayList isolatedPoints = new ArrayList();
            GapsTree lineTree = new GapsTree();
            lineTree.threasHold = Threshold;
            GapsTree tree = lineTree;
            ArrayList shapesWithoutEnds = CreateTree(entityList, tree);
            ArrayList isolatedEtys = new ArrayList();
            ArrayList pairs = DrawLines(tree, isolatedEtys);
            foreach (NodePoint point in tree.pointList)
            {
                if (!point.added)
                {
                    isolatedPoints.Add(new LORDERIAPointEx(point.X, point.Y));
                }
            }
            return isolatedPoints;
        }

        public static void FindRoot(double[] coefficientArray, int degree, out double[] realPart, out double[] imaginaryPart)
        {
            realPart = new double[degree];
            imaginaryPart = new double[degree];
            if (degree == 2)
            {
                FindRootOfDegreeTwo(coefficientArray, degree, out realPart, out imaginaryPart);
            }
            else
            {
                Array.Reverse(coefficientArray);
                int bufferSize = 50;
                double[,] companionMatrix = new double[bufferSize, bufferSize];
                for (int i = 0; i < degree; i++)
                {
                    companionMatrix[0, i] = (-1.0 * coefficientArray[(degree - i) - 1]) / coefficientArray[degree];
                    for (int j = 1; j < degree; j++)
                    {
                        companionMatrix[j, i] = 0.0;
                    }
                    if (i != (degree - 1))
                    {
                        companionMatrix[i + 1, i] = 1.0;
                    }
                }
                BalancedMatrix(companionMatrix, degree);
                FindEigenValues(companionMatrix, degree, realPart, imaginaryPart);
                for (int k = 1; k < degree; k++)
                {
                    double realValue = realPart[k];
                    double imaginaryValue = imaginaryPart[k];
                    int m = k - 1;
                    while (m >= 0)
                    {
                        if (realPart[m] <= realValue)
                        {
                            break;
                        }
                        realPart[m + 1] = realPart[m];
                        imaginaryPart[m + 1] = imaginaryPart[m];
                        m--;
                    }
                    realPart[m + 1] = realValue;
                    imaginaryPart[m + 1] = imaginaryValue;
                }
            }
        }

        private static void FindRootOfDegreeTwo(double[] coefficientArray, int degree, out double[] realPart, out double[] imaginaryPart)
        {
            realPart = new double[degree];
            imaginaryPart = new double[degree];
            if (degree == 2)
            {
                double a = coefficientArray[0];
                double b = coefficientArray[1];
                double c = coefficientArray[2];
                double discriminant = (b * b) - ((4.0 * a) * c);
                if (discriminant > 0.0)
                {
                    realPart[0] = (-b + Math.Sqrt(discriminant)) / (2.0 * a);
                    realPart[1] = (-b - Math.Sqrt(discriminant)) / (2.0 * a);
                    imaginaryPart[0] = 0.0;
                    imaginaryPart[1] = 0.0;
                }
                else
                {
                    discriminant = -discriminant;
                    realPart[0] = (-1.0 * b) / (2.0 * a);
                    realPart[1] = (-1.0 * b) / (2.0 * a);
                    imaginaryPart[0] = Math.Sqrt(discriminant) / (2.0 * a);
                    imaginaryPart[1] = (-1.0 * Math.Sqrt(discriminant)) / (2.0 * a);
                }
            }
        }

        public static bool FloatEq(double value1, double value2, double tolerance)
        {
            return (((value1 - value2) - tolerance) * ((value1 - value2) + tolerance)) <= 0.0;
        }

        private static void GenerateDegree3BezierPieces(LORDERIASpline spline, ArrayList curves)
        {
            double[] knots = spline.Knots;
            LORDERIAPointEx[] controlPoints = spline.ControlPoints;
            ArrayList newControlPoints = new ArrayList();
            LORDERIAPointEx[] cubicBezierCtrlPts = new LORDERIAPointEx[4];
            int lastKnotIndex = knots.Length - 1;
            int n = controlPoints.Length - 1;
            int p = (lastKnotIndex - n) - 1;
            int numberOfBeziers = 0;
            for (int i = 0; i < controlPoints.Length; i++)
            {
                controlPoints[i].X *= controlPoints[i].W;
                controlPoints[i].Y *= controlPoints[i].W;
            }
            DecomposeSplineIntoBeziers(n, p, knots, controlPoints, ref numberOfBeziers, newControlPoints);
            switch (p)
            {
                case 2:
                {
                    LORDERIAPointEx endPoint = new LORDERIAPointEx();
                    LORDERIAPointEx startPoint = new LORDERIAPointEx();
                    for (int j = 0; j < numberOfBeziers; j++)
                    {
                        LORDERIAPointEx[] quadraticPoints = (LORDERIAPointEx[]) newControlPoints[j];
                        ConvertQuadraticToCubicBezier(quadraticPoints[0], quadraticPoints[1], quadraticPoints[2], startPoint, endPoint);
                        cubicBezierCtrlPts[0] = quadraticPoints[0];
                        cubicBezierCtrlPts[1] = startPoint;
                        cubicBezierCtrlPts[2] = endPoint;
                        cubicBezierCtrlPts[3] = quadraticPoints[2];
                        CreateDegreeThreeBeziers(cubicBezierCtrlPts, spline, curves);
                    }
                    break;
                }
                case 3:
                {
                    ArrayList list2 = new ArrayList();
                    for (int k = 0; k < numberOfBeziers; k++)
                    {
                        cubicBezierCtrlPts = (LORDERIAPointEx[]) newControlPoints[k];
                        LORDERIAPointEx[] unweightedPoints = new LORDERIAPointEx[4];
                        unweightedPoints[0] = new LORDERIAPointEx();
                        unweightedPoints[0].X = cubicBezierCtrlPts[0].X / cubicBezierCtrlPts[0].W;
                        unweightedPoints[0].Y = cubicBezierCtrlPts[0].Y / cubicBezierCtrlPts[0].W;
                        unweightedPoints[0].W = cubicBezierCtrlPts[0].W;
                        unweightedPoints[1] = new LORDERIAPointEx();
                        unweightedPoints[1].X = cubicBezierCtrlPts[1].X / cubicBezierCtrlPts[1].W;
                        unweightedPoints[1].Y = cubicBezierCtrlPts[1].Y / cubicBezierCtrlPts[1].W;
                        unweightedPoints[1].W = cubicBezierCtrlPts[1].W;
                        unweightedPoints[2] = new LORDERIAPointEx();
                        unweightedPoints[2].X = cubicBezierCtrlPts[2].X / cubicBezierCtrlPts[2].W;
                        unweightedPoints[2].Y = cubicBezierCtrlPts[2].Y / cubicBezierCtrlPts[2].W;
                        unweightedPoints[2].W = cubicBezierCtrlPts[2].W;
                        unweightedPoints[3] = new LORDERIAPointEx();
                        unweightedPoints[3].X = cubicBezierCtrlPts[3].X / cubicBezierCtrlPts[3].W;
                        unweightedPoints[3].Y = cubicBezierCtrlPts[3].Y / cubicBezierCtrlPts[3].W;
                        unweightedPoints[3].W = cubicBezierCtrlPts[3].W;
                        CreateDegreeThreeBeziers(unweightedPoints, spline, curves);
                    }
                    break;
                }
                default:
                {
                    ArrayList beziers = new ArrayList();
                    while (p > 3)
                    {
                        ReduceDegreeOfBezier(newControlPoints, p, beziers);
                        for (int m = 0; m < beziers.Count; m++)
                        {
                            newControlPoints[m] = beziers[m];
                        }
                        beziers.Clear();
                        p--;
                    }
                    for (int bezierIndex = 0; bezierIndex < numberOfBeziers; bezierIndex++)
                    {
                        cubicBezierCtrlPts = (LORDERIAPointEx[]) newControlPoints[bezierIndex];
                        CreateDegreeThreeBeziers(cubicBezierCtrlPts, spline, curves);
                    }
                    break;
                }
            }
        }

        public static double GetAngleInZeroTo2PI(double angle)
        {
            while (angle < 0.0)
            {
                angle += 6.2831854820251465;
            }
            return (float) (angle % 6.2831853071795862);
        }

        public static int GetCubicRoots(double[] coeff, double[] roots)
        {
            double a = coeff[0];
            double b = coeff[1];
            double c = coeff[2];
            double d = coeff[3];
            if (a == 0.0)
            {
                if (b == 0.0)
                {
                    double[] linearCoeff = new double[] { coeff[2], coeff[3] };
                    return GetLinearRoots(linearCoeff, roots);
                }
                double[] quadraticCoeff = new double[] { coeff[1], coeff[2], coeff[3] };
                return GetQuadraticRoots(quadraticCoeff, roots);
            }
            double bOverA = b / a;
            double cOverA = c / a;
            double dOverA = d / a;
            // Depressed cubic y^3 + p*y + q' = 0 with x = y - b/(3a). depressedP is p and minusQ is -q'.
            double depressedP = cOverA - ((bOverA * bOverA) / 3.0);
            double minusQ = ((((9.0 * cOverA) * bOverA) - (2.0 * ((bOverA * bOverA) * bOverA))) / 27.0) - dOverA;
            double discriminant = ((minusQ * minusQ) / 4.0) + (((depressedP * depressedP) * depressedP) / 27.0);
            // At or below zero there are three real roots, found with the cosine formula. This
            // branch needs depressedP < 0, or the square root inside Acos is zero.
            if (discriminant <= 0.0)
            {
                double theta = Math.Acos(((minusQ / 2.0) / Math.Sqrt(((-1.0 * ((depressedP * depressedP) * depressedP)) / 27.0))));
                double amplitude = 2.0 * Math.Sqrt((-1.0 * depressedP) / 3.0);
                roots[0] = (amplitude * Math.Cos(theta / 3.0)) - (bOverA / 3.0);
                roots[1] = (amplitude * Math.Cos((theta + 6.2831853071795862) / 3.0)) - (bOverA / 3.0);
                roots[2] = (amplitude * Math.Cos(((theta - Math.PI) - Math.PI) / 3.0)) - (bOverA / 3.0);
                return 3;
            }
            double u = (minusQ / 2.0) + Math.Sqrt(discriminant);
            double v = (minusQ / 2.0) - Math.Sqrt(discriminant);
            u = (u < 0.0) ? -Math.Pow(-u, 0.33333333333333331) : Math.Pow(u, 0.33333333333333331);
            v = (v < 0.0) ? -Math.Pow(-v, 0.33333333333333331) : Math.Pow(v, 0.33333333333333331);
            roots[0] = (((-1.0 * bOverA) / 3.0) + u) + v;
            return 1;
        }

        public static double GetEllipticArcAngle(double angle, double ratioMinorMajor)
        {
            ratioMinorMajor = 1.0 / ratioMinorMajor;
            if ((angle >= 0.0) && (angle <= 1.5707963267948966))
            {
                return Math.Atan(Math.Tan(angle) / ratioMinorMajor);
            }
            if ((angle > 1.5707963267948966) && (angle <= Math.PI))
            {
                return Math.PI + Math.Atan(Math.Tan(angle) / ratioMinorMajor);
            }
            if (((angle > Math.PI) && (angle <= 4.7123889803846897)) || ((angle > -Math.PI) && (angle <= -1.5707963267948966)))
            {
                return (Math.Atan(Math.Tan(angle) / ratioMinorMajor) + Math.PI);
            }
            return (Math.Atan(Math.Tan(angle) / ratioMinorMajor) + 6.2831853071795862);
        }

        public static void GetEndPoints(LORDERIAEntity entity, LORDERIAPointEx startPoint, LORDERIAPointEx endPoint)
        {
            switch (entity.EntityType)
            {
                case EN_EntityType.LINE:
                {
                    LORDERIALine line = (LORDERIALine) entity;
                    startPoint.X = line.StartPoint.X;
                    startPoint.Y = line.StartPoint.Y;
                    endPoint.X = line.EndPoint.X;
                    endPoint.Y = line.EndPoint.Y;
                    return;
                }
                case EN_EntityType.ARC:
                {
                    LORDERIAArc arc = (LORDERIAArc) entity;
                    double radius = arc.Radius;
                    double startParam = arc.StartParam;
                    double centerX = arc.CenterPoint.X;
                    double centerY = arc.CenterPoint.Y;
                    startPoint.X = (radius * Math.Cos(startParam)) + centerX;
                    startPoint.Y = (radius * Math.Sin(startParam)) + centerY;
                    startParam = arc.EndParam;
                    endPoint.X = (radius * Math.Cos(startParam)) + centerX;
                    endPoint.Y = (radius * Math.Sin(startParam)) + centerY;
                    return;
                }
                case EN_EntityType.ELLIPTICALARC:
                {
                    LORDERIAEllipse ellipticArc = (LORDERIAEllipse) entity;
                    FindExtreamsOfElipticalArc(ellipticArc, startPoint, endPoint);
                    return;
                }
                case EN_EntityType.LWPOLYLINE:
                {
                    ETLLWPolyLine lwPolyline = (ETLLWPolyLine) entity;
                    ArrayList entityList = lwPolyline.EntityList;
                    LORDERIAEntity firstEntity = (LORDERIAEntity) entityList[0];
                    LORDERIAEntity lastEntity = (LORDERIAEntity) entityList[entityList.Count - 1];
                    LORDERIAPointEx startPt = new LORDERIAPointEx();
                    LORDERIAPointEx endPt = new LORDERIAPointEx();
                    GetEndPoints(firstEntity, startPoint, startPt);
                    GetEndPoints(lastEntity, endPt, endPoint);
                    return;
                }
                case EN_EntityType.POLYLINE:
                {
                    LORDERIAPolyLine polyline = (LORDERIAPolyLine) entity;
                    ArrayList verticesAray = polyline.VerticesAray;
                    startPoint.X = ((LORDERIAVertex) verticesAray[0]).Vertex.X;
                    startPoint.Y = ((LORDERIAVertex) verticesAray[0]).Vertex.Y;
                    endPoint.X = ((LORDERIAVertex) verticesAray[verticesAray.Count - 1]).Vertex.X;
                    endPoint.Y = ((LORDERIAVertex) verticesAray[verticesAray.Count - 1]).Vertex.Y;
                    return;
                }
                case EN_EntityType.SPLINE:
                {
                    LORDERIASpline spline = (LORDERIASpline) entity;
                    startPoint.X = spline.ControlPoints[0].X;
                    startPoint.Y = spline.ControlPoints[0].Y;
                    endPoint.X = spline.ControlPoints[spline.NoOfControlPoints - 1].X;
                    endPoint.Y = spline.ControlPoints[spline.NoOfControlPoints - 1].Y;
                    return;
                }
            }
        }

        public static string GetFileExtension(string fName)
        {
            int dotIndex = fName.LastIndexOf(".");
            string extension = "";
            if (dotIndex > 0)
            {
                extension = fName.Substring(dotIndex + 1);
            }
            return extension;
        }

        public static int GetLinearRoots(double[] coeff, double[] roots)
        {
            double a = coeff[0];
            double b = coeff[1];
            if (a == 0.0)
            {
                return 0;
            }
            roots[0] = (-1.0 * b) / a;
            return 1;
        }

        private static void GetLogoData(string seg, string[] logoData)
        {
            char[] separator = new char[] { ',', ' ', '\t' };
            int index = 0;
            if ((seg.Length > 0) && (seg[0] != '!'))
            {
                logoData[0] = string.Empty;
                string[] strArray = seg.Split(separator);
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (strArray[i] != "")
                    {
                        logoData[index] = strArray[i];
                        index++;
                    }
                }
            }
            else
            {
                logoData[0] = string.Empty;
            }
        }

        public static int GetQuadraticRoots(double[] coeff, double[] roots)
        {
            double a = coeff[0];
            double b = coeff[1];
            double c = coeff[2];
            if (a == 0.0)
            {
                double[] linearCoeff = new double[] { coeff[1], coeff[2] };
                return GetLinearRoots(linearCoeff, roots);
            }
            double halfBOverA = b / (2.0 * a);
            double cOverA = c / a;
            double discriminant = (halfBOverA * halfBOverA) - cOverA;
            if (discriminant < 0.0)
            {
                return 0;
            }
            if (discriminant == 0.0)
            {
                roots[0] = -1.0 * halfBOverA;
                return 1;
            }
            roots[0] = (-halfBOverA + Math.Sqrt(discriminant));
            roots[1] = (-2.0 * halfBOverA) - roots[0];
            return 2;
        }

        public static int GetRoots(double[] coeff, out double[] roots, int degree)
        {
            switch (degree)
            {
                case 1:
                    roots = new double[1];
                    return GetLinearRoots(coeff, roots);

                case 2:
                    roots = new double[2];
                    return GetQuadraticRoots(coeff, roots);

                case 3:
                    roots = new double[3];
                    return GetCubicRoots(coeff, roots);
            }
            roots = null;
            return 0;
        }

        private static bool HandleCloseGapExtension(ref LORDERIAEntity firstEntity, ref LORDERIAEntity secondEntity, Extreme extremeOfFirstEty, Extreme extremeOfSecondEty)
        {
            bool extended = false;
            switch (firstEntity.EntityType)
            {
                case EN_EntityType.LINE:
                    switch (secondEntity.EntityType)
                    {
                        case EN_EntityType.LINE:
                            return LineLineExtension((LORDERIALine) firstEntity, extremeOfFirstEty, (LORDERIALine) secondEntity, extremeOfSecondEty);

                        case EN_EntityType.CIRCLE:
                        case EN_EntityType.ELLIPSE:
                            return extended;

                        case EN_EntityType.ARC:
                        {
                            LORDERIAEllipse ellipArc = new LORDERIAEllipse();
                            LORDERIAArc secondArc = (LORDERIAArc) secondEntity;
                            CreateEllipArcFromCircularArc(secondArc, ellipArc);
                            extended = EllipticalArcLineExtension(ellipArc, (LORDERIALine) firstEntity, extremeOfSecondEty, extremeOfFirstEty);
                            secondArc.StartParam = ellipArc.StartParam;
                            secondArc.EndParam = ellipArc.EndParam;
                            return extended;
                        }
                        case EN_EntityType.ELLIPTICALARC:
                            return EllipticalArcLineExtension((LORDERIAEllipse) secondEntity, (LORDERIALine) firstEntity, extremeOfSecondEty, extremeOfFirstEty);

                        case EN_EntityType.POLYLINE:
                            return LinePolylineExtension((LORDERIALine) firstEntity, extremeOfFirstEty, (LORDERIAPolyLine) secondEntity, extremeOfSecondEty);
                    }
                    return extended;

                case EN_EntityType.CIRCLE:
                case EN_EntityType.ELLIPSE:
                    return extended;

                case EN_EntityType.ARC:
                    switch (secondEntity.EntityType)
                    {
                        case EN_EntityType.LINE:
                        {
                            LORDERIAEllipse ellipse2 = new LORDERIAEllipse();
                            LORDERIAArc arc2 = (LORDERIAArc) firstEntity;
                            CreateEllipArcFromCircularArc(arc2, ellipse2);
                            extended = EllipticalArcLineExtension(ellipse2, (LORDERIALine) secondEntity, extremeOfFirstEty, extremeOfSecondEty);
                            arc2.StartParam = ellipse2.StartParam;
                            arc2.EndParam = ellipse2.EndParam;
                            return extended;
                        }
                        case EN_EntityType.CIRCLE:
                        case EN_EntityType.ELLIPSE:
                            return extended;

                        case EN_EntityType.ARC:
                            if (firstEntity != secondEntity)
                            {
                                LORDERIAArc arc = (LORDERIAArc) firstEntity;
                                LORDERIAEllipse ellipArc = new LORDERIAEllipse();
                                CreateEllipArcFromCircularArc(arc, ellipArc);
                                LORDERIAArc arc4 = (LORDERIAArc) secondEntity;
                                LORDERIAEllipse ellipse5 = new LORDERIAEllipse();
                                CreateEllipArcFromCircularArc(arc4, ellipse5);
                                extended = ArcArcExtension(ellipArc, ellipse5, extremeOfFirstEty, extremeOfSecondEty);
                                arc.StartParam = ellipArc.StartParam;
                                arc.EndParam = ellipArc.EndParam;
                                arc4.StartParam = ellipse5.StartParam;
                                arc4.EndParam = ellipse5.EndParam;
                                return extended;
                            }
                            firstEntity = CreateCircleFromCircularArc((LORDERIAArc) firstEntity);
                            return true;

                        case EN_EntityType.ELLIPTICALARC:
                        {
                            LORDERIAArc arc5 = (LORDERIAArc) firstEntity;
                            LORDERIAEllipse ellipse6 = new LORDERIAEllipse();
                            CreateEllipArcFromCircularArc(arc5, ellipse6);
                            extended = ArcArcExtension(ellipse6, (LORDERIAEllipse) secondEntity, extremeOfFirstEty, extremeOfSecondEty);
                            arc5.StartParam = ellipse6.StartParam;
                            arc5.EndParam = ellipse6.EndParam;
                            return extended;
                        }
                        case EN_EntityType.POLYLINE:
                            return PolylineArcExtension((LORDERIAPolyLine) secondEntity, extremeOfSecondEty, (LORDERIAArc) firstEntity, extremeOfFirstEty);
                    }
                    return extended;

                case EN_EntityType.ELLIPTICALARC:
                    switch (secondEntity.EntityType)
                    {
                        case EN_EntityType.LINE:
                            return EllipticalArcLineExtension((LORDERIAEllipse) firstEntity, (LORDERIALine) secondEntity, extremeOfFirstEty, extremeOfSecondEty);

                        case EN_EntityType.CIRCLE:
                        case EN_EntityType.ELLIPSE:
                            return extended;

                        case EN_EntityType.ARC:
                        {
                            LORDERIAArc secondArc = (LORDERIAArc) secondEntity;
                            LORDERIAEllipse firstEllipArc = new LORDERIAEllipse();
                            CreateEllipArcFromCircularArc(secondArc, firstEllipArc);
                            extended = ArcArcExtension((LORDERIAEllipse) firstEntity, firstEllipArc, extremeOfFirstEty, extremeOfSecondEty);
                            secondArc.StartParam = firstEllipArc.StartParam;
                            secondArc.EndParam = firstEllipArc.EndParam;
                            return extended;
                        }
                        case EN_EntityType.ELLIPTICALARC:
                            if (firstEntity != secondEntity)
                            {
                                return ArcArcExtension((LORDERIAEllipse) firstEntity, (LORDERIAEllipse) secondEntity, extremeOfFirstEty, extremeOfSecondEty);
                            }
                            firstEntity = CreateEllipseFromEllipticalArc((LORDERIAEllipse) firstEntity);
                            return true;

                        case EN_EntityType.POLYLINE:
                            return PolylineEllipticalArcExtension((LORDERIAPolyLine) secondEntity, extremeOfSecondEty, (LORDERIAEllipse) firstEntity, extremeOfFirstEty);
                    }
                    return extended;

                case EN_EntityType.POLYLINE:
                    switch (secondEntity.EntityType)
                    {
                        case EN_EntityType.LINE:
                            return PolylineLineExtension((LORDERIAPolyLine) firstEntity, extremeOfFirstEty, (LORDERIALine) secondEntity, extremeOfSecondEty);

                        case EN_EntityType.CIRCLE:
                        case EN_EntityType.ELLIPSE:
                            return extended;

                        case EN_EntityType.ARC:
                            return PolylineArcExtension((LORDERIAPolyLine) firstEntity, extremeOfFirstEty, (LORDERIAArc) secondEntity, extremeOfSecondEty);

                        case EN_EntityType.ELLIPTICALARC:
                            return PolylineEllipticalArcExtension((LORDERIAPolyLine) firstEntity, extremeOfFirstEty, (LORDERIAEllipse) secondEntity, extremeOfSecondEty);

                        case EN_EntityType.POLYLINE:
                            return PolylinePolylineExtension((LORDERIAPolyLine) firstEntity, extremeOfFirstEty, (LORDERIAPolyLine) secondEntity, extremeOfSecondEty);
                    }
                    return extended;
            }
            return extended;
        }

        private static void LineEllipticArcIntersection(LORDERIALine line, LORDERIAEllipse ellipticArc, ArrayList tList)
        {
            LORDERIALine rotatedLine = (LORDERIALine) line.Clone();
            double majorDegrees = (Math.Atan2(ellipticArc.EndMajorPoint.Y, ellipticArc.EndMajorPoint.X) * 180.0) / Math.PI;
            rotatedLine.SetNewAngle(-majorDegrees);
            LORDERIAEllipse eArc = (LORDERIAEllipse) ellipticArc.Clone();
            eArc.SetNewAngle(-majorDegrees);
            double majorRadius = Math.Sqrt((ellipticArc.EndMajorPoint.X * ellipticArc.EndMajorPoint.X) + (ellipticArc.EndMajorPoint.Y * ellipticArc.EndMajorPoint.Y));
            double minorRadius = majorRadius * eArc.RatioMinorMajor;
            LORDERIAPointEx centerPoint = (LORDERIAPointEx) eArc.CenterPoint.Clone();
            double squaredDyTerm = 0.0;
            double squaredDxTerm = 0.0;
            double linearDyTerm = 0.0;
            double linearDxTerm = 0.0;
            double radiiProductSquared = 0.0;
            double constantXTerm = 0.0;
            double constantYTerm = 0.0;
            double quadA = 0.0;
            double quadB = 0.0;
            double quadC = 0.0;
            squaredDyTerm = Math.Pow(majorRadius * (rotatedLine.EndPoint.Y - rotatedLine.StartPoint.Y), 2.0);
            squaredDxTerm = Math.Pow(minorRadius * (rotatedLine.EndPoint.X - rotatedLine.StartPoint.X), 2.0);
            linearDyTerm = ((2.0 * Math.Pow(majorRadius, 2.0)) * (rotatedLine.EndPoint.Y - rotatedLine.StartPoint.Y)) * (rotatedLine.StartPoint.Y - centerPoint.Y);
            linearDxTerm = ((2.0 * Math.Pow(minorRadius, 2.0)) * (rotatedLine.EndPoint.X - rotatedLine.StartPoint.X)) * (rotatedLine.StartPoint.X - centerPoint.X);
            radiiProductSquared = Math.Pow(minorRadius, 2.0) * Math.Pow(majorRadius, 2.0);
            constantXTerm = Math.Pow(minorRadius * (rotatedLine.StartPoint.X - centerPoint.X), 2.0);
            constantYTerm = Math.Pow(majorRadius * (rotatedLine.StartPoint.Y - centerPoint.Y), 2.0);
            quadA = squaredDyTerm + squaredDxTerm;
            quadB = linearDyTerm + linearDxTerm;
            quadC = (constantXTerm + constantYTerm) - radiiProductSquared;
            double[] coefficients = new double[] { quadA, quadB, quadC };
            double[] realPart = new double[2];
            double[] imaginaryPart = new double[2];
            if ((quadA != 0.0) || (quadB != 0.0))
            {
                FindRoot(coefficients, 2, out realPart, out imaginaryPart);
            }
            for (int i = 0; i < 2; i++)
            {
                if (imaginaryPart[i] == 0.0)
                {
                    float root = (float) realPart[i];
                    UpdateTListOfLineExtendToByArc(tList, rotatedLine, eArc, root);
                }
            }
        }

        private static bool LineLineExtension(LORDERIALine firstLine, Extreme extremeOfFirstEty, LORDERIALine secondLine, Extreme extremeOfSecondEty)
        {
            LORDERIAPointEx ln = new LORDERIAPointEx();
            return LineLineExtension(firstLine.StartPoint, firstLine.EndPoint, secondLine.StartPoint, secondLine.EndPoint, extremeOfFirstEty, extremeOfSecondEty);
        }

        private static bool LineLineExtension(LORDERIAPointEx startPt1, LORDERIAPointEx endPt1, LORDERIAPointEx startPt2, LORDERIAPointEx endPt2, Extreme extremeOfFirstEty, Extreme extremeOfSecondEty)
        {
            bool extended = false;
            double dxStarts = startPt1.X - startPt2.X;
            double dyStarts = startPt1.Y - startPt2.Y;
            double dx1 = endPt1.X - startPt1.X;
            double dy1 = endPt1.Y - startPt1.Y;
            double dx2 = endPt2.X - startPt2.X;
            double dy2 = endPt2.Y - startPt2.Y;
            double determinant = (dx2 * dy1) - (dx1 * dy2);
            if (determinant == 0.0)
            {
                return extended;
            }
            // param1 is the parameter along line 1 and param2 the one along line 2.
            double param1 = ((dxStarts * dy2) - (dyStarts * dx2)) / determinant;
            double param2 = ((dxStarts * dy1) - (dyStarts * dx1)) / determinant;
            LORDERIAPointEx joint = new LORDERIAPointEx();
            if (extremeOfFirstEty != Extreme.START)
            {
                if (param1 < 1.0)
                {
                    return extended;
                }
                if (extremeOfSecondEty == Extreme.START)
                {
                    if (param2 > 0.0)
                    {
                        return extended;
                    }
                    if (dx2 == 0.0)
                    {
                        joint.X = startPt2.X;
                    }
                    else
                    {
                        joint.X = startPt1.X + (param1 * dx1);
                    }
                    joint.Y = startPt1.Y + (param1 * dy1);
                    endPt1.X = joint.X;
                    startPt2.X = joint.X;
                    endPt1.Y = joint.Y;
                    startPt2.Y = joint.Y;
                    return true;
                }
                if (param2 < 1.0)
                {
                    return extended;
                }
                if (dx2 == 0.0)
                {
                    joint.X = startPt2.X;
                }
                else
                {
                    joint.X = startPt1.X + (param1 * dx1);
                }
                joint.Y = startPt1.Y + (param1 * dy1);
                endPt1.X = joint.X;
                endPt2.X = joint.X;
                endPt1.Y = joint.Y;
                endPt2.Y = joint.Y;
                return true;
            }
            if (param1 > 0.0)
            {
                return extended;
            }
            if (extremeOfSecondEty == Extreme.START)
            {
                if (param2 > 0.0)
                {
                    return extended;
                }
                if (dx2 == 0.0)
                {
                    joint.X = startPt2.X;
                }
                else
                {
                    joint.X = startPt1.X + (param1 * dx1);
                }
                joint.Y = startPt1.Y + (param1 * dy1);
                startPt1.X = joint.X;
                startPt2.X = joint.X;
                startPt1.Y = joint.Y;
                startPt2.Y = joint.Y;
                return true;
            }
            if (param2 < 1.0)
            {
                return extended;
            }
            if (dx2 == 0.0)
            {
                joint.X = startPt2.X;
            }
            else
            {
                joint.X = startPt1.X + (param1 * dx1);
            }
            joint.Y = startPt1.Y + (param1 * dy1);
            startPt1.X = joint.X;
            startPt1.Y = joint.Y;
            endPt2.X = joint.X;
            endPt2.Y = joint.Y;
            return true;
        }

        private static bool LinePolylineExtension(LORDERIALine firstLine, Extreme extremeOfFirstEty, LORDERIAPolyLine secondPoly, Extreme extremeOfSecondEty)
        {
            LORDERIAPointEx ln;
            LORDERIAPointEx tN;
            if (extremeOfSecondEty == Extreme.START)
            {
                ln = ((LORDERIAVertex) secondPoly.VerticesAray[0]).Vertex;
                tN = ((LORDERIAVertex) secondPoly.VerticesAray[1]).Vertex;
            }
            else
            {
                ln = ((LORDERIAVertex) secondPoly.VerticesAray[secondPoly.VerticesNo - 2]).Vertex;
                tN = ((LORDERIAVertex) secondPoly.VerticesAray[secondPoly.VerticesNo - 1]).Vertex;
            }
            return LineLineExtension(firstLine.StartPoint, firstLine.EndPoint, ln, tN, extremeOfFirstEty, extremeOfSecondEty);
        }

        public static void MakeBezierFromQBSpline(LORDERIAPointEx[] qSplinePts, LORDERIAPointEx[] bezierPts)
        {
            bezierPts[0] = qSplinePts[0];
            LORDERIAPointEx controlPoint = new LORDERIAPointEx {
                W = qSplinePts[0].W + ((2.0 * (qSplinePts[1].W - qSplinePts[0].W)) / 3.0),
                X = qSplinePts[0].X * qSplinePts[0].W + ((2.0 * ((qSplinePts[1].X * qSplinePts[1].W) - (qSplinePts[0].X * qSplinePts[0].W))) / 3.0),
                Y = qSplinePts[0].Y * qSplinePts[0].W + ((2.0 * ((qSplinePts[1].Y * qSplinePts[1].W) - (qSplinePts[0].Y * qSplinePts[0].W))) / 3.0)
            };
            bezierPts[1] = controlPoint;
            controlPoint = new LORDERIAPointEx {
                W = qSplinePts[1].W + ((qSplinePts[2].W - qSplinePts[1].W) / 3.0),
                X = qSplinePts[1].X * qSplinePts[1].W + (((qSplinePts[2].X * qSplinePts[2].W) - (qSplinePts[1].X * qSplinePts[1].W)) / 3.0),
                Y = qSplinePts[1].Y * qSplinePts[1].W + (((qSplinePts[2].Y * qSplinePts[2].W) - (qSplinePts[1].Y * qSplinePts[1].W)) / 3.0)
            };
            bezierPts[2] = controlPoint;
            bezierPts[3] = qSplinePts[2];
        }

        public static void Move(LORDERIAPointEx point, double dx, double dy)
        {
            point.X += dx;
            point.Y += dy;
        }

        public static int Partition(double[] a, int low, int high)
        {
            int i = low;
            double pivot = a[i];
            for (int j = low + 1; j <= high; j++)
            {
                if (a[j] < pivot)
                {
                    i++;
                    Swap(a, i, j);
                }
            }
            Swap(a, low, i);
            return i;
        }

        private static LORDERIAPointEx PointOnEllipseOfGivenAngle(double angle, LORDERIAEllipse ellipArc)
        {
            double majorAngle = Math.Atan2(ellipArc.EndMajorPoint.Y, ellipArc.EndMajorPoint.X);
            double majorRadius = Math.Sqrt((ellipArc.EndMajorPoint.X * ellipArc.EndMajorPoint.X) + (ellipArc.EndMajorPoint.Y * ellipArc.EndMajorPoint.Y));
            double minorRadius = ellipArc.RatioMinorMajor * majorRadius;
            double centerX = ellipArc.CenterPoint.X;
            double centerY = ellipArc.CenterPoint.Y;
            double cosMajor = Math.Cos(majorAngle);
            double sinMajor = Math.Sin(majorAngle);
            double cosAngle = Math.Cos(angle);
            double sinAngle = Math.Sin(angle);
            double pointX = (centerX + (majorRadius * cosMajor * cosAngle)) - (minorRadius * sinMajor * sinAngle);
            double pointY = (centerY + (majorRadius * sinMajor * cosAngle)) + (minorRadius * cosMajor * sinAngle);
            return new LORDERIAPointEx(pointX, pointY);
        }

        private static bool PolylineArcExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty, LORDERIAArc secondArc, Extreme extremeOfSecondEty)
        {
            LORDERIAPointEx ln;
            LORDERIAPointEx tN;
            bool extended = false;
            if (extremeOfFirstEty == Extreme.START)
            {
                ln = ((LORDERIAVertex) firstPoly.VerticesAray[0]).Vertex;
                tN = ((LORDERIAVertex) firstPoly.VerticesAray[1]).Vertex;
            }
            else
            {
                ln = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                tN = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
            }
            LORDERIAEllipse ellipArc = new LORDERIAEllipse();
            LORDERIALine line = new LORDERIALine(ln.X, ln.Y, tN.X, tN.Y);
            CreateEllipArcFromCircularArc(secondArc, ellipArc);
            extended = EllipticalArcLineExtension(ellipArc, line, extremeOfSecondEty, extremeOfFirstEty);
            ln.X = line.StartPoint.X;
            ln.Y = line.StartPoint.Y;
            tN.X = line.EndPoint.X;
            tN.Y = line.EndPoint.Y;
            secondArc.StartParam = ellipArc.StartParam;
            secondArc.EndParam = ellipArc.EndParam;
            return extended;
        }

        private static bool PolylineEllipticalArcExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty, LORDERIAEllipse secondArc, Extreme extremeOfSecondEty)
        {
            LORDERIAPointEx startPoint;
            LORDERIAPointEx endPoint;
            bool extended = false;
            if (extremeOfFirstEty == Extreme.START)
            {
                startPoint = ((LORDERIAVertex) firstPoly.VerticesAray[0]).Vertex;
                endPoint = ((LORDERIAVertex) firstPoly.VerticesAray[1]).Vertex;
            }
            else
            {
                startPoint = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                endPoint = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
            }
            LORDERIALine line = new LORDERIALine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
            extended = EllipticalArcLineExtension(secondArc, line, extremeOfSecondEty, extremeOfFirstEty);
            if (extended)
            {
                startPoint.X = line.StartPoint.X;
                startPoint.Y = line.StartPoint.Y;
                endPoint.X = line.EndPoint.X;
                endPoint.Y = line.EndPoint.Y;
            }
            return extended;
        }

        private static bool PolylineLineExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty, LORDERIALine secondLine, Extreme extremeOfSecondEty)
        {
            LORDERIAPointEx pt1;
            LORDERIAPointEx pt2;
            if (extremeOfFirstEty == Extreme.START)
            {
                pt1 = ((LORDERIAVertex) firstPoly.VerticesAray[0]).Vertex;
                pt2 = ((LORDERIAVertex) firstPoly.VerticesAray[1]).Vertex;
            }
            else
            {
                pt1 = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                pt2 = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
            }
            return LineLineExtension(pt1, pt2, secondLine.StartPoint, secondLine.EndPoint, extremeOfFirstEty, extremeOfSecondEty);
        }

        private static bool PolylinePolylineExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty, LORDERIAPolyLine secondPoly, Extreme extremeOfSecondEty)
        {
            LORDERIAPointEx pt1;
            LORDERIAPointEx pt3;
            LORDERIAPointEx startPt;
            LORDERIAPointEx endPt;
            if (extremeOfFirstEty == Extreme.START)
            {
                pt1 = ((LORDERIAVertex) firstPoly.VerticesAray[0]).Vertex;
                pt3 = ((LORDERIAVertex) firstPoly.VerticesAray[1]).Vertex;
            }
            else
            {
                pt1 = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                pt3 = ((LORDERIAVertex) firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
            }
            if (extremeOfSecondEty == Extreme.START)
            {
                startPt = ((LORDERIAVertex) secondPoly.VerticesAray[0]).Vertex;
                endPt = ((LORDERIAVertex) secondPoly.VerticesAray[1]).Vertex;
            }
            else
            {
                startPt = ((LORDERIAVertex) secondPoly.VerticesAray[secondPoly.VerticesNo - 2]).Vertex;
                endPt = ((LORDERIAVertex) secondPoly.VerticesAray[secondPoly.VerticesNo - 1]).Vertex;
            }
            return LineLineExtension(pt1, pt3, startPt, endPt, extremeOfFirstEty, extremeOfSecondEty);
        }

        private static bool ProcessWithLine(LORDERIAPointEx startPt, LORDERIAPointEx endPt, LORDERIAPointEx root, double newAngle, Extreme extremeOfFirstEty, Extreme extremeOfSecondEty, LORDERIAArc secondArc)
        {
            bool extended = false;
            double rootToStartOverRootToEnd = (root.X - startPt.X) / (root.X - endPt.X);
            double rootAlongLine = (root.X - startPt.X) / (endPt.X - startPt.X);
            if (extremeOfFirstEty == Extreme.START)
            {
                if ((rootToStartOverRootToEnd >= 0.0) && (rootAlongLine <= 0.0))
                {
                    extended = true;
                    startPt.X = root.X;
                    startPt.Y = root.Y;
                    if (extremeOfSecondEty == Extreme.START)
                    {
                        secondArc.StartParam = newAngle;
                        return extended;
                    }
                    secondArc.EndParam = newAngle;
                }
                return extended;
            }
            if ((rootToStartOverRootToEnd >= 0.0) && (rootAlongLine >= 0.0))
            {
                extended = true;
                endPt.X = root.X;
                endPt.Y = root.Y;
                if (extremeOfSecondEty == Extreme.START)
                {
                    if (secondArc.Direction == EN_EllipseDirection.CCW)
                    {
                        secondArc.StartParam = newAngle;
                        return extended;
                    }
                    secondArc.EndParam = newAngle;
                    return extended;
                }
                if (secondArc.Direction == EN_EllipseDirection.CCW)
                {
                    secondArc.EndParam = newAngle;
                    return extended;
                }
                secondArc.StartParam = newAngle;
            }
            return extended;
        }

        public static void QuickSort(double[] a, int low, int high)
        {
            if (low < high)
            {
                int pivotIndex = Partition(a, low, high);
                QuickSort(a, low, pivotIndex - 1);
                QuickSort(a, pivotIndex + 1, high);
            }
        }

        private static LORDERIAArc ReadEntityArc(string[] logoData, LORDERIAPointEx pointLast)
        {
            LORDERIAArc arc = new LORDERIAArc();
            float endDx = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
            float endDy = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
            float centerDx = Convert.ToSingle(logoData[3], CultureInfo.CurrentCulture);
            float centerDy = Convert.ToSingle(logoData[4], CultureInfo.CurrentCulture);
            LORDERIAPointEx ptCenter = new LORDERIAPointEx(pointLast.X + centerDx, pointLast.Y + centerDy);
            double endParam = 0.0;
            double startParam = 0.0;
            arc.CenterPoint = ptCenter;
            arc.Radius = (float) Math.Sqrt(Math.Pow((double) centerDx, 2.0) + Math.Pow((double) centerDy, 2.0));
            arc.EndMajorPoint.X = arc.Radius;
            arc.EndMajorPoint.Y = 0.0;
            arc.RatioMinorMajor = 1.0;
            switch (ArcDirection(-1.0 * centerDx, -1.0 * centerDy, endDx - centerDx, endDy - centerDy))
            {
                case -1:
                    return null;

                case 1:
                    startParam = Math.Atan2((double) (-1f * centerDy), (double) (-1f * centerDx));
                    while (startParam < 0.0)
                    {
                        startParam += 6.2831853071795862;
                    }
                    endParam = Math.Atan2((double) (endDy - centerDy), (double) (endDx - centerDx));
                    while (startParam > endParam)
                    {
                        endParam += 6.2831853071795862;
                    }
                    while (startParam < endParam)
                    {
                        endParam -= 6.2831853071795862;
                    }
                    arc.StartParam = (float) startParam;
                    arc.EndParam = endParam;
                    break;

                case 2:
                    startParam = Math.Atan2((double) (-1f * centerDy), (double) (-1f * centerDx));
                    while (startParam < 0.0)
                    {
                        startParam += 6.2831853071795862;
                    }
                    endParam = Math.Atan2((double) (endDy - centerDy), (double) (endDx - centerDx));
                    while (endParam < startParam)
                    {
                        endParam += 6.2831853071795862;
                    }
                    arc.StartParam = (float) startParam;
                    arc.EndParam = (float) endParam;
                    break;

                case 3:
                    return null;
            }
            pointLast.X += endDx;
            pointLast.Y += endDy;
            return arc;
        }

        private static void ReadEntityList(ArrayList entityList)
        {
            ArrayList values = new ArrayList();
            using (StreamReader reader = new StreamReader("E:\\Entities.txt"))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    values.Add(Convert.ToDouble(line.Trim()));
                }
                LORDERIAEllipse ellipArc = new LORDERIAEllipse();
                ellipArc.CenterPoint.X = (double) values[0];
                ellipArc.CenterPoint.Y = (double) values[1];
                ellipArc.StartParam = (double) values[2];
                ellipArc.EndParam = (double) values[3];
                ellipArc.EndMajorPoint.X = (double) values[4];
                ellipArc.EndMajorPoint.Y = (double) values[5];
                ellipArc.RatioMinorMajor = (double) values[6];
                entityList.Add(ellipArc);
                ellipArc = new LORDERIAEllipse();
                ellipArc.CenterPoint.X = (double) values[7];
                ellipArc.CenterPoint.Y = (double) values[8];
                ellipArc.StartParam = (double) values[9];
                ellipArc.EndParam = (double) values[10];
                ellipArc.EndMajorPoint.X = (double) values[11];
                ellipArc.EndMajorPoint.Y = (double) values[12];
                ellipArc.RatioMinorMajor = (double) values[13];
                entityList.Add(ellipArc);
                reader.Close();
            }
        }

        private static string ReadLineFromLogo(StreamReader reader)
        {
            string line = string.Empty;
            line = reader.ReadLine();
            if (line != null)
            {
                line = line.Trim();
            }
            return line;
        }

        private static bool ReadLogoFile(StreamReader reader, out float[] cbnData, float[] boundary)
        {
            LORDERIAPointEx minPoint = new LORDERIAPointEx();
            LORDERIAPointEx maxPoint = new LORDERIAPointEx();
            minPoint.X = double.PositiveInfinity;
            minPoint.Y = double.PositiveInfinity;
            maxPoint.X = double.NegativeInfinity;
            maxPoint.Y = double.NegativeInfinity;
            string[] logoData = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            string seg = null;
            LORDERIAPointEx pointLast = new LORDERIAPointEx();
            ArrayList records = new ArrayList();
            while ((seg = ReadLineFromLogo(reader)) != null)
            {
                GetLogoData(seg, logoData);
                switch (logoData[0].ToUpper(CultureInfo.CurrentCulture))
                {
                    case "MOV":
                    case "MOVE":
                    {
                        records.Add(40f);
                        float moveDx = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
                        float moveDy = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
                        records.Add(moveDx);
                        records.Add(moveDy);
                        pointLast.X += moveDx;
                        pointLast.Y += moveDy;
                        continue;
                    }
                    case "DW":
                    case "DRAW":
                        break;

                    case "A":
                    case "ARC":
                    {
                        records.Add(42f);
                        float arcEndDx = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
                        float arcEndDy = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
                        float arcCenterDx = Convert.ToSingle(logoData[3], CultureInfo.CurrentCulture);
                        float arcCenterDy = Convert.ToSingle(logoData[4], CultureInfo.CurrentCulture);
                        records.Add(arcEndDx);
                        records.Add(arcEndDy);
                        records.Add(arcCenterDx);
                        records.Add(arcCenterDy);
                        continue;
                    }
                    default:
                    {
                        continue;
                    }
                }
                SetMaxMin(pointLast, minPoint, maxPoint);
                records.Add(41f);
                float drawDx = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
                float drawDy = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
                records.Add(drawDx);
                records.Add(drawDy);
                pointLast.X += drawDx;
                pointLast.Y += drawDy;
                SetMaxMin(pointLast, minPoint, maxPoint);
            }
            cbnData = new float[records.Count];
            for (int i = 0; i < records.Count; i++)
            {
                cbnData[i] = (float) records[i];
            }
            boundary[0] = (float) minPoint.X;
            boundary[1] = (float) minPoint.Y;
            boundary[2] = (float) maxPoint.X;
            boundary[3] = (float) maxPoint.Y;
            return true;
        }

        public static bool ReadLogoFile(string fileName, out float[] cbnData, float[] boundary)
        {
            bool result = false;
            StreamReader reader = null;
            try
            {
                if ((fileName != null) && File.Exists(fileName))
                {
                    reader = new StreamReader(fileName);
                    CultureInfo currentCulture = CultureInfo.CurrentCulture;
                    CultureInfo usCulture = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentCulture = usCulture;
                    ReadLogoFile(reader, out cbnData, boundary);
                    Thread.CurrentThread.CurrentCulture = currentCulture;
                    return true;
                }
                cbnData = new float[0];
            }
            catch (IOException)
            {
                cbnData = new float[0];
                result = false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return result;
        }

        private static void ReduceDegreeOfBezier(ArrayList beziers, int p, ArrayList Qw)
        {
            bool degreeIsEven;
            if ((p % 2) == 0)
            {
                degreeIsEven = true;
            }
            else
            {
                degreeIsEven = false;
            }
            if (p > 3)
            {
                int lastFromStart;
                double alpha;
                double oneMinusAlpha;
                for (int i = 0; i < beziers.Count; i++)
                {
                    int firstFromEnd;
                    int lastFromEnd;
                    LORDERIAPointEx[] source = (LORDERIAPointEx[]) beziers[i];
                    LORDERIAPointEx[] reduced = new LORDERIAPointEx[p];
                    int middle = (p - 1) / 2;
                    if ((p % 2) == 0)
                    {
                        lastFromStart = middle;
                    }
                    else
                    {
                        lastFromStart = middle - 1;
                    }
                    reduced[0] = new LORDERIAPointEx();
                    reduced[0].X = source[0].X;
                    reduced[0].Y = source[0].Y;
                    reduced[p - 1] = new LORDERIAPointEx();
                    reduced[p - 1].X = source[p].X;
                    reduced[p - 1].Y = source[p].Y;
                    for (int j = 1; j <= lastFromStart; j++)
                    {
                        alpha = ((double) j) / ((double) p);
                        oneMinusAlpha = 1.0 - alpha;
                        reduced[j] = new LORDERIAPointEx();
                        reduced[j].X = (source[j].X - (alpha * reduced[j - 1].X)) / oneMinusAlpha;
                        reduced[j].Y = (source[j].Y - (alpha * reduced[j - 1].Y)) / oneMinusAlpha;
                    }
                    if ((p - 2) <= (middle + 1))
                    {
                        firstFromEnd = p - 2;
                        lastFromEnd = middle + 1;
                    }
                    else
                    {
                        firstFromEnd = middle + 1;
                        lastFromEnd = p - 2;
                    }
                    for (int k = lastFromEnd; k >= firstFromEnd; k--)
                    {
                        alpha = ((double) (k + 1)) / ((double) p);
                        reduced[k] = new LORDERIAPointEx();
                        reduced[k].X = (source[k + 1].X - ((1.0 - alpha) * reduced[k + 1].X)) / alpha;
                        reduced[k].Y = (source[k + 1].Y - ((1.0 - alpha) * reduced[k + 1].Y)) / alpha;
                    }
                    if (!degreeIsEven)
                    {
                        alpha = ((double) middle) / ((double) p);
                        oneMinusAlpha = 1.0 - alpha;
                        LORDERIAPointEx estimate = new LORDERIAPointEx();
                        estimate.X = (source[middle].X - (alpha * reduced[middle - 1].X)) / oneMinusAlpha;
                        estimate.Y = (source[middle].Y - (alpha * reduced[middle - 1].Y)) / oneMinusAlpha;
                        LORDERIAPointEx fromStart = estimate;
                        alpha = ((double) (middle + 1)) / ((double) p);
                        estimate = new LORDERIAPointEx();
                        estimate.X = (source[middle + 1].X - ((1.0 - alpha) * reduced[middle + 1].X)) / alpha;
                        estimate.Y = (source[middle + 1].Y - ((1.0 - alpha) * reduced[middle + 1].Y)) / alpha;
                        LORDERIAPointEx fromEnd = estimate;
                        reduced[middle] = new LORDERIAPointEx();
                        reduced[middle].X = 0.5 * (fromStart.X + fromEnd.X);
                        reduced[middle].Y = 0.5 * (fromStart.Y + fromEnd.Y);
                    }
                    Qw.Add(reduced);
                }
            }
        }

        private static void ReversePath(LORDERIAEntity entity)
        {
            switch (entity.EntityType)
            {
                case EN_EntityType.LINE:
                {
                    LORDERIALine line = (LORDERIALine) entity;
                    LORDERIAPointEx startPoint = line.StartPoint;
                    line.StartPoint = line.EndPoint;
                    line.EndPoint = startPoint;
                    return;
                }
                case EN_EntityType.ARC:
                {
                    LORDERIAArc arc = (LORDERIAArc) entity;
                    if (arc.Direction != EN_EllipseDirection.CCW)
                    {
                        arc.Direction = EN_EllipseDirection.CCW;
                        return;
                    }
                    arc.Direction = EN_EllipseDirection.CW;
                    return;
                }
                case EN_EntityType.ELLIPTICALARC:
                {
                    LORDERIAEllipse ellipse = (LORDERIAEllipse) entity;
                    if (ellipse.Direction != EN_EllipseDirection.CCW)
                    {
                        ellipse.Direction = EN_EllipseDirection.CCW;
                        return;
                    }
                    ellipse.Direction = EN_EllipseDirection.CW;
                    return;
                }
                case EN_EntityType.LWPOLYLINE:
                {
                    ETLLWPolyLine chain = (ETLLWPolyLine) entity;
                    ArrayList entityList = chain.EntityList;
                    for (int i = 0; i < entityList.Count; i++)
                    {
                        ReversePath((LORDERIAEntity) entityList[i]);
                    }
                    entityList.Reverse();
                    return;
                }
                case EN_EntityType.POLYLINE:
                {
                    LORDERIAPolyLine polyline = (LORDERIAPolyLine) entity;
                    polyline.VerticesAray.Reverse();
                    return;
                }
                case EN_EntityType.SPLINE:
                {
                    LORDERIASpline spline = (LORDERIASpline) entity;
                    int length = spline.ControlPoints.Length;
                    LORDERIAPointEx[] controlPoints = new LORDERIAPointEx[length];
                    for (int j = 0; j < length; j++)
                    {
                        controlPoints[j] = spline.ControlPoints[length - (j + 1)];
                    }
                    spline.ControlPoints = controlPoints;
                    return;
                }
            }
        }

        public static void Rotate(double angle, LORDERIAPointEx point, LORDERIAPointEx refPoint)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            double oldX = point.X;
            double oldY = point.Y;
            point.X = (((oldX * cos) - (oldY * sin)) + (refPoint.X * (1.0 - cos))) + (refPoint.Y * sin);
            point.Y = (oldY * cos) + (oldX * sin);
            point.Y += (refPoint.Y * (1.0 - cos)) - (refPoint.X * sin);
        }

        public static void ScaleRelativeToCenterOfDrawing(ArrayList entityList, double scaleX, double scaleY)
        {
            LORDERIAPointEx lowerLeft = new LORDERIAPointEx();
            LORDERIAPointEx upperRight = new LORDERIAPointEx();
            LORDERIAPointEx startPt = new LORDERIAPointEx();
            LORDERIAPointEx endPt = new LORDERIAPointEx();
            LORDERIAPointEx center = new LORDERIAPointEx();
            bool isFirst = true;
            foreach (LORDERIAEntity entity in entityList)
            {
                if (isFirst)
                {
                    isFirst = false;
                    lowerLeft.X = double.PositiveInfinity;
                    lowerLeft.Y = double.PositiveInfinity;
                    upperRight.X = double.NegativeInfinity;
                    upperRight.Y = double.NegativeInfinity;
                }
                if (entity.FindExtents(startPt, endPt))
                {
                    lowerLeft.X = Math.Min(lowerLeft.X, startPt.X);
                    lowerLeft.Y = Math.Min(lowerLeft.Y, startPt.Y);
                    upperRight.X = Math.Max(upperRight.X, endPt.X);
                    upperRight.Y = Math.Max(upperRight.Y, endPt.Y);
                }
            }
            center.X = (lowerLeft.X + upperRight.X) / 2.0;
            center.Y = (lowerLeft.Y + upperRight.Y) / 2.0;
            LORDERIAPointEx origin = new LORDERIAPointEx();
            origin.X = 0.0;
            origin.Y = 0.0;
            LORDERIAPointEx newScalPt = origin;
            double newScalFacX = scaleX;
            double newScalFacY = scaleY;
            foreach (LORDERIAEntity scaledEntity in entityList)
            {
                scaledEntity.SetNewPos(center, newScalPt);
                scaledEntity.SetNewScaleFac(newScalFacX, newScalFacY);
                scaledEntity.SetNewPos(newScalPt, center);
            }
        }

        public static void SecoendBezToThirdBez(LORDERIAPointEx[] sourcePints, LORDERIAPointEx[] resultPoints)
        {
            resultPoints[0] = sourcePints[0];
            resultPoints[3] = sourcePints[2];
            resultPoints[1] = new LORDERIAPointEx((sourcePints[0].X / 3.0) + ((2.0 * sourcePints[1].X) / 3.0), (sourcePints[0].Y / 3.0) + ((2.0 * sourcePints[1].Y) / 3.0));
            resultPoints[2] = new LORDERIAPointEx(((2.0 * sourcePints[1].X) / 3.0) + (sourcePints[2].X / 3.0), ((2.0 * sourcePints[1].Y) / 3.0) + (sourcePints[2].Y / 3.0));
        }

        private static void SetExtreme(LORDERIAEntity entity, NodePoint node)
        {
            LORDERIAPointEx startPoint = new LORDERIAPointEx();
            LORDERIAPointEx endPoint = new LORDERIAPointEx();
            GetEndPoints(entity, startPoint, endPoint);
            if ((node.X == startPoint.X) && (node.Y == startPoint.Y))
            {
                node.extreme = Extreme.START;
            }
            else
            {
                node.extreme = Extreme.END;
            }
        }

        private static void SetMaxMin(LORDERIAPointEx pointLast, LORDERIAPointEx minPoint, LORDERIAPointEx maxPoint)
        {
            if (pointLast.X > maxPoint.X)
            {
                maxPoint.X = pointLast.X;
            }
            if (pointLast.X < minPoint.X)
            {
                minPoint.X = pointLast.X;
            }
            if (pointLast.Y > maxPoint.Y)
            {
                maxPoint.Y = pointLast.Y;
            }
            if (pointLast.Y < minPoint.Y)
            {
                minPoint.Y = pointLast.Y;
            }
        }

        private static double Sign(double a, double b)
        {
            if (b >= 0.0)
            {
                return Math.Abs(a);
            }
            return -Math.Abs(a);
        }

        public static ArrayList SplineToBeziers(LORDERIASpline spline)
        {
            ArrayList curves = new ArrayList();
            ExtractBezierFromSpline(spline, curves);
            return curves;
        }

        public static void SubdivideBezier(LORDERIAPointEx[] orgPts, out LORDERIAPointEx[] frontPts, out LORDERIAPointEx[] backPts, double t)
        {
            frontPts = new LORDERIAPointEx[4];
            backPts = new LORDERIAPointEx[4];
            if ((t <= 1.0) && (t >= 0.0))
            {
                LORDERIAPointEx ex;
                LORDERIAPointEx ex2;
                ArrayList firstLevel = new ArrayList();
                ArrayList secondLevel = new ArrayList();
                for (int i = 0; i < (orgPts.Length - 1); i++)
                {
                    ex = new LORDERIAPointEx();
                    ex2 = orgPts[i];
                    LORDERIAPointEx ex3 = orgPts[i + 1];
                    ex.W = ex2.W + (t * (ex3.W - ex2.W));
                    ex.X = (ex2.X * ex2.W) + ((t * ((ex3.X * ex3.W) - (ex2.X * ex2.W))));
                    ex.X /= ex.W;
                    ex.Y = (ex2.Y * ex2.W) + ((t * ((ex3.Y * ex3.W) - (ex2.Y * ex2.W))));
                    ex.Y /= ex.W;
                    firstLevel.Add(ex);
                }
                for (int j = 0; j < (firstLevel.Count - 1); j++)
                {
                    LORDERIAPointEx secondLevelPoint = new LORDERIAPointEx();
                    ex = (LORDERIAPointEx) firstLevel[j];
                    ex2 = (LORDERIAPointEx) firstLevel[j + 1];
                    secondLevelPoint.W = ex.W + (t * (ex2.W - ex.W));
                    secondLevelPoint.X = (ex.X * ex.W) + (t * ((ex2.X * ex2.W) - (ex.X * ex.W)));
                    secondLevelPoint.X /= secondLevelPoint.W;
                    secondLevelPoint.Y = (ex.Y * ex.W) + (t * ((ex2.Y * ex2.W) - (ex.Y * ex.W)));
                    secondLevelPoint.Y /= secondLevelPoint.W;
                    secondLevel.Add(secondLevelPoint);
                }
                LORDERIAPointEx splitPoint = new LORDERIAPointEx();
                ex = (LORDERIAPointEx) secondLevel[0];
                ex2 = (LORDERIAPointEx) secondLevel[1];
                splitPoint.W = ex.W + (t * (ex2.W - ex.W));
                splitPoint.X = (ex.X * ex.W) + ((t * ((ex2.X * ex2.W) - (ex.X * ex.W))));
                splitPoint.X /= splitPoint.W;
                splitPoint.Y = (ex.Y * ex.W) + ((t * ((ex2.Y * ex2.W) - (ex.Y * ex.W))));
                splitPoint.Y /= splitPoint.W;
                secondLevel.Add(splitPoint);
                backPts[0] = orgPts[0];
                backPts[1] = (LORDERIAPointEx) firstLevel[0];
                backPts[2] = (LORDERIAPointEx) secondLevel[0];
                backPts[3] = (LORDERIAPointEx) secondLevel[2];
                frontPts[0] = (LORDERIAPointEx) secondLevel[2];
                frontPts[1] = (LORDERIAPointEx) secondLevel[1];
                frontPts[2] = (LORDERIAPointEx) firstLevel[2];
                frontPts[3] = orgPts[3];
            }
        }

        public static void Swap(double[] a, int i, int j)
        {
            double value = a[i];
            a[i] = a[j];
            a[j] = value;
        }

        public static LORDERIAPointEx TransformToRS(LORDERIAPointEx pt, LORDERIAPointEx[] P)
        {
            LORDERIAPointEx transformed = new LORDERIAPointEx();
            transformed.X = (((pt.X - P[0].X) * (P[1].X - P[0].X)) + ((pt.Y - P[0].Y) * (P[1].Y - P[0].Y))) / Math.Sqrt((((P[1].X - P[0].X) * (P[1].X - P[0].X)) + ((P[1].Y - P[0].Y) * (P[1].Y - P[0].Y))));
            transformed.Y = (((pt.X - P[0].X) * (P[1].Y - P[0].Y)) - ((pt.Y - P[0].Y) * (P[1].X - P[0].X))) / Math.Sqrt((((P[1].X - P[0].X) * (P[1].X - P[0].X)) + ((P[1].Y - P[0].Y) * (P[1].Y - P[0].Y))));
            return transformed;
        }

        private static void UpdateTListOfLineExtendToByArc(ArrayList tList, LORDERIALine extendLine, LORDERIAEllipse boundaryArc, double t)
        {
            double majorRadius = Math.Sqrt((boundaryArc.EndMajorPoint.X * boundaryArc.EndMajorPoint.X) + (boundaryArc.EndMajorPoint.Y * boundaryArc.EndMajorPoint.Y));
            double minorRadius = boundaryArc.RatioMinorMajor * majorRadius;
            LORDERIAPointEx centerPoint = boundaryArc.CenterPoint;
            double cosParam = 0.0;
            double sinParam = 0.0;
            double sweepAngle = CalculateSweepAngle(boundaryArc);
            cosParam = ((t * (extendLine.EndPoint.X - extendLine.StartPoint.X)) + (extendLine.StartPoint.X - centerPoint.X)) / majorRadius;
            sinParam = ((t * (extendLine.EndPoint.Y - extendLine.StartPoint.Y)) + (extendLine.StartPoint.Y - centerPoint.Y)) / minorRadius;
            if (!AngleOnOrInsideRange(Math.Atan2(sinParam, cosParam), boundaryArc.StartParam, sweepAngle, 1E-06f))
            {
                AddtToTList(t, tList);
            }
        }

        private static void WriteEntityList(ArrayList entityList)
        {
            StreamWriter writer = new StreamWriter("E:\\Entities.txt");
            for (int i = 0; i < entityList.Count; i++)
            {
                LORDERIAEntity entity = (LORDERIAEntity) entityList[i];
                if (entity.EntityType == EN_EntityType.ELLIPTICALARC)
                {
                    LORDERIAEllipse ellipse = (LORDERIAEllipse) entity;
                    string line = ellipse.CenterPoint.X.ToString();
                    writer.WriteLine(line);
                    line = ellipse.CenterPoint.Y.ToString();
                    writer.WriteLine(line);
                    line = ellipse.StartParam.ToString();
                    writer.WriteLine(line);
                    line = ellipse.EndParam.ToString();
                    writer.WriteLine(line);
                    line = ellipse.EndMajorPoint.X.ToString();
                    writer.WriteLine(line);
                    line = ellipse.EndMajorPoint.Y.ToString();
                    writer.WriteLine(line);
                    line = ellipse.RatioMinorMajor.ToString();
                    writer.WriteLine(line);
                }
            }
            writer.Close();
        }
    }
}

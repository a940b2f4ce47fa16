/*
 * Static bridge between the entity model and a native hatching library reached through P/Invoke.
 * The extern methods take no handle, so the boundaries and patterns they add are kept inside the
 * native library between calls; the Clear calls empty those lists, and the hatch calls return a
 * pointer to result data that DeleteHatchData accepts back. AddLORDERIAElement turns one entity
 * into those calls: lines, circles, arcs and ellipses map to AddLine or AddEllipse, and polylines
 * become flat float pairs with each bulged span sampled into 101 points. Bezier, polydraw and
 * spline entities are first broken down by PrimitiveConverter. AddHatchPattern hands a pattern's
 * settings to the matching Add call with zeros for the two trailing int arguments.
 */
using System;
using System.Collections;
using LORDERIA.ObjectDocument;
using System.Runtime.InteropServices;

namespace LORDERIA.ObjectLibrary
{
    public class LORDERIAHatchExUtil
    {
        /// <summary>
        /// Loaded by file name through the normal DLL search, so the library must be findable at
        /// run time; each extern below binds to the export named in its EntryPoint.
        /// </summary>
        private const string HatchingDllPath = "LORDERIAHatching.dll"; //dll file


        #region Add Primitives

        //2.1 Add an arc/circle with start and end angle
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "AddEllipse")]
        public static extern void AddEllipse(
            float centerX,
            float centerY,
            float endMajorX,
            float endMajorY,
            float ratioMinorMajor,
            float startAngle,
            float sweepAngle
            );

        //2.2 Add a hatch pattern that contained lines
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "AddHatchPatternLineEx")]
        public static extern void AddHatchPatternLineEx(
            float borderGap,
            HatchLineBorderGapDirection borderGapDirection,
            float lineGap,
            float lineAngle,
            float baseX,
            float baseY,
            HatchLineStyleType hatchStyle,
            bool withOffset,
            EN_HatchAlgorithm algo,
            EN_HatchCornerStyle cornerStyle,
            int future_1,
            int future_2
            );

        //2.3 Add a hatch pattern that contained Offset fill
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "AddHatchPatternOffsetFillingEx")]
        public static extern void AddHatchPatternOffsetFillingEx(
            float offsetGap,
            HatchOffsetStyle style,
            EN_HatchAlgorithm algorithm,
            EN_HatchCornerStyle cornerstye,
            int future_1,
            int future_2
            );

        //2.4 Add a hatch pattern that contained In Out Offset
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "AddHatchPatternOffsetInOutEx")]
        public static extern void AddHatchPatternOffsetInOutEx(
            float insideOffsetGap,
            int insideOffsetCount,
            float outsideOffsetGap,
            int outsideOffsetCount,
            EN_HatchAlgorithm algorithm,
            EN_HatchCornerStyle cornerstye,
            int future_1,
            int future_2
            );

        //2.5 Add an vector line
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "AddLine")]
        public static extern void AddLine(
            float startX,
            float startY,
            float endX,
            float endY
            );

        //2.6 Add an logo pic
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "AddLogo")]
        public static extern void AddLogo(
            string fileName,
            float logoHeight
            );

        //2.7 Add polyline, Flag will only use 0 or 1 flag closed
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "AddPolyLineEx")]
        public static extern void AddPolyLineEx(
            EN_PolyLineFlag flag,
            IntPtr pointList,
            int length
            );

        #endregion

        #region Clean data

        //3.1 Clear cache of hatch and output
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "ClearAll")]
        public static extern void ClearAll();

        //3.2 Clear all primitives added
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "ClearEntityList")]
        public static extern void ClearEntityList();

        //3.3 Free list of hatch pattern
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "ClearListOfHatchPatterns")]
        public static extern void ClearListOfHatchPatterns();

        #endregion

        #region Do hatch and delete hatch data

        //4.1 Delete hatch data
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "DeleteHatchData")]
        public static extern void DeleteHatchData(IntPtr ptr);

        //4.2 Do hatch and return hatch data with Integer
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "DoHatch")]
        public static extern IntPtr DoHatch(
            ref int length,
            int scaleFac
            );

        //4.3 Get hatch data with float array
        [DllImport(HatchingDllPath, CharSet = CharSet.Ansi, EntryPoint = "DoHatchInFloats")]
        public static extern IntPtr DoHatchInFloats(
            ref int length
            );

        #endregion

        #region Methods for driver

        /// <summary>
        /// Picks a case by EntityType and casts to the matching class, so an object whose type
        /// value disagrees with its class throws InvalidCastException. Entity types with no case
        /// are skipped without any call. Every coordinate is cast from double to float before it is
        /// passed, so values reach the native side with float precision.
        /// </summary>
        public static void AddLORDERIAElement(LORDERIAEntity lorderiaEntity)
        {
            switch(lorderiaEntity.EntityType)
            {
                case EN_EntityType.LINE:
                    {
                        LORDERIALine lorderiaLine = (LORDERIALine)lorderiaEntity;
                        AddLine((float)lorderiaLine.StartPoint.X, (float)lorderiaLine.StartPoint.Y,
                            (float)lorderiaLine.EndPoint.X, (float)lorderiaLine.EndPoint.Y);
                    }
                    break;
                case EN_EntityType.CIRCLE:
                    {
                        LORDERIACircle lorderiaCircle = (LORDERIACircle)lorderiaEntity;
                        // A circle goes through AddEllipse with major-axis values (Radius, 0),
                        // ratio 1, start 0 and a full 2π sweep; for example, radius 5 at (10, 10)
                        // sends 10, 10, 5, 0, 1, 0, 6.2832.
                        AddEllipse((float)lorderiaCircle.CenterPoint.X,(float)lorderiaCircle.CenterPoint.Y,
                            (float)lorderiaCircle.Radius, 0, 1, 0, (float)Math.PI * 2);
                    }
                    break;
                case EN_EntityType.ARC:
                    {
                        LORDERIAArc lorderiaArc = (LORDERIAArc)lorderiaEntity;
                        // The sweep is EndParam - StartParam, with 2π added when EndParam is the
                        // smaller value. For example, start 0 and end π/2
                        // give a sweep of about 1.5708.
                        double arcSweep = lorderiaArc.EndParam - lorderiaArc.StartParam;
                        // Example: start 4.712 (3π/2) and end 1.571 (π/2) give -3.142, raised to
                        // 3.142. Equal params give a sweep of 0, not a full circle.
                        if (arcSweep < 0)
                        {
                            arcSweep += 2 * Math.PI;
                        }
                        // StartParam is passed unchanged as the start angle, beside the same
                        // (Radius, 0) axis and ratio 1 used for a circle.
                        AddEllipse((float)lorderiaArc.CenterPoint.X, (float)lorderiaArc.CenterPoint.Y,
                            (float)lorderiaArc.Radius, 0, 1,
                            (float)lorderiaArc.StartParam, (float)arcSweep);
                    }
                    break;
                case EN_EntityType.ELLIPSE:
                    {
                        LORDERIAEllipse lorderiaEllipse = (LORDERIAEllipse)lorderiaEntity;
                        // EndMajorPoint and RatioMinorMajor are passed unchanged, with start 0 and
                        // a 2π sweep for the whole ellipse.
                        AddEllipse((float)lorderiaEllipse.CenterPoint.X, (float)lorderiaEllipse.CenterPoint.Y,
                            (float)lorderiaEllipse.EndMajorPoint.X, (float)lorderiaEllipse.EndMajorPoint.Y,
                            (float)lorderiaEllipse.RatioMinorMajor, 0, (float)Math.PI * 2);
                    }
                    break;
                case EN_EntityType.ELLIPTICALARC:
                    {
                        // Elliptical arcs are read through LORDERIAEllipse, so the object must be
                        // of that type. The sweep is EndParam - StartParam, with 2π added when
                        // EndParam is the smaller value, as in the arc case.
                        LORDERIAEllipse lorderiaEllipse = (LORDERIAEllipse)lorderiaEntity;
                        double ellipseSweep = lorderiaEllipse.EndParam - lorderiaEllipse.StartParam;
                        if (ellipseSweep < 0)
                        {
                            ellipseSweep += 2 * Math.PI;
                        }
                        // Unlike the arc case, the ellipse's own axis and ratio go in beside
                        // StartParam and the computed sweep.
                        AddEllipse((float)lorderiaEllipse.CenterPoint.X, (float)lorderiaEllipse.CenterPoint.Y,
                            (float)lorderiaEllipse.EndMajorPoint.X, (float)lorderiaEllipse.EndMajorPoint.Y,
                            (float)lorderiaEllipse.RatioMinorMajor, (float)lorderiaEllipse.StartParam,
                            (float)ellipseSweep);
                    }
                    break;
                case EN_EntityType.POLYLINE:
                    {
                        // Holds a flat X, Y, X, Y sequence of boxed floats; the length later
                        // passed to AddPolyLineEx counts floats, which is twice the number of
                        // points.
                        ArrayList list = new ArrayList();
                        LORDERIAPolyLine lorderiaPL = (LORDERIAPolyLine)lorderiaEntity;
                        // With no vertices nothing is added here, the loop below does not run and
                        // the closing step is skipped, so AddPolyLineEx is called with a length of
                        // 0.
                        if (lorderiaPL.VerticesAray.Count > 0)
                        {
                            list.Add((float)((LORDERIAVertex)lorderiaPL.VerticesAray[0]).Vertex.X);
                            list.Add((float)((LORDERIAVertex)lorderiaPL.VerticesAray[0]).Vertex.Y);
                        }
                        for (int i = 1; i < lorderiaPL.VerticesAray.Count; i++)
                        {
                            // The bulge of vertex i-1 decides the span from i-1 to i: zero adds
                            // vertex i as one straight point, anything else samples an arc.
                            if (((LORDERIAVertex)lorderiaPL.VerticesAray[i - 1]).Vertex.Buldge == 0)
                            {
                                list.Add((float)((LORDERIAVertex)lorderiaPL.VerticesAray[i]).Vertex.X);
                                list.Add((float)((LORDERIAVertex)lorderiaPL.VerticesAray[i]).Vertex.Y);
                            }
                            else
                            {
                                //convert arc to polyline
                                LORDERIAArc lorderiaArc = ETLLWPolyLine.CreateArc(
                                ((LORDERIAVertex)lorderiaPL.VerticesAray[i - 1]).Vertex,
                                ((LORDERIAVertex)lorderiaPL.VerticesAray[i]).Vertex);
                                // The arc built from the two vertices is sampled through its
                                // params rather than its end points.
                                double startParam = lorderiaArc.StartParam;
                                double endParam = lorderiaArc.EndParam;

                                // These two loops bring endParam into [startParam, startParam +
                                // 2π): first below start, then up by whole turns. Example: start
                                // 1.0, end 7.5 drops to 1.217, then to -5.066, and rises back to
                                // 1.217, a span of 0.217. Equal params stay equal, so the span is
                                // 0.
                                while (endParam > startParam)
                                {
                                    endParam -= 2 * Math.PI;
                                }

                                while (endParam < startParam)
                                {
                                    endParam += 2 * Math.PI;
                                }

                                // Each bulged span adds 101 points, 202 floats, both arc ends
                                // included; CCW arcs are listed from startParam to endParam and
                                // other directions in the reverse order.
                                if (lorderiaArc.Direction == EN_EllipseDirection.CCW)
                                {
                                    for (int j = 0; j <= 100; j++)
                                    {
                                        // Example: start 0, end π/2 and j = 50 give an angle of
                                        // π/4, so the point is the centre plus Radius times
                                        // (0.7071, 0.7071).
                                        double stepAngle = startParam + (endParam - startParam) * j / 100;
                                        list.Add((float)(lorderiaArc.CenterPoint.X + lorderiaArc.Radius * Math.Cos(stepAngle)));
                                        list.Add((float)(lorderiaArc.CenterPoint.Y + lorderiaArc.Radius * Math.Sin(stepAngle)));
                                    }
                                }
                                else
                                {
                                    for (int j = 100; j >= 0; j--)
                                    {
                                        double stepAngle = startParam + (endParam - startParam) * j / 100;
                                        list.Add((float)(lorderiaArc.CenterPoint.X + lorderiaArc.Radius * Math.Cos(stepAngle)));
                                        list.Add((float)(lorderiaArc.CenterPoint.Y + lorderiaArc.Radius * Math.Sin(stepAngle)));
                                    }
                                }
                            }
                        }
                        // Closing span from the last vertex back to the first, straight or sampled
                        // by the same bulge rule as the loop above.
                        int vCount = lorderiaPL.VerticesAray.Count;
                        // Any positive Flag adds the closing span here, but only Flag 1 is passed
                        // as closed to AddPolyLineEx below.
                        if (lorderiaPL.Flag > 0 && vCount > 0)
                        {
                            if (((LORDERIAVertex)lorderiaPL.VerticesAray[vCount - 1]).Vertex.Buldge == 0)
                            {
                                list.Add((float)((LORDERIAVertex)lorderiaPL.VerticesAray[0]).Vertex.X);
                                list.Add((float)((LORDERIAVertex)lorderiaPL.VerticesAray[0]).Vertex.Y);
                            }
                            else
                            {
                                //convert arc to polyline
                                LORDERIAArc lorderiaArc = ETLLWPolyLine.CreateArc(
                                    ((LORDERIAVertex)lorderiaPL.VerticesAray[vCount - 1]).Vertex,
                                    ((LORDERIAVertex)lorderiaPL.VerticesAray[0]).Vertex);
                                double startParam = lorderiaArc.StartParam;
                                double endParam = lorderiaArc.EndParam;
                                while (endParam > startParam)
                                {
                                    endParam -= 2 * Math.PI;
                                }

                                while (endParam < startParam)
                                {
                                    endParam += 2 * Math.PI;
                                }
                                if (lorderiaArc.Direction == EN_EllipseDirection.CCW)
                                {
                                    for (int j = 0; j <= 100; j++)
                                    {
                                        double stepAngle = startParam + (endParam - startParam) * j / 100;
                                        list.Add((float)(lorderiaArc.CenterPoint.X + lorderiaArc.Radius * Math.Cos(stepAngle)));
                                        list.Add((float)(lorderiaArc.CenterPoint.Y + lorderiaArc.Radius * Math.Sin(stepAngle)));
                                    }
                                }
                                else
                                {
                                    for (int j = 100; j >= 0; j--)
                                    {
                                        double stepAngle = startParam + (endParam - startParam) * j / 100;
                                        list.Add((float)(lorderiaArc.CenterPoint.X + lorderiaArc.Radius * Math.Cos(stepAngle)));
                                        list.Add((float)(lorderiaArc.CenterPoint.Y + lorderiaArc.Radius * Math.Sin(stepAngle)));
                                    }
                                }
                            }
                        }
                        // Four bytes per float; the unmanaged block is released right after
                        // AddPolyLineEx returns, so it exists only for the length of that call.
                        IntPtr tmpToHatch = Marshal.AllocCoTaskMem(list.Count * 4);
                        float[] tempFloats = new float[1];
                        // ToArray with the Single type yields a float[]; this works because every
                        // element was added as a float, and a boxed double would make the
                        // conversion throw.
                        tempFloats = (float[])list.ToArray(System.Type.GetType("System.Single"));
                        Marshal.Copy(tempFloats, 0, tmpToHatch, list.Count);
                        // Flag 1 maps to EN_PolyLineFlag value 1 and any other Flag to 0, so only
                        // 0 or 1 reaches the native side.
                        AddPolyLineEx((EN_PolyLineFlag)(lorderiaPL.Flag == 1 ? 1 : 0),
                            tmpToHatch, list.Count);
                        Marshal.FreeCoTaskMem(tmpToHatch);
                    }
                    break;
                case EN_EntityType.DEG3BEZIER:
                    {
                        LORDERIADeg3Bezier lorderiaBezier = (LORDERIADeg3Bezier)lorderiaEntity;
                        // The curve is flattened by PrimitiveConverter in a throwaway document.
                        // The first layer is assumed to hold the result, and every entity in it
                        // must be a LORDERIAPolyLine, or the cast throws. Vertices are copied as
                        // plain points, so any bulge on them is not read.
                        PrimitiveConverter pc = new PrimitiveConverter();
                        EntityDocument document = new EntityDocument();
                        document.AddToList(ref lorderiaEntity);
                        pc.ConvertToPrmitives(document);
                        EN_ListType listType = EN_ListType.LAYER;
                        ArrayList tmpList = new ArrayList();
                        tmpList = document.GetObjectList(listType);
                        ArrayList arrayList = new ArrayList();
                        arrayList = ((LORDERIALayer)tmpList[0]).EntityList;
                        int count = 0;
                        for (; count < arrayList.Count; count++)
                        {
                            LORDERIAPolyLine lorderiaPL = (LORDERIAPolyLine)arrayList[count];
                            // Vertices are packed as X, Y pairs straight into a float array,
                            // without the bulge sampling used in the polyline case.
                            float[] tempFloats = new float[lorderiaPL.VerticesAray.Count * 2];
                            ArrayList verticesArray = lorderiaPL.VerticesAray;
                            for (int i = 0; i < verticesArray.Count; i++)
                            {
                                tempFloats[i * 2] = (float)((LORDERIAVertex)verticesArray[i]).Vertex.X;
                                tempFloats[i * 2 + 1] = (float)((LORDERIAVertex)verticesArray[i]).Vertex.Y;
                            }
                            // Eight bytes per vertex, two floats each; as in the polyline case,
                            // the block is freed as soon as AddPolyLineEx returns.
                            IntPtr tmpToHatch = Marshal.AllocCoTaskMem(verticesArray.Count * 8);
                            Marshal.Copy(tempFloats, 0, tmpToHatch, verticesArray.Count * 2);
                            AddPolyLineEx((EN_PolyLineFlag)(lorderiaPL.Flag == 1 ? 1 : 0),
                                tmpToHatch, verticesArray.Count * 2);
                            Marshal.FreeCoTaskMem(tmpToHatch);
                        }
                    }
                    break;

                case EN_EntityType.POLYDRAW:
                    {
                        // A new converter and document are made on each call, so nothing from an
                        // earlier conversion is carried over.
                        PrimitiveConverter pc = new PrimitiveConverter();
                        EntityDocument document = new EntityDocument();
                        document.AddToList(ref lorderiaEntity);
                        pc.ConvertToPrmitives(document);
                        EN_ListType listType = EN_ListType.LAYER;
                        ArrayList tmpList = new ArrayList();
                        tmpList = document.GetObjectList(listType);
                        ArrayList arrayList = new ArrayList();
                        // The converted pieces are read from the first layer of the document; if
                        // the document has no layers, indexing [0] throws.
                        arrayList = ((LORDERIALayer)tmpList[0]).EntityList;
                        for (int i = 0; i < arrayList.Count; i++)
                        {
                            // Each piece goes back through this method and takes its own case, so,
                            // unlike the Bezier and spline cases, the pieces need not be
                            // polylines.
                            AddLORDERIAElement((LORDERIAEntity)arrayList[i]);
                        }
                    }
                    break;
                case EN_EntityType.SPLINE:
                    {
                        LORDERIASpline lorderiaSpline = (LORDERIASpline)lorderiaEntity;
                        // Same path as the Bezier case: the result is read from the first layer of
                        // the converted document, and every piece is cast to LORDERIAPolyLine.
                        PrimitiveConverter pc = new PrimitiveConverter();
                        EntityDocument document = new EntityDocument();
                        document.AddToList(ref lorderiaEntity);
                        pc.ConvertToPrmitives(document);
                        EN_ListType listType = EN_ListType.LAYER;
                        ArrayList tmpList = new ArrayList();
                        tmpList = document.GetObjectList(listType);
                        ArrayList arrayList = new ArrayList();
                        LORDERIALayer lorderiaLayer = (LORDERIALayer)tmpList[0];
                        arrayList = lorderiaLayer.EntityList;
                        // Each converted piece adds a separate polyline, so one spline can become
                        // several boundary entries.
                        for (int i = 0; i < arrayList.Count; i++)
                        {
                            LORDERIAPolyLine lorderiaPL = (LORDERIAPolyLine)arrayList[i];
                            float[] tempFloats = new float[lorderiaPL.VerticesAray.Count * 2];
                            ArrayList verticesArray = lorderiaPL.VerticesAray;
                            for (int j = 0; j < verticesArray.Count; j++)
                            {
                                tempFloats[j * 2] = (float)((LORDERIAVertex)verticesArray[j]).Vertex.X;
                                tempFloats[j * 2 + 1] = (float)((LORDERIAVertex)verticesArray[j]).Vertex.Y;
                            }
                            IntPtr tmpToHatch = Marshal.AllocCoTaskMem(verticesArray.Count * 8);
                            Marshal.Copy(tempFloats, 0, tmpToHatch, verticesArray.Count * 2);
                            AddPolyLineEx((EN_PolyLineFlag)(lorderiaPL.Flag == 1 ? 1 : 0),
                                tmpToHatch, verticesArray.Count * 2);
                            Marshal.FreeCoTaskMem(tmpToHatch);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks a case by HatchType and casts to the matching pattern class, so a HatchType that
        /// disagrees with the object's class throws InvalidCastException; the last two arguments of
        /// each native call are always 0.
        /// </summary>
        public static void AddHatchPattern(LORDERIAHatchExPattern hatchPattern)
        {
            switch(hatchPattern.HatchType)
            {
                case HatchPatternType.Line:
                    {
                        LORDERIAHatchExPatternLine hatchLine = (LORDERIAHatchExPatternLine)hatchPattern;
                        // SafetyMargin is sent as the border gap and SpaceValue as the line gap;
                        // Angle, BaseX and BaseY are passed as floats with no change of unit.
                        AddHatchPatternLineEx((float)hatchLine.SafetyMargin,
                            hatchLine.BorderGapDirection,
                            (float)hatchLine.SpaceValue,
                            (float)hatchLine.Angle,
                            (float)hatchLine.BaseX,
                            (float)hatchLine.BaseY,
                            hatchLine.StyleType,
                            hatchLine.LineWithOffset,
                            hatchLine.Algorithm,
                            hatchLine.CornerStyle,
                            0, 0
                            );
                    }
                    break;
                case HatchPatternType.OffsetFill:
                    {
                        LORDERIAHatchExPatternOffSetFill tmpPattern = (LORDERIAHatchExPatternOffSetFill)hatchPattern;
                        // The pattern's Direction fills the HatchOffsetStyle argument, followed by
                        // its algorithm and corner style.
                        AddHatchPatternOffsetFillingEx((float)tmpPattern.OffSetGap,
                            tmpPattern.Direction, tmpPattern.Algorithm, tmpPattern.CornerStyle, 0, 0);
                    }
                    break;
                case HatchPatternType.OffsetInOut:
                    {
                        LORDERIAHatchExPatternOffsetInOut tmpPattern = (LORDERIAHatchExPatternOffsetInOut)hatchPattern;
                        // The inward gap and count come before the outward pair, in the extern's
                        // parameter order; the counts stay int while the gaps are cast to float.
                        AddHatchPatternOffsetInOutEx((float)tmpPattern.InWardGap, tmpPattern.InWardCount,
                            (float)tmpPattern.OutWardGap, tmpPattern.OutWardCount,
                            tmpPattern.Algorithm, tmpPattern.CornerStyle, 0, 0);

                    }
                    break;
                case HatchPatternType.Helix:
                    {
                        LORDERIAHatchExPatternHelix tmpPattern = (LORDERIAHatchExPatternHelix)hatchPattern;

                    }
                    break;
            }
        }

        #endregion
    }
}

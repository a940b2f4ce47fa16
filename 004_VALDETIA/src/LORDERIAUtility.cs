/*
 * Static helpers for export file names, ellipse angle mapping and closing gaps between drawing
 * entities. The gap code builds a GapsTree with a threshold from the entity list, and DrawLines
 * returns end nodes in pairs. Each pair is bridged with a new line or by extending the entities,
 * and the pieces are chained into LWPOLYLINE paths held in one working list.
 * AddToClosedPolylinesList decides whether a pair starts a path, extends one at either end, or
 * joins two paths. Two private routines write and read elliptical-arc values as one number per
 * line of a text file.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
namespace VALDETIA
{
    internal partial class DXFTools
    {
        public partial class LORDERIAUtility
        {
            /// <summary>
            /// Squared per-axis difference above which two gap nodes count as separate, about
            /// 3.2e-8 in plain distance.
            /// </summary>
            private const double connectedThresholdSquared = 1e-15;
            /// <summary>
            /// Adds or replaces the extension with ex in lower case. Text after the last dot counts
            /// as an extension only if it has at most three characters. With ex "DXF": "plan.dwg"
            /// becomes "plan.dxf", "plan" and "v1.backup" get ".dxf" appended, and "plan.Dxf" is
            /// returned unchanged since the comparison ignores case.
            /// </summary>
            public static string CreateExportFileName(string fileName,string ex)
            {
                string ext = GetFileExtension(fileName);
                int point = fileName.LastIndexOf(".");
                if (ext != "")
                {
                    if (ext.Length>3)
                        fileName = fileName + "." + ex.ToLower();
                    else
                
                    {
                        if (ext.ToLower() != ex.ToLower())
                        {
                            // Removes only the old extension's characters, keeping the dot for the
                            // new one.
                            fileName = fileName.Remove(point + 1, ext.Length);
                            fileName += ex.ToLower();
                        }
                    }
                }
                else
                {
                    fileName = fileName + "." + ex.ToLower();
                }
                return fileName;
            }
        
            public static string GetFileExtension(String fName)
            {
                // A dot at index 0 is not a separator, so ".dxf" yields an empty extension, as
                // does a name with no dot.
                int loc = fName.LastIndexOf(".");
                string ext = "";
                if (loc > 0)
                {
                    ext = fName.Substring(loc + 1);
                }
                return ext;
            }
            /// <summary>
            /// Returns an angle whose tangent is the ratio times the input's tangent, the link
            /// between an ellipse point's parameter and its polar direction for that minor/major
            /// ratio. Inverting the ratio turns the later division into this product. Math.Atan
            /// covers only (−π/2, π/2), so each branch adds 0, π or 2π to land in the input's
            /// quadrant; inputs in (−π, −π/2] map into (π, 3π/2].
            /// </summary>
            public static double GetEllipticArcAngle(double angle,double ratioMinorMajor)
            {
                ratioMinorMajor = 1 / ratioMinorMajor;
                if (angle >= 0 && angle <= Math.PI / 2.0)
                {
                    // Example with ratio 0.5: π/4 has tangent 1 and gives atan(0.5) ≈ 0.464, while
                    // 3π/4 gives atan(−0.5) + π ≈ 2.678.
                    return Math.Atan(Math.Tan(angle) / ratioMinorMajor);
                }
                else if (angle > Math.PI / 2.0 && angle <= Math.PI)
                {
                    return Math.PI + (Math.Atan(Math.Tan(angle) / ratioMinorMajor));
                }
                else if ((angle > Math.PI && angle <= 3*Math.PI/2.0)
                    || (angle > -Math.PI && angle <= -Math.PI/2.0))
                {
                    return (Math.Atan(Math.Tan(angle) / ratioMinorMajor)+Math.PI);
                }
                else
                return (Math.Atan(Math.Tan(angle) / ratioMinorMajor) + 2 * Math.PI);
            }
            /// <summary>
            /// Returns, as plain points, every tree node that DrawLines leaves with added false;
            /// the polyline index list it fills is not used here.
            /// </summary>
            public static ArrayList FindIsolatedPointList(ArrayList entityList, double Threshold)
            {
                ArrayList entityPointList = new ArrayList();

                GapsTree gapsTree = new GapsTree();
                gapsTree.threasHold = Threshold;
                CreateTree(entityList, gapsTree);
                ArrayList polyLineEntites = new ArrayList();
                DrawLines(gapsTree, polyLineEntites);
                foreach (NodePoint np in gapsTree.pointList)
                {
                    if (!np.added)
                    {
                        entityPointList.Add(new LORDERIAPointEx(np.X, np.Y));
                    }
                }
                return entityPointList;
            }
            /// <summary>
            /// These overloads default to ADD_LINE and drop the close flag.
            /// </summary>
            public static ArrayList CloseGapsInDocumentEntities(ArrayList entityList, string layerName, double threshold)
            {
                bool closeFlag = false;
                return CloseGapsInDocumentEntities(entityList, layerName, threshold, CloseGapsTypes.ADD_LINE, ref closeFlag);
            }
            public static ArrayList CloseGapsInDocumentEntities(ArrayList entityList, string layerName, double threshold, CloseGapsTypes closeGapType)
            {
                bool closeFlag = false;
                return CloseGapsInDocumentEntities(entityList, layerName, threshold, closeGapType, ref closeFlag);
            }
            public static ArrayList CloseGapsInDocumentEntities(ArrayList entityList, string layerName, double threshold, CloseGapsTypes closeGapType, ref bool closeFlag)
            {
                ArrayList retVal = new ArrayList();

                GapsTree gapsTree = new GapsTree();
                gapsTree.threasHold = threshold;
                // CreateTree fills the tree and returns entities that go straight to the output.
                // DrawLines returns nodes as consecutive pairs and fills polyLineEntites with
                // indexes into entityList. closeFlag is true only when it returned at least one
                // node.
                ArrayList nonClosedPolylinesList = CreateTree(entityList, gapsTree);
                ArrayList polyLineEntites = new ArrayList();
                retVal = DrawLines(gapsTree, polyLineEntites);

                ArrayList CONSTRUCTION_CURVECOLLECTION = new ArrayList();
                LORDERIAEntity WORK_LWPOLYLINE = new ETLLWPolyLine();

                closeFlag = false;
                if (retVal.Count > 0)
                {
                    closeFlag = true;
                }
                // Nodes are read two at a time, and the Count − 1 bound skips an odd last node.
                // Each node's index points into entityList, so the list must be the one CreateTree
                // read.
                for (int i = 0; i < retVal.Count - 1; i+=2)
                {
                    NodePoint npV1 = (NodePoint)retVal[i];
                    NodePoint npV2 = (NodePoint)retVal[i+1];

                    double x1 = npV1.X;
                    double y1 = npV1.Y;
                    int entIndex1 = npV1.index;

                    double x2 = npV2.X;
                    double y2 = npV2.Y;
                    int entIndex2 = npV2.index;

                    Extreme extreme = Extreme.START;
                    LORDERIAEntity firstEty = (LORDERIAEntity)entityList[entIndex1];
                    LORDERIAEntity lastEty = (LORDERIAEntity)entityList[entIndex2];
                    // Tags each node as its entity's start or end; AddToClosedPolylinesList uses
                    // these tags to orient the pieces it chains.
                    SetExtreme(firstEty, npV1);
                    SetExtreme(lastEty, npV2);
                    LORDERIAEntity ln = null;
                    double XX = x1 - x2;
                    double YY = y1 - y2;
                    bool extended = false;
                    // A gap exists when either axis differs beyond the threshold; coincident nodes
                    // leave ln null, but the two entities are still chained. Example: (0,0) and
                    // (0,1e-9) differ by 1e-18 squared on Y, so no line is made.
                    if (((XX * XX) > connectedThresholdSquared) || (YY * YY > connectedThresholdSquared))
                    {
                        switch (closeGapType)
                        {
                            case CloseGapsTypes.ADD_LINE:
                                ln = new LORDERIALine(x1, y1, x2, y2);
                                ln.LayerName = layerName;
                                break;
                            case CloseGapsTypes.EXTENSION:
                                // HandleCloseGapExtension may replace firstEty and lastEty through
                                // ref. A resulting ellipse or circle goes straight to the output
                                // with lastEty's layer and is not chained, and a failed extension
                                // falls back to a straight line.
                                bool success = HandleCloseGapExtension(ref firstEty, ref lastEty, npV1.extreme, npV2.extreme);
                                if (firstEty.EntityType == EN_EntityType.ELLIPSE ||
                                    firstEty.EntityType == EN_EntityType.CIRCLE)
                                {
                                    firstEty.LayerName = lastEty.LayerName;
                                    CONSTRUCTION_CURVECOLLECTION.Add(firstEty);
                                    extended = true;
                                }
                                if (!success)
                                {
                                    ln = new LORDERIALine(x1, y1, x2, y2);
                                    ln.LayerName = layerName;
                                }
                                break;
                        }
                    }
                    if (!extended)
                    {
                        AddToClosedPolylinesList(CONSTRUCTION_CURVECOLLECTION, firstEty, lastEty, npV1, npV2, extreme, ln, WORK_LWPOLYLINE, layerName);
                    }
                }
                // Output order: chains and curves built from the pairs, then CreateTree's list,
                // then each entity whose index DrawLines collected.
                if (nonClosedPolylinesList.Count > 0)
                {
                    CONSTRUCTION_CURVECOLLECTION.AddRange(nonClosedPolylinesList);
                }
                if (polyLineEntites.Count > 0)
                {
                    foreach (int ind in polyLineEntites)                
                    {
                        LORDERIAEntity ety = (LORDERIAEntity)entityList[ind];
                        CONSTRUCTION_CURVECOLLECTION.Add(ety);
                    }
                }
                return CONSTRUCTION_CURVECOLLECTION;
            }
            /// <summary>
            /// Searches LWPOLYLINE chains whose last or first entity is firstEty or lastEty. The
            /// first hit becomes pathIndFirst, with orderFirstPath true for a tail match. Any later
            /// hit becomes pathIndSeconnd, with orderSecondPath true for a head match, and a third
            /// overwrites it. Each hit sets extreme to the node of the entity that was not matched.
            /// </summary>
            private static void AddToClosedPolylinesList(ArrayList closedPolyLines, LORDERIAEntity firstEty, LORDERIAEntity lastEty, NodePoint firstNode, NodePoint lastNode,
                Extreme extreme, LORDERIAEntity ln, LORDERIAEntity lwp, string layerName)
            {            
                int pathIndFirst = -1;
                int pathIndSeconnd = -1;
                bool orderFirstPath = false;
                bool orderSecondPath = false;
                for (int i = 0; i < closedPolyLines.Count; i++)
                {
                    if (((LORDERIAEntity)closedPolyLines[i]).EntityType == EN_EntityType.LWPOLYLINE)
                    {
                        ETLLWPolyLine etyPath = (ETLLWPolyLine)closedPolyLines[i];
                        if (etyPath.EntityList[etyPath.EntityList.Count - 1] == firstEty)
                        {
                            extreme = lastNode.extreme;
                            if (pathIndFirst == -1)
                            {
                                pathIndFirst = i;
                                orderFirstPath = true;
                            }
                            else
                            {
                                pathIndSeconnd = i;
                                continue;
                            }
                        }
                        else if (etyPath.EntityList[etyPath.EntityList.Count - 1] == lastEty)
                        {
                            extreme = firstNode.extreme;
                            if (pathIndFirst == -1)
                            {
                                pathIndFirst = i;
                                orderFirstPath = true;
                            }
                            else
                            {
                                pathIndSeconnd = i;
                                continue;
                            }
                        }
                        else if (etyPath.EntityList[0] == firstEty)
                        {
                            extreme = lastNode.extreme;
                            if (pathIndFirst == -1)
                                pathIndFirst = i;
                            else
                            {
                                pathIndSeconnd = i;
                                orderSecondPath = true;
                                continue;
                            }
                        }
                        else if (etyPath.EntityList[0] == lastEty)
                        {
                            extreme = firstNode.extreme;
                            if (pathIndFirst == -1)
                                pathIndFirst = i;
                            else
                            {
                                pathIndSeconnd = i;
                                orderSecondPath = true;
                                continue;
                            }
                        }
                    }
                }
                if (pathIndFirst > -1)
                {
                    if (pathIndSeconnd > -1)
                    {
                        //Join on both ends
                        ETLLWPolyLine etyPathFirst = (ETLLWPolyLine)closedPolyLines[pathIndFirst];
                        ETLLWPolyLine etyPathSecond = (ETLLWPolyLine)closedPolyLines[pathIndSeconnd];
                        // ReversePath runs on the first chain when it matched at its head and on
                        // the second when it matched at its tail. Then the line and the whole
                        // second chain follow the first chain's entities. The second hit always
                        // has the larger index, so removing it keeps pathIndFirst valid.
                        if (!orderFirstPath)
                            ReversePath(etyPathFirst);
                        if (!orderSecondPath)
                            ReversePath(etyPathSecond);
                        if (ln != null)
                        {
                            AppendShapeToLWPolyline(etyPathFirst, ln, false, Extreme.START);
                        }
                        etyPathFirst.EntityList.AddRange(etyPathSecond.EntityList);
                        closedPolyLines.RemoveAt(pathIndSeconnd);
                    }
                    else//Joined on one side
                    {
                        ETLLWPolyLine etyPath = (ETLLWPolyLine)closedPolyLines[pathIndFirst];
                        // Tail matches append with start false and head matches with start true.
                        // The other entity is added only if it is not already at the chain's
                        // opposite end; when it is, the gap closes the chain into a loop and only
                        // the line goes in.
                        if (etyPath.EntityList[etyPath.EntityList.Count - 1] == firstEty)
                        {
                            bool start = false;
                            if (ln != null)
                            {
                                AppendShapeToLWPolyline(etyPath, ln, start, Extreme.START);
                            }
                            if (lastEty != etyPath.EntityList[0])
                            {
                                AppendShapeToLWPolyline(etyPath, lastEty, start, extreme);
                            }
                        }
                        else if (etyPath.EntityList[etyPath.EntityList.Count - 1] == lastEty)
                        {
                            bool start = false;
                            if (ln != null)
                            {
                                AppendShapeToLWPolyline(etyPath, ln, start, Extreme.END);
                            }
                            if (firstEty != etyPath.EntityList[0])
                            {
                                AppendShapeToLWPolyline(etyPath, firstEty, start, extreme);
                            }
                        }
                        else if (etyPath.EntityList[0] == firstEty)
                        {
                            bool start = true;
                            if (ln != null)
                            {
                                AppendShapeToLWPolyline(etyPath, ln, start, Extreme.START);
                            }
                            if (lastEty != etyPath.EntityList[etyPath.EntityList.Count - 1])
                            {
                                AppendShapeToLWPolyline(etyPath, lastEty, start, extreme);
                            }
                        }
                        else if (etyPath.EntityList[0] == lastEty)
                        {
                            bool start = true;
                            if (ln != null)
                            {
                                AppendShapeToLWPolyline(etyPath, ln, start, Extreme.END);
                            }
                            if (firstEty != etyPath.EntityList[etyPath.EntityList.Count - 1])
                            {
                                AppendShapeToLWPolyline(etyPath, firstEty, start, extreme);
                            }
                        }
                    }


                }
                //Create new polyline
                else
                {
                    // A new chain starts with firstEty, then the line and lastEty, with start true
                    // when firstNode is its entity's start. lastEty is skipped when both nodes are
                    // ends of the same entity.
                    lwp = new ETLLWPolyLine();
                    ((ETLLWPolyLine)lwp).EntityList.Add(firstEty);
                    if (ln != null)
                    {
                        if (firstNode.extreme == Extreme.START)
                            AppendShapeToLWPolyline((ETLLWPolyLine)lwp, ln, true, Extreme.START);
                        else
                            AppendShapeToLWPolyline((ETLLWPolyLine)lwp, ln, false, Extreme.START);
                    }
                    if (firstEty != lastEty)
                    {
                        if (firstNode.extreme == Extreme.START)
                            AppendShapeToLWPolyline((ETLLWPolyLine)lwp, lastEty, true, lastNode.extreme);
                        else
                            AppendShapeToLWPolyline((ETLLWPolyLine)lwp, lastEty, false, lastNode.extreme);
                    }
                    ((ETLLWPolyLine)lwp).LayerName = layerName;
                    closedPolyLines.Add(lwp);
                }
            }
            private static void SetExtreme(LORDERIAEntity entity, NodePoint node)
            {
                // Uses exact coordinate equality with the entity's start point; any other
                // position, even one off both ends, is tagged END.
                LORDERIAPointEx startPt = new LORDERIAPointEx();
                LORDERIAPointEx endPt = new LORDERIAPointEx();
                GetEndPoints(entity, startPt, endPt);
                if (node.X == startPt.X && node.Y == startPt.Y)
                    node.extreme = Extreme.START;
                else
                    node.extreme = Extreme.END;
            }
        
            /// <summary>
            /// Writes seven values per ELLIPTICALARC entity, one per line: center X and Y,
            /// StartParam, EndParam, major-axis X and Y, and the ratio. Other types are skipped,
            /// and numbers use the current culture's format.
            /// </summary>
            private static void WriteEntityList(ArrayList entityList)
            {
                StreamWriter sw = new StreamWriter("E:\\Entities.txt");

                for (int i = 0; i < entityList.Count; i++)
                {
                    LORDERIAEntity etyLl = (LORDERIAEntity)entityList[i];
                    if (etyLl.EntityType == EN_EntityType.ELLIPTICALARC)
                    {
                        LORDERIAEllipse el = (LORDERIAEllipse)etyLl;
                        String str = el.CenterPoint.X.ToString();
                        sw.WriteLine(str);
                        str = el.CenterPoint.Y.ToString();
                        sw.WriteLine(str);
                        str = el.StartParam.ToString();
                        sw.WriteLine(str);
                        str = el.EndParam.ToString();
                        sw.WriteLine(str);
                        str = el.EndMajorPoint.X.ToString();
                        sw.WriteLine(str);
                        str = el.EndMajorPoint.Y.ToString();
                        sw.WriteLine(str);
                        str = el.RatioMinorMajor.ToString();
                        sw.WriteLine(str);
                    }
                }
                sw.Close();
            }
            /// <summary>
            /// Parses each line as a double in the current culture and builds exactly two ellipses
            /// from the first fourteen values, in WriteEntityList's order. Fewer values make the
            /// ArrayList indexer throw ArgumentOutOfRangeException, and extra values are ignored.
            /// </summary>
            private static void ReadEntityList(ArrayList entityList)
            {
                // Create an instance of StreamReader to read from a file.
                // The using statement also closes the StreamReader.
                ArrayList lstVals = new ArrayList();
                using (StreamReader sr = new StreamReader("E:\\Entities.txt"))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        lstVals.Add(Convert.ToDouble(line.Trim()));
                    }
                    LORDERIAEllipse el = new LORDERIAEllipse();
                    el.CenterPoint.X = (double)lstVals[0];
                    el.CenterPoint.Y = (double)lstVals[1];
                    el.StartParam = (double)lstVals[2];
                    el.EndParam = (double)lstVals[3];
                    el.EndMajorPoint.X = (double)lstVals[4];
                    el.EndMajorPoint.Y = (double)lstVals[5];
                    el.RatioMinorMajor = (double)lstVals[6];
                    entityList.Add(el);

                    el = new LORDERIAEllipse();
                    el.CenterPoint.X = (double)lstVals[7];
                    el.CenterPoint.Y = (double)lstVals[8];
                    el.StartParam = (double)lstVals[9];
                    el.EndParam = (double)lstVals[10];
                    el.EndMajorPoint.X = (double)lstVals[11];
                    el.EndMajorPoint.Y = (double)lstVals[12];
                    el.RatioMinorMajor = (double)lstVals[13];
                    entityList.Add(el);

                    sr.Close();
                }
            }
        }
    }
}

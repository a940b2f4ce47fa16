/*
 * Merges closed outlines and lines into union outlines using a sweep along x. GetUnion takes
 * ScanVertex rings whose neighbours are already linked, marks each edge's direction, sorts all
 * vertices by x then y, and sweeps them while an active list of open edges is tested for crossings
 * that IPList collects. The crossings are then spliced into their edges and copied into a
 * CommonNode graph, where each crossing links to its partner on the other ring, and labelled as
 * entering or leaving other polygons. Outlines are then traced starting from leaving crossings.
 * Working data sits in static fields and in IPList, which GetUnion resets first, so calls must not
 * overlap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    /// <summary>
    /// 封装了合并线状地物的方法
    /// </summary>
    public class PolygonClipper
    {
        #region Veršinų plokðtumos planarinio suliejimo (Unio) aibió skenavimo áleidþiant horizontalìø linijø algoritmas

        /// <summary>
        /// Active sweep list: vertices that have one or both edges open at the current x.
        /// TraverseHorizontalAndFindIPs adds and removes entries, and CheckAndCreateIPs tests new
        /// edges against every entry.
        /// </summary>
        private static ArrayList currentNodeList = new ArrayList();
        /// <summary>
        /// Two scratch slots for CheckAndCreateIPs: slot 0 receives a crossing with the other
        /// vertex's next edge, slot 1 a crossing with its previous edge.
        /// </summary>
        private static IntersectPoint[] intersectPoints = new IntersectPoint[2];
        /// <summary>
        /// Supplies the coordinate jitter in ConvertPolygonIntoScanVertexes, so output coordinates
        /// can differ slightly between runs.
        /// </summary>
        private static Random rndm = new Random();
        private static ArrayList visitedPolygons = new ArrayList();

        /// <summary>
        /// Offset applied to the first crossing's coordinates when GetUnion seeds lastNode.
        /// </summary>
        private const double ARBRI_VAL = 0.02;

        /// <summary>
        /// Slopes of segment B and segment A, written by IntersectPoint's general case.
        /// </summary>
        private static double division1;
        private static double division2;

        #region LORDERIA 实体生成接口及参数

        static IEntityCreate iEtyCreate;//实体生成接口

        static bool individualUnions;//如果两个多边形重叠，是否生成包含所有边的一个多边形或者是构成各个自己的完全多边形
        /// <summary>
        /// Jitter size, set by GetUnion to 0.00001 times its threshold argument; for example, 10
        /// gives 0.0001.
        /// </summary>
        static double randomTresh;
        /// <summary>
        /// GetUnion stores 1% of its argument here, so 10 becomes 0.1; a traced node is dropped
        /// when it is within this distance of the previous node on both axes.
        /// </summary>
        static double skipThresh;//阈值，附近两个点小于此值时视为重叠点

        /// <summary>
        /// 设置实体生成接口
        /// </summary>
        public static IEntityCreate EtyCreate
        {
            set { iEtyCreate = value; }
        }

        #endregion

        /// <summary>
        /// Tikrina, kokie skenuojanèio stulpelio poligonø kraðtai kertasi su skenuojanèio stulpelio kaimynø poligoninìs linijoms, susprendþia atkarpø susikirtimo lygèiø sàryðims, ir áraðo visus atrastus susikirtimø taðkus á intersectPoint[] masyvo elementus.
        /// </summary>
        /// <param name="first">Skenuojantis stulpelis </param>
        private static void CheckAndCreateIPs(ScanVertex first)
        {
            for (int i = 0; i < currentNodeList.Count; i++)
            {
                ScanVertex temp = (ScanVertex)currentNodeList[i];
                switch (temp.state)
                {
                    case State.NEXT_ON:
                        intersectPoints[0] = IntersectPoint(first, first.next, temp, temp.next);
                        break;
                    case State.PREVIOUS_ON:
                        intersectPoints[1] = IntersectPoint(first, first.next, temp, temp.previous);
                        break;
                    case State.BOTH_ON:
                        intersectPoints[0] = IntersectPoint(first, first.next, temp, temp.next);
                        intersectPoints[1] = IntersectPoint(first, first.next, temp, temp.previous);
                        break;
                }
                // Each slot is cleared after insertion so that a later iteration, which fills only
                // one slot, does not insert the same crossing again.
                if (intersectPoints[0] != null)
                {
                    intersectPoints[0].parent = first;
                    intersectPoints[0].parentOther = temp;
                    IPList.InsertPoint(intersectPoints[0]);
                    intersectPoints[0] = null;
                }
                if (intersectPoints[1] != null)
                {
                    intersectPoints[1].parent = first;
                    intersectPoints[1].parentOther = temp.previous;
                    IPList.InsertPoint(intersectPoints[1]);
                    intersectPoints[1] = null;
                }
            }
        }

        /// <summary>
        /// 判断节点集合中点集是逆时针还是顺时针
        /// </summary>
        /// <param name="polygon"></param>
        /// <returns></returns>
        private static bool CheckPathDirection(LORDERIAPolyLine polygon)//start,end
        {
            bool b = false;
            double S = 0.0f;
            for (int i = 0; i < polygon.VerticesNo - 1; i++)
            {
                LORDERIAVertex pt0 = polygon[i];
                LORDERIAVertex pt1 = polygon[i + 1];

                S += pt0.Vertex.X * pt1.Vertex.Y - pt1.Vertex.X * pt0.Vertex.Y;
            }

            double S2 = S / 2;
            if (S2 > 0.0)
            {
                b = true;
            }

            return b;
        }

        /// <summary>
        /// 将交点添加到顶点
        /// </summary>
        /// <returns></returns>
        private static IntersectPoint[] ClipIPsToSVsInOrder()
        {
            IntersectPoint[] SortedIPArray = IPList.GetSortedArrayDoubled();
            for (int i = 0; i < SortedIPArray.Length / 2; i++)//只加一半数量的交点
            {

                IntersectPoint ip = SortedIPArray[i];
                IntersectPoint ipOverlap = ip.overlap;

                //IntersectPoint 变成了 ScanVertex中的交点链表
                if (ip.parent.nextTurn == Turn.TO_RIGHT)
                    ip.parent.AddIntersectToEnd(ip);
                else
                    ip.parent.AddIntersectToStart(ip);

                // The partner is filed on its own parent's list by the same rule, so the crossing
                // appears on both of the edges it joins.
                if (ipOverlap.parent.nextTurn == Turn.TO_RIGHT)
                    ipOverlap.parent.AddIntersectToEnd(ipOverlap);
                else
                    ipOverlap.parent.AddIntersectToStart(ipOverlap);
            }
            return SortedIPArray;
        }

        /// <summary>
        /// 将点集中的点转成浮点型的点集合
        /// </summary>
        /// <param name="polygonSV"></param>
        /// <param name="polygonOut"></param>
        /// <param name="noOfCountour"></param>
        /// <param name="lineType"></param>
        private static void ConvertPolygonIntoScanVertexes(ArrayList polygonSV, LORDERIAPolyLine polygonOut, int noOfCountour, LineType lineType)
        {
            ScanVertex[] tempscvert = new ScanVertex[polygonOut.VerticesNo];
            for (int i = 0; i < polygonOut.VerticesNo; i++)
            {
                LORDERIAVertex vert = polygonOut[i];
                // Each coordinate is shifted by a random amount in [0, randomTresh), which makes
                // exact ties in x or y between vertices unlikely.
                tempscvert[i] = new ScanVertex(vert.Vertex.X + randomTresh * rndm.NextDouble(),
                    vert.Vertex.Y + randomTresh * rndm.NextDouble(), noOfCountour, lineType);
                polygonSV.Add(tempscvert[i]);
            }
            for (int i = 1; i < polygonOut.VerticesNo - 1; i++)
            {
                tempscvert[i].previous = tempscvert[i - 1];
                tempscvert[i].next = tempscvert[i + 1];
            }
            // The interior loop skips both ends, so the first and last vertices are linked here to
            // close the ring.
            tempscvert[0].next = tempscvert[1];
            tempscvert[0].previous = tempscvert[tempscvert.Length - 1];
            tempscvert[tempscvert.Length - 1].next = tempscvert[0];
            tempscvert[tempscvert.Length - 1].previous = tempscvert[tempscvert.Length - 2];
        }


        /// <summary>
        /// 计算两条线段的交点
        /// </summary>
        /// <param name="ptA1"></param>
        /// <param name="ptA2"></param>
        /// <param name="ptB1"></param>
        /// <param name="ptB2"></param>
        /// <returns></returns>
        private static IntersectPoint IntersectPoint(ScanVertex ptA1, ScanVertex ptA2, ScanVertex ptB1, ScanVertex ptB2)
        {
            IntersectPoint ptcross = new IntersectPoint();
            //分母中有一项为0，则该线段垂直
            if ((ptB2.x == ptB1.x) || (ptA2.x == ptA1.x))
            {
                // When both segments are vertical, they are parallel and A2 is used, which
                // survives the range test only if it lies within B's span.
                if ((ptB2.x == ptB1.x) && (ptA2.x == ptA1.x))
                {
                    ptcross.x = ptA2.x; ptcross.y = ptA2.y;
                }
                else if (ptA2.x == ptA1.x)
                {
                    ptcross.x = ptA2.x;
                    // A is vertical, so B's line is evaluated at A's x.
                    ptcross.y = ((ptB2.y - ptB1.y) / (ptB2.x - ptB1.x)) * (ptcross.x - ptB1.x) + ptB1.y;
                }
                else
                {
                    ptcross.x = ptB1.x;
                    ptcross.y = ((ptA2.y - ptA1.y) / (ptA2.x - ptA1.x)) * (ptcross.x - ptA1.x) + ptA1.y;
                }
            }
            else if ((ptB2.y == ptB1.y) || (ptA2.y == ptA1.y))
            {
                // When both segments are horizontal, A2 is used, as in the parallel case above.
                if ((ptB2.y == ptB1.y) && (ptA2.y == ptA1.y))
                {
                    ptcross.x = ptA2.x; ptcross.y = ptA2.y;
                }
                else if (ptA2.y == ptA1.y)
                {
                    ptcross.y = ptA2.y;
                    // A is horizontal, so B's line is solved for x at A's y, using B's inverse
                    // slope.
                    ptcross.x = ((ptB2.x - ptB1.x) / (ptB2.y - ptB1.y)) * (ptcross.y - ptB1.y) + ptB1.x;
                }
                else
                {
                    ptcross.y = ptB1.y;
                    ptcross.x = ((ptA2.x - ptA1.x) / (ptA2.y - ptA1.y)) * (ptcross.y - ptA1.y) + ptA1.x;
                }
            }
            else
            {
                division1 = (ptB2.y - ptB1.y) / (ptB2.x - ptB1.x);
                division2 = (ptA2.y - ptA1.y) / (ptA2.x - ptA1.x);

                // Equal slopes mean the lines are parallel; A2 is used and then checked by the
                // range test.
                if (division1 == division2)
                {
                    ptcross.x = ptA2.x; ptcross.y = ptA2.y;
                }
                else
                {
                    // Solves m1(x − xB1) + yB1 = m2(x − xA1) + yA1 for x. Example: A (0,0)-(2,2)
                    // has m2 = 1 and B (0,2)-(2,0) has m1 = −1, so x = (0 − 2 + 0 − 0) / (−2) = 1,
                    // and y = −1·(1 − 0) + 2 = 1.
                    ptcross.x = (ptA1.y - ptB1.y + ptB1.x * division1 - ptA1.x * division2) / (division1 - division2);
                    ptcross.y = ((ptB2.y - ptB1.y) / (ptB2.x - ptB1.x)) * (ptcross.x - ptB1.x) + ptB1.y;
                }
            }

            // The point lies on a segment if it is between the ends in both x and y. For
            // horizontal or vertical segments one of the two products is zero, which passes.
            if ((((ptA1.x - ptcross.x) * (ptA2.x - ptcross.x) <= 0.0f) && ((ptA1.y - ptcross.y) * (ptA2.y - ptcross.y) <= 0.0f)) &&//交点同时位于两条线段上
                (((ptB1.x - ptcross.x) * (ptB2.x - ptcross.x) <= 0.0f) && ((ptB1.y - ptcross.y) * (ptB2.y - ptcross.y) <= 0.0f)))
                return ptcross;
            else
                return null;
        }

        /// <summary>
        /// 标记各交点是进入、退出还是位于其他多边形内部
        /// </summary>
        /// <param name="ipSorted"></param>
        /// <param name="comSVNodes"></param>
        /// <param name="polyRecords"></param>
        private static void MarkEnterAndExits(IntersectPoint[] ipSorted, CommonNode[] comSVNodes, PolygonRecord[] polyRecords)
        {
            int startPoint = 0;
            Queue nodesQueue = new Queue(ipSorted.Length);
            // comSVNodes[0] is the first vertex in x-then-y order and cannot be strictly inside
            // any other polygon, so the first walk correctly starts with a count of zero. The
            // array needs at least one vertex.
            nodesQueue.Enqueue(comSVNodes[startPoint]);
            while (nodesQueue.Count > 0)
            {
                int numberOfActivePolygons = 0;
                CommonNode startNode = (CommonNode)nodesQueue.Dequeue();
                CommonNode current = startNode;
                do
                {
                    current = current.next;
                    if (current.nodeType == NodeType.IP)
                    {
                        // The overlap node belongs to the other ring, so its polygonNumber names
                        // the polygon being entered or left.
                        PolygonRecord checkedPolygon = polyRecords[current.overlap.polygonNumber];
                        if (!checkedPolygon.entered)
                        {
                            checkedPolygon.entered = true;
                            if (numberOfActivePolygons == 0)
                            {
                                // Entering from outside every other polygon is an ENTER; entering
                                // while already inside another polygon is INSIDE.
                                current.cross = Cross.ENTER;
                                if (!(checkedPolygon.ipTraversed))
                                {
                                    nodesQueue.Enqueue(current.overlap);
                                }
                            }
                            else
                            {
                                current.cross = Cross.INSIDE;
                            }
                            numberOfActivePolygons++;
                        }
                        else
                        {
                            checkedPolygon.entered = false;
                            if (numberOfActivePolygons == 1)
                            {
                                // Leaving the last enclosing polygon is an EXIT; leaving while
                                // another polygon still encloses the walk is INSIDE.
                                current.cross = Cross.EXIT;
                            }
                            else
                            {
                                current.cross = Cross.INSIDE;
                            }
                            numberOfActivePolygons--;
                        }
                    }
                    else
                    {
                        current.cross = Cross.NOT_APPL;
                    }
                } while (current != startNode);
                // Marking the ring traversed stops it from being queued again from another
                // crossing.
                polyRecords[startNode.polygonNumber].ipTraversed = true;
                // When the queue empties, the next untraversed polygon in vertex sort order is
                // started, which covers groups of polygons that do not touch.
                if (nodesQueue.Count < 1)
                {
                    startPoint++;
                    while (startPoint < comSVNodes.Length)
                    {
                        if (!polyRecords[comSVNodes[startPoint].polygonNumber].ipTraversed)
                        {
                            nodesQueue.Enqueue(comSVNodes[startPoint]);
                            break;
                        }
                        else { startPoint++; }
                    }
                }
            }
        }

        #region 归并排序，对顶点按X从小到打排，X坐标相同时，按Y从小到大排

        /// <summary>
        /// 归并排序中的归并方法
        /// </summary>
        /// <param name="array"></param>
        /// <param name="result"></param>
        /// <param name="start"></param>
        /// <param name="middle"></param>
        /// <param name="end"></param>
        private static void Merge(ScanVertex[] array, ScanVertex[] result, int start, int middle, int end)
        {
            int r = start;
            int left = start;
            int right = middle;
            while (left < middle && right < end)
            {
                if (array[left].x == array[right].x)
                {
                    if (array[left].y < array[right].y)
                    {
                        result[r++] = array[left++];
                    }
                    else
                    {
                        result[r++] = array[right++];
                    }
                }
                else if (array[left].x < array[right].x)
                {
                    result[r++] = array[left++];
                }
                else { result[r++] = array[right++]; }
            }
            while (left < middle)
            {
                result[r++] = array[left++];
            }
            while (right < end)
            {
                result[r++] = array[right++];
            }
            for (int i = start; i < end; i++)
            {
                array[i] = result[i];
            }
        }


        /// <summary>
        /// 归并排序算法，对顶点按X从小到大排，X坐标相同时，按Y坐标从小到大排
        /// </summary>
        /// <param name="array"></param>
        /// <param name="result"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private static void MergeSort(ScanVertex[] array, ScanVertex[] result, int start, int end)
        {
            // Ranges are half-open; for example, [0,5) splits at middle = 2 into [0,2) and [2,5).
            if (end - start > 1)
            {
                int middle = (end - start) / 2 + start;
                MergeSort(array, result, start, middle);
                MergeSort(array, result, middle, end);
                Merge(array, result, start, middle, end);
            }
        }

        #endregion


        /// <summary>
        /// 判断扫描点所指向点的走向
        /// </summary>
        /// <param name="svUnsorted"></param>
        private static void SetLineDirections(ScanVertex[] svUnsorted)
        {
            for (int i = 0; i < svUnsorted.Length; i++)
            {
                ScanVertex activeSV = svUnsorted[i];
                //当扫描点与其后一个顶点X坐标相同时
                if (activeSV.next.x == activeSV.x)
                {
                    //后一个点y坐标更大，则扫描点方向为向右，其后一个点的方向为向左
                    if (activeSV.next.y > activeSV.y)
                    {
                        activeSV.nextTurn = Turn.TO_RIGHT;
                        activeSV.next.previousTurn = Turn.TO_LEFT;
                    }
                    else
                    {
                        // Identical points also fall here and are treated as TO_LEFT.
                        activeSV.nextTurn = Turn.TO_LEFT;
                        activeSV.next.previousTurn = Turn.TO_RIGHT;
                    }
                }
                else if (activeSV.next.x > activeSV.x)
                {
                    activeSV.nextTurn = Turn.TO_RIGHT;
                    activeSV.next.previousTurn = Turn.TO_LEFT;
                }
                else
                {
                    activeSV.nextTurn = Turn.TO_LEFT;
                    activeSV.next.previousTurn = Turn.TO_RIGHT;
                }
            }
        }

        /// <summary>
        /// Skenuojant horizontaliomis linijomis apjungia faktines ir virtualias virðûnes á vieningà veiksmø sekà (procedûrà). Naudoja skenuojanèio stulpelio, esanèio sekos pradþioje ir pabaigoje, kaimynines virðûnes, kad patikrintø, koks skenuojanèio stulpelio poligonø kraðtai (visas, pager) kertasi su skenuojanèio stulpelio kaimynø poligoninìs linijoms.
        /// </summary>
        /// <param name="svSorted"></param>
        private static void TraverseHorizontalAndFindIPs(ScanVertex[] svSorted)
        {
            //Pavienis veiksmas
            for (int i = 0; i < svSorted.Length; i++)
            {
                bool skipped1 = false;
                bool skipped2 = false;
                ScanVertex sv = svSorted[i];

                //下一个顶点与其后顶点方向为向右时生成virtual norm，然后分析norm与其他虚拟节点的状态
                if (sv.nextTurn == Turn.TO_RIGHT)
                {
                    skipped1 = true;
                    sv.state = State.NEXT_ON;
                    CheckAndCreateIPs(sv);
                }
                //否则判断其他虚拟节点的状态
                else
                {
                    // The outgoing edge opened earlier at sv.next as that vertex's previous edge,
                    // so closing it removes sv.next's PREVIOUS_ON part.
                    switch (sv.next.state)
                    {
                        case State.PREVIOUS_ON:
                            sv.next.state = State.NONE_ON;
                            currentNodeList.Remove(sv.next);
                            break;
                        case State.BOTH_ON:
                            sv.next.state = State.NEXT_ON;
                            break;
                    }
                }
                if (sv.previousTurn == Turn.TO_RIGHT)
                {
                    skipped2 = true;
                    sv.state = sv.state | State.PREVIOUS_ON;
                    // The incoming edge starts at sv.previous in next order, so passing
                    // sv.previous makes CheckAndCreateIPs test the edge from sv.previous to sv.
                    CheckAndCreateIPs(sv.previous);
                }
                else
                {
                    switch (sv.previous.state)
                    {
                        case State.NEXT_ON:
                            sv.previous.state = State.NONE_ON;
                            currentNodeList.Remove(sv.previous);
                            break;
                        case State.BOTH_ON:
                            sv.previous.state = State.PREVIOUS_ON;
                            break;
                    }
                }
                // sv joins the active list only after both of its own edges have been tested, so
                // its two edges are never tested against each other.
                if (skipped1 || skipped2)
                    currentNodeList.Add(sv);
            }
        }

        /// <summary>
        /// 根据扫描点和交点创建公共节点，并建立节点之间的链接
        /// </summary>
        /// <param name="numberOfPolygonVertices"></param>
        /// <param name="comSVNodes"></param>
        /// <param name="ipSorted"></param>
        /// <param name="comIPNodes"></param>
        private static void UpdateCNs(int numberOfPolygonVertices, ScanVertex[] svSorted, CommonNode[] comSVNodes, IntersectPoint[] ipSorted, CommonNode[] comIPNodes)
        {
            //根据扫描点的个数创建公共节点scanvertex,初始化code,type,lintype
            for (int i = 0; i < numberOfPolygonVertices; i++)
            {
                ScanVertex sv = svSorted[i];
                comSVNodes[i] = new CommonNode(sv.x, sv.y, NodeType.SV, "SV " + sv.index, sv.polygonIndex, sv.lineType);
            }
            //根据交点个数创建公共节点intersectpoint，初始化code,type
            for (int i = 0; i < ipSorted.Length; i++)
            {
                IntersectPoint ip = ipSorted[i];
                comIPNodes[i] = new CommonNode(ip.x, ip.y, NodeType.IP, "IP " + ip.index, ip.parent.polygonIndex);
            }

            for (int i = 0; i < numberOfPolygonVertices; i++)
            {
                // intersectPoints is the head of the crossings on the vertex's outgoing edge; with
                // no crossings, the node links straight to the next vertex.
                if (svSorted[i].intersectPoints == null)
                {
                    comSVNodes[i].next = comSVNodes[svSorted[i].next.index];
                }
                else
                {
                    comSVNodes[i].next = comIPNodes[svSorted[i].intersectPoints.index];
                }
            }
            for (int i = 0; i < ipSorted.Length; i++)
            {
                IntersectPoint ip = ipSorted[i];
                // The last crossing on an edge links on to the vertex where that edge ends.
                if (ipSorted[i].next == null)
                {
                    comIPNodes[i].next = comSVNodes[ip.parent.next.index];
                }
                else
                {
                    comIPNodes[i].next = comIPNodes[ip.next.index];
                }
                comIPNodes[i].overlap = comIPNodes[ip.overlap.index];
            }

        }

        /// <summary>
        /// svPolyPoints must hold the linked ScanVertex rings of every contour, and contours sizes
        /// polyRecords, which is indexed by polygon number. The result holds one LORDERIAPolyLine
        /// per traced outline, or, when individualUnionType is set, new ScanVertex rings numbered
        /// from 0.
        /// </summary>
        public static ArrayList GetUnion(ArrayList svPolyPoints, int contours, double skipThresh, bool individualUnionType)
        {
            individualUnions = individualUnionType;
            randomTresh = 0.00001 * skipThresh;
            int polygonCount = contours;
            // Despite its name, this holds the number of input vertices, which sizes the vertex
            // arrays.
            int numberOfActivePolygons = svPolyPoints.Count;
            ScanVertex[] svUnsorted = new ScanVertex[numberOfActivePolygons];
            ScanVertex[] svSorted = new ScanVertex[svUnsorted.Length];
            PolygonRecord[] polyRecords = new PolygonRecord[polygonCount];
            PolygonClipper.skipThresh = skipThresh * 0.01;

            // The crossing list is static, so crossings from an earlier call are cleared first.
            IPList.Reset();

            #region 创建新的虚拟对象
            for (int i = 0; i < polygonCount; i++)
            {
                polyRecords[i] = new PolygonRecord();
            }

            //将所有点放入扫描点的数组中
            for (int i = 0; i < svUnsorted.Length; i++)
            {
                svUnsorted[i] = (ScanVertex)svPolyPoints[i];
            }
            #endregion

            //判断扫描点是向右走还是向左走
            SetLineDirections(svUnsorted);

            //扫描点对象从小到大顺序排列，当X坐标相同时，按Y坐标顺序排列
            MergeSort(svUnsorted, svSorted, 0, svUnsorted.Length);
            // Each vertex's index becomes its sorted position, which UpdateCNs uses to find nodes.
            for (int i = 0; i < svSorted.Length; i++)
            {
                svSorted[i].index = i;
            }

            //遍历所有扫描点，判断扫描点是否有virtual norm加进来，然后分析与其他虚拟节点的状态并加入相交点
            TraverseHorizontalAndFindIPs(svSorted);

            //将交点添加到扫描点的链表结构中，返回排序后的交点数组
            IntersectPoint[] ipSorted = ClipIPsToSVsInOrder();

            CommonNode[] comSVNodes = new CommonNode[numberOfActivePolygons];
            CommonNode[] comIPNodes = new CommonNode[ipSorted.Length];

            UpdateCNs(numberOfActivePolygons, svSorted, comSVNodes, ipSorted, comIPNodes);

            //判断只有一部分相交的多边形属于哪一个多边形，各个交点大部分为跳进，部分跳出,交点判断是不是顺序点和虚拟点
            MarkEnterAndExits(ipSorted, comSVNodes, polyRecords);

            #region 创建ETL实体

            CommonNode currNodeFromQueue = null;
            ArrayList LORDERIAPolygons = new ArrayList();

            CommonNode lastNode = new CommonNode();
            // With no crossings, this seed is skipped and only the line loop below can produce
            // output.
            if (comIPNodes.Length > 0)
            {
                lastNode.x = comIPNodes[0].x + ARBRI_VAL;
                lastNode.y = comIPNodes[0].y + ARBRI_VAL;
            }
            //处理多边形
            int ctr = 0;
            for (int i = 0; i < comIPNodes.Length; i++)
            {
                // A trace starts only at an unvisited crossing where this ring leaves its last
                // enclosing polygon and the partner ring enters this one there.
                if (comIPNodes[i].visited || comIPNodes[i].cross != Cross.EXIT || comIPNodes[i].overlap.cross != Cross.ENTER)
                {
                    continue;
                }
                LORDERIAPolyLine currLORDERIAPolygon = new LORDERIAPolyLine();
                currNodeFromQueue = comIPNodes[i];

                currNodeFromQueue.visited = true;
                currNodeFromQueue.overlap.visited = true;
                LORDERIAVertex pointTemp = new LORDERIAVertex(currNodeFromQueue.x, currNodeFromQueue.y);
                currLORDERIAPolygon.AddVertex(ref pointTemp);
                lastNode = currNodeFromQueue;
                currNodeFromQueue = currNodeFromQueue.next;
                // The walk follows next links and switches to the partner ring at each ENTER
                // crossing. It stops on reaching a visited node or an EXIT or INSIDE crossing.
                while (!currNodeFromQueue.visited)
                {
                    currNodeFromQueue.visited = true;
                    if (currNodeFromQueue.cross == Cross.EXIT || currNodeFromQueue.cross == Cross.INSIDE)
                    {
                        break;
                    }
                    // lastNode is the previously walked node, not the last one emitted, so a run
                    // of closely spaced nodes can all be dropped.
                    if (Math.Abs(lastNode.x - currNodeFromQueue.x) > PolygonClipper.skipThresh ||
                        Math.Abs(lastNode.y - currNodeFromQueue.y) > PolygonClipper.skipThresh)
                    {
                        pointTemp = new LORDERIAVertex(currNodeFromQueue.x, currNodeFromQueue.y);
                        currLORDERIAPolygon.AddVertex(ref pointTemp);
                    }
                    lastNode = currNodeFromQueue;
                    if (currNodeFromQueue.nodeType == NodeType.IP)
                    {
                        currNodeFromQueue.overlap.visited = true;
                        currNodeFromQueue = currNodeFromQueue.overlap;
                    }
                    currNodeFromQueue = currNodeFromQueue.next;
                }
                // An outline is kept only if it has more than two points and the walk stopped on
                // the partner of its starting crossing, that is, it closed where it began.
                if (currLORDERIAPolygon.VerticesNo > 2 && currNodeFromQueue.overlap.index == comIPNodes[i].index)
                {
                    if (individualUnions)
                    {
                        ConvertPolygonIntoScanVertexes(LORDERIAPolygons, currLORDERIAPolygon, ctr, LineType.POLYLINE);
                        ctr++;
                    }
                    else
                        LORDERIAPolygons.Add(currLORDERIAPolygon);
                }
            }
            //处理线 Line和TwoVerticesPolyLine
            for (int i = 0; i < comSVNodes.Length; i++)
            {
                // && binds tighter than ||, so a node is skipped when it is already visited or
                // when its type is neither LINE nor TWOVERTICESPOLYLINE.
                if (comSVNodes[i].visited || comSVNodes[i].lineType != LineType.LINE && comSVNodes[i].lineType != LineType.TWOVERTICESPOLYLINE)
                {
                    continue;
                }
                LORDERIAPolyLine currLORDERIAPolyLine = new LORDERIAPolyLine();
                comSVNodes[i].visited = true;
                LORDERIAVertex pointTemp = new LORDERIAVertex(comSVNodes[i].x, comSVNodes[i].y);
                currLORDERIAPolyLine.AddVertex(ref pointTemp);

                lastNode = comSVNodes[i];
                currNodeFromQueue = lastNode.next;
                // Unlike the outline walk, this walk never switches rings at a crossing; vertex
                // nodes carry NOT_APPL, so only crossings can stop it early.
                while (!currNodeFromQueue.visited)
                {
                    currNodeFromQueue.visited = true;
                    if (currNodeFromQueue.cross == Cross.EXIT || currNodeFromQueue.cross == Cross.INSIDE)
                    {
                        break;
                    }
                    if (Math.Abs(lastNode.x - currNodeFromQueue.x) > PolygonClipper.skipThresh ||
                        Math.Abs(lastNode.y - currNodeFromQueue.y) > PolygonClipper.skipThresh)
                    {
                        pointTemp = new LORDERIAVertex(currNodeFromQueue.x, currNodeFromQueue.y);
                        currLORDERIAPolyLine.AddVertex(ref pointTemp);
                    }
                    lastNode = currNodeFromQueue;
                    currNodeFromQueue = lastNode.next;
                }
                // A line result is kept only with more than three points and only when the walk
                // came back to its own starting node.
                if (currLORDERIAPolyLine.VerticesNo > 3 && comSVNodes[i].index == currNodeFromQueue.index)
                {
                    if (individualUnions)
                    {
                        ConvertPolygonIntoScanVertexes(LORDERIAPolygons, currLORDERIAPolyLine, ctr, LineType.LINE);
                        ctr++;
                    }
                    else
                        LORDERIAPolygons.Add(currLORDERIAPolyLine);
                }

            }
            #endregion
            return LORDERIAPolygons;
        }
        #endregion
    }
}

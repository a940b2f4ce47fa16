/*
 * Reads a PLT or DXF drawing into lists of 2D points and then cleans each list. GetLogoPt picks a
 * reader from the path and the DxfReadType2 setting: either FileInterface.func1, or an external
 * DXF_PRO.exe whose tmp.txt output FileInterface.ReadTmpFile parses under a static lock. Each list
 * is read as consecutive point pairs, one segment per pair. optimizePoints chains touching
 * segments, thins each chain with Douglas-Peucker when BSmoother is set, joins chains end to end
 * when BConnect is set, and writes the result back as pairs. ProcessPolylines, with PolylineTmp,
 * EdgeTmp and PointTmp, does that joining through a graph of shared endpoints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using TorvaTo;
namespace FileRead
{
    public class FileReadClass
    {


        public FileReadClass()
        {
        }

        /// <summary>
        /// Defaults are thinning on, joining off and a tolerance of 0.02 in the same units as the
        /// point coordinates. The write-only properties below change them, and they only take
        /// effect for GetLogoPt calls made afterwards.
        /// </summary>
        private bool bSmoother = true;
        private bool bConnect = false;
        private float smoothError = 0.02f;
        /// <summary>
        /// Both flags are recomputed from the path on every GetLogoPt call; isPlt feeds the reader
        /// choice there.
        /// </summary>
        private bool isPlt = true;
        private bool isDxf = false;
        /// <summary>
        /// False by default, so every file goes to FileInterface.func1 unless this is set and the
        /// path is not a PLT.
        /// </summary>
        private bool dxfReadType2;
        /// <summary>
        /// 线转线功能
        /// </summary>
        public bool BSmoother
        {
            set { bSmoother = value; }
        }

        public float SmoothError
        {
            set { smoothError = value; }
        }
        /// <summary>
        /// 连接功能
        /// </summary>
        public bool BConnect
        {
            set { bConnect = value; }
        }

        /// <summary>
        /// 切割顺序
        /// </summary>
        public bool DxfReadType2
        {
            set { dxfReadType2 = value; }
        }

        /// <summary>
        /// Native entry point in DXFRead.dll with the cdecl convention; readDxfLinxh calls it with
        /// an input path and an output argument and treats true as success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DXFRead.dll", EntryPoint = "convertFile", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        
        public static extern bool convertFile(string intputPath, string outPath);

        /// <summary>
        /// 读取文件，将其解析成点数据
        /// </summary>
        /// <param name="path">文件路径，Plt或者Dxf路径</param>
        /// <returns>所有读取到的点数据信息</returns>
        public List<List<PointF>> GetLogoPt(string path)
        {
            // The test is a case-insensitive substring match, not an extension check, so a path
            // such as d:/x.plt/a.dxf sets both isPlt and isDxf, and isPlt then routes it to func1.
            if (path.ToLower().Contains(".plt"))
            {
                isPlt = true;
            }
            else
            {
                isPlt = false;
            }
            if (path.ToLower().Contains(".dxf"))
            {
                isDxf = true;
            }
            else
            {
                isDxf = false;
            }

            List<List<PointF>> allList = new List<List<PointF>>();
            try
            {          
                // Copies the tolerance into a static field of FileInterface before either reader
                // runs; being static, the value set by the most recent call of any instance is the
                // one in force.
                FileInterface.smoothError = this.smoothError;
                List<List<PointF>> listAllPt = null;
                // PLT paths always use func1; a non-PLT path uses the external converter only when
                // DxfReadType2 is true.
                if (!dxfReadType2 || isPlt)
                {
                    listAllPt = FileInterface.func1(path);
                }
                else
                {
                    listAllPt = dxfCTIV32(path);//优先用convert
                }
                // Null or empty inner lists are dropped here, which matters because connectLines
                // reads vertices[0] without a check.
                if (listAllPt != null && listAllPt.Count > 0)
                {
                    for (int i = 0; i < listAllPt.Count; i++)
                    {
                        if (listAllPt[i] != null && listAllPt[i].Count > 0)
                        {
                            // optimizePoints replaces the list's contents in place, so the list
                            // added next already holds the cleaned segment pairs.
                            optimizePoints(listAllPt[i], smoothError);
                            allList.Add(listAllPt[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only printed; the method still returns allList, holding the lists
                // cleaned before the exception, and never null.
                System.Console.WriteLine(ex.ToString());
            }
            return allList;
        }
        /// <summary>
        /// Static, so all instances share it: every call uses the same converter and tmp.txt path,
        /// and the lock allows one conversion at a time within the process.
        /// </summary>
        private static readonly object _lockObject = new object();

        /// <summary>
        /// Runs DXF_PRO.exe on the file and parses the tmp.txt it writes. Returns an empty list,
        /// after a message box, when the converter is missing, leaves no output, or fails with any
        /// exception other than a thread abort.
        /// </summary>
        private List<List<PointF>> dxfCTIV32(string strPath)//用CATIV32读取
        {
            lock (_lockObject)
            {
                List<List<PointF>> allList = new List<List<PointF>>();
                try//加载dxf
                {
                    string dxfPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "DxfConver/DXF_PRO.exe";
                    if(!File.Exists(dxfPath))
                    {
                        System.Windows.Forms.MessageBox.Show("DXF_PRO软件不存在，导入失败");
                        return allList;
                    }
                    string strOpen = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "DxfConver/tmp.txt";
                    DateTime startTime = DateTime.Now;
                    // Polls CheckFileLock without pausing until tmp.txt is absent or can be opened
                    // exclusively; after 20 seconds the IOException below is caught by the general
                    // handler further down and shown in a message box.
                    while (CheckFileLock(strOpen))
                    {
                        if ((DateTime.Now - startTime) > TimeSpan.FromSeconds(20))    //等待20秒钟，文件还是未封闭就抛出异常
                        {
                            throw new IOException(strOpen + "文件一直被占用！");
                        }
                    }
                    // File.Delete does nothing when tmp.txt is absent, so the first conversion
                    // needs no special case.
                    File.Delete(strOpen);
                    // The input path is wrapped in quotes so a path with spaces reaches the
                    // converter as one argument; the code then looks for its output at the tmp.txt
                    // path above.
                    System.Diagnostics.Process doscmd = System.Diagnostics.Process.Start(dxfPath, "\"" + strPath + "\"");
                    // Waits for the converter to exit while still holding the lock, so concurrent
                    // callers of this method queue behind it.
                    doscmd.WaitForExit();
                    // The file is only checked for existence. Any earlier tmp.txt was deleted
                    // before the converter started, so only this run's output is read.
                    if (!File.Exists(strOpen))
                    {
                        System.Windows.Forms.MessageBox.Show("导入dxf失败失败");
                        return allList;
                    }
                    allList = FileInterface.ReadTmpFile(strOpen);
                
                }
                catch (System.Threading.ThreadAbortException)
                {                    

                    // A thread abort is passed on unchanged; every other exception ends in the
                    // message box below.
                    throw;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("dxfV32"+ ex.ToString());
                
                }
                return allList;
            }
        }

        /// <summary>
        /// Returns true only when the file exists and an exclusive read-write open throws
        /// IOException, meaning another handle holds it. Other exceptions, such as denied access,
        /// propagate to the caller.
        /// </summary>
        private bool CheckFileLock(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            FileStream fs = null;
            try
            {
                fs = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                // Closes the probe handle so the check itself does not leave the file held when
                // File.Delete runs.
                if (fs != null)
                    fs.Close();
            }
        }
        /// <summary>
        /// Converts the DXF through the native convertFile, then reads c.txt with VALDETIA.DXFTools
        /// and turns the parsed objects into point lists with dealData. On a false result or any
        /// exception it returns an empty list, the latter after a message box.
        /// </summary>
        private List<List<PointF>> readDxfLinxh(string filePath)
        {
            List<List<PointF>> allList= new List<List<PointF>>();
            try
            {

                bool readResult = convertFile(filePath, "sd");
                if (readResult)
                {
                    VALDETIA.DXFTools tools = new VALDETIA.DXFTools();
                    VALDETIA.allObjec all;

                    string path = AppDomain.CurrentDomain.BaseDirectory + "c.txt";
                    tools.ReadTxt("c.txt", out all);
                    allList = tools.dealData(all);
                    
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("readDxfLinxh error:" + ex.ToString());
            }
            return allList;
        }

        #region 优化用

        /// <summary>
        /// Douglas-Peucker simplification, done in place. It keeps the first point, the last
        /// distinct point, and every point that deviates by more than tolerance. Lists with fewer
        /// than 3 points are left untouched.
        /// </summary>
        private void simplifyPolyline(IList<PointF> points, float tolerance)
        {
            if (points == null || points.Count < 3)
                return;
            int beginIndex = 0;
            int endIndex = points.Count - 1;
            // Holds every index to keep; it is sorted and searched at the end. Example with
            // tolerance 0.02 and points (0,0),(1,0.01),(2,0),(2,2): against the chord to (2,2),
            // (2,0) is farthest at about 1.41, so index 2 is kept; against (0,0)-(2,0), (1,0.01)
            // is only 0.01 away, so the kept set is 0,2,3 and (1,0.01) is removed.
            List<int> allIntList = new List<int>();
            allIntList.Add(beginIndex);
            allIntList.Add(endIndex);
            float tmpFloatX = points[beginIndex].X - points[endIndex].X;
            float tmpFloatY = points[beginIndex].Y - points[endIndex].Y;
            double dis = Math.Sqrt(tmpFloatX * tmpFloatX + tmpFloatY * tmpFloatY);
            // In a closed path the first and last points coincide, so the chord between them would
            // have zero length and the distance in distanceToLine would divide by zero. The end is
            // therefore walked back to the last point that differs from the start. Every trailing
            // duplicate index is kept.
            bool endsCoincide = dis < 0.0001f;//同一点
            while (endsCoincide)
            {
                endIndex--;
                allIntList.Add(endIndex);

                tmpFloatX = points[beginIndex].X - points[endIndex].X;
                tmpFloatY = points[beginIndex].Y - points[endIndex].Y;
                dis = Math.Sqrt(tmpFloatX * tmpFloatX + tmpFloatY * tmpFloatY);
                endsCoincide = dis < 0.0001f;//同一点
                // If every point equals the first, the walk adds each index down to 0, so nothing
                // is removed.
                if (endIndex <= 0)
                    break;
            }
            keepFarthestPoints(points, beginIndex, endIndex, tolerance, allIntList);
            allIntList.Sort();
            // Walks from the end so RemoveAt does not shift indices still to be checked;
            // BinarySearch relies on the sort just above, and duplicate indices do no harm because
            // only presence is tested.
            for (int i = points.Count - 1; i >= 0; i--)
            {
                int index = allIntList.BinarySearch(i);
                if (index < 0)
                    points.RemoveAt(i);
            }
        }
        /// <summary>
        /// Recursive Douglas-Peucker step: finds the interior point farthest from the chord
        /// firstIndex-lastIndex and, if it lies strictly beyond tolerance, records it and repeats
        /// on both halves. A range with no interior point adds nothing. Recursion can go as deep as
        /// the number of points when every point is kept.
        /// </summary>
        private void keepFarthestPoints(IList<PointF> points, int firstIndex, int lastIndex, float tolerance, List<int> keptIndices)
        {
            float maxDistance = 0;
            int maxIndex = 0;
            for (int i = firstIndex + 1; i < lastIndex; i++)
            {
                float distance = distanceToLine(points[firstIndex], points[lastIndex], points[i]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    maxIndex = i;
                }
            }
            // maxIndex != 0 guards the case where no interior point exceeded zero. Splitting at the
            // farthest point and recursing on both halves keeps all the corners.
            if (maxDistance > tolerance && maxIndex != 0)
            {
                keptIndices.Add(maxIndex);
                keepFarthestPoints(points, firstIndex, maxIndex, tolerance, keptIndices);
                keepFarthestPoints(points, maxIndex, lastIndex, tolerance, keptIndices);
            }
        }
        /// <summary>
        /// Returns the perpendicular distance from point to the line through lineStart and
        /// lineEnd. This is twice the shoelace triangle area divided by the base. For example,
        /// with (0,0), (4,0) and (2,3): area 6, base 4, result 6/4*2 = 3.
        /// </summary>
        private float distanceToLine(PointF lineStart, PointF lineEnd, PointF point)
        {
            float area = (float)Math.Abs(0.5 * (lineStart.X * lineEnd.Y + lineEnd.X * point.Y + point.X * lineStart.Y - lineEnd.X * lineStart.Y - point.X * lineEnd.Y - lineStart.X * point.Y));
            float baseLength = (float)Math.Sqrt((lineStart.X - lineEnd.X) * (lineStart.X - lineEnd.X) + (lineStart.Y - lineEnd.Y) * (lineStart.Y - lineEnd.Y));
            return area / baseLength * 2;
        }

        /// <summary>
        /// Thinning is the only smoothing done here, and it edits the list in place.
        /// </summary>
        private void smoothPolyline(IList<PointF> vertices,float smoothTolerance)
        {
            simplifyPolyline(vertices, smoothTolerance);
        }

        /// <summary>
        /// 将点连接在一起 将线转线 去掉重复的点
        /// </summary>
        private void optimizePoints(List<PointF> vertices, float smoothTolerance)
        {
            // The input must be non-empty and is read as consecutive point pairs, one segment per
            // pair; it is rebuilt in place in that same pair format.
            List<List<PointF>> allPoints = new List<List<PointF>>();

            // Each chain is a new list built by connectLines, so the chains survive the
            // vertices.Clear() further down.
            allPoints = connectLines(vertices);//连接

            if (bSmoother)
            {
                for (int i = 0; i < allPoints.Count; i++)//转线
                {
                    // Each chain list is edited in place; chains of two points are left as they
                    // are.
                    smoothPolyline(allPoints[i], smoothTolerance);
                }
            }

            if (bConnect)
            {
                // Two passes: connectPolys merges only neighbours in list order, then
                // ConnectPolylines links any chains whose ends meet within 0.005 per axis,
                // whatever their order. Both may reverse chain lists in place.
                allPoints = connectPolys(allPoints);//连接
                ProcessPolylines polyline = new ProcessPolylines();
                allPoints = polyline.ConnectPolylines(allPoints);
            }



            vertices.Clear();
            foreach (List<PointF> list in allPoints)
            {
                // Each consecutive pair of a chain becomes one segment, and pairs closer than
                // 0.001 are skipped, which drops the doubled points left at joins. For the chain
                // (0,0),(1,0),(1,0),(2,0) the output is (0,0),(1,0),(1,0),(2,0), with the
                // zero-length middle pair gone.
                for (int i = 0; i < list.Count - 1; i++)
                {
                    double xx = list[i].X - list[i + 1].X;
                    double yy = list[i].Y - list[i + 1].Y;
                    double dis = Math.Sqrt(xx * xx + yy * yy);
                    if (dis > 0.001)
                    {
                        vertices.Add(new PointF(list[i].X, list[i].Y));
                        vertices.Add(new PointF(list[i + 1].X, list[i + 1].Y));
                    }
                }
            }
            allPoints = new List<List<PointF>>();
        }

        /// <summary>
        /// 删除相同的线段
        /// </summary>
        private List<List<PointF>> deleteSamePolyline(List<List<PointF>> allList)
        {
            // Keeps the first of each group of lists that match point by point, with the same
            // count and order, within 0.001 on each axis. Null or single-list input gives an empty
            // result.
            List<List<PointF>> result = new List<List<PointF>>();
            if (allList == null || allList.Count <= 1)
                return result;

            List<bool> handled = new List<bool>();
            for (int i = 0; i < allList.Count; i++)
            {
                handled.Add(false);
            }

            float allowError = 0.001f;

            for (int i = 0; i < allList.Count; i++)
            {
                List<PointF> tmpI = allList[i];
                if (handled[i])//已被删除
                    continue;
                result.Add(tmpI);
                handled[i] = true;
                for (int j = i + 1; j < allList.Count; j++)
                {
                    if (handled[j])//已被删除
                        continue;
                    List<PointF> tmpJ = allList[j];
                    bool samePolyline = true;
                    if (tmpI.Count == tmpJ.Count)
                    {
                        for (int k = 0; k < tmpI.Count; k++)
                        {
                            float x = Math.Abs(tmpJ[k].X - tmpI[k].X);
                            float y = Math.Abs(tmpJ[k].Y - tmpI[k].Y);
                            if (x > allowError || y > allowError)
                            {
                                samePolyline = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        samePolyline = false;
                    }
                    if (samePolyline)
                    {
                        handled[j] = true;
                        // Once a later copy is marked, the inner search stops and the outer loop
                        // moves to the next unmarked list.
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 连接截面换一个思路不用收集线条
        /// 收集相连的线条
        /// </summary>
        private List<List<PointF>> connectPolys(List<List<PointF>> polyList)
        {
            // Merges neighbouring polylines in list order: when the next one starts where the
            // current run ends it is appended, and when it ends there it is reversed first. The
            // joining point is kept twice. Input of zero or one polyline is returned as the same
            // object.
            if (polyList.Count <= 1)
                return polyList;
            List<List<PointF>> result = new List<List<PointF>>();
            List<PointF> tmpList = new List<PointF>();
            tmpList.AddRange(polyList[0]);

            // Example: A (0,0)-(1,0), B (2,0)-(1,0), C (5,5)-(6,6). B ends at A's end, so it is
            // reversed and the run becomes (0,0),(1,0),(1,0),(2,0); C touches neither end of B, so
            // it starts a second run.
            for (int i = 0; i < polyList.Count - 1; i++)
            {
                List<PointF> q1 = polyList[i];
                List<PointF> q2 = polyList[i + 1];
                if (samePoint(q1[q1.Count - 1], q2[0]))
                {
                    tmpList.AddRange(q2);
                }
                else if (samePoint(q1[q1.Count - 1], q2[q2.Count - 1]))
                {
                    // Reverse works in place on the caller's list, so the next comparison uses its
                    // new last point, which was its original first.
                    q2.Reverse();
                    tmpList.AddRange(q2);
                    polyList[i + 1] = q2;
                }
                else
                {
                    // A gap closes the current run and starts a new one from the next polyline;
                    // runs only ever grow at their end.
                    result.Add(tmpList);
                    tmpList = new List<PointF>();
                    tmpList.AddRange(q2);
                }
                
            }


            result.Add(tmpList);

            return result;
        }

        /// <summary>
        /// Euclidean distance under 0.001; for example (0,0) and (0.0006,0.0006) are about 0.00085
        /// apart and count as the same.
        /// </summary>
        private bool samePoint(PointF p1, PointF p2)
        {
            float x = p1.X - p2.X;
            float y = p1.Y - p2.Y;
            double dis = Math.Sqrt(x * x + y * y);
            if (dis < 0.001)//不需要连接
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 收集相连的线条
        /// </summary>
        private List<List<PointF>> connectLines(List<PointF> vertices)
        {
            // Splits a segment-pair list into polylines: where one segment's end is within 0.001
            // of the next segment's start they share a polyline, otherwise a new one begins. Every
            // polyline gets at least two points.
            List<List<PointF>> result = new List<List<PointF>>();
            float allowError = 0.001f;

            List<PointF> tmpList = new List<PointF>();
            tmpList.Add(vertices[0]);
            // Example: (0,0),(1,0),(1,0),(1,1),(5,5),(6,6) gives [(0,0),(1,0),(1,1)] and
            // [(5,5),(6,6)]; at i=1 the ends match, at i=3 they do not.
            for (int i = 1; i < vertices.Count - 1; i += 2)
            {
                float tmpX = vertices[i].X - vertices[i + 1].X;
                float tmpY = vertices[i].Y - vertices[i + 1].Y;
                // On a match only the end point is added, so the repeated start of the next
                // segment is dropped.
                if (Math.Sqrt(tmpX * tmpX + tmpY * tmpY) < allowError)//不需要连接
                {
                    tmpList.Add(vertices[i]);
                }
                else
                {
                    tmpList.Add(vertices[i]);
                    if(tmpList.Count>0)
                        result.Add(tmpList);
                    tmpList = new List<PointF>();
                    tmpList.Add(vertices[i + 1]);
                }
            }
            // The loop stops before Count-1, so the final vertex is added here to close the last
            // polyline.
            tmpList.Add(vertices[vertices.Count - 1]);
            if (tmpList.Count > 0)
                result.Add(tmpList);
            return result;
        }
        #endregion
    }
    /// <summary>
    /// Holds a reference to the polyline's list, not a copy, so reversals done through it change
    /// the caller's list.
    /// </summary>
    public class PolylineTmp
    {
        public List<PointF> polyline;

        public PolylineTmp(List<PointF> poly)
        {
            polyline = poly;
        }
    }

    /// <summary>
    /// One polyline as a graph edge between two endpoint node indices; Flag marks it as already
    /// placed in a chain.
    /// </summary>
    public class EdgeTmp
    {
        public PolylineTmp Polyline;

        public bool Flag = false;
        /// <summary>
        /// Indices into the node list built by AddVectors; -1 only until the constructor sets them.
        /// </summary>
        public int StartIndex = -1;
        public int EndIndex = -1;

        public EdgeTmp(int startIndex, int endIndex)
        {
            StartIndex = startIndex;
            EndIndex = endIndex;
            Flag = false;
        }

        public override string ToString()
        {
            return StartIndex.ToString() + ";" + EndIndex.ToString() + ";" + Flag.ToString();
        }

    }

    /// <summary>
    /// Endpoint graph node. Two nodes are equal when X and Y each differ by less than 0.005, and
    /// EdgeIndexList names the edges that touch the node.
    /// </summary>
    public class PointTmp
    {
        public float X;
        public float Y;

        public List<int> EdgeIndexList;
        public PointTmp()
        {
            X = 0;
            Y = 0;
            EdgeIndexList = new List<int>();
        }

        public PointTmp(PointTmp vector)
        {
            X = vector.X;
            Y = vector.Y;
            EdgeIndexList = new List<int>();
        }

        public PointTmp(PointF vector)
        {
            X = vector.X;
            Y = vector.Y;
            EdgeIndexList = new List<int>();
        }

        public override bool Equals(object obj)
        {
            double allowError=0.005;
            PointTmp tmp = (PointTmp)obj;
            bool result =Math.Abs( X - tmp.X)<allowError&& Math.Abs(Y- tmp.Y) < allowError;
            return result;
        }

        /// <summary>
        /// A constant hash puts every key in one bucket, so Dictionary lookups compare against each
        /// stored key with the tolerant Equals; a coordinate-based hash could place two near-equal
        /// points in different buckets and miss the match. Lookups are therefore linear in the
        /// number of nodes.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        public override string ToString()
        {
            return "X:" + X.ToString() + ",Y:" + Y.ToString();
        }

        /// <summary>
        /// Copies only the coordinates; the new point starts with an empty EdgeIndexList, as the
        /// copy constructors also do.
        /// </summary>
        public PointTmp Clone()
        {
            PointTmp re = new PointTmp();
            re.X = X;
            re.Y = Y;
            return re;
        }
    }

    public class ProcessPolylines
    {
        /// <summary>
        /// Joins polylines whose endpoints meet into longer point lists. Returns null for null or
        /// empty input and skips lists with fewer than two points. Each remaining polyline lands in
        /// exactly one result list, possibly reversed in place, and joining points appear twice.
        /// </summary>
        public List<List<PointF>> ConnectPolylines(List<List<PointF>> allList)
        {
            if (allList == null || allList.Count == 0)
                return null;
            List<PointF> endPoints = new List<PointF>();
            List<PolylineTmp> polylines = new List<PolylineTmp>();
            foreach (List<PointF> list in allList)
            {
                if (list == null || list.Count <= 1)
                    continue;
                polylines.Add(new PolylineTmp(list));
                endPoints.Add(list[0]);
                endPoints.Add(list[list.Count - 1]);
            }

            List<int> indices = new List<int>();
            // Maps an endpoint to its node index; because equality is tolerant, endpoints within
            // 0.005 per axis share a node.
            Dictionary<PointTmp, int> map = new Dictionary<PointTmp, int>();
            var globalVectors = new List<PointTmp>();
            // Each polyline contributes its start and then its end, so indices gets two node
            // numbers per polyline, start first.
            for (int i = 0; i < endPoints.Count - 1; i += 2)
            {
                AddVectors(map, indices, globalVectors, new PointTmp(endPoints[i]), i / 2);
                AddVectors(map, indices, globalVectors, new PointTmp(endPoints[i + 1]), i / 2);
            }

            List<EdgeTmp> edges = new List<EdgeTmp>();
            for (int i = 0; i < indices.Count; i += 2)
            {
                EdgeTmp tmp = new EdgeTmp(indices[i], indices[i + 1]);
                // i / 2 matches polylines only because indices gets exactly two entries per polyline that
                // was kept, in the same order.
                tmp.Polyline = polylines[i / 2];
                edges.Add(tmp);
            }
            List<int> indexChain = new List<int>();
            List<List<int>> indexChains = new List<List<int>>();

            List<PointF> chainPoints = new List<PointF>();
            List<List<PointF>> chainPointLists = new List<List<PointF>>();
            // Each unvisited edge seeds a chain that grows forward from its end node and then
            // backward from its start node, taking at each node the first unvisited edge in
            // EdgeIndexList order. At a node touched by three or more edges, the edges not taken
            // are left to seed later chains.
            foreach (EdgeTmp startEdge in edges)
            {
                if (startEdge.Flag)
                    continue;
                indexChain.Add(startEdge.StartIndex);
                indexChain.Add(startEdge.EndIndex);
                chainPoints.AddRange(startEdge.Polyline.polyline);

                startEdge.Flag = true;
                int index = startEdge.EndIndex;
                // Example: A (0,0)-(1,0) and B (2,0)-(1,0) give nodes 0, 1, 2 and edges 0 to 1 and
                // 2 to 1. Seeding A, the walk at node 1 finds B ending there, reverses it to
                // (1,0),(2,0) and appends it, giving (0,0),(1,0),(1,0),(2,0).
                while (true)
                {
                    bool found = false;
                    foreach (int i in globalVectors[index].EdgeIndexList)
                    {
                        found = false;
                        if (edges[i].Flag)
                            continue;
                        if (edges[i].StartIndex == index)
                        {
                            indexChain.Add(edges[i].EndIndex);
                            index = edges[i].EndIndex;
                            edges[i].Flag = true;
                            found = true;


                            chainPoints.AddRange(edges[i].Polyline.polyline);

                            break;
                        }
                        else if (edges[i].EndIndex == index)
                        {
                            indexChain.Add(edges[i].StartIndex);
                            index = edges[i].StartIndex;
                            edges[i].Flag = true;
                            found = true;

                            List<PointF> tmpPoints = edges[i].Polyline.polyline;
                            // The edge is entered at its end, so its list is reversed in place to
                            // keep the point order continuous.
                            tmpPoints.Reverse();
                            chainPoints.AddRange(tmpPoints);

                            break;
                        }
                    }
                    if (!found)
                        break;
                }

                // Backward walk: edges found here are prepended, so one that starts at the current
                // node is reversed and one that ends there is inserted as it is.
                index = startEdge.StartIndex;
                while (true)
                {
                    bool found = false;
                    foreach (int i in globalVectors[index].EdgeIndexList)
                    {
                        found = false;
                        if (edges[i].Flag)
                            continue;
                        if (edges[i].StartIndex == index)
                        {
                            indexChain.Insert(0, edges[i].EndIndex);
                            index = edges[i].EndIndex;
                            edges[i].Flag = true;

                            List<PointF> tmpPoints = edges[i].Polyline.polyline;
                            tmpPoints.Reverse();
                            chainPoints.InsertRange(0, tmpPoints);
                            found = true;
                            break;
                        }
                        else if (edges[i].EndIndex == index)
                        {
                            indexChain.Insert(0, edges[i].StartIndex);
                            index = edges[i].StartIndex;
                            edges[i].Flag = true;

                            chainPoints.InsertRange(0, edges[i].Polyline.polyline);

                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        break;
                }
                indexChains.Add(indexChain);
                indexChain = new List<int>();

                chainPointLists.Add(chainPoints);
                chainPoints = new List<PointF>();
            }

            return chainPointLists;
        }

        /// <summary>
        /// Registers one endpoint: a new node gets the next index and is appended to globalVectors
        /// so both stay aligned, while an existing node just gains the edge index. Either way the
        /// node index goes into indices. A closed polyline adds its edge index to the same node
        /// twice.
        /// </summary>
        private void AddVectors(
            Dictionary<PointTmp, int> map,
            List<int> indices,
            List<PointTmp> globalVectors,
            PointTmp vector, int edgeIndex)
        {
            int index;
            var v = new PointTmp(vector);
            // The lookup uses the given point, while a copy v is what gets stored, so the map
            // never holds the caller's object.
            if (!map.TryGetValue(vector, out index))
            {
                indices.Add(map.Count);
                // map.Count on the right is read before the setter adds the key, so it equals the
                // index pushed to indices just above.
                map[v] = map.Count;
                v.EdgeIndexList.Add(edgeIndex);
                globalVectors.Add(v);
            }
            else
            {
                globalVectors[index].EdgeIndexList.Add(edgeIndex);
                indices.Add(index);
            }
        }

        /// <summary>
        /// Reorders each closed polyline, one whose ends lie within 0.005 per axis, so it starts
        /// and ends at the midpoint of its longest segment when that segment's squared length
        /// exceeds 0.01. Reordered lists replace the entries in cube rather than being edited.
        /// </summary>
        private void chageFirstPosition(ref List<List<PointF>> cube)
        {
            for (int i = 0; i < cube.Count; i++)
            {
                List<PointF> tmp = cube[i];
                if (tmp != null && tmp.Count > 0)
                {

                    PointF ptStart = tmp[0];
                    PointF ptNext = tmp[tmp.Count - 1];
                    int longFirstIndex = 0;
                    double longFirstLenth = double.MinValue;


                    if (Math.Abs(ptStart.X - ptNext.X) < 0.005f && Math.Abs(ptStart.Y - ptNext.Y) < 0.005f)
                    {
                        for (int j = 0; j < tmp.Count - 1; j++)
                        {
                            ptStart = tmp[j];
                            ptNext = tmp[j + 1];
                            double dx = ptNext.X - ptStart.X;
                            double dy = ptNext.Y - ptStart.Y;
                            double k = dx * dx + dy * dy;
                            // The strict comparison keeps the first of several equally long
                            // segments.
                            if (k > longFirstLenth)
                            {
                                longFirstIndex = j;
                                longFirstLenth = k;
                            }
                        }

                        if (longFirstLenth > 0.01)
                        {
                            PointF newFirstP;
                            newFirstP = new PointF();
                            newFirstP.X = (tmp[longFirstIndex].X + tmp[longFirstIndex + 1].X) / 2;
                            newFirstP.Y = (tmp[longFirstIndex].Y + tmp[longFirstIndex + 1].Y) / 2;

                            // Example: (0,0),(4,0),(4,1),(0,1),(0,0) has its first longest segment
                            // at j=0, squared length 16 and midpoint (2,0), and becomes
                            // (2,0),(4,0),(4,1),(0,1),(0,0),(0,0),(2,0).
                            List<PointF> newTmp = new List<PointF>();
                            newTmp.Add(newFirstP);
                            for (int ii = longFirstIndex + 1; ii < tmp.Count; ii++)
                            {
                                newTmp.Add(tmp[ii]);
                            }
                            for (int ii = 0; ii <= longFirstIndex; ii++)
                            {
                                newTmp.Add(tmp[ii]);
                            }
                            newTmp.Add(newFirstP);

                            tmp = newTmp;
                            cube[i] = tmp;
                        }
                    }
                }
            }
        }
    }
}

/*
 * Converts parsed drawing entities into flat 2D segment lists grouped by layer. dealData is the
 * entry point. It walks the entity collections of an allObjec in a fixed order: lightweight
 * polylines, arcs, circles, polylines, lines, text, splines and multiline text. Each entity is
 * turned into sampled vertices by a creat* helper, and consecutive vertex pairs are appended to
 * the list of that entity's layer. Arcs and circles are sampled on the circle, splines go through
 * a NURBS evaluator, and text is laid out as GDI+ GraphicsPath glyph outlines that are scaled,
 * flipped, placed, mirrored and rotated. In every returned list each two consecutive points form
 * one segment, so the lists must be read two points at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VALDETIA
{
    internal partial class DXFTools
    {
        #region  计算直线的角度
        /// <summary>
        /// Returns the direction of the vector from end to start in degrees, within [0, 360),
        /// measured counterclockwise from the positive x-axis. Example: start (0,0) and end (1,1)
        /// give dx = -1 and dy = -1, the angle within the quadrant is 45, and the third branch
        /// returns 225.
        /// </summary>
        private double getLineAngle(PointF start, PointF end)
        {
            double lookx = start.X - end.X;
            double looky = start.Y - end.Y;

            double a1 = Math.Sqrt(lookx * lookx + looky * looky);
            // Points closer than 0.0001 have no defined direction, so such a degenerate segment is
            // reported as 180 degrees instead of dividing by a near-zero length.
            if (a1 < 0.0001)
            {
                return 180;
            }

            // Asin of |dy|/length gives the angle to the x-axis between 0 and 90 degrees. The
            // branches below move it into the quadrant given by the signs of dx and dy, e.g. dx <
            // 0 and dy >= 0 gives 180 minus the angle.
            double fAngle = Math.Asin(Math.Abs(looky) / a1);
            fAngle = (fAngle * 180) / Math.PI;
            if (lookx >= 0 && looky >= 0) { ;}

            if (lookx < 0 && looky >= 0)
            {
                fAngle = 180 - fAngle;
            }
            else if (lookx <= 0 && looky < 0)
            {
                fAngle = 180 + fAngle;
            }
            else if (lookx > 0 && looky < 0)
            {
                fAngle = 360 - fAngle;
            }

            return fAngle;
        }
        #endregion

        #region PointF方法
        /// <summary>
        /// 将坐标绕原点旋转指定角度
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="fAngle">角度</param>
        /// <returns>返回角度旋转过的坐标</returns>
        private PointF Rotate(double x, double y, double fAngle)
        {
            // This is the counterclockwise rotation about the origin, x' = x·cos − y·sin and y' =
            // y·cos + x·sin, with the angle first turned from degrees to radians. Example: (1, 0)
            // rotated by 90 gives about (0, 1); results are narrowed to float.
            double fRotateAngle = fAngle * Math.PI / 180;
            double p1x = x;
            double p1y = y;
            float fix = (float)(p1x * Math.Cos(fRotateAngle) - p1y * Math.Sin(fRotateAngle));
            float fiy = (float)(p1y * Math.Cos(fRotateAngle) + p1x * Math.Sin(fRotateAngle));
            return new PointF { X = fix, Y = fiy };
        }
        #endregion


        #region 处理所有的实体的方法， alloject 里面包含了很多所需要的东西
        /// <summary>
        /// 处理所有的实体的方法，
        /// alloject 里面包含了很多所需要的东西，
        /// 将alloject转化为PointF
        /// </summary>
        public List<List<PointF>> dealData(allObjec all)
        {
            //返回的所有的图层， 转化点的List列表；
            List<List<PointF>> pointFsList = new List<List<PointF>>();
            // Maps each layer name to one accumulating segment list. The first entity of a layer
            // stores its own PF list as the value, and later entities of that layer append into
            // it, which is why PF is replaced by a fresh list for every entity.
            Dictionary<string, List<PointF>> dicPF = new Dictionary<string, List<PointF>>();
            //一个线的点的列表，方便循环遍历
            List<PointF> PF = new List<PointF>();

            #region  LWpolyline 处理的是二维
            // A lightweight polyline with n vertices becomes n − 1 segments stored as 2(n − 1)
            // points. For example, vertices A, B, C give A, B, B, C; shared vertices are repeated
            // so every pair stands alone.
            for (int i = 0; i < all.LWPolylines1.Count; i++)
            {
                PF = new List<PointF>();
                string key = all.LWPolylines1[i].LayerName;
                bool layerListed = dicPF.ContainsKey(key);
                for (int p = 0; p < all.LWPolylines1[i].PointFs1.Count; p++)
                {


                    PointF beginF = new PointF();
                    PointF endF = new PointF();
                    // When p + 2 reaches the count, p + 1 is the last vertex, so this emits the
                    // final segment and stops. A non-empty vertex list must therefore hold at
                    // least two vertices. An empty list adds no points but still registers the
                    // layer.
                    if (p + 2 >= all.LWPolylines1[i].PointFs1.Count)
                    {
                        beginF.X = all.LWPolylines1[i].PointFs1[p].X;
                        beginF.Y = all.LWPolylines1[i].PointFs1[p].Y;
                        endF.X = all.LWPolylines1[i].PointFs1[p + 1].X;
                        endF.Y = all.LWPolylines1[i].PointFs1[p + 1].Y;
                        PF.Add(beginF);
                        PF.Add(endF);
                        break;
                    }
                    else
                    {
                        beginF.X = all.LWPolylines1[i].PointFs1[p].X;
                        beginF.Y = all.LWPolylines1[i].PointFs1[p].Y;
                        endF.X = all.LWPolylines1[i].PointFs1[p + 1].X;
                        endF.Y = all.LWPolylines1[i].PointFs1[p + 1].Y;
                        PF.Add(beginF);
                        PF.Add(endF);
                    }
                }
                if (layerListed)
                {
                    //进行添加，不是新建key
                    dicPF[key].AddRange(PF);
                }
                else
                {
                    //新建key
                    dicPF.Add(key, PF);
                }
            }
            #endregion

            #region 处理arc
            if (all.Arcs1.Count != 0)
            {
                #region 说明存在总共arc的实体
                for (int i = 0; i < all.Arcs1.Count; i++)
                {
                    List<PointF> pointsTemp = new List<PointF>();
                    PF = new List<PointF>();

                    string key = all.Arcs1[i].LayerName;
                    bool layerListed = dicPF.ContainsKey(key);

                    // Each arc is sampled at 200 points that include both end angles, so it adds
                    // 199 segments (398 points). creatArc reads Start and End as radians.
                    pointsTemp = creatArc(all.Arcs1[i].Center, all.Arcs1[i].R, all.Arcs1[i].Start, all.Arcs1[i].End, 200);

                    for (int p = 0; p < pointsTemp.Count; p++)
                    {

                        PointF beginF = new PointF();
                        PointF endF = new PointF();
                        if (p + 2 >= pointsTemp.Count)
                        {
                            beginF.X = pointsTemp[p].X;
                            beginF.Y = pointsTemp[p].Y;
                            endF.X = pointsTemp[p + 1].X;
                            endF.Y = pointsTemp[p + 1].Y;
                            PF.Add(beginF);
                            PF.Add(endF);
                            break;
                        }
                        else
                        {
                            beginF.X = pointsTemp[p].X;
                            beginF.Y = pointsTemp[p].Y;
                            endF.X = pointsTemp[p + 1].X;
                            endF.Y = pointsTemp[p + 1].Y;
                            PF.Add(beginF);
                            PF.Add(endF);
                        }
                    }
                    if (layerListed)
                    {
                        //进行添加，不是新建key
                        dicPF[key].AddRange(PF);
                    }
                    else
                    {
                        //新建key
                        dicPF.Add(key, PF);
                    }
                }
                #endregion
            }

            #endregion

            #region  处理Circle

            if (all.Circles1.Count != 0)
            {
                #region 说明存在总共Circle的实体
                for (int i = 0; i < all.Circles1.Count; i++)
                {


                    List<PointF> pointsTemp = new List<PointF>();
                    // The 100 samples end with a point on top of the first, so each circle becomes
                    // a closed ring of 99 segments.
                    pointsTemp = creatCicle(all.Circles1[i].Center, all.Circles1[i].R, 100);

                    PF = new List<PointF>();

                    string key = all.Circles1[i].LayerName;
                    bool layerListed = dicPF.ContainsKey(key);

                    for (int p = 0; p < pointsTemp.Count; p++)
                    {

                        PointF beginF = new PointF();
                        PointF endF = new PointF();
                        if (p + 2 >= pointsTemp.Count)
                        {
                            beginF.X = pointsTemp[p].X;
                            beginF.Y = pointsTemp[p].Y;
                            endF.X = pointsTemp[p + 1].X;
                            endF.Y = pointsTemp[p + 1].Y;
                            PF.Add(beginF);
                            PF.Add(endF);
                            break;
                        }
                        else
                        {
                            beginF.X = pointsTemp[p].X;
                            beginF.Y = pointsTemp[p].Y;
                            endF.X = pointsTemp[p + 1].X;
                            endF.Y = pointsTemp[p + 1].Y;
                            PF.Add(beginF);
                            PF.Add(endF);
                        }
                    }
                    if (layerListed)
                    {
                        //进行添加，不是新建key
                        dicPF[key].AddRange(PF);
                    }
                    else
                    {
                        //新建key
                        dicPF.Add(key, PF);
                    }
                }
                #endregion
            }
            #endregion

            #region polyline

            if (all.Polylines1.Count != 0)
            {
                for (int i = 0; i < all.Polylines1.Count; i++)
                {

                    List<PointF> pointsTemp = new List<PointF>();
                    // pointsTemp refers to the entity's own vertex list and is only read here; the
                    // segments go into the new PF list.
                    pointsTemp = all.Polylines1[i].PointFs1;
                    PF = new List<PointF>();

                    string key = all.Polylines1[i].LayerName;
                    bool layerListed = dicPF.ContainsKey(key);


                    for (int p = 0; p < all.Polylines1[i].PointFs1.Count(); p++)
                    {

                        PointF beginF = new PointF();
                        PointF endF = new PointF();
                        if (p + 2 >= pointsTemp.Count)
                        {
                            beginF.X = pointsTemp[p].X;
                            beginF.Y = pointsTemp[p].Y;
                            endF.X = pointsTemp[p + 1].X;
                            endF.Y = pointsTemp[p + 1].Y;
                            PF.Add(beginF);
                            PF.Add(endF);
                            break;
                        }
                        else
                        {
                            beginF.X = pointsTemp[p].X;
                            beginF.Y = pointsTemp[p].Y;
                            endF.X = pointsTemp[p + 1].X;
                            endF.Y = pointsTemp[p + 1].Y;
                            PF.Add(beginF);
                            PF.Add(endF);
                        }
                    }
                    if (layerListed)
                    {
                        //进行添加，不是新建key
                        dicPF[key].AddRange(PF);
                    }
                    else
                    {
                        //新建key
                        dicPF.Add(key, PF);
                    }
                }
            }
            #endregion

            #region Line
            for (int i = 0; i < all.Lines1.Count; i++)
            {
                PF = new List<PointF>();
                string key = all.Lines1[i].LayerName;
                bool layerListed = dicPF.ContainsKey(key);

                // A line is already a single segment, so its two endpoints are added directly as
                // one pair.
                PF.Add(all.Lines1[i].Frist);
                PF.Add(all.Lines1[i].Second);

                if (layerListed)
                {
                    //进行添加，不是新建key
                    dicPF[key].AddRange(PF);
                }
                else
                {
                    //新建key
                    dicPF.Add(key, PF);
                }
            }
            #endregion

            #region  TEXT处理
            for (int i = 0; i < all.Text1.Count; i++)
            {
                List<PointF> pointsTemp = new List<PointF>();
                PF = new List<PointF>();
                string key = all.Text1[i].LayerName;
                bool layerListed = dicPF.ContainsKey(key);
                // creatText yields closed glyph contours, and dealText flattens them into segment
                // pairs. Blank text gives an empty list, which still creates the layer entry if
                // the layer is new.
                pointsTemp = dealText(creatText(all.Text1[i]));

                PF = pointsTemp;
                if (layerListed)
                {
                    //进行添加，不是新建key
                    dicPF[key].AddRange(PF);
                }
                else
                {
                    //新建key
                    dicPF.Add(key, PF);
                }
            }
            #endregion

            #region  splinesToPolylines

            for (int i = 0; i < all.Splines1.Count; i++)
            {
                //获取图层key名
                List<PointF> pointsTemp = new List<PointF>();
                // creatSpline can throw, for example on a spline with no control points because it
                // indexes the first one. Any exception ends the whole conversion here.
                try
                {
                    
                    pointsTemp = creatSpline(all.Splines1[i], 100);
                }
                catch (Exception)
                {
                    // The early result holds every layer collected so far, including earlier
                    // splines. It leaves out this spline, any later splines and all multiline
                    // text.
                    foreach (KeyValuePair<string, List<PointF>> keyval in dicPF)
                    {
                        pointFsList.Add(keyval.Value);
                    }
                    //保证k的文件能打开
                    return pointFsList;
                }

                PF = new List<PointF>();

                string key = all.Splines1[i].LayerName;
                bool layerListed = dicPF.ContainsKey(key);


                for (int p = 0; p < pointsTemp.Count; p++)
                {

                    PointF beginF = new PointF();
                    PointF endF = new PointF();
                    if (p + 2 >= pointsTemp.Count)
                    {
                        beginF.X = pointsTemp[p].X;
                        beginF.Y = pointsTemp[p].Y;
                        endF.X = pointsTemp[p + 1].X;
                        endF.Y = pointsTemp[p + 1].Y;
                        PF.Add(beginF);
                        PF.Add(endF);
                        break;
                    }
                    else
                    {
                        beginF.X = pointsTemp[p].X;
                        beginF.Y = pointsTemp[p].Y;
                        endF.X = pointsTemp[p + 1].X;
                        endF.Y = pointsTemp[p + 1].Y;
                        PF.Add(beginF);
                        PF.Add(endF);
                    }
                }
                if (layerListed)
                {
                    //进行添加，不是新建key
                    dicPF[key].AddRange(PF);
                }
                else
                {
                    //新建key
                    dicPF.Add(key, PF);
                }
            }
            #endregion

            #region  multiple text 处理

            for (int i = 0; i < all.Mtexts1.Count; i++)
            {
                // Each MText becomes several outlines, one per glyph contour. Each contour is
                // turned into consecutive segments plus a closing segment back to its first point.
                List<List<PointF>> pointsTemp =
                        creatMTextS_new(all.Mtexts1[i]);
                PF = new List<PointF>();

                string key = all.Mtexts1[i].LayerName;
                bool layerListed = dicPF.ContainsKey(key);


                for (int p = 0; p < pointsTemp.Count; p++)
                {
                    for (int j = 0; j < pointsTemp[p].Count; j++)
                    {
                        PointF beginF = new PointF();
                        PointF endF = new PointF();

                        // On the last segment of a contour, an extra pair from its final point
                        // back to pointsTemp[p][0] closes it. No pair joins one contour to the
                        // next, so the gaps between glyphs never become segments.
                        if (j + 2 >= pointsTemp[p].Count)
                        {

                            beginF.X = (pointsTemp[p][j]).X;
                            beginF.Y = (pointsTemp[p][j]).Y;

                            endF.X = pointsTemp[p][j + 1].X;
                            endF.Y = pointsTemp[p][j + 1].Y;


                            PF.Add(beginF);
                            PF.Add(endF);
                            PointF beginE1 = new PointF();
                            PointF endE1 = new PointF();
                            beginE1 = endF;
                            endE1 = pointsTemp[p][0];
                            PF.Add(beginE1);
                            PF.Add(endE1);
                            break;
                        }
                        else
                        {

                            beginF.X = pointsTemp[p][j].X;
                            beginF.Y = pointsTemp[p][j].Y;

                            endF.X = pointsTemp[p][j + 1].X;
                            endF.Y = pointsTemp[p][j + 1].Y;


                            PF.Add(beginF);
                            PF.Add(endF);
                        }
                    }
                }
                if (layerListed)
                {
                    //进行添加，不是新建key
                    dicPF[key].AddRange(PF);
                }
                else
                {
                    //新建key
                    dicPF.Add(key, PF);
                }
            }
            #endregion

            // Only the per-layer lists are returned and the layer names are dropped, so this
            // result alone cannot tell which list belongs to which layer.
            foreach (KeyValuePair<string, List<PointF>> keyval in dicPF)
            {
                pointFsList.Add(keyval.Value);
            }
            return pointFsList;

        }

        #endregion



        #region TEXT的方法
        /// <summary>
        /// Flattens contours into one segment-pair list using the same consecutive-pair rule as
        /// dealData, without closing pairs. creatText already ends each contour with a copy of its
        /// first point. No pair connects the end of one contour to the start of the next.
        /// </summary>
        private List<PointF> dealText(List<List<PointF>> old)
        {
            List<List<PointF>> newText = new List<List<PointF>>();
            List<PointF> pointTmep1 = new List<PointF>();
            for (int i = 0; i < old.Count(); i++)
            {

                //首首
                for (int j = 0; j < old[i].Count; j++)
                {
                    PointF beginF = new PointF();
                    PointF endF = new PointF();
                    if (j + 2 >= old[i].Count)
                    {
                        beginF.X = (old[i][j]).X;
                        beginF.Y = old[i][j].Y;
                        endF.X = old[i][j + 1].X;
                        endF.Y = old[i][j + 1].Y;
                        pointTmep1.Add(beginF);
                        pointTmep1.Add(endF);
                        break;
                    }
                    else
                    {
                        beginF.X = old[i][j].X;
                        beginF.Y = old[i][j].Y;
                        endF.X = old[i][j + 1].X;
                        endF.Y = old[i][j + 1].Y;
                        pointTmep1.Add(beginF);
                        pointTmep1.Add(endF);
                    }
                }

            }

            newText.Add(pointTmep1);
            return pointTmep1;
        }
        #endregion

        #region generate Circle
        /// <summary>
        /// 通过圆圆点，半径，绘制个数生成圆点的PointF集合
        /// </summary>
        /// <param name="centry">中间点</param>
        /// <param name="radius">半径</param>
        /// <param name="nCount"></param>
        /// <returns>圆点的P集合</returns>
        private List<PointF> creatCicle(PointF centry, double radius, int nCount)
        {
            List<PointF> pointsTemp = new List<PointF>();
            // The full turn is divided by nCount − 1, so sample nCount − 1 lands at 2π, on top of
            // sample 0, and closes the ring. Example: nCount 100 gives steps of 2π/99, about 3.64
            // degrees.
            double fInc = 2 * Math.PI / (nCount - 1);
            for (int i = 0; i < nCount; i++)
            {
                PointF pointTTT = new PointF();
                //计算圆上各点的坐标
                pointTTT.X = centry.X + (float)radius * (float)(Math.Cos(fInc * i));
                pointTTT.Y = centry.Y + (float)radius * (float)(Math.Sin(fInc * i));
                pointsTemp.Add(pointTTT);
            }
            return pointsTemp;
        }


        #endregion

        #region generate Arc
        private List<PointF> creatArc(PointF centry, double radius, double start, double end,
            int nCount)
        {
            List<PointF> pointTemp = new List<PointF>();

            // 57.29577951308232 is 180/π, so start and end are taken in radians and turned into
            // degrees here, only to be compared and converted back below.
            double tempStart = 57.29577951308232 * start;

            double tempEnd = 57.29577951308232 * end;

            //起始角不小于终止角时，终止角加一圈
            if (tempStart >= tempEnd)
            {
                // Adding a full turn keeps the sweep counterclockwise from start to end. For
                // example, start 270 and end 90 become 270 to 450, passing through 0. Equal angles
                // therefore produce a full circle rather than a point.
                tempEnd = tempEnd + 360;
            }

            //将角度转化为弧度
            double tempStart1 = Math.PI / 180.0 * tempStart;

            double tempEnd1 = Math.PI / 180.0 * tempEnd;

            // Using nCount − 1 intervals puts the first sample at the start angle and the last at
            // the end angle. With nCount 200 and a 180 degree sweep, each step is about 0.905
            // degrees.
            double fInc = ((double)(tempEnd1 - tempStart1) / ((double)(nCount - 1)));

            for (int i = 0; i < nCount; i++)
            {
                PointF fTemp = new PointF();
                fTemp.X = centry.X + (float)radius * (float)(Math.Cos(tempStart1 + fInc * i));
                fTemp.Y = centry.Y + (float)radius * (float)(Math.Sin(tempStart1 + fInc * i));
                pointTemp.Add(fTemp);
            }

            return pointTemp;
        }
        #endregion


        #region generate TEXT
        /// <summary>
        /// Builds the outline of a single-line text entity as closed polylines in drawing
        /// coordinates. Glyphs come from a GDI+ path and are scaled to the height that TTFText
        /// measures, flipped to y-up and slanted. They are then moved to the insert point, mirrored
        /// by the Textgen flag and finally rotated about the insert point.
        /// </summary>
        private List<List<PointF>> creatText(TextDXF t)
        {
            GraphicsPath gp = new GraphicsPath();

            // These literal values are defaults, and each of them is replaced from t before it is
            // used.
            string newText = "你的文字";
            float height = 30;
            //默认插入点
            float ix = 100;
            float iy = 0;
            float fang = 10.0f;
            float first = 0.0f;
            newText = t.Message1;
            //内容为空，就返回一个空的list<xxx>
            if (newText.Trim().Equals("")) {
                return new List<List<PointF>>();
            }

                
            // The insert point and the rotation in degrees come from the entity. AngleAndroll is
            // used below as the oblique angle for the shear.
            ix = t.OnePoint.X;
            iy = t.OnePoint.Y;
            fang = t.Angle1;
            first = t.AngleAndroll;


            // Textgen selects the mirroring below: 2 mirrors in x, 4 in y and 6 in both. Any other
            // value leaves the text unmirrored.
            int Textgen = t.Textgen1;
            height = t.Height1;

            // The font is used only for its Style, which is Regular. The size given to AddString
            // is the em height in path units.
            Font font = new Font("Arial", height, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            StringFormat StrFormat = new StringFormat();
            FontFamily familyName;
            // The style name "standard", in any letter case, is mapped to Arial. Any other name is
            // passed to FontFamily, falling back to Arial if that family is not installed.
            if (t.Name1.ToLower() == "standard")
            {

                familyName = new FontFamily("Arial");
            }
            else
            {
                try
                {
                    familyName = new FontFamily(t.Name1);
                }
                catch (ArgumentException)
                {
                    familyName = new FontFamily("Arial");
                }
            }
            //构建原本的字体路径
            gp.AddString(newText, familyName, ((int)(font.Style)), height,
                          new PointF(0, 0), StrFormat);

            //获取轮廓,返回值存储在tf里面
            TTFText font1 = new TTFText(t.Name1, System.Drawing.FontStyle.Regular, newText, height);
           
            System.Collections.ArrayList tf = font1.GetOutlines();

            DXFTools.Boundary tightBox;
            //获取边界boundary
            tightBox = font1.GetTightBoundingBox();

            //原本的规格
            //右下bottom
            RectangleF rectTemp = gp.GetBounds();
            // gp measures how tall the GDI+ outline of this text is at em size height. The ratio
            // below uses it to rescale to the height that TTFText reports.
            float gpHeight = rectTemp.Height;
            float gpxMin = rectTemp.Left;
            //确定偏移
            float gpyMin = rectTemp.Bottom - rectTemp.Height;
            float fKongScale = height / gpHeight; //现在的相对高度


            // Path size grows linearly with em size, so drawing at height × heightScale makes
            // gp1's bounding height equal tightBox.ymax − tightBox.ymin. Example: gpHeight 24 and
            // a tight height of 30 give a scale of 1.25, an em size of 37.5 and a path about 30
            // high.
            float heightScale = (float)(tightBox.ymax - tightBox.ymin) / gpHeight;

            GraphicsPath gp1 = new GraphicsPath();

            gp1.AddString(newText, familyName, ((int)(font.Style)), height * heightScale,
                             new PointF(0, 0), StrFormat);

            //上下翻转
            Matrix matrix1 = new Matrix(1.0f, 0.0f, 0.0f, -1.0f,
                0, 0);
            // GDI+ paths grow downward in y while drawing coordinates grow upward, so the outline
            // is mirrored across the x-axis before any placement.
            gp1.Transform(matrix1);
            Matrix shearMatrix = new Matrix();
            double shearAngle = first * Math.PI / 180;
            // The oblique angle is converted to radians, and that number is used directly as the
            // shear factor, x' = x + factor·y; for 15 degrees the factor is about 0.262. The shear
            // only moves x, so the height fixed above is unchanged.
            shearMatrix.Shear((float)shearAngle, 0.0f);
            gp1.Transform(shearMatrix);

            // Bounds are taken after the flip and the shear, so the translation below moves the
            // final slanted glyph box rather than the upright one.
            RectangleF shearedBounds = gp1.GetBounds();
            float pathXMin = shearedBounds.Left;
            //确定偏移
            float pathYMin = shearedBounds.Bottom - shearedBounds.Height;


            float offx = 0;
            float offy = 0;
            // With tightBox.xmin and ymin set to zero, the offsets reduce to the insert point
            // minus the path minimum, which puts the box's lower-left corner on (ix, iy). Example:
            // left 2, top −30 and insert (100, 50) give offsets 98 and 80.
            tightBox.xmin = 0;
            tightBox.ymin = 0;

            offx = (float)tightBox.xmin - pathXMin + ix;
            offy = (float)tightBox.ymin - pathYMin + iy;


            Matrix matrixOne = new Matrix();

            matrixOne.Translate(offx, offy);
            gp1.Transform(matrixOne);

            // The mirror matrices reflect about lines through the insert point: x' = 2·ix − x for
            // 2, y' = 2·iy − y for 4, and both for 6. For example, with Textgen 2 a point at ix +
            // 10 moves to ix − 10 while (ix, iy) stays fixed.
            if (Textgen == 2)
            {
                Matrix matrix2 = new Matrix(-1.0f, 0.0f, 0.0f, 1.0f,
                    2.0f * ix, 0);
                gp1.Transform(matrix2);

            }
            else if(Textgen == 4)
            {
                Matrix matrix3 = new Matrix(1.0f, 0.0f, 0.0f, -1.0f,
                    0, 2.0f * iy);
                gp1.Transform(matrix3);

            }
            else if (Textgen == 6)
            {
                Matrix matrix4 = new Matrix(-1.0f, 0.0f, 0.0f, -1.0f,
                    2.0f * ix, 2.0f * iy);
                gp1.Transform(matrix4);
            }
            else
            {
                
            }


            Matrix theRotate = new Matrix();
            // Rotation comes last and is about the insert point, so placement and mirroring happen
            // in unrotated axes. fang is in degrees, and since y already points up, a positive
            // value turns the text counterclockwise.
            theRotate.RotateAt(fang, new PointF(ix, iy));

            gp1.Transform(theRotate);
            offx = 0;
            offy = 0;

            PointF[] Templist = gp1.PathPoints;

            int i = Templist.Length;
            List<PointF> pointTemp = new List<PointF>();
            byte[] pathTypes = gp1.PathTypes;
            List<List<PointF>> pointTempList = new List<List<PointF>>();
            // The path points are split into contours at each point whose type carries the
            // CloseSubpath flag. Each contour gets a copy of its own first point appended so it
            // ends where it began. Points after the last closing point are not returned.
            for (int j = 0; j < i; j++)
            {
                pointTemp.Add(new PointF(Templist[j].X, Templist[j].Y));
                if ((pathTypes[j] & (byte)(System.Drawing.Drawing2D.PathPointType.CloseSubpath)) != 0)
                {
                    pointTemp.Add(new PointF(pointTemp[0].X, pointTemp[0].Y));
                    pointTempList.Add(pointTemp);
                    pointTemp = new List<PointF>();
                }
            }
            
            return pointTempList;
        }

        #endregion



        #region 生成spine
        /// <summary>
        /// Samples a spline into a 2D polyline. Control points, flattened to z = 0, are copied into
        /// arrays together with the weights and knots for netDxfGet.dxfSpline.NurbsEvaluator, and
        /// the returned vertices are narrowed to PointF.
        /// </summary>
        private List<PointF> creatSpline(Spline spline, int precision)
        {

            short degree = spline.Degree;
            bool closed = false;
            bool closedPeriodic = false;
            closedPeriodic = spline.IsClosedPeriodic;
            closed = spline.IsClosed;
            //存储控制点集合
            netDxfGet.Vector3[] controlPoints = new netDxfGet.Vector3[spline.Controllist.Count];
            double[] weights = new double[spline.Weightlist.Count];
            double[] knots = new double[spline.Knotslist.Count];

            for (int i = 0; i < controlPoints.Count(); i++)
            {
                controlPoints[i].X = spline.Controllist[i].X;
                controlPoints[i].Y = spline.Controllist[i].Y;
                controlPoints[i].Z = 0;
            }

            for (int i = 0; i < weights.Count(); i++)
            {
                weights[i] = spline.Weightlist[i];
            }

            for (int i = 0; i < knots.Count(); i++)
            {
                knots[i] = spline.Knotslist[i];
            }



            // closed is recomputed from whether the first and last control points compare equal,
            // replacing the value read from spline.IsClosed. An empty control list throws here,
            // which dealData catches. closed is not passed to the evaluator; it only decides
            // whether the first sample is appended at the end.
            if (controlPoints[0].Equals(controlPoints[controlPoints.Length - 1]))
            {
                closed = true;
            }
            else
            {
                closed = false;
            }

            List<netDxfGet.Vector3> verticesT = netDxfGet.dxfSpline.NurbsEvaluator(controlPoints, weights, knots, degree, true, closedPeriodic, precision);

            List<PointF> pointFT = new List<PointF>();

            for (int vertexIndex = 0; vertexIndex < verticesT.Count; vertexIndex++)
            {
                PointF pTemp = new PointF();
                pTemp.X = (float)verticesT[vertexIndex].X;
                pTemp.Y = (float)verticesT[vertexIndex].Y;
                pointFT.Add(pTemp);
            }

            if (closed)
            {
                PointF pTemp = new PointF();
                pTemp.X = (float)verticesT[0].X;
                pTemp.Y = (float)verticesT[0].Y;
                pointFT.Add(pTemp);
            }
     
            return pointFT;
            
        }
        #endregion

        #region generate multiple text
        //一次性生成直线的点
        private List<List<PointF>> creatMTextS(MText mtext)
        {
            // Lays out the MText through WriteEntityMText, then rebuilds each line's outline with
            // creatMText at the lowest corner found so far. The sample values assigned first are
            // all replaced from mtext, except TextStyle, which stays "standard".
            List<List<PointF>> pointTemp = new List<List<PointF>>();

            ETLMText mtext1 = new ETLMText();
            mtext1.TextString = @"ABC\P{\f@SimHei|b0|i0|c0|p49;\T2;123}";
            mtext1.TextHeight = 2.5;
            mtext1.TextStyle = "standard";
            mtext1.RectWidth = 176.704069677975;
            mtext1.SpacingFac = 1.000;
            mtext1.TextString = mtext.Message1;
            mtext1.TextHeight = mtext.Height1;
            mtext1.RectWidth = mtext.WidthScal;
            mtext1.SpacingFac = mtext.Interlin;
            mtext1.InsertPoint.X = mtext.OnePoint.X;
            mtext1.InsertPoint.Y = mtext.OnePoint.Y;

            // WriteEntityMText fills textInfos, and the loop reads textInfos[i] for each entry i
            // of result, so textInfos needs at least as many entries as result.
            ArrayList textInfos = new ArrayList();
            //和每个文字层的间距有点关系
            LORDERIAPointEx linePos = new LORDERIAPointEx();
            linePos.X = 0;
            linePos.Y = 0;
            ArrayList result = WriteEntityMText(mtext1, linePos, 1.0f, ref textInfos);

            float minX = 1e+13f;
            float minY = 1e+13f;
            for (int i = 0; i < result.Count; i++)
            {
                ArrayList ar = (ArrayList)result[i];

                for (int j = 0; j < ar.Count; j++)
                {
                    LORDERIAPolyDraw entity = (LORDERIAPolyDraw)ar[j];
                    for (int k = 0; k < entity.PointList.Count; k++)
                    {
                        LORDERIAPointEx p = (LORDERIAPointEx)entity.PointList[k];
                        if (minX > p.X)
                            minX = (float)p.X;
                        if (minY > p.Y)
                            minY = (float)p.Y;

                    }
                }
                //代表空文本，直接continue;
                if (((TextInfo)textInfos[i]).text.Equals(""))
                    continue;
                // An empty line still updates the running minimum before it is skipped. The extra
                // insert offsets are zero here, so creatMText rotates about the origin by
                // mtext.Angle1.
                List<List<PointF>> tempR = creatMText(((TextInfo)textInfos[i]).text, (float)minX, (float)minY, mtext.Angle1,0f,0f);

                pointTemp.AddRange(tempR);

            }


            return pointTemp;
        }

        private List<List<PointF>> creatMText(String t, float xMin, float yMin, float a,float insertX,float insertY)
        {
            // Builds closed outlines for one text line in Arial, always 2.5 units high whatever
            // the entity's height. The box's lower-left corner goes to (xMin + insertX, yMin +
            // insertY), and the result is rotated by a degrees about (insertX, insertY).
            GraphicsPath gp = new GraphicsPath();

            // newText, xx, yy and first all take their values from the parameters, while height
            // keeps 2.5.
            string newText = "你的文字";
            float height = 2.5f;
            //默认插入点
            float xx = 100;
            float yy = 0;
            float first = 0.0f;
            newText = t;
            xx = xMin;
            yy = yMin;
            first = a;
            Font font = new Font("Arial", height, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            StringFormat StrFormat = new StringFormat();



            FontFamily familyName = new FontFamily("Arial");

            //构建原本的字体路径
            gp.AddString(newText, familyName, ((int)(font.Style)), height,
                new PointF(0, 0), StrFormat);
            RectangleF rectTemp = gp.GetBounds();
            float gpHeight = rectTemp.Height;

            // Path size is linear in em size, so em 2.5 × heightScale gives gp1 a bounding height
            // of 2.5. Example: a measured height of 2.9 gives a scale of 0.862 and an em size of
            // 2.155.
            float heightScale = height / gpHeight;



            float fKongScale = heightScale;


            //修改了方向
            GraphicsPath gp1 = new GraphicsPath();

            gp1.AddString(newText, familyName, ((int)(font.Style)), height * fKongScale,
                new PointF(0, 0), StrFormat);

            // The outline is flipped to y-up as in creatText, but no shear is applied here.
            Matrix matrix1 = new Matrix(1.0f, 0.0f, 0.0f, -1.0f,
                0, 0);
            gp1.Transform(matrix1);
            RectangleF rectTemp1 = gp1.GetBounds();
            float pathXMin = rectTemp1.Left;
            //确定偏移
            float pathYMin = rectTemp1.Bottom - rectTemp1.Height;


            float offx = 0;
            float offy = 0;


            // These offsets move the flipped box's minimum corner to (xx + insertX, yy + insertY).
            offx = -pathXMin + xx + insertX;
            offy = -pathYMin + yy + insertY;


            Matrix matrixOne = new Matrix();

            matrixOne.Translate(offx, offy);
            gp1.Transform(matrixOne);


            Matrix theRotate = new Matrix();
            // first is in degrees. When insertX and insertY are zero, as creatMTextS passes them,
            // the pivot is the drawing origin rather than the text's own position.
            theRotate.RotateAt(first, new PointF(insertX,insertY));

            gp1.Transform(theRotate);

            PointF[] Templist = gp1.PathPoints;

            int i = Templist.Length;
            List<PointF> pointTemp = new List<PointF>();
            byte[] pathTypes = gp1.PathTypes;
            List<List<PointF>> pointTempList = new List<List<PointF>>();
            // This is the same contour split as in creatText: each CloseSubpath point ends a
            // contour, which is closed with a copy of its first point.
            for (int j = 0; j < i; j++)
            {
                pointTemp.Add(new PointF(Templist[j].X, Templist[j].Y));
                if ((pathTypes[j] & (byte)(System.Drawing.Drawing2D.PathPointType.CloseSubpath)) != 0)
                {
                    pointTemp.Add(new PointF(pointTemp[0].X, pointTemp[0].Y));
                    pointTempList.Add(pointTemp);
                    pointTemp = new List<PointF>();
                }
            }
            return pointTempList;
        }

        #endregion

        #region 新的MText方式

        private List<List<PointF>> creatMTextS_new(MText mtext)
        {
            // Splits the MText into lines with ExplodeMTextString and outlines each non-blank line
            // with creatMText_new, passing −spac·i as the last argument for line i. All resulting
            // contours are collected in one list.
            List<List<PointF>> pointTemp = new List<List<PointF>>();

            // The sample values are all replaced from mtext, except TextStyle, which stays
            // "standard".
            ETLMText mtext1 = new ETLMText();
            mtext1.TextString = @"ABC\P123";
            mtext1.TextHeight = 2.5;
            mtext1.TextStyle = "standard";
            mtext1.RectWidth = 176.704069677975;
            mtext1.SpacingFac = 1.000;
            mtext1.TextString = mtext.Message1;
            mtext1.TextHeight = mtext.Height1;
            mtext1.RectWidth = mtext.WidthScal;
            mtext1.SpacingFac = mtext.Interlin;
            mtext1.InsertPoint.X = mtext.OnePoint.X;
            mtext1.InsertPoint.Y = mtext.OnePoint.Y;
           
            mtext1.SpacingFac = mtext.Interlin;
            // The line pitch is 5/3 of the text height times the spacing factor. Height 2.5 and
            // factor 1 give about 4.167, so the third line (i = 2) gets −8.333.
            double spac = mtext1.TextHeight * mtext1.SpacingFac * 5 / 3;

            //分行
            ArrayList infoVecrtor = ExplodeMTextString(ref mtext1);

            for (int i = 0; i < infoVecrtor.Count; i++)
            {
              
                TextInfo info = (TextInfo)infoVecrtor[i];
                // Every line takes the entity's style name as its font, overwriting the fontName
                // the split produced.
                info.fontName = mtext.StyleName;

                // Blank lines are skipped, but i still advances, so each blank line keeps its
                // vertical slot and later lines keep their offsets.
                if (info.text.Trim().Equals(""))
                    continue;
                List<List<PointF>> tempR = creatMText_new(info, mtext.Angle1, mtext.OnePoint.X, mtext.OnePoint.Y,
                    -spac * i);
                
                pointTemp.AddRange(tempR);
            }
            return pointTemp;
        }

        #endregion
    }
}

/*
 * Builds oscillating trails as point lists that follow a path. The GetSingle* methods return one
 * cycle of a shape in a local frame (lemniscate lobes, a loop, an ellipse, a half sine, a vertical
 * line or two-point steps), with Z marking points near the top or bottom of the band. The
 * DrawWelding* methods resample a path polyline with getWavePoint, lay that shape onto each piece
 * with GetPointLine and RotatePointAboutPoint, and drop NaN points. DrawLine* and DrawCircle*
 * instead build a whole trail along one straight segment, flattened with RotateLineToHorizontal
 * and turned back afterwards, or around a circle. getLineWobbleData and getCircleWobbleData choose
 * among those by trail type. A shape array must be built first and passed in; in the sin, eight,
 * spiral and grouped variants its length sets how many points each piece gets.
 */
using Lorderia.Framework.Shapes;
using CalvaLio;
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Collections.Generic;
namespace DrataTix
{
    /// <summary>
    /// All methods are static and the class holds no state. In the DrawWelding* methods a shape
    /// point's X is laid along the direction of travel and its Y to the left of it. That comes from
    /// rotating by π/2 plus an angle built from atan(dx/dy) about a point on the path.
    /// </summary>
    public class WeldingTrailAlgorithm
    {      

        //获得伯努利双纽线轨迹返回EtlPoint的数组
        public static LorderiaPoint[] GetSingleBernoulliLemniscateTrail(float height, float width, float h_up, float h_low)
        {
            // The first loop walks θ from 45° down to -40° and traces the right lobe, out from the
            // origin to (width, 0) and back. The second loop walks 135° to 220° and traces the
            // left lobe, so x spans -width..width. At the normal 5° step each loop gives 18
            // points, 36 in all. With s = 3 the step is 15° and each loop gives 6.
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            float thelta, x, y;
            // Scaling y by height·√2 makes the lobe peak exactly height/2. √|cos 2θ|·sin θ is
            // largest at θ = 30°, where it is √0.5·0.5 ≈ 0.354, and 1.414·height·0.354 ≈
            // 0.5·height.
            float r = (float)(height * Math.Sqrt(2));
            int s = 1;
            if (height < 1 || width < 1)//小于1mm 时，减少点数
            {
                s = 3;
            }

            for (int i = 45; i > -45; i -= 5 * s)
            {
                thelta = (float)(i * Math.PI / 180);
                // cos 2θ is zero in theory at 45° and 135°, but in floating point it can come out
                // as a tiny negative. The Abs keeps Math.Sqrt from returning NaN at those lobe
                // ends.
                x = (float)(width * Math.Sqrt(Math.Abs(Math.Cos(2 * thelta))) * Math.Cos(thelta));
                y = (float)(r * Math.Sqrt(Math.Abs(Math.Cos(2 * thelta))) * Math.Sin(thelta));
                // Z bands the point vertically. It is 1 within h_up of the top edge height/2, -1
                // within h_low of the bottom edge -height/2, and 0 otherwise. The tests are
                // strict, so h_up = 0 marks nothing as 1. Example: height 2 and h_up 0.3 give a
                // threshold of 0.7, so y = 1 gets 1 and y = 0.5 gets 0.
                if (y > height / 2 - h_up)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 1f));
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, -1f));
                }
                else
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 0f));
                }
            }

            // The radius is near zero again at 135°, so the left lobe starts at the origin, where
            // the right lobe ended.
            for (int i = 135; i < 225; i += 5 * s)
            {
                thelta = (float)(i * Math.PI / 180);
                x = (float)(width * Math.Sqrt(Math.Abs(Math.Cos(2 * thelta))) * Math.Cos(thelta));
                y = (float)(r * Math.Sqrt(Math.Abs(Math.Cos(2 * thelta))) * Math.Sin(thelta));
                if (y > height / 2 - h_up)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 1f));
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, -1f));
                }
                else
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 0f));
                }
            }

            return trailPoints.ToArray();
        }

        //获得8字轨迹返回EtlPoint的数组
        public static LorderiaPoint[] GetSingle8Trail(float height, float width,float h_up,float h_low)
        {
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            float thelta, x, y;
            // Here width sets the y amplitude, and width·√2 again peaks at width/2 at 30°.
            // height·0.5 sets the x reach, so before the turn below the lobe spans x in
            // -height/2..0 and y in ±width/2.
            float r = (float)(width * Math.Sqrt(2));
            int s = 1;
            if (height < 1 || width < 1)//小于1mm 时，减少点数
            {
                s = 3;
            }

            // Only the left lobe, 135° to 220°, is traced. That is 18 points at the normal step
            // and 6 with s = 3, so the result is one loop, not both lobes.
            for (int i = 135; i < 225; i += 5 * s)
            {
                thelta = (float)(i * Math.PI / 180);
                x = (float)(height * 0.5 * Math.Sqrt(Math.Abs(Math.Cos(2 * thelta))) * Math.Cos(thelta));
                y = (float)(r * Math.Sqrt(Math.Abs(Math.Cos(2 * thelta))) * Math.Sin(thelta));
                if (y > height / 2 - h_up)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 1f));
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, -1f));
                }
                else
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 0f));
                }
            }

            //假设为直线焊缝，旋转至水平
            for (int i = 0; i < trailPoints.Count; i++)
            {
                // A turn of π/2 maps (x, y) to (y, -x) and keeps Z. The loop then lies with X in
                // ±width/2 and Y in 0..height/2; for example the 180° point (-height/2, 0) becomes
                // the tip (0, height/2).
                trailPoints[i] = RotatePointAboutPoint(trailPoints[i], new LorderiaPoint(0, 0), Math.PI / 2);
            }

            return trailPoints.ToArray();
        }

        //获得圆形轨迹返回EtlPoint的数组
        public static LorderiaPoint[] GetSingleCircleTrail(float height, float width,float h_up,float h_low)
        {
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            // This is an ellipse with half-axes width/2 on X and height/2 on Y. It is shifted left
            // by width/2, so the i = 0 point is (0, 0) and X spans -width..0. It has 72 points, or
            // 24 when s = 3.
            float a = height / 2;
            float b = width / 2;
            int s = 1;
            if (height < 1 || width < 1)//小于1mm 时，减少点数
            {
                s = 3;
            }
            for (int i = 0; i < 360; i += 5 * s)
            {
                float x = b * (float)Math.Cos(i * Math.PI / 180) - b;
                float y = a * (float)Math.Sin(i * Math.PI / 180);
                if (y > height / 2 - h_up)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 1f));
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, -1f));
                }
                else
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 0f));
                }
            }
            return trailPoints.ToArray();
        }

        //获得Sin轨迹
        public static LorderiaPoint[] GetSingleSinTrail(float height, float width,float h_up,float h_low)
        {
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            float x = 0;
            int s = 1;
            if (height < 1 || width < 1)//小于1mm 时，减少点数
            {
                s = 3;
            }
            // Only the positive hump is sampled: 0° to 170° gives 18 points, or 0° to 150° gives 6
            // points with s = 3, all at x = 0. Example: height 2 gives y = 0, 0.17, … 1 at 90°, …
            // 0.17. Callers that flip Y on alternate pieces supply the negative half.
            for (int i = 0; i < 180; i += 10 * s)
            {
                float y = (height * 0.5f) * (float)Math.Sin(i * Math.PI / 180);

                if (y > height / 2 - h_up)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 1f));
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, -1f));
                }
                else
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 0f));
                }
            }
            return trailPoints.ToArray();
        }
        //获得椭圆轨迹
        public static LorderiaPoint[] GetSingleEllipseTrail(float height, float width,float h_up,float h_low)
        {
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            float a = width / 2;
            // For non-zero width, b reduces to height/2. The angle runs from -180° to 180°
            // inclusive in 5° steps, giving 73 points whose first and last are both (-width/2, 0),
            // so the outline closes. No coarser step is used for small sizes here.
            float b = a * height / width;
            for (int i = -180; i <= 180; i += 5)
            {
                float x = a * (float)Math.Cos(i * Math.PI / 180);
                float y = b * (float)Math.Sin(i * Math.PI / 180);
                if (y > height / 2 - h_up)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 1f));
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, -1f));
                }
                else
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 0f));
                }
            }
            return trailPoints.ToArray();
        }

        //获得直线轨迹
        public static LorderiaPoint[] GetSingleLineTrail(float height, float h_up,float h_low)
        {
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            int cicle = 3;
            // Three points split height into two equal gaps, from top to bottom, all at x = 0.
            // Example: height 2 gives y = 1, 0 and -1.
            float per = height / (cicle - 1);
            for (int i = 0; i < cicle; i++)
            {
                float x = 0;
                float y = height / 2 - i * per;
                if (y > height / 2 - h_up)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 1f));
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints.Add(new LorderiaPoint(x, y, -1f));
                }
                else
                {
                    trailPoints.Add(new LorderiaPoint(x, y, 0f));
                }
            }
            return trailPoints.ToArray();
        }

        //获取锯齿轨迹
        public static LorderiaPoint[] GetSingleSawtoothTrail(float height, float width,float h_up,float h_low)
        {
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            // Two points: the origin, and a peak a quarter of the width ahead at height/2.
            trailPoints.Add(new LorderiaPoint(0, 0));
            trailPoints.Add(new LorderiaPoint(width / 4, height / 2));

            for (int i = 0; i < trailPoints.Count; i++)
            {
                // Z is written onto the stored points through the list indexer. That compiles only
                // because LorderiaPoint is a reference type. The banding is the same as in the
                // curve shapes, so the peak gets 1 only when h_up > 0.
                float y = trailPoints[i].Y;
                if (y > height / 2 - h_up)
                {
                    trailPoints[i].Z = 1f;
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints[i].Z = -1f;
                }
                else
                {
                    trailPoints[i].Z = 0f;
                }
            }
            return trailPoints.ToArray();
        }

        //获得矩形轨迹
        public static LorderiaPoint[] GetSingleRectTrail(float height, float width,float h_up,float h_low)
        {
            List<LorderiaPoint> trailPoints = new List<LorderiaPoint>();
            // Both points lie on the top edge, at (0, height/2) and (width/2, height/2).
            // DrawWeldingRectTrail reads only their Y and Z, one point for each end of a piece.
            trailPoints.Add(new LorderiaPoint(0, height / 2));
            trailPoints.Add(new LorderiaPoint(width / 2, height / 2));

            for (int i = 0; i < trailPoints.Count; i++)
            {
                float y = trailPoints[i].Y;
                if (y > height / 2 - h_up)
                {
                    trailPoints[i].Z = 1f;
                }
                else if (y < -height / 2 + h_low)
                {
                    trailPoints[i].Z = -1f;
                }
                else
                {
                    trailPoints[i].Z = 0f;
                }
            }
            return trailPoints.ToArray();
        }

        //计算两个点之间距离
        public static  float Getsqrt(float x,float y)
        {
            // Returns the length of the vector (x, y); for example (3, 4) gives 5. The sum is
            // symmetric, so passing (dy, dx) gives the same result as (dx, dy).
            return (float)Math.Sqrt(x * x + y * y);
        }
         
        //获得点之间的插值点,number边上的来说为插值点加一
        public static List<LorderiaPoint > GetPointLine(LorderiaPoint firstPoint, LorderiaPoint secondPoint, int number)
        {
           List<LorderiaPoint > 
                linePoints =  new List<LorderiaPoint >();

            // Splits the segment into number equal steps and returns the points at steps
            // 0..number-1. The first point is included and the second is not. Example: (0,0) to
            // (4,2) with number 4 gives (0,0), (1,0.5), (2,1), (3,1.5). With number 0 the step
            // divides by zero, but the loop does not run, so the list is empty. The points are
            // made with the two-argument constructor.
            float sX = (secondPoint.X - firstPoint.X) / number;
            float sY = (secondPoint.Y - firstPoint.Y) / number;
            for (int i = 0; i < number; i++)
            {
                linePoints.Add(new LorderiaPoint (firstPoint.X + sX * i, firstPoint.Y + sY * i));
            }
            return linePoints;
        }

        //获得线段间隔的波纹点
        protected static List<LorderiaPoint> getWavePoint(List<LorderiaPoint> vertices, float spacing)
        {
            // Resamples the polyline at equal distances of spacing along its length, carrying
            // across corners. The result is the first vertex, then one point per spacing, then the
            // last vertex. Example: (0,0),(10,0) with spacing 4 gives (0,0),(4,0),(8,0),(10,0),
            // with a short final piece. An empty list throws at vertices[0]. spacing must be
            // positive, or the inner while loop never ends.
            List<LorderiaPoint> wavePoints = new List<LorderiaPoint>();
            wavePoints.Add(new LorderiaPoint(vertices[0].X,vertices[0].Y));
            List<float> lenthss =  new List<float>();
            // Segment lengths are computed once up front. A zero-length segment gets no sample,
            // because any positive dis exceeds it.
            for (int i = 1; i < vertices.Count; i++)
            {
                float x = vertices[i].X - vertices[i-1].X;
                float y = vertices[i].Y - vertices[i-1].Y;
                double l = Math.Sqrt(x * x + y * y);
                lenthss.Add((float )l);
            }
            // dis is the distance from the start of the current segment to the next sample.
            // Starting it at spacing places no second point on the first vertex, which was already
            // added.
            float dis = spacing;
            for (int i = 0; i < lenthss.Count; i++)
            {
                // When dis passes this segment, only the distance left over is carried to the next
                // one. Example: spacing 4 with lengths 3 and 5 turns dis 4 into 1. The second
                // segment then gets samples at 1 and 5 along it.
                if (dis >  lenthss[i])
                {
                    dis -= lenthss[i];
                }
                else
                {
                    float x = vertices[i + 1].X - vertices[i].X;
                    float y = vertices[i + 1].Y - vertices[i].Y;
                    while (dis <= lenthss[i])
                    {
                        float p = dis /  lenthss[i];
                        wavePoints.Add(new LorderiaPoint(vertices[i].X + p * x, vertices[i].Y + p * y));
                        dis += spacing;
                    }
                    // A sample is placed every spacing along the segment, so a long segment gets
                    // several interior points; the leftover is carried into the next segment.
                    dis -=  lenthss[i];
                }
            }
            // If the last sample lands exactly on the final vertex, that vertex appears twice. The
            // zero-length piece between the two copies gives NaN angles in the callers, and they
            // drop those points.
            wavePoints.Add(new LorderiaPoint(vertices[vertices.Count - 1].X,vertices[vertices.Count - 1].Y));      
            return wavePoints;
            
        }
        //计算斜线弧度
        private static float getLineAngle(LorderiaPoint firstPoint, LorderiaPoint secondPoint)
        {
            // Returns the direction of second minus first as an angle in [0, 2π). asin gives the
            // reference angle from |y|, and the branches place it in its quadrant. Examples: (1,1)
            // gives π/4, (-1,1) gives 3π/4, (0,-1) gives 3π/2 and (1,0) gives 0. Equal points make
            // p zero and the result NaN.
            float x = secondPoint.X - firstPoint.X;
            float y =  secondPoint.Y - firstPoint.Y;
            double p = Math.Sqrt(x * x + y * y);            
            double angle =Math.Asin(Math.Abs(y)/p) ;
            if (x < 0 && y >= 0)
            {
                angle = Math.PI - angle;
            }
            else if (x <= 0 && y < 0)
            {
                angle = Math.PI + angle;
            }
            else if (x > 0 && y < 0)
            {
                angle = 2 * Math.PI - angle;
            }
            return (float)angle;
        }

        //转换正弦
        public static List<LorderiaPoint> DrawWeldingSinTrail(List<LorderiaPoint> arrayOriginalPointF, LorderiaPoint[] arraySingleTrailPointF, int nMaxCount,float mTrailSpacing)
        {
            // Each piece carries one hump of the shape, and dir chooses its side. On straight runs
            // the side alternates, so two pieces make one full period of length mTrailSpacing. The
            // initial dir is overwritten on the first piece. There n = π and q = 0 fall in the
            // alternation band, and negativeSide = true yields dir = 1.
            bool negativeSide = true;
            int dir = 1;
            //根据轨迹型态、原始点数组、当前倍率计算，得出真实的路径点集
            List<LorderiaPoint> arrayTrailPointF = new List<LorderiaPoint>();
            //插入点应比自身多，要不然就和原点一样了
            

            float per = mTrailSpacing;
            // Sampling at half the spacing makes each piece half a period long. Example: spacing 4
            // on a straight path 9 long gives samples at 0, 2, 4, 6, 8 and 9. That makes five
            // pieces, the last only 1 long, with the hump alternating up and down.
            List<LorderiaPoint> wavePoints = getWavePoint(arrayOriginalPointF, per / 2);
            
            List<LorderiaPoint> segmentPoints;
            float n = (float)Math.PI;
            float q=0;
            for (int i = 0; i < wavePoints.Count-1; i++)
            {
                LorderiaPoint pointtemp;
                float x = wavePoints[i + 1].X - wavePoints[i].X ;
                float y = wavePoints[i + 1].Y - wavePoints[i].Y ;
                // With a rotation of π/2 + k, local +X runs along the piece and local +Y to its
                // left. Travel along +x gives x/y = +∞, so atan is π/2, π is added, k = 3π/2 and
                // the total is 2π, meaning no turn. Travel along -y gives atan(-0) with no π
                // added, so the turn is π/2 and local +X maps to (0, -1). A zero-length piece
                // gives 0/0 = NaN.
                float k= (float)(Math.Atan(x / y))   ;
                if (y >= 0)
                { k = k + (float)Math.PI; }  


                LorderiaPoint segmentStart = new LorderiaPoint(wavePoints[i].X, wavePoints[i].Y);
                LorderiaPoint segmentEnd = new LorderiaPoint(wavePoints[i + 1].X, wavePoints[i + 1].Y);
 
                segmentPoints = new List<LorderiaPoint>();
                // Each shape sample gets its own point on the piece, so the hump is stretched over
                // the whole piece. The j-th sample sits j/Length of the way along it.
                segmentPoints = GetPointLine(segmentStart, segmentEnd, arraySingleTrailPointF.Length);

                // On the first segment n and q keep their start values (π and 0), so q - n = -π
                // falls in the alternation band and the first half-wave takes the negativeSide-driven
                // side.
                if (i > 0 &&  i < wavePoints.Count)
                {
                    // n is the direction from this sample back to the previous one, and q is the
                    // direction on to the next. On a straight path heading +x, n = π and q = 0, so
                    // q - n = -π, which lies inside the band.
                    n = getLineAngle(wavePoints[i], wavePoints[i - 1]);
                    q = getLineAngle(wavePoints[i], wavePoints[i + 1]);
                }
                // q - n is the turn between the incoming and outgoing segment at wavePoints[i]. A turn
                // within 7π/8 of straight sets the offset side from the turn sign; turns inside
                // the band near ±π (7π/8..9π/8) fall to the last two branches, which just
                // alternate dir each half-wave so the sine keeps swinging up and down.
                if(( q - n )<=0&& (q - n > -(7*Math.PI/8)||((q - n < -(9 * Math.PI / 8)))))
                {
                    if(q-n > -(7 * Math.PI / 8))
                    {
                        dir = -1;
                        negativeSide = true;
                    }
                    if (q - n < -(9 * Math.PI / 8))
                    {
                        dir = 1;
                        negativeSide = false;
                    }
                }
                else if ((q - n) > 0 && q - n < (7 * Math.PI / 8) || (q - n > (9 * Math.PI / 8)))
                {
                    if (q - n < (7 * Math.PI / 8))
                    {
                        dir = 1;
                        negativeSide = false;
                    }
                    if ((q - n) >( 9 * Math.PI / 8))
                    { 
                        dir = -1;
                        negativeSide = true;
                    }
                     
                }
                else if (negativeSide == false)
                {
                    dir = -1;
                    negativeSide = true;
                }
                else
                {
                    dir = 1;
                    negativeSide = false;
                }
                for (int j = 0; j < segmentPoints.Count; j++)
                {
                    // The single shape is sampled once per interpolated point, so segmentPoints and
                    // arraySingleTrailPointF must have the same length; GetPointLine is called
                    // with that length for this reason.
                    pointtemp = new LorderiaPoint(segmentPoints[j].X, dir*arraySingleTrailPointF[j].Y + segmentPoints[j].Y, arraySingleTrailPointF[j].Z);

                    // Rotating about the path point keeps that point fixed and swings only the
                    // offset. The hump height is therefore measured perpendicular to this piece.
                    pointtemp = RotatePointAboutPoint(pointtemp, segmentPoints[j], Math.PI / 2 + k);
                    // NaN points from zero-length pieces are skipped. The result can therefore
                    // hold fewer than pieces × shape length points.
                    if (!float.IsNaN(pointtemp.X) && !float.IsNaN(pointtemp.Y))
                    { 
                        arrayTrailPointF.Add(pointtemp);
                    }
                }
            }
            return arrayTrailPointF;
        }

       //计算轨迹
        public static List<LorderiaPoint> DrawWeldingTrail(List<LorderiaPoint> arrayOriginalPointF, LorderiaPoint[] arraySingleTrailPointF, int nMaxCount)
        {
            // Places one shape point per path vertex, not a whole shape per piece. Vertex i gets
            // shape point i mod Length, offset in the frame of the piece from i to i + 1 and
            // turned about vertex i. Example: 10 vertices and a 4-point shape give 9 points using
            // indices 0,1,2,3,0,1,2,3,0. The last vertex has no outgoing piece and gets none.
            List<LorderiaPoint> arrayTrailPointF = new List<LorderiaPoint>();
            for (int i = 0; i < arrayOriginalPointF.Count - 1; i++)
            {
                //计算路径点
                //计算原始点、计算好的点的位移距离
                //然后将轨迹点批量平移即可
                //计算位移距离
                float x = arrayOriginalPointF[i + 1].X - arrayOriginalPointF[i].X;
                float y = arrayOriginalPointF[i + 1].Y - arrayOriginalPointF[i].Y;
                // This is the same angle-to-turn mapping as k in DrawWeldingSinTrail. Coincident
                // consecutive vertices give NaN, and that point is skipped.
                float rad = (float)Math.Atan(x / y);
                if (y >= 0)
                {
                    rad = rad + (float)Math.PI;
                }

                LorderiaPoint pointtemp = new LorderiaPoint(
                    arraySingleTrailPointF[i % arraySingleTrailPointF.Length].X + arrayOriginalPointF[i].X,
                    arraySingleTrailPointF[i % arraySingleTrailPointF.Length].Y + arrayOriginalPointF[i].Y,
                    arraySingleTrailPointF[i % arraySingleTrailPointF.Length].Z);
                pointtemp = RotatePointAboutPoint(pointtemp, arrayOriginalPointF[i], Math.PI / 2 + rad);
                if (!float.IsNaN(pointtemp.X) && !float.IsNaN(pointtemp.Y))
                {
                    arrayTrailPointF.Add(pointtemp);
                }
            }
            return arrayTrailPointF;
        }
        
        //按线段分组计算轨迹
        public static List<List<LorderiaPoint>> DrawWeldingTrail2(List<List<LorderiaPoint>> arrayOriginalPointF, LorderiaPoint[] arraySingleTrailPointF, int nMaxCount)
        {
            List< List<LorderiaPoint>> arrayTrailPointFList =new List<List<LorderiaPoint>>();
            List<LorderiaPoint> arrayTrailPointF = new List<LorderiaPoint>();
            int drawDensity = 1;
            // Each inner list is read only through its first two points, [0] for position and [1]
            // for direction, so every group needs at least two. drawDensity thins the shape when
            // groups × shape length exceeds nMaxCount. Example: 100 groups × 36 points = 3600
            // against 1000 gives 3, so j runs 0, 3, … 33. That is 12 points per group, 1200 in
            // all, because the division truncates.
            int totalCount = Enumerable.Count(arrayOriginalPointF) * arraySingleTrailPointF.Length;
            if (totalCount > nMaxCount)
            {
                drawDensity = totalCount / nMaxCount;
                // The cap allows at most every (Length/3)-th point; a 36-point shape can be
                // thinned to every 12th. A shape of under three points makes the cap 0, which the
                // next test raises back to 1. An nMaxCount of zero with any points throws
                // DivideByZeroException in the division above.
                if (drawDensity > Enumerable.Count(arraySingleTrailPointF) / 3)
                {
                    drawDensity = Enumerable.Count(arraySingleTrailPointF) / 3;
                }
                if (drawDensity < 1)
                {
                    drawDensity = 1;
                }
            }
            for (int i = 0; i < arrayOriginalPointF.Count; i++)
            {
                //计算路径点
                //计算原始点、计算好的点的位移距离
                //然后将轨迹点批量平移即可
                //计算位移距离
                float x = arrayOriginalPointF[i][1].X - arrayOriginalPointF[i][0].X;
                float y = arrayOriginalPointF[i][1].Y - arrayOriginalPointF[i][0].Y;
                float rad = (float)Math.Atan(x / y);
                if (y >= 0)
                {
                    rad = rad + (float)Math.PI;
                }

                arrayTrailPointF = new List<LorderiaPoint>();
                for (int j = 0; j < Enumerable.Count(arraySingleTrailPointF); j += drawDensity)
                {
                    // All shape points of a group are laid at the group's start point [0], not
                    // spread along the segment. After the turn, shape X shifts them along the
                    // segment and Y to its left.
                    LorderiaPoint pointtemp = new LorderiaPoint(
                        arrayOriginalPointF[i][0].X + arraySingleTrailPointF[j].X,
                        arraySingleTrailPointF[j].Y + arrayOriginalPointF[i][0].Y,
                        arraySingleTrailPointF[j].Z);
                    pointtemp = RotatePointAboutPoint(pointtemp, arrayOriginalPointF[i][0], Math.PI / 2 + rad);
                    if (!float.IsNaN(pointtemp.X) && !float.IsNaN(pointtemp.Y))
                    {
                        arrayTrailPointF.Add(pointtemp);
                    }
                }
                // Every group adds its own list, even an empty one, so output list i always
                // belongs to input group i.
                arrayTrailPointFList.Add(arrayTrailPointF);
            }

            return arrayTrailPointFList;
        }
        //转换后矩形
        public static List<LorderiaPoint> DrawWeldingRectTrail(List<LorderiaPoint> arrayOriginalPointF, LorderiaPoint[] arraySingleTrailPointF, int nMaxCount, float mTrailSpacing)
        {
            bool negativeSide = true;
            int dir = -1;
            //根据轨迹型态、原始点数组、当前倍率计算，得出真实的路径点集
            List<LorderiaPoint> arrayTrailPointF = new List<LorderiaPoint>();
            //插入点应比自身多，要不然就和原点一样了


            float per = mTrailSpacing;
            // Pieces are half a spacing long here as well. Each uses only its two ends, which is
            // why a two-point shape fits.
            List<LorderiaPoint> wavePoints = getWavePoint(arrayOriginalPointF, per / 2);

            List<LorderiaPoint> segmentPoints;
            float n = (float)Math.PI;
            float q = 0;
            for (int i = 0; i < wavePoints.Count - 1; i++)
            {
                LorderiaPoint pointtemp;
                float x = wavePoints[i + 1].X - wavePoints[i].X;
                float y = wavePoints[i + 1].Y - wavePoints[i].Y;
                float k = (float)(Math.Atan(x / y));
                if (y >= 0)
                { k = k + (float)Math.PI; }

                segmentPoints = new List<LorderiaPoint>();

                segmentPoints.Add(new LorderiaPoint(wavePoints[i].X, wavePoints[i].Y));
                segmentPoints.Add(new LorderiaPoint(wavePoints[i + 1].X, wavePoints[i + 1].Y));


                if (i > 0)
                {
                    n = getLineAngle(wavePoints[i], wavePoints[i - 1]);
                    q = getLineAngle(wavePoints[i], wavePoints[i + 1]);
                }
                // Bends are classified as in DrawWeldingSinTrail: turns outside the 7π/8..9π/8
                // band pick the outer side, and near-straight runs alternate dir.
                if ((q - n) <= 0 && (q - n > -(7 * Math.PI / 8) ||( (q - n < -(9 * Math.PI / 8))) ))
                {
                    if (q - n > -(7 * Math.PI / 8))
                    {
                        dir = -1;
                        negativeSide = true;
                    }
                    if (q - n < -(9 * Math.PI / 8))
                    {
                        dir = 1;
                        negativeSide = false;
                    }
                }
                else if ((q - n) > 0 && q - n < (7 * Math.PI / 8)  || (q - n) > (9 * Math.PI / 8))
                {
                    if (q - n < (7 * Math.PI / 8))
                    {
                        dir = 1;
                        negativeSide = false;
                    }
                    if ((q - n) > (9 * Math.PI / 8))
                    {
                        dir = -1;
                        negativeSide = true;
                    }

                }
                else if (negativeSide == false)
                {
                    dir = -1;
                    negativeSide = true;
                }
                else
                {
                    dir = 1;
                    negativeSide = false;
                }
                // Each piece outputs the bare path point at its start, then its start and end
                // lifted by dir × shape Y. On a straight run consecutive pieces trace path → top →
                // top → path → bottom → bottom, which is a square wave.
                for (int j = 0; j < segmentPoints.Count; j++)
                {
                    // The bare point is not rotated and carries no shape Z. The trail drops back
                    // to the path at the same place where the previous piece's lifted end lies.
                    if (j == 0)
                    {
                        pointtemp = new LorderiaPoint(segmentPoints[j].X, segmentPoints[j].Y);
                        arrayTrailPointF.Add(pointtemp);
                    }
                    // segmentPoints holds exactly two points, so the shape must supply at least two;
                    // GetSingleRectTrail gives exactly two.
                    pointtemp = new LorderiaPoint(segmentPoints[j].X, dir * arraySingleTrailPointF[j].Y + segmentPoints[j].Y, arraySingleTrailPointF[j].Z);

                    pointtemp = RotatePointAboutPoint(pointtemp, segmentPoints[j], Math.PI / 2 + k);
                    if (!float.IsNaN(pointtemp.X) && !float.IsNaN(pointtemp.Y))
                    {
                        arrayTrailPointF.Add(pointtemp);
                    }
                }
            }
            return arrayTrailPointF;
        }
        //转换后螺旋
        public static List<LorderiaPoint> DrawWeldingSpiralTrail(List<LorderiaPoint> arrayOriginalPointF, LorderiaPoint[] arraySingleTrailPointF, int nMaxCount, float mTrailSpacing)
        {

            //根据轨迹型态、原始点数组、当前倍率计算，得出真实的路径点集
            List<LorderiaPoint> arrayTrailPointF = new List<LorderiaPoint>();
            //插入点应比自身多，要不然就和原点一样了


            float per = mTrailSpacing;
            // The full spacing is used here, not half. Each piece carries the whole shape once,
            // and there is no side flipping. Example: spacing 2 on a straight path 7 long gives
            // samples 0, 2, 4, 6 and 7, so there are four pieces, the last 1 long.
            List<LorderiaPoint> wavePoints = getWavePoint(arrayOriginalPointF, per);


   
            List<LorderiaPoint> segmentPoints;
           
            for (int i = 0; i < wavePoints.Count - 1; i++)
            {
                float lentid = Getsqrt(wavePoints[i + 1].Y - wavePoints[i].Y, wavePoints[i + 1].X - wavePoints[i].X);
                LorderiaPoint pointtemp;
                float x = wavePoints[i + 1].X - wavePoints[i].X;
                float y = wavePoints[i + 1].Y - wavePoints[i].Y;
                float k = (float)(Math.Atan(x / y));
                if (y >= 0)
                { k = k + (float)Math.PI; }


                LorderiaPoint segmentStart = new LorderiaPoint(wavePoints[i].X, wavePoints[i].Y);
                LorderiaPoint segmentEnd = new LorderiaPoint(wavePoints[i + 1].X, wavePoints[i + 1].Y);
                // Only the final piece can be short. When it is under three quarters of spacing,
                // only the leading share of the shape is used. Example: spacing 2, a tail of 1 and
                // a 72-point shape give 72·1/2 = 36 points, the first half of the shape. The step
                // along the tail then stays close to the step on full pieces, and a count that
                // truncates to 0 adds nothing.
                int pointnumt = arraySingleTrailPointF.Length;
                //改变图像尾部
                if (i == wavePoints.Count - 2 && lentid < per * 0.75)
                {
                    pointnumt =(int)(arraySingleTrailPointF.Length*lentid/per);
                }
 
                segmentPoints = new List<LorderiaPoint>();
                segmentPoints = GetPointLine(segmentStart, segmentEnd, pointnumt);
                
                for (int j = 0; j < segmentPoints.Count; j++)
                {
                    // Shape X is added along travel and Y to the left before the turn, so a closed
                    // shape is drawn once around each piece as its base point advances along it.
                    pointtemp = new LorderiaPoint(arraySingleTrailPointF[j].X + segmentPoints[j].X, arraySingleTrailPointF[j].Y + segmentPoints[j].Y, arraySingleTrailPointF[j].Z);

                    pointtemp = RotatePointAboutPoint(pointtemp, segmentPoints[j], Math.PI / 2 + k);
                    if (!float.IsNaN(pointtemp.X) && !float.IsNaN(pointtemp.Y))
                    {
                        arrayTrailPointF.Add(pointtemp);
                    }
                }
            }
            return arrayTrailPointF;
        }
        //转换8字
        public static List<LorderiaPoint> DrawWeldingEightTrail(List<LorderiaPoint> arrayOriginalPointF, LorderiaPoint[] arraySingleTrailPointF, int nMaxCount, float mTrailSpacing)
        {
            
            // This works like DrawWeldingSinTrail, but shape X is also added. Each half-spacing
            // piece carries one full lobe, and dir puts it above or below the path. With a
            // one-sided lobe such as GetSingle8Trail's, consecutive pieces on a straight run land
            // on alternate sides.
            bool negativeSide = true;
            int dir = 1;
            //根据轨迹型态、原始点数组、当前倍率计算，得出真实的路径点集
            List<LorderiaPoint> arrayTrailPointF = new List<LorderiaPoint>();
            //插入点应比自身多，要不然就和原点一样了
            

            float per = mTrailSpacing;
            List<LorderiaPoint> wavePoints = getWavePoint(arrayOriginalPointF, per / 2);
            
            
            
            List<LorderiaPoint> segmentPoints;
            float n = (float)Math.PI;
            float q=0;
            for (int i = 0; i < wavePoints.Count-1; i++)
            {
                LorderiaPoint pointtemp;
                float x = wavePoints[i + 1].X - wavePoints[i].X ;
                float y = wavePoints[i + 1].Y - wavePoints[i].Y ;
                float k= (float)(Math.Atan(x / y))   ;
                if (y >= 0)
                { k = k + (float)Math.PI; }  


                LorderiaPoint segmentStart = new LorderiaPoint(wavePoints[i].X, wavePoints[i].Y);
                LorderiaPoint segmentEnd = new LorderiaPoint(wavePoints[i + 1].X, wavePoints[i + 1].Y);
 
                segmentPoints = new List<LorderiaPoint>();
                segmentPoints = GetPointLine(segmentStart, segmentEnd, arraySingleTrailPointF.Length);


                if (i > 0 && i < wavePoints.Count)
                {
                    n = getLineAngle(wavePoints[i], wavePoints[i - 1]);
                    q = getLineAngle(wavePoints[i], wavePoints[i + 1]);
                }
                if ((q - n) <= 0 && (q - n > -(7 * Math.PI / 8) || ((q - n) < -(9 * Math.PI / 8))))
                {
                    if (q - n > -(7 * Math.PI / 8))
                    {
                        dir = -1;
                        negativeSide = true;
                    }
                    if ((q - n) < (-9 * Math.PI / 8))
                    {
                        dir = 1;
                        negativeSide = false;
                    }
                }
                else if ((q - n) > 0 && q - n < (7 * Math.PI / 8) || (q - n > ( 9 * Math.PI / 8)))
                {
                    if (q - n < (7 * Math.PI / 8))
                    {
                        dir = 1;
                        negativeSide = false;
                    }
                    if (q - n > (9 * Math.PI / 8))
                    {
                        dir = -1;
                        negativeSide = true;
                    }

                }
                else if (negativeSide == false)
                {
                    dir = -1;
                    negativeSide = true;
                }
                else
                {
                    dir = 1;
                    negativeSide = false;
                }
                for (int j = 0; j < segmentPoints.Count; j++)
                {
                    // dir flips only the Y offset; the X offset along travel keeps its sign on
                    // both sides.
                    pointtemp = new LorderiaPoint(arraySingleTrailPointF[j].X + segmentPoints[j].X, dir * arraySingleTrailPointF[j].Y + segmentPoints[j].Y, arraySingleTrailPointF[j].Z);
                    pointtemp = RotatePointAboutPoint(pointtemp, segmentPoints[j], Math.PI / 2 + k);
                    if (!float.IsNaN(pointtemp.X) && !float.IsNaN(pointtemp.Y))
                    { 
                        arrayTrailPointF.Add(pointtemp);
                    }
                }
            }
            return arrayTrailPointF;
        }


        //获得线段轨迹
        private static LorderiaPoint[] getLineWobbleData( LorderiaPoint startP, LorderiaPoint endP, WobbelParameter wobbelPara) {

            LorderiaPoint[] arraySingleTrailPointF = new LorderiaPoint[] { };
            // Chooses a straight-segment generator by wobbelPara.mTrailTypeIndex. The sin and
            // spiral variants use only mTrailHeight and mTrailSpacing, and the lemniscate and
            // eight variants also use mTrailWidth. Any other type gives an empty array.
            switch (wobbelPara.mTrailTypeIndex)
            {
                case WeldingTrailType.SinTrail://"正弦"
                    arraySingleTrailPointF = DrawLineSinTrail(startP, endP, wobbelPara.mTrailHeight, wobbelPara.mTrailSpacing);
                    break;
                case WeldingTrailType.SpiralTrail://"螺旋"
                    arraySingleTrailPointF = DrawLineSpiralTrail(startP, endP, wobbelPara.mTrailHeight, wobbelPara.mTrailSpacing);
                    break;
                case WeldingTrailType.BernoulliLemniscateTrial://"伯努力双纽线
                    arraySingleTrailPointF = DrawLineBernoulliLemniscateTrail(startP, endP, wobbelPara.mTrailHeight, wobbelPara.mTrailWidth, wobbelPara.mTrailSpacing);
                    break;
                case WeldingTrailType.EightTrail://"8字型"
                    arraySingleTrailPointF = DrawLine8Trail(startP, endP, wobbelPara.mTrailHeight, wobbelPara.mTrailWidth, wobbelPara.mTrailSpacing);
                    break;
                default:
                    arraySingleTrailPointF = new LorderiaPoint[] { };
                    break;
            }
            return arraySingleTrailPointF;
        }

        //获得圆形轨迹
        private static LorderiaPoint[] getCircleWobbleData(LorderiaPoint center,float Radius, WobbelParameter wobbelPara) {

            LorderiaPoint[] arraySingleTrailPointF = new LorderiaPoint[] { };
            // This is the circle counterpart, with the same parameter use; an unlisted type gives
            // an empty array.
            switch (wobbelPara.mTrailTypeIndex)
            {
                case WeldingTrailType.SinTrail://"正弦"
                    arraySingleTrailPointF = DrawCircleSinTrail(center,Radius, wobbelPara.mTrailHeight, wobbelPara.mTrailSpacing);
                    break;
                case WeldingTrailType.SpiralTrail://"螺旋"
                    arraySingleTrailPointF = DrawCircleSpiralTrail(center, Radius, wobbelPara.mTrailHeight, wobbelPara.mTrailSpacing);
                    break;
                case WeldingTrailType.BernoulliLemniscateTrial://"伯努力双纽线
                    arraySingleTrailPointF = DrawCircleBernoulliLemniscateTrail(center, Radius, wobbelPara.mTrailHeight, wobbelPara.mTrailWidth, wobbelPara.mTrailSpacing);
                    break;
                case WeldingTrailType.EightTrail://"8字型"
                    arraySingleTrailPointF = DrawCircle8Trail(center, Radius, wobbelPara.mTrailHeight, wobbelPara.mTrailWidth, wobbelPara.mTrailSpacing);
                    break;
                default:
                    arraySingleTrailPointF = new LorderiaPoint[] { };
                    break;
            }
            return arraySingleTrailPointF;
        }

        //求圆形正弦焊缝轨迹点
        public static LorderiaPoint[] DrawCircleSinTrail(LorderiaPoint center, float radius, float height, float spacing)
        {
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            //上下交替
            float cicle = (float)(2 * Math.PI * radius / spacing);//圈数
            float perPi = (float)((2 * Math.PI) / cicle);
            float temp3;

            // The loop runs while i < cicle, so a fractional count is rounded up. cicle 20.3 gives
            // 21 periods, and the last runs past the start angle. A radius of 0 gives no points.
            for (int i = 0; i < cicle; i++)//计算总共圈数
            {
                float x1, y1;
                for (float j = 0; j < 360; j+=15)//计算每圈变化
                {
                    temp3 = (float)(0.5 * height * Math.Sin(2 * Math.PI * j / 360));
                    // Points are placed at (sin, cos) of the angle. The first is at the top of the
                    // circle, center + (0, radius), and the angle advances toward +x. temp3 swings
                    // the radius by ±height/2 once per period.
                    x1 = (float)((radius + temp3) * Math.Sin(i * perPi + j * perPi / 360))+center.X;
                    y1 = (float)((radius + temp3) * Math.Cos(i * perPi + j * perPi / 360))+center.Y;

                    Result.Add(new LorderiaPoint(x1,y1));
                }
            }
            return Result.ToArray();

        }

        //求圆形螺旋焊缝轨迹点
        public static LorderiaPoint[] DrawCircleSpiralTrail(LorderiaPoint center, float radius,float  height,float spacing)
        {
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            float cicle = (float)(2 * Math.PI * radius / spacing);//圈数
            float perPi = (float)((2 * Math.PI) / cicle);//每圈dan弧度
            // heightPi reduces to height / radius, the angle on the circle that one loop diameter
            // spans. Example: radius 10 and height 1 give 0.1 rad.
            float heightPi = (float)((2 * Math.PI) /(2 * Math.PI * radius / height));//轨迹摆动弧度
            for (int i = 0; i < cicle; i++)//计算总共圈数
            {
                // starti follows each loop's position on the circle, less 90°, so every loop
                // starts in the same place relative to the direction of travel.
                float starti = (float)(i * perPi * 180 / Math.PI - 90);
                
                float x1, x, y1,y;
                int count = 0;//记录每圈角度变化次数
                float per = 5;
                for (float temp = starti; temp < starti+360; temp += per)//计算每圈变化
                {

                    // The loop center advances perPi over 72 steps of 5°, because count × perPi ×
                    // 5/360 reaches perPi. 0.5 × heightPi sets it half a diameter ahead, while the
                    // offset at starti points height/2 back along travel. The first point of each
                    // loop therefore lands close to the circle point at i × perPi; for radius 10
                    // and height 1 the first loop starts at about (0, 9.99) from the center.
                    x1 = (float)(radius*Math.Sin(i * perPi + 0.5f * heightPi + count * perPi * per / 360)) + center.X;
                    y1 = (float)(radius * Math.Cos(i * perPi + 0.5f * heightPi + count * perPi * per / 360))+center.Y;
                    
                    x = (float)(0.5 * height * Math.Sin(temp * Math.PI / 180)) + x1;
                    y= (float)(0.5 * height * Math.Cos(temp * Math.PI / 180)) + y1;

                    Result.Add(new LorderiaPoint(x,y));
                    count += 1;

                }
            }
            return Result.ToArray();


            
        }

        //求圆形伯努力双纽线轨迹点
        public static LorderiaPoint[] DrawCircleBernoulliLemniscateTrail(LorderiaPoint center, float radius, float height, float width, float spacing)
        {
            List<LorderiaPoint> XY_Range = new List<LorderiaPoint>();
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            float a, c;
            //确定数学方程式系数
            float sqrt2 = 0.5f * height * 1.7073045f;
            float thelta, x, y;
            float MaxX=0f;

            float cicle = (float)(2 * Math.PI * radius / spacing);//圈数
            float perPi = (float)((2 * Math.PI) / cicle);//每圈dan弧度

            // The first point is the origin, made with the two-argument constructor, so it lacks
            // the Z marks that the traced points get.
            Result.Add(new LorderiaPoint(0,0));
            //计算函数
            for (int k=0;k<1 ;k++)
            {
                // The two loops trace the right lobe, 45° to -45°, and the left lobe, 135° to
                // 224°, in 1° steps. Where cos 2θ comes out negative at a lobe end, Sqrt gives NaN
                // and that angle is skipped. Z is 1 on or above the x axis and -1 below it. MaxX
                // records the widest x, which is reached at θ = 0.
                for (int i = 45; i >= -45; i--)
                {
                    thelta = (float)(i * Math.PI / 180);
                    c = sqrt2;
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)c, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));
                    if (!float.IsNaN(a))
                    {
                        if (y >= 0)
                        {
                            Result.Add(new LorderiaPoint(x, y,1));
                        }
                        else
                        {
                            Result.Add(new LorderiaPoint(x, y, -1));
                        }
                        if (x > MaxX)
                        { 
                            MaxX = x;
                        }
                    }
                }
                for (int i = 135; i < 225 ; i++)
                {
                    thelta = (float)(i * Math.PI / 180);
                    c = sqrt2;
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)c, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));
                    if (!float.IsNaN(a))
                    {
                        if (y >= 0)
                        {
                            Result.Add(new LorderiaPoint(x, y, 1));
                        }
                        else
                        {
                            Result.Add(new LorderiaPoint(x, y, -1));
                        }
                        if (x > MaxX)
                        {
                            MaxX = x;
                        }
                    }
                }

            }
            //调整比例至width
            for(int i=0;i<Result.Count;i++){
                // X is rescaled so the widest point sits at width/2, while Y keeps the size set by
                // c. The shape is then moved to the top of the circle at center + (0, radius).
                Result[i]=new LorderiaPoint(Result[i].X *width*0.5f/MaxX,Result[i].Y,Result[i].Z);
                Result[i]=new LorderiaPoint(Result[i].X+center.X,Result[i].Y +center.Y+radius,Result[i].Z);
            }
            //单纯计算形状
            for (int i = 0; i < cicle; i++)//计算总共圈数
            {
                for (int k = 0; k < Result.Count; k++)
                {
                    // Copy i is turned about the center by i × perPi, plus k/Count of perPi for
                    // its k-th point, so each copy is stretched over one spacing of arc. A turn by
                    // -rad moves the top point toward +x, the same way DrawCircleSinTrail
                    // advances. Z survives the turn.
                    XY_Range.Add(RotatePointAboutPoint(Result[k], center, i * perPi + k * perPi / Result.Count));
                }
            }
            return XY_Range.ToArray();
        }

        //求圆形8字形轨迹点
        public static LorderiaPoint[] DrawCircle8Trail(LorderiaPoint center, float radius, float height, float width, float spacing)
        {
            List<LorderiaPoint> XY_Range = new List<LorderiaPoint>();
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            float a, c;
            //确定数学方程式系数
            float sqrt2 = 0.5f * width * 1.7073045f;
            float thelta, x, y;
            float MaxX = 0f;

            float cicle = (float)(2 * Math.PI * radius / spacing);//圈数
            float perPi = (float)((2 * Math.PI) / cicle);//每圈dan弧度

            Result.Add(new LorderiaPoint(0, 0));
            //计算函数
            for (int k = 0; k < 1; k++)
            {
                for (int i = 45; i >= -45; i--)
                {
                    thelta = (float)(i * Math.PI / 180);
                    c = sqrt2;
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)c, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));
                    if (!float.IsNaN(a))
                    {
                        if (y >= 0)
                        {
                            Result.Add(new LorderiaPoint(x, y, 1));
                        }
                        else
                        {
                            Result.Add(new LorderiaPoint(x, y, -1));
                        }
                        if (x > MaxX)
                        {
                            MaxX = x;
                        }
                    }
                }
                for (int i = 135; i < 225; i++)
                {
                    thelta = (float)(i * Math.PI / 180);
                    c = sqrt2;
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)c, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));
                    if (!float.IsNaN(a))
                    {
                        if (y >= 0)
                        {
                            Result.Add(new LorderiaPoint(x, y, 1));
                        }
                        else
                        {
                            Result.Add(new LorderiaPoint(x, y, -1));
                        }
                        if (x > MaxX)
                        {
                            MaxX = x;
                        }
                    }
                }

            }
            //调整比例至height
            for (int i = 0; i < Result.Count; i++)
            {
                Result[i] = new LorderiaPoint(Result[i].X * height * 0.5f / MaxX, Result[i].Y, Result[i].Z);
                Result[i] = RotatePointAboutPoint(Result[i], new LorderiaPoint(0,0), Math.PI / 2);
                Result[i] = new LorderiaPoint(Result[i].X + center.X, Result[i].Y + center.Y+radius, Result[i].Z);
            }
            //单纯计算形状
            for (int i = 0; i < cicle; i++)//计算总共圈数
            {
                for (int k = 0; k < Result.Count; k++)
                {
                    XY_Range.Add(RotatePointAboutPoint(Result[k], center, i * perPi + k * perPi / Result.Count));
                }
            }
            return XY_Range.ToArray();
        }

        //求直线螺旋焊缝轨迹点
        public static LorderiaPoint[] DrawLineSpiralTrail(LorderiaPoint startPoint, LorderiaPoint endPoint, float height, float spacing)
        {
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            // trail holds the two ends as given, and the q loop runs once, for the pair at indexes
            // 0 and 1.
            LorderiaPoint[] trail = new LorderiaPoint[2];

            trail[0] = startPoint;
            trail[1] = endPoint;
            
            for (int q = 0; q < trail.Length; q += 2)
            {
                float line = (float)Math.Sqrt(Math.Pow(trail[q + 1].X - trail[q].X, 2) + Math.Pow(trail[q + 1].Y - trail[q].Y, 2));
                // Because lineRad comes from atan, it lies in (-π/2, π/2) and does not record
                // whether the line runs left. The four branches below reduce to negating the step
                // when start.X > end.X. A vertical line gives dy/0 = ±∞ and lineRad ±π/2, which
                // the first or last branch moves in the right direction. Coincident ends give NaN,
                // length 0 and no points.
                float lineRad = (float)Math.Atan((trail[q + 1].Y - trail[q].Y) / (trail[q + 1].X - trail[q].X));

                float cicle = (float)(line / spacing);//圈数
                // temp starts at the slope angle, not 0. This orients the first offset by the
                // slope and also shifts every loop's centers ahead by angle/360 of a spacing. A
                // negative slope starts them slightly behind startPoint.
                float angle = (float)(0 + lineRad*180/Math.PI);//为了补充初始位置，此方法为斜率角度生成，不同斜率此角度也跟着变换。
                for (int i = 0; i < cicle; i++)//计算总共圈数
                {
                    float x1, x, y1, y;

                    for (float temp = angle; temp < angle + 360; temp += 15)//计算每圈变化
                    {
                        //算出角度上，道次1-2在线上的位置。
                        if (trail[0].X <= trail[1].X && trail[0].Y <= trail[1].Y)
                        {
                            x1 = (float)((i + temp / 360) * spacing * Math.Cos(lineRad)) +trail[q].X ;//对应斜线函数公式
                            y1 = (float)((i + temp / 360) * spacing * Math.Sin(lineRad)) + trail[q].Y ;
                        }
                        else if (trail[0].X > trail[1].X && trail[0].Y > trail[1].Y)
                        {
                            x1 = (float)((i + temp / 360) * spacing * Math.Cos(lineRad) * -1) + trail[q].X;
                            y1 = (float)((i + temp / 360) * spacing * Math.Sin(lineRad) * -1) + trail[q].Y;
                        }
                        else if (trail[0].X > trail[1].X && trail[0].Y <= trail[1].Y)
                        {
                            x1 = (float)((i + temp / 360) * spacing * Math.Cos(lineRad) * -1) + trail[q].X;
                            y1 = (float)((i + temp / 360) * spacing * Math.Sin(lineRad) * -1) + trail[q].Y;
                        }
                        else
                        {
                            x1 = (float)((i + temp / 360) * spacing * Math.Cos(lineRad)) + trail[q].X;
                            y1 = (float)((i + temp / 360) * spacing * Math.Sin(lineRad)) + trail[q].Y;
                        }
                        //跳出函数判断
                        float leng = (float)Math.Sqrt(Math.Pow(x1 - trail[q].X, 2) + Math.Pow(y1 - trail[q].Y, 2));
                        // The break ends only the current loop. Loops with a larger i start
                        // farther out, so points stop once the center passes the end of the line.
                        if (leng > line){
                            break;
                        }          

                        //以下要注意原有X、Y是反的
                        x = (float)(0.5f * height * Math.Sin(temp * Math.PI / 180)) + x1 ;
                        y = (float)(0.5f * height * Math.Cos(temp * Math.PI / 180)) + y1 ;

                        Result.Add(new LorderiaPoint(x, y));

                    }
                } 
            }
            return Result.ToArray();
        }

        //求直线正弦焊缝轨迹点
        public static LorderiaPoint[] DrawLineSinTrail(LorderiaPoint startPoint, LorderiaPoint endPoint, float height, float spacing)
        {
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            LorderiaPoint[] trail = new LorderiaPoint[2];



            LorderiaPoint cenPoint;
            float rotateRad;
            // The line is turned flat about its midpoint so the wave can be built along x; turning
            // by -rotateRad at the end restores the slope.
            RotateLineToHorizontal(startPoint, endPoint, out cenPoint, out rotateRad, out trail[0], out trail[1]);

                float line = (float)Math.Sqrt(Math.Pow(trail[1].X - trail[0].X, 2) + Math.Pow(trail[1].Y - trail[0].Y, 2));

                // One period is made per spacing, with 24 samples at 15° steps. Example: length 10
                // and spacing 4 give cicle 2.5, so periods 0, 1 and 2 run. Period 2 stops after
                // its 180° point, which lands exactly on x1 = 10.
                float cicle = (float)(line / spacing);
                for (int j = 0; j < cicle; j++)
                {
                    float x1, y1;

                    for (float temp = 0; temp < 360; temp += 15)
                    {

                        // Flattening keeps the start on the right for a leftward line, because
                        // atan does not flip direction, so the wave is built toward -x. Example:
                        // start (2, 0) and end (0, 0) give rotateRad -0 and trail[0].X = 2.
                        if (trail[0].X <= trail[1].X)
                        {
                            x1 = (float)((j + temp / 360) * spacing);//对应斜线函数公式
                        }
                        else
                        {
                            x1 = (float)(-(j + temp / 360) * spacing);
                        }
                        //跳出函数判断

                        y1 = (float)(0.5f * height * Math.Sin(temp * Math.PI / 180));
                        // For the leftward case x1 is negative, so its magnitude is compared with
                        // line.
                        if (Math.Abs(x1) > line)
                        {
                            break;
                        }
                        Result.Add(new LorderiaPoint(x1 + trail[0].X, y1 + trail[0].Y));
                    }
            }

            for (int i = 0; i < Result.Count; i++)
            {
                // The turn is by -rad, so passing -rotateRad undoes RotateLineToHorizontal's turn
                // about the same midpoint.
                Result[i] = RotatePointAboutPoint(Result[i], cenPoint, -rotateRad);
            }
            return Result.ToArray();
        }

        //求直线伯努力双纽线轨迹点
        public static LorderiaPoint[] DrawLineBernoulliLemniscateTrail(LorderiaPoint startPoint, LorderiaPoint endPoint, float height, float width, float spacing)
        {
            List<LorderiaPoint> XY_Range = new List<LorderiaPoint>();
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            LorderiaPoint[] trail = new LorderiaPoint[2];
            
            //确定数学方程式系数
            float a,b;
            // sqrt2 sets the curve's size from height. X is rescaled to width below and Y is not,
            // so the Y extent comes from height alone.
            float sqrt2 = 0.5f * height * 1.7073045f;
            float thelta, x, y;
            float MaxX=0f;
            LorderiaPoint cenPoint;
            float rotateRad;
            RotateLineToHorizontal(startPoint, endPoint, out cenPoint, out rotateRad, out trail[0], out trail[1]);
            Result.Add(new LorderiaPoint(0,0));
            //计算函数
            for (int k=0;k<1;k++)
            {
                for (int i = 45; i >=-45; i--)
                {
                    thelta = (float)(i * Math.PI / 180);
                    // With b = sqrt2 / cos θ, a reduces to sqrt2·√(2(1 − tan²θ)). So x = a·cos θ
                    // peaks at θ = 0, at sqrt2·√2, and the radius falls to zero at ±45°. In the
                    // left lobe cos θ is negative, squaring removes the sign of b, and x comes out
                    // negative.
                    b = (float)(sqrt2/Math.Cos(thelta));
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)b, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));
                    
                    if (!float.IsNaN(a))
                    {
                        // These points come from the two-argument constructor, so unlike the
                        // circle variant they get no 1/-1 side mark.
                        Result.Add(new LorderiaPoint(x, y));

                        if (x > MaxX)
                        {
                            MaxX = x;
                        }
                    }
                }
                for (int i = 135; i < 225 ; i++)
                {
                    thelta = (float)(i * Math.PI / 180);
                    b = (float)(sqrt2 / Math.Cos(thelta));
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)b, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));
                    if (!float.IsNaN(a))
                    {
                        Result.Add(new LorderiaPoint(x, y));

                        if (x > MaxX)
                        {
                            MaxX = x;
                        }
                    }
                }
            }

            //调整比例至width
            for(int i=0;i<Result.Count;i++){
                // X is scaled so the widest point reaches width, not width/2 as in the circle
                // variant, so the curve spans -width..width. Y is not rescaled.
                Result[i] = new LorderiaPoint(Result[i].X * width / MaxX, Result[i].Y);
            }
            //单纯计算形状
            float Twidth = (float)Math.Sqrt(Math.Pow(trail[1].X-trail[0].X,2) + Math.Pow(trail[1].Y-trail[0].Y,2));//焊接宽度
            float cicle=(float)(Twidth/spacing);
            
            
            
            
            for (int i = 0; i < cicle; i++)//计算总共圈数
            {
                for (int k = 0; k < Result.Count; k++)
                {
                    // Point k of copy i is pushed (i + k/Count)·spacing along the line, so each
                    // copy is stretched over one spacing. The copy is cut once that push passes
                    // the line length. Example: with Count 100 and spacing 2, k = 50 is pushed 2i
                    // + 1.
                    if ((i + (float)k / Result.Count) * spacing > Twidth)
                    {
                        break;
                    }
                    if (trail[0].X <= trail[1].X)
                    {
                        XY_Range.Add(new LorderiaPoint(Result[k].X + (i + (float)k / Result.Count) * spacing + trail[0].X, Result[k].Y + trail[0].Y));
                    }
                    else
                    {
                        // For a leftward line the whole sum is negated. That mirrors the shape as
                        // well as the push, so it grows toward -x from the start on the right.
                        XY_Range.Add(new LorderiaPoint((Result[k].X + (i + (float)k / Result.Count) * spacing)* -1 + trail[0].X, Result[k].Y + trail[0].Y));
                    }
                }
            }
            for (int i = 0; i < XY_Range.Count; i++)
            {
                XY_Range[i] =  RotatePointAboutPoint(XY_Range[i], cenPoint, -rotateRad);
            }
            return XY_Range.ToArray();
        }  

        //求直线8字形焊缝轨迹点
        public static LorderiaPoint[] DrawLine8Trail(LorderiaPoint startPoint, LorderiaPoint endPoint, float height, float width, float spacing)
        {
            List<LorderiaPoint> XY_Range = new List<LorderiaPoint>();
            List<LorderiaPoint> Result = new List<LorderiaPoint>();
            LorderiaPoint[] trail = new LorderiaPoint[2];

            //确定数学方程式系数
            float a, b;
            // This uses the same construction as DrawLineBernoulliLemniscateTrail with roles
            // swapped: c comes from width and X is scaled to height/2. The π/2 turn (x, y) → (y,
            // -x) below then stands the lobes across the line, height in total.
            float sqrt2 = 0.5f * width * 1.7073045f;
            float thelta, x, y;
            // j, MaxY and MaxDegree count the kept angles and record where MaxX was found. They
            // feed only the console output at the end.
            int j = 0;
            float MaxX = 0f, MaxY = 0f, MaxDegree = 0f;

            LorderiaPoint cenPoint;
            float rotateRad;
            RotateLineToHorizontal(startPoint, endPoint, out cenPoint, out rotateRad, out trail[0], out trail[1]);
            Result.Add(new LorderiaPoint(0, 0));
            //计算函数
            for (int k = 0; k < 1; k++)
            {
                for (int i = 45; i >= -45; i--)
                {
                    thelta = (float)(i * Math.PI / 180);
                    b = (float)(sqrt2 / Math.Cos(thelta));
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)b, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));

                    if (!float.IsNaN(a))
                    {
                        j++;
                        Result.Add(new LorderiaPoint(x, y));

                        if (x > MaxX)
                        {
                            MaxY = y;
                            MaxX = x;
                            MaxDegree = i;
                        }
                    }
                }
                for (int i = 135; i < 225; i++)
                {
                    thelta = (float)(i * Math.PI / 180);
                    b = (float)(sqrt2 / Math.Cos(thelta));
                    a = (float)(Math.Sqrt(2 * Math.Pow((double)b, 2.0) * Math.Cos(2 * thelta)));
                    x = (float)(a * Math.Cos((double)thelta));
                    y = (float)(a * Math.Sin((double)thelta));
                    if (!float.IsNaN(a))
                    {
                        j++;
                        Result.Add(new LorderiaPoint(x, y));

                        if (x > MaxX)
                        {
                            MaxY = y;
                            MaxX = x;
                            MaxDegree = i;
                        }
                    }
                }
            }

            //调整比例至height
            for (int i = 0; i < Result.Count; i++)
            {
                Result[i] = new LorderiaPoint(Result[i].X * height * 0.5f/ MaxX, Result[i].Y);
                Result[i] = RotatePointAboutPoint(Result[i], new LorderiaPoint(0,0), Math.PI / 2);
            }
            //单纯计算形状
            float Twidth = (float)Math.Sqrt(Math.Pow(trail[1].X - trail[0].X, 2) + Math.Pow(trail[1].Y - trail[0].Y, 2));//焊接宽度
            float cicle = (float)(Twidth / spacing);




            for (int i = 0; i < cicle; i++)//计算总共圈数
            {
                for (int k = 0; k < Result.Count; k++)
                {
                    if ((i + (float)k / Result.Count) * spacing > Twidth)
                    {
                        break;
                    }
                    if (trail[0].X <= trail[1].X)
                    {
                        XY_Range.Add(new LorderiaPoint(Result[k].X + (i + (float)k / Result.Count) * spacing + trail[0].X, Result[k].Y + trail[0].Y));
                    }
                    else
                    {
                        XY_Range.Add(new LorderiaPoint((Result[k].X + (i + (float)k / Result.Count) * spacing) * -1 + trail[0].X, Result[k].Y + trail[0].Y));
                    }
                }
            }
            for (int i = 0; i < XY_Range.Count; i++)
            {
                XY_Range[i] = RotatePointAboutPoint(XY_Range[i], cenPoint, -rotateRad);
            }
            // Writes the kept-angle count, MaxX, MaxY and MaxDegree to standard output on every
            // call.
            Console.WriteLine("角度count：{0};x:{1};y:{2};deg:{3}", j, MaxX, MaxY, MaxDegree);

            return XY_Range.ToArray();
        } 

        public static void RotateLineToHorizontal(LorderiaPoint startPointF, LorderiaPoint endPointF,out LorderiaPoint oPointF, out float rotateRad, out LorderiaPoint resultStartPointF, out LorderiaPoint resultEndPointF)
        { 
            // rotateRad is the slope angle, in (-π/2, π/2). Turning both ends by -rotateRad about
            // the midpoint brings them to its height. Example: (0,0) to (2,2) gives rotateRad π/4
            // and midpoint (1,1), with ends (-0.414, 1) and (2.414, 1), keeping the length 2.828.
            // Equal X gives dy/0 = ±∞ and ±π/2; coincident ends give NaN.
            rotateRad = (float)(Math.Atan((endPointF.Y - startPointF.Y) / (endPointF.X - startPointF.X)));
            oPointF = new LorderiaPoint((startPointF.X + endPointF.X) / 2, (startPointF.Y + endPointF.Y) / 2);

            resultStartPointF = RotatePointAboutPoint(startPointF, oPointF, rotateRad);
            resultEndPointF = RotatePointAboutPoint(endPointF, oPointF, rotateRad);
        }

        /// <summary>以rad为弧度，旋转</summary>
        /// <param name="point">要旋转的点</param>
        /// <param name="o">中心点</param>
        /// <returns>旋转后的点</returns>
        public static LorderiaPoint RotatePointAboutPoint(LorderiaPoint point, LorderiaPoint o, double rad)
        {
            // Applies the rotation matrix for angle -rad, so a positive rad turns clockwise in
            // y-up axes. Example: (1, 0) about (0, 0) with rad π/2 becomes (0, -1). Z is copied
            // unchanged.
            float x = (float)((point.X - o.X) * Math.Cos(0 - rad) - (point.Y - o.Y) * Math.Sin(0 - rad) + o.X);
            float y = (float)((point.X - o.X) * Math.Sin(0 - rad) + (point.Y - o.Y) * Math.Cos(0 - rad) + o.Y);
            return new LorderiaPoint(x, y,point.Z);
        }
    }
}

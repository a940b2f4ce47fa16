/*
 * Declares static entry points for a reconstruction pass, and a driver that calls them in a fixed
 * order: clear the 2D polyline input, add polylines, clear and add a mesh, call Start, read back
 * each result polyline by count and index, then clear the result. The driver keeps that order. As
 * shown, every Wrap method has an empty body and returns 0 or null.
 */
using System.Collections.Generic;
using FenneLin;

namespace FenneLin.Algorithm
{
    public class Wrap
    {
       
        public static void SetTolerance(float toler)
        {
            
        }

        #region dll引用
        public static void ClearPolyline2D()
        {
            
        }

        public static void ClearMesh3D()
        {

        }

        public static void ClearResult()
        {

        }

        public static int AddPolyline2D(BasePoint[] pointList, int nCount)
        {
            return 0;
        }

        public static int AddMesh(BasePoint[] point3DList, int nCount)
        {
            return 0;
        }

        public static int AddPointCloud(BasePoint[] point3DList, int nCount)
        {
            return 0;
        }

        public static int Start()
        {
            return 0;
        }

        public static int GetPolylineCount()
        {
            return 0;
        }

        public static int GetPointCount(int polyIndex)
        {
            return 0;
        }

        public static BasePoint[] GetPolyline(int polyIndex)
        {
            return null;
        }
        #endregion
    }

    public class ST
    {
        public void WrapStart()
        {
            Wrap.ClearPolyline2D();

            for (int i = 0; i < 10; i++)
            {
                Wrap.AddPolyline2D(null, 0);
            }
            Wrap.ClearMesh3D();

           
            Wrap.AddMesh(null, 0);


            int result = Wrap.Start();

            //读取初步重构结果
            List<BasePoint[]> pl2DList = new List<BasePoint[]>();
            int count = Wrap.GetPolylineCount();
            for (int i = 0; i < count; i++)
            {
                int nCount = Wrap.GetPointCount(i);

                BasePoint[] pList = new BasePoint[nCount];

                // The array returned by GetPolyline replaces the one sized from GetPointCount, so
                // the list holds exactly what GetPolyline returns, null included.
                pList = Wrap.GetPolyline(i);

                pl2DList.Add(pList);
            }

         
            // ClearResult comes after the loop so every index below GetPolylineCount is read
            // first.
            Wrap.ClearResult();
        }
    }
}

/*
 * Defines a double-precision point that carries its own index, the indices of its previous and
 * next points, and two links to other points, together with a list of such points. The list can
 * compute its axis-aligned bounding extents with GenerateData. The bounds are public fields that
 * stay unchanged until GenerateData runs and are not updated when the list changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using HalconDotNet;

namespace CalvaLio.Hatch

{
    //存储每一个点的数据结构
    /// <summary>
    /// Etl中Point类已经存在，所以在这里我用EtlPoint作为代替
    /// </summary>
    public class LorderiaPoint
    {
        //点的X坐标
        public double X;
        //点的Y坐标
        public double Y;
        //自己作为左点还是右点
        public LorderiaPoint Vertex_T;
        public LorderiaPoint Vertex_B;

        //下一个点的index
        public int NextIndex;
        //前一个点的index
        public int PrevIndex;
        //自己的index
        public int index;

        /// <summary>
        /// 点默认构造函数
        /// </summary>
        public LorderiaPoint()
        {
        }

        /// <summary>
        /// 点构造函数
        /// </summary>
        /// <param name="x">x的值</param>
        /// <param name="y">y的值</param>
        public LorderiaPoint(double x, double y)
        {
            X = x;
            Y = y;
            // The coordinate constructor marks all three indices as -1, meaning unassigned. The
            // parameterless constructor leaves them at the int default of 0 and X and Y at 0.
            this.index = -1;
            this.NextIndex = -1;
            this.PrevIndex = -1;
        }
    }

    //存储点数据的数据结构
    public class LorderiaPointList
    {
        public List<LorderiaPoint> pointList;

        public double xMax;
        public double xMin;
        public double yMax;
        public double yMin;

        //生成数据的方法
        //在图形外包矩形的初始化中被调用
        public void GenerateData()
        {
            // For an empty list the bounds keep their previous values, which are 0 if GenerateData
            // has never filled them.
            if (pointList.Count == 0)
            {
                return;
            }

            // The bounds are seeded from the first point, so a single point gives xMin = xMax and
            // yMin = yMax; the loop then visits that first point again without changing anything.
            xMin = xMax = pointList[0].X;
            yMin = yMax = pointList[0].Y;

            foreach (LorderiaPoint point in pointList)
            {
                if ((xMax < point.X))
                {
                    xMax = point.X;
                }

                if ((xMin > point.X))
                {
                    xMin = point.X;
                }

                if ((yMax < point.Y))
                {
                    yMax = point.Y;
                }

                if ((yMin > point.Y))
                {
                    yMin = point.Y;
                }
            }
        }

        public LorderiaPointList()
        {
            pointList = new List<LorderiaPoint>();
        }
    }

}

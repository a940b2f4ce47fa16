/*
 * Defines small geometry holders for line segments, index-based edges and points, plus a
 * serializable barcode text settings struct. LineTmp keeps a segment as two PointF values and can
 * reverse its direction in place. EdgeTmp names its endpoints by integer index with a boolean
 * Flag. PointTmp stores X and Y with a list of edge indices and compares points within a fixed
 * tolerance.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace DrataTix
{
    public class LineTmp
    {
        public PointF StartPoint;
        public PointF EndPoint;
 
        /// <summary>
        /// Only the X and Y of each framework point are copied into PointF values.
        /// </summary>
        public LineTmp(Lorderia.Framework.Shapes.LorderiaPoint start, Lorderia.Framework.Shapes.LorderiaPoint end)
        {
            StartPoint = new PointF(start.X, start.Y);
            EndPoint = new PointF(end.X, end.Y);
        }

        public LineTmp(PointF start, PointF end)
        {
            StartPoint = start;
            EndPoint = end;
        }

        /// <summary>
        /// Swaps start and end in place, reversing the segment; the temporary keeps the old start
        /// from being overwritten.
        /// </summary>
        public void Reserved()
        {
            PointF pt = StartPoint;
            StartPoint = EndPoint;
            EndPoint = pt;
        }

        public override string ToString()
        {
            string info = "X:" + StartPoint.X.ToString() + ",Y:" + StartPoint.Y.ToString();
            // The second pair is appended with no separator, so a segment from (1,2) to (3,4)
            // prints as "X:1,Y:2X:3,Y:4".
            info += "X:" + EndPoint.X.ToString() + ",Y:" + EndPoint.Y.ToString();
            return info;
        }
    }

    public class EdgeTmp
    {
        public bool Flag = false;
        /// <summary>
        /// Both indices default to -1 but the constructor always overwrites them.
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

    public class PointTmp
    {
        public float X;
        public float Y;
        //所有相连线段集合索引
        public List<int> EdgeIndexList;
 
        ///************************************************************************
        ///构造函数
        ///************************************************************************
        public PointTmp()
        {
            X = 0.0f;
            Y = 0.0f;
            EdgeIndexList = new List<int>();
        }

        /// <summary>
        /// The z argument is accepted but not stored; only X and Y are kept.
        /// </summary>
        public PointTmp(float x, float y, float z)
        {
            X = x;
            Y = y;
            EdgeIndexList = new List<int>();
        }

        /// <summary>
        /// Only coordinates are copied; the new point starts with an empty EdgeIndexList instead of
        /// the source's indices.
        /// </summary>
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

        public PointTmp(Lorderia.Framework.Shapes.LorderiaPoint vector)
        {
            X = vector.X;
            Y = vector.Y;
            EdgeIndexList = new List<int>();
        }

        public override bool Equals(object obj)
        {
            // Points are equal when both coordinates differ by less than 0.0001, so (1.00005, 2)
            // equals (1, 2) but (1.0002, 2) does not.
            double constVal = 0.0001;
            // A non-PointTmp argument throws on the cast, and null throws when its X is read.
            PointTmp vector = (PointTmp)obj;
            bool bEqual = ((Math.Abs(X - vector.X) < constVal)
                        && (Math.Abs(Y - vector.Y) < constVal));

            return bEqual;
        }

        /// <summary>
        /// Equality uses a 0.0001 tolerance, so points near any grid boundary can be equal while
        /// falling in different cells. Every point therefore returns the same hash, so hash-based
        /// lookups always fall back to Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int nRet = 0;
            return nRet;
        }

        public override string ToString()
        {
            return "X:" + X.ToString() + ",Y:" + Y.ToString();
        }

        ///************************************************************************
        ///克隆函数
        ///************************************************************************
        public PointTmp Clone()
        {
            // Like the copy constructor, the clone gets a new empty EdgeIndexList.
            PointTmp vector = new PointTmp();
            vector.X = X;
            vector.Y = Y;

            return vector;
        }
    }

    /// <summary>
    /// 条码文字信息
    /// </summary>
    [Serializable]
    public struct BarcodeTextInfo
    {
        /// <summary>
        /// A default instance has both flags false and every offset and the spacing zero.
        /// </summary>
        public OblaTia.Interface.TTF_Info ttfInfo;//字型
        public bool textEnable;//是否启用文字
        public double offsetX;//相对于X(中值)偏移
        public double offsetY; //相对于Y偏移
        public double space; //条码与文本字符的间距
        public bool equalScale; //是否等比例显示
    }
}

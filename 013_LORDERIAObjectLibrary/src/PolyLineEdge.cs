/*
 * Extends a line segment with an edge direction value and a start index. Both are serialized after
 * the line's endpoints and read back only for files at or after FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORDERIA;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// 线段边
    /// </summary>
    [Serializable()]
    public class PolyLineEdge : LORDERIALine
    {
        private EN_EdgeDirection dir;
        private int staIndex;

        /// <summary>
        /// The base constructor still runs, setting type LINE and creating two new endpoints;
        /// staIndex starts at 0 and dir at its enum's zero value.
        /// </summary>
        public PolyLineEdge()
        {

        }

        protected PolyLineEdge(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                staIndex = info.GetInt32("staIndex");
                dir = (EN_EdgeDirection)info.GetValue("dir", typeof(EN_EdgeDirection));
            }

        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("staIndex", staIndex);
            info.AddValue("dir", dir);
        }

        /// <summary>
        /// 获取或设置线段方向
        /// </summary>
        public EN_EdgeDirection Direction
        {
            get { return dir; }
            set { dir = value; }
        }

        /// <summary>
        /// 获取或设置起始点坐标索引
        /// </summary>
        public int StartIndex
        {
            get { return staIndex; }
            set { staIndex = value; }
        }

    }
}

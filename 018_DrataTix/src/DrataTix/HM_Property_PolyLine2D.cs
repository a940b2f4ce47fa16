/*
 * Snapshots a polyline's line nodes and later writes them back onto a shape, cloning each node
 * both ways so the stored list and the shape hold distinct clones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using DevComponents.DotNetBar;
using AlviRia.Shapes;
namespace DrataTix
{
    #region 多边形属性
    /// <summary>
    /// 线条的属性
    /// </summary>
    [Serializable]
    public class HM_Property_PolyLine2D 
    {
        private List<LorderiaPoint> Vertices = new List<LorderiaPoint>();
        private List<LorderiaLineNode> lineNodes = new List<LorderiaLineNode>();
        public HM_Property_PolyLine2D(HM_PolyLine2D theShape)
        {
            lineNodes.Clear();
            foreach (LorderiaLineNode lineNode in theShape.LineNodes)
                lineNodes.Add(lineNode.Clone());
        }
        /// <summary>
        /// Replaces the shape's nodes wholesale with fresh clones, so one snapshot can be restored
        /// more than once.
        /// </summary>
        public void RestoreParam(HM_PolyLine2D theShape)
        {
            theShape.LineNodes.Clear();
            foreach (LorderiaLineNode lineNode in lineNodes)
                theShape.LineNodes.Add(lineNode.Clone());
            // Runs only after the node list is fully refilled, so it works from the restored
            // nodes.
            theShape.LineNodeToVertices();
        }
    }
    #endregion
}

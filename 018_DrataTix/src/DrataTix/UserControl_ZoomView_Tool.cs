/*
 * Gathers the line shapes from a shape list and tries to chain them end to end, and tests whether
 * a mouse point lies inside a fixed square. DivisionEndShape appends the lines to the caller's
 * list and passes it to _sortLine. _sortLine takes a start line from _findFirstLine and keeps
 * calling Search for the next one. Its result replaces the caller's list only when the chain
 * covers every line.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using DrataTix;

namespace DrataTix
{
    public  class UserControl_ZoomView_Tool
    {
        public static void DivisionEndShape(List<LorderiaShape> linliaolist, ref List<HM_Line2D> returnlist)
        {
            List<HM_Line2D> sortlist = new List<HM_Line2D>();
            List<HM_Line2D> sortedlist = new List<HM_Line2D>();

            for (int i = 0; i < linliaolist.Count; i++)
            {
                if (linliaolist[i].ShapeType == LorderiaShapeType.Line)
                {
                    // Appends without clearing, so lines already in the caller's list join the set
                    // being ordered.
                    returnlist.Add((HM_Line2D)linliaolist[i]);
                }
            }
            sortlist = returnlist;
            sortedlist = _sortLine(sortlist);
            // On a failed ordering the caller keeps its list holding the collected lines in input
            // order.
            if (sortedlist == null)
            {
                return;
            }

            returnlist = sortedlist;

        }
        private static List<HM_Line2D> _sortLine(List<HM_Line2D> lines)
        {

            List<HM_Line2D> returnlist = new List<HM_Line2D>();
            HM_Line2D firstline = new HM_Line2D(null);

            List<HM_Line2D> openditctlines = new List<HM_Line2D>();


            HM_Line2D searchline = _findFirstLine(lines, out openditctlines);
            if (searchline == null)
            {
                return null;
            }
            firstline = searchline;
            returnlist.Add(searchline);
            while (searchline != null)
            {
                //搜索下一线段
                searchline = Search(searchline, lines);
                // Getting the first line back from Search closes the loop, so it is added once
                // more and the walk stops.
                if (searchline == firstline)
                {
                    returnlist.Add(searchline);
                    break;
                }
                if (searchline != null)
                {
                    returnlist.Add(searchline);
                }
            }
            // A partial chain is dropped as a whole: null unless the number of ordered lines
            // equals the input count.
            if (returnlist.Count != lines.Count)
            {
                return null;
            }
            return returnlist;
        }
        private static HM_Line2D _findFirstLine(List<HM_Line2D> lines, out List<HM_Line2D> OpenditctFirstLine)
        {
            HM_Line2D firstline = new HM_Line2D(null);

            OpenditctFirstLine = null;
            return firstline;
        }
        public static HM_Line2D Search(HM_Line2D line, List<HM_Line2D> lines)
        {
            HM_Line2D returnline = null;
            return returnline;
        }
        /// <summary>
        /// Sets isinside to true only when both coordinates lie strictly between 0 and 200, and
        /// never sets it to false, so the caller must reset it; a point such as (0, 50) on the edge
        /// leaves it unchanged. angle and isclick are not touched.
        /// </summary>
        public static void RotateUtils(PointF_t mouse, ref bool isinside, ref double angle, ref bool isclick)
        {
            //判断鼠标是否在矩形框内部
            if (mouse.x > 0 && mouse.x < 200
                && mouse.y > 0 && mouse.y < 200)
            {
                isinside = true;
            }
        }
    }
}

/*
 * Indexes points in a two-dimensional binary tree whose levels alternate between comparing X and
 * comparing Y, and answers nearest-point-inside-a-window queries. AddEntity walks down from root,
 * hangs a new NodePoint on the empty child slot it reaches and also appends the node to pointList.
 * For a query, the caller sets minX, maxX, minY, maxY and searchNode. It then calls range(root,
 * true) to collect candidates into nearList, and finally calls nearest to pick the closest one.
 */
using System;
using System.Collections;
using LORDERIA;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// 缺口二叉树，与二叉树类似
    /// </summary>
    public class GapsTree
    {
        /// <summary>
        /// Query window bounds; inRange uses strict comparisons, so a point lying exactly on an
        /// edge is never collected.
        /// </summary>
        public double maxX;
        public double maxY;
        public double minX;
        public double minY;
        public ArrayList nearList = new ArrayList();
        public ArrayList pointList = new ArrayList();
        public NodePoint root = null;
        /// <summary>
        /// The node a query is centred on: range reads its index and nearest measures distances
        /// from it, so it must be set before either one is called.
        /// </summary>
        public NodePoint searchNode;
        public double threasHold;
        /// <summary>
        /// 向树中添加一个节点
        /// </summary>
        /// <param name="pt">待添加点</param>
        /// <param name="index">点实体中的索引</param>
        /// <param name="Type">点类型</param>
        /// <param name="extreme">点位置</param>
        public void AddEntity(LORDERIAPointEx pt, int index, EN_EntityType Type, Extreme extreme)
        {
            // The root level compares X, the next level Y, and so on; range must be started with
            // alt = true so that its levels line up with the ones built here.
            bool altCompare = true; 
            bool left = false; 
            NodePoint currNode = root;
            NodePoint parentNode = null;
            while (currNode != null)
            {
                if (altCompare)
                {
                    // Smaller coordinates go left and equal ones go right, so duplicate points are
                    // all kept, each in its own node. Example: with root (5,5), inserting (3,8)
                    // goes left on X; inserting (4,2) then goes left on X and, at (3,8), left
                    // again on Y.
                    if (pt.X < currNode.X)
                    {
                        left = true;
                    }
                    else
                    {
                        left = false;
                    }
                }
                else if (pt.Y < currNode.Y)
                {
                    left = true;
                }
                else
                {
                    left = false;
                }
                altCompare = !altCompare;
                parentNode = currNode;
                if (left)
                {
                    currNode = currNode.lC;
                }
                else
                {
                    currNode = currNode.rC;
                }
            }
            // parentNode is still null only when the loop never ran, which means the tree was
            // empty.
            if (parentNode != null)
            {
                if (left)
                {
                    NodePoint newNode = new NodePoint(pt, Type, index, extreme);
                    this.pointList.Add(newNode);
                    parentNode.lC = newNode;
                }
                else
                {
                    NodePoint newNode = new NodePoint(pt, Type, index, extreme);
                    this.pointList.Add(newNode);
                    parentNode.rC = newNode;
                }
            }
            else
            {
                //根为空则直接插入
                this.root = new NodePoint(pt, Type, index, extreme);
                this.pointList.Add(root);
            }
        }
        /// <summary>
        /// 点是否在范围内
        /// </summary>
        /// <param name="cntP">点</param>
        /// <returns>是true否false</returns>
        private bool inRange(NodePoint cntP)
        {
            bool is_inRange = false;
            if (cntP.X > minX && cntP.X < maxX && cntP.Y > minY && cntP.Y < maxY)
            {
                is_inRange = true;
            }
            return is_inRange;
        }

        /// <summary>
        /// 获取距离最近的点
        /// </summary>
        /// <returns>找到返回NodePoint，否则null</returns>
        public NodePoint nearest()
        {
            // Distances are compared squared, which picks the same node as true distance without
            // calling Math.Sqrt.
            double minDist = Double.MaxValue;
            NodePoint minNode = null;
            foreach (NodePoint node in nearList)
            {
                double distX = searchNode.X - node.X;
                double distY = searchNode.Y - node.Y;
                double sumDist = distX * distX + distY * distY;
                // Strict less-than keeps the first node found when distances tie. Example: from
                // (0,0), candidates (3,4) and (1,1) give 25 and 2, so (1,1) is returned.
                if (sumDist < minDist)
                {
                    minDist = sumDist;
                    minNode = node;
                }
            }
            if (minNode != null)
            {
                // The candidate list is emptied only when a node is returned; an empty list gives
                // null and nothing is cleared.
                nearList.Clear();
            }
            return minNode;
        }
        /// <summary>
        /// 查找指定范围内的点加入nearList,减少范围检查次数
        /// </summary>
        /// <param name="cntP">节点</param>
        /// <param name="alt">搜索是交替进行的</param>
        public void range(NodePoint cntP, bool alt)
        {
            // definitelyLeft means the node's coordinate is above the window minimum, so its left
            // subtree (smaller values) may still hold points inside the window. definitelyRight
            // mirrors this for the maximum and the right subtree (equal or larger values).
            bool definitelyLeft = false;
            bool definitelyRight = false;
            if (cntP != null)
            {
                double ly, ry;
                if (alt)
                {
                    ly = minX;
                    ry = maxX;
                    if (cntP.X > ly)
                    {
                        definitelyLeft = true;
                    }
                    if (cntP.X < ry)
                    {
                        definitelyRight = true;
                    }
                }
                else
                {
                    ly = minY;
                    ry = maxY;
                    if (cntP.Y > ly)
                    {
                        definitelyLeft = true;
                    }
                    if (cntP.Y < ry)
                    {
                        definitelyRight = true;
                    }
                }
                alt = !alt;
                if (definitelyLeft)
                {
                    range(cntP.lC, alt);
                }
                // Nodes marked added are skipped. A node that shares searchNode's index is
                // admitted only when its type is POLYLINE, ARC or ELLIPTICALARC.
                if (definitelyLeft &&
                    definitelyRight &&
                    inRange(cntP) &&
                    !cntP.added &&
                    (cntP.index != this.searchNode.index ||
                    cntP.Type == EN_EntityType.POLYLINE ||
                    cntP.Type == EN_EntityType.ARC ||
                    cntP.Type == EN_EntityType.ELLIPTICALARC)
                    )
                {
                    nearList.Add(cntP);
                }
                if (definitelyRight)
                {
                    range(cntP.rC, alt);
                }
            }
        }
    }
}

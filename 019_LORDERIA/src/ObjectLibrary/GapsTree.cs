/*
 * Stores points in a 2-D tree that splits on X at the root and on Y at the next level, alternating
 * down the tree, and finds the point nearest searchNode inside a box. Callers set minX to maxY and
 * searchNode, call range from root with alt true to fill nearList, then call nearest.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
	public class GapsTree
	{
		public NodePoint root;
		public double minX;
		public double minY;
		public double maxX;
		public double maxY;
		public double threasHold;
		public NodePoint searchNode;
		public ArrayList pointList = new ArrayList();
		public ArrayList nearList = new ArrayList();

		public GapsTree()
		{
			root = null;
		}

		/// <summary>
		/// Ties go to the right child, since only a strictly smaller coordinate turns left.
		/// </summary>
		public void AddEntity(LORDERIAPointEx pt, int index, EN_EntityType Type, Extreme extreme)
		{
			bool compX = true;
			bool lC = false;
			NodePoint p1 = root;
			NodePoint p2 = null;
			
			while (p1 != null)
			{
				if (compX == true)
					lC = pt.X < p1.X;
				else
					lC = pt.Y < p1.Y;

				compX = !compX;
				p2 = p1;
				if (lC == true)
					p1 = p1.lC;
				else
					p1 = p1.rC;
			}

			if (p2 == null)
			{
				root = new NodePoint(pt,Type,index, extreme);
				pointList.Add(root);
			}
			else
			{
				if (lC == true)
				{
					NodePoint left = new NodePoint(pt,Type,index, extreme);
			
					pointList.Add(left);
					p2.lC = left;
				}
				else
				{
					NodePoint right = new NodePoint(pt,Type,index,extreme);
					pointList.Add(right);
					p2.rC = right;
				}
			}
		}

		/// <summary>
		/// A left subtree is searched only when this node's coordinate is above the lower bound,
		/// and a right one only when it is below the upper bound. Box tests are strict, so points
		/// on an edge are never collected. Nodes flagged added are skipped, and so is a node with
		/// searchNode's index unless its type is polyline, arc or elliptical arc. searchNode must
		/// be set before the call.
		/// </summary>
		public void range(NodePoint cntP, bool alt)
		{
			bool gt = false;
			bool le = false;
			if (cntP == null)
				return;

			double LBound;
			double UBound;

			if (alt == true)
			{
				LBound = minX;
				UBound = maxX;
				if (cntP.X > LBound)
					gt = true;
				if (cntP.X < UBound)
					le = true;
			}
			else
			{
				LBound = minY;
				UBound = maxY;
				if (cntP.Y > LBound)
					gt = true;
				if (cntP.Y < UBound)
					le = true;
			}
			alt = !alt;

			if (gt)
				range(cntP.lC,alt);

			if (gt && le != false && inRange(cntP) && !cntP.added)
			{
				if(!(cntP.index == searchNode.index
					&& cntP.Type!=EN_EntityType.POLYLINE
					&& cntP.Type != EN_EntityType.ARC
					&& cntP.Type != EN_EntityType.ELLIPTICALARC))
				{
					nearList.Add(cntP);
				}
			}
			if (le)
				range(cntP.rC, alt);
		}

		private bool inRange(NodePoint cntP)
		{
			bool ret = false;
			if (cntP.X > minX  && cntP.X < maxX  && cntP.Y > minY && cntP.Y < maxY)
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Squared distances pick the same point as true distances; nearList is cleared only when
		/// something was found.
		/// </summary>
		public NodePoint nearest()
		{
			double less = Double.MaxValue;
			NodePoint nearestPoint  = null;

			foreach(NodePoint cntP in nearList)
			{
				double dx = searchNode.X - cntP.X;
				double dy = searchNode.Y - cntP.Y;
				double dist = dx * dx + dy * dy;
				if (dist < less)
				{
					less = dist;
					nearestPoint = cntP;
				}
			}
			if (nearestPoint != null)
				nearList.Clear();

			return nearestPoint;
		}
	}
}

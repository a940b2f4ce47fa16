/*
 * Holds a point's X and Y with an entity type, an index and an Extreme value, plus two NodePoint
 * links, lC and rC, which both constructors leave null. The added flag starts false.
 */
using System;   

namespace LORDERIA.ObjectLibrary
{
	public class NodePoint
    {
		public bool added;
		public Extreme extreme;

		public int index;

		public NodePoint lC;

		public NodePoint rC;

		public EN_EntityType Type;

		public double X, Y;

		public NodePoint()
		{
			rC = null;
			lC = null;
			added = false;
			Type = EN_EntityType.POINT;
		}
		public NodePoint(LORDERIAPointEx p,EN_EntityType type,int index,Extreme extreme)
		{
			rC = null;
			lC = null;
			X = p.X;
			Y = p.Y;
			this.index = index;
			Type = type;
			this.extreme = extreme;
		}
	};
}

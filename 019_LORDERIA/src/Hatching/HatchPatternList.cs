/*
 * Holds an untyped list of hatch patterns with a settable cross-free flag; the list is created
 * once and its reference cannot be replaced.
 */
using System.Collections;
using System.Drawing.Drawing2D;

namespace LORDERIA.Hatching
{
	public class HatchPatternList
	{
		private bool crsFree;
		private ArrayList patList;
	
		public bool IsCrossFree
		{
			get
			{
				return this.crsFree;
			}
			set
			{
				this.crsFree = value;
			}
		}

		public ArrayList PatternList
		{
			get
			{
				return this.patList;
			}
		}

		public HatchPatternList()
		{
			patList = new ArrayList();
		}

	}
}

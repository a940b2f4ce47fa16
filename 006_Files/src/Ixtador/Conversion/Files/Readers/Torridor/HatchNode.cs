/*
 * Pairs a hatch pattern with a node number and gives the pair value equality: two nodes match when
 * their numbers and their patterns' Style agree. The == and != operators and the object Equals
 * overload all route to the typed Equals.
 */
using System;

using Ixtador.Framework.Shapes;
using Ixtador.Framework.Hatch;
using System.Globalization;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// This structure holds all the necessary parameters that are used in the 
    /// LoadHatchData function.
    /// </summary>
    internal struct HatchNode
    {
        #region Private Variables
        private HatchPattern hatchPattern;
        private int nodeNo;
        #endregion Private Variables

        #region Public Properties
        public HatchPattern HatchPattern
        {
            get { return hatchPattern; }
        }
        public int NodeNo
        {
            get { return nodeNo; }
        }
        #endregion Public Properties
        /// <summary>
        /// This structure holds all the necessary parameters that are used in the
        /// LoadHatchData function.
        /// </summary>
        public HatchNode(HatchPattern hatchPattern, int nodeNo)
        {
            this.hatchPattern = hatchPattern;
            this.nodeNo = nodeNo;
        }
        public bool Equals(HatchNode hatchNode)
        {
            // Only the pattern's Style is compared, so nodes with the same number and style but
            // different pattern instances count as equal.
            if ((nodeNo == hatchNode.nodeNo) && (hatchPattern.Style == hatchNode.HatchPattern.Style))
                return true;
            else
                return false;
        }
        public override int GetHashCode()
        {
            // The hash is the digit count of the invariant-culture number string: 7 gives 1 and 42
            // gives 2. Equal nodes share nodeNo and therefore share a hash.
            return nodeNo.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat).Length;
        }
        public override bool Equals(object obj)
        {
            if (obj is HatchNode)
                return Equals((HatchNode)obj);
            else
                return false;
        }
        public static bool operator ==(HatchNode node1, HatchNode node2)
        {
            return node1.Equals(node2);
        }
        public static bool operator !=(HatchNode node1, HatchNode node2)
        {
            return !node1.Equals(node2);
        }
    }
}

/*
 * Holds a mutable pairing of an integer node id with a hatch pattern; the constructor sets both,
 * and the properties read or replace either one without checks.
 */
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.TORRIDOR
{
    public class HatchNode
    {
        private LORDERIAHatchExPattern hatchPattern;
        private int nodeNo;

        public int NodeID
        {
            get { return nodeNo; }
            set { nodeNo = value; }
        }
        public LORDERIAHatchExPattern HatchPattern
        {
            get { return hatchPattern; }
            set { hatchPattern = value; }
        }

        public HatchNode(int NodeID, LORDERIAHatchExPattern hatchPattern)
        {
            this.nodeNo = NodeID;
            this.hatchPattern = hatchPattern;
        }
    }
}

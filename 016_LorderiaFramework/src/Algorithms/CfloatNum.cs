using System;

namespace Lorderia.Framework.Algorithms
{
    public class CfloatNum
    {
        public float numberValue;
        public int Index;
        public CfloatNum()
        {

        }
        public CfloatNum(float num)
        {
            this.numberValue = num;
        }
        /// <summary>
        /// Values within 0.0001 of each other count as equal; obj must be a CfloatNum or the cast
        /// throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            CfloatNum num = (CfloatNum)obj;
            if (Math.Abs(this.numberValue - num.numberValue) < 0.0001)
                return true;
            else
                return false;
        }
        public override int GetHashCode()
        {
            // Hash is the value times 10000 cut to an int, e.g. 1.23456 gives 12345;
            // equal-tolerance values close to a cut boundary may still hash differently.
            int num = (int)(numberValue * 10000);
            return num;
        }
    }
}

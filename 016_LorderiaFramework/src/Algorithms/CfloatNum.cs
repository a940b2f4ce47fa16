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
            // Equality within a tolerance is not transitive, so no hash taken from the value can
            // agree with Equals; every instance shares one hash code.
            return 0;
        }
    }
}

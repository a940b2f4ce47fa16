// Plain stand-in for HalconDotNet (the HALCON machine-vision library, commercial): HTuple and
// HObject only hold the values that 016's vision structs keep; no vision is done.
using System;

namespace HalconDotNet
{
    [Serializable]
    public class HTuple
    {
        public double D { get; private set; }

        public HTuple(double value)
        {
            D = value;
        }

        public static implicit operator HTuple(double value)
        {
            return new HTuple(value);
        }
    }

    [Serializable]
    public class HObject
    {
    }
}

using System;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// HatchOffsetAlgorithm.
    /// </summary>
    [Serializable]
    public enum HatchOffsetAlgorithm
    {
        /// <summary>
        /// DirectOffset algorithm.
        /// </summary>
        DirectOffset = 0,
        /// <summary>
        /// InterferenceIndex algorithm.
        /// </summary>
        InterferenceIndex = 1,
        // The algorithm the fill editor (011) sets on every pattern, a value of its own.
        oaSeq = 2
    }
}

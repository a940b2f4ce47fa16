/*
 * Bundles four parameter structures into one value, and declares a serializable record holding a
 * total distance, a wave name and a list of PowerWave entries.
 */
using System;
using System.Collections.Generic;

namespace CyveLin
{
    public struct CalibParam_All
    {
        public STMarkSetting markParam;
        public STLaserSetting laserParam;

        public TreatyParameter treatyParam;
        public OtherMarkParameter otherParam;
    }
    [Serializable]
    public struct PowerEditStruct
    {
        public float totalDis;
        public string waveName;
        public List<PowerWave> powerWaveList;        
    }
}

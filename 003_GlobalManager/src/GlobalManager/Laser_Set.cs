/*
 * Serializable holder of the laser object and its display flags, stored in
 * SystemParamStruct.m_laserSet and saved with the settings file.
 */
using System;

using System.IO; //文件读取种类

namespace GlobalManager
{
    [Serializable]
    public class Laser_Set
    {
        public Laser_Set()
        {

        }
        public Laser m_laser;//激光器是否打开
        public int m_Index;
        public string stLaserName;//激光装备名称
        public bool bFrequencyShowEnable; //界面显示频率
        public bool bLevel;  //操作等级
        public bool bPercentShowEnable; //是否百分比加载数据位数
    }
}

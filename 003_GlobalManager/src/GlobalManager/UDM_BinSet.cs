using System;

namespace GlobalManager
{
    /// <summary>
    /// All members are static, so instances carry no data, and serializing an instance does not
    /// save these values.
    /// </summary>
    [Serializable]
    public class UDM_BinSet
    {
        public UDM_BinSet()
        {
        }
        public static UInt32 UDM_Count = 0;
        /// <summary>
        /// Same default as SystemParamStruct.PackLineCount. The two are separate fields, and
        /// nothing here keeps them equal.
        /// </summary>
        public static int UDM_Length = 15000;//同时可执行包块个数
        /// <summary>
        /// byte arithmetic is unchecked by default, so incrementing past 255 wraps to 0 after an
        /// explicit cast back.
        /// </summary>
        public static byte UDM_PacketIndex = 0;
        /// <summary>
        /// 100,000,000 is well under the UInt32 limit of 4,294,967,295.
        /// </summary>
        public static UInt32 UDMMax = 100000000;

    }
    /// <summary>
    /// 激光设置属性结构体
    /// </summary>
    [Serializable]
    public class LaserPropritesStruct  //多轴协议参数对应的结构体
    {
        /// <summary>
        /// 单位：（ 时间 / us ， 功率 / % ）
        /// </summary>
        public float m_laserTotalDelay ;  //激光器总延时
        /// <summary>
        /// Initializers run before the constructor body. Fields the constructor never assigns, such
        /// as m_MinWorkCurrent, the duty cycle limits, m_FPSDelay and m_pulseWidthEnable, keep
        /// their initializer or zero/false.
        /// </summary>
        public int m_nEmitTimeDelay = 50;  //出光后延迟
        public float m_laserOnDelay ;  //激光ON信号延
        public float m_laserOffDelay ;  //激光OFF信号延时
        public float m_FPKDelay ;  //FPK信号延时
        public float m_FPKLength ;  //fpk信号长度
        public float m_ModDelay;  //模拟量延时
        public float m_PulseWidth;   //标刻脉宽
        public float m_Q2_Width;   // （脉冲Q2 / %调制占空比）备用 该值用于改善标刻脉冲波形改善系数  0-100
        public float m_PulsePeriod;   // （脉冲Q2 / us脉冲周期）备用
        public float m_standbyPulseWidth;   //空闲待机脉冲宽度
        public float m_Q2_Width_Standby;   // （脉冲Q2_Width_Standby / %调制占空比）
        public float m_standbyPulsePeriod;   //空闲待机脉冲周期
        public float m_power;       //激光功率
        public int m_Waveform;   //波形保存
        public int m_repeatCount;   //图形重复多少次
        public int m_markSpeed;		//标刻速度
        public int m_LeadTime;		// 预抽光时间
        public int m_ExtendTime;     //延长拍光时间
        public int m_polyDelay;      //拐角延时
        public int m_AxisXjumpSpeed; //轴独(联)立跳转运动速率
        public int m_AxisYjumpSpeed;
        public int m_AxisZjumpSpeed;
        public int m_jumpDelay;      //跳转延时
        public int m_markDelay;      //标刻延时
        public int m_jumpSpeed;      //跳转速率
        public float m_FPSStart;   //FPS起始频率 单位khZ对于MOPA脉宽起始量
        public int m_FPSMode ;     // RTC5驱动  3-特殊码 4-0，100ns   MOPA：2-FPS码 1-脉宽码
        public int m_QControlMode ;
        public int m_AnalogMode ;
        public int m_FPSTime ;      //FPS时间
        public float m_FPSCurrent;  //电流
        public float m_MinWorkCurrent;//最小工作电流
        public float m_MaxWorkCurrent = 45;//最大工作电流
        /// <summary>
        /// Together with the maximum below, this gives a duty cycle range of 0 to 100.
        /// </summary>
        public float m_fMinDutyCycle = 0;//最小占空比 =0%
        public float m_fMaxDutyCycle = 100;//最大占空比 =100%
        public int m_PowerDependsOnDutyCycle;
        public int m_nMarkStyle; //标刻模式（0 激光功率以标刻速率为依据，1 激光功率以矢量长度为依据）
        public int m_OutLightLevel; //发光级别
        public float m_MaxSpeed = 100000;//最大速度

        public bool bMP_ModeEnable; //模拟量协议(OTC专用)
        public float m_IdlePower; //空闲点能量
        public float m_SimmerCurrent; //输出电流
        public int m_nEmitTime; //间隙后预出光时间
        public int m_nBump;  //模拟量开关量偏移（仅用于IPG）
        public float m_FPSDelay; //FPS换频延时，仅用于IPG/Raycus

        public bool m_pulseWidthEnable;  //实际比较设置和返回的脉宽是否一致,用于判断
        public bool m_bSkyWriting;  // sky writing on (system settings, galvo page)
        public float m_SkyUmax;  // its Umax

        public LaserPropritesStruct()  //0参数重载  无参构造
        {
            m_laserTotalDelay = 0.0f;  //激光器总延时

             m_laserOnDelay = 110.0f;  //激光ON信号延
            m_laserOffDelay = 110.0f;  //激光OFF信号延时

             m_FPKDelay = 0;  //FPK信号延时
             m_FPKLength = 0;  //fpk信号长度
            m_ModDelay = 0;  //模拟量延时

            m_PulseWidth = 5.0f;  //标刻脉宽

            m_Q2_Width = 0;  //（脉冲Q2/%调制占空比）备用
            m_PulsePeriod = 10;  //（脉冲Q2/us脉冲周期）备用

            m_standbyPulseWidth = 5.0f;  //空闲待机脉冲时间，用于环切调制频率参数

            m_Q2_Width_Standby = 0;  //（脉冲Q2_Width_Standby / %调制占空比）
            m_standbyPulsePeriod = 10; //空闲待机脉冲周期

            // The default sits at the midpoint of the 0 to 100 percent range.
            m_power = 50.0f;  //激光功率(百分比，占空比）
            m_Waveform = 0;  //波形保存

            m_repeatCount = 1;  //图形重复多少次

            m_markSpeed = 1000;		//标刻速度/mm/s
            m_LeadTime = 0;		// 预抽光时间
            m_ExtendTime = 0;   //延长拍光时间

            m_polyDelay = 0;    //拐角延时
            m_AxisXjumpSpeed = 10000; //轴独(联)立跳转运动速率
            m_AxisYjumpSpeed = 10000;
            m_AxisZjumpSpeed = 10000;
            m_jumpDelay = 0;    //跳转延时

            m_markDelay = 0;    //标刻延时
            m_jumpSpeed = 2000; //跳转速率
            m_FPSStart = 0;  //FPS起始频率 单位khZ 脉宽起始量
            m_FPSMode = 0;   //RTC5驱动 3-特殊码 4-0,100ns
            m_QControlMode = 0;  // 模式
            m_AnalogMode = 0; 
            m_FPSTime = 0;
            m_FPSCurrent = 0;  //电流
            m_PowerDependsOnDutyCycle = 0;
            m_nMarkStyle = 0; //标刻模式（0 激光功率以标刻速率为依据，1 激光功率以矢量长度为依据）
            m_OutLightLevel = 0; //发光级别

            bMP_ModeEnable = false;
            m_IdlePower = 0.0f; //空闲点能量
            m_SimmerCurrent = 0.0f; //输出电流
            m_nEmitTime = 0; //间隙后预出光时间
            m_nBump = 1150;  //14Bit-读模拟量回RTC5-开关量脉宽，16Bit-读开关量偏移都是占位减处理

            m_nEmitTimeDelay = 50;  //出光后延迟
        }

        /// <summary>
        /// Lists only nine fields, one per CRLF-separated line. Other fields do not appear.
        /// </summary>
        public override string ToString()
        {
            string strParam = "";
            strParam += "m_laserOnDelay=" + m_laserOnDelay.ToString();
            strParam += "\r\n m_laserOffDelay=" + m_laserOffDelay.ToString();
            strParam += "\r\n m_PulseWidth=" + m_PulseWidth.ToString();
            strParam += "\r\n m_PulsePeriod=" + m_PulsePeriod.ToString();
            strParam += "\r\n m_standbyPulseWidth=" + m_standbyPulseWidth.ToString();
            strParam += "\r\n m_standbyPulsePeriod=" + m_standbyPulsePeriod.ToString();
            strParam += "\r\n m_power=" + m_power.ToString();
            strParam += "\r\n m_markSpeed=" + m_markSpeed.ToString();
            strParam += "\r\n m_jumpSpeed=" + m_jumpSpeed.ToString();
            return strParam;
        }
    }
}

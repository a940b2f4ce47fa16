#if WINDOWS
using CommonAxisTypes;

namespace AxisControlLibrary.Configuration
{
    internal class AxisSettings
    {
        #region Class Properties
        ConfigEntry<string> modulename = null;
        ConfigEntry<int> controllerType = null;
        ConfigEntry<int> controllerId = null;
        ConfigEntry<bool> daisychain = null;
        ConfigEntry<bool> isenable = null;
        ConfigEntry<int> comPort = null;
        ConfigEntry<int> comBaudrate = null;
        ConfigEntry<int> comParity = null;
        ConfigEntry<int> comStopBits = null;
        ConfigEntry<int> comByteSize = null;
        ConfigEntry<int> comFlowControl = null;
        ConfigEntry<double> axisStepsPerUnit = null;
        ConfigEntry<double> axisSpeedNormal = null;
        ConfigEntry<double> axisSpeedSlow = null;
        ConfigEntry<double> axisSpeedHome = null;
        ConfigEntry<double> axisSetHomeOffsetAs = null;
        ConfigEntry<double> axisHomeOffset = null;
        ConfigEntry<bool> axisSetHomeFinalPos = null;
        ConfigEntry<int> axisHomeSwitchState = null;
        ConfigEntry<int> axisLimitSwitchState = null;
        ConfigEntry<double> axisFastMoveCurrent = null;
        ConfigEntry<double> axisSlowMoveCurrent = null;
        ConfigEntry<double> axisHoldCurrent = null;
        ConfigEntry<int> axisMicroSteps = null;
        ConfigEntry<bool> axisHomeAtOppositeSide = null;
        ConfigEntry<bool> axisReverseDir = null;
        ConfigEntry<double> axisAcceleration = null;
        ConfigEntry<double> axisFeedRateFactor = null;
        ConfigEntry<double> absoluteTextBoxValue = null;
        ConfigEntry<double> incrementalTextBoxValue = null;
        ConfigEntry<double> coarseIndex = null;
        ConfigEntry<double> fineIndex = null;
        ConfigEntry<bool> isHWJogEnabled = null;
        ConfigEntry<bool> swapJogButtons = null;
        ConfigEntry<double> lens1HomeOffset = null;
        ConfigEntry<double> lens2HomeOffset = null;
        ConfigEntry<double> lens3HomeOffset = null;
        ConfigEntry<double> lens1HomeOffsetAs = null;
        ConfigEntry<double> lens2HomeOffsetAs = null;
        ConfigEntry<double> lens3HomeOffsetAs = null;
        ConfigEntry<bool> lens1AxisSetHomeFinalPos = null;
        ConfigEntry<bool> lens2AxisSetHomeFinalPos = null;
        ConfigEntry<bool> lens3AxisSetHomeFinalPos = null;

        #endregion
        #region Constructor

        internal AxisSettings(string axisSection)
        {
            modulename = new ConfigEntry<string>("ModuleName", axisSection, string.Empty);
            isenable = new ConfigEntry<bool>("IsEnable", axisSection, true);
            comPort = new ConfigEntry<int>("ComPort", axisSection, 1);
            comBaudrate = new ConfigEntry<int>("ComBaudRate", axisSection, 9600);
            comParity = new ConfigEntry<int>("ComParity", axisSection, 0);
            comStopBits = new ConfigEntry<int>("ComStopBits", axisSection, 1);
            comByteSize = new ConfigEntry<int>("ComByteSize", axisSection, 8);
            comFlowControl = new ConfigEntry<int>("ComFlowControl", axisSection, 0);
            controllerType = new ConfigEntry<int>("ControllerType", axisSection, 0);
            controllerId = new ConfigEntry<int>("ControllerID", axisSection, 1);
            daisychain = new ConfigEntry<bool>("Daisychain", axisSection, false);
            axisStepsPerUnit = new ConfigEntry<double>("AxisStepsPerUnit", axisSection, 6400);
            axisSpeedNormal = new ConfigEntry<double>("AxisSpeedNormal", axisSection, 0.05);
            axisSpeedSlow = new ConfigEntry<double>("AxisSpeedSlow", axisSection, 0.01);
            axisSpeedHome = new ConfigEntry<double>("AxisSpeedHome", axisSection, 0.05);
            axisSetHomeOffsetAs = new ConfigEntry<double>("AxisSetHwHomePosAs", axisSection, 0);
            axisHomeOffset = new ConfigEntry<double>("AxisHomeOffset", axisSection, 0);
            axisSetHomeFinalPos = new ConfigEntry<bool>("AxisSetHomeFinalPos", axisSection, false);
            axisHomeSwitchState = new ConfigEntry<int>("AxisHomeSwitchState", axisSection, 1);
            axisLimitSwitchState = new ConfigEntry<int>("AxisLimitSwitchState", axisSection, 1);
            axisFastMoveCurrent = new ConfigEntry<double>("AxisFastMoveCurrent", axisSection, 30);
            axisSlowMoveCurrent = new ConfigEntry<double>("AxisSlowMoveCurrent", axisSection, 30);
            axisHoldCurrent = new ConfigEntry<double>("AxisHoldCurrent", axisSection, 12);
            axisMicroSteps = new ConfigEntry<int>("AxisMicroSteps", axisSection, 2);
            axisHomeAtOppositeSide = new ConfigEntry<bool>("AxisHomeAtOppositeSide", axisSection, false);
            axisReverseDir = new ConfigEntry<bool>("AxisReverseDir", axisSection, false);
            axisAcceleration = new ConfigEntry<double>("AxisAcceleration", axisSection, 0.1);
            axisFeedRateFactor = new ConfigEntry<double>("AxisFeedrateFactor", axisSection, 5);
            absoluteTextBoxValue = new ConfigEntry<double>("absoluteTextBoxValue", axisSection, 1.00);
            incrementalTextBoxValue = new ConfigEntry<double>("incrementalTextBoxValue", axisSection, 1.00);
            coarseIndex = new ConfigEntry<double>("CoarseIndex", axisSection, 0.5);
            fineIndex = new ConfigEntry<double>("FineIndex", axisSection, 0.1);
            isHWJogEnabled = new ConfigEntry<bool>("HWJogEnabled", axisSection, false);
            swapJogButtons = new ConfigEntry<bool>("SwapJog", axisSection, false);

            lens1HomeOffset = new ConfigEntry<double>("LENS1HomeOffset", axisSection, 0);
            lens2HomeOffset = new ConfigEntry<double>("LENS2HomeOffset", axisSection, 0);
            lens3HomeOffset = new ConfigEntry<double>("LENS3HomeOffset", axisSection, 0);
            lens1HomeOffsetAs = new ConfigEntry<double>("LENS1HomeOffsetAs", axisSection, 0);
            lens2HomeOffsetAs = new ConfigEntry<double>("LENS2HomeOffsetAs", axisSection, 0);
            lens3HomeOffsetAs = new ConfigEntry<double>("LENS3HomeOffsetAs", axisSection, 0);
            lens1AxisSetHomeFinalPos = new ConfigEntry<bool>("LENS1AxisSetHomeFinalPos", axisSection, false);
            lens2AxisSetHomeFinalPos = new ConfigEntry<bool>("LENS2AxisSetHomeFinalPos", axisSection, false);
            lens3AxisSetHomeFinalPos = new ConfigEntry<bool>("LENS3AxisSetHomeFinalPos", axisSection, false);

            Read();

        }

        internal ConfigEntry<double> LENS1HomeOffset { get => lens1HomeOffset; set => lens1HomeOffset = value; }
        internal ConfigEntry<double> LENS2HomeOffset { get => lens2HomeOffset; set => lens2HomeOffset = value; }
        internal ConfigEntry<double> LENS3HomeOffset { get => lens3HomeOffset; set => lens3HomeOffset = value; }
        internal ConfigEntry<double> LENS1HomeOffsetAs { get => lens1HomeOffsetAs; set => lens1HomeOffsetAs = value; }
        internal ConfigEntry<double> LENS2HomeOffsetAs { get => lens2HomeOffsetAs; set => lens2HomeOffsetAs = value; }
        internal ConfigEntry<double> LENS3HomeOffsetAs { get => lens3HomeOffsetAs; set => lens3HomeOffsetAs = value; }
        internal ConfigEntry<bool> LENS1AxisSetHomeFinalPos { get => lens1AxisSetHomeFinalPos; set => lens1AxisSetHomeFinalPos = value; }
        internal ConfigEntry<bool> LENS2AxisSetHomeFinalPos { get => lens2AxisSetHomeFinalPos; set => lens2AxisSetHomeFinalPos = value; }
        internal ConfigEntry<bool> LENS3AxisSetHomeFinalPos { get => lens3AxisSetHomeFinalPos; set => lens3AxisSetHomeFinalPos = value; }

        internal ConfigEntry<bool> SwapJogButtons { get => swapJogButtons; set => swapJogButtons = value; }
        internal ConfigEntry<bool> IsHWJogEnabled { get => isHWJogEnabled; set => isHWJogEnabled = value; }

      
        internal ConfigEntry<string> ModuleName { get => modulename; set => modulename = value; }
        internal ConfigEntry<int> ControllerType { get => controllerType; set => controllerType = value; }
        internal ConfigEntry<int> ControllerId { get => controllerId; set => controllerId = value; }
        internal ConfigEntry<bool> Daisychain { get => daisychain; set => daisychain = value; }
        internal ConfigEntry<bool> IsEnable { get => isenable; set => isenable = value; }
        internal ConfigEntry<int> ComPort { get => comPort; set => comPort = value; }
        internal ConfigEntry<int> ComBaudRate { get => comBaudrate; set => comBaudrate = value; }
        internal ConfigEntry<int> ComParity { get => comParity; set => comParity = value; }
        internal ConfigEntry<int> ComStopBits { get => comStopBits; set => comStopBits = value; }
        internal ConfigEntry<int> ComByteSize { get => comByteSize; set => comByteSize = value; }
        internal ConfigEntry<int> ComFlowControl { get => comFlowControl; set => comFlowControl = value; }
        internal ConfigEntry<double> AxisStepsPerUnit { get => axisStepsPerUnit; set => axisStepsPerUnit = value; }
        internal ConfigEntry<double> AxisSpeedNormal { get => axisSpeedNormal; set => axisSpeedNormal = value; }
        internal ConfigEntry<double> AxisSpeedSlow { get => axisSpeedSlow; set => axisSpeedSlow = value; }
        internal ConfigEntry<double> AxisSpeedHome { get => axisSpeedHome; set => axisSpeedHome = value; }
        internal ConfigEntry<double> AxisSetHomeOffsetAs { get => axisSetHomeOffsetAs; set => axisSetHomeOffsetAs = value; }
        internal ConfigEntry<double> AxisHomeOffset { get => axisHomeOffset; set => axisHomeOffset = value; }
        internal ConfigEntry<bool> AxisSetHomeFinalPos { get => axisSetHomeFinalPos; set => axisSetHomeFinalPos = value; }
        internal ConfigEntry<int> AxisHomeSwitchState { get => axisHomeSwitchState; set => axisHomeSwitchState = value; }
        internal ConfigEntry<int> AxisLimitSwitchState { get => axisLimitSwitchState; set => axisLimitSwitchState = value; }
        internal ConfigEntry<double> AxisFastMoveCurrent { get => axisFastMoveCurrent; set => axisFastMoveCurrent = value; }
        internal ConfigEntry<double> AxisSlowMoveCurrent { get => axisSlowMoveCurrent; set => axisSlowMoveCurrent = value; }
        internal ConfigEntry<double> AxisHoldCurrent { get => axisHoldCurrent; set => axisHoldCurrent = value; }
        internal ConfigEntry<int> AxisMicroSteps { get => axisMicroSteps; set => axisMicroSteps = value; }
        internal ConfigEntry<bool> AxisHomeAtOppositeSide { get => axisHomeAtOppositeSide; set => axisHomeAtOppositeSide = value; }
        internal ConfigEntry<bool> AxisReverseDir { get => axisReverseDir; set => axisReverseDir = value; }
        internal ConfigEntry<double> AxisAcceleration { get => axisAcceleration; set => axisAcceleration = value; }
        internal ConfigEntry<double> AxisFeedrateFactor { get => axisFeedRateFactor; set => axisFeedRateFactor = value; }
        internal ConfigEntry<double> AbsoluteTextBoxValue { get => absoluteTextBoxValue; set => absoluteTextBoxValue = value; }
        internal ConfigEntry<double> IncrementalTextBoxValue { get => incrementalTextBoxValue; set => incrementalTextBoxValue = value; }
        internal ConfigEntry<double> CoarseIndex { get => coarseIndex; set => coarseIndex = value; }
        internal ConfigEntry<double> FineIndex { get => fineIndex; set => fineIndex = value; }

        #endregion

        #region Functions
        internal void Read()
        {
            IsEnable.Read();
            ComPort.Read();
            ComBaudRate.Read();
            ComParity.Read();
            ComStopBits.Read();
            ComByteSize.Read();
            ComFlowControl.Read();
            ControllerType.Read();
            ControllerId.Read();
            Daisychain.Read();
            AxisStepsPerUnit.Read();
            AxisSpeedNormal.Read();
            AxisSpeedSlow.Read();
            AxisSpeedHome.Read();
            AxisSetHomeOffsetAs.Read();
            AxisHomeOffset.Read();
            AxisSetHomeFinalPos.Read();
            AxisHomeSwitchState.Read();
            AxisLimitSwitchState.Read();
            AxisFastMoveCurrent.Read();
            AxisSlowMoveCurrent.Read();
            AxisHoldCurrent.Read();
            AxisMicroSteps.Read();
            AxisHomeAtOppositeSide.Read();
            AxisReverseDir.Read();
            AxisAcceleration.Read();
            AxisFeedrateFactor.Read();
            ModuleName.Read();
            AbsoluteTextBoxValue.Read();
            IncrementalTextBoxValue.Read();
            CoarseIndex.Read();
            FineIndex.Read();
            IsHWJogEnabled.Read();
            SwapJogButtons.Read();

            LENS1HomeOffset.Read();
            LENS2HomeOffset.Read();
            LENS3HomeOffset.Read();
          
            LENS1AxisSetHomeFinalPos.Read();
            LENS2AxisSetHomeFinalPos.Read();
            LENS3AxisSetHomeFinalPos.Read();

            LENS1HomeOffsetAs.Read();
            LENS2HomeOffsetAs.Read();
            LENS3HomeOffsetAs.Read();
        }

        internal void PersistAxisIncrementValues()
        {
            AbsoluteTextBoxValue.Write();
            IncrementalTextBoxValue.Write();
            CoarseIndex.Write();
            FineIndex.Write();
        }

        internal AxisParameters GetAxisParameters()
        {
            return new AxisParameters()
            {
                ControllerId = ControllerId.Value,
                Port = ComPort.Value,
                BaudRate = ComBaudRate.Value,
                Parity = ComParity.Value,
                StopBits = ComStopBits.Value,
                ByteSize = ComByteSize.Value,
                Handshake = ComFlowControl.Value,
                AxisStepsPerUnit = AxisStepsPerUnit.Value,
                AxisSpeedNormal = AxisSpeedNormal.Value,
                AxisSetHomeOffsetAs = AxisSetHomeOffsetAs.Value,
                AxisAcceleration = AxisAcceleration.Value,
                AxisFeedRateFactor = AxisFeedrateFactor.Value,
                AxisSpeedHome = AxisSpeedHome.Value,
                AxisReverseDir = AxisReverseDir.Value,
                AxisHomeAtOppositeSide = AxisHomeAtOppositeSide.Value,
                AxisHomeOffset = AxisHomeOffset.Value,
                AxisSetHomeFinalPos = AxisSetHomeFinalPos.Value,
                AxisFastMoveCurrent = AxisFastMoveCurrent.Value,
                AxisSlowMoveCurrent = AxisSlowMoveCurrent.Value,
                AxisHoldCurrent = AxisHoldCurrent.Value,
                Microsteps = AxisMicroSteps.Value,
                AxisHomeSwitchState = (NormallyState)AxisHomeSwitchState.Value,
                AxisLimitSwitchState = (NormallyState)AxisLimitSwitchState.Value
            };
        }
        #endregion
    }
}
#endif

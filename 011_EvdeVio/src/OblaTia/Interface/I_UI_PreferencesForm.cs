/*
 * Wraps the preferences dialog so a caller can pick a laser from a list and read back the result.
 * ShowDialog opens the form with the list and a reference back to this wrapper. Only when the user
 * confirms with OK does it copy the chosen laser and the KaiHuan value into fields, which
 * GetCurrectLaser and KaiHuan then return. DoEvenAction raises PreferenceAction with an argument
 * whose option is null. Nested structs group device, laser and default laser parameters, mostly as
 * float values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GlobalManager;

namespace OblaTia.Interface
{
    [Serializable]
    public class PreferenceEventArgs : EventArgs
    {
        /// <summary>
        /// This holds the option text passed in at construction, and DoEvenAction passes null here.
        /// </summary>
        public string option;
        public PreferenceEventArgs(string s)
        {
            option = s;
        } 
    }
    public class I_UI_PreferencesForm
    {
        /// <summary>
        /// 设备参数事件
        /// </summary>
        public event ObjectPreferenceAction PreferenceAction;
        private GlobalManager.Laser m_laser;
        public void DoEvenAction()
        {
            PreferenceEventArgs e = new PreferenceEventArgs(null);
            // The event is raised with no null check, so at least one handler must be subscribed
            // before this is called.
            PreferenceAction(this, e);
        }
        /// <summary>
        /// 获取当前设备参数
        /// </summary>
        /// <returns></returns>
        public GlobalManager.Laser GetCurrectLaser()
        {
            return m_laser;
        }
        /// <summary>
        /// 显示参数页面
        /// </summary>
        /// <param name="laserlist"></param>
        /// <returns></returns>
        public int ShowDialog(List<GlobalManager.Laser> laserlist)
        {
            // The method returns 1 when the user confirms with OK and 0 otherwise. On any other
            // result, m_laser and nkaiHuan keep their earlier values.
            int nRet = 0;

            EvdeVio.Object.Dialog.PreferencesForm preferencesflgnew = new EvdeVio.Object.Dialog.PreferencesForm(laserlist);
            preferencesflgnew.Father = this;
            if (DialogResult.OK == preferencesflgnew.ShowDialog())
            {
                nRet = 1;
                m_laser = preferencesflgnew.GetCurrectlaser();
                nkaiHuan = preferencesflgnew.KaiHuan();    
                // The form is disposed only after both results have been read from it, since the
                // getters query the form.
                preferencesflgnew.Dispose();               
            }
            return nRet;
        }
        /// <summary>
        /// The value starts at 0 and changes only after an OK result from ShowDialog.
        /// </summary>
        public int nkaiHuan = 0;
        public int KaiHuan()
        {
            return nkaiHuan;
        }

        #region ST
        /// <summary>
        /// 设备参数
        /// </summary>
        private _stGeneralTerm m_stGeneralTerm;
        private _stLaserTerm m_stLaserTerm;
        private _stDefaultTerm m_stDefaultTerm;
 
        /// <summary>
        /// 设备参数
        /// </summary>
        public struct _stGeneralTerm
        {
            public float _Speed;
            public float _Count;
            public float _MmMode;
            public float _InchMode;
            public float _MaxError;
            public float _DeviceName;
            public int _RetryTimeoutTime;           
        }

        public struct _stLaserTerm
        {
            public float _MarkWidth;
            public float _MarkHeight;            
        }
        /// <summary>
        /// 激光器默认参数
        /// </summary>
        public struct _stDefaultTerm
        {
            public float _JumpSpeed;
            public float _MarkSpeed;
            public float _Power;
            public float _ModulationFreq;
            public float _Channel1;
            public float _WobbleThick;
            public float _WobbleOverlap;
            public float _JumpDelay;
            public float _MarkDelay;
            public float _PolyDelay;
            public float _LaserOnDelay;
            public float _LaserOffDelay;
            public float _PipelineDelay;
        }
        #endregion
    }
}

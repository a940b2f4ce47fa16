/*
 * Wraps the laser_Library_Set dialog with two entry points. The parameterless ShowDialog builds a
 * default dialog and, on OK, copies each of its getters into m_stLaserLibrarySet. The overload
 * taking a PreferencesForm builds the dialog from that form's laser list and preselects the name
 * stored by SetUseLaserName, so SetUseLaserName must be called first. Both overloads return 0 on
 * OK and on cancel.
 */
using System;

namespace OblaTia.Interface
{
    public class I_UI_LaserLibrarySet
    {
        public I_UI_LaserLibrarySet()
        {
            
        }

        public int ShowDialog()
        {
            int iRetCode = 0;

            EvdeVio.Object.Dialog.laser_Library_Set dlg = new EvdeVio.Object.Dialog.laser_Library_Set();

            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                // These fields are copied only when the user presses OK; otherwise the struct
                // keeps its earlier contents, which start as null, false and 0.
                m_stLaserLibrarySet._strLaserName = dlg.GetLaserName();
                m_stLaserLibrarySet._bCycleOne = dlg.GeCycleOne();
                m_stLaserLibrarySet._bCycleTwo = dlg.GetCycleTwo();
                m_stLaserLibrarySet._bCWMode = dlg.GetCWMode();
                m_stLaserLibrarySet._bPusleWave = dlg.GetPusleWave();
                m_stLaserLibrarySet._bPowerDepends = dlg.GetPowerDepends();
                m_stLaserLibrarySet._fPowerMin = dlg.GetPowerMin();
                m_stLaserLibrarySet._fPowerMax = dlg.GetPowerMax();
                m_stLaserLibrarySet._fCycleMin = dlg.GetCycleMin();
                m_stLaserLibrarySet._fCycleMax = dlg.GetCycleMax();
                m_stLaserLibrarySet._fFreqMin = dlg.GetFreqMin();
                m_stLaserLibrarySet._fFreqMax = dlg.GetFreqMax();
                iRetCode = 0;
            }
            return iRetCode;
        }

        public void SetUseLaserName(string stLaserName)
        {
            // Only the PreferencesForm overload of ShowDialog reads this stored name.
            m_stLaserName = stLaserName;
        }

        public int ShowDialog(EvdeVio.Object.Dialog.PreferencesForm ft)
        {
            int iRetCode = 0;

            // The dialog receives both the form's laser list and the form itself; nothing is read
            // back here after it closes.
            EvdeVio.Object.Dialog.laser_Library_Set dlg = new EvdeVio.Object.Dialog.laser_Library_Set(ft.GetSolidifyLaserList(), ft);
            dlg.SetUseLaserName(m_stLaserName);

            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                iRetCode = 0;
            }
            return iRetCode;
        }  

        /// <summary>
        /// One record of laser limits gathered from the dialog: mode flags plus min/max pairs for
        /// power, frequency and cycle.
        /// </summary>
        public struct _stLaserLibrarySet
        {
            public String _strLaserName;
            public bool _bCycleOne;
            public bool _bCycleTwo;
            public bool _bCWMode;
            public bool _bPusleWave;
            public bool _bPowerDepends;
            public float _fPowerMin;
            public float _fPowerMax;
            public float _fFreqMin;
            public float _fFreqMax;
            public float _fCycleMin;
            public float _fCycleMax;
        }

        /// <summary>
        /// Remains null until SetUseLaserName is called, and is then passed to the dialog as is.
        /// </summary>
        private string m_stLaserName = null;

        private _stLaserLibrarySet m_stLaserLibrarySet;
    }
}

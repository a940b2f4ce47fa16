/*
 * Runs a modal array-shape dialog and keeps its rectangular or polar array settings for the
 * caller. Each ShowDialog overload creates a new ArrayShape form, sets its mode, and shows it. The
 * overloads that take bounds first fill the polar data with defaults. On OK, data for one mode is
 * copied back and RESULT_OK is returned. Otherwise RESULT_CANCEL is returned. Callers read
 * Get_Type and the two properties after the call.
 */
using System;

namespace OblaTia.Interface
{
    public class I_UI_ArrayShape
    {
        private EvdeVio.Object.Dialog._stRectArrayData m_stRectArrayData;
        private EvdeVio.Object.Dialog._stPolarArrayData m_stPolarArrayData;

        public EvdeVio.Object.Dialog._stRectArrayData stRectArrayData
        {
            get { return m_stRectArrayData; }
            set { m_stRectArrayData = value; }
        }
        public EvdeVio.Object.Dialog._stPolarArrayData stPolarArrayData
        {
            get { return m_stPolarArrayData; }
            set { m_stPolarArrayData = value; }
        }
        /// <summary>
        /// Starts at 0. Only the two overloads that take bounds change it, after an OK, using the
        /// form's own Get_Type.
        /// </summary>
        private int Type_Mode = 0;

        public I_UI_ArrayShape()
        {

        }

        /// <summary>
        /// Always opens the form in polar mode. On OK only the polar data is read back, even though
        /// Type_Mode stores whatever mode the form reports.
        /// </summary>
        public int ShowDialog(float bound_left, float bound_right, float bound_top, float bound_bottom)
        {
            int Result = HM_Enums.Constant.RESULT_OK;

            EvdeVio.Object.Dialog.ArrayShape frm = new EvdeVio.Object.Dialog.ArrayShape();

            // The center is the midpoint of the bounds. For example, left 10 and right 50 give a
            // center X of 30.
            m_stPolarArrayData._fPolarArrayCenterX = (bound_left + bound_right) / 2f;
            m_stPolarArrayData._fPolarArrayCenterY = (bound_top + bound_bottom) / 2f;
            m_stPolarArrayData._fPolarArrayLeft = bound_left;
            m_stPolarArrayData._fPolarArrayRight = bound_right;
            m_stPolarArrayData._fPolarArrayTop = bound_top;
            m_stPolarArrayData._fPolarArrayBottom = bound_bottom;
            // These defaults are written before the form is shown, so they stay in the polar data
            // even on cancel. The space of 72 equals the total angle of 360 divided by the 5
            // items.
            m_stPolarArrayData._fPolarArrayRadius = 0;
            m_stPolarArrayData._fPolarArraySpace = 72;
            m_stPolarArrayData._nPolarArrayNum = 5;
            m_stPolarArrayData._fPolarArrayStartAngle = 0f;
            m_stPolarArrayData._fPolarArrayTotalAngle = 360f;
            m_stPolarArrayData._nRotateCenterMode = 5;


            // The mode and the initial polar values go to the form before ShowUC and the modal
            // ShowDialog call.
            frm.setType(HM_Enums.Constant.ARRAY_SHAPE_MODE_POLAR);
            frm.Set_Polar_Init_Value(m_stPolarArrayData);
            frm.ShowUC();
   
            // ShowDialog blocks until the form closes. Any result other than OK counts as a
            // cancel.
            if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
            {
                m_stPolarArrayData = frm.GetPolarArrayData();
                Type_Mode = frm.Get_Type();

                Result = HM_Enums.Constant.RESULT_OK;
            }
            else
            {
                Result = HM_Enums.Constant.RESULT_CANCEL;
            }

            return Result;
        }

        public int Get_Type()
        {
            return Type_Mode;
        }

        /// <summary>
        /// Seeds the polar data in the same way, but the caller picks the initial mode. On OK the
        /// form's reported mode decides which data is read back.
        /// </summary>
        public int ShowDialog(int nType, float bound_left, float bound_right, float bound_top, float bound_bottom)
        {
            int Result = HM_Enums.Constant.RESULT_OK;

            EvdeVio.Object.Dialog.ArrayShape frm = new EvdeVio.Object.Dialog.ArrayShape();

            m_stPolarArrayData._fPolarArrayCenterX = (bound_left + bound_right) / 2f;
            m_stPolarArrayData._fPolarArrayCenterY = (bound_top + bound_bottom) / 2f;
            m_stPolarArrayData._fPolarArrayLeft = bound_left;
            m_stPolarArrayData._fPolarArrayRight = bound_right;
            m_stPolarArrayData._fPolarArrayTop = bound_top;
            m_stPolarArrayData._fPolarArrayBottom = bound_bottom;
            m_stPolarArrayData._fPolarArrayRadius = 0;
            m_stPolarArrayData._fPolarArraySpace = 72f;
            m_stPolarArrayData._nPolarArrayNum = 5;
            m_stPolarArrayData._fPolarArrayStartAngle = 0f;
            m_stPolarArrayData._fPolarArrayTotalAngle = 360f;
            m_stPolarArrayData._nRotateCenterMode = 5;

            frm.setType(nType);
            frm.Set_Polar_Init_Value(m_stPolarArrayData);
            frm.ShowUC();

            if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
            {
                Type_Mode = frm.Get_Type();

                // A mode other than RECT or POLAR copies back no data, but is still kept in
                // Type_Mode.
                switch (Type_Mode)
                {
                    case HM_Enums.Constant.ARRAY_SHAPE_MODE_RECT:
                        m_stRectArrayData = frm.GetRectArrayData();
                        break;
                    case HM_Enums.Constant.ARRAY_SHAPE_MODE_POLAR:
                        m_stPolarArrayData = frm.GetPolarArrayData();
                        break;
                }

                // The form is disposed only on the OK path.
                frm.Dispose();
                Result = HM_Enums.Constant.RESULT_OK;
            }
            else
            {
                Result = HM_Enums.Constant.RESULT_CANCEL;
            }

            return Result;
        }

        /// <summary>
        /// Shows the form without seeding any data and leaves Type_Mode unchanged.
        /// </summary>
        public int ShowDialog(int nType)
        {
            int Result = HM_Enums.Constant.RESULT_OK;

            EvdeVio.Object.Dialog.ArrayShape frm = new EvdeVio.Object.Dialog.ArrayShape();
            frm.setType(nType);
            frm.ShowUC();

            if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
            {
                // Switches on the requested nType rather than the form's mode, so only data for
                // that mode is read back.
                switch (nType)
                {
                    case HM_Enums.Constant.ARRAY_SHAPE_MODE_RECT:
                        m_stRectArrayData = frm.GetRectArrayData();
                        break;
                    case HM_Enums.Constant.ARRAY_SHAPE_MODE_POLAR:
                        m_stPolarArrayData = frm.GetPolarArrayData();
                        break;
                }

                frm.Dispose();
                Result = HM_Enums.Constant.RESULT_OK;
            }
            else
            {
                Result = HM_Enums.Constant.RESULT_CANCEL;
            }

            return Result;
        }

    }
}

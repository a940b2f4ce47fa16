/*
 * Keeps two sets of appearance offsets and two sets of adjustment parameters in value-type structs
 * exposed through properties, and holds a device manager reference. ShowDialog opens an
 * AdjustSetForm modally and gives it that device manager and this instance as Father, so code in
 * the dialog can reach the public structs, properties and event helpers through it. DoEvenAction
 * and DoChangeBoxArea raise the MarkAction and m_ChangeBoxAreaAction events to whoever has
 * subscribed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HM_CSComm;		// clsDeviceManager

namespace OblaTia.Interface
{
    public class I_UI_CarlibateTableForm
    {
        #region    // name
        private string _strName;
        #endregion
        #region 与HM_com交互
        // 外部资源引用
        private clsDeviceManager m_clsDeviceManager;	// 设备管理
        #endregion
        #region 边框反标---Appearance框 相关

        /// <summary>
        /// The two appearance structs have identical fields but are distinct types, so one cannot
        /// be assigned to the other without copying field by field.
        /// </summary>
        public struct _stAppearanceCarlibate1
        {
            public float _fRegionSize;
            public float _fCarliOffsetX;
            public float _fCarliOffsetY;
        };


        public struct _stAppearanceCarlibate2
        {
            public float _fRegionSize;
            public float _fCarliOffsetX;
            public float _fCarliOffsetY;
        };

        /// <summary>
        /// Because the struct is returned by value, changing one field means reading the property,
        /// editing the copy, and assigning the whole struct back.
        /// </summary>
        public _stAppearanceCarlibate1 stAppearanceCarlibate1
        {
            get { return m_stAppearanceCarlibate1; }
            set { m_stAppearanceCarlibate1 = value; }
        }

        public _stAppearanceCarlibate2 stAppearanceCarlibate2
        {
            get { return m_stAppearanceCarlibate2; }
            set { m_stAppearanceCarlibate2 = value; }
        }

        private _stAppearanceCarlibate1 m_stAppearanceCarlibate1;
        private _stAppearanceCarlibate2 m_stAppearanceCarlibate2;
        #endregion

        #region 框调整---Param框 相关

        public struct _stCarlibateParam1
        {
            public float _fCarliScale;
            public float _fCarliAoTu;
            public float _fCarliViceAoTu;

            public float _fCarliPolygon;
            public float _fCarliParallel;
            public float _fCarliLenScale;
            public float _fCarliViceLenScale;
        };

        public struct _stCarlibateParam2
        {
            public float _fCarliScale;
            public float _fCarliAoTu;
            public float _fCarliViceAoTu;

            public float _fCarliPolygon;
            public float _fCarliParallel;
            public float _fCarliLenScale;
            public float _fCarliViceLenScale;
        };

        /// <summary>
        /// Same copy rule as the appearance properties: setting a field on the returned value alone
        /// leaves m_stCarlibateParam1 unchanged.
        /// </summary>
        public _stCarlibateParam1 stCarlibateParam1
        {
            get { return m_stCarlibateParam1; }
            set { m_stCarlibateParam1 = value; }
        }

        public _stCarlibateParam2 stCarlibateParam2
        {
            get { return m_stCarlibateParam2; }
            set { m_stCarlibateParam2 = value; }
        }

        private _stCarlibateParam1 m_stCarlibateParam1;
        private _stCarlibateParam2 m_stCarlibateParam2;

        #endregion
        public string strName
        {
            // The setter ignores its value, and nothing in this class assigns _strName, so the
            // getter returns null.
            set { }
            get { return this._strName; }
        }
        public clsDeviceManager clsDeviceMan
        {
            set { m_clsDeviceManager = value; }
            get { return this.m_clsDeviceManager; }
        }

        #region  --------------------------事件部分------------
        #region    // mac
        public event ObjectMarkAction MarkAction;
        #endregion


        #region  实现mac0
        public void DoEvenAction(System.Collections.Generic.List<double> dAreaBox, int nStyle)
        {
            OptionMarkEventArgs eventArgs = new OptionMarkEventArgs(dAreaBox, nStyle);
            // The event is invoked without a null check, so a handler must be subscribed before
            // calling this, or a NullReferenceException is thrown.
            this.MarkAction(this, eventArgs);
        }
        #endregion

        #region //lm
        public event ObjectChangeBoxAreaAction m_ChangeBoxAreaAction;
        #endregion
        #region   实现lm   0
        public void DoChangeBoxArea(float boxArea)
        {
            ChangeBoxAreaEventArgs eventArgs = new ChangeBoxAreaEventArgs(boxArea);
            // As with MarkAction, calling this with no subscriber throws a NullReferenceException.
            this.m_ChangeBoxAreaAction(this, eventArgs);
        }
        #endregion
        #endregion

        /// <summary>
        /// 显示
        /// </summary>
        /// <returns></returns>
        public int ShowDialog()
        {
            // 创建属性框
            int nIndex = 0;
            EvdeVio.Object.Dialog.AdjustSetForm frmCarlibate = new EvdeVio.Object.Dialog.AdjustSetForm();
            // Passes whatever clsDeviceMan last set, which is null until something assigns it.
            frmCarlibate.SetDeviceManager(m_clsDeviceManager);
            frmCarlibate.Father = this;
            // Blocks until the dialog closes.
            frmCarlibate.ShowDialog();

            // nIndex is never changed, so this returns 0 however the dialog was closed.
            return nIndex;
        }
    }
}

/*
 * Routes the main window's ribbon, slider and timer events to operations on the current document
 * or on the device manager. It also takes the document's notifications back into button states and
 * status labels. Most commands act on GetCurrentDoc() and stop with a message when it is null.
 * Each mark dialog runs modally between OpenDialogMarkWin and CloseDialogMarkWin, so
 * timer_FootTouchCheck cannot start QuickMark while a dialog is open. The camera commands share
 * bConnectCamera, dlgCameraSetting and the two vision timers, whose ticks copy camera frames onto
 * the document's background.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using EncryptionDog;
using HM_Common;

namespace JalraNex
{
    /// <summary>
    /// Ribbon commands; each calls what the program has for that command.
    /// </summary>
    public partial class frmMain : Office2007RibbonForm
    {
        #region 打标窗口
        /// <summary>
        /// A mark dialog takes the card: the main window stops watching the foot switch until the
        /// dialog is closed.
        /// </summary>
        private bool OpenDialogMarkWin()
        {
            // Returns true in every case, so callers always go on to open their dialog.
            timer_FootTouchCheck.Enabled = false;
            return true;
        }

        /// <summary>
        /// The main window watches the foot switch again, while quick marking is on.
        /// </summary>
        public void CloseDialogMarkWin()
        {
            // The interval is set from nCheckTime before the timer is enabled, so polling resumes
            // at whatever rate nCheckTime holds when the dialog closes. With bQuickMarkEnable
            // false the timer stays off.
            timer_FootTouchCheck.Interval = nCheckTime;
            timer_FootTouchCheck.Enabled = bQuickMarkEnable;
        }

        /// <summary>
        /// The foot switch (bit 1 of the input register) starts a quick mark.
        /// </summary>
        private void timer_FootTouchCheck_Tick(object sender, EventArgs e)
        {
            // A read is trusted only when HM_RegRead_AsUInt returns 0; any other result ignores
            // footValue and the tick does nothing. Example: footValue 3 gives 3 & 2 == 2 and
            // marks, while footValue 1 gives 0 and polling goes on.
            uint footValue = 0;
            if (0 == m_clsDeviceManager.HM_RegRead_AsUInt(2086797320u, 1, ref footValue) && (footValue & 2) == 2)
            {
                // The timer is stopped before QuickMark, so a pedal that is still held cannot
                // start a second mark on the next tick. It is not re-enabled here.
                timer_FootTouchCheck.Enabled = false;
                QuickMark();
            }
        }
        #endregion

        #region 开始页
        /// <summary>
        /// The handlers that only forward to another handler share its behaviour, so a change there
        /// reaches both entry points.
        /// </summary>
        private void buttonItem14_Mark_Click(object sender, EventArgs e)
        {
            button_Mark_Click(sender, e);
        }

        private void buttonItem_MarkPreview_Click(object sender, EventArgs e)
        {
            markPriview();
        }

        private void buttonItem_Hatch_Click(object sender, EventArgs e)
        {
            button_LineHatch_Click(sender, e);
        }

        private void buttonItem16_Group_Click(object sender, EventArgs e)
        {
            _On_Group();
        }

        private void buttonItem17_UnGroup_Click(object sender, EventArgs e)
        {
            _On_UnGroup();
        }

        private void buttonItem19_Combine_Click(object sender, EventArgs e)
        {
            // Combine and PLT output act on the current document only. With none open they do
            // nothing and show no message, unlike the mark commands.
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoCombina();
            }
        }

        private void buttonCombina_Click(object sender, EventArgs e)
        {
            buttonItem19_Combine_Click(sender, e);
        }

        private void buttonItem20_Explode_Click(object sender, EventArgs e)
        {
            buttonItem_Explode_Click(sender, e);
        }

        private void buttonItem_Explode_Click_2(object sender, EventArgs e)
        {
            buttonItem_Explode_Click(sender, e);
        }

        private void buttonItem15_MoveToOriginal_Click(object sender, EventArgs e)
        {
            buttonMoveToOriginal_Click(sender, e);
        }

        private void buttonItem19_AlignLeft_Click(object sender, EventArgs e)
        {
            buttonAlignLeft_Click(sender, e);
        }

        private void buttonItem21_AlignTop_Click(object sender, EventArgs e)
        {
            buttonAlignTop_Click(sender, e);
        }

        private void buttonItem22_Click(object sender, EventArgs e)
        {
            buttonAlignCenter_Click(sender, e);
        }

        private void buttonItem23_AlignBottom_Click(object sender, EventArgs e)
        {
            buttonAlignBottom_Click(sender, e);
        }

        private void buttonItem24_AlignRight_Click(object sender, EventArgs e)
        {
            buttonAlignRight_Click(sender, e);
        }

        private void buttonItem25_AlignHCenter_Click(object sender, EventArgs e)
        {
            buttonAlignHCenter_Click(sender, e);
        }

        private void buttonItem26_AlignVCenter_Click(object sender, EventArgs e)
        {
            buttonAlignVCenter_Click(sender, e);
        }

        private void buttonItem_OutPutPLT_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                // The conversion is done entirely by the document's m_HansZoomCtrl, and the main
                // window passes it no file name or options.
                cadDoc.m_HansZoomCtrl.ConventToPlt();
            }
        }

        private void buttonItemOutPutPLT_Click(object sender, EventArgs e)
        {
            buttonItem_OutPutPLT_Click(sender, e);
        }

        /// <summary>
        /// The start button only opens its menu.
        /// </summary>
        private void office2007StartButton1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opening the window list marks the current document in it.
        /// </summary>
        private void FrmCadDoc_View_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                // With no document open, the window list is left as it is.
                Judge_FrmCadDoc_View_Item(cadDoc);
            }
        }

        private void sliderItem_Zoom_IncreaseButtonClick_1(object sender, EventArgs e)
        {
            // The zoom buttons step by the slider's Step, while dragging passes e.NewValue
            // straight through as a percentage.
            _On_ZoomIn(sliderItem_Zoom.Step);
        }

        private void sliderItem_Zoom_DecreaseButtonClick_1(object sender, EventArgs e)
        {
            _On_ZoomOut(sliderItem_Zoom.Step);
        }

        private void sliderItem_Zoom_ValueChanging(object sender, CancelIntValueEventArgs e)
        {
            // Runs for every value while the slider moves. e.Cancel is never set, so every new
            // value is accepted.
            _On_Zoom_ByPercent(e.NewValue);
        }
        #endregion

        #region 打标页
        private void buttonItem_FlyMarkSet_Click(object sender, EventArgs e)
        {
            if (GetCurrentDoc() == null)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            // FlyMarkForm receives the whole document list and the device manager. father gives it
            // this window, and SetCurrectDoc gives it the current document.
            FlyMarkForm flyMarkForm = new FlyMarkForm(m_lstCadDoc, m_clsDeviceManager);
            flyMarkForm.father = this;
            flyMarkForm.SetCurrectDoc(GetCurrentDoc());
            // ShowDialog blocks until the form closes, so CloseDialogMarkWin runs only after the
            // dialog is gone. A form shown modally is not disposed on close, hence the explicit
            // Dispose.
            flyMarkForm.ShowDialog();
            flyMarkForm.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem_FlyGeneralMark_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null == frmDoc)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            FlyMark flyMark = new FlyMark();
            // The field is passed by ref, so the form may replace m_clsDeviceManager itself, not
            // only use it.
            flyMark.setDevicemange(ref m_clsDeviceManager);
            flyMark.setDoc(frmDoc);
            flyMark.ShowDialog();
            flyMark.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem17_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null == frmDoc)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            // This form receives the document through its constructor rather than through setDoc.
            DrugElectronicSupervisionCodeMarkForm codeMarkForm = new DrugElectronicSupervisionCodeMarkForm(frmDoc);
            codeMarkForm.setDevicemange(ref m_clsDeviceManager);
            codeMarkForm.ShowDialog();
            codeMarkForm.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem_SingleOutMachineMark_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null == frmDoc)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            SingleOutMachineMarkForm outMachineForm = new SingleOutMachineMarkForm(frmDoc);
            // The form downloads as it loads, so it is shown only with a connected card.
            if (outMachineForm.setDevicemange(ref m_clsDeviceManager) == 0)
            {
                outMachineForm.ShowDialog();
            }
            else
            {
                // This is the same EvdeVioResource._56 message the clear command shows when its
                // connection check fails.
                MessageBox.Show(EvdeVioResource._56);
            }
            // Dispose and CloseDialogMarkWin run on both branches, so foot polling resumes even
            // when the form was never shown.
            outMachineForm.Dispose();
            CloseDialogMarkWin();
        }

        /// <summary>
        /// Clears the card's stored offline jobs: each task slot is selected and its flash write
        /// switched off, as the offline mark forms do before a download.
        /// </summary>
        private void buttonItem_ClearOutMachineData_Click(object sender, EventArgs e)
        {
            // Nothing is sent to the card unless the connection check returns enumResult.HM_OK.
            // This command needs no open document and leaves foot polling alone.
            if (m_clsDeviceManager._CheckConnectionState() != enumResult.HM_OK)
            {
                MessageBox.Show(EvdeVioResource._56);
                return;
            }
            // Any stream download in progress is cancelled before the task registers are
            // rewritten.
            m_clsDeviceManager.HM_StreamDownloadCancel();
            // Covers slots 0 to 15, 16 in all. For each slot the index is written to
            // SYSTEM_MARKTASK_INDEX before HM_SystemUDMWriteToFlash(false), so the flash call
            // follows that selection. Return values are not checked, so the loop always runs all
            // 16 slots.
            for (int i = 0; i < 16; i++)
            {
                m_clsDeviceManager.RegWrite_Int32(CommandDefine.SYSTEM_MARKTASK_INDEX, i);
                m_clsDeviceManager.HM_SystemUDMWriteToFlash(false);
            }
        }

        private void buttonItem_SignMark_Click(object sender, EventArgs e)
        {
            if (GetCurrentDoc() == null)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            // The external-signal and TCP forms receive this window, not a document. The document
            // check only makes sure one is open.
            ExternalSignalChoiceMark signalMark = new ExternalSignalChoiceMark(this);
            signalMark.setDevicemange(ref m_clsDeviceManager);
            signalMark.ShowDialog();
            signalMark.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem_TcpMark_Click(object sender, EventArgs e)
        {
            if (GetCurrentDoc() == null)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            TcpMark tcpMark = new TcpMark(this);
            tcpMark.setDevicemange(ref m_clsDeviceManager);
            tcpMark.ShowDialog();
            tcpMark.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem_MulAxismark_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null == frmDoc)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            // The multi-axis, four-axis fly and rotate commands follow the FlyMark pattern: device
            // manager by ref, then setDoc, then a modal show.
            MultiAxisMark multiAxisMark = new MultiAxisMark();
            multiAxisMark.setDevicemange(ref m_clsDeviceManager);
            multiAxisMark.setDoc(frmDoc);
            multiAxisMark.ShowDialog();
            multiAxisMark.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem_FourAxisFly_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null == frmDoc)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            MultiAxisFlyMark flyMark = new MultiAxisFlyMark();
            flyMark.setDevicemange(ref m_clsDeviceManager);
            flyMark.setDoc(frmDoc);
            flyMark.ShowDialog();
            flyMark.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem_RotateMark_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null == frmDoc)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            if (!OpenDialogMarkWin()) return;
            RotateMark rotateMark = new RotateMark();
            rotateMark.setDevicemange(ref m_clsDeviceManager);
            rotateMark.setDoc(frmDoc);
            rotateMark.ShowDialog();
            rotateMark.Dispose();
            CloseDialogMarkWin();
        }

        private void buttonItem_RTC5Mark_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null == frmDoc)
            {
                _MessageBox_Show_NoDoc();
                return;
            }
            // This dialog opens without OpenDialogMarkWin and gets no device manager, so foot
            // polling keeps running while it is open.
            FunctionForm.RTC5Mark rtc5Mark = new FunctionForm.RTC5Mark();
            rtc5Mark.setDoc(frmDoc);
            rtc5Mark.ShowDialog();
            rtc5Mark.Dispose();
        }
        #endregion

        #region 设置页
        private void buttonItem5_Click(object sender, EventArgs e)
        {
            // The material library needs neither a document nor the device.
            MaterialLibraryForm libraryForm = new MaterialLibraryForm();
            libraryForm.ShowDialog();
            libraryForm.Dispose();
        }

        private void buttonItem_ConnectCamera_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            // Needs both an open document and an existing dlgCameraSetting; otherwise
            // bConnectCamera is left unchanged.
            if (frmDoc == null || dlgCameraSetting == null)
            {
                return;
            }
            // No timer starts here. Frames reach the canvas only after StartTimerCollectResource
            // or StartTimer_VisionMatch enables timer_VisionMatch.
            bConnectCamera = true;
            frmDoc.m_HansZoomCtrl.SetVisionMode(true);
        }

        private void buttonItem_VisionParameterSetting_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (frmDoc != null)
            {
                frmDoc.m_HansZoomCtrl.SetVisionTemplateParamter();
            }
        }

        private void buttonItem_CloseCamera_Click(object sender, EventArgs e)
        {
            // Both vision timers are stopped before the live view, so no tick asks the camera for
            // a frame after StopLive. These steps run even with no document; only turning off the
            // canvas vision mode needs one.
            StopTimer_VisionMatch();
            if (null != dlgCameraSetting)
            {
                dlgCameraSetting.StopLive();
            }
            bConnectCamera = false;
            frmCadDoc frmDoc = GetCurrentDoc();
            if (frmDoc != null)
            {
                frmDoc.m_HansZoomCtrl.SetVisionMode(false);
            }
        }

        private void checkBoxItem_SavePic_Click(object sender, EventArgs e)
        {
            // The flag follows the box only through this click handler.
            GlobalManager.TestData.isSavePic = checkBoxItem_SavePic.Checked;
        }

        /// <summary>
        /// nCount is the timer's interval in milliseconds.
        /// </summary>
        private void FrmSetVisionMatchTimer(bool bVisionMatchTimer, int nCount)
        {
            // Math.Max keeps the interval at least 1, since a Windows Forms Timer rejects an
            // Interval below 1. nCount 0 becomes 1 ms, and nCount 50 stays 50. The interval is set
            // before Enabled, so the timer starts at the new rate.
            timer_VisionMatch.Interval = Math.Max(1, nCount);
            timer_VisionMatch.Enabled = bVisionMatchTimer;
        }

        private void FrmSetVisionParamterTimer(bool bVisionParaTimer, int nCount)
        {
            // Uses the same clamping as FrmSetVisionMatchTimer, for the parameter timer.
            Timer_SetVisionParameter.Interval = Math.Max(1, nCount);
            Timer_SetVisionParameter.Enabled = bVisionParaTimer;
        }

        private void StopTimer_VisionMatch()
        {
            // Stops both vision timers, unlike StopTimerCollectResource, which stops only
            // timer_VisionMatch.
            timer_VisionMatch.Enabled = false;
            Timer_SetVisionParameter.Enabled = false;
        }

        /// <summary>
        /// Shows the camera's current frame as the document's background.
        /// </summary>
        private void timer_VisionMatch_Tick(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (frmDoc == null || dlgCameraSetting == null)
            {
                return;
            }
            // Each tick replaces the reference in CapImage. A null frame leaves the last
            // background on screen.
            CapImage = dlgCameraSetting.CatchBitmap();
            if (CapImage != null)
            {
                frmDoc.SetBgImage(CapImage);
                // Invalidate queues a repaint of the canvas so the new frame is drawn.
                frmDoc.m_HansZoomCtrl.Invalidate();
            }
        }
        #endregion

        #region 文档通知
        /// <summary>
        /// The document's calls: they follow the canvas in the ribbon and the status bar.
        /// </summary>
        public void RedoUndoButtonDisplay(bool bRedo, bool bUndo)
        {
            buttonItem_redo.Enabled = bRedo;
            buttonItem_Undo.Enabled = bUndo;
        }

        /// <summary>
        /// bDisable is true when the selected shape can't be hatched.
        /// </summary>
        public void HatchButtonDisPlay(bool bDisable)
        {
            // The five hatch buttons all take the same state, the inverse of bDisable.
            buttonItem_Hatch.Enabled = !bDisable;
            button_LineHatch.Enabled = !bDisable;
            buttonOffsetHatch.Enabled = !bDisable;
            buttonInOrOutOffsetHatch.Enabled = !bDisable;
            buttonHelixHatch.Enabled = !bDisable;
        }

        public void DisPlay_MousePos(DrataTix.PointF_t pos)
        {
            // F3 gives three decimals in the current culture's format, so x = 12.5 shows as "X:
            // 12.500".
            labelItem_PosX.Text = "X: " + pos.x.ToString("F3");
            labelItem_PosY.Text = "Y: " + pos.y.ToString("F3");
        }

        /// <summary>
        /// The main window stops watching the foot switch (the card was disconnected).
        /// </summary>
        public void StopQuickMarkCheck()
        {
            // Only disables the timer. A mark dialog closing later turns polling back on if
            // bQuickMarkEnable is still set.
            timer_FootTouchCheck.Enabled = false;
        }

        /// <summary>
        /// The live camera picture: timer_VisionMatch shows the camera's frame on the canvas.
        /// </summary>
        public void StartTimerCollectResource()
        {
            // Enables the timer at its current interval, unlike StartTimer_VisionMatch, which sets
            // the interval first.
            timer_VisionMatch.Enabled = true;
        }

        public void StopTimerCollectResource()
        {
            // Only timer_VisionMatch stops; Timer_SetVisionParameter keeps its state.
            timer_VisionMatch.Enabled = false;
        }

        public void StartTimer_VisionMatch(int nInterval)
        {
            FrmSetVisionMatchTimer(true, nInterval);
        }

        /// <summary>
        /// Takes one frame from the camera as the document's background.
        /// </summary>
        public void CapturePic()
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (frmDoc == null || dlgCameraSetting == null)
            {
                return;
            }
            // Unlike the timer tick, this stores the frame in CapImageDlg and does not invalidate
            // the canvas.
            CapImageDlg = dlgCameraSetting.CatchBitmap();
            if (CapImageDlg != null)
            {
                frmDoc.SetBgImage(CapImageDlg);
            }
        }
        #endregion

        #region 定时器
        private void timer_GC_Collect_Tick(object sender, EventArgs e)
        {
            // Runs ClearMemory on every tick of timer_GC_Collect.
            GlobalManager.GC_Collect.ClearMemory();
        }

        private void timer_SoftwareDogCheck_Tick(object sender, EventArgs e)
        {
            // The licence is checked again on every tick, not only at startup.
            checkLicense();
        }
        #endregion

        #region 帮助页
        /// <summary>
        /// Shows the licence of the dongle, as the licence check does when it fails.
        /// </summary>
        private void buttonItem_Register_Click(object sender, EventArgs e)
        {
            Encryption encryption = new Encryption();
            DogInfo infoFrm = new DogInfo();
            // The user limit is read into the dialog and written back only when the dialog returns
            // OK; any other result leaves the stored limit untouched.
            infoFrm.UserLimiting = encryption.ReadUserLimitFile();
            if (infoFrm.ShowDialog() == DialogResult.OK)
            {
                encryption.WriteUserLimit(infoFrm.UserLimiting);
            }
            infoFrm.Dispose();
        }

        private void getVersion()
        {
            // The name and version come from the assembly's attributes through Application.
            MessageBox.Show(Application.ProductName + " " + Application.ProductVersion);
        }
        #endregion
    }
}

/*
 * Handles the main window's file, edit, grid, hatch, array, transform and drawing-tool commands.
 * Most handlers fetch the active document with GetCurrentDoc and forward to one of its methods,
 * ignoring the click when no document is open. File commands register the .hsd type with the
 * Windows shell, refuse to save over any path in Open_Dialog_List, and exit or relaunch the
 * program. The settings, preferences and calibration dialogs write into shared GlobalManager data
 * and then resize, re-lay out and redraw the affected documents. The calibration dialog calls back
 * into this form to build a udm.bin mark file through an HM_DAL_UdmGenerator and to change the
 * canvas size, and hatch commands first check that every shape in the current list can be hatched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalraNex
{
    public partial class frmMain
    {
        /// <summary>
        /// Registers the .hsd extension under HKEY_CLASSES_ROOT. The HSD class key gets a
        /// description, an open command that launches this executable with the chosen file, and a
        /// default icon, and the .hsd key's default value is pointed at that class. Returns true
        /// when every write succeeds and false on any exception, for example when the process may
        /// not write to that hive. Registry writes are not transactional, so keys written before a
        /// failure stay in place.
        /// </summary>
        private bool SetFileExtend()
        {
            try
            {
                // The same executable path feeds both the open command and the icon entry, so
                // running a copy from another folder re-points the association to that copy on its
                // next save.
                string strAppFullPath = Application.ExecutablePath;//应用程序的完整路径名。
                string strExtendName = ".hsd";
                string strEntryName = "HSD";
                string strDescription = "ScanWorld";

                //打开HKEY_CLASSES_ROOT下的名为strEntryName的子键。
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(strEntryName);
                subKey.SetValue("", strDescription);//设置其默认值
                // CreateSubKey opens a key that already exists or creates it, so these chained
                // calls are repeatable on every save and walk down to HSD\shell\open\command.
                subKey = subKey.CreateSubKey("shell");
                subKey = subKey.CreateSubKey("open");
                subKey = subKey.CreateSubKey("command");
                // The shell replaces %1 with the opened file's path. For example, "C:\App\prog.exe"
                // "%1" (each part quoted) runs the program with that path as its first argument.
                subKey.SetValue("", string.Format("\"{0}\" \"%1\"", strAppFullPath));

                //指定该扩展名文件类型所对应的图标。将该图标资源设置为当前应用程序的第一个图标资源。
                subKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strEntryName, true);
                // HSD is reopened writable (second argument true) because subKey now points at the
                // command key, and DefaultIcon must sit directly under HSD rather than under
                // command.
                subKey = subKey.CreateSubKey("DefaultIcon");
                subKey.SetValue("", string.Format("{0},0", strAppFullPath));

                //设置扩展名.hsd所对应的类型　
                subKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(strExtendName);
                // The shell follows this default value from the extension key to the class key,
                // which is how it finds the command and the icon written above.
                subKey.SetValue("", strEntryName);//设置其默认值

                return true;
            }
            catch (Exception)
            {
                // Any exception ends here with false. _On_SaveAs ignores this result, so a save
                // still goes ahead when registration fails.
                return false;
            }
        }

        #region 另存为
        /// <summary>
        /// Asks for a target path and stops with a message when the path exactly equals any entry
        /// in Open_Dialog_List. Otherwise it registers the file type and writes the active document
        /// through Save_DocumentNew. Exceptions from the dialog, the registration or the save are
        /// shown in a message box and are not passed to the caller.
        /// </summary>
        private void _On_SaveAs()
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.DefaultExt = "shape";
                saveFileDialog.Title = "Save as shape";
                // Filter entries are label|pattern pairs, and FilterIndex defaults to 1, so the
                // .hsd entry is selected when the dialog opens.
                saveFileDialog.Filter = "save files (*.hsd)|*.hsd|All files (*.*)|*.*";

                // Cancelling or closing the dialog skips the save entirely and writes nothing.
                if (System.Windows.Forms.DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    string fileNameStr = saveFileDialog.FileName;
                    // string == is an ordinal, case-sensitive comparison, so "C:\a.hsd" and
                    // "c:\A.hsd" count as different paths. The scan returns at the first match
                    // after showing the EvdeVioResource._72 text.
                    for (int i = 0; i < Open_Dialog_List.Count; i++)
                    {
                        if (fileNameStr == Open_Dialog_List[i])
                        {
                            MessageBox.Show(EvdeVioResource._72);
                            return;
                        }
                    }
                    // Registration runs before every save, not only the first, and its return
                    // value is not checked.
                    SetFileExtend();
                    Save_DocumentNew(fileNameStr);
                }
            }
            catch (Exception ex)
            {
                // ex.ToString includes the exception type and stack trace, so the user sees the
                // full text.
                MessageBox.Show("Exception:" + ex.ToString(), "Save error:");
            }
        }

        /// <summary>
        /// This handler checks that m_lstCadDoc has at least one entry, while
        /// buttonItem_SaveAs_Click checks that GetCurrentDoc returns a document. Both end in
        /// _On_SaveAs.
        /// </summary>
        private void buttonItemSaveAs_Click(object sender, EventArgs e)
        {
            #region 文件管理-另存为-文件
            if (m_lstCadDoc.Count > 0)
            {
                _On_SaveAs();
            }
            #endregion
        }

        #endregion
        #region 文件管理-打印
        /// <summary>
        /// Both print handlers, buttonItemPrint_Click and buttonItem_Print_Click, end here, and
        /// this only shows ShowMessage_NotImplement.
        /// </summary>
        private void _On_Print()
        {
            ShowMessage_NotImplement();
        }
        private void buttonItemPrint_Click(object sender, EventArgs e)
        {
            _On_Print();
        }
        #endregion
        #region 文件管理-关闭
        /// <summary>
        /// Relies on GetCurrentDoc returning a document whenever m_lstCadDoc is non-empty, because
        /// the result is dereferenced without a null check.
        /// </summary>
        private void _On_CloseDoc()
        {
            if (m_lstCadDoc.Count > 0)
            {
                GetCurrentDoc().Close();
            }
        }

        #endregion



        // 文件管理-新建-文件
        private void buttonItemNewDoc_Click(object sender, EventArgs e)
        {
            // Memory is cleared before the new document is created. The redo and undo buttons are
            // reset afterwards so their state matches the newly created document.
            GlobalManager.GC_Collect.ClearMemory();
            _On_NewDoc();

            _ResetRedoUndoBtnState();
        }
        // 文件管理-打开-文件
        private void buttonItem_OpenDoc_Click(object sender, EventArgs e)
        {
            _On_OpenDoc();
        }
        // 文件管理-保存-文件
        private void buttonItem_SaveDoc_Click(object sender, EventArgs e)
        {
            // Save only runs when there is an active document, so _On_SaveDoc is never reached
            // with none.
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                _On_SaveDoc();
            }
        }

        // 文件管理-另存为-文件
        private void buttonItem_SaveAs_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                _On_SaveAs();
            }
        }
        // 文件管理-打印-文件
        private void buttonItem_Print_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                _On_Print();
            }
        }

        // 文件管理-关闭-文件
        private void buttonItem_Close_Click(object sender, EventArgs e)
        {
            _On_CloseDoc();
        }
        // 文件管理-设置-文件
        private void systemSetting()
        {
            // Opens the system settings dialog on the active document's parameters and, on OK,
            // saves the chosen laser type to user settings. It then gives every open document the
            // new laser parameters and rebuilds each one's layers, canvas size, layout and view
            // before preferences are reread. Without an active document it returns before any
            // dialog is shown.
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc == null)
            {
                return;
            }
            FunctionForm.SystemSetting systemSet = new FunctionForm.SystemSetting(cadDoc.m_rootParameterStruct);
            // The device manager field is passed by ref, so the dialog can assign a different
            // instance to m_clsDeviceManager itself.
            systemSet.setDevicemange(ref m_clsDeviceManager);
            if (systemSet.ShowDialog() == DialogResult.OK)
            {
                // The laser type is stored as its int value and Save is called right away, so the
                // choice survives a restart even if later steps throw.
                Properties.Settings.Default.LaserType = (int)systemSet.CurrentLaser.m_laserType;
                Properties.Settings.Default.Save();
                foreach (frmCadDoc AcadDoc in m_lstCadDoc)
                {
                    // Layer parameters are recomputed from the new laser data before the canvas is
                    // resized, and every open document is updated, not only the active one.
                    AcadDoc.m_rootParameterStruct = systemSet.CurrentLaser;
                    AcadDoc.SetLayerParameter();

                    // The canvas takes its size from the shared m_fDrawBoxArea before the layout
                    // is recalculated, so the layout uses the new dimensions.
                    AcadDoc.SetNewCanvasDim(GlobalManager.HM_GlobalData.m_fDrawBoxArea);
                    AcadDoc._ReCalcLayOut();

                    // Combo boxes are cleared and the zoom control's image is unlocked before
                    // Refresh. The other canvas-resize paths in this class use the same
                    // unlock-then-refresh order.
                    AcadDoc.Clear_Combobox();
                    AcadDoc.m_HansZoomCtrl.UnlockCurrectImage();
                    AcadDoc.m_HansZoomCtrl.Refresh();
                }
                // Preference data is reread only after all documents have been updated.
                Read_PreferenceData();
            }
            // Dispose runs whether the dialog returned OK or not.
            systemSet.Dispose();
        }
        // 文件管理-系统配置-文件
        private void _On_OptionAdvanced()
        {
            // Shows the preferences dialog and applies its result only when ShowDialog returns 1.
            // It then re-lays out every open document to the shared box area and rereads
            // preferences. When a device manager exists, it also pushes the dialog's KaiHuan value
            // into the HRT_LASER_DEPTH register at index 0x01 and closes the mark window when the
            // active device reports DEV_STATUS_LIASED.
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc == null)
            {
                return;
            }

            string orgLaser = GlobalManager.HM_GlobalData._SystemParam.m_laserSet.m_laser.laserName;
            GetCurrentDoc().m_HansZoomCtrl.Focus();
            OblaTia.Interface.I_UI_PreferencesForm formPreference = new OblaTia.Interface.I_UI_PreferencesForm();
            // The PreferenceAction subscription lets the dialog ask this form to close and
            // relaunch the program while the dialog is still open.
            formPreference.PreferenceAction += new OblaTia.Interface.ObjectPreferenceAction(this.PreferenceAction);
            List<GlobalManager.Laser> commonlaserParam = new List<GlobalManager.Laser>();
            // Any return value other than 1 leaves the documents, the preferences and the device
            // register untouched.
            if (formPreference.ShowDialog(commonlaserParam) == 1)
            {
                //通知其它文档同步更改设置(同一时刻应当只存在有一个幅面对象)
                foreach (frmCadDoc subDoc in m_lstCadDoc)
                {
                    subDoc.SetNewCanvasDim(GlobalManager.HM_GlobalData.m_fDrawBoxArea);
                    subDoc._ReCalcLayOut();
                    subDoc.Clear_Combobox();
                    subDoc.m_HansZoomCtrl.UnlockCurrectImage();
                    subDoc.m_HansZoomCtrl.Refresh();
                }
                Read_PreferenceData();

                //开环设置一种高速模式
                if (m_clsDeviceManager != null)
                {
                    // The dialog value is cast to uint so it compares directly with the register
                    // read, which happens once before the loop.
                    uint uiData = (uint)formPreference.KaiHuan();
                    uint uiregData = 0;
                    m_clsDeviceManager.HM_RegRead_AsUInt((uint)ENUM_DeviceReg.HRT_LASER_DEPTH, 0x01, ref uiregData);
                    int count = 0;
                    // If the two values differ, the register is written again, at most ten times.
                    // Example: count reaches 10 on the tenth write, the test count > 9 is true,
                    // and the loop breaks.
                    while (uiData != uiregData)
                    {
                        m_clsDeviceManager.HM_RegWrite_AsUInt((uint)ENUM_DeviceReg.HRT_LASER_DEPTH, 0x01, (uint)formPreference.KaiHuan());
                        count++;
                        if (count > 9)
                        {
                            break;
                        }
                    }
                    // The device status is checked once, after the register writes, for the index
                    // returned by GetActiveDeviceIndex.
                    if (m_clsDeviceManager.HM_GetDeviceStatusByIndex(m_clsDeviceManager.GetActiveDeviceIndex()) == (int)ENUM_DeviceStatus.DEV_STATUS_LIASED)
                    {
                        CloseDialogMarkWin();
                    }
                }
            }
        }
        /// <summary>
        /// Handles the dialog's request by closing the main form and then starting a new process
        /// from the same executable. Close returns before the new instance is launched.
        /// </summary>
        private void PreferenceAction(Object sender, OblaTia.Interface.PreferenceEventArgs e)
        {
            _On_Exit();
            System.Diagnostics.Process.Start(Application.ExecutablePath);
        }
        // 文件管理-系统配置-文件
        private void buttonItem_Option_Click(object sender, EventArgs e)
        {
            // The Option button opens systemSetting, not _On_OptionAdvanced.
            systemSetting();
        }
        
        #region 文件管理-退出
        /// <summary>
        /// Close runs first and timer_VisionMatch is disabled after it returns. Public, so other
        /// code can request the same exit sequence.
        /// </summary>
        public void _On_Exit()
        {
            this.Close();
            timer_VisionMatch.Enabled = false;
        }

        private void buttonItem_Exit_Click(object sender, EventArgs e)
        {
            _On_Exit();
        }
        #endregion
        #region 编辑菜单-粘贴
        /// <summary>
        /// Each edit command forwards to one SetTool_ method of the active document and ignores the
        /// click when none is open.
        /// </summary>
        private void _On_Paste()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Paste();
            }
        }
        private void buttonItem_Paset_Click(object sender, EventArgs e)
        {
            _On_Paste();
        }

        #endregion

        #region 编辑菜单-复制
        private void _On_Copy()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Copy();
            }
        }
        private void buttonItem_Copy_Click(object sender, EventArgs e)
        {
            _On_Copy();
        }

        /// <summary>
        /// Asks for locationX, locationY and the IsAbs flag, and passes all three to
        /// SetTool_CopyAgain only when the dialog returns OK. Cancelling changes nothing.
        /// </summary>
        private void buttonItem_copyAgain_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                OblaTia.form.CopyAgain form = new OblaTia.form.CopyAgain();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    cadDoc.SetTool_CopyAgain(form.locationX, form.locationY, form.IsAbs);
                }
            }
        }
        #endregion

        #region 编辑菜单-剪切

        private void _On_Cut()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Cut();
            }
        }
        private void buttonItem_Cut_Click(object sender, EventArgs e)
        {
            _On_Cut();
        }

        #endregion

        #region 编辑菜单-重做
        /// <summary>
        /// Unlike the other edit commands, redo and undo report a missing document through
        /// _MessageBox_Show_NoDoc instead of silently ignoring the click.
        /// </summary>
        private void _On_ReDo()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.ReDo();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }
        private void buttonItem_redo_Click(object sender, EventArgs e)
        {
            _On_ReDo();
        }

        #endregion

        #region 编辑菜单-撤消
        private void _On_UnDo()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.UnDo();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }
        private void buttonItem_Undo_Click(object sender, EventArgs e)
        {
            _On_UnDo();
        }

        #endregion

        #region 编辑菜单-删除
        private void _On_Delete()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Del();
            }
        }
        private void buttonItem_Deltet_Click(object sender, EventArgs e)
        {
            _On_Delete();
        }

        #endregion

        #region 编辑菜单-全选
        /// <summary>
        /// The select-all mode is requested with argument 0.
        /// </summary>
        private void _On_SelectAll()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_SelectAll(0);
            }
        }

        private void buttonItem_SelectAll_Click(object sender, EventArgs e)
        {
            _On_SelectAll();
        }
        #endregion

        #region 放大

        /// <summary>
        /// Zoom commands act only on the active document, so other open documents keep their own
        /// zoom.
        /// </summary>
        private void _On_ZoomIn()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.ZoomIn();
            }
        }
        private void buttonItem_ZoomIn_Click(object sender, EventArgs e)
        {
            _On_ZoomIn();
        }

        #endregion

        #region 缩小

        private void _On_ZoomOut()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.ZoomOut();
            }
        }
        private void buttonItem_ZoomOut_Click(object sender, EventArgs e)
        {
            _On_ZoomOut();
        }
        #endregion

        #region 缩放比率

        private void comboBoxEx_Scale_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region 网格-空网格

        /// <summary>
        /// The three grid commands differ only in the ENUM_CanvasGridType value passed: None, Dot
        /// or VHLine.
        /// </summary>
        private void _On_GridEmpty()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetCanvasGridType(DrataTix.ENUM_CanvasGridType.ENUM_CanvasGridType_None);
            }
        }
        private void buttonItem_NoGrid_Click(object sender, EventArgs e)
        {
            _On_GridEmpty();
        }

        #endregion

        #region 网格-点网格

        private void _On_GridDot()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetCanvasGridType(DrataTix.ENUM_CanvasGridType.ENUM_CanvasGridType_Dot);
            }
        }
        private void buttonItem_dotGrid_Click(object sender, EventArgs e)
        {
            _On_GridDot();
        }

        #endregion

        #region 网格-线网格

        private void _On_GridLine()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetCanvasGridType(DrataTix.ENUM_CanvasGridType.ENUM_CanvasGridType_VHLine);
            }
        }
        private void buttonItem_LineGrid_Click(object sender, EventArgs e)
        {
            _On_GridLine();
        }

        #endregion

        #region 网格-恢复激光工作区域大小
        /// <summary>
        /// Restores the active document's canvas through SetTool_ResetCanvas, and ignores the click
        /// when no document is open.
        /// </summary>
        private void _On_CanvasReset()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_ResetCanvas();
            }
        }

        private void buttonItem_WorkArea_Click(object sender, EventArgs e)
        {
            _On_CanvasReset();
        }

        #endregion

        /// <summary>
        /// Scans for a device at a fixed address and then opens the device configuration dialog.
        /// m_clsDeviceManager is dereferenced without a null check, so it must exist before this
        /// button is used.
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
            string strip = "172.18.34.228";
            m_clsDeviceManager.HM_ScanDevice(strip);
            OblaTia.Interface.I_UI_DeviceConfig form = new OblaTia.Interface.I_UI_DeviceConfig();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the calibration table dialog with this form's device manager and two callbacks.
        /// MarkAction builds calibration mark data through ObjectMarkActionOption, and
        /// m_ChangeBoxAreaAction resizes the canvas through ProcessChangeBoxArea. After the dialog
        /// closes, the shared box area is reset from the system mark width and the active document
        /// is resized and re-laid out.
        /// </summary>
        private void buttonAdjustSet_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                OblaTia.Interface.I_UI_CarlibateTableForm calibrateTable = new OblaTia.Interface.I_UI_CarlibateTableForm();
                calibrateTable.clsDeviceMan = m_clsDeviceManager;
                calibrateTable.MarkAction += new OblaTia.Interface.ObjectMarkAction(ObjectMarkActionOption);
                calibrateTable.m_ChangeBoxAreaAction += new OblaTia.Interface.ObjectChangeBoxAreaAction(ProcessChangeBoxArea);
                calibrateTable.ShowDialog();

                // Half the mark width is stored; for example, an m_MarkWidth of 110 gives an
                // m_fDrawBoxArea of 55. ProcessChangeBoxArea halves its value the same way.
                GlobalManager.HM_GlobalData.m_fDrawBoxArea = GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth / 2d;
                cadDoc.SetNewCanvasDim(GlobalManager.HM_GlobalData.m_fDrawBoxArea);
                cadDoc._ReCalcLayOut();
                cadDoc.m_HansZoomCtrl.UnlockCurrectImage();
                // The mark window is closed only after the canvas has been resized and its image
                // unlocked.
                CloseDialogMarkWin();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }
        /// <summary>
        /// Called by the calibration dialog. Ignores the request when no document is active,
        /// otherwise hands the area list and style to EntrustMark.
        /// </summary>
        private void ObjectMarkActionOption(object sender, OblaTia.Interface.OptionMarkEventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                EntrustMark(e.dAreaBoxlist, e.nStyle);
            }
        }

        /// <summary>
        /// Runs while the calibration dialog is still open. It halves the reported size, stores it
        /// in the shared m_fDrawBoxArea and resizes the active canvas, so later dialogs and
        /// documents read the same value. For example, an m_boxArea of 100 becomes 50.
        /// </summary>
        private void ProcessChangeBoxArea(object sender, OblaTia.Interface.ChangeBoxAreaEventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                float boxAreaSize = e.m_boxArea / 2;
                GlobalManager.HM_GlobalData.m_fDrawBoxArea = boxAreaSize;

                cadDoc.SetNewCanvasDim(boxAreaSize);
                cadDoc._ReCalcLayOut();
                cadDoc.m_HansZoomCtrl.UnlockCurrectImage();
                cadDoc.m_HansZoomCtrl.Refresh();
            }
        }
        /// <summary>
        /// The mark file is udm.bin in the application's base directory and is always built in mode
        /// 1.
        /// </summary>
        private void EntrustMark(List<double> dAreaBoxlist, int nStyle )
        {
            string binfileStr = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
          
            processCommonMarkMode(1, binfileStr, dAreaBoxlist, nStyle);
          
        }

        /// <summary>
        /// Builds a fresh mark file. Any existing file is deleted, the generator's main block is
        /// opened, and the document writes default parameters for nMode and its MarkType.
        /// UnEnableFlyMark is then applied and the calibration shapes for the area list and style
        /// are added. A jump to (0, 0, 0) is emitted, the main block is closed, and the result is
        /// saved.
        /// </summary>
        private void processCommonMarkMode(int nMode, string binfileStr, List<double> dAreaBoxlist, int nStyle)
        {
            // Because the old file is deleted first, an exception before SaveToFile leaves no
            // udm.bin from an earlier run.
            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);
            }
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator udmGenerator = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            udmGenerator.Gen_Main();
            // The generator is passed by ref to each document method, so any of them can replace
            // the instance used by the later steps. GetCurrentDoc is called again for each step
            // and must keep returning a document throughout.
            GetCurrentDoc().UDMGenBin_DefaultParameter(nMode, GetCurrentDoc().MarkType(), ref udmGenerator);
            GetCurrentDoc().UnEnableFlyMark(ref udmGenerator);
            GetCurrentDoc().writeShapeCarlibateMarkData_bin(ref udmGenerator, dAreaBoxlist, nStyle);
            // The jump is written after the calibration data and before End_Main. The calls keep
            // this fixed order between Gen_Main and End_Main.
            udmGenerator.Gen_Jump(0f, 0f, 0f);
            udmGenerator.End_Main();
            udmGenerator.SaveToFile(binfileStr);
        }

        private void buttonRotateFree_Click(object sender, EventArgs e)
        {
        }

        private void buttonItem_RotateLeft_Click(object sender, EventArgs e)
        {
        }

        private void buttonItem_RotateRight_Click(object sender, EventArgs e)
        {
        }
        #region 区域填充-线条填充
        /// <summary>
        /// Decides whether one shape may be hatched. Points, barcodes, timers and existing hatch
        /// fills are rejected. Text is accepted only when its font style is TTF. Every other type
        /// is accepted.
        /// </summary>
        private bool ProcessAboutHatch(Lorderia.Framework.Shapes.LorderiaShape ety)
        {
            // Each test below can only clear the flag, so their order does not affect the result,
            // and one rejecting test is enough.
            bool canHatch = true;
            if (ety == null)
            {
                canHatch = false;
            }
            if (ety.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Dot)
            {
                canHatch = false;
            }
            if (ety.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Text)
            {
                // The cast relies on every shape of type Text being an HM_Text2D. Otherwise txt is
                // null and getTTFInfo throws.
                DrataTix.HM_Text2D txt = (ety as DrataTix.HM_Text2D);
                // Any font style other than TTF rejects the text shape.
                if (txt.getTTFInfo().selectFontStyle != OblaTia.Interface.SelectFontStyle.TTF)
                {
                    canHatch = false;
                }
            }
            if (ety.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Barcode)
            {
                canHatch = false;
            }
            if (ety.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_Timer)
            {
                canHatch = false;
            }
            if (ety.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Hatch)
            {
                canHatch = false;
            }
            return canHatch;
        }

        /// <summary>
        /// Returns false for an empty current list. Otherwise it ANDs ProcessAboutHatch over every
        /// shape without stopping early. For example, one barcode among three circles makes the
        /// whole list unhatchable.
        /// </summary>
        private bool JudgeHatchType(frmCadDoc doc)
        {
            List<Lorderia.Framework.Shapes.LorderiaShape> lists = doc.Get_Current_List();
            if (lists.Count == 0)
            {
                return false;
            }
            bool retval = true;
            foreach (Lorderia.Framework.Shapes.LorderiaShape ety in lists)
            {
                retval &= ProcessAboutHatch(ety);
            }
            return retval;
        }
        /// <summary>
        /// The four hatch commands differ only in the style number passed to DoHatch: 1 here, 2 for
        /// offset, 3 for inner/outer offset and 4 for helix. The same _MessageBox_Show_NoDoc
        /// message covers both a missing document and a list that fails JudgeHatchType.
        /// </summary>
        private void _On_HatchLine()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            bool canHatch = JudgeHatchType(cadDoc);
            if (cadDoc != null && canHatch)
            {
                cadDoc.DoHatch(1);
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }

        /// <summary>
        /// The button checks for a document first, so _On_HatchLine runs only when one is active.
        /// </summary>
        private void button_LineHatch_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                _On_HatchLine();
            }
        }

        /// <summary>
        /// Returns true only when no shape in the current list is text, looking inside groups. An
        /// empty list gives true here, while JudgeHatchType gives false.
        /// </summary>
        private bool ProcessPltHatch(frmCadDoc doc)
        {
            bool retval = true;
            List<Lorderia.Framework.Shapes.LorderiaShape> lists = doc.Get_Current_List();
            foreach (Lorderia.Framework.Shapes.LorderiaShape ety in lists)
            {
                retval &= ProcessPltHatch(ety);
            }
            return retval;
        }
        /// <summary>
        /// Rejects Text shapes and recurses into each HM_Group's ShapeList, so text nested at any
        /// depth rejects the outer group. Any other shape type, including a group with no text, is
        /// accepted.
        /// </summary>
        private bool ProcessPltHatch(Lorderia.Framework.Shapes.LorderiaShape ety)
        {
            bool retval = true;
            if (ety.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Text)
            {
                retval = false;
            }
            if (ety.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Group)
            {
                DrataTix.HM_Group group = (ety as DrataTix.HM_Group);

                foreach (Lorderia.Framework.Shapes.LorderiaShape shape in group.ShapeList)
                {
                    retval &= ProcessPltHatch(shape);
                }
            }
            return retval;
        }
        #endregion
        #region 区域填充-偏移填充
        private void _On_HatchOffSet()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            bool canHatch = JudgeHatchType(cadDoc);
            if (cadDoc != null && canHatch)
            {
                // Same document check and hatch test as _On_HatchLine, with style 2.
                cadDoc.DoHatch(2);
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }

        private void buttonOffsetHatch_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                _On_HatchOffSet();
            }
        }

        #endregion
        #region 区域填充-内外偏移填充
        private void _On_HatchInOut()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            bool canHatch = JudgeHatchType(cadDoc);
            if (cadDoc != null && canHatch)
            {
                // Same checks as the other hatch commands, with style 3.
                cadDoc.DoHatch(3);
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }

        private void buttonInOrOutOffsetHatch_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                _On_HatchInOut();
            }
        }


        #endregion

        #region 区域填充-螺旋填充
        private void _On_HatchHelix()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            bool canHatch = JudgeHatchType(cadDoc);
            if (cadDoc != null && canHatch)
            {
                // Same checks as the other hatch commands, with style 4.
                cadDoc.DoHatch(4);
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }

        private void buttonHelixHatch_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                _On_HatchHelix();
            }
        }

        #endregion

        #region 阵列-矩形阵列
        /// <summary>
        /// Opens the array dialog in mode 1 with the selection's left, right, top and bottom bounds
        /// cast to float. Only a result of 0 draws anything. Get_Type, not the mode passed in,
        /// decides the kind: 1 draws rectangular data and any other value draws polar data.
        /// </summary>
        private void _On_ArrayRectangle()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                int result;
                OblaTia.Interface.I_UI_ArrayShape formArray = new OblaTia.Interface.I_UI_ArrayShape();
                // getSelectManagerCenter is called once for each of the four bounds.
                result = formArray.ShowDialog(1, (float)cadDoc.getSelectManagerCenter()._fLeftBound,
                    (float)cadDoc.getSelectManagerCenter()._fRightBound,
                    (float)cadDoc.getSelectManagerCenter()._fTopBound,
                    (float)cadDoc.getSelectManagerCenter()._fButtomBound);
                if (result == 0)
                {
                    if (formArray.Get_Type() == 1)
                    {
                        cadDoc.Draw_Rectangular_Array_Shape(formArray.stRectArrayData);

                    }
                    else
                    {
                        cadDoc.Draw_Poly_Array_Shape(formArray.stPolarArrayData);
                    }
                }
                else
                {
                    // Any non-zero result is treated as a cancel and is only written to the
                    // console.
                    Console.WriteLine("PolarArrayData Dialog Cancel!!!");
                }
            }
        }

        /// <summary>
        /// The toolbar button skips the dialog above and calls ShapeArray with the rectangular enum
        /// value cast to int.
        /// </summary>
        private void buttonRectArray_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.ShapeArray((int)ENUM_HM_ShapeArrayType.HMARRAYSHAPE_RECTANGULARARRAYEDSHAPE);
            }
        }

        #endregion
        #region 阵列-极坐标阵列
        /// <summary>
        /// Same flow as _On_ArrayRectangle, but the dialog opens in mode 2.
        /// </summary>
        private void _On_ArrayPoly()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                int result;
                OblaTia.Interface.I_UI_ArrayShape formArray = new OblaTia.Interface.I_UI_ArrayShape();
                result = formArray.ShowDialog(2, (float)cadDoc.getSelectManagerCenter()._fLeftBound,
                    (float)cadDoc.getSelectManagerCenter()._fRightBound,
                    (float)cadDoc.getSelectManagerCenter()._fTopBound,
                    (float)cadDoc.getSelectManagerCenter()._fButtomBound);
                if (result == 0)
                {
                    if (formArray.Get_Type() == 1)
                    {
                        cadDoc.Draw_Rectangular_Array_Shape(formArray.stRectArrayData);

                    }
                    else
                    {
                        cadDoc.Draw_Poly_Array_Shape(formArray.stPolarArrayData);
                    }
                }
                else
                {
                    Console.WriteLine("PolarArrayData Dialog Cancel!!!");
                }
            }
        }

        /// <summary>
        /// Calls ShapeArray with the polar enum value cast to int, without using the dialog above.
        /// </summary>
        private void buttonPolyArray_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.ShapeArray((int)ENUM_HM_ShapeArrayType.HMARRAYSHAPE_POLARARRAYEDSHAPE);
            }
        }
        #endregion

        #region 转换->镜像X
        /// <summary>
        /// Transform commands call the document operation and then Refresh, so the change is
        /// redrawn right away.
        /// </summary>
        private void buttonDoFlipHorz_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoMirrorX();
                cadDoc.Refresh();
            }
        }
        #endregion
        #region 转换->镜像Y
        private void buttonDoFlipVert_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoMirrorY();
                cadDoc.Refresh();
            }
        }

        /// <summary>
        /// Same action as buttonHorizontalTurn_Click.
        /// </summary>
        private void buttonItem2_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoHorizontalTurn();
                cadDoc.Refresh();
            }
        }

        /// <summary>
        /// Same action as buttonVerticalTurn_Click.
        /// </summary>
        private void buttonItem13_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoVerticalTurn();
                cadDoc.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Calls MoveToOrigin on the active document and redraws it.
        /// </summary>
        private void buttonMoveToOriginal_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.MoveToOrigin();
                cadDoc.Refresh();
            }
        }

        /// <summary>
        /// Same action as buttonDoFlipHorz_Click, so two buttons share this behaviour.
        /// </summary>
        private void button_DoFlipHorz_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoMirrorX();
                cadDoc.Refresh();
            }
        }

        /// <summary>
        /// Same action as buttonDoFlipVert_Click.
        /// </summary>
        private void button_DoFlipVert_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoMirrorY();
                cadDoc.Refresh();
            }
        }

        private void buttonHorizontalTurn_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoHorizontalTurn();
                cadDoc.Refresh();
            }
        }

        private void buttonVerticalTurn_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoVerticalTurn();
                cadDoc.Refresh();
            }
        }


        #region 组合
        /// <summary>
        /// Grouping and ungrouping are delegated to the active document. Groups made here are what
        /// ProcessPltHatch recurses into.
        /// </summary>
        private void _On_Group()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoGroup();
            }
        }
        private void buttonGroup_Click(object sender, EventArgs e)
        {
            _On_Group();
        }

        #endregion
        #region 解散组合
        private void _On_UnGroup()
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.DoUnGroup();
            }
        }

        private void buttonUngroup_Click(object sender, EventArgs e)
        {
            _On_UnGroup();
        }

        #endregion

        #region 绘图工具-点
        /// <summary>
        /// Each drawing-tool button switches the active document into one drawing mode through its
        /// SetTool_ method, and ignores the click when no document is open.
        /// </summary>
        private void buttonItemDoDrawPoint_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Point();
            }
        }
        #endregion

        #region 绘图工具-线
        private void buttonItemDoDrawLine_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Line();
            }
        }
        #endregion
        #region 绘图工具-折线
        private void buttonItemDoDrawPolygons_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 绘图工具-椭圆
        private void buttonItemDoDrawEllipse_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Ellipse();
            }
        }
        #endregion
        #region 绘图工具-圆
        private void buttonItemDoDrawCircle_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Circle();
            }
        }
        #endregion
        #region 绘图工具-弧形
        private void buttonItemDoDrawArc_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Rectangle2D();
            }
        }

        #endregion
        #region 绘图工具-矢量字体
        private void buttonItemDoDrawVectorFont_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Text2D();
            }
        }
        #endregion
        #region 绘图工具-点阵字体(位图)
        private void buttonItemDoDrawBmp_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_BitMap();
            }
        }
        #endregion
        #region 绘图工具-矢量图形(矢量图)
        private void buttonItemDoDrawVectorPic_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_VectorShape();
            }
        }
        #endregion

        #region 将选择工具
        /// <summary>
        /// Returns the active document to the selection tool.
        /// </summary>
        private void buttonItem_SelectTool_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Select();
            }
        }
        #endregion
        #region 绘图工具-顺时针弧
        private void buttonItemDoDrawArc2D_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_ClockwiseArc2D();
            }
        }

        #endregion

        #region 绘图工具-逆时针弧
        private void buttonItemDoDrawArc2DCw_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Anti_clockwiseArc2D();
            }
        }

        #endregion

        #region 绘图工具-矩形
        private void buttonItemDoDrawRect_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Rectangle2D();
            }
        }

        #endregion

        #region 绘图工具-正多边形
        private void buttonItemDoDrawRegularPolygon_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_RegularPolyGon2D();
            }
        }

        #endregion

        #region 绘图工具-多边形
        private void buttonItemDoDrawPolyGon2D_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_PolyGon2D();
            }
        }

        #endregion

        #region 绘图工具-曲线
        /// <summary>
        /// Polyline mode is set through SetTool_POLYLINE.
        /// </summary>
        private void buttonItemDoDrawPOLYLINE_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_POLYLINE();
            }
        }
        #endregion
        #region 绘图工具-B曲线
        private void buttonItemDoDrawHM_EntityType_BCurve_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_BCurve();
            }
        }
        #endregion
        #region 绘图工具-贝塞尔曲线
        private void buttonItemDoDrawBezier_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_BezierCurve();
            }
        }

        private void buttonItemDoDrawCodeBar_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_BarCode();
            }
        }

        #endregion
        #region 绘图工具-网格
        private void buttonItemDo_DrawGird_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Grid();
            }
        }
        #endregion
        #region 绘图工具-螺线
        private void buttonItemDoDraw_HM_EntityType_Spiral_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Spiral();
            }
        }
        #endregion

        #region 绘图工具-延时命令
        private void buttonItem_timeDelay_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Timer();
            }
        }

        /// <summary>
        /// IO output and input are placed with the same SetTool_ pattern as drawing shapes.
        /// </summary>
        private void buttonItem_IOOutput_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_IO_Output();
            }
        }

        private void buttonItem_IOInput_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_IO_Input();
            }
        }
        #region 绘图工具-左对齐
        /// <summary>
        /// Alignment buttons each pass one ENUM_HM_EntityAlignmentType value to SetTool_Align:
        /// Left, Top, Right, Bottom, VHCenter, HorCenter or VerCenter.
        /// </summary>
        private void buttonAlignLeft_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Align(HM_BLL_Action.ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Left);
            }
        }
        #endregion
        #region 绘图工具-上对齐
        private void buttonAlignTop_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Align(HM_BLL_Action.ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Top);
            }
        }
        #endregion
        #region 绘图工具-右对齐
        private void buttonAlignRight_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Align(HM_BLL_Action.ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Right);
            }
        }
        #endregion

        #region 绘图工具-下对齐
        private void buttonAlignBottom_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Align(HM_BLL_Action.ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Bottom);
            }
        }
        #endregion
        #region 绘图工具-中心对齐
        private void buttonAlignCenter_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Align(HM_BLL_Action.ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_VHCenter);
            }
        }
        #endregion
        #region 绘图工具-水平居中
        /// <summary>
        /// HorCenter and VerCenter are separate values from the VHCenter used by the centre button.
        /// </summary>
        private void buttonAlignHCenter_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Align(HM_BLL_Action.ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_HorCenter);
            }
        }
        #endregion
        #region 绘图工具-垂直居中
        private void buttonAlignVCenter_Click(object sender, EventArgs e)
        {
            frmCadDoc cadDoc = GetCurrentDoc();
            if (cadDoc != null)
            {
                cadDoc.SetTool_Align(HM_BLL_Action.ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_VerCenter);
            }
        }
        #endregion

        #endregion

    }
}

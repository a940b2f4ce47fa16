/*
 * Ribbon handlers on the main form open device dialogs for marking, calibration, IO, firmware and
 * scaling, build UDM .bin mark files, and track who is logged in. Most handlers first fetch the
 * active document with GetCurrentDoc and show a no-document message when there is none. Several
 * marking dialogs are wrapped by OpenDialogMarkWin and, in some handlers, CloseDialogMarkWin. UDM
 * files are built in a fixed order on an HM_DAL_UdmGenerator: Gen_Main, default parameters,
 * fly-mark disable, shape data, an optional closing jump, End_Main, then SaveToFile. Two login
 * schemes share timer_CheckFreeTime: the UserType path (loginUser, SetUserPermission) and the
 * database path (curLoginUser, userDB, InitLoginUser, SetUserPerm).
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;
using HM_Common;
using DrataTix;
using CGlobalDataManager;
using LORDERIA.ObjectLibrary;
using DevComponents.DotNetBar.Controls;
using EvdeVio.Object.Dialog;
using System.Runtime.InteropServices;
using OblaTia;
using OblaTia.form;
using HM_CSComm;
using GlobalManager;
using System.Data.SQLite;
using JalraNex.Properties;

namespace JalraNex
{
    public partial class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// Static, so one list is shared by every frmMain instance.
        /// </summary>
        private static ArrayList fRight = new ArrayList();
 
        /// <summary>
        /// Reads the control board's version register and shows it as formatted text in a message
        /// box.
        /// </summary>
        private void getVersion_card()
        {    

            // The click does nothing visible unless the device reports HM_OK and a document is
            // open.
            if (m_clsDeviceManager._CheckConnectionState() !=  enumResult.HM_OK || null== GetCurrentDoc())//没有连接 或 没打开文件


            {
                return;
            }
            String versionText = "";//input control board version
            Int32 versionValue = 0;
            // The value comes back through the ref argument. If it stays 0, the digit string is
            // "0" and the length check below exits.
            m_clsDeviceManager. HM_RegRead_AsInt( 0x1FE10004u, 0 , ref versionValue);//0 ChannelIndex
        
            string versionDigits =Convert.ToString( versionValue );
            // Five digits are needed because the text is built from the first five. For example,
            // 12345 yields the digits 1, 2, 3, 4 and 5.
            if (versionDigits.Length < 5)
            {
                return;
            }
            string boardType = "";
            // The first digit picks a board-type prefix. Any digit other than 1, 2 or 3 leaves the
            // prefix empty, so the text starts with " V_".
            switch (versionDigits[0])
            {
                case '1':
                    boardType = EvdeVioResource._108;
                    break;
                case '2':
                    boardType = EvdeVioResource._107;
                    break;
                case '3':
                    boardType = @"3D";
                    break;
                
            }
            // Worked example: the value 31205 gives "3D V_3_1_2_0_5". Digits after the fifth are
            // dropped.
            versionText = boardType + " V_" + versionDigits[0] + "_" + versionDigits[1] + "_" + versionDigits[2] + "_" + versionDigits[3] + "_" + versionDigits[4];
            System.Windows.Forms.MessageBox.Show(EvdeVioResource._81 + versionText);
        }
     
        /// <summary>
        /// Opens the multi-card marking dialog for the current document, but only after
        /// OpenDialogMarkWin reports success. The dialog receives the device list and the shared
        /// device manager.
        /// </summary>
        private void buttonItem_MultiIpMultiDoc_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                bool bMarkFlag = OpenDialogMarkWin();
                if (false == bMarkFlag)
                {
                    return;
                }
                MulCardMark TestForm = new MulCardMark(this, m_lstDeviceInfo);
                // While the dialog is open, it can push device list changes back to
                // ProcessUpdateDeviceInfoListEvent on this form.
                TestForm.m_updateDeviceListEvent += new updateDeviceList(ProcessUpdateDeviceInfoListEvent);
                TestForm.setDevicemange(ref m_clsDeviceManager);
                TestForm.ShowDialog();
                // Dispose is called explicitly because a form shown with ShowDialog is not
                // disposed when it closes.
                TestForm.Dispose();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }


        }

        /// <summary>
        /// Shows the 3D calibration dialog. Each mark request the dialog raises arrives at
        /// adjust_3D_MarkAction, which builds a calibration UDM file.
        /// </summary>
        private void buttonItem_3DAdjust_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                bool bFlag = OpenDialogMarkWin();
                OblaTia.form.Adjust_3D adjust3DForm = new OblaTia.form.Adjust_3D();
                adjust3DForm.MarkAction += new  OblaTia.form.Adjust_3D.ObjectMarkAction(adjust_3D_MarkAction);
                adjust3DForm.SetDeviceManager(m_clsDeviceManager);
                adjust3DForm.ShowDialog();
                // Runs only after the modal dialog returns, so the mark window stays open for the
                // whole calibration session.
                CloseDialogMarkWin();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }

        /// <summary>
        /// Passes the dialog's Z coordinate, point and radius to the calibration file builder. The
        /// request is ignored if no document is current.
        /// </summary>
        private void adjust_3D_MarkAction(object sender, OblaTia.form.Adjust_3D.OptionMarkEventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                EntrustMark_3DCali(e.zCoord, e.tempPoint, e.radius);
            }
        }

        private void EntrustMark_3DCali(float zCoord, PointF point, float radius)
        {
            // The calibration file sits in the application folder under a fixed name, so each
            // request replaces the file from the previous one.
            string udmpath = AppDomain.CurrentDomain.BaseDirectory + @"udm.bin";
            processCommonMarkMode_3DCali(1, udmpath, zCoord, point, radius);

        }

        /// <summary>
        /// Writes a single-shape 3D calibration UDM file. nMode becomes the first argument of
        /// UDMGenBin_DefaultParameter, and the second argument is fixed at 1.
        /// </summary>
        private void processCommonMarkMode_3DCali(int nMode, string binfileStr, float zCoord, PointF point, float radius)
        {

            // Any existing file is removed first, so the generator starts with nothing left over
            // at that path.
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(binfileStr);

            // Gen_Main opens the main program and End_Main closes it, so every document write must
            // come between the two.
            gen.Gen_Main();
            
           GetCurrentDoc().UDMGenBin_DefaultParameter(nMode, 1, ref gen);
           GetCurrentDoc().UnEnableFlyMark(ref gen);
           GetCurrentDoc().write3D_ShapeCalibrateMarkData_bin(ref gen, zCoord, point, radius);
           // Ends the program with a jump to (0, 0, 0) after the calibration shape.
           gen.Gen_Jump(0F, 0F, 0F);
           gen.End_Main();

             // Nothing reaches disk until this call, which comes after End_Main.
             gen.SaveToFile(binfileStr);
        }

        /// <summary>
        /// Returns the current document's _GetCurrentModel result, or false when no document is
        /// open.
        /// </summary>
        private bool JudgeCurrentModel()
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                if (frmDoc._GetCurrentModel())
                { return true; }
                else { return false; }
            }
            return false; ;
        }

        private void buttonItem19_Version_Click(object sender, EventArgs e)
        {
            getVersion();
        }

        private void buttonItem14_IO_Click(object sender, EventArgs e)
        {
            // The IO test dialog opens only while the device reports HM_OK. Otherwise the click is
            // ignored without a message.
            if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
            {

                OblaTia.form.IO_Test IOForm = new OblaTia.form.IO_Test();
                // The dialog uses this form's device manager through a public field that is set
                // before ShowDialog.
                IOForm.m_clsDeviceManager = m_clsDeviceManager;
                IOForm.ShowDialog();
                IOForm.Dispose();
            }
        }

     
        #region 系统设置public void systemSetting()

        private void buttonItem_SystemSetting_Click(object sender, EventArgs e)
        {
            systemSetting();
        }
        #endregion

        /// <summary>
        /// Creates a preferences form only to subscribe to its version-change event, then applies
        /// the current version setting immediately. This handler never displays the form.
        /// </summary>
        private void ribbonTabItemHelp_Click(object sender, EventArgs e)
        {
            EvdeVio.Object.Dialog.PreferencesForm PrefManager = new EvdeVio.Object.Dialog.PreferencesForm();
           
            PrefManager.versionControl += new EvdeVio.Object.Dialog.PreferencesForm.VersionControl(versionChange);
            versionChange();
            
        }

        /// <summary>
        /// Toggles two ribbon containers from the global m_Version. A value of 0 shows
        /// itemContainer111 and hides itemContainer109; any other value does the reverse.
        /// </summary>
        private void versionChange()
        {
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == 0)
            {
                this.itemContainer111.Visible = true;
                this.itemContainer109.Visible = false;

            }
            else
            {
                this.itemContainer111.Visible = false;
                this.itemContainer109.Visible = true;
            }

        }

        /// <summary>
        /// Opens the slice marking dialog with choice marking disabled. CloseDialogMarkWin at the
        /// end also runs on the no-document path, but not when OpenDialogMarkWin returns false.
        /// </summary>
        private void buttonItem_SliceMark_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                bool bMarkFlag = OpenDialogMarkWin();
                if (false == bMarkFlag)
                {
                    return;
                }
                SliceMarkForm slice = new SliceMarkForm(frmDoc);
                slice.bChoiceMarkEnable = false;
                slice.setDevicemange(ref m_clsDeviceManager);
                slice.ShowDialog();
                slice.Dispose();
                
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
            CloseDialogMarkWin();
        }

        /// <summary>
        /// Opens the SliceMark dialog owned by this form. Unlike the slice-mark handler, it does
        /// not open the mark window first and shows no message when there is no document.
        /// </summary>
        private void buttonItem_DeepMark_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                SliceMark slice = new SliceMark(this);
                slice.setDevicemange(ref m_clsDeviceManager);
                slice.ShowDialog();
                slice.Dispose();
                
            }
   
        }

   

        /// <summary>
        /// Shows the file-loading dialog with this form as owner. Any exception from creating or
        /// showing it is reported with its full text.
        /// </summary>
        private void buttonItem_ManyDocOutMachineMark_Click(object sender, EventArgs e)
        {
            try
            {
                LoadFileForm form = new LoadFileForm(this,m_clsDeviceManager);
                form.ShowDialog(this);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Seeds the firmware dialog with the path stored in user settings. On return, whatever
        /// path the dialog holds is written back and saved, whatever the dialog result.
        /// </summary>
        private void buttonItem_Soild_Click(object sender, EventArgs e)
        {
            FirmWare form = new FirmWare();
            form.setDevicemange(ref m_clsDeviceManager);
            form.strPath = JalraNex.Properties.Settings.Default.FirmWare;
            form.ShowDialog();
            JalraNex.Properties.Settings.Default.FirmWare = form.strPath;
            JalraNex.Properties.Settings.Default.Save();
        }

        private void buttonItem_3Dfly_Click(object sender, EventArgs e)
        {

            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                FlyMark3D CFly3d = new FlyMark3D();
                CFly3d.setDevicemange(ref m_clsDeviceManager);
                CFly3d.setDoc(frmDoc);
                CFly3d.ShowDialog();
                CFly3d.Dispose();
            }

        }

        /// <summary>
        /// Switches the current document to the vector-shape insertion tool. Without a document it
        /// does nothing.
        /// </summary>
        private void buttonItemInsetVectorImg_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                frmDoc.SetTool_VectorShape(); 
            }
        }

        #region Card's Vision
        private void buttonItem_CardVision_Click(object sender, EventArgs e)
        {
            getVersion_card();
        }
        #endregion
        #region 生成UDM标刻数据
        /// <summary>
        /// Shows the save-mode dialog, then asks for a .bin path and writes the UDM file there.
        /// Cancelling the file dialog writes nothing.
        /// </summary>
        private void buttonItem_SaveUDM_Click(object sender, EventArgs e)
        {
            SaveModeForm SaveMode = new SaveModeForm();
            SaveMode.ShowDialog();
    
            
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.DefaultExt = "bin";
            fileDlg.Title = "Save as .bin";
            fileDlg.Filter = "save files (*.bin)|*.bin|All files (*.*)|*.*";
            if (DialogResult.OK == fileDlg.ShowDialog())
            {
                string binPath = fileDlg.FileName;
                saveUdm(binPath);
            }
        }

        /// <summary>
        /// Builds a complete UDM file at path from the current document and returns true on
        /// success. The global UDM_Length is raised to Int32.MaxValue while the file is built and
        /// restored before each return.
        /// </summary>
        private bool saveUdm(string path)
        {
            if (null == GetCurrentDoc())
            {
                _MessageBox_Show_NoDoc();
                return false;
            }
            int udmLength = GlobalManager.UDM_BinSet.UDM_Length;
            GlobalManager.UDM_BinSet.UDM_Length = Int32.MaxValue;
            GetCurrentDoc().ReBackIndex();
            
            // Shapes outside the valid mark area stop the save with a message. UDM_Length is
            // restored first so the global is not left at its maximum.
            if (!GetCurrentDoc().MarkInValidArea())
            {
                GlobalManager.UDM_BinSet.UDM_Length = udmLength;
                MessageBox.Show(EvdeVioResource._7);
                return false;
            }
            //设置多层，图纸标刻模式
            if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode != 1)
            {
                // An empty document is rejected in every mode except mode 1, which writes sliced
                // 3D data and skips this count check.
                if (GetCurrentDoc().GetMarkEntityCount() == 0)
                {
                    GlobalManager.UDM_BinSet.UDM_Length = udmLength;
                    MessageBox.Show(EvdeVioResource._8);
                    return false;
                }
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(path);
            gen.Gen_Main();
            // The save mode from system settings is passed as the second argument here, where the
            // calibration builders pass a fixed 1.
            GetCurrentDoc().UDMGenBin_DefaultParameter(1, GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode, ref gen);
            GetCurrentDoc().UnEnableFlyMark(ref gen);
            int nRet = 0;
            int markCount = 0;
            // Output pin 0 is set to 0 before the mark data, and pin 1 is set to the configured
            // m_OutSignalStand after it, so the pin writes frame the shapes.
            gen.Gen_OutPutPinValue_Card(0, 0);
            // Mode 0 writes 2D shape data, mode 1 writes sliced 3D data, and any other value
            // writes 3D shape data.
            if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 0)
            {
                nRet = GetCurrentDoc().writeShapeMarkData_bin(ref gen, markCount, false);
            }
            else if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 1)
            {
                nRet = GetCurrentDoc().write3DSlicedData_bin_UDM(ref gen);
            }
            else
            {
                nRet = GetCurrentDoc().write3DShapeMarkData_bin(ref gen, true);
            }

            // The closing jump to the origin is added only when m_stopLocation is 0. Other values
            // end the program without that jump.
            if (GlobalManager.HM_GlobalData._SystemParam.m_stopLocation == 0)
            {
                gen.Gen_Jump(0F, 0F, 0F);
            }
            gen.Gen_OutPutPinValue_Card(1, (UInt32)GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand);
            gen.End_Main();
            gen.SaveToFile(path);
            // Restores the length saved at the start, matching the early-return paths above.
            GlobalManager.UDM_BinSet.UDM_Length = udmLength;

            return true;
        }
        #endregion

        /// <summary>
        /// Shows the scale dialog modally and returns the factor it reports through GetScaleValue.
        /// </summary>
        private float onContract_Expand()
        {
            ScaleForm ContractForm = new ScaleForm();
            ContractForm.ShowDialog();

            return ContractForm.GetScaleValue();
        }

        private void buttonItem_Scale_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                // Focus moves to the zoom control before the selection count is read. Scaling runs
                // only when at least one object is selected.
                frmDoc.m_HansZoomCtrl.Focus();
                if (GetCurrentDoc().m_HansZoomCtrl.Get_Select_Count() > 0)
                {
                    //计算放大缩小比例
                    float scale = onContract_Expand();
                    //调用处理方法
                    frmDoc.DoContractExpand(scale);
                }
                else
                {
                    MessageBox.Show(EvdeVioResource._73);
                }
            }
        }

        /// <summary>
        /// Follows the 3D calibration handler's pattern for the layer-box calibration dialog, whose
        /// mark requests reach adjust_LayerBox_MarkAction.
        /// </summary>
        private void buttonItem_25Adjust_Click(object sender, EventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                bool bFlag = OpenDialogMarkWin();
                OblaTia.form.Adjust_LayerBox layerBoxForm = new OblaTia.form.Adjust_LayerBox();
                layerBoxForm.MarkAction += new OblaTia.form.Adjust_LayerBox.ObjectMarkAction(adjust_LayerBox_MarkAction);
                layerBoxForm.SetDeviceManager(m_clsDeviceManager);
                layerBoxForm.ShowDialog();
                CloseDialogMarkWin();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }
        }

        private void adjust_LayerBox_MarkAction(object sender, OblaTia.form.Adjust_LayerBox.OptionMarkEventArgs e)
        {
            frmCadDoc frmDoc = GetCurrentDoc();
            if (null != frmDoc)
            {
                EntrustMark_LayerBoxCali(e.zHeight, e.boxSize);
            }
        }

        private void EntrustMark_LayerBoxCali(float zHeight, float boxSize)
        {

            // Uses the same udm.bin path as the 3D calibration, so each calibration overwrites the
            // other's file.
            string udmpath = AppDomain.CurrentDomain.BaseDirectory + @"udm.bin";
            processCommonMarkMode_boxSizeCali(1, udmpath, zHeight, boxSize);
        }
        /// <summary>
        /// Builds the layer-box calibration file in the same order as processCommonMarkMode_3DCali.
        /// Only the document call that writes the shape data differs.
        /// </summary>
        private void processCommonMarkMode_boxSizeCali(int nMode, string binfileStr, float zHeight, float boxSize)//标刻正方体
        {

            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            HM_DAL_UdmGenerator gen = new HM_DAL_UdmGenerator(binfileStr);

            gen.Gen_Main();

            GetCurrentDoc().UDMGenBin_DefaultParameter(nMode, 1, ref gen);
            GetCurrentDoc().UnEnableFlyMark(ref gen);
            GetCurrentDoc().writeLayerBoxCalibrateMarkData_bin(ref gen, zHeight, boxSize);
            gen.Gen_Jump(0F, 0F, 0F);
            gen.End_Main();

            gen.SaveToFile(binfileStr);

        }
        #region 用户登录

        /// <summary>
        /// UserType login. On OK the chosen type is stored in loginUser and the ribbon is updated.
        /// The idle timer is armed only for Developer, so an idle developer is later dropped to
        /// Normal.
        /// </summary>
        private void buttonItem_UserLogin_Click(object sender, EventArgs e)
        {
            LoginForm formLogin = new LoginForm();
            if (DialogResult.OK == formLogin.ShowDialog())
            {
                loginUser = formLogin.loginUser;
                SetUserPermission(loginUser);
                if (loginUser == UserType.Developer)
                {
                    timer_CheckFreeTime.Enabled = true;
                }
                else
                {
                    timer_CheckFreeTime.Enabled = false;
                }
            }
        }
        /// <summary>
        /// For Developer, shows the hardware config ribbon bar and sets the matching label; for
        /// Normal, hides the bar. Any other value leaves the ribbon unchanged. In every case, the
        /// user type is passed to each open document.
        /// </summary>
        private void SetUserPermission(UserType user)
        {
            switch (user)
            {
                case UserType.Developer:
                    this.ribbonBar_HardwareConfig.Visible = true;
                    labelItem_LoginUser.Text = EvdeVioResource._114;
                    break;
                case UserType.Normal:
                    this.ribbonBar_HardwareConfig.Visible = false;
                    labelItem_LoginUser.Text = EvdeVioResource._115;
                    break;
                default:
                    break;
            }
            foreach (frmCadDoc frmDoc in GetDocmomentList())
            {
                if (null != frmDoc)
                {
                    frmDoc.SetUserPermission(user);
                }
            }
        }
        /// <summary>
        /// Compares GetLastInputTime with the configured idle limit. Once the limit is exceeded, it
        /// downgrades to Normal, stops the timer so the notice appears once, and informs the user.
        /// </summary>
        private void timer_CheckFreeTime_Tick(object sender, EventArgs e)
        {
            long ltime = CheckComputerFreeState.GetLastInputTime();
            if (ltime > GetSystemFreeTime())
            {
                loginUser = UserType.Normal;
                SetUserPermission(loginUser);
                timer_CheckFreeTime.Enabled = false;
                MessageBox.Show(@"您已经长时间没操作了，已自动为您切换为普通用户！", @"提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// 读取 -系统设置 -普通用户空闲时间（单位：秒)
        /// </summary>
        /// <returns></returns>
        private long GetSystemFreeTime()
        {
            long freeTime = 0;
            // The setting is a number followed by one of three resource suffixes, scaled by 1, 60
            // or 3600. For example, 5 followed by the _121 suffix gives 300.
            string freeTimeText = HM_GlobalData._SystemParam.nSysFreeTime;

            if (freeTimeText.Contains(EvdeVioResource._120))
            {
                string amount = freeTimeText.Replace(EvdeVioResource._120, "");
                // Convert.ToInt64 throws FormatException if the text left after removing the
                // suffix is not a plain integer.
                freeTime = Convert.ToInt64(amount);
            }
            else if (freeTimeText.Contains(EvdeVioResource._121))
            {
                string amount = freeTimeText.Replace(EvdeVioResource._121, "");
                freeTime = Convert.ToInt64(amount) * 60;

            }
            else if (freeTimeText.Contains(EvdeVioResource._122))
            {
                string amount = freeTimeText.Replace(EvdeVioResource._122, "");
                freeTime = Convert.ToInt64(amount) * 60 * 60;

            }
            else
            {
                // Text with none of the suffixes disables the timeout, because no input time can
                // exceed Int64.MaxValue.
                freeTime = Int64.MaxValue;
            }
            return freeTime;
        }

        //登录界面权限设置
        private void InitLoginUser()
        {
            // Rebuilds the login button's dropdown from scratch so repeated calls do not duplicate
            // entries. With no user, only the caption is set and the dropdown stays empty.
            this.buttonItem_LoginUser.SubItems.Clear();

            if (curLoginUser == null)
            {
                buttonItem_LoginUser.Text = EvdeVioResource._123;
            }
            else
            {
                buttonItem_LoginUser.Text = curLoginUser.userName;

                // All five items share buttonItemUserLogin_Click, which tells them apart by text.
                // Each caption must therefore stay equal to the resource string checked there.
                ButtonItem btModifyPWD = new ButtonItem();
                btModifyPWD.Text = EvdeVioResource._124;
                btModifyPWD.Click += new EventHandler(buttonItemUserLogin_Click);
                buttonItem_LoginUser.SubItems.Add(btModifyPWD);

                ButtonItem btLogin = new ButtonItem();
                btLogin.Text = EvdeVioResource._125;
                btLogin.Click += new EventHandler(buttonItemUserLogin_Click);
                buttonItem_LoginUser.SubItems.Add(btLogin);

                ButtonItem btSetAsDefaultUser = new ButtonItem();
                btSetAsDefaultUser.Text = EvdeVioResource._126;
                btSetAsDefaultUser.Click += new EventHandler(buttonItemUserLogin_Click);
                buttonItem_LoginUser.SubItems.Add(btSetAsDefaultUser);

                ButtonItem btLogout = new ButtonItem();
                btLogout.Text = EvdeVioResource._127;
                btLogout.Click += new EventHandler(buttonItemUserLogin_Click);
                buttonItem_LoginUser.SubItems.Add(btLogout);

                ButtonItem btLogoff = new ButtonItem();
                btLogoff.Text = EvdeVioResource._128;
                btLogoff.Click += new EventHandler(buttonItemUserLogin_Click);
                buttonItem_LoginUser.SubItems.Add(btLogoff);
            }
            // Permissions are applied after curLoginUser is settled. Refresh and DoEvents let the
            // ribbon change paint before the method returns.
            SetUserPerm();
            Refresh();
            Application.DoEvents();
        }

        private void buttonItemUserLogin_Click(object sender, EventArgs e)
        {
            // Dispatch matches the sender's string form against the resource strings used as
            // captions in InitLoginUser. A sender that matches none of them is ignored.
            if (sender.ToString() == EvdeVioResource._124)
            {
                ModifyUserInfo();
            }
            else if (sender.ToString() == EvdeVioResource._125)
            {
                Login();
            }
            else if (sender.ToString() == EvdeVioResource._127)
            {
                Logout();
            }
            else if (sender.ToString() == EvdeVioResource._128)
            {
                Logoff();
            }
            else if (sender.ToString() == EvdeVioResource._126)
            {
                SetAsDefaultUser(curLoginUser.userName);
            }
        }

        /// <summary>
        /// Database login. On OK the returned user becomes curLoginUser, and the dropdown and
        /// permissions are rebuilt.
        /// </summary>
        private void Login()
        {
            UserLoginForm formLogin = new UserLoginForm(userDB);
            if (DialogResult.OK == formLogin.ShowDialog())
            {
                curLoginUser = formLogin.user;
                InitLoginUser();
                // Here the idle timer is armed for normal-level users, whereas the UserType path
                // arms it for Developer.
                if (curLoginUser.userLevel == UserLevel.NomalUser)
                {
                    timer_CheckFreeTime.Enabled = true;//空闲时间检查
                }
                else
                {
                    timer_CheckFreeTime.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the user info dialog, then rebuilds the dropdown whatever the dialog result, so
        /// changes to the user appear at once.
        /// </summary>
        private void ModifyUserInfo()
        {
            UserSetInfo formSetInfo = new UserSetInfo(userDB, curLoginUser);
            formSetInfo.ShowDialog();
            {
                InitLoginUser();
            }
        }

        /// <summary>
        /// Clears the session and stores an empty default name, so a later CheckDefaultLoginUser
        /// selects with an empty name. SetAsDefaultUser also shows its confirmation box.
        /// </summary>
        private void Logout()
        {
            curLoginUser = null;
            SetAsDefaultUser("");
            InitLoginUser();
        }

        /// <summary>
        /// Deletes the current account from userDB after confirmation. Normal-level users only get
        /// a message, and nothing is deleted.
        /// </summary>
        private void Logoff()
        {
            if (curLoginUser.userLevel == UserLevel.NomalUser)
            {
                MessageBox.Show(EvdeVioResource._129, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
            }
            else
            {
                if (MessageBox.Show(EvdeVioResource._130, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The session is cleared only when DBDelete reports success. On failure the
                    // user stays logged in.
                    if (userDB.DBDelete(curLoginUser))
                    {
                        curLoginUser = null;
                        InitLoginUser();
                        MessageBox.Show("OK！", "Warning");
                    }
                    else
                    {
                        MessageBox.Show("Fail！", "Warning");
                    }
                }
            }
        }

        /// <summary>
        /// Stores the name in memory and in SystemConfig.xml under defaultLoginUser. SetXML_Name
        /// runs first so the write targets that file.
        /// </summary>
        private void SetAsDefaultUser(string username)
        {
            defaultLoginUser = username;
            SystemConfig.SetXML_Name("SystemConfig.xml");
            SystemConfig.WriteConfigData("defaultLoginUser", defaultLoginUser);
            MessageBox.Show("设置成功！", "提示");
        }

        /// <summary>
        /// Restores the session from the saved default name. A null result from DBSelect leaves no
        /// user and the idle timer off.
        /// </summary>
        private void CheckDefaultLoginUser()//读取设置成默认的用户信息
        {
            curLoginUser = userDB.DBSelect(defaultLoginUser);
            if ((curLoginUser != null) && (curLoginUser.userLevel == UserLevel.NomalUser))
            {
                timer_CheckFreeTime.Enabled = true;
            }
            else
            {
                timer_CheckFreeTime.Enabled = false;
            }
        }

        /// <summary>
        /// 设置权限
        /// </summary>
        private void SetUserPerm()
        {
            // With nobody logged in, every guarded button and ribbon bar is hidden, and each open
            // document receives false.
            if (curLoginUser == null)//没有登录任何账户时
            {
                this.buttonItem14_Mark.Visible = false;
                this.buttonItem_SystemSetting.Visible = false;
                this.buttonAdjustSet.Visible = false;
                this.buttonItem_3DAdjust.Visible = false;
                this.buttonItem_Soild.Visible = false;
                this.buttonItem_25Adjust.Visible = false;
                this.buttonItem14_IO.Visible = false;
                this.ribbonBar1.Visible = false;//Mark_onlineMachineSwitch_NetSetting
                this.ribbonBar6.Visible = false;//online Set/hardware
       
                this.ribbonBar4.Visible = false;
                this.ribbonBar_HardwareConfig.Visible = false;

                foreach (frmCadDoc frmDoc in GetDocmomentList())
                {
                    if (null != frmDoc)
                    {
                       frmDoc.SetUserPerm(false);
                    }
                    
                }

              
            }
            else
            {
                // With a user logged in, each control follows one permission flag. otherHard
                // drives two buttons, onlineMark drives both buttonItem14_Mark and ribbonBar6, and
                // the hardware config bar is shown for any logged-in user.
                this.ribbonBar_HardwareConfig.Visible = true;
                this.buttonItem14_Mark.Visible = curLoginUser.userPerm.onlineMark;
                this.buttonItem_SystemSetting.Visible = curLoginUser.userPerm.systemSet;
                this.buttonAdjustSet.Visible = curLoginUser.userPerm.adjustSet;
                this.buttonItem_3DAdjust.Visible = curLoginUser.userPerm.adjustSet3D;
                this.buttonItem_Soild.Visible = curLoginUser.userPerm.updateBoot;
                this.buttonItem_25Adjust.Visible = curLoginUser.userPerm.otherHard;
                this.buttonItem14_IO.Visible = curLoginUser.userPerm.otherHard;
                this.ribbonBar1.Visible = curLoginUser.userPerm.networkSet;
                this.ribbonBar6.Visible = curLoginUser.userPerm.onlineMark;
                this.ribbonBar4.Visible = curLoginUser.userPerm.outlineMark;

                
                foreach (frmCadDoc frmDoc in GetDocmomentList())
                {
                    if (null != frmDoc)
                    {
                        // Documents receive the user's modifyParam flag in place of the false used
                        // when nobody is logged in.
                        frmDoc.SetUserPerm(curLoginUser.userPerm.modifyParam);
                    }
               
                }
            }
        }
        #endregion         
    }
}

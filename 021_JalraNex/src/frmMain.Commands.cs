/*
 * Ribbon-button and keyboard handlers of the main window send commands to the active document that
 * GetCurrentDoc returns. When there is no document they either do nothing or show message _74. The
 * marking, preview and quick-mark dialogs sit between OpenDialogMarkWin and CloseDialogMarkWin and
 * get the shared m_clsDeviceManager by reference. frmMain_KeyDown maps shortcut keys onto the same
 * handlers, but ignores keys while no document is open or while the document's zoom control is in
 * edit mode. After login, the fRight list of integer flags goes through setAuthority, which
 * enables or disables menu items and passes some flags to each document in m_lstCadDoc.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Principal;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using GlobalManager;
using EvdeVio;
using HM_BLL_Action;
using TCPLibrary;
using HM_Common;

namespace JalraNex
{
    public partial class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// The three resize handlers differ only in the ENUM_HM_EntityReSizeType value they pass.
        /// SetTool_ReSize on the current document does the work, and with no document open the
        /// click is ignored without a message.
        /// </summary>
        private void buttonEqualWidth_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReSize(ENUM_HM_EntityReSizeType.ENUM_HM_EntityReSizeType_SameWidth);
            }//if
        }

        private void buttonEqualHight_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReSize(ENUM_HM_EntityReSizeType.ENUM_HM_EntityReSizeType_SameHeight);
            }//if
        }

        /// <summary>
        /// Same pattern, with the type that makes both height and width equal.
        /// </summary>
        private void buttonEqualSize_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReSize(ENUM_HM_EntityReSizeType.ENUM_HM_EntityReSizeType_SameHeightWidth);
            }//if
        }

        /// <summary>
        /// This handler and every alignment and distribution handler below call SetTool_ReLayout
        /// with one ENUM_HM_EntityReLayoutType member; only that member changes between them.
        /// </summary>
        private void buttonAlignTopEdge_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_TopBound);
            }//if
        }

        private void buttonAlignVCenterEdge_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_VerCenter);
            }//if
        }

        private void buttonAlignBottomEdge_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_BottomBound);
            }//if
        }
        /// <summary>
        /// Called by the mark, preview and multi-document commands when GetCurrentDoc returns null;
        /// the text comes from resource _74.
        /// </summary>
        private void _MessageBox_Show_NoDoc()
        {
            System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._74);
        }
        /// <summary>
        /// Opens the general mark dialog for the current document. A false return from
        /// OpenDialogMarkWin leaves the handler at once, so the CloseDialogMarkWin call at the end
        /// is not reached in that case.
        /// </summary>
        private void button_Mark_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                if (!OpenDialogMarkWin()) return;

                GeneralMarkModeForm _markModeForm = new GeneralMarkModeForm(_docCurr);
                // m_JumpTextExist is set from the document's TextMarkExist before the dialog and
                // read again after it closes, so the value the form leaves in it decides whether
                // the view is unlocked and repainted.
                _markModeForm.m_JumpTextExist = _docCurr.TextMarkExist();
                // Passing the field by ref lets the form read frmMain's m_clsDeviceManager and
                // also assign it directly.
                _markModeForm.setDevicemange(ref this.m_clsDeviceManager);
                // The saved m_SafeDoor_Save value from HM_GlobalData._SystemParam is handed to the
                // form before ShowDialog.
                _markModeForm.SetSafeDoorStatue = GlobalManager.HM_GlobalData._SystemParam.m_SafeDoor_Save;
                _markModeForm.ShowDialog();
                if (_markModeForm.m_JumpTextExist)
                {
                    // UnlockCurrectImage runs first, then Invalidate queues a repaint of the zoom
                    // control.
                    GetCurrentDoc().m_HansZoomCtrl.UnlockCurrectImage();
                    GetCurrentDoc().m_HansZoomCtrl.Invalidate();
                }//if
                // Dispose is needed here because a form shown with ShowDialog is not disposed when
                // it closes.
                _markModeForm.Dispose();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }//if
            CloseDialogMarkWin();
        }

        /// <summary>
        /// Fits the document content to the canvas; nothing happens without a document.
        /// </summary>
        private void buttonItem_All_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr._ZoomArea_ContentFitCanvas();
            }//if
        }

        /// <summary>
        /// Puts the current document into its area-zoom tool through SetTool_AreaZoom.
        /// </summary>
        private void buttonItem_ZoomWindow_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_AreaZoom();
            }//if
        }
        #region 排列工具
        

        /// <summary>
        /// Left, right and horizontal-center alignment use the LeftBound, RightBound and HorCenter
        /// members.
        /// </summary>
        private void buttonAlignLeftEdge_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_LeftBound);
            }//if
        }

        private void buttonAlignRightEdge_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_RightBound);
            }//if
        }

        private void buttonAlignCenterEdge_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_HorCenter);
            }//if
        }
        #endregion
        #region 自动对齐工具
        /// <summary>
        /// Horizontal and vertical distribution pass HorGap and VerGap to the same SetTool_ReLayout
        /// call.
        /// </summary>
        private void buttonHDistribute_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_HorGap);
            }//if
            
        }
        private void buttonVDistribute_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.SetTool_ReLayout(ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_VerGap);
            }//if
        }
        #endregion
        #region 预览
        /// <summary>
        /// The preview button and the F9 key both go through markPriview.
        /// </summary>
        private void buttonMarkPriview_Click(object sender, EventArgs e)
        {
            markPriview();
        }
        private void markPriview()
        {
            //打标预览
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // ReBackIndex runs on the document before the mark-mode processing below.
                GetCurrentDoc().ReBackIndex();
                // Called with 0 as the first and third arguments and a path to udm.bin in the
                // application's base directory. It finishes before the preview form is built.
                // MarkPreviewForm is created with no arguments, so the document is not passed to
                // it directly.
                GetCurrentDoc().processCommonMarkMode(0, AppDomain.CurrentDomain.BaseDirectory + "udm.bin", 0);
                MarkPreviewForm previewForm = new MarkPreviewForm();
                // Modal preview; the form is disposed once it closes.
                previewForm.ShowDialog();
                previewForm.Dispose();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }//if
        }
        #endregion
        #region 文档控制
        private void _On_Refresh()
        {
            //刷新
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // Asks the current document to refresh its CAD control.
                _docCurr.RefreshCadCtrl();
            }//if
        }
        /// <summary>
        /// The four step-move helpers send a one-unit offset to StepMove: up uses dy = +1, down dy
        /// = -1, left dx = -1 and right dx = +1, with the other component left at 0.
        /// </summary>
        private void _On_MoveUp()
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                double dx = 0;
                double dy = 1;
                _docCurr.StepMove(dx, dy);
            }//if
        }
        private void _On_MoveDown()
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                double dx = 0;
                double dy = -1;
                _docCurr.StepMove(dx, dy);
            }//if
        }

        private void _On_MoveLeft()
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                double dx = -1;
                double dy = 0;
                _docCurr.StepMove(dx, dy);
            }//if
        }

        private void _On_MoveRight()
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                double dx = 1;
                double dy = 0;
                _docCurr.StepMove(dx, dy);
            }//if
        }
        #endregion
        //////////框体更新开始//////////
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Both guards return before the switch. No shortcut works while no document is open,
            // not even Ctrl+N or Ctrl+O.
            if(GetCurrentDoc() == null)
            {
                return;
            }

            if (GetCurrentDoc().m_HansZoomCtrl.EditMode == DrataTix.EEditMode.EditMode_Edit)//编辑模式下快捷键失效
            {
                return;
            }

            // Past the guards, GetCurrentDoc() is non-null when each case starts. The Space branch
            // relies on this when it dereferences the result without its own check.
            switch (e.KeyCode)
            {
                case Keys.N:
                    if (e.Control)
                    {
                        _On_NewDoc();
                        // After a new document is created, the undo and redo buttons are reset
                        // through _ResetRedoUndoBtnState.
                        _ResetRedoUndoBtnState();
                    }//if
                    break;
                case Keys.O:
                    if (e.Control)
                    {
                        // Ctrl+O opens a document; like Ctrl+N it is only reached when a document
                        // is already open.
                        _On_OpenDoc();
                    }//if
                    break;
                case Keys.F10:
                    #region 弹出打标对话框
                    {
                        // F10 needs no modifier. Like button_Mark_Click it shows
                        // GeneralMarkModeForm, but it has no jump-text unlock and repaint after
                        // the dialog.
                        if (!OpenDialogMarkWin()) return;
                        frmCadDoc _docCurr = GetCurrentDoc();
                        if (_docCurr != null)
                        {
                            GeneralMarkModeForm _markModeForm = new GeneralMarkModeForm(_docCurr);
                            _markModeForm.m_JumpTextExist = _docCurr.TextMarkExist();
                            _markModeForm.setDevicemange(ref this.m_clsDeviceManager);
                            _markModeForm.SetSafeDoorStatue = GlobalManager.HM_GlobalData._SystemParam.m_SafeDoor_Save;
                            _markModeForm.ShowDialog();
                        }
                        else
                        {
                            _MessageBox_Show_NoDoc();
                        }//if
                        CloseDialogMarkWin();
                    }
                    #endregion
                    break;
                case Keys.S:
                    if (e.Control)
                    {
                        // Ctrl+S saves through _On_SaveDoc.
                        _On_SaveDoc();
                    }//if
                    break;
                case Keys.T:
                    break;
                case Keys.Space:
                    {
                        // Quick marking starts only when bQuickMarkEnable is set, the view is out
                        // of edit mode and the zoom control has focus. The next line marks Space
                        // as handled in every case, even when QuickMark does not run.
                        if (bQuickMarkEnable && GetCurrentDoc().m_HansZoomCtrl.EditMode != DrataTix.EEditMode.EditMode_Edit && GetCurrentDoc().m_HansZoomCtrl.Focused)
                        {
                            QuickMark();
                        }//if
                        e.Handled = true;
                    }//if
                    break;
                case Keys.Delete:
                    // Delete acts only with no Ctrl, Shift or Alt, and only if JudgeCurrentModel
                    // returns true.
                    if (!e.Control && !e.Shift && !e.Alt)
                    {
                        if (JudgeCurrentModel())
                        {
                            _On_Delete();
                        }//if
                    }//if
                    break;
                case Keys.Z:
                    if (e.Control)
                    {
                        // Ctrl+Z and Ctrl+Y use the same JudgeCurrentModel gate as Delete, then
                        // call ReFresh_ZoomViewBound on the zoom control after the action.
                        if (JudgeCurrentModel())
                        {
                            _On_UnDo();
                            GetCurrentDoc().m_HansZoomCtrl.ReFresh_ZoomViewBound();
                        }//if
                    }//if
                    break;
                case Keys.Y:
                    if (e.Control)
                    {
                        if (JudgeCurrentModel())
                        {
                            _On_ReDo();
                            GetCurrentDoc().m_HansZoomCtrl.ReFresh_ZoomViewBound();
                        }//if
                    }//if
                    break;
                case Keys.R:
                    break;
                case Keys.Q:
                    break;
                case Keys.P:
                    break;
                case Keys.F11:
                    break;
                case Keys.F9:
                    // F9 with no modifier opens the same mark preview as the preview button.
                    if (!e.Control && !e.Shift && !e.Alt)
                    {
                        frmCadDoc _docCurr = GetCurrentDoc();
                        if (_docCurr != null)
                        {
                            markPriview();
                        }
                        else
                        {
                            _MessageBox_Show_NoDoc();
                        }//if
                    }//if
                    break;
                case Keys.F8:
                    if (!e.Control && !e.Shift && !e.Alt)
                    {
                         // F8 with no modifier opens ManyDocMark. It receives frmMain itself
                         // rather than a single document, plus the device manager by ref.
                         if (!OpenDialogMarkWin()) return;
                         frmCadDoc _docCurr = GetCurrentDoc();
                         if (_docCurr != null)
                         {
                             ManyDocMark _markModeForm = new ManyDocMark(this);
                             _markModeForm.setDevicemange(ref this.m_clsDeviceManager);
                             _markModeForm.ShowDialog();
                             CloseDialogMarkWin();
                         }
                         else
                         {
                             _MessageBox_Show_NoDoc();
                         }//if
                    }//if
                    break;
                case Keys.F12:
                    {
                        if (!e.Control && !e.Shift && !e.Alt)
                        {
                            // F12 calls _On_SaveAs only when m_lstCadDoc holds at least one
                            // document.
                            if (m_lstCadDoc.Count > 0)
                            {
                                _On_SaveAs();
                            }//if
                        }//if
                    }//if
                    break;
                default:
                    break;
            }//switch
        }
        //////////框体更新结束//////////

        #region 预览扫描范围
        private void BoundPreview()
        {
            // Shows the scan-bound preview for the current document. Each failed check shows its
            // own message: resource _56 when _CheckConnectionState is not HM_OK, _8 when the
            // document has no mark entities, and _75 for any exception thrown in the block.
            try
            {
                if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
                {
                    // GetMarkEntityCount must be above zero; for an empty document the form is
                    // never created.
                    if (GetCurrentDoc().GetMarkEntityCount() > 0)
                    {
                        if (!OpenDialogMarkWin()) return;

                        // The form is kept in the m_BoundPreviewForm field only while it is in
                        // use, and the field is set back to null right after Dispose.
                        m_BoundPreviewForm = new BoundPreviewForm(GetCurrentDoc());
                        m_BoundPreviewForm.bChoiceMarkEnable = false;
                        // ShowDialog runs only when setDevicemange returns 0. Any other return
                        // skips the dialog, but the form is still disposed and the mark window
                        // still closed.
                        if (m_BoundPreviewForm.setDevicemange(ref this.m_clsDeviceManager) == 0)
                        {
                            m_BoundPreviewForm.ShowDialog();
                        }
                        m_BoundPreviewForm.Dispose();
                        m_BoundPreviewForm = null;
                        // GC_Collect.ClearMemory is called only after the form has been released
                        // and the field cleared.
                        GlobalManager.GC_Collect.ClearMemory();

                        CloseDialogMarkWin();
                    }
                    else
                    {
                        // The foot-touch timer is switched off while the message box is open and
                        // on again after it closes, so its tick does not run behind the modal box.
                        timer_FootTouchCheck.Enabled = false;
                        System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._8);
                        timer_FootTouchCheck.Enabled = true;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._56);
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._75);
            }//try
        }
        #endregion
        #region 检查机器保护门是否打开
        /// <summary>
        /// 保护门打开 返回 true 没有打开返回 false
        /// </summary>
        /// <returns></returns>
        private bool CheckSafeDoorOpen()
        {
            // Reads a value into readvalue through HM_RegRead_AsUInt with the address and count as
            // given. Any nonzero return from the read makes the method return false.
            uint readvalue = 0;
            if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008u, 6, ref readvalue) == 0)
            {
                // Only bit value 4 is tested, and the method returns true when that bit is clear.
                // For example, readvalue 6 (binary 110) has the bit set and gives false, while 3
                // (binary 011) gives true.
                if (!((readvalue & 4u) == 4u))
                {
                    return true;//不开启打标
                }//if
            }//if
            return false;
        }
        #endregion
        #region 快捷打标/预览
        private void QuickMark()
        {
            // Follows the BoundPreview path with QuickMarkForm and adds a door check. When
            // m_SafeDoor_Save is nonzero and CheckSafeDoorOpen returns true, message _22 is shown
            // and no form is opened.
            try
            {
                if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
                {

                    #region 20130919
                    //保护门打开不进行打标操作
                    if (GlobalManager.HM_GlobalData._SystemParam.m_SafeDoor_Save != 0)
                    {
                        if (CheckSafeDoorOpen())
                        {
                            System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._22);
                            return;//不开启打标
                        }//if
                    }//if
                    #endregion
                    // With no mark entities, the branch below shows _8 with the foot-touch timer
                    // paused, as in BoundPreview.
                    if (GetCurrentDoc().GetMarkEntityCount() > 0)
                    {
                        if (!OpenDialogMarkWin()) return;
                        // QuickMarkForm is kept in the quickMarkForm field while open and cleared after
                        // Dispose, just as BoundPreview does with its own form.
                        quickMarkForm = new QuickMarkForm(GetCurrentDoc());
                        // bChoiceMarkEnable and the door setting are set before setDevicemange;
                        // ShowDialog again needs setDevicemange to return 0.
                        quickMarkForm.bChoiceMarkEnable = false;
                        quickMarkForm.SetSafeDoorStatue = GlobalManager.HM_GlobalData._SystemParam.m_SafeDoor_Save;
                        if (quickMarkForm.setDevicemange(ref this.m_clsDeviceManager) == 0)
                        {
                            quickMarkForm.ShowDialog();
                        }//if
                        quickMarkForm.Dispose();
                        quickMarkForm = null;
                        GlobalManager.GC_Collect.ClearMemory();

                        CloseDialogMarkWin();
                    }
                    else
                    {
                        timer_FootTouchCheck.Enabled = false;
                        System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._8);
                        timer_FootTouchCheck.Enabled = true;
                    }//if
                }//if
                else
                {
                    System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._56);
                    // After the not-connected message the foot-touch timer is set enabled,
                    // whatever state it had before.
                    timer_FootTouchCheck.Enabled = true;
                }//if
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(JalraNex.EvdeVioResource._75);
            }//try

        }
        #endregion
        #region 用户信息
        /// <summary>
        /// 根据用户权限信息来控制功能界面中相应功能
        /// </summary>
        /// <param name="fRight">用户权限信息ArrayList</param>
        private void setAuthority(ArrayList fRight)
        {
            // fRight is read by index and each element is cast to int. Every entry used must be a
            // boxed int, and the list needs at least 13 entries, otherwise the cast or the index
            // throws. A value of 1 enables the matching controls and any other value disables
            // them; indices 0 to 5 and 7 to 12 are read.
            if ((int)fRight[0] == 1)
            {
                buttonItem_SetComUserPower.Enabled = true;
            }
            else
                buttonItem_SetComUserPower.Enabled = false;
            if ((int)fRight[1] == 1)
                btnChangePwd.Enabled = true;
            else
                btnChangePwd.Enabled = false;

            if ((int)fRight[2] == 1)
                btnRegistration.Enabled = true;
            else
                btnRegistration.Enabled = false;

            if ((int)fRight[3] == 1)
                btnDeleteUser.Enabled = true;
            else
                btnDeleteUser.Enabled = false;
            if ((int)fRight[4] == 1)
                button_Mark.Enabled = true;

            else
                button_Mark.Enabled = false;
            //控制 新建操作权限
            if ((int)fRight[5] == 1)
            {
                buttonItemNewDoc.Enabled = true;
                buttonItem_NewDoc.Enabled = true;
            }
            else
            {
                buttonItemNewDoc.Enabled = false;
                buttonItem_NewDoc.Enabled = false;
            }
            //控制保存及另存为操作权限
            if ((int)fRight[7] == 1)
            {
                buttonItemSave.Enabled = true;
                buttonItemSaveAs.Enabled = true;
                buttonItem_SaveDoc.Enabled = true;
                buttonItem_SaveAs.Enabled = true;
            }
            else
            {
                    buttonItemSave.Enabled = false;
                    buttonItemSaveAs.Enabled = false;
                    buttonItem_SaveDoc.Enabled = false;
                    buttonItem_SaveAs.Enabled = false;
            }
            // Index 8 is not compared with 1 here; it is passed unchanged to setAuthority on each
            // document in m_lstCadDoc.
            foreach (frmCadDoc doc in m_lstCadDoc)
            {
                doc.setAuthority((int)fRight[8]);
            }

            //控制 批打标操作权限
            if ((int)fRight[9] == 1)
            {
                button_MarkMoreDoc.Enabled = true;
            }
            else
            {
                button_MarkMoreDoc.Enabled = false;
            }

            //控制 编辑权限
            if ((int)fRight[10] == 1)
            {
                ribbonTabItemDesign.Enabled = true;
                ribbonBar_Edit.Enabled = true;
            }
            else
            {
                ribbonTabItemDesign.Enabled = false;
                ribbonBar_Edit.Enabled = false;
            }
            // Index 10 controls the design tab and edit bar above, and it is also handed to each
            // document's zoom control.
            foreach (frmCadDoc doc in m_lstCadDoc)
            {
                doc.m_HansZoomCtrl.setAuthority((int)fRight[10]);
            }


            //控制 设备调整权限
            if ((int)fRight[11] == 1)
            {
                buttonAdjustSet.Enabled = true;
            }
            else
            {
                buttonAdjustSet.Enabled = false;
            }

            //控制 打开文档操作权限
            if ((int)fRight[12] == 1)
            {
                buttonItemOpenDoc.Enabled = true;
                buttonItem_OpenDoc.Enabled = true;
            }
            else
            {
                buttonItemOpenDoc.Enabled = false;
                buttonItem_OpenDoc.Enabled = false;
            }
        }
        #endregion
        #region 用户菜单
        /// <summary>
        /// 用户登入菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem_ChangeToCommonUser_Click(object sender, EventArgs e)
        {
            // Any exception in the login sequence is swallowed, and no message is shown.
            try
            {
                //分权限则做相应处理
                HANS_Authority.FrmLogin frmlogoin = new HANS_Authority.FrmLogin();
                if (frmlogoin.ShowDialog() == DialogResult.OK)
                {
                    // fRight is replaced only when the login dialog returns OK, and UserType is
                    // read from a static member of FrmLogin.
                    fRight = frmlogoin.getFRight();
                    userType = HANS_Authority.FrmLogin.UserType;
                    // Normal users and engineers get the flags as returned. For an administrator
                    // every entry is overwritten with 1, so all checked controls are enabled. Any
                    // other user type leaves the interface as it was.
                    if ((userType == "NormalUser") || (userType == "Engineer"))
                    {
                        setAuthority(fRight); //将权限应用的界面
                    }
                    if (userType == "Administrator")
                    {
                        for (int i = 0; i < fRight.Count; i++)
                        {
                            fRight[i] = 1;
                        }
                        setAuthority(fRight);//将权限应用的界面
                    }
                }
                // Clear runs whether or not the login was accepted. On success it runs after
                // setAuthority has applied the flags, so fRight is empty when the handler finishes
                // normally.
                fRight.Clear();
                frmlogoin.Dispose();
                Invalidate(true);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 用户权限设置菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem_SetComUserPower_Click(object sender, EventArgs e)
        {
            // Opens the user-manager dialog modally and disposes it; exceptions are swallowed.
            try
            {//菜单设置限权操作
                HANS_Authority.FrmUserManager frmLogon = new HANS_Authority.FrmUserManager();
                frmLogon.ShowDialog();
                frmLogon.Dispose();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 用户注册菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegistration_Click(object sender, EventArgs e)
        {
            // Registration dialog, handled the same way: modal, disposed, and exceptions
            // swallowed.
            try
            {
                //菜单设置限权操作
                HANS_Authority.FrmRegistration frmLogon = new HANS_Authority.FrmRegistration();
                frmLogon.ShowDialog();
                frmLogon.Dispose();
            }
            catch (Exception)
            {
            }
        }
        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            // Delete-user dialog, handled the same way as the registration dialog.
            try
            {
                //菜单设置限权操作
                HANS_Authority.FrmDeleUser frmLogon = new HANS_Authority.FrmDeleUser();
                frmLogon.ShowDialog();
                frmLogon.Dispose();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 修改密码菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangePwd_Click(object sender, EventArgs e)
        {
            // Password-change dialog, handled the same way.
            try
            {
                //菜单设置限权操作
                HANS_Authority.FrmPwdChange frmLogon = new HANS_Authority.FrmPwdChange();
                frmLogon.ShowDialog();
                frmLogon.Dispose();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 切换调试模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem_ChangeToDebugUser_Click(object sender, EventArgs e)
        {
            // Add appends to fRight. setAuthority sees these zeros at indices 0 to 13 only when
            // fRight was empty beforehand, as the login handler leaves it. Every checked control
            // is then disabled and 0 is passed to each document.
            for (int i = 0; i < 14; i++)
            {
                fRight.Add(0);
            }
            setAuthority(fRight);
        }
        #endregion
        #region 检查文档是否需要保存
        /// <summary>
        /// Needs a current document. True lets the caller go on; false comes from the third
        /// dialog result, treated as cancel, or from a save that did not complete.
        /// </summary>
        public bool Save_Or_Not()
        {
            // With no pending changes the method returns true straight away and no prompt is
            // shown.
            if (GetCurrentDoc().GetActionStatue())//检查文档是否要保存
            {
                EvdeVio.Object.Dialog.SaveOrNot saveOrNot = new EvdeVio.Object.Dialog.SaveOrNot();
                DialogResult _DialogResult = saveOrNot.ShowDialog();
                if (_DialogResult == DialogResult.Yes)
                {
                    try
                    {
                        if (!GetCurrentDoc().Is_Save)//如果不存在默认路径，显示存储路径对话框
                        {
                            SaveFileDialog savefiledialog = new SaveFileDialog();
                            savefiledialog.DefaultExt = "shape";
                            savefiledialog.Title = "Save as shape";
                            savefiledialog.Filter = "save files (*.hsd)|*.hsd|All files (*.*)|*.*";
                            // Cancelling the file dialog returns false, so the caller stops just
                            // as it would if the save prompt itself were cancelled.
                            if (savefiledialog.ShowDialog() == DialogResult.OK)
                            {
                                string fp = savefiledialog.FileName;
                                Save_DocumentNew(fp);//保存
                            }
                            else
                            {
                                saveOrNot.Dispose();
                                return false;
                            }
                            saveOrNot.Dispose();
                        }
                        else
                        {
                            // Saves back to the path held in File_Load, with no file dialog.
                            Save_DocumentNew(GetCurrentDoc().File_Load);
                        }
                        return true;
                    }
                    catch (System.Exception Ex)
                    {

                        // Any exception from the file dialog or from Save_DocumentNew is shown
                        // with its full ToString text, and false is returned.
                        MessageBox.Show("Exception:" + Ex.ToString(), "Save error:");
                        return false;
                    }
                }
                else if (_DialogResult == DialogResult.No)
                {
                    saveOrNot.Dispose();
                    return true;
                }
                else
                {
                    // Any result other than Yes or No from SaveOrNot returns false.
                    saveOrNot.Dispose();
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region 打印内存大小
        private void _memoryLog(Process apro)
        {
            // Prints the process's name, id, CPU time and memory figures to the console. Byte
            // counts are divided by 1024 using integer division, so a WorkingSet of 5,000,000
            // bytes prints as 4882K. A null process is ignored, and any exception from the
            // property reads is swallowed.
            if (apro == null) return;
            //个别进程无法访问
            try
            {
                System.Console.WriteLine("进程名：" + apro.ProcessName);
                System.Console.WriteLine("进程ID：" + apro.Id);
                System.Console.WriteLine("CPU占用时间：" + apro.TotalProcessorTime.ToString());
                System.Console.WriteLine("专用内存:" + (apro.PrivateMemorySize / 1024).ToString() + "K");
                System.Console.WriteLine("峰值虚拟内存：" + (apro.PeakVirtualMemorySize / 1024).ToString() + "K");
                System.Console.WriteLine("专用内存：" + (apro.PrivateMemorySize / 1024).ToString() + "K");
                System.Console.WriteLine("物理内存：" + (apro.WorkingSet / 1024).ToString() + "K");
                System.Console.WriteLine("虚拟内存：" + (apro.VirtualMemorySize / 1024).ToString() + "K");
            }
            catch (Exception)
            {
            }

        }
        #endregion
        #region 读取选项配置数据
        /// <summary>
        /// 读取选项配置数据 20130620
        /// </summary>
        private void Read_PreferenceData()
        {
            // Replaces the whole global system-parameter object with the result of
            // SystemParamClass.Read_PreferenceData. The next line reads from that new object, so
            // the order matters.
            GlobalManager.HM_GlobalData._SystemParam = GlobalManager.SystemParamClass.Read_PreferenceData();
            // m_fDrawBoxArea is half the mark width. Dividing by 2d makes the result
            // floating-point, so a width of 75 gives 37.5 rather than 37.
            GlobalManager.HM_GlobalData.m_fDrawBoxArea = GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth / 2d;
            defaultLoginUser = EvdeVio.Object.Dialog.SystemConfig.GetConfigData("defaultLoginUser", String.Empty);
        }
        #endregion
        #region 多文档打标
        /// <summary>
        /// Same ManyDocMark flow as F8, but here the document check comes before OpenDialogMarkWin
        /// and the form is disposed after it closes.
        /// </summary>
        private void button_MarkMoreDoc_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                if (!OpenDialogMarkWin()) return;
                ManyDocMark _markModeForm = new ManyDocMark(this);
                _markModeForm.setDevicemange(ref this.m_clsDeviceManager);
                _markModeForm.ShowDialog();
                _markModeForm.Dispose();
                CloseDialogMarkWin();
            }
            else
            {
                _MessageBox_Show_NoDoc();
            }//if
        }

        /// <summary>
        /// Stores the language and calls Save, so the setting is written before _On_Exit runs. A
        /// new process of the same executable is then started.
        /// </summary>
        private void buttonItem_Chinese_Click(object sender, EventArgs e)
        {
            JalraNex.Properties.Settings.Default.Language = "zh-Hans";
            JalraNex.Properties.Settings.Default.Save();
            _On_Exit();
            Process.Start(Application.ExecutablePath);
        }

        /// <summary>
        /// Same restart sequence as the Chinese item, with en-US stored instead.
        /// </summary>
        private void buttonItem_English_Click(object sender, EventArgs e)
        {
            JalraNex.Properties.Settings.Default.Language = "en-US";
            JalraNex.Properties.Settings.Default.Save();
            _On_Exit();
            Process.Start(Application.ExecutablePath);          
        }

        /// <summary>
        /// Modal About box, disposed when it closes.
        /// </summary>
        private void buttonItem_About_Click(object sender, EventArgs e)
        {

            OblaTia.About about = new OblaTia.About();
            about.ShowDialog();
            about.Dispose();
        }
        #endregion

        #region 文档查看
        private void buttonItem_UserGuide_Click(object sender, EventArgs e)
        {
            // Starts the help file named by resource _95 in the startup folder through
            // Process.Start, but only if Is_Help_Document_Exist finds it. An exception is shown as
            // its Message text.
            try
            {
                WindowsIdentity current = WindowsIdentity.GetCurrent();
                Application.EnableVisualStyles(); 
                WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
                if (Is_Help_Document_Exist())
                {
                    Process.Start(Application.StartupPath + "\\" + JalraNex.EvdeVioResource._95);
                }
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.Message);
            }
        }

        private bool Is_Help_Document_Exist()
        {
            // Lists the files in the startup folder and compares each entry with the startup path,
            // a backslash and _95. The comparison uses string ==, which is ordinal, so a
            // difference in letter case counts as not found.
            String mpath = Application.StartupPath;
            String[] childDireoryPathList = Directory.GetFiles(mpath + "\\");
            foreach (String child in childDireoryPathList)
            {
                if (child == mpath + "\\" + JalraNex.EvdeVioResource._95)
                {
                    return true;
                }//if
            }//foreach
            return false;
        }
        #endregion

        #region 网络设置
        private void buttonItem_NetConfig_Click(object sender, EventArgs e)
        {
            // The dialog gets m_clsDeviceManager before ShowDialog and is disposed whatever result
            // it returns.
            EvdeVio.Object.Dialog.frmNetConfig _frmNetConfig = new EvdeVio.Object.Dialog.frmNetConfig();
            _frmNetConfig.SetDeviceManager(m_clsDeviceManager);
            if (_frmNetConfig.ShowDialog() == DialogResult.OK)
            {
            }//if
            _frmNetConfig.Dispose();
        }

        private void buttonItem_NetConnect_Click(object sender, EventArgs e)
        {
            // Same sequence for the network-connect dialog.
            EvdeVio.Object.Dialog.frmNetConnect _frmNetConnect = new EvdeVio.Object.Dialog.frmNetConnect();
            _frmNetConnect.SetDeviceManager(m_clsDeviceManager);
            if (_frmNetConnect.ShowDialog() == DialogResult.OK)
            {
            }//if
            _frmNetConnect.Dispose();
        }
        #endregion

        #region 数据源设置
        private void buttonItem_DataSoureSet_Click(object sender, EventArgs e)
        {
            try
            {

                
            }
            catch (Exception)
            {
               
            }
        }
        #endregion

        #region 数据管理
        private void buttonItem_DataBaseLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens LoadDataBase modally and disposes it; exceptions are swallowed.
                OblaTia.form.LoadDataBase loadDataBase = new OblaTia.form.LoadDataBase();
                loadDataBase.ShowDialog();
                loadDataBase.Dispose();
            }
            catch (Exception)
            {
            }
        }
        private void buttonItem_DataBaseSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens SelectDataBase modally and disposes it; exceptions are swallowed.
                OblaTia.form.SelectDataBase selectDataBase = new OblaTia.form.SelectDataBase();
                selectDataBase.ShowDialog();
                selectDataBase.Dispose();
               
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 串口设置
        private void buttonItem_SerialPortSet_Click(object sender, EventArgs e)
        {
            // Opens CommunicationSetForm modally and disposes it; no device manager is passed to
            // it.
            OblaTia.form.CommunicationSetForm frmSerialSetup = new OblaTia.form.CommunicationSetForm();
            frmSerialSetup.ShowDialog();
            frmSerialSetup.Dispose();
        }
        #endregion

        #region 分解
        private void buttonItem_Explode_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // Calls Explode on the current document; without a document the click does
                // nothing.
                _docCurr.Explode();
            }
        }

        private void buttonItem3_Click_1(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // Opens the document's pixel energy profile editor and hands it the shared device
                // manager.
                _docCurr.PixelEnergyProfileEditor(this.m_clsDeviceManager);
            }

        }
        #endregion

        /// <summary>
        /// Does the same as buttonItem_Explode_Click.
        /// </summary>
        private void buttonItem_Explode_Click_1(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                _docCurr.Explode();
            }
        }

        private void buttonItem_dataManage_Click(object sender, EventArgs e)
        {
           
        }

        private void buttonItem_BgGroudImg_Click(object sender, EventArgs e)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // The chosen file path goes to SetBgImage_Test only when the dialog returns OK.
                // The filter lists *.bmp first and *.* second.
                OpenFileDialog _opDlg = new OpenFileDialog();
                _opDlg.Filter = "位图|*.bmp|所有图片|*.*||";
                if (DialogResult.OK == _opDlg.ShowDialog())
                {
                    _docCurr.SetBgImage_Test(_opDlg.FileName);
                }//if
            }//if
        }

        private void _On_ZoomIn(int nZelta)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // nZelta is passed on to ZoomIn unchanged; with no document the call is dropped.
                _docCurr.ZoomIn(nZelta);
            }//if
        }

        private void _On_ZoomOut(int nZelta)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // nZelta is passed on to ZoomOut unchanged, in the same way.
                _docCurr.ZoomOut(nZelta);
            }//if
        }

        private void _On_Zoom_ByPercent(int nPercent)
        {
            frmCadDoc _docCurr = GetCurrentDoc();
            if (_docCurr != null)
            {
                // nPercent goes to SetZoomFactor_Percent as given; no range check happens here.
                _docCurr.SetZoomFactor_Percent(nPercent);
            }//if
        }
    }//class
}//namespace

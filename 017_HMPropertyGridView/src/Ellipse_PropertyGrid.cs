/*
 * Edits one ellipse shape through a property panel: setobject copies the shape's position, size,
 * angles, outline and hatch flags and vision template list into the controls, and SetValue writes
 * the numeric boxes back to the shape. The check boxes change the shape at once, without waiting
 * for SetValue. The hatch buttons wrap their changes in undo actions for the view's action
 * manager. The template list view and temp_VisionTemplateList are kept in step by the ItemChecked
 * handler. Coordinates are shown either as an absolute location or as a relative offset. That mode
 * is shared with the rest of the program through GlobalManager.HM_GlobalData.m_SetPosStyle.
 * setobject must run before any handler, because every handler dereferences the ellipse field.
 */
using System;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using System.Collections.Generic;
using Lorderia.Framework.Hatch;
using HM_BLL_Action;
using HM_PropertyGridView.HM_PropertyGrid;
using DrataTix;
using DevComponents.Editors;
using NumericTextBox;
using System.Drawing;

namespace HM_PropertyGridView
{
    public partial class Ellipse_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// The shape being edited. Most handlers cast it to HM_Ellipse2D, so it must be that type
        /// and must be set by setobject before any handler or SetValue runs.
        /// </summary>
        private LorderiaShape ellipse;

        /// <summary>
        /// A scratch value that the template loops reuse: its three fields are overwritten before
        /// each Add or Insert into temp_VisionTemplateList.
        /// </summary>
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();

        //保存临时模板列表数据，以具备在视觉匹配的过程中选中视觉模板
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();

        //框架相对视觉匹配出来的位置的偏移值
        Point BackImageLocPoint = new Point(0, 0);
        /// <summary>
        /// Written only through the out parameters of DoMatchProcess in the ItemChecked handler,
        /// together with BackImageLocPoint.
        /// </summary>
        double dBackImageLocAngle = 0;
        System.Drawing.Bitmap CapImageDlg;//保存从CCD中获取的图

        /// <summary>
        /// The vision template tab starts hidden in the designer and is shown here only when the
        /// global vision authority flag is set.
        /// </summary>
        public Ellipse_PropertyGrid()
        {
            InitializeComponent();
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                tabItem_VisionTemplateProperty.Visible = false;
            }
        }
    
        private void Ellipse_PropertyGrid_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape getobject()
        {
            return ellipse;
        }
        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="lorderia"></param>
        public override void setobject(LorderiaShape lorderia)
        {
            ellipse = lorderia;
            // Takes a working copy of the shape's template list. The ItemChecked handler and
            // SetValue edit this copy and then assign it back to the shape.
            temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(ellipse.VisionTemplateDataList);
            ((HM_Ellipse2D)ellipse).RefreshLocationSystem();

            // Mode 0 is absolute: the boxes show the current location. Any other value is
            // relative: the boxes show a zero offset, which SetValue adds to the location.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
               buttonX_SetPosStyle.Text = PropertyResource.绝对坐标;
               numeric_X.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationX;
               numeric_Y.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationY;

            }
            else
            {
               buttonX_SetPosStyle.Text = PropertyResource.相对坐标;
               numeric_X.TextBoxValue = 0;
               numeric_Y.TextBoxValue = 0;
            }
            numeric_Major.TextBoxValue = (float)((HM_Ellipse2D)ellipse).MajorLength;
            numeric_MinorMajor.TextBoxValue = (float)((HM_Ellipse2D)ellipse).RatioMinorMajor;
            numeric_Angle.TextBoxValue = (float)((HM_Ellipse2D)ellipse).StartAngle;
            numeric_MarkAngle.TextBoxValue = (float)((HM_Ellipse2D)ellipse).StartMarkAngle;
            //设置轮廓线与轮廓线和填充后分 
            checkBox_OutLine.Checked = ellipse.OutLine;
            // Setting Checked raises the CheckedChanged handlers, which write the same value
            // straight back to the shape.
            checkBox_HatchLine.Checked = ellipse.HatchLine;

            // The two radio-style boxes are given opposite states, so exactly one of them shows as
            // checked for the current bMarkOutLineFirst value.
            checkBox_OutLineFirst.Checked = ellipse.bMarkOutLineFirst;
            checkBox_HatchFirst.Checked = !ellipse.bMarkOutLineFirst;
            //显示列表视觉模板信息
            listView_VisionTemplateList.Clear();
            if (ellipse.VisionTemplateDataList.Count > 0)
            {
                // The list view is refilled only when the shape has templates. With none, it
                // stays empty.
                listView_VisionTemplateList.BeginUpdate();
                for (int nTempCnt = 0; nTempCnt < ellipse.VisionTemplateDataList.Count; nTempCnt++)
                {
                    ListViewItem item = new ListViewItem(ellipse.VisionTemplateDataList[nTempCnt].strTemplateName);
                    // Selected and Checked are both taken from the stored bSelected flag, so the
                    // saved choice shows as both highlighted and ticked.
                    item.Selected = ellipse.VisionTemplateDataList[nTempCnt].bSelected;
                    item.Checked = ellipse.VisionTemplateDataList[nTempCnt].bSelected;
                    listView_VisionTemplateList.Items.Add(item);
                }
                listView_VisionTemplateList.EndUpdate();
            }
        }

        // 进行控件赋值
        public override void SetValue()
        {
            // The mode is read from the button text, not from the global flag. Both branches pass
            // RefreshCenter the displacement that was applied.
            double x_Offset, y_Offset;
            if (buttonX_SetPosStyle.Text == PropertyResource.绝对坐标)
            {
                // Absolute example: location (10,5) with boxes (12,5) gives offset (2,0), a new
                // location of (12,5) and RefreshCenter(2,0).
                x_Offset = (double)numeric_X.TextBoxValue - ((HM_Ellipse2D)ellipse).LocationX;
                y_Offset = (double)numeric_Y.TextBoxValue - ((HM_Ellipse2D)ellipse).LocationY;

                ((HM_Ellipse2D)ellipse).LocationX = (double)numeric_X.TextBoxValue;
                ((HM_Ellipse2D)ellipse).LocationY = (double)numeric_Y.TextBoxValue;
                ((HM_Ellipse2D)ellipse).RefreshCenter(x_Offset, y_Offset);
            }
            else
            {
                // Relative example: location (10,5) with boxes (3,-1) gives a new location of
                // (13,4), and the boxes themselves are the offset (3,-1).
                x_Offset = (double)numeric_X.TextBoxValue;
                y_Offset = (double)numeric_Y.TextBoxValue;

                ((HM_Ellipse2D)ellipse).LocationX = ((HM_Ellipse2D)ellipse).LocationX + (double)numeric_X.TextBoxValue;
                ((HM_Ellipse2D)ellipse).LocationY = ((HM_Ellipse2D)ellipse).LocationY + (double)numeric_Y.TextBoxValue;
                ((HM_Ellipse2D)ellipse).RefreshCenter(x_Offset, y_Offset);
            }

           ((HM_Ellipse2D)ellipse).MajorLength = numeric_Major.TextBoxValue;
           ((HM_Ellipse2D)ellipse).StartAngle = numeric_Angle.TextBoxValue;
           ((HM_Ellipse2D)ellipse).RatioMinorMajor = numeric_MinorMajor.TextBoxValue;
           ((HM_Ellipse2D)ellipse).StartMarkAngle = (double)numeric_MarkAngle.TextBoxValue;

           //重新计算更新后实体形状的范围
           ellipse.FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());

           // After applying, the boxes are reloaded. In relative mode they return to 0, so
           // applying again does not move the shape a second time.
           if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
           {
               buttonX_SetPosStyle.Text = PropertyResource.绝对坐标;
               numeric_X.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationX;
               numeric_Y.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationY;
           }
           else
           {
               buttonX_SetPosStyle.Text = PropertyResource.相对坐标;
               numeric_X.TextBoxValue = 0;
               numeric_Y.TextBoxValue = 0;
           }
           // Set here after the geometry change, just as buttonHatch_Click sets it after the
           // patterns change.
           ellipse.IsCalHatchDate = true;
            
            //显示列表视觉模板信息
           if (listView_VisionTemplateList.Items.Count > 0)
            {
                // The list is rebuilt from the list view's order, so nTemplateIndex equals the
                // item's position. The bSelected state comes from the item's Checked state.
                if (temp_VisionTemplateList.Count > 0)
                {
                    // The list is rebuilt from the list view's order, names and check states. When
                    // the list view is empty, the shape's template list is left untouched.
                    temp_VisionTemplateList.Clear();
                }
                for (int nTempCnt = 0; nTempCnt < listView_VisionTemplateList.Items.Count; nTempCnt++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[nTempCnt].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[nTempCnt].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = nTempCnt;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // The shape receives the rebuilt list. Its indexes now match the list view's
                // positions.
                ellipse.VisionTemplateDataList = temp_VisionTemplateList;
            }
        }

        /// <summary>
        /// 填充按键的事件
        /// </summary>
        /// <param name="sender">按键Sender</param>
        /// <param name="e">按键事件</param>
        private void buttonHatch_Click(object sender, System.EventArgs e)
        {
            List<HatchPattern> hatchs = new List<HatchPattern>();

            // The dialog is pre-filled with each of the shape's current patterns, in order.
            OblaTia.Interface.I_UI_FillForm fillpattern = new OblaTia.Interface.I_UI_FillForm();
            hatchs = ellipse.PatternDataList;
            for (int i = 0; i < hatchs.Count; i++)
            {
                fillpattern.PatternList.Add(hatchs[i]);
            }
            int State = 1;
            // The dialog opens with argument 1 when the shape has no patterns and 0 when it has
            // some. A return value of 0 (OK) means the result is accepted.
            if(0==hatchs.Count)
            {
                State = fillpattern.ShowDialog(1);
            }
            else
            {
                State = fillpattern.ShowDialog(0);
            }
            // A state of 0 accepts the result. The old state is recorded before the patterns are
            // cleared and replaced, and the new state after, so the action registered with the
            // view can undo or redo the change.
            if (0 == State)
            {
                List<LorderiaShape> RedoObjectslist = new List<LorderiaShape>();
                RedoObjectslist.Add(ellipse);
                HM_BLL_Action.Action_Hatch action_hatch = new HM_BLL_Action.Action_Hatch();
                action_hatch.SetOldState(RedoObjectslist);

                ellipse.ClearHatchPatternList();
                ellipse.PatternDataList = fillpattern.PatternList;
                ellipse.IsCalHatchDate = true;

                action_hatch.SetNewState(RedoObjectslist);
                HM_BLL_Action.Action_Base action_hatch1 = action_hatch;
                action_hatch1.SetView(m_view);
                m_view.GetActionManager().AddAction(ref action_hatch1);
            }
            else
            {
                // Any other dialog result leaves the shape and the undo history unchanged.
                return;
            }

        }

        /// <summary>
        /// 删除填充按键的事件
        /// </summary>
        /// <param name="sender">按键Sender</param>
        /// <param name="e">按键事</param>
        private void button_DeleHatch_Click(object sender, System.EventArgs e)
        {
            // Uses the same undo wrapping as buttonHatch_Click, but runs with no dialog. It
            // replaces the patterns with an empty list, and it also refreshes the view.
            List<LorderiaShape> RedoObjectslist = new List<LorderiaShape>();
            RedoObjectslist.Add(ellipse);
            HM_BLL_Action.Action_Hatch action_hatch = new HM_BLL_Action.Action_Hatch();
            action_hatch.SetOldState(RedoObjectslist);

            ellipse.ClearHatchPatternList();
            ellipse.PatternDataList = new List<HatchPattern>();

            action_hatch.SetNewState(RedoObjectslist);
            HM_BLL_Action.Action_Base action_hatch1 = action_hatch;
            action_hatch1.SetView(m_view);
            m_view.GetActionManager().AddAction(ref action_hatch1);
            m_view.Refresh();
        }

        /// <summary>
        /// The outline flag follows the box at once, so no SetValue call is needed for it.
        /// </summary>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OutLine.Checked)
            {
                ellipse.OutLine = true;
            }
            else
            {
                ellipse.OutLine = false;
            }
        }

        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_HatchLine.Checked)
            {
                ellipse.HatchLine = true;
            }
            else
            {
                ellipse.HatchLine = false;
            }
        }

        /// <summary>
        /// This handler and checkBox_HatchFirst_CheckedChanged both write bMarkOutLineFirst from
        /// opposite boxes, so whichever event fires last sets the value. When the boxes are in
        /// opposite states, both give the same result.
        /// </summary>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            ellipse.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            ellipse.bMarkOutLineFirst = !(checkBox_HatchFirst.Checked);        
        }

        /// <summary>
        /// MultiSelect is false in the designer, so this branch runs whenever an item is selected.
        /// It checks that item, which raises ItemChecked, so a click selects and checks a template
        /// in one step.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(listView_VisionTemplateList.SelectedItems.Count <= 0 || listView_VisionTemplateList.MultiSelect))
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// 视觉模板索引自动匹配选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Checking one item unchecks every other checked item, so at most one template stays
            // checked. Each unchecking re-enters this handler through its else branch.
            if (e.Item.Checked)
            {
                try
                {
                    foreach (ListViewItem item in listView_VisionTemplateList.CheckedItems)
                    {
                        if (item != e.Item)
                        {
                            item.Checked = false;
                            item.Selected = false;
                        }
                        
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                e.Item.Selected = true;
                //进行视觉模板匹配
                if ((dlgCameraSetting != null) && (m_InterfaceVisionMatch != null))
                {
                     CapImageDlg = dlgCameraSetting.CatchBitmap();
                    m_InterfaceVisionMatch.DoMatchProcess(ellipse.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            //遍历并更新EtlShape图形中保存的视觉模板数据
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                for (int nTempCnt = 0; nTempCnt < listView_VisionTemplateList.CheckedItems.Count; nTempCnt++)
                {
                    for (int Cnt = 0; Cnt < ellipse.VisionTemplateDataList.Count; Cnt++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[nTempCnt].Text != ellipse.VisionTemplateDataList[Cnt].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = ellipse.VisionTemplateDataList[Cnt].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = Cnt;
                            temp_VisionTemplateList.RemoveAt(Cnt);
                            temp_VisionTemplateList.Insert(Cnt, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[nTempCnt].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = Cnt;
                            // Example: with templates A, B and C and B checked, the entries become
                            // A false, B true and C false. The shape's model data is then taken
                            // from the matcher's list at index 1.
                            temp_VisionTemplateList.RemoveAt(Cnt);
                            temp_VisionTemplateList.Insert(Cnt, temp_strVisionTemplateData);
                            if (m_InterfaceVisionMatch != null)
                            {
                                ellipse.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[Cnt];
                            }
                        }
                    }
                }
            }
            else
            {
                // When nothing is checked, every entry is marked unselected. Entries are replaced
                // in place when the working list has as many entries as the list view, and
                // appended otherwise.
                for (int nTempCnt = 0; nTempCnt < ellipse.VisionTemplateDataList.Count; nTempCnt++)
                {
                    temp_strVisionTemplateData.strTemplateName = ellipse.VisionTemplateDataList[nTempCnt].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = nTempCnt;
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(nTempCnt);
                        temp_VisionTemplateList.Insert(nTempCnt, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }
            // The shape receives the working list after every check change, not only when SetValue
            // runs.
            ellipse.VisionTemplateDataList = temp_VisionTemplateList;
        }

        /// <summary>
        /// 设置坐标相对某一方位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // After the dialog returns OK, the location is recomputed and the boxes are refreshed
            // for the current mode: the new location in absolute mode, or a zero offset in
            // relative mode.
            SetPosSystem dlg = new SetPosSystem();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ((HM_Ellipse2D)ellipse).RefreshLocationSystem();
                if (buttonX_SetPosStyle.Text == PropertyResource.绝对坐标)
                {
                    numeric_X.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationX;
                    numeric_Y.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationY;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }
        }

        #region 设置相对位置的显示坐标
        /// <summary>
        /// 绝对坐标按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            // Switches between the two modes and stores the choice in the global m_SetPosStyle.
            // setobject reads that value for the next shape, and SetValue reads it after applying.
            // Switching to relative mode zeroes the boxes, and switching to absolute mode shows
            // the current location.
            if (buttonX_SetPosStyle.Text == PropertyResource.绝对坐标)
            {
                buttonX_SetPosStyle.Text = PropertyResource.相对坐标;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource.绝对坐标;
                numeric_X.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_Ellipse2D)ellipse).LocationY;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
        #endregion
    }
}

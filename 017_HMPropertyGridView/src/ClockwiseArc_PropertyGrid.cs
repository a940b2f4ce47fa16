/*
 * Edits one clockwise arc shape through the controls built in the designer part. setobject stores
 * the shape, which is cast to HM_clockwiseArc2D, and copies its radius, angles, location, outline
 * and hatch flags and vision template list into the controls. SetValue writes the numeric fields
 * back and then reloads them. The hatch buttons record an Action_Hatch with m_view's action
 * manager around each pattern change, while the check boxes write their flags straight to the
 * shape. The position mode is held twice: in the text of buttonX_SetPosStyle and in
 * GlobalManager.HM_GlobalData.m_SetPosStyle (0 for machine position, any other value for
 * relative). setobject has to run before any handler, because every handler uses clockwiseArc.
 */
using System;
using System.Collections.Generic;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using HM_BLL_Action;
using DrataTix;

namespace HM_PropertyGridView
{
    public partial class ClockwiseArc_PropertyGrid : HM_PropertyGridView.PropertyGrid
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClockwiseArc_PropertyGrid()
        {
            // InitializeComponent must come first because it creates
            // tabItem_VisionTemplateProperty. The designer hides that tab, and only the
            // constructor can show it.
            InitializeComponent();
            // The vision tab's visibility is decided once, at construction. A later change to
            // bAuthorty_Vision does not show or hide the tab on an existing instance.
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                tabItem_VisionTemplateProperty.Visible = false;
            }
        }

        /// <summary>
        /// 重载父类函数，返回clockwiseArc对象
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape getobject()
        {
            // Returns whatever setobject last stored, which is null before the first call.
            return clockwiseArc;
        }

        /// <summary>
        /// 重载父类函数，设置clockwiseArc对象
        /// </summary>
        /// <returns></returns>
        public override void setobject(LorderiaShape lorderia)
        {
            // RefreshLocationSystem runs before LocationX and LocationY are read, so the shown
            // location comes from the refreshed state.
            clockwiseArc = lorderia;
            ((HM_clockwiseArc2D)clockwiseArc).RefreshLocationSystem();
            // The casts to float are needed because NumericTextBox.TextBoxValue is a float, as the
            // designer's 0F defaults show.
            numeric_Radius.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).Radius;
            numeric_StartAngle.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).StartAngle;
            numeric_SweepAngle.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).SweepAngle;

            // In machine mode (m_SetPosStyle 0) the fields show the absolute location. In relative
            // mode they show 0 and act as offsets that SetValue adds. For example, with the
            // location at (10, 5), entering 2 and -1 in relative mode moves the shape to (12, 4).
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.MachinePosition;
                numeric_X.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationY;

            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.RelativePosition;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;        
            }

            // Setting Checked here can fire the CheckedChanged handlers. They only write the same
            // values back onto the shape.
            checkBox_OutLine.Checked = clockwiseArc.OutLine;
            checkBox_HatchLine.Checked = clockwiseArc.HatchLine;

            // The two radio-style boxes are set to opposite values so that exactly one is on.
            // Their handlers map back to the same bMarkOutLineFirst flag: one uses Checked, the
            // other uses !Checked.
            checkBox_OutLineFirst.Checked = clockwiseArc.bMarkOutLineFirst;
            checkBox_HatchFirst.Checked = !(clockwiseArc.bMarkOutLineFirst);

            //视觉对比方式
            this.listView_VisionTemplateList.Clear();
            // A shape with no templates leaves the list view empty, and SetValue then skips
            // rebuilding the template list.
            if (clockwiseArc.VisionTemplateDataList.Count > 0)
            {
                // The list view is cleared first and refilled only when the shape has templates.
                // BeginUpdate and EndUpdate stop a repaint for every added row.
                listView_VisionTemplateList.BeginUpdate();

                for (int i = 0; i < clockwiseArc.VisionTemplateDataList.Count; i++)
                {
                    // The row text is the template name. Both the row's selection and its check
                    // box follow bSelected.
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(clockwiseArc.VisionTemplateDataList[i].strTemplateName);
                    item.Selected = clockwiseArc.VisionTemplateDataList[i].bSelected;
                    item.Checked = clockwiseArc.VisionTemplateDataList[i].bSelected;
                    listView_VisionTemplateList.Items.Add(item);
                }
                listView_VisionTemplateList.EndUpdate();
            }

        }

        /// <summary>
        /// 重载父类函数，设置对象状态
        /// </summary>
        /// <returns></returns>
        public override void SetValue()
        {
            // The mode is read from the button text, not from m_SetPosStyle. The two agree because
            // buttonX_SetPosStyle_Click and the reload step below always set them together.
            if (this.buttonX_SetPosStyle.Text == PropertyResource.MachinePosition)
            {
                ((HM_clockwiseArc2D)clockwiseArc).LocationX = numeric_X.TextBoxValue;
                ((HM_clockwiseArc2D)clockwiseArc).LocationY = numeric_Y.TextBoxValue;                

            }
            else
            {
                ((HM_clockwiseArc2D)clockwiseArc).LocationX += numeric_X.TextBoxValue;
                ((HM_clockwiseArc2D)clockwiseArc).LocationY += numeric_Y.TextBoxValue;                
            }

            ((HM_clockwiseArc2D)clockwiseArc).Radius = numeric_Radius.TextBoxValue;
            ((HM_clockwiseArc2D)clockwiseArc).StartAngle = numeric_StartAngle.TextBoxValue;
            ((HM_clockwiseArc2D)clockwiseArc).SweepAngle = numeric_SweepAngle.TextBoxValue;
            // FindExtents is called only after the location, radius and both angles are written,
            // so it sees the new geometry.
            clockwiseArc.FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());

            // In relative mode the offset fields go back to 0. Without this, a second SetValue
            // would add the same offset again; for example, 2 and -1 applied twice would move (10,
            // 5) to (14, 3).
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.MachinePosition;
                numeric_X.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationY;

            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.RelativePosition;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;        
            }

            // The shape is flagged after its geometry changes. buttonHatch_Click sets the same
            // flag after it replaces the patterns.
            clockwiseArc.IsCalHatchDate = true;

            //视觉对比方式
            if (listView_VisionTemplateList.Items.Count>0)
            {

                // temp_VisionTemplateList is a field that ItemChecked also fills. It is emptied
                // here so that those earlier entries are not kept alongside the rows added below.
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                // Rebuilds the template list from the list view in row order. nTemplateIndex is
                // the row position, and bSelected comes from the row's check box.
                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;

                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;

                    temp_strVisionTemplateData.nTemplateIndex = i;

                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }

                // GetRange returns a new list, so later Clear or Insert calls on
                // temp_VisionTemplateList do not change the list the shape holds.
                clockwiseArc.VisionTemplateDataList = temp_VisionTemplateList.GetRange(0, temp_VisionTemplateList.Count);
                
            }
        }

        #region private      

        /// <summary>
        /// 点击填充按钮，设置填充属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            // This empty list is replaced at once by the shape's own PatternDataList.
            List<Lorderia.Framework.Hatch.HatchPattern> temp_patternList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            OblaTia.Interface.I_UI_FillForm dlg = new OblaTia.Interface.I_UI_FillForm();
            temp_patternList = clockwiseArc.PatternDataList;
            for (int i = 0; i < temp_patternList.Count; i++)
            {
                // Copying the patterns into the dialog's own list makes the dialog open with the
                // shape's current patterns.
                dlg.PatternList.Add(temp_patternList[i]);
            }
            // The initial 1 is always overwritten, because both branches assign the dialog's
            // result.
            int nResult = 1;
            if (0 == temp_patternList.Count)
            {
                // Passes 1 only when the shape has no fill patterns yet.
                nResult = dlg.ShowDialog(1);
            }
            else
            {
                nResult = dlg.ShowDialog(0);
            }

            // A result of 1 leaves the shape unchanged. Any other result replaces its patterns and
            // records an undo step.
            if (1 != nResult)
            {
                List<LorderiaShape> LORDERIAEntities = new List<LorderiaShape>();
                LORDERIAEntities.Add(clockwiseArc);

                Action_Hatch action_HatchProperty = new Action_Hatch();
                // The old state has to be captured before ClearHatchPatternList, and the new state
                // after the assignment, so the action holds both sides of the change.
                action_HatchProperty.SetOldState(LORDERIAEntities);

                //清除文件中原来的保存参数
                clockwiseArc.ClearHatchPatternList();

                // The shape takes the dialog's PatternList object itself, not a copy.
                clockwiseArc.PatternDataList = dlg.PatternList;

                //更新基本信息
                clockwiseArc.IsCalHatchDate = true;

                action_HatchProperty.SetNewState(LORDERIAEntities);

                // SetView is called before AddAction, which takes the action by ref.
                Action_Base action = action_HatchProperty;
                action.SetView(m_view);

                //添加新动作
                m_view.GetActionManager().AddAction(ref action);
            }
        }


        /// <summary>
        /// 点击删除填充按钮，删除填充属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            // Deleting uses the same old-state, change, new-state, record order as
            // buttonHatch_Click, but with no dialog and no condition. Unlike buttonHatch_Click, it
            // also refreshes the view.
            List<LorderiaShape> LORDERIAEntities = new List<LorderiaShape>();
            LORDERIAEntities.Add(clockwiseArc);

            Action_Hatch action_HatchProperty = new Action_Hatch();
            action_HatchProperty.SetOldState(LORDERIAEntities);
            clockwiseArc.ClearHatchPatternList();

            // An empty list, not null, is stored. A later buttonHatch_Click therefore sees a count
            // of 0 and opens the dialog with 1.
            clockwiseArc.PatternDataList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            action_HatchProperty.SetNewState(LORDERIAEntities);

            Action_Base action = action_HatchProperty;
            action.SetView(m_view);

            //添加新动作
            m_view.GetActionManager().AddAction(ref action);

            m_view.Refresh();
        }

        /// <summary>
        /// 复选框改变，轮廓标刻属性改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            // The flag takes effect on the shape immediately, without SetValue and without an undo
            // action.
            if (checkBox_OutLine.Checked)
            {
                clockwiseArc.OutLine = true;
            }
            else
            {
                clockwiseArc.OutLine = false;
            }

        }

        /// <summary>
        /// 复选框改变，线条标刻属性改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            // Like the outline box, this writes HatchLine immediately and records no undo action.
            if (checkBox_HatchLine.Checked)
            {
                clockwiseArc.HatchLine = true;
            }
            else
            {
                clockwiseArc.HatchLine = false;
            }
        }

        /// <summary>
        /// 复选框，轮廓优先标刻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            // When the radio pair switches, both handlers can run. Each one derives the same flag
            // value, so their order does not matter.
            clockwiseArc.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        /// <summary>
        /// 复选框， 线优先标刻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            // The value is inverted so that checking "hatch first" clears bMarkOutLineFirst.
            clockwiseArc.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;

        }

        /// <summary>
        /// 视觉对比方式列表中改变项发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is false in the designer, so selecting a row always checks it. That
            // raises ItemChecked, which makes the check single-choice.
            if ((listView_VisionTemplateList.SelectedItems.Count > 0) && (!listView_VisionTemplateList.MultiSelect))
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// 视觉对比方式列表中改变项发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_VisionTemplateList_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // Checking one row unchecks and deselects every other checked row. Each of those
            // unchecks raises ItemChecked again and runs the else branch for that row.
            if (e.Item.Checked)
            {
                try
                {
                    // Any exception thrown while walking CheckedItems is shown in a message box,
                    // and the handler then continues.
                    foreach (System.Windows.Forms.ListViewItem item in listView_VisionTemplateList.CheckedItems)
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
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                e.Item.Selected = true;

                // A match runs only when both base-class members, the camera dialog and the match
                // interface, are set. Its results go into BackImageLocPoint and
                // dBackImageLocAngle.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    m_InterfaceVisionMatch.DoMatchProcess(clockwiseArc.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }
            // For each checked row, every shape template j is written at index j, with bSelected
            // true only where the names match. For example, with templates A, B and C and only B
            // checked, the entries become A false, B true and C false.
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < clockwiseArc.VisionTemplateDataList.Count; j++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[i].Text != clockwiseArc.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = clockwiseArc.VisionTemplateDataList[j].strTemplateName;

                            temp_strVisionTemplateData.bSelected = false;

                            temp_strVisionTemplateData.nTemplateIndex = j;

                            // An entry already at j is replaced; otherwise the entry is added at j.
                            if (j < temp_VisionTemplateList.Count)
                            {
                                temp_VisionTemplateList.RemoveAt(j);
                            }
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[i].Text;

                            temp_strVisionTemplateData.bSelected = true;

                            temp_strVisionTemplateData.nTemplateIndex = j;

                            if (j < temp_VisionTemplateList.Count)
                            {
                                temp_VisionTemplateList.RemoveAt(j);
                            }
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                            if (m_InterfaceVisionMatch != null)
                            {
                                // This reads the model at the same index j, so the match
                                // interface's list is expected to follow the shape's template
                                // order.
                                clockwiseArc.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                            }
                        }
                    }
                }
            }
            else
            {
                // With nothing checked, every template is stored with bSelected false.
                for (int i = 0; i < clockwiseArc.VisionTemplateDataList.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = clockwiseArc.VisionTemplateDataList[i].strTemplateName;

                    temp_strVisionTemplateData.bSelected = false;

                    temp_strVisionTemplateData.nTemplateIndex = i;

                    // The entries are replaced in place only when the list already has one per
                    // row. Otherwise they are appended; for example, an empty list with 3
                    // templates gains 3 entries.
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(i);
                        temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }

            // As in SetValue, the shape receives a copy of the list, not the shared field.
            clockwiseArc.VisionTemplateDataList = temp_VisionTemplateList.GetRange(0, temp_VisionTemplateList.Count);

        }


        /// <summary>
        /// 点击设置位置按钮，设置位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // Only an OK result reloads the location fields; any other result leaves them as they
            // are.
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem dlg = new HM_PropertyGrid.SetPosSystem();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((HM_clockwiseArc2D)clockwiseArc).RefreshLocationSystem();
                // This keeps the same display rule as setobject: absolute values in machine mode,
                // zeroed offsets in relative mode.
                if (this.buttonX_SetPosStyle.Text == PropertyResource.MachinePosition)
                {
                    numeric_X.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationX;
                    numeric_Y.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationY;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }

        }


        /// <summary>
        /// 点击设置坐标系按钮，设置坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            // Switches between the two modes and updates m_SetPosStyle. Later setobject calls, on
            // this grid or any other that reads GlobalManager, then open in the same mode.
            if (this.buttonX_SetPosStyle.Text == PropertyResource.MachinePosition)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.RelativePosition;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.MachinePosition;
                numeric_X.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_clockwiseArc2D)clockwiseArc).LocationY;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }

        }

        /// <summary>
        /// Held as LorderiaShape but cast to HM_clockwiseArc2D throughout. setobject must receive that
        /// type, or the casts throw InvalidCastException.
        /// </summary>
        private LorderiaShape clockwiseArc;

        /// <summary>
        /// Holds the latest camera frame captured in ItemChecked, which is passed to
        /// DoMatchProcess.
        /// </summary>
        private System.Drawing.Bitmap CapImageDlg;
        /// <summary>
        /// Receives the location output of DoMatchProcess. dBackImageLocAngle below receives the
        /// angle.
        /// </summary>
        private System.Drawing.Point BackImageLocPoint = new System.Drawing.Point(0, 0);
        private double dBackImageLocAngle = 0;

        #endregion


    }
}

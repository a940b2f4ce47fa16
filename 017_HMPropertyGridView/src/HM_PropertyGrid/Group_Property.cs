/*
 * Edits a group shape's properties, with the group cast to DrataTix.HM_Group throughout: position,
 * size, outline and hatch flags, mark order, hatch patterns and the vision template choice.
 * setobject stores the group and loads every control from it, so it must run before any handler,
 * since all of them use the group without a null check. Position and size reach the group only
 * when SetValue runs, while the check boxes, the lock button and the template list write to the
 * group at once. The two hatch buttons wrap their edits in an Action_Hatch, capturing old state
 * before the change and new state after, and register it with the view's action manager. The
 * position mode, absolute or relative, is shared with other editors through
 * GlobalManager.HM_GlobalData.m_SetPosStyle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Hatch;
using OblaTia.Interface;
using System.Collections;
using HM_BLL_Action;


namespace HM_PropertyGridView.HM_PropertyGrid
{
    /// <summary>
    /// 组属性
    /// </summary>
    public partial class Group_Property : PropertyGrid
    {
        #region 窗口事件
        /// <summary>
        /// These two flags record which size box the user last typed into, and the KeyPress
        /// handlers keep at most one of them true; the TextChanged handlers act only for the box
        /// whose flag is set.
        /// </summary>
        private bool m_HeightChange = false;
        private bool m_WidthChange = false;
        #endregion

        #region 公共变量
        /// <summary>
        /// Scratch value filled field by field before each Add or Insert, plus the working list
        /// that SetValue and the template handlers build before copying it into the group.
        /// </summary>
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();

        /// <summary>
        /// Receive the out results of DoMatchProcess when a template is checked; nothing else in
        /// this class reads them.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0.0;
        #endregion

        /// <summary>
        /// Shape being edited, set by setobject; every handler casts it to DrataTix.HM_Group, so
        /// any other shape type would throw InvalidCastException there.
        /// </summary>
        private Lorderia.Framework.Shapes.LorderiaShape group;

        /// <summary>
        /// Last bitmap captured from the camera dialog, passed to the matcher.
        /// </summary>
        private System.Drawing.Bitmap CapImageDlg;

        /// <summary>
        /// 组属性
        /// </summary>
        public Group_Property()
        {
            InitializeComponent();

            // The vision template tab is shown or hidden once, at construction, from the global
            // vision permission flag.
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
        /// 获取对象
        /// </summary>
        /// <returns></returns>
        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            return group;
        }
        /// <summary>
        /// 设置组属性
        /// </summary>
        /// <param name="lorderia"></param>
        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            group = lorderia;
            // The cast throws if the shape is not an HM_Group; RefreshLocationSystem runs before
            // X, Y, Width and Height are read into the boxes.
            DrataTix.HM_Group hm_group = (DrataTix.HM_Group)group;
            hm_group.RefreshLocationSystem();
            // Mode 0 is absolute, and the boxes show the group's X and Y. Any other mode is
            // relative, and the boxes start at 0 and hold an offset. The button text set here is
            // what SetValue and the other handlers compare against later, not the global value.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)hm_group.X;
                numeric_Y.TextBoxValue = (float)hm_group.Y;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            numeric_Height.TextBoxValue = (float)hm_group.Height;
            numeric_Width.TextBoxValue = (float)hm_group.Width;
            checkBox_OutLine.Checked = group.OutLine;
            checkBox_HatchLine.Checked = group.HatchLine;
            // The two radio-style boxes get opposite values so one of them shows as chosen.
            checkBox_OutLineFirst.Checked = group.bMarkOutLineFirst;
            checkBox_HatchFirst.Checked = !group.bMarkOutLineFirst;
            // The lock image mirrors EqualFlag, which controls whether width and height scale
            // together.
            if (!hm_group.EqualFlag)
            {
                buttonX_Lock.Image = Properties.Resources.Unlock;
            }
            else
            {
                buttonX_Lock.Image = Properties.Resources.Lock;
            }

            // One row per template, in the group's list order, with both Selected and Checked
            // taken from bSelected; SetValue relies on that order when it renumbers the entries.
            listView_VisionTemplateList.Clear();
            if (group.VisionTemplateDataList.Count > 0)
            {
                listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < group.VisionTemplateDataList.Count; i++)
                {
                    ListViewItem item = new ListViewItem(group.VisionTemplateDataList[i].strTemplateName);
                    item.Selected = group.VisionTemplateDataList[i].bSelected;
                    item.Checked = group.VisionTemplateDataList[i].bSelected;
                    listView_VisionTemplateList.Items.Add(item);
                }
                listView_VisionTemplateList.EndUpdate();
            }
        }
        /// <summary>
        /// 设置组值
        /// </summary>
        public override void SetValue()
        {
            try
            {
                // Absolute mode replaces X and Y. Relative mode adds the box values, so with X =
                // 10 and 5 in the box the group moves to 15; calling again with the box unchanged
                // moves it to 20.
                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    ((DrataTix.HM_Group)group).X = (double)numeric_X.TextBoxValue;
                    ((DrataTix.HM_Group)group).Y = (double)numeric_Y.TextBoxValue;
                }
                else
                {
                    ((DrataTix.HM_Group)group).X = (((DrataTix.HM_Group)group).X + (double)numeric_X.TextBoxValue);
                    ((DrataTix.HM_Group)group).Y = (((DrataTix.HM_Group)group).Y + (double)numeric_Y.TextBoxValue);
                }
                ((DrataTix.HM_Group)group).Height = (double)numeric_Height.TextBoxValue;
                ((DrataTix.HM_Group)group).Width = (double)numeric_Width.TextBoxValue;
            }
            catch (System.Exception)
            {
                // Any exception from the setters ends the method here, so the hatch flag and
                // template list below are left as they were.
                MessageBox.Show(PropertyResource._1);
                return;
            }

            // Reached only after all four geometry writes succeed.
            group.IsCalHatchDate = true;

            // With no rows in the list view, the group's template list is left untouched.
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    // Each entry's index is its row position and its selection comes from the
                    // row's check box.
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // The group gets its own copy, so later edits to temp_VisionTemplateList do not
                // change it.
                group.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
        }

        /// <summary>
        /// 设置填充
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the group's current patterns. It opens with argument 1
            // when the group has none and 0 otherwise, and a result of 1 leaves the group
            // unchanged.
            List<HatchPattern> patternList = new List<HatchPattern>();
            I_UI_FillForm dlg = new I_UI_FillForm();
            // patternList now refers to the group's own list, so the loop copies the group's
            // patterns into the dialog.
            patternList = group.PatternDataList;
            for (int i = 0; i < patternList.Count; i++)
            {
                dlg.PatternList.Add(patternList[i]);
            }
            int result = 1;
            if (0 == patternList.Count)
            {
                result = (int)dlg.ShowDialog(1);
            }
            else
            {
                result = (int)dlg.ShowDialog(0);
            }

            if (1 != result)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> lorderiaShapeList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                lorderiaShapeList.Add(group);
                HM_BLL_Action.Action_Hatch action_hatch = new HM_BLL_Action.Action_Hatch();
                // Old state must be captured before ClearHatchPatternList, and new state after the
                // dialog's list is assigned, so that undo can restore the earlier patterns.
                action_hatch.SetOldState(lorderiaShapeList);
                group.ClearHatchPatternList();
                // The group takes the dialog's list object itself, not a copy.
                group.PatternDataList = dlg.PatternList;
                group.IsCalHatchDate = true;
                action_hatch.SetNewState(lorderiaShapeList);
                Action_Base action_base = (Action_Base)action_hatch;
                action_base.SetView(m_view);
                m_view.GetActionManager().AddAction(ref action_base);
            }
        }

        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            // Only the group goes into the undo action, but the patterns are cleared on every
            // child in CircleList and OtherList as well as on the group itself. The view is
            // refreshed afterwards.
            List<Lorderia.Framework.Shapes.LorderiaShape> lorderiaShapeList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            lorderiaShapeList.Add(group);
            HM_BLL_Action.Action_Hatch action_hatch = new HM_BLL_Action.Action_Hatch();
            action_hatch.SetOldState(lorderiaShapeList);
            foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape1 in ((DrataTix.HM_Group)group).CircleList)
            {
                lorderiaShape1.ClearHatchPatternList();
            }
            foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape1 in ((DrataTix.HM_Group)group).OtherList)
            {
                lorderiaShape1.ClearHatchPatternList();
            }
            group.ClearHatchPatternList();
            // An empty list replaces the patterns, so a later hatch dialog opens with argument 1.
            group.PatternDataList = new List<HatchPattern>();
            action_hatch.SetNewState(lorderiaShapeList);
            Action_Base action_base = (Action_Base)action_hatch;
            action_base.SetView(m_view);
            m_view.GetActionManager().AddAction(ref action_base);
            m_view.Refresh();
        }
        /// <summary>
        /// 外框标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            // Applied at once, to the group and to each child in both child lists, without waiting
            // for SetValue.
            group.OutLine = checkBox_OutLine.Checked;
            foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape1 in ((DrataTix.HM_Group)group).CircleList)
            {
                lorderiaShape1.OutLine = checkBox_OutLine.Checked;
            }
            foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape1 in ((DrataTix.HM_Group)group).OtherList)
            {
                lorderiaShape1.OutLine = checkBox_OutLine.Checked;
            }
        }
        /// <summary>
        /// 填充标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            // Same propagation as the outline flag, for the hatch flag.
            group.HatchLine = checkBox_HatchLine.Checked;
            foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape1 in ((DrataTix.HM_Group)group).CircleList)
            {
                lorderiaShape1.HatchLine = checkBox_HatchLine.Checked;
            }
            foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape1 in ((DrataTix.HM_Group)group).OtherList)
            {
                lorderiaShape1.HatchLine = checkBox_HatchLine.Checked;
            }
        }

        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            // When the user typed in the height box and the lock is on, width follows at the
            // group's stored width/height ratio. For a 40 x 20 group the ratio is 2, so typing 30
            // sets width to 60. The ratio comes from the group, not the boxes, because SetValue
            // has not run yet. The Height > 0 check avoids a division by zero.
            double ratio = 1.0;
            if (!m_WidthChange && m_HeightChange)
            {
                if (group.EqualFlag)
                {
                    if (((DrataTix.HM_Group)group).Height > 0)
                    {
                        ratio = ((DrataTix.HM_Group)group).Width / ((DrataTix.HM_Group)group).Height;
                        numeric_Width.TextBoxValue = (float)(ratio * numeric_Height.TextBoxValue);
                    }
                }
            }
        }


        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            // Mirror of the height rule. For a 40 x 20 group the ratio is 0.5, so typing 80 sets
            // height to 40. The write to numeric_Height raises its TextChanged, which does nothing
            // because m_HeightChange is false, so the two boxes do not keep updating each other.
            double ratio = 1.0;
            if (m_WidthChange && !m_HeightChange)
            {
                if (group.EqualFlag)
                {
                    if (((DrataTix.HM_Group)group).Width > 0)
                    {
                        ratio = ((DrataTix.HM_Group)group).Height / ((DrataTix.HM_Group)group).Width;
                        numeric_Height.TextBoxValue = (float)(ratio * numeric_Width.TextBoxValue);
                    }
                }
            }
        }

        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires only for typing, so values set in code never change these flags.
            m_WidthChange = false;
            m_HeightChange = true;
        }

        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = true;
            m_HeightChange = false;
        }

        /// <summary>
        /// 锁定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_Lock_Click(object sender, EventArgs e)
        {
            // The image and EqualFlag are switched together and take effect on the group at once.
            if (!group.EqualFlag)
            {
                buttonX_Lock.Image = Properties.Resources.Lock;
                ((DrataTix.HM_Group)group).EqualFlag = true;
            }
            else
            {
                buttonX_Lock.Image = Properties.Resources.Unlock;
                ((DrataTix.HM_Group)group).EqualFlag = false;
            }
        }

        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio boxes write the same field; the hatch box stores the negation, so either
            // box ends with the same meaning.
            group.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            group.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;
        }

        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With single selection, selecting a row sets its Checked to its Selected state, which
            // is true, so selecting a row checks it and runs the ItemChecked handler.
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Checking a row unchecks every other checked row, so at most one stays checked. Each
            // uncheck re-enters this handler through its else branch.
            if (e.Item.Checked)
            {
                //首先消除所有的可选定
                try
                {
                    IEnumerator iter = listView_VisionTemplateList.CheckedItems.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        ListViewItem checkedItem = (ListViewItem)(iter.Current);
                        if (checkedItem != e.Item)
                        {
                            checkedItem.Checked = false;
                            checkedItem.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the loop is shown in a message box, and the handler
                    // continues.
                    MessageBox.Show(ex.Message);
                }
                //重新设置当前选择的状态
                e.Item.Selected = true;
                //识别
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    // Matching runs only when both the camera dialog and the matcher exist. It
                    // uses the group's current VisionShapeModelData and stores the location point
                    // and angle in the fields.
                    CapImageDlg = dlgCameraSetting.CatchBitmap();

                    m_InterfaceVisionMatch.DoMatchProcess(group.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            // Starts from a copy of the group's list and, for each checked row, rewrites every
            // entry with bSelected true only where the name matches. With templates A, B, C and B
            // checked, the result is A false, B true, C false, and the matcher's model at index 1
            // becomes the group's. This relies on the matcher's model list being in the same order
            // as the templates.
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(group.VisionTemplateDataList);
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < group.VisionTemplateDataList.Count; j++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[i].Text != group.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = group.VisionTemplateDataList[j].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[i].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                            if (m_InterfaceVisionMatch != null)
                            {
                                group.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                            }
                        }
                    }
                }
            }
            else
            {
                //取消选中全部都为false
                for (int j = 0; j < group.VisionTemplateDataList.Count; j++)
                {
                    // With nothing checked, every entry is rewritten as unselected. It is replaced
                    // in place when the working list has one entry per row, and appended
                    // otherwise, for example when the list is still empty.
                    temp_strVisionTemplateData.strTemplateName = group.VisionTemplateDataList[j].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = j;
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(j);
                        temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }
            // The group takes a copy of this list after every check change, checked or not.
            group.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }

        /// <summary>
        /// 设置零件位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // On OK the location system is refreshed and X and Y are reloaded for the current
            // mode. Width and height boxes are not reloaded.
            SetPosSystem setDlg = new SetPosSystem();
            if (setDlg.ShowDialog() == DialogResult.OK)
            {
                ((DrataTix.HM_Group)group).RefreshLocationSystem();
                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    numeric_X.TextBoxValue = (float)((DrataTix.HM_Group)group).X;
                    numeric_Y.TextBoxValue = (float)((DrataTix.HM_Group)group).Y;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }
        }

        /// <summary>
        /// 设置位置方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            // Switching to relative zeroes the offset boxes, and switching to absolute shows the
            // group's current X and Y. The global mode is written too, so the next setobject opens
            // in the same mode.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((DrataTix.HM_Group)group).X;
                numeric_Y.TextBoxValue = (float)((DrataTix.HM_Group)group).Y;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }

 
    }
}

/*
 * Edits a circle shape in a panel: setobject copies the shape's center, radius, start angle,
 * direction, outline and hatch flags and vision template list into the controls, and SetValue
 * writes the controls back. The X/Y boxes work in one of two modes, chosen by
 * GlobalManager.HM_GlobalData.m_SetPosStyle: 0 shows the absolute location, any other value shows
 * offsets that start at 0 and are added on save. The checkbox handlers write their flags to the
 * shape at once, while position, radius, angle, direction and templates change only in SetValue.
 * Hatch changes are recorded as Action_Hatch entries in the view's action manager. Every handler
 * uses the circle field, so setobject must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DrataTix;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using HM_BLL_Action;
using OblaTia.Interface;
using Lorderia.Framework.Hatch;
using OblaTia;
using DevComponents.DotNetBar.Controls;



namespace HM_PropertyGridView.HM_PropertyGrid
{
    public partial class Circle_PropertyGrid : PropertyGrid
    {
        public Circle_PropertyGrid()
        {
            InitializeComponent();

            // The flag is read only here, so a later change to it does not show or hide the tab of
            // a panel that already exists.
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
        /// 得到图元对象
        /// </summary>
        /// <returns>图元对象</returns>
        public override LorderiaShape getobject()
        {
            // Returns the shape last passed to setobject, or null if setobject has not run yet.
            return circle;
        }

        /// <summary>
        /// 设置图元对象
        /// </summary>
        /// <param name="lorderia">图元对象</param>
        public override void setobject(LorderiaShape lorderia)
        {
            // The shape must be an LorderiaCircle. Any other type throws on the casts below.
            circle = lorderia;
            ((LorderiaCircle)circle).RefreshLocationSystem();

            // In relative mode the boxes start at 0 because SetValue adds them to the current
            // location as offsets.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource.绝对坐标系;
                numeric_X.TextBoxValue = (float)((LorderiaCircle)circle).LocationX;
                numeric_Y.TextBoxValue = (float)((LorderiaCircle)circle).LocationY;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource.相对坐标系;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            numeric_StartAngle.TextBoxValue = ((LorderiaCircle)circle).StartAngle;
            numeric_Radius.TextBoxValue = (float)((LorderiaCircle)circle).Radius;

            // Setting Checked here can raise the CheckedChanged handlers below, which write these
            // same values back to the shape.
            checkBox_OutLine.Checked = circle.OutLine;
            checkBox_HatchLine.Checked = circle.HatchLine;

            // The two radio-style boxes are kept opposite, so exactly one of them reflects
            // bMarkOutLineFirst.
            checkBox_OutLineFirst.Checked = circle.bMarkOutLineFirst;
            checkBox_HatchFirst.Checked = !circle.bMarkOutLineFirst;

            // A checked box means CCW; every other direction clears it, and SetValue turns an
            // unchecked box into CW.
            if (((LorderiaCircle)circle).Direction == EN_EllipseDirection.CCW)
            {
                checkBox_Direc.Checked = true;
            }
            else
            {
                checkBox_Direc.Checked = false;
            }

            //视觉模板
            listView_VisionTemplateList.Clear();
            if (circle.VisionTemplateDataList.Count > 0)
            {
                // The list is refilled only when the shape has templates. Otherwise it stays
                // empty.
                listView_VisionTemplateList.Clear();
                listView_VisionTemplateList.BeginUpdate();
                for (int idx = 0; idx < circle.VisionTemplateDataList.Count; idx++)
                {

                    // Each item shows the template name, and both Selected and Checked come from
                    // the same bSelected flag.
                    ListViewItem item = new ListViewItem(circle.VisionTemplateDataList[idx].strTemplateName);
                    item.Selected = circle.VisionTemplateDataList[idx].bSelected;
                    item.Checked = circle.VisionTemplateDataList[idx].bSelected;
                    listView_VisionTemplateList.Items.Add(item);
                }
                listView_VisionTemplateList.EndUpdate();
            }
        }

        /// <summary>
        /// 保存图元属性
        /// </summary>
        public override void SetValue()
        {
            // The mode is read from the button text. In relative mode a location of (10, 5) with
            // boxes showing (2, -1) becomes (12, 4).
            if (buttonX_SetPosStyle.Text == PropertyResource.绝对坐标系)
            {
                ((LorderiaCircle)circle).LocationX = numeric_X.TextBoxValue;
                ((LorderiaCircle)circle).LocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                ((LorderiaCircle)circle).LocationX += numeric_X.TextBoxValue;
                ((LorderiaCircle)circle).LocationY += numeric_Y.TextBoxValue;
            }
            ((LorderiaCircle)circle).Radius = (double)numeric_Radius.TextBoxValue;
            ((LorderiaCircle)circle).StartAngle = numeric_StartAngle.TextBoxValue;
            // Runs after the location and radius are written, so it works on the new geometry.
            circle.FindExtents(new LORDERIAPointEx(),new LORDERIAPointEx());

            // The boxes are reloaded after saving. In relative mode they go back to 0, so a second
            // SetValue does not add the same offset again.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource.绝对坐标系;
                numeric_X.TextBoxValue = (float)((LorderiaCircle)circle).LocationX;
                numeric_Y.TextBoxValue = (float)((LorderiaCircle)circle).LocationY;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource.相对坐标系;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }
            numeric_Radius.TextBoxValue = (float)((LorderiaCircle)circle).Radius;
            // This flag is set on every save, whether or not the geometry changed.
            circle.IsCalHatchDate = true;

            if (checkBox_Direc.Checked)
            {
                ((LorderiaCircle)circle).Direction = EN_EllipseDirection.CCW;
            }
            else
            {
                ((LorderiaCircle)circle).Direction = EN_EllipseDirection.CW;
            }

            //视觉模板
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                // The temporary list is emptied first, so it holds only the items currently in the
                // list view.
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }

                for (int idx = 0; idx < listView_VisionTemplateList.Items.Count; idx++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[idx].Text;
                    // The saved flag comes from Checked, which is set together with Selected on
                    // load.
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[idx].Checked;
                    // The index is the item's position in the list view; for example, the third
                    // item gets 2.
                    temp_strVisionTemplateData.nTemplateIndex = idx;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // The shape gets its own copy, so the next save does not change the list the
                // shape holds.
                circle.VisionTemplateDataList = temp_VisionTemplateList.ToList();
            }
        }

        /// <summary>
        /// 添加阵列填充
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<HatchPattern> pattern = new List<HatchPattern>();

            I_UI_FillForm dlg = new I_UI_FillForm();

            // The dialog starts from the shape's current patterns, and the empty list created
            // above is replaced.
            pattern = circle.PatternDataList;
            for (int i = 0; i < pattern.Count; i++)
            {
                dlg.PatternList.Add(pattern[i]);
            }

            int result = 1;
            // The dialog opens with argument 1 when the shape has no patterns and with 0 when it
            // has some.
            if (0 == pattern.Count)
            {
                result = dlg.ShowDialog(1);
            }
            else
            {
                result = dlg.ShowDialog(0);
            }

            // Returning here leaves the shape and the action history unchanged.
            if (result == 1)
            {//cancel
                return;
            }

            List<LorderiaShape> setList = new List<LorderiaShape>();
            setList.Add(circle);

            Action_Hatch a = new Action_Hatch();
            // The old state is captured before the patterns are cleared and replaced, and the new
            // state after. Reversing that order would record the same state twice.
            a.SetOldState(setList);

            circle.ClearHatchPatternList();
            circle.PatternDataList = dlg.PatternList;
            circle.IsCalHatchDate = true;

            a.SetNewState(setList);
            Action_Base action = a;
            action.SetView(m_view);
            // The shape has already been changed at this point; the action only records the
            // change.
            m_view.GetActionManager().AddAction(ref action);
        }

        /// <summary>
        /// 删除阵列填充
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            // This follows the same old-state, change, new-state order as buttonHatch_Click.
            List<LorderiaShape> setList = new List<LorderiaShape>();
            setList.Add(circle);

            Action_Hatch a = new Action_Hatch();
            a.SetOldState(setList);
            circle.ClearHatchPatternList();
            // The shape gets an empty list, not null, so later code that reads
            // PatternDataList.Count, as buttonHatch_Click does, still works.
            circle.PatternDataList = new List<HatchPattern>();
            a.SetNewState(setList);
            Action_Base action = a;
            action.SetView(m_view);
            m_view.GetActionManager().AddAction(ref action);

            ((Control)m_view).Refresh();
        }

        /// <summary>
        /// 轮廓刻线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            // The flag goes to the shape as soon as the box changes, without waiting for SetValue.
            if (checkBox_OutLine.Checked)
            {
                circle.OutLine = true;
            }
            else
            {
                circle.OutLine = false;
            }
        }

        /// <summary>
        /// 填充刻线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            // Like the outline box, this writes to the shape at once.
            if (checkBox_HatchLine.Checked)
            {
                circle.HatchLine = true;
            }
            else
            {
                circle.HatchLine = false;
            }
        }

        /// <summary>
        /// 轮廓优先
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            // Both priority handlers write the same field, so when one radio box checks and the
            // other clears, both give the same value.
            circle.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        /// <summary>
        /// 填充优先
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            circle.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;
        }

        #region 设置坐标系
        /// <summary>
        /// 设置坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // The coordinate system is refreshed only when the dialog returns OK.
            SetPosSystem dlg = new SetPosSystem();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ((LorderiaCircle)circle).RefreshLocationSystem();
                // After the refresh, absolute mode shows the new location, and relative mode
                // resets the offsets to 0.
                if (buttonX_SetPosStyle.Text == PropertyResource.绝对坐标系)
                {
                    numeric_X.TextBoxValue = (float)((LorderiaCircle)circle).LocationX;
                    numeric_Y.TextBoxValue = (float)((LorderiaCircle)circle).LocationY;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }
        }

        /// <summary>
        /// 设置坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            // Switching also updates the global mode, so the next setobject and SetValue, in this
            // panel or another, use it. Switching to relative discards any absolute values that
            // were typed but not saved.
            if (buttonX_SetPosStyle.Text == PropertyResource.绝对坐标系)
            {
                buttonX_SetPosStyle.Text = PropertyResource.相对坐标系;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource.绝对坐标系;
                numeric_X.TextBoxValue = (float)((LorderiaCircle)circle).LocationX;
                numeric_Y.TextBoxValue = (float)((LorderiaCircle)circle).LocationY;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
        #endregion

        /// <summary>
        /// This handler is attached to the first tab panel's Click event and does nothing.
        /// </summary>
        private void tabControlPanel1_Click(object sender, EventArgs e)
        {

        }
    }
}

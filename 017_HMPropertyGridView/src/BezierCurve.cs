/*
 * Edits one Bezier curve shape in a property panel: setobject loads the shape's position, size,
 * outline/hatch flags, marking order and vision template list into the controls, and SetValue
 * writes the edited position, size and template selections back to it. Most checkbox and button
 * handlers change the shape at once, while the numeric boxes only take effect when SetValue is
 * called. setobject must run before any handler, because every handler reads or writes the field
 * ety and casts it to HM_BezierCurve2D. The position mode is kept in
 * GlobalManager.HM_GlobalData.m_SetPosStyle and on the mode button's text, so the mode carries
 * over to the next shape that is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using DrataTix;
using Lorderia.Framework;
using HM_BLL_Action;
using Dradefen.Barcodes;

namespace HM_PropertyGridView
{
    public partial class BezierCurve : PropertyGrid
    {
        /// <summary>
        /// Holds the most recent bitmap taken from dlgCameraSetting when a template is checked; it
        /// is then passed to the match call.
        /// </summary>
        Bitmap CapImageDlg;

        public BezierCurve()
        {
            InitializeComponent();
            // The vision template tab is shown only when the global vision permission flag is set;
            // the designer hides it by default.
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
        /// The shape being edited; it is null until setobject is called.
        /// </summary>
        private Lorderia.Framework.Shapes.LorderiaShape ety;

        //记录控件是否最先改变
        private bool m_HeightChange = false;
        /// <summary>
        /// Set by the KeyPress handlers so that only the box the user typed in drives the other box
        /// when the aspect lock is on.
        /// </summary>
        private bool m_WidthChange = false;

        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            return ety;
        }

        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            // ety is assigned before any control is set, because setting Checked on the checkboxes
            // below raises their CheckedChanged handlers, which write to ety.
            ety = lorderia;
            ((HM_BezierCurve2D)ety).RefreshLocationSystem();
            // Mode 0 shows the absolute location in the X/Y boxes; any other value shows zeros,
            // and the boxes are then read as an offset.
            if (0 == GlobalManager.HM_GlobalData.m_SetPosStyle)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;

                numeric_X.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationY;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            // Setting these values can raise the TextChanged handlers, but those only act after a
            // KeyPress has set a flag.
            numeric_Height.TextBoxValue = (float)((HM_BezierCurve2D)ety).Height;
            numeric_Width.TextBoxValue = (float)((HM_BezierCurve2D)ety).Width;
            checkBox_OutLine.Checked = ety.OutLine;
            checkBox_HatchLine.Checked = ety.HatchLine;

            checkBox_OutLineFirst.Checked = ety.bMarkOutLineFirst;
            // The two radio-style boxes are kept complementary, and both handlers write the same
            // bMarkOutLineFirst flag.
            checkBox_HatchFirst.Checked = !(ety.bMarkOutLineFirst);

            if (ety.EqualFlag)
            {
                buttonX_Lock.Image = Properties.Resources.Lock;
            }
            else
            {
                buttonX_Lock.Image = Properties.Resources.Unlock;
            }

            // Items are cleared first so that loading another shape does not leave the previous
            // shape's templates in the list.
            listView_VisionTemplateList.Clear();
            // The list view is refilled only when the shape has templates.
            if (ety.VisionTemplateDataList.Count > 0)
            {
                listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                {
                    ListViewItem item = new ListViewItem(ety.VisionTemplateDataList[i].strTemplateName);
                    item.Selected = ety.VisionTemplateDataList[i].bSelected;
                    // Checked mirrors bSelected, so SetValue reads back the same state unless the
                    // user changes it.
                    item.Checked = ety.VisionTemplateDataList[i].bSelected;
                    listView_VisionTemplateList.Items.Add(item);
                }
                listView_VisionTemplateList.EndUpdate();
            }
        }

        public override void SetValue()
        {
            float dx;
            float dy;
            // The mode is recognised by the button text. Example in absolute mode: LocationX 10
            // and box 25 give dx = 15, the shape is moved by 15, and LocationX becomes 25.
            if (PropertyResource._2 == buttonX_SetPosStyle.Text)
            {
                dx = numeric_X.TextBoxValue - (float)((HM_BezierCurve2D)ety).LocationX;
                dy = (float)(numeric_Y.TextBoxValue - ((HM_BezierCurve2D)ety).LocationY);
                ((HM_BezierCurve2D)ety).SetLocation(dx, dy);
                ((HM_BezierCurve2D)ety).LocationX = numeric_X.TextBoxValue;
                ((HM_BezierCurve2D)ety).LocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                // In offset mode the box values are the move itself. Example: LocationX 10 and box
                // 5 move the shape by 5, LocationX becomes 15, and the boxes are reset to 0 below.
                dx = numeric_X.TextBoxValue;
                dy = numeric_Y.TextBoxValue;
                ((HM_BezierCurve2D)ety).SetLocation(dx, dy);
                ((HM_BezierCurve2D)ety).LocationX += numeric_X.TextBoxValue;
                ((HM_BezierCurve2D)ety).LocationY += numeric_Y.TextBoxValue;
            }

            ((HM_BezierCurve2D)ety).Height = numeric_Height.TextBoxValue;
            ((HM_BezierCurve2D)ety).Width = numeric_Width.TextBoxValue;

            // The boxes are refreshed so they show the new absolute location, or zeros again in
            // offset mode, so that a second SetValue does not apply the same offset twice.
            if (PropertyResource._2 == buttonX_SetPosStyle.Text)
            {
                numeric_X.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationY;
            }
            else
            {
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            // Asks for the hatch data to be recalculated, since position or size may have changed.
            ety.IsCalHatchDate = true;
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    // The list is replaced with a new empty one before it is rebuilt; when it is
                    // already empty it is reused as it is.
                    temp_VisionTemplateList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>();
                }
                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    // bSelected is taken from Checked, and nTemplateIndex is the item's position
                    // in the list view.
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    // After this loop the shape and the field temp_VisionTemplateList refer to the
                    // same list object.
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                ety.VisionTemplateDataList = temp_VisionTemplateList;
            }

        }
        protected bool isNumberic(string message)
        {
            try
            {
                double result = 0;
                result = Convert.ToDouble(message);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void BezierCurve_Load(object sender, EventArgs e)
        {
        }

        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<Lorderia.Framework.Hatch.HatchPattern> patternList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            OblaTia.Interface.I_UI_FillForm formfill = new OblaTia.Interface.I_UI_FillForm();
            // patternList now refers to the shape's own pattern list, and its entries are copied
            // into the dialog's list.
            patternList = ety.PatternDataList;
            for (int i = 0; i < patternList.Count; i++)
            {
                formfill.PatternList.Add(patternList[i]);
            }
            int result;
            if (0 == patternList.Count)
            {
                // The dialog gets 1 when the shape has no patterns and 0 otherwise; any result
                // other than 1 is then applied.
                result = formfill.ShowDialog(1);
            }
            else
            {
                result = formfill.ShowDialog(0);
            }

            if (1 != result)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> OldEtyList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                OldEtyList.Add(ety);
                Action_Hatch Action = new Action_Hatch();
                // The undo action takes a snapshot of the shape before the change and another
                // after it, and is then registered with the view's action manager. The list holds
                // the same shape object both times.
                Action.SetOldState(OldEtyList);
                ety.ClearHatchPatternList();
                ety.PatternDataList = formfill.PatternList;
                ety.IsCalHatchDate = true;
                Action.SetNewState(OldEtyList);
                Action_Base AC = Action;

                AC.SetView(m_view);

                m_view.GetActionManager().AddAction(ref AC);
            }
        }

        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            List<Lorderia.Framework.Shapes.LorderiaShape> OldEtyList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            OldEtyList.Add(ety);
            Action_Hatch Action = new Action_Hatch();
            Action.SetOldState(OldEtyList);
            ety.ClearHatchPatternList();
            // The pattern list is replaced with an empty one, recorded as an undoable hatch action
            // in the same way as buttonHatch_Click, and the view is redrawn at once.
            ety.PatternDataList = (new List<Lorderia.Framework.Hatch.HatchPattern>());
            Action.SetNewState(OldEtyList);
            Action_Base AC = Action;

            AC.SetView(m_view);

            m_view.GetActionManager().AddAction(ref AC);

            m_view.Refresh();
        }

        /// <summary>
        /// Writes the outline flag straight to the shape, without going through SetValue or the
        /// undo history.
        /// </summary>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OutLine.Checked == true)
                ety.OutLine = true;
            else
                ety.OutLine = false;
        }

        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_HatchLine.Checked == true)
                ety.HatchLine = true;
            else
                ety.HatchLine = false;
        }


        /// <summary>
        /// Runs only after a KeyPress in the height box. The ratio comes from the shape's stored
        /// size and not from the boxes. Example: Width 40 and Height 20 give 2, so typing 30 sets
        /// the width box to 60.
        /// </summary>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            if (m_WidthChange == false && m_HeightChange == true)
            {
                if (ety.EqualFlag)
                {
                    double dx = ((HM_BezierCurve2D)ety).Width / ((HM_BezierCurve2D)ety).Height;
                    numeric_Width.TextBoxValue = (float)dx * numeric_Height.TextBoxValue;
                }
            }
        }

        /// <summary>
        /// Mirror of the height handler. Setting the height box here does not loop back, because
        /// m_WidthChange is still true and the height handler then returns.
        /// </summary>
        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            if (m_HeightChange == false && m_WidthChange == true)
            {
                if (ety.EqualFlag)
                {
                    double dy = ((HM_BezierCurve2D)ety).Height / ((HM_BezierCurve2D)ety).Width;
                    numeric_Height.TextBoxValue = (float)dy * numeric_Width.TextBoxValue;
                }
            }
        }

        /// <summary>
        /// A key press marks which box the user is editing; the flags stay set until a key is
        /// pressed in the other box.
        /// </summary>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = false;
            m_HeightChange = true;
        }

        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = true;
            m_HeightChange = false;
        }

        /// <summary>
        /// Toggles the aspect lock on the shape and switches the button icon to match; the numeric
        /// boxes are not changed.
        /// </summary>
        private void buttonX_Lock_Click(object sender, EventArgs e)
        {
            if (!ety.EqualFlag)
            {
                buttonX_Lock.Image = Properties.Resources.Lock;
                ety.EqualFlag = true;
            }
            else
            {
                buttonX_Lock.Image = Properties.Resources.Unlock;
                ety.EqualFlag = false;
            }
        }

        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        /// <summary>
        /// Checking the hatch radio clears bMarkOutLineFirst; the outline radio handler sets it
        /// again.
        /// </summary>
        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = (!(checkBox_HatchFirst.Checked));
        }


        #region 视觉模板选择

        //视觉模板数据
        private Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working copy of the template list that is built by the ItemChecked handler and by
        /// SetValue and then assigned to the shape.
        /// </summary>
        List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>();
        #endregion
        /// <summary>
        /// Location and angle written by DoMatchProcess; within this class they are only written.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0;

        /// <summary>
        /// With multi-select off, selecting an item also checks it. Setting Checked raises
        /// ItemChecked, which unchecks the other items.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Checking an item unchecks and deselects every other checked item, so at most one
            // template stays checked.
            if (e.Item.Checked == true)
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

                // The match runs only when both the camera dialog and the match interface are set,
                // using the shape's model data and a new capture.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    m_InterfaceVisionMatch.DoMatchProcess(ety.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                // If the working list is shorter than the shape's list, it is first replaced by a
                // copy of the shape's list, so the index j used below stays in range.
                if (temp_VisionTemplateList.Count < ety.VisionTemplateDataList.Count)
                {
                    temp_VisionTemplateList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>(ety.VisionTemplateDataList);
                }
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < ety.VisionTemplateDataList.Count; j++)
                    {
                        // Each template whose name differs from the checked item is written back
                        // as unselected at its own index. The one with the same name is written as
                        // selected, and its model data is taken from the same index j in the match
                        // interface.
                        if (listView_VisionTemplateList.CheckedItems[i].Text != ety.VisionTemplateDataList[j].strTemplateName)
                        {

                            temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[j].strTemplateName;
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
                                ety.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                            }
                        }
                    }
                }
            }
            else
            {
                // With no item checked, every template is written as unselected. It replaces the
                // entry in place when the working list has as many entries as the list view, and
                // is appended otherwise.
                for (int j = 0; j < ety.VisionTemplateDataList.Count; j++)
                {
                    temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[j].strTemplateName;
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
            // The shape's template list is replaced immediately, without waiting for SetValue.
            ety.VisionTemplateDataList = temp_VisionTemplateList;
        }

        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // Only an OK result reloads the location; the shape's location is refreshed first so
            // the boxes show the new values.
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem ui = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();
            if (DialogResult.OK == ui.ShowDialog())
            {
                ((HM_BezierCurve2D)ety).RefreshLocationSystem();
                if (PropertyResource._2 == buttonX_SetPosStyle.Text)
                {
                    numeric_X.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationX;
                    numeric_Y.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationY;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }
        }

        /// <summary>
        /// Switches between absolute and offset mode and stores it globally so later setobject
        /// calls start in the same mode. Entering offset mode zeros the boxes, and returning to
        /// absolute mode shows the current location.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (PropertyResource._2 == buttonX_SetPosStyle.Text)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_BezierCurve2D)ety).LocationY;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
    }
}

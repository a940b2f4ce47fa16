/*
 * Binds one curve shape, held in ety and cast to HM_BCurve, to a property panel. setobject copies
 * its location, size, aspect lock, outline and hatch flags and vision template list into the
 * controls, and SetValue writes the edited position, size and template checks back. The position
 * boxes show either absolute page coordinates or a zero-based offset; the shared
 * GlobalManager.HM_GlobalData.m_SetPosStyle picks the mode, and the text of buttonX_SetPosStyle
 * mirrors it and is what SetValue compares. Checkbox handlers write straight onto the shape, while
 * hatch edits are wrapped in Action_Hatch objects added to the view's action manager. The handlers
 * that touch ety assume setobject has already run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NumericTextBox;

using Lorderia.Framework.Shapes;

using OblaTia.Interface;
using DrataTix;
using Lorderia.Framework;
using Lorderia.Framework.Hatch;
using HM_BLL_Action;

namespace HM_PropertyGridView
{
    public partial class BCurve_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Holds the last frame taken from the camera dialog in the ItemChecked handler, which then
        /// passes it to template matching.
        /// </summary>
        Bitmap CapImageDlg;
        /// <summary>
        /// The shape being edited; setobject sets it and getobject returns it. Most members cast it
        /// to HM_BCurve, so it must hold that type.
        /// </summary>
        LorderiaShape ety;
        public BCurve_PropertyGrid()
        {
            InitializeComponent();

            // The vision template tab's visibility is decided once, from the global authority
            // flag, when the panel is built.
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                tabItem_VisionTemplateProperty.Visible = false;
            }
        }

        public override LorderiaShape getobject()
        {
            return ety;
        }

        public override void setobject(LorderiaShape lorderia)
        {
            // Refreshes the location system before LocationX and LocationY are read below, so the
            // boxes show the values after that refresh.
            ety = lorderia;
            ((HM_BCurve)ety).RefreshLocationSystem();
            // Mode 0 is page mode, where the boxes show the absolute location; any other value is
            // element mode, where they start at 0 and the typed numbers become offsets in
            // SetValue. The button text set here is what later code compares, so it must stay in
            // step with the global.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.LB_PositioningDatum_Page;
                this.numeric_X.TextBoxValue = (float)((HM_BCurve)ety).LocationX;
                this.numeric_Y.TextBoxValue = (float)((HM_BCurve)ety).LocationY;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.LB_PositioningDatum_Element;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
            }
            this.numeric_Height.TextBoxValue = (float)((HM_BCurve)ety).Height;
            this.numeric_Width.TextBoxValue = (float)((HM_BCurve)ety).Width;
            // The lock image mirrors EqualFlag, which also decides whether the width and height
            // boxes scale together.
            if (!((HM_BCurve)ety).EqualFlag)
            {
                this.buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
            }
            else
            {
                this.buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
            }

            // If a box changes state here, its CheckedChanged handler runs and writes the same
            // value back to ety, so loading leaves the shape unchanged.
            this.checkBox_OutLine.Checked = ety.OutLine;
            this.checkBox_HatchLine.Checked = ety.HatchLine;
            this.checkBox_OutLineFirst.Checked = ety.bMarkOutLineFirst;
            this.checkBox_HatchFirst.Checked = (!ety.bMarkOutLineFirst);

            // Rebuilds the list from scratch. Item i is template i, with its check and selection
            // taken from bSelected; the ItemChecked handler relies on this order through
            // e.Item.Index.
            this.listView_VisionTemplateList.Clear();
            if (ety.VisionTemplateDataList.Count > 0)
            {
                this.listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                {
                    ListViewItem tempItem = new ListViewItem(ety.VisionTemplateDataList[i].strTemplateName);
                    tempItem.Selected = ety.VisionTemplateDataList[i].bSelected;
                    tempItem.Checked = ety.VisionTemplateDataList[i].bSelected;
                    this.listView_VisionTemplateList.Items.Add(tempItem);
                }
                this.listView_VisionTemplateList.EndUpdate();
            }
        }

        /// <summary>
        /// In page mode the move is the typed value minus the current location: with LocationX 10
        /// and 25 typed, SetLocation gets 15 and LocationX becomes 25. In element mode the typed
        /// value is the move itself: with 5 typed, SetLocation gets 5 and LocationX becomes 15.
        /// </summary>
        public override void SetValue()
        {
            float x, y;
            if (buttonX_SetPosStyle.Text == PropertyResource.LB_PositioningDatum_Page)
            {
                x = this.numeric_X.TextBoxValue - (float)((HM_BCurve)ety).LocationX;
                y = this.numeric_Y.TextBoxValue - (float)((HM_BCurve)ety).LocationY;
                ((HM_BCurve)this.ety).SetLocation(x, y);
                ((HM_BCurve)ety).LocationX = this.numeric_X.TextBoxValue;
                ((HM_BCurve)ety).LocationY = this.numeric_Y.TextBoxValue;
            }
            else
            {
                x = this.numeric_X.TextBoxValue;
                y = this.numeric_Y.TextBoxValue;
                ((HM_BCurve)this.ety).SetLocation(x, y);
                ((HM_BCurve)ety).LocationX += this.numeric_X.TextBoxValue;
                ((HM_BCurve)ety).LocationY += this.numeric_Y.TextBoxValue;
            }
            ((HM_BCurve)ety).Height = this.numeric_Height.TextBoxValue;
            ((HM_BCurve)ety).Width = this.numeric_Width.TextBoxValue;
            // Element mode resets the boxes to 0 so that a second SetValue does not move the shape
            // again by the same offset; page mode shows the new absolute location.
            if (buttonX_SetPosStyle.Text == PropertyResource.LB_PositioningDatum_Page)
            {
                numeric_X.TextBoxValue = (float)((HM_BCurve)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_BCurve)ety).LocationY;
            }
            else
            {
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }
            // Sets IsCalHatchDate after the geometry changes, as the hatch handlers do after
            // changing patterns.
            ety.IsCalHatchDate = true;

            // Rebuilds the template list from the list view: the name comes from the item text,
            // bSelected from its check box and nTemplateIndex from its position. When the view is
            // empty, ety's list is left as it is.
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();
                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {

                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;                 
                    temp_strVisionTemplateData.nTemplateIndex = i;

                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                ety.VisionTemplateDataList = temp_VisionTemplateList;
            }
        }

        /// <summary>
        /// Copies the shape's patterns into the fill dialog. The dialog is opened with 1 when the
        /// shape has no patterns and with 0 when it has some, and only a result of 0 applies the
        /// dialog's list.
        /// </summary>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<HatchPattern> PatternList = new List<HatchPattern>();
            I_UI_FillForm fillForm = new I_UI_FillForm();
            PatternList = ety.PatternDataList;
            for (int i = 0; i < PatternList.Count; i++)
            {
                fillForm.PatternList.Add(PatternList[i]);
            }

            int result = 1;
            if (0 == PatternList.Count)
            {
                result = fillForm.ShowDialog(1);
            }
            else
            {
                result = fillForm.ShowDialog(0);
            }

            if (0 == result)
            {
                List<LorderiaShape> Shapelist = new List<LorderiaShape>();
                Shapelist.Add(ety);
            // The old state is captured before the patterns are cleared and the new state after
            // the new ones are assigned, so the recorded action spans exactly this change.
            Action_Hatch action = new Action_Hatch();
            action.SetOldState(Shapelist);
            ety.ClearHatchPatternList();
            ety.PatternDataList = fillForm.PatternList;
            ety.IsCalHatchDate = true;
            action.SetNewState(Shapelist);
                Action_Base ac = action;
                ac.SetView(m_view);
                m_view.GetActionManager().AddAction(ref ac);
            }
        }

        /// <summary>
        /// Removes all hatch patterns without asking, records the change as an Action_Hatch in the
        /// same way as buttonHatch_Click, then redraws the view.
        /// </summary>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            List<LorderiaShape> Shapelist = new List<LorderiaShape>();
            Shapelist.Add(ety);
            Action_Hatch action = new Action_Hatch();
            action.SetOldState(Shapelist);
            ety.ClearHatchPatternList();
            ety.PatternDataList = new List<HatchPattern>();
            action.SetNewState(Shapelist);
            Action_Base ac = action;
            ac.SetView(m_view);
            m_view.GetActionManager().AddAction(ref ac);
            m_view.Refresh();
        }

        /// <summary>
        /// Copies the outline check straight onto the shape; no action is recorded.
        /// </summary>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OutLine.Checked)
            {
                ety.OutLine = true;
            }
            else
            {
                ety.OutLine = false;
            }
        }

        /// <summary>
        /// Copies the hatch-line check straight onto the shape; no action is recorded.
        /// </summary>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_HatchLine.Checked)
            {
                ety.HatchLine = true;
            }
            else
            {
                ety.HatchLine = false;
            }
        }
        /// <summary>
        /// These flags record which size box last had a key press. Each TextChanged handler scales
        /// only from that box, so when it sets the other box's value, that box's own TextChanged
        /// does not scale back.
        /// </summary>
        bool m_HeightChange = false;
        bool m_WidthChange = false;
        /// <summary>
        /// Only when EqualFlag is set, the width follows the ratio of the shape's stored size, not
        /// of the boxes. With Width 40 and Height 20, typing a height of 30 gives a rate of 2 and a
        /// width of 60.
        /// </summary>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            if (!m_WidthChange && m_HeightChange)
            {
                if (((HM_BCurve)ety).EqualFlag)
                {
                    double rate = ((HM_BCurve)ety).Width / ((HM_BCurve)ety).Height;
                    numeric_Width.TextBoxValue = (float)(rate * numeric_Height.TextBoxValue);
                }
            }
        }

        /// <summary>
        /// The mirror of the height handler: with Width 40 and Height 20, typing a width of 10
        /// gives a rate of 0.5 and a height of 5.
        /// </summary>
        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            if (!m_HeightChange && m_WidthChange)
            {
                if (((HM_BCurve)ety).EqualFlag)
                {
                    double rate = ((HM_BCurve)ety).Height / ((HM_BCurve)ety).Width;
                    numeric_Height.TextBoxValue = (float)(rate * numeric_Width.TextBoxValue);
                }
            }
        }

        /// <summary>
        /// Marks height as the box being typed into.
        /// </summary>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = false;
            m_HeightChange = true;
        }

        /// <summary>
        /// Marks width as the box being typed into.
        /// </summary>
        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = true;
            m_HeightChange = false;
        }

        /// <summary>
        /// Toggles EqualFlag and swaps the lock image to match.
        /// </summary>
        private void buttonX_Lock_Click(object sender, EventArgs e)
        {
            if (!((HM_BCurve)ety).EqualFlag)
            {
                {
                    buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
                    ((HM_BCurve)ety).EqualFlag = true;
                };
            }
            else
            {
                {
                    buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
                    ((HM_BCurve)ety).EqualFlag = false;
                };
            }
        }

        /// <summary>
        /// Both radio-style boxes drive the one flag bMarkOutLineFirst: this one writes its check
        /// as is.
        /// </summary>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        /// <summary>
        /// This one writes its check inverted, so checking it sets bMarkOutLineFirst to false.
        /// </summary>
        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;
        }
              
        /// <summary>
        /// Scratch values reused by SetValue and the ItemChecked handler; the list is replaced with
        /// a new one inside those methods before it is filled.
        /// </summary>
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();

        /// <summary>
        /// With multi-select off, a selected item always has Selected set, so selecting an item
        /// checks it, which raises ItemChecked.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// Outputs of DoMatchProcess (a location and an angle); they are stored here but not read
        /// in this class.
        /// </summary>
        Point BackImageLocPoint = new Point(0,0);
        double dBackImageLocAngle = 0;
        
        /// <summary>
        /// 注意：e.Item有三个参数值，e.Item.Text：选项内容,e.Item.Index：选项索引,e.Item.Checked:是否选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Checking an item unchecks and deselects every other checked item, so at most one
            // stays checked. Each uncheck raises this handler again with Checked false. Any
            // exception in the loop is shown in a message box, and processing goes on.
            if (e.Item.Checked)
            {
                try
                {
                    foreach (ListViewItem lvi in this.listView_VisionTemplateList.CheckedItems)
                    {
                        if (lvi != e.Item)
                        {
                            lvi.Checked = false;
                            lvi.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                
                e.Item.Selected = true;

                // Matching runs only when both the camera dialog and the matcher exist. It uses
                // the model at e.Item.Index, which assumes the matcher's model list has the same
                // order as the items.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    Point Zero = new Point (0,0);
                    m_InterfaceVisionMatch.DoMatchProcess(m_InterfaceVisionMatch.m_listVisionShapeModelData[e.Item.Index], CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            // Copies ety's list and replaces each entry in place. The entry whose name matches the
            // checked item gets bSelected true, and its model is assigned to
            // ety.m_visionShapeModelData; the others get false. With templates A, B and C and B
            // checked, the result is A false, B true, C false, and model 1.
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(ety.VisionTemplateDataList);
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < ety.VisionTemplateDataList.Count; j++)
                    {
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
                // With nothing checked, every template gets bSelected false. Entries are appended
                // while the scratch list's length differs from the item count; otherwise they are
                // replaced in place.
                for (int j = 0; j < ety.VisionTemplateDataList.Count; j++)
                {
                    temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[j].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = j;
                    if (temp_VisionTemplateList.Count != listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.RemoveAt(j);
                        temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                    }
                }
            }

            ety.VisionTemplateDataList = temp_VisionTemplateList;
        }

        /// <summary>
        /// 定位设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // Opens the positioning setup dialog. Only OK refreshes the location system and
            // refills the X and Y boxes for the current mode; cancelling changes nothing.
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem form = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();
            if (form.ShowDialog() == DialogResult.OK)
            {
                ((HM_BCurve)ety).RefreshLocationSystem();
                if (buttonX_SetPosStyle.Text == PropertyResource.LB_PositioningDatum_Page)
                {
                    numeric_X.TextBoxValue = (float)((HM_BCurve)ety).LocationX;
                    numeric_Y.TextBoxValue = (float)((HM_BCurve)ety).LocationY;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }
        }

        /// <summary>
        /// Toggles the positioning mode and stores it in the global, so the next setobject call
        /// opens in the same mode. Element mode zeroes the boxes, and page mode shows the shape's
        /// current location.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (this.buttonX_SetPosStyle.Text == PropertyResource.LB_PositioningDatum_Page)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.LB_PositioningDatum_Element;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource.LB_PositioningDatum_Page;
                this.numeric_X.TextBoxValue = (float)((HM_BCurve)ety).LocationX;
                this.numeric_Y.TextBoxValue = (float)((HM_BCurve)ety).LocationY;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
    }
}

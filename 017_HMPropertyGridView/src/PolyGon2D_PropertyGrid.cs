/*
 * Edits one polygon shape through a tabbed panel: position, size, proportional-size lock, outline
 * and hatch flags, their marking order, hatch patterns, and a single vision template. setobject
 * copies the shape into the controls, and SetValue writes the position, size and template rows
 * back. The check box, lock and hatch handlers change the shape immediately, and hatch edits are
 * also recorded as actions with the view's action manager. The handlers share the shape field, a
 * scratch template record and list, two flags for which size box was typed in last, and the global
 * position-style setting. setobject must run before any handler or SetValue, because they all cast
 * the shape field to HM_PolyGon2D.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Lorderia.Framework.Shapes;
using HM_BLL_Action;
using DrataTix;
using DevComponents.DotNetBar;
using Lorderia.Framework.Hatch;

using OblaTia.Interface;

using CGlobalDataManager;


namespace HM_PropertyGridView
{
    public class PolyGon2D_PropertyGrid : PropertyGrid  
    {
        private LabelX labelX1_Polygon2DProperty;
        private ButtonX button_DeleHatch;
        private ButtonX buttonHatch;
        private CheckBoxX checkBox_OutLine;
        private CheckBoxX checkBox_HatchLine;
        private ButtonX buttonX_Lock;
        private LabelX labelX9;
        private LabelX labelX8;
        private LabelX labelX7_Width;
        private LabelX labelX6_Height;
        private LabelX labelX3_LocationY;
        private LabelX labelX2_LocationX;
        private CheckBoxX checkBox_HatchFirst;
        private CheckBoxX checkBox_OutLineFirst;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// m_HeightChange and m_WidthChange mark which size box received the last key press, and at
        /// most one is true at a time. The TextChanged handlers rescale only when their own box was
        /// the one typed in. When the height handler writes the width box, the width handler sees
        /// m_WidthChange false and does not write height back, so the two boxes do not keep
        /// updating each other.
        /// </summary>
        private bool m_HeightChange = false;
        private bool m_WidthChange = false;

        private DevComponents.DotNetBar.TabControl tabControl1;
        private TabControlPanel tabControlPanel1;
        private TabItem tabItem1;
        private TabControlPanel tabControlPanel2;
        private TabItem tabItem_VisionTemplateProperty;
        private ListView listView_VisionTemplateList;
        private ButtonX buttonX_SetPos;
        private PanelEx panelEx1;
        private ButtonX buttonX_SetPosStyle;
        private NumericTextBox.NumericTextBox numeric_Width;
        private NumericTextBox.NumericTextBox numeric_Height;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;
        /// <summary>
        /// Scratch record that is refilled field by field before each Add or Insert into
        /// temp_VisionTemplateList.
        /// </summary>
        private LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working copy of the template rows; it is rebuilt by SetValue and the check handler, then
        /// copied into the shape's list.
        /// </summary>
        private List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();
        /// <summary>
        /// BackImageLocPoint and dBackImageLocAngle receive the out results of DoMatchProcess when
        /// a template is checked.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0;
        /// <summary>
        /// Holds the bitmap last captured for matching.
        /// </summary>
        private Bitmap CapImageDlg;

        /// <summary>
        /// Shape under edit, set only by setobject. It stays null until then, and every handler
        /// casts it to HM_PolyGon2D.
        /// </summary>
        private LorderiaShape ety;
        public PolyGon2D_PropertyGrid()
        {
            InitializeComponent();
            // The designer starts the vision template tab hidden, and this shows it only when the
            // global vision authority flag is set.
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
        /// <summary>
        /// Refreshes the shape's location system, then fills the controls from it. When the global
        /// style is 0, the X and Y boxes show the absolute location. Any other style leaves them at
        /// zero, so the boxes hold offsets to add.
        /// </summary>
        public override void setobject(LorderiaShape lorderia)
        {
            ety = lorderia;
            ((HM_PolyGon2D)ety).RefreshLocationSystem();
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationY;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = (float)0;
                numeric_Y.TextBoxValue = (float)0;
            }
            

            numeric_Height.TextBoxValue = (float)((HM_PolyGon2D)ety).Height;
            numeric_Width.TextBoxValue = (float)((HM_PolyGon2D)ety).Width;
            checkBox_OutLine.Checked = ety.OutLine;
            checkBox_HatchLine.Checked = ety.HatchLine;

            checkBox_OutLineFirst.Checked = ety.bMarkOutLineFirst;
            // The two radio-style boxes show one flag from opposite sides, so exactly one of them
            // starts checked.
            checkBox_HatchFirst.Checked = !ety.bMarkOutLineFirst;

            // The lock button image follows EqualFlag, and buttonX_Lock_Click toggles both the
            // image and the flag together.
            if (((HM_PolyGon2D)ety).EqualFlag == false)
            {
                this.buttonX_Lock.Image = Properties.Resources.Unlock;
            }
            else
            {
                this.buttonX_Lock.Image = Properties.Resources.Lock;
            }


            // The view is cleared, then rebuilt when the shape has templates.
            this.listView_VisionTemplateList.Clear();
            // With no templates the view stays empty, which later makes SetValue leave the shape's
            // template list unchanged.
            if (ety.VisionTemplateDataList.Count > 0)
            {
                this.listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                {
                    ListViewItem li = new ListViewItem(ety.VisionTemplateDataList[i].strTemplateName);
                    li.Selected = ety.VisionTemplateDataList[i].bSelected;
                    li.Checked= ety.VisionTemplateDataList[i].bSelected;
                    this.listView_VisionTemplateList.Items.Add(li);
                }
                this.listView_VisionTemplateList.EndUpdate();
            }
        }

        /// <summary>
        /// Writes the boxes back to the shape. When the button text is PropertyResource._2 the X
        /// and Y boxes replace the location; otherwise they are added to it. For example, with
        /// LocationX 10 and a box value of 5, the absolute mode gives 10 and the other mode gives
        /// 15. Afterwards the boxes are reloaded, and the offset mode resets them to 0 so that a
        /// second SetValue does not add the same offset again.
        /// </summary>
        public override void SetValue()
        {
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                ((HM_PolyGon2D)ety).LocationX = numeric_X.TextBoxValue;
                ((HM_PolyGon2D)ety).LocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                ((HM_PolyGon2D)ety).LocationX = ((HM_PolyGon2D)ety).LocationX + numeric_X.TextBoxValue;
                ((HM_PolyGon2D)ety).LocationY = ((HM_PolyGon2D)ety).LocationY + numeric_Y.TextBoxValue;
            }

            ((HM_PolyGon2D)ety).Height = numeric_Height.TextBoxValue;
            ((HM_PolyGon2D)ety).Width = numeric_Width.TextBoxValue;
            ((HM_PolyGon2D)ety).RefreshData();

            // Chooses the mode from the global setting rather than the button text. The two agree
            // because buttonX_SetPosStyle_Click updates both together.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationY;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = (float)0;
                numeric_Y.TextBoxValue = (float)0;
            }
            

            numeric_Height.TextBoxValue = (float)((HM_PolyGon2D)ety).Height;
            numeric_Width.TextBoxValue = (float)((HM_PolyGon2D)ety).Width;

            // Marks the hatch data for recomputation after the position or size has changed.
            ety.IsCalHatchDate = true;

            // Rebuilds the template list from the view in row order, so row i gets index i and its
            // check state. An empty view skips this step.
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    // The view order becomes nTemplateIndex, and the row's check box becomes
                    // bSelected.
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // Copies into a new list, so later edits to temp_VisionTemplateList do not change
                // the list the shape holds.
                ety.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
        }

        /// <summary>
        /// Opens the fill dialog preloaded with the shape's current patterns. The dialog is called
        /// with argument 1 when the shape has none and with 0 otherwise. A result of 1 leaves the
        /// shape untouched. Any other result replaces the shape's patterns with the dialog's list
        /// and records an Action_Hatch with the view's action manager.
        /// </summary>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<HatchPattern> patternDataList = new List<HatchPattern>();
            I_UI_FillForm dlg = new I_UI_FillForm();

            // Takes the shape's list and then adds its elements one by one to the dialog's own
            // PatternList.
            patternDataList = ety.PatternDataList;

            for (int i = 0; i < patternDataList.Count;i++)
            {
                dlg.PatternList.Add(patternDataList[i]);
            }

            int nX = 1;
            if (patternDataList.Count == 0)
            {
                nX = dlg.ShowDialog(1);
            }
            else
            {
                nX = dlg.ShowDialog(0);
            }

            if(nX == 1)
            {

            }
            else
            {
                // SetOldState is called before the patterns are cleared and SetNewState after, so
                // the action is given the shape on both sides of the change. Moving the clearing
                // above SetOldState would hand the action an already cleared shape as its old
                // state.
                List<LorderiaShape> oldState = new List<LorderiaShape>();
                oldState.Add(ety);
                Action_Hatch action = new Action_Hatch();
                action.SetOldState(oldState);

                // 清除所有的图案
                ety.ClearHatchPatternList();

                // 加入新加的图案
                ety.PatternDataList = dlg.PatternList;
                ety.IsCalHatchDate = true;

                action.SetNewState(oldState);
                Action_Base action_Base = action;
                action_Base.SetView(m_view);
                // AddAction takes the action through a base-typed variable passed by ref.
                m_view.GetActionManager().AddAction(ref  action_Base);
            }
        }

        /// <summary>
        /// Removes every hatch pattern, records the same kind of Action_Hatch as buttonHatch_Click,
        /// and then refreshes the view so the removed fill disappears.
        /// </summary>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            List<LorderiaShape> oldState = new List<LorderiaShape>();
            oldState.Add(ety);
            Action_Hatch action = new Action_Hatch();
            action.SetOldState(oldState);

            // 清除所有的图案
            ety.ClearHatchPatternList();

            // Sets an empty list rather than null, because buttonHatch_Click reads Count on this
            // list.
            ety.PatternDataList = new List<HatchPattern>();

            action.SetNewState(oldState);
            Action_Base action_Base = action;
            action_Base.SetView(m_view);
            m_view.GetActionManager().AddAction(ref  action_Base);

            m_view.Refresh();
        }

        /// <summary>
        /// Unlike the position and size boxes, this takes effect on the shape at once, without
        /// waiting for SetValue.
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
        /// When the height box was typed in last and the lock is on, sets width to the typed height
        /// times the shape's stored width-to-height ratio. For example, a stored shape of 20 by 10
        /// and a typed height of 15 gives a width of 30. The ratio comes from the shape rather than
        /// the boxes, so it stays fixed until SetValue stores a new size.
        /// </summary>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            if ((!m_WidthChange) && (m_HeightChange == true))
            {
                if (((HM_PolyGon2D)ety).EqualFlag == true)
                {
                    double rate = ((HM_PolyGon2D)ety).Width / ((HM_PolyGon2D)ety).Height;
                    numeric_Width.TextBoxValue = (float)(rate * numeric_Height.TextBoxValue);
                }
            }
        }

        /// <summary>
        /// Mirror of the height handler: a stored shape of 20 by 10 with a typed width of 40 gives
        /// a height of 20.
        /// </summary>
        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            if ((!m_HeightChange) && (m_WidthChange == true))
            {
                if (((HM_PolyGon2D)ety).EqualFlag == true)
                {
                    double rate = ((HM_PolyGon2D)ety).Height / ((HM_PolyGon2D)ety).Width;
                    numeric_Height.TextBoxValue = (float)(rate * numeric_Width.TextBoxValue);
                }
            }
        }

        /// <summary>
        /// Any key in the height box, editing keys included, makes height the driving value for the
        /// lock.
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
        /// Flips EqualFlag and swaps the lock image together, keeping the two in step.
        /// </summary>
        private void buttonX_Lock_Click(object sender, EventArgs e)
        {
            if (((HM_PolyGon2D)ety).EqualFlag == false)
            {
                this.buttonX_Lock.Image = Properties.Resources.Lock;
                ((HM_PolyGon2D)ety).EqualFlag = true;
            }
            else
            {
                this.buttonX_Lock.Image = Properties.Resources.Unlock;
                ((HM_PolyGon2D)ety).EqualFlag = false;
            }
        }

        /// <summary>
        /// Both order handlers write the same flag. A checked outline-first box sets it to true,
        /// and a checked hatch-first box sets it to false.
        /// </summary>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;
        }

        /// <summary>
        /// In single-select mode, selecting a row checks it, which in turn raises
        /// listView_VisionTemplateList_ItemChecked.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((listView_VisionTemplateList.SelectedItems.Count > 0) && (!listView_VisionTemplateList.MultiSelect))
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// Allows at most one checked row. Checking a row unchecks and deselects every other row,
        /// selects the checked row, and runs a match when a camera dialog and a match interface are
        /// both present. The handler then rebuilds the template list by index and stores it on the
        /// shape.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    // Each uncheck here raises this handler again for that row, and that call goes
                    // through the else branch and deselects the row. Errors raised while
                    // unchecking are shown in a message box instead of propagating.
                    foreach (ListViewItem li in listView_VisionTemplateList.CheckedItems)
                    {
                        if (li != e.Item)
                        {
                            li.Checked = false;
                            li.Selected = false;
                        }
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                e.Item.Selected = true;

                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    // The captured bitmap and the shape's model data go to the matcher, and the
                    // found location and angle land in the two fields.
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    m_InterfaceVisionMatch.DoMatchProcess(ety.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            // Walks the shape's templates by index and marks only the one whose name matches the
            // checked row. For example, with templates A, B and C and B checked, the list becomes
            // A false, B true, C false, and model entry 1 becomes the shape's model data.
            if (this.listView_VisionTemplateList.CheckedItems.Count>0)
            {
                for (int i = 0; i < this.listView_VisionTemplateList.CheckedItems.Count;i++)
                {
                    for (int j = 0; j < this.ety.VisionTemplateDataList.Count; j++)
                    {
                        if (this.listView_VisionTemplateList.CheckedItems[i].Text != ety.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[j].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            // Entries already held are replaced in place; a missing entry is
                            // inserted at its index.
                            if (j < this.temp_VisionTemplateList.Count)
                            {
                                this.temp_VisionTemplateList.RemoveAt(j);
                            }
                            // The index is kept equal to j, so the working list stays aligned with
                            // the shape's list.
                            this.temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                            

                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.CheckedItems[i].Text ;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            if (j < this.temp_VisionTemplateList.Count)
                            {
                                this.temp_VisionTemplateList.RemoveAt(j);
                            }
                            this.temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                            // Requires the model list to be at least as long as the template
                            // list, with index j referring to the same template.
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
                // With nothing checked, every template is marked unselected. When the working list
                // already has one entry per row, each entry is replaced at its index; otherwise
                // entries are appended. For example, an empty working list and three rows append
                // three entries.
                for (int i = 0; i < this.ety.VisionTemplateDataList.Count;i++)
                {
                    temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[i].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    if (temp_VisionTemplateList.Count == this.listView_VisionTemplateList.Items.Count)
                    {
                        this.temp_VisionTemplateList.RemoveAt(i);
                        this.temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                    }
                    else
                    {
                        this.temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }
            ety.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }

        /// <summary>
        /// Opens the position-system dialog. After OK it refreshes the shape's location system and
        /// reloads the X and Y boxes in the current mode, deciding the mode from the button text.
        /// </summary>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem dlg = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ((HM_PolyGon2D)ety).RefreshLocationSystem();
                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    numeric_X.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationX;
                    numeric_Y.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationY;
                }
                else
                {
                    numeric_X.TextBoxValue = (float)0;
                    numeric_Y.TextBoxValue = (float)0;
                }
            }
            
        }

        /// <summary>
        /// Switches between absolute and offset entry. It stores the choice in the global setting,
        /// so later calls to setobject and SetValue on any grid use the same mode.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = (float)0;
                numeric_Y.TextBoxValue = (float)0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_PolyGon2D)ety).LocationY;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }

        #region 组件生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolyGon2D_PropertyGrid));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_Width = new NumericTextBox.NumericTextBox();
            this.numeric_Height = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Lock = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_HatchFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_Polygon2DProperty = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLineFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonHatch = new DevComponents.DotNetBar.ButtonX();
            this.button_DeleHatch = new DevComponents.DotNetBar.ButtonX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2_LocationX = new DevComponents.DotNetBar.LabelX();
            this.labelX3_LocationY = new DevComponents.DotNetBar.LabelX();
            this.labelX6_Height = new DevComponents.DotNetBar.LabelX();
            this.labelX7_Width = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.Tabloid;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numeric_Width);
            this.tabControlPanel1.Controls.Add(this.numeric_Height);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_X);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.buttonX_Lock);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchFirst);
            this.tabControlPanel1.Controls.Add(this.labelX1_Polygon2DProperty);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLineFirst);
            this.tabControlPanel1.Controls.Add(this.buttonHatch);
            this.tabControlPanel1.Controls.Add(this.button_DeleHatch);
            this.tabControlPanel1.Controls.Add(this.labelX9);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.labelX2_LocationX);
            this.tabControlPanel1.Controls.Add(this.labelX3_LocationY);
            this.tabControlPanel1.Controls.Add(this.labelX6_Height);
            this.tabControlPanel1.Controls.Add(this.labelX7_Width);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // numeric_Width
            // 
            this.numeric_Width.AllowEmptyText = false;
            this.numeric_Width.AllowEqualToMaximumLimit = true;
            this.numeric_Width.AllowEqualToMinimumLimit = true;
            this.numeric_Width.AllowIntegersOnly = false;
            this.numeric_Width.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Width.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Width, "numeric_Width");
            this.numeric_Width.MaximumAllowed = 3.4028E+38F;
            this.numeric_Width.MinimumAllowed = -3.4028E+38F;
            this.numeric_Width.Name = "numeric_Width";
            this.numeric_Width.NegativeNotAllowed = true;
            this.numeric_Width.ShowErrorMessageAtTextChange = true;
            this.numeric_Width.ShowScientificNotations = false;
            this.numeric_Width.ShowWatermarkText = true;
            this.numeric_Width.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Width.TextBoxValue = 0F;
            this.numeric_Width.TextFormat = "g5";
            this.numeric_Width.Tooltip = "";
            this.numeric_Width.WatermarkText = "";
            this.numeric_Width.ZeroNotAllowed = false;
            this.numeric_Width.TextChanged += new System.EventHandler(this.numeric_Width_TextChanged);
            this.numeric_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numeric_Width_KeyPress);
            // 
            // numeric_Height
            // 
            this.numeric_Height.AllowEmptyText = false;
            this.numeric_Height.AllowEqualToMaximumLimit = true;
            this.numeric_Height.AllowEqualToMinimumLimit = true;
            this.numeric_Height.AllowIntegersOnly = false;
            this.numeric_Height.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Height.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Height, "numeric_Height");
            this.numeric_Height.MaximumAllowed = 3.4028E+38F;
            this.numeric_Height.MinimumAllowed = -3.4028E+38F;
            this.numeric_Height.Name = "numeric_Height";
            this.numeric_Height.NegativeNotAllowed = true;
            this.numeric_Height.ShowErrorMessageAtTextChange = true;
            this.numeric_Height.ShowScientificNotations = false;
            this.numeric_Height.ShowWatermarkText = true;
            this.numeric_Height.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Height.TextBoxValue = 0F;
            this.numeric_Height.TextFormat = "g5";
            this.numeric_Height.Tooltip = "";
            this.numeric_Height.WatermarkText = "";
            this.numeric_Height.ZeroNotAllowed = false;
            this.numeric_Height.TextChanged += new System.EventHandler(this.numeric_Height_TextChanged);
            this.numeric_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numeric_Height_KeyPress);
            // 
            // numeric_Y
            // 
            this.numeric_Y.AllowEmptyText = false;
            this.numeric_Y.AllowEqualToMaximumLimit = true;
            this.numeric_Y.AllowEqualToMinimumLimit = true;
            this.numeric_Y.AllowIntegersOnly = false;
            this.numeric_Y.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Y.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Y, "numeric_Y");
            this.numeric_Y.MaximumAllowed = 3.4028E+38F;
            this.numeric_Y.MinimumAllowed = -3.4028E+38F;
            this.numeric_Y.Name = "numeric_Y";
            this.numeric_Y.NegativeNotAllowed = false;
            this.numeric_Y.ShowErrorMessageAtTextChange = true;
            this.numeric_Y.ShowScientificNotations = false;
            this.numeric_Y.ShowWatermarkText = true;
            this.numeric_Y.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Y.TextBoxValue = 0F;
            this.numeric_Y.TextFormat = "g5";
            this.numeric_Y.Tooltip = "";
            this.numeric_Y.WatermarkText = "";
            this.numeric_Y.ZeroNotAllowed = false;
            // 
            // numeric_X
            // 
            this.numeric_X.AllowEmptyText = false;
            this.numeric_X.AllowEqualToMaximumLimit = true;
            this.numeric_X.AllowEqualToMinimumLimit = true;
            this.numeric_X.AllowIntegersOnly = false;
            this.numeric_X.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_X.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_X, "numeric_X");
            this.numeric_X.MaximumAllowed = 3.4028E+38F;
            this.numeric_X.MinimumAllowed = -3.4028E+38F;
            this.numeric_X.Name = "numeric_X";
            this.numeric_X.NegativeNotAllowed = false;
            this.numeric_X.ShowErrorMessageAtTextChange = true;
            this.numeric_X.ShowScientificNotations = false;
            this.numeric_X.ShowWatermarkText = true;
            this.numeric_X.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_X.TextBoxValue = 0F;
            this.numeric_X.TextFormat = "g5";
            this.numeric_X.Tooltip = "";
            this.numeric_X.WatermarkText = "";
            this.numeric_X.ZeroNotAllowed = false;
            // 
            // buttonX_SetPosStyle
            // 
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // buttonX_SetPos
            // 
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // buttonX_Lock
            // 
            this.buttonX_Lock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Lock.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonX_Lock, "buttonX_Lock");
            this.buttonX_Lock.Name = "buttonX_Lock";
            this.buttonX_Lock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Lock.Click += new System.EventHandler(this.buttonX_Lock_Click);
            // 
            // checkBox_HatchFirst
            // 
            resources.ApplyResources(this.checkBox_HatchFirst, "checkBox_HatchFirst");
            this.checkBox_HatchFirst.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_HatchFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_HatchFirst.Name = "checkBox_HatchFirst";
            this.checkBox_HatchFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchFirst.CheckedChanged += new System.EventHandler(this.checkBox_HatchFirst_CheckedChanged);
            // 
            // labelX1_Polygon2DProperty
            // 
            resources.ApplyResources(this.labelX1_Polygon2DProperty, "labelX1_Polygon2DProperty");
            this.labelX1_Polygon2DProperty.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1_Polygon2DProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_Polygon2DProperty.Name = "labelX1_Polygon2DProperty";
            this.labelX1_Polygon2DProperty.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // checkBox_OutLineFirst
            // 
            resources.ApplyResources(this.checkBox_OutLineFirst, "checkBox_OutLineFirst");
            this.checkBox_OutLineFirst.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_OutLineFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLineFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_OutLineFirst.Name = "checkBox_OutLineFirst";
            this.checkBox_OutLineFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLineFirst.CheckedChanged += new System.EventHandler(this.checkBox_OutLineFirst_CheckedChanged);
            // 
            // buttonHatch
            // 
            this.buttonHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonHatch, "buttonHatch");
            this.buttonHatch.Name = "buttonHatch";
            this.buttonHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHatch.Click += new System.EventHandler(this.buttonHatch_Click);
            // 
            // button_DeleHatch
            // 
            this.button_DeleHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_DeleHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.button_DeleHatch, "button_DeleHatch");
            this.button_DeleHatch.Name = "button_DeleHatch";
            this.button_DeleHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_DeleHatch.Click += new System.EventHandler(this.button_DeleHatch_Click);
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // checkBox_OutLine
            // 
            resources.ApplyResources(this.checkBox_OutLine, "checkBox_OutLine");
            this.checkBox_OutLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_OutLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLine.FocusCuesEnabled = false;
            this.checkBox_OutLine.Name = "checkBox_OutLine";
            this.checkBox_OutLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLine.CheckedChanged += new System.EventHandler(this.checkBox_OutLine_CheckedChanged);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // checkBox_HatchLine
            // 
            resources.ApplyResources(this.checkBox_HatchLine, "checkBox_HatchLine");
            this.checkBox_HatchLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_HatchLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchLine.FocusCuesEnabled = false;
            this.checkBox_HatchLine.Name = "checkBox_HatchLine";
            this.checkBox_HatchLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchLine.CheckedChanged += new System.EventHandler(this.checkBox_HatchLine_CheckedChanged);
            // 
            // labelX2_LocationX
            // 
            resources.ApplyResources(this.labelX2_LocationX, "labelX2_LocationX");
            this.labelX2_LocationX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2_LocationX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_LocationX.Name = "labelX2_LocationX";
            // 
            // labelX3_LocationY
            // 
            resources.ApplyResources(this.labelX3_LocationY, "labelX3_LocationY");
            this.labelX3_LocationY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3_LocationY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3_LocationY.Name = "labelX3_LocationY";
            // 
            // labelX6_Height
            // 
            resources.ApplyResources(this.labelX6_Height, "labelX6_Height");
            this.labelX6_Height.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6_Height.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_Height.Name = "labelX6_Height";
            // 
            // labelX7_Width
            // 
            resources.ApplyResources(this.labelX7_Width, "labelX7_Width");
            this.labelX7_Width.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7_Width.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7_Width.Name = "labelX7_Width";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.listView_VisionTemplateList);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItem_VisionTemplateProperty;
            // 
            // listView_VisionTemplateList
            // 
            this.listView_VisionTemplateList.CheckBoxes = true;
            resources.ApplyResources(this.listView_VisionTemplateList, "listView_VisionTemplateList");
            this.listView_VisionTemplateList.MultiSelect = false;
            this.listView_VisionTemplateList.Name = "listView_VisionTemplateList";
            this.listView_VisionTemplateList.UseCompatibleStateImageBehavior = false;
            this.listView_VisionTemplateList.View = System.Windows.Forms.View.List;
            this.listView_VisionTemplateList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_VisionTemplateList_ItemChecked);
            this.listView_VisionTemplateList.SelectedIndexChanged += new System.EventHandler(this.listView_VisionTemplateList_SelectedIndexChanged);
            // 
            // tabItem_VisionTemplateProperty
            // 
            this.tabItem_VisionTemplateProperty.AttachedControl = this.tabControlPanel2;
            this.tabItem_VisionTemplateProperty.Name = "tabItem_VisionTemplateProperty";
            resources.ApplyResources(this.tabItem_VisionTemplateProperty, "tabItem_VisionTemplateProperty");
            this.tabItem_VisionTemplateProperty.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "PolyGon2D_PropertyGrid";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

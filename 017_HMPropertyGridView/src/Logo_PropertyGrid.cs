/*
 * Shows a logo shape's position, angle, size, outline and hatch options and its vision template
 * choices in a tabbed panel, and writes edits back to the shape. setobject must run first. It
 * stores the shape in LogoProperty, which every handler reads, and fills the controls from it.
 * SetValue later pushes the numeric fields into the shape and reads them back. Position entry has
 * two modes, shared through GlobalManager.HM_GlobalData.m_SetPosStyle and mirrored in the style
 * button's text: 0 shows and sets absolute coordinates, and any other value treats X, Y and angle
 * as offsets added to the current ones. Hatch changes are recorded as HM_BLL_Action.Action_Hatch
 * objects in the view's action manager, and checking a vision template can trigger a camera
 * capture and a match run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using DrataTix;
using HM_PropertyGridView;
using HM_PropertyGridView.HM_PropertyGrid;

namespace HM_PropertyGridView
{
    /// <summary>
    /// Logo图形属性编辑器
    /// </summary>
    public class Logo_PropertyGrid : PropertyGrid
    {
        #region 成员变量
        /// <summary>
        /// The edited shape. Every access casts it to HM_Logo or LorderiaLogo, so setobject must receive
        /// a logo.
        /// </summary>
        private LorderiaShape LogoProperty;
        /// <summary>
        /// Set by the height box's KeyPress and cleared by the width box's. Together with
        /// m_WidthChange it records which size box the user typed in last, so only that box's
        /// TextChanged handler rescales the other one. Both start false, so values set by setobject
        /// before any key press never trigger rescaling.
        /// </summary>
        private bool m_HeightChange = false;
        /// <summary>
        /// Counterpart of m_HeightChange; after any key press in a size box, exactly one of the two
        /// flags is true.
        /// </summary>
        private bool m_WidthChange = false;
        /// <summary>
        /// Scratch record reused for every entry built in SetValue and in the ItemChecked handler;
        /// each use sets name, selection and index before the record is added or inserted.
        /// </summary>
        private LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working list of template entries shared by SetValue and the ItemChecked handler; both
        /// finish by copying it into a new list for the shape's VisionTemplateDataList.
        /// </summary>
        private List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();

        //匹配
        private Bitmap CapImageDlg = null;
        /// <summary>
        /// Filled by m_InterfaceVisionMatch.DoMatchProcess together with dBackImageLocAngle; both
        /// are written only when a template is checked while a camera dialog and a match interface
        /// are present.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);//背景匹配位置
        /// <summary>
        /// Angle returned by the same match call; it stays 0 until a match has run.
        /// </summary>
        private double dBackImageLocAngle = 0; 

        /// <summary>
        /// The controls below are created and wired to their handlers in InitializeComponent.
        /// numeric_X, numeric_Y and numeric_Angle hold either coordinates or offsets depending on
        /// the position mode, and the two scale boxes hold percentages that start at 100.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonX_Lock;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchFirst;
        private DevComponents.DotNetBar.LabelX labelX1_LogoProperty;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLineFirst;
        private DevComponents.DotNetBar.LabelX labelX2_LocationX;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchLine;
        private DevComponents.DotNetBar.LabelX labelX3_LocationY;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLine;
        private DevComponents.DotNetBar.LabelX labelX5_Angle;
        private DevComponents.DotNetBar.ButtonX button_DeleHatch;
        private DevComponents.DotNetBar.LabelX labelX6_Height;
        private DevComponents.DotNetBar.ButtonX buttonHatch;
        private DevComponents.DotNetBar.LabelX labelX7_Width;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        /// <summary>
        /// Has check boxes and single selection; each item's text is a template name, and its check
        /// mark stands for that template's bSelected flag.
        /// </summary>
        private System.Windows.Forms.ListView listView_VisionTemplateList;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.TabControl tabControl2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem tabItem_VisionTemplateProperty;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.LabelX labelX3;
        private NumericTextBox.NumericTextBox numericTextBox_ScaleY;
        private NumericTextBox.NumericTextBox numericTextBox_Scalex;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;
        private NumericTextBox.NumericTextBox numeric_Width;
        private NumericTextBox.NumericTextBox numeric_Height;
        private NumericTextBox.NumericTextBox numeric_Angle;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;
        /// <summary>
        /// Container for the tab items created with it; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Logo_PropertyGrid()
        {
            // InitializeComponent must run first because it creates
            // tabItem_VisionTemplateProperty. The designer hides that tab, and this line shows it
            // only when the vision permission flag is set.
            InitializeComponent();
            tabItem_VisionTemplateProperty.Visible = GlobalManager.VisionModuleData.bAuthorty_Vision;
        }
        #endregion

        #region 公有成员
        /// <summary>
        /// 获取对象属性
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape getobject()
        {
            // Returns the same shape passed to setobject, including whatever SetValue and the
            // handlers have written into it; returns null before setobject is called.
            return this.LogoProperty;
        }

        /// <summary>
        /// 设置对象属性
        /// </summary>
        /// <param name="lorderia"></param>
        public override void setobject(LorderiaShape lorderia)
        {
            // Stored first because every handler and every cast below reads the shape from this
            // field.
            LogoProperty = lorderia;
            ((HM_Logo)this.LogoProperty).RefreshLocationSystem();
            // The global mode decides what the position boxes show. In mode 0 they show the
            // shape's current NewLocationX/Y and LogoAngle; otherwise they show zeros, because in
            // offset mode a typed value is an amount to add.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                // The button text also serves as the mode flag that SetValue and
                // buttonX_SetPos_Click compare against, so it must be set here along with the
                // values.
                buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
                this.numeric_Y.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;
                this.numeric_Angle.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).LogoAngle;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
            }
            // The size boxes always show the shape's stored size, whatever the position mode.
            this.numeric_Height.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Height;
            this.numeric_Width.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Width;
            // Setting these may raise the check boxes' CheckedChanged handlers, which only write
            // the same values back into the shape.
            this.checkBox_OutLine.Checked = this.LogoProperty.OutLine;
            this.checkBox_HatchLine.Checked = this.LogoProperty.HatchLine;
            this.checkBox_OutLineFirst.Checked = this.LogoProperty.bMarkOutLineFirst;
            // Hatch-first is the complement of outline-first, so exactly one of the two
            // radio-style boxes ends up checked.
            this.checkBox_HatchFirst.Checked = !this.LogoProperty.bMarkOutLineFirst;

            // The lock icon mirrors EqualFlag, the aspect-ratio lock read by the size and scale
            // handlers.
            if (this.LogoProperty.EqualFlag == false)
            {
                this.buttonX_Lock.Image = Properties.Resources.Unlock;
            }
            else
            {
                this.buttonX_Lock.Image = Properties.Resources.Lock;
            }
            #region 视觉模板参数

            // The list is cleared, then rebuilt when the shape has templates. Both check and selection come
            // from bSelected.
            this.listView_VisionTemplateList.Clear();
            // With no templates the view stays empty, and SetValue then leaves the shape's
            // template list alone.
            if (this.LogoProperty.VisionTemplateDataList.Count > 0)
            {
                this.listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < this.LogoProperty.VisionTemplateDataList.Count; i++)
                {
                    // Items are added in list order, so an item's position in the view equals its
                    // entry's index in VisionTemplateDataList; SetValue relies on this when it
                    // writes nTemplateIndex.
                    ListViewItem tempList = new ListViewItem(this.LogoProperty.VisionTemplateDataList[i].strTemplateName);
                    tempList.Selected = this.LogoProperty.VisionTemplateDataList[i].bSelected;
                    tempList.Checked = this.LogoProperty.VisionTemplateDataList[i].bSelected;
                    this.listView_VisionTemplateList.Items.Add(tempList);
                }
                this.listView_VisionTemplateList.EndUpdate();
            }
            #endregion
        }


        /// <summary>
        /// 状态改变（（改变属性值后，将改变的赋值（写入）给图形“）
        /// </summary>
        public override void SetValue()
        {
            float fDx, fDy;
            // In absolute mode the move is the difference between the typed and the current
            // location, and the angle is replaced. For example, NewLocationX 10 with a typed 25
            // gives fDx 15 and NewLocationX 25.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                fDx = numeric_X.TextBoxValue - ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
                fDy = numeric_Y.TextBoxValue - ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;

                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX = numeric_X.TextBoxValue;
                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY = numeric_Y.TextBoxValue;
                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).LogoAngle = numeric_Angle.TextBoxValue;
            }
            else
            {
                // In offset mode the typed values are the move itself and are added to location
                // and angle. For example, NewLocationX 10 with a typed 5 gives fDx 5 and
                // NewLocationX 15.
                fDx = numeric_X.TextBoxValue;
                fDy = numeric_Y.TextBoxValue;
                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX += numeric_X.TextBoxValue;
                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY += numeric_Y.TextBoxValue;
                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).LogoAngle += numeric_Angle.TextBoxValue;
            }
            // The target location is saved before the size change and SetLocation alter the shape,
            // so the second pass can return to it.
            float fNewX, fNewY;
            fNewX = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
            fNewY = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;
            ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Height = numeric_Height.TextBoxValue;
            ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Width = numeric_Width.TextBoxValue;
            ((HM_Logo)this.LogoProperty).SetLocation(fDx, fDy);


            // Second pass: moves the shape by whatever difference remains between the target and
            // NewLocationX/Y after the resize and first move, then pins NewLocationX/Y to the
            // target. The target is the typed value in absolute mode and the saved fNewX/fNewY in
            // offset mode. If the first step left the location at the target, fDx and fDy are 0
            // here.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                fDx = numeric_X.TextBoxValue - ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
                fDy = numeric_Y.TextBoxValue - ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;

                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX = numeric_X.TextBoxValue;
                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                fDx = fNewX - ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
                fDy = fNewY - ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;

                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX = fNewX;
                ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY = fNewY;
            }

            ((HM_Logo)this.LogoProperty).SetLocation(fDx, fDy);

            // The controls are refilled from the shape. In offset mode they return to zero, so
            // calling SetValue again adds nothing more.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
                this.numeric_Y.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;
                this.numeric_Angle.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).LogoAngle;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
            }
            this.numeric_Height.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Height;
            this.numeric_Width.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Width;
            // Set after every apply, as the hatch button also does after replacing the patterns.
            this.LogoProperty.IsCalHatchDate = true;


            #region 视觉模板参数
            // The template list is rebuilt only when the view has items. Each entry takes the
            // item's text, its check state as bSelected and its position in the view as
            // nTemplateIndex.
            if (this.listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    // Cleared first so the rebuilt list has exactly one entry per item.
                    temp_VisionTemplateList.Clear();
                }
                for (int i1 = 0; i1 < this.listView_VisionTemplateList.Items.Count; i1++)
                {
                    temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.Items[i1].Text;
                    temp_strVisionTemplateData.bSelected = this.listView_VisionTemplateList.Items[i1].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i1;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // A new list is handed to the shape, so later changes to temp_VisionTemplateList
                // do not reach the shape's list object.
                this.LogoProperty.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
            #endregion
        }
        #endregion

        #region 私有成员
        /// <summary>
        /// 高度改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            // Runs only when the last key press was in the height box. The width handler's
            // opposite condition keeps the width update made here from bouncing back.
            if (m_WidthChange == false && m_HeightChange == true)
            {
                // Without the aspect lock, a height edit leaves the width alone.
                if (((LorderiaShape)((HM_Logo)this.LogoProperty)).EqualFlag == false)
                {
                    return;
                }
                // The ratio comes from the shape's stored size, not from the box being edited. For
                // example, Width 40 and Height 20 give 2, so typing 30 in the height box sets the
                // width box to 60. The stored size changes only in SetValue, so repeated typing
                // keeps the ratio of the last applied size.
                double fRadio = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Width / ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Height;
                numeric_Width.TextBoxValue = (float)(fRadio * numeric_Height.TextBoxValue);
            }
        }
        /// <summary>
        /// 宽度改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            if (m_HeightChange == false && m_WidthChange == true)
            {
                if (((LorderiaShape)((HM_Logo)this.LogoProperty)).EqualFlag == false)
                {
                    return;
                }
                // Mirror of the height case: Width 40 and Height 20 give 0.5, so typing 60 in the
                // width box sets the height box to 30.
                double fRadio = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Height / ((LorderiaLogo)((HM_Logo)this.LogoProperty)).Width;
                numeric_Height.TextBoxValue = (float)(fRadio * numeric_Width.TextBoxValue);
            }
        }
        /// <summary>
        /// 高度按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the height box as the one being typed in; this runs on each key press in that
            // box.
            m_HeightChange = true;
            m_WidthChange = false;
        }
        /// <summary>
        /// 宽度按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_HeightChange = false;
            m_WidthChange = true;
        }
        /// <summary>
        /// 缩放尺寸X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericTextBox_Scalex_TextChanged(object sender, EventArgs e)
        {
            // The scale is a percentage of the shape's stored width; for example, Width 50 and a
            // scale of 120 put 60 in the width box. The shape itself changes only in SetValue.
            numeric_Width.TextBoxValue = ((LorderiaLogo)((HM_Logo)LogoProperty)).Width * numericTextBox_Scalex.TextBoxValue / 100;
            if (((LorderiaShape)((HM_Logo)LogoProperty)).EqualFlag)
            {
                // With the lock on, the Y scale follows, and its own handler then sets the height
                // box from the same percentage.
                numericTextBox_ScaleY.TextBoxValue = numericTextBox_Scalex.TextBoxValue;
            }
        }
        /// <summary>
        /// 缩放尺寸Y
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericTextBox_ScaleY_TextChanged(object sender, EventArgs e)
        {
            // Same rule for height: Height 20 and a scale of 150 put 30 in the height box.
            numeric_Height.TextBoxValue = ((LorderiaLogo)((HM_Logo)LogoProperty)).Height * numericTextBox_ScaleY.TextBoxValue / 100;
            if (((LorderiaShape)((HM_Logo)LogoProperty)).EqualFlag)
            {
                numericTextBox_Scalex.TextBoxValue = numericTextBox_ScaleY.TextBoxValue;
            }
        }
        /// <summary>
        /// 创建填充面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<Lorderia.Framework.Hatch.HatchPattern> PatternDataList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            OblaTia.Interface.I_UI_FillForm patternForm = new OblaTia.Interface.I_UI_FillForm();
            // The new list is replaced straight away by the shape's own list, and its patterns are
            // copied into the dialog so it opens with them.
            PatternDataList = this.LogoProperty.PatternDataList;
            for (int i = 0; i < PatternDataList.Count; ++i)
            {
                patternForm.PatternList.Add(PatternDataList[i]);
            }

            int nReturn = 1;
            // The dialog's mode argument depends on whether the shape already has patterns: 1 when
            // it has none, 0 otherwise.
            if (PatternDataList.Count == 0)
            {
                nReturn = patternForm.ShowDialog(1);
            }
            else
            {
                nReturn = patternForm.ShowDialog(0);
            }

            // Any result other than 1 applies the dialog's list; a result of 1 leaves the shape
            // untouched and records no action.
            if (nReturn != 1)
            {
                // Undo record: the same list holding the shape is given to SetOldState before the
                // change and to SetNewState after it.
                List<LorderiaShape> rcdOldState = new List<LorderiaShape>();
                rcdOldState.Add(this.LogoProperty);

                HM_BLL_Action.Action_Hatch action = new HM_BLL_Action.Action_Hatch();
                action.SetOldState(rcdOldState);

                // The old patterns are cleared before the dialog's list is assigned.
                this.LogoProperty.ClearHatchPatternList();
                this.LogoProperty.PatternDataList = patternForm.PatternList;

                this.LogoProperty.IsCalHatchDate = true;

                action.SetNewState(rcdOldState);
                // The action is passed by reference, as its base type, to the view's action
                // manager after SetView binds it to the same view.
                HM_BLL_Action.Action_Base baseaction = action;
                baseaction.SetView(this.m_view);
                this.m_view.GetActionManager().AddAction(ref baseaction);
            }
        }
        /// <summary>
        /// 清除填充面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            // Same undo bracketing as buttonHatch_Click, but the new state is an empty pattern
            // list and the view is refreshed afterwards; IsCalHatchDate is not set here.
            List<LorderiaShape> rcdOldState = new List<LorderiaShape>();
            rcdOldState.Add(this.LogoProperty);

            HM_BLL_Action.Action_Hatch action = new HM_BLL_Action.Action_Hatch();

            action.SetOldState(rcdOldState);

            this.LogoProperty.ClearHatchPatternList();
            this.LogoProperty.PatternDataList = new List<Lorderia.Framework.Hatch.HatchPattern>();

            action.SetNewState(rcdOldState);
            HM_BLL_Action.Action_Base baseaction = action;
            baseaction.SetView(this.m_view);
            this.m_view.GetActionManager().AddAction(ref baseaction);
            this.m_view.Refresh();
        }
        /// <summary>
        /// 宽高等比锁定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Toggles the aspect lock and swaps the icon; the new flag takes effect at the next
            // size or scale edit.
            if (((LorderiaShape)((HM_Logo)this.LogoProperty)).EqualFlag == false)
            {
                this.buttonX_Lock.Image = Properties.Resources.Lock;
                ((LorderiaShape)((HM_Logo)(this.LogoProperty))).EqualFlag = true;
            }
            else
            {
                this.buttonX_Lock.Image = Properties.Resources.Unlock;
                ((LorderiaShape)((HM_Logo)(this.LogoProperty))).EqualFlag = false;
            }
        }
        /// <summary>
        /// 是否保留外框线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the check state to the shape at once, without waiting for SetValue.
            if (checkBox_OutLine.Checked)
            {
                LogoProperty.OutLine = true;
            }
            else
            {
                LogoProperty.OutLine = false;
            }
        }
        /// <summary>
        /// 是否保留填充
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_HatchLine.Checked == true)
            {
                LogoProperty.HatchLine = true;
            }
            else
            {
                LogoProperty.HatchLine = false;
            }
        }
        /// <summary>
        /// 外框优先
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            // Shares bMarkOutLineFirst with checkBox_HatchFirst. The two are radio-style boxes,
            // and each handler writes the same flag.
            LogoProperty.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }
        /// <summary>
        /// 填充优先
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            // Inverted, so checking hatch-first clears bMarkOutLineFirst.
            LogoProperty.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;
        }

        /// <summary>
        /// 视觉模板列表Selecte属性改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when exactly one item is selected; the designer sets MultiSelect to false,
            // so the second test matters only if that setting changes.
            if ((this.listView_VisionTemplateList.SelectedItems.Count <= 0) || 
                this.listView_VisionTemplateList.MultiSelect)
            {
                return;
            }
            // Selecting an item checks it, which raises the ItemChecked handler and unchecks every
            // other item.
            this.listView_VisionTemplateList.SelectedItems[0].Checked = this.listView_VisionTemplateList.SelectedItems[0].Selected;
        }

        /// <summary>
        /// 视觉模板列表Checked属性改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Checking an item unchecks and deselects every other checked item, so at most one
            // template stays checked. Each of those unchecks re-enters this handler through its
            // else branch.
            if (e.Item.Checked == true)
            {
                try
                {
                    foreach (ListViewItem CheckdItem in this.listView_VisionTemplateList.CheckedItems)
                    {
                        if (CheckdItem != e.Item)
                        {
                            CheckdItem.Checked = false;
                            CheckdItem.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception while clearing the other items is shown in a message box, and
                    // the handler then continues.
                    MessageBox.Show(ex.Message);
                }

                e.Item.Selected = true;
                // A match runs only when both a camera dialog and a match interface exist. A frame
                // is captured into CapImageDlg and matched against the shape's
                // VisionShapeModelData, which yields BackImageLocPoint and dBackImageLocAngle.
                if ((dlgCameraSetting != null) && (m_InterfaceVisionMatch != null))
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    m_InterfaceVisionMatch.DoMatchProcess(LogoProperty.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }

            }
            else
            {
                e.Item.Selected = false;
            }
            // When nothing is checked, every entry gets bSelected false. The entries replace those
            // at the same index if temp_VisionTemplateList already has one per item; otherwise
            // they are appended.
            if (this.listView_VisionTemplateList.CheckedItems.Count <= 0)
            {
                for (int j = 0; j < this.LogoProperty.VisionTemplateDataList.Count; j++)
                {

                    temp_strVisionTemplateData.strTemplateName = this.LogoProperty.VisionTemplateDataList[j].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = j;
                    if (temp_VisionTemplateList.Count == this.listView_VisionTemplateList.Items.Count)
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
            else
            {
                // Otherwise the working list is first made as long as the shape's list by copying
                // that list, so the index-based RemoveAt and Insert calls below stay in range.
                if (temp_VisionTemplateList.Count != this.LogoProperty.VisionTemplateDataList.Count)
                {
                    temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(this.LogoProperty.VisionTemplateDataList);
                }
                for (int i1 = 0; i1 < this.listView_VisionTemplateList.CheckedItems.Count; i1++)
                {
                    for (int j = 0; j < this.LogoProperty.VisionTemplateDataList.Count; j++)
                    {
                        // Entries are matched by name, so every entry whose name equals the
                        // checked item's text is marked selected and all others are cleared; the
                        // matching index j also picks the model data.
                        if (this.listView_VisionTemplateList.CheckedItems[i1].Text != this.LogoProperty.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = this.LogoProperty.VisionTemplateDataList[j].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.CheckedItems[i1].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);

                            // The selected template's model is taken from the match interface's
                            // list at the same index, so that list must follow the order of
                            // VisionTemplateDataList.
                            if (this.m_InterfaceVisionMatch != null)
                            {
                                this.LogoProperty.m_visionShapeModelData = this.m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                            }
                        }
                    }
                }
            }
            // Runs on both branches, so the shape's template list is replaced on every check
            // change.
            this.LogoProperty.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }
        /// <summary>
        /// 按钮确定参考点被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // Opens the reference point dialog; only an OK result refreshes the location system
            // and the position boxes.
            SetPosSystem dlg = new SetPosSystem();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ((HM_Logo)this.LogoProperty).RefreshLocationSystem();
                // Uses the button text, not the global mode, to decide what the boxes show.
                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    this.numeric_X.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
                    this.numeric_Y.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;
                    this.numeric_Angle.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).LogoAngle;
                }
                else
                {
                    this.numeric_X.TextBoxValue = 0;
                    this.numeric_Y.TextBoxValue = 0;
                    this.numeric_Angle.TextBoxValue = 0;
                }
                 
            }
        }
        /// <summary>
        /// 按钮切换坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            // Toggling also writes the global mode, so setobject and SetValue use it for shapes
            // opened later. Switching to offset mode zeroes the boxes, and switching back shows
            // the shape's current location and angle.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationX;
                this.numeric_Y.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).NewLocationY;
                this.numeric_Angle.TextBoxValue = ((LorderiaLogo)((HM_Logo)this.LogoProperty)).LogoAngle;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
        #endregion

        #region Code range which is auto generate to visual studio.net
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; controls added to Controls are
            // released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件堆栈
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logo_PropertyGrid));
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tabControl2 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_Width = new NumericTextBox.NumericTextBox();
            this.numeric_Height = new NumericTextBox.NumericTextBox();
            this.numeric_Angle = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_ScaleY = new NumericTextBox.NumericTextBox();
            this.numericTextBox_Scalex = new NumericTextBox.NumericTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Lock = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_HatchFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_LogoProperty = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLineFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2_LocationX = new DevComponents.DotNetBar.LabelX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX3_LocationY = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX7_Width = new DevComponents.DotNetBar.LabelX();
            this.labelX5_Angle = new DevComponents.DotNetBar.LabelX();
            this.buttonHatch = new DevComponents.DotNetBar.ButtonX();
            this.button_DeleHatch = new DevComponents.DotNetBar.ButtonX();
            this.labelX6_Height = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabItem2
            // 
            this.tabItem2.Name = "tabItem2";
            resources.ApplyResources(this.tabItem2, "tabItem2");
            // 
            // tabControlPanel4
            // 
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Controls.Add(this.listView_VisionTemplateList);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabItem = this.tabItem_VisionTemplateProperty;
            // 
            // listView_VisionTemplateList
            // 
            resources.ApplyResources(this.listView_VisionTemplateList, "listView_VisionTemplateList");
            this.listView_VisionTemplateList.CheckBoxes = true;
            this.listView_VisionTemplateList.MultiSelect = false;
            this.listView_VisionTemplateList.Name = "listView_VisionTemplateList";
            this.listView_VisionTemplateList.UseCompatibleStateImageBehavior = false;
            this.listView_VisionTemplateList.View = System.Windows.Forms.View.List;
            this.listView_VisionTemplateList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_VisionTemplateList_ItemChecked);
            this.listView_VisionTemplateList.SelectedIndexChanged += new System.EventHandler(this.listView_VisionTemplateList_SelectedIndexChanged);
            // 
            // tabItem_VisionTemplateProperty
            // 
            this.tabItem_VisionTemplateProperty.AttachedControl = this.tabControlPanel4;
            this.tabItem_VisionTemplateProperty.Name = "tabItem_VisionTemplateProperty";
            resources.ApplyResources(this.tabItem_VisionTemplateProperty, "tabItem_VisionTemplateProperty");
            this.tabItem_VisionTemplateProperty.Visible = false;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tabControl2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.BackColor = System.Drawing.Color.Transparent;
            this.tabControl2.CanReorderTabs = false;
            this.tabControl2.Controls.Add(this.tabControlPanel1);
            this.tabControl2.Controls.Add(this.tabControlPanel4);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl2.SelectedTabIndex = 0;
            this.tabControl2.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl2.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl2.Tabs.Add(this.tabItem1);
            this.tabControl2.Tabs.Add(this.tabItem_VisionTemplateProperty);
            this.tabControl2.TabStripTabStop = true;
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numeric_Width);
            this.tabControlPanel1.Controls.Add(this.numeric_Height);
            this.tabControlPanel1.Controls.Add(this.numeric_Angle);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_X);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.labelX3);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_ScaleY);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_Scalex);
            this.tabControlPanel1.Controls.Add(this.labelX1);
            this.tabControlPanel1.Controls.Add(this.labelX2);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.buttonX_Lock);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchFirst);
            this.tabControlPanel1.Controls.Add(this.labelX1_LogoProperty);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLineFirst);
            this.tabControlPanel1.Controls.Add(this.labelX2_LocationX);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Controls.Add(this.labelX3_LocationY);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.labelX9);
            this.tabControlPanel1.Controls.Add(this.labelX7_Width);
            this.tabControlPanel1.Controls.Add(this.labelX5_Angle);
            this.tabControlPanel1.Controls.Add(this.buttonHatch);
            this.tabControlPanel1.Controls.Add(this.button_DeleHatch);
            this.tabControlPanel1.Controls.Add(this.labelX6_Height);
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
            resources.ApplyResources(this.numeric_Width, "numeric_Width");
            this.numeric_Width.AllowEmptyText = false;
            this.numeric_Width.AllowEqualToMaximumLimit = true;
            this.numeric_Width.AllowEqualToMinimumLimit = true;
            this.numeric_Width.AllowIntegersOnly = false;
            this.numeric_Width.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Width.ErrorMessageShowingDelay = 500;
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
            resources.ApplyResources(this.numeric_Height, "numeric_Height");
            this.numeric_Height.AllowEmptyText = false;
            this.numeric_Height.AllowEqualToMaximumLimit = true;
            this.numeric_Height.AllowEqualToMinimumLimit = true;
            this.numeric_Height.AllowIntegersOnly = false;
            this.numeric_Height.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Height.ErrorMessageShowingDelay = 500;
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
            // numeric_Angle
            // 
            resources.ApplyResources(this.numeric_Angle, "numeric_Angle");
            this.numeric_Angle.AllowEmptyText = false;
            this.numeric_Angle.AllowEqualToMaximumLimit = true;
            this.numeric_Angle.AllowEqualToMinimumLimit = true;
            this.numeric_Angle.AllowIntegersOnly = false;
            this.numeric_Angle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Angle.ErrorMessageShowingDelay = 500;
            this.numeric_Angle.MaximumAllowed = 3.4028E+38F;
            this.numeric_Angle.MinimumAllowed = -3.4028E+38F;
            this.numeric_Angle.Name = "numeric_Angle";
            this.numeric_Angle.NegativeNotAllowed = false;
            this.numeric_Angle.ShowErrorMessageAtTextChange = true;
            this.numeric_Angle.ShowScientificNotations = false;
            this.numeric_Angle.ShowWatermarkText = true;
            this.numeric_Angle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Angle.TextBoxValue = 0F;
            this.numeric_Angle.TextFormat = "g5";
            this.numeric_Angle.Tooltip = "";
            this.numeric_Angle.WatermarkText = "";
            this.numeric_Angle.ZeroNotAllowed = false;
            // 
            // numeric_Y
            // 
            resources.ApplyResources(this.numeric_Y, "numeric_Y");
            this.numeric_Y.AllowEmptyText = false;
            this.numeric_Y.AllowEqualToMaximumLimit = true;
            this.numeric_Y.AllowEqualToMinimumLimit = true;
            this.numeric_Y.AllowIntegersOnly = false;
            this.numeric_Y.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Y.ErrorMessageShowingDelay = 500;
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
            resources.ApplyResources(this.numeric_X, "numeric_X");
            this.numeric_X.AllowEmptyText = false;
            this.numeric_X.AllowEqualToMaximumLimit = true;
            this.numeric_X.AllowEqualToMinimumLimit = true;
            this.numeric_X.AllowIntegersOnly = false;
            this.numeric_X.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_X.ErrorMessageShowingDelay = 500;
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
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // numericTextBox_ScaleY
            // 
            resources.ApplyResources(this.numericTextBox_ScaleY, "numericTextBox_ScaleY");
            this.numericTextBox_ScaleY.AllowEmptyText = false;
            this.numericTextBox_ScaleY.AllowEqualToMaximumLimit = true;
            this.numericTextBox_ScaleY.AllowEqualToMinimumLimit = false;
            this.numericTextBox_ScaleY.AllowIntegersOnly = false;
            this.numericTextBox_ScaleY.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_ScaleY.ErrorMessageShowingDelay = 500;
            this.numericTextBox_ScaleY.MaximumAllowed = 100000F;
            this.numericTextBox_ScaleY.MinimumAllowed = 0F;
            this.numericTextBox_ScaleY.Name = "numericTextBox_ScaleY";
            this.numericTextBox_ScaleY.NegativeNotAllowed = true;
            this.numericTextBox_ScaleY.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_ScaleY.ShowScientificNotations = false;
            this.numericTextBox_ScaleY.ShowWatermarkText = true;
            this.numericTextBox_ScaleY.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_ScaleY.TextBoxValue = 100F;
            this.numericTextBox_ScaleY.TextFormat = "g5";
            this.numericTextBox_ScaleY.Tooltip = "";
            this.numericTextBox_ScaleY.WatermarkText = "";
            this.numericTextBox_ScaleY.ZeroNotAllowed = false;
            this.numericTextBox_ScaleY.TextChanged += new System.EventHandler(this.numericTextBox_ScaleY_TextChanged);
            // 
            // numericTextBox_Scalex
            // 
            resources.ApplyResources(this.numericTextBox_Scalex, "numericTextBox_Scalex");
            this.numericTextBox_Scalex.AllowEmptyText = false;
            this.numericTextBox_Scalex.AllowEqualToMaximumLimit = true;
            this.numericTextBox_Scalex.AllowEqualToMinimumLimit = false;
            this.numericTextBox_Scalex.AllowIntegersOnly = false;
            this.numericTextBox_Scalex.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Scalex.ErrorMessageShowingDelay = 500;
            this.numericTextBox_Scalex.MaximumAllowed = 100000F;
            this.numericTextBox_Scalex.MinimumAllowed = 0F;
            this.numericTextBox_Scalex.Name = "numericTextBox_Scalex";
            this.numericTextBox_Scalex.NegativeNotAllowed = true;
            this.numericTextBox_Scalex.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_Scalex.ShowScientificNotations = false;
            this.numericTextBox_Scalex.ShowWatermarkText = true;
            this.numericTextBox_Scalex.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Scalex.TextBoxValue = 100F;
            this.numericTextBox_Scalex.TextFormat = "g5";
            this.numericTextBox_Scalex.Tooltip = "";
            this.numericTextBox_Scalex.WatermarkText = "";
            this.numericTextBox_Scalex.ZeroNotAllowed = false;
            this.numericTextBox_Scalex.TextChanged += new System.EventHandler(this.numericTextBox_Scalex_TextChanged);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // buttonX_SetPos
            // 
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // buttonX_Lock
            // 
            resources.ApplyResources(this.buttonX_Lock, "buttonX_Lock");
            this.buttonX_Lock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Lock.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Lock.DisabledImagesGrayScale = false;
            this.buttonX_Lock.Name = "buttonX_Lock";
            this.buttonX_Lock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Lock.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // checkBox_HatchFirst
            // 
            resources.ApplyResources(this.checkBox_HatchFirst, "checkBox_HatchFirst");
            this.checkBox_HatchFirst.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_HatchFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_HatchFirst.Name = "checkBox_HatchFirst";
            this.checkBox_HatchFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchFirst.CheckedChanged += new System.EventHandler(this.checkBox_HatchFirst_CheckedChanged);
            // 
            // labelX1_LogoProperty
            // 
            resources.ApplyResources(this.labelX1_LogoProperty, "labelX1_LogoProperty");
            this.labelX1_LogoProperty.BackColor = System.Drawing.Color.Transparent;
            this.labelX1_LogoProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_LogoProperty.Name = "labelX1_LogoProperty";
            this.labelX1_LogoProperty.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // checkBox_OutLineFirst
            // 
            resources.ApplyResources(this.checkBox_OutLineFirst, "checkBox_OutLineFirst");
            this.checkBox_OutLineFirst.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_OutLineFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLineFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_OutLineFirst.Name = "checkBox_OutLineFirst";
            this.checkBox_OutLineFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLineFirst.CheckedChanged += new System.EventHandler(this.checkBox_OutLineFirst_CheckedChanged);
            // 
            // labelX2_LocationX
            // 
            resources.ApplyResources(this.labelX2_LocationX, "labelX2_LocationX");
            this.labelX2_LocationX.BackColor = System.Drawing.Color.Transparent;
            this.labelX2_LocationX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_LocationX.Name = "labelX2_LocationX";
            // 
            // checkBox_HatchLine
            // 
            resources.ApplyResources(this.checkBox_HatchLine, "checkBox_HatchLine");
            this.checkBox_HatchLine.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_HatchLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchLine.FocusCuesEnabled = false;
            this.checkBox_HatchLine.Name = "checkBox_HatchLine";
            this.checkBox_HatchLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchLine.CheckedChanged += new System.EventHandler(this.checkBox_HatchLine_CheckedChanged);
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // labelX3_LocationY
            // 
            resources.ApplyResources(this.labelX3_LocationY, "labelX3_LocationY");
            this.labelX3_LocationY.BackColor = System.Drawing.Color.Transparent;
            this.labelX3_LocationY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3_LocationY.Name = "labelX3_LocationY";
            // 
            // checkBox_OutLine
            // 
            resources.ApplyResources(this.checkBox_OutLine, "checkBox_OutLine");
            this.checkBox_OutLine.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_OutLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLine.FocusCuesEnabled = false;
            this.checkBox_OutLine.Name = "checkBox_OutLine";
            this.checkBox_OutLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLine.CheckedChanged += new System.EventHandler(this.checkBox_OutLine_CheckedChanged);
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // labelX7_Width
            // 
            resources.ApplyResources(this.labelX7_Width, "labelX7_Width");
            this.labelX7_Width.BackColor = System.Drawing.Color.Transparent;
            this.labelX7_Width.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7_Width.Name = "labelX7_Width";
            // 
            // labelX5_Angle
            // 
            resources.ApplyResources(this.labelX5_Angle, "labelX5_Angle");
            this.labelX5_Angle.BackColor = System.Drawing.Color.Transparent;
            this.labelX5_Angle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5_Angle.Name = "labelX5_Angle";
            // 
            // buttonHatch
            // 
            resources.ApplyResources(this.buttonHatch, "buttonHatch");
            this.buttonHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonHatch.Name = "buttonHatch";
            this.buttonHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHatch.Click += new System.EventHandler(this.buttonHatch_Click);
            // 
            // button_DeleHatch
            // 
            resources.ApplyResources(this.button_DeleHatch, "button_DeleHatch");
            this.button_DeleHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_DeleHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_DeleHatch.Name = "button_DeleHatch";
            this.button_DeleHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_DeleHatch.Click += new System.EventHandler(this.button_DeleHatch_Click);
            // 
            // labelX6_Height
            // 
            resources.ApplyResources(this.labelX6_Height, "labelX6_Height");
            this.labelX6_Height.BackColor = System.Drawing.Color.Transparent;
            this.labelX6_Height.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_Height.Name = "labelX6_Height";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // Logo_PropertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.Controls.Add(this.panelEx1);
            this.Name = "Logo_PropertyGrid";
            this.tabControlPanel4.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

/*
 * Property panel for a rectangle shape that copies the shape's size, position, angle, outline,
 * hatch and vision-template settings into the controls and writes edited values back. setobject
 * must be called before any handler runs, because every handler reads or writes the stored shape.
 * The X, Y and angle boxes work in one of two modes, absolute values or offsets added to the
 * current values. The mode is held both in the global m_SetPosStyle and in the text of
 * buttonX_SetPosStyle, and SetValue branches on the button text. Hatch edits are recorded as
 * undoable actions through m_view, and checking a vision template can run a match on a captured
 * camera image.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;
using OblaTia.Interface;
using HM_BLL_Action;
using HM_PropertyGridView.HM_PropertyGrid;
using DrataTix;
using Dradefen.Barcodes;

#endregion

namespace HM_PropertyGridView
{
    /// <summary>
    ///   矢量几何图形之长方形、正方形的属性窗口。
    /// </summary>
    public partial class Rectangle_PropertyGrid : PropertyGrid
    {
        #region 变量
        /// <summary>
        /// The shape is stored as LorderiaShape but is cast to HM_Rectangle2D throughout, so setobject
        /// must receive an HM_Rectangle2D or the casts throw InvalidCastException.
        /// </summary>
        private LorderiaShape rectangleProperty;
        //设置为相等的标记
        public bool EqualFlag_Property = true;
        //保存图片
        private Bitmap CapImageDlg;

        /// <summary>
        /// 高度字符串
        /// </summary>
        private string Height = "";

        /// <summary>
        /// Set by the key handlers to show that the user last typed in the height box, so only that
        /// box drives the proportional update of the width box.
        /// </summary>
        private bool m_HeightChange = false;

        /// <summary>
        /// 宽度字符串
        /// </summary>
        private string Width = "";

        /// <summary>
        /// Set when the user last typed in the width box. It is always the opposite of
        /// m_HeightChange once either box has received a key, which stops the two TextChanged
        /// handlers from updating each other in a loop.
        /// </summary>
        private bool m_WidthChange = false;
        //显示	
        private LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working copy of the shape's template list. setobject starts it from the shape, and the
        /// list view handlers and SetValue edit it in place before assigning it back to the shape.
        /// </summary>
        private List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();
        /// <summary>
        /// Output of the vision match run when a template is checked: the location found in the
        /// captured image.
        /// </summary>
        private System.Drawing.Point BackImageLocPoint = new Point(0,0);
        /// <summary>
        /// Output of the same match: the angle found in the captured image.
        /// </summary>
        private double dBackImageLocAngle = 0.0;
        #endregion

        #region 构造函数
        public Rectangle_PropertyGrid()
        {
            // The designer creates the vision tab hidden; the lines below then show it only when
            // the global vision authority flag is set.
            InitializeComponent();
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                this.tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                this.tabItem_VisionTemplateProperty.Visible = false;
            }
        }
        /*
        嵌套标签：tabControl1 (DevComponents.DotNetBar.TabControl)
        【1】标签页：tabItem1=("tabControlPanel1--属性")
        【2】标签页：tabItem_VisionTemplateProperty=("tabControlPanel2--视觉")
         * 
         */
        #endregion

        #region 属性方法
        /// <summary>
        ///   获取当前属性框操作的对象
        /// </summary>
        /// <returns> </returns>
        public override LorderiaShape getobject()
        {
            // Returns whatever setobject last stored, or null before the first call.
            return rectangleProperty;
        }

        /// <summary>
        ///   设置当前属性框操作的对象
        /// </summary>
        /// <param name="lorderia"> </param>
        public override void setobject(LorderiaShape lorderia)
        {
            // Every handler uses this field, so it must be set before RefreshLocationSystem and
            // the display updates below.
            rectangleProperty = lorderia;
            ((HM_Rectangle2D)rectangleProperty).RefreshLocationSystem();

            // Mode 0 shows absolute position values. Any other mode shows zeros, because in that
            // mode the X, Y and angle boxes hold offsets that SetValue adds to the current values.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Angle;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }

            //显示各种属性值
            numeric_Height.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Height;
            // Width is assigned after Height, so any width that the height box's proportional
            // update computes is replaced by the shape's actual width.
            numeric_Width.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Width;
            checkBox_OutLine.Checked = rectangleProperty.OutLine;
            checkBox_HatchLine.Checked = rectangleProperty.HatchLine;
            checkBox_OutLineFirst.Checked = rectangleProperty.bMarkOutLineFirst;
            // The two radio-style boxes are set to opposite states from the one flag, so exactly
            // one of them shows as checked.
            checkBox_HatchFirst.Checked = !rectangleProperty.bMarkOutLineFirst;

            #region 按钮状态
            // The lock icon reflects EqualFlag, which controls whether width and height change
            // together.
            if (!rectangleProperty.EqualFlag)
            {
                buttonX_Lock.Image = Properties.Resources.Unlock;
            }
            else
            {
                buttonX_Lock.Image = Properties.Resources.Lock;
            }
            #endregion

            #region 视觉信息
            this.listView_VisionTemplateList.Clear();
            // The working list starts as a new list holding the shape's entries, so edits in the
            // list view do not touch the shape's list until it is assigned back.
            temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(rectangleProperty.VisionTemplateDataList);
            if (rectangleProperty.VisionTemplateDataList.Count > 0)
            {
                ListViewItem item;
                this.listView_VisionTemplateList.BeginUpdate();
                for (int j = 0; j < rectangleProperty.VisionTemplateDataList.Count; j++)
                {
                    // Each row shows the template name, and its checked and selected states both
                    // come from bSelected.
                    item = new ListViewItem(rectangleProperty.VisionTemplateDataList[j].strTemplateName);
                    item.Selected = rectangleProperty.VisionTemplateDataList[j].bSelected;
                    item.Checked = rectangleProperty.VisionTemplateDataList[j].bSelected;
                    this.listView_VisionTemplateList.Items.Add(item);
                }
                this.listView_VisionTemplateList.EndUpdate();
            }
            #endregion
        }

        /// <summary>
        /// Writes the box values to the shape, recalculates it, then reloads the boxes from the
        /// result. Example in offset mode: LocationX 10 with numeric_X 5 gives 15 and the box
        /// resets to 0; in absolute mode the same input gives 5.
        /// </summary>
        public override void SetValue()
        {
            //设置实际矩形值
            ((HM_Rectangle2D)rectangleProperty).Height = numeric_Height.TextBoxValue;
            ((HM_Rectangle2D)rectangleProperty).Width = numeric_Width.TextBoxValue;
            
            // The branch follows the button text, and the redisplay further down follows the
            // global m_SetPosStyle. buttonX_SetPosStyle_Click updates both together.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                ((HM_Rectangle2D)rectangleProperty).LocationX = numeric_X.TextBoxValue;
                ((HM_Rectangle2D)rectangleProperty).LocationY = numeric_Y.TextBoxValue;
                ((HM_Rectangle2D)rectangleProperty).Angle = numeric_Angle.TextBoxValue;

            }
            else 
            {
                ((HM_Rectangle2D)rectangleProperty).LocationX += numeric_X.TextBoxValue;
                ((HM_Rectangle2D)rectangleProperty).LocationY += numeric_Y.TextBoxValue;
                ((HM_Rectangle2D)rectangleProperty).Angle += numeric_Angle.TextBoxValue;
            }
            ((HM_Rectangle2D)rectangleProperty).RefreshData();
            // After RefreshData the boxes show the recalculated values in absolute mode, or zeros
            // again in offset mode, so a second SetValue does not add the same offset twice.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Angle;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }
            //显示各种属性值
            numeric_Height.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Height;
            numeric_Width.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Width;
            // Flags the hatch data for recalculation, since the size or position may have changed.
            rectangleProperty.IsCalHatchDate = true;
            // The template list is rebuilt from the list view rows, using the row position as the
            // index and the check state as the selection.
            if (this.listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                for (int i = 0; i < this.listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.Items[i].Text;
                    temp_strVisionTemplateData.bSelected = this.listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                rectangleProperty.VisionTemplateDataList = temp_VisionTemplateList;
            }
        }
        #endregion

        #region 几何参数的相关事件
        /// <summary>
        ///   高度改变时，自动计算宽度值
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            // Runs only when the last key went to the height box. A width change made from code
            // then fails the width handler's own check, so the two boxes do not feed each other.
            if (!m_WidthChange && m_HeightChange)
            {
                // The ratio comes from the shape's stored size, not from the boxes. Example:
                // stored width 20 and height 10 give a rate of 2, so typing height 15 sets the
                // width box to 30.
                if (rectangleProperty.EqualFlag == true)
                {
                    double WidthHeightRate = ((HM_Rectangle2D)rectangleProperty).Width /
                                             ((HM_Rectangle2D)rectangleProperty).Height;
                    numeric_Width.TextBoxValue = (float)(WidthHeightRate * numeric_Height.TextBoxValue);
                }
            }
        }

        /// <summary>
        ///   宽度改变时，自动计算高度值
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            // Mirror of the height handler: acts only when the width box received the last key.
            if (!m_HeightChange && m_WidthChange)
            {
                if (rectangleProperty.EqualFlag == true)
                {
                    // Example: stored height 10 and width 20 give a rate of 0.5, so typing width
                    // 30 sets the height box to 15.
                    double WidthHeightRate = ((HM_Rectangle2D)rectangleProperty).Height /
                                             ((HM_Rectangle2D)rectangleProperty).Width;
                    numeric_Height.TextBoxValue =
                        (float)(WidthHeightRate * numeric_Width.TextBoxValue);
                }
            }
        }

        /// <summary>
        /// The key handlers only record which box the user is typing in; the proportional update
        /// happens in the TextChanged handlers.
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
        #endregion

        #region 按钮响应事情
        /// <summary>
        ///   设置阵列填充图案
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            //填充
            //弹出填充对话框
            List<HatchPattern> PatternList = new List<HatchPattern>();
            // The dialog is filled with the shape's current patterns so that they can be edited.
            I_UI_FillForm form = new I_UI_FillForm();
            PatternList = rectangleProperty.PatternDataList;
            for (int i = 0; i < PatternList.Count; i++)
            {
                form.PatternList.Add(PatternList[i]);
            }
            // The dialog gets argument 1 when the shape has no patterns and 0 otherwise. Only a
            // return of 0 (OK) applies the change.
            int ResultDialogOK = 1;
            // Example: a shape with no patterns opens the dialog with argument 1, and a shape with
            // two patterns opens it with argument 0.
            if (PatternList.Count == 0)
            {
                ResultDialogOK = form.ShowDialog(1);
            }
            else
            {
                ResultDialogOK = form.ShowDialog(0);
            }
            if (ResultDialogOK == 0)
            {
                List<LorderiaShape> shapeList = new List<LorderiaShape>();
                shapeList.Add(rectangleProperty);

                Action_Hatch action = new Action_Hatch();
                // The old state must be captured before the pattern list is cleared and replaced,
                // or the undo record would hold the edited state as both before and after.
                action.SetOldState(shapeList);
                rectangleProperty.ClearHatchPatternList();
                rectangleProperty.PatternDataList = form.PatternList;
                rectangleProperty.IsCalHatchDate = true;
                // The new state is taken after the patterns and the recalculation flag are set.
                action.SetNewState(shapeList);

                //放入记录器中
                Action_Base action2 = action;
                // The action is linked to the view before it is added to that view's action
                // manager.
                action2.SetView(m_view);
                m_view.GetActionManager().AddAction(ref action2);
            }
        }

        /// <summary>
        /// Removes every hatch pattern from the shape as one undoable action, using the same
        /// old-state, change, new-state order as the hatch dialog, then redraws the view.
        /// </summary>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            List<LorderiaShape> shapeList = new List<LorderiaShape>();
            shapeList.Add(rectangleProperty);
            Action_Hatch action = new Action_Hatch();
            action.SetOldState(shapeList);
            rectangleProperty.ClearHatchPatternList();
            rectangleProperty.PatternDataList = new List<HatchPattern>();
            action.SetNewState(shapeList);
            //放入记录器中
            Action_Base action2 = action;
            action2.SetView(m_view);
            m_view.GetActionManager().AddAction(ref action2);
            m_view.Refresh();
        }
        #endregion

        #region CheckBox状态启用与不启用
        /// <summary>
        /// Toggles the proportional-size lock on the shape and swaps the icon to match. The size
        /// handlers read EqualFlag on every change, so the toggle takes effect at once.
        /// </summary>
        private void buttonX_Lock_Click(object sender, EventArgs e)
        {
            if (!rectangleProperty.EqualFlag)
            {
                buttonX_Lock.Image = Properties.Resources.Lock;
                rectangleProperty.EqualFlag = true;
            }
            else
            {
                buttonX_Lock.Image = Properties.Resources.Unlock;
                rectangleProperty.EqualFlag = false;
            }
        }

        /// <summary>
        /// Writes the outline check state straight to the shape, without going through SetValue.
        /// </summary>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OutLine.Checked)
            {
                rectangleProperty.OutLine = true;
            }
            else
            {
                rectangleProperty.OutLine = false;
            }
        }

        /// <summary>
        /// Writes the hatch-line check state straight to the shape.
        /// </summary>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_HatchLine.Checked)
            {
                rectangleProperty.HatchLine = true;
            }
            else
            {
                rectangleProperty.HatchLine = false;
            }
        }
        
       
        /// <summary>
        /// Both radio handlers write the same flag: checking outline-first sets it to true, and
        /// checking hatch-first sets it to false.
        /// </summary>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            rectangleProperty.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            rectangleProperty.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;
        }
        #endregion

        #region 视觉ListView触发
        /// <summary>
        /// With single selection, selecting a row also checks it, which raises ItemChecked and runs
        /// the template update.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// Allows only one checked template. Checking a row unchecks the others, and each uncheck
        /// raises this handler again through the else branch, which clears that row's selection.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    foreach (ListViewItem item in this.listView_VisionTemplateList.CheckedItems)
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
                    // An exception raised while the other rows are unchecked is shown in a message
                    // box, and the handler then goes on to select the checked row.
                    MessageBox.Show(ex.Message);
                }
                e.Item.Selected = true;
                // The match runs only when both the camera dialog and the match interface are set.
                // Its location and angle are stored in BackImageLocPoint and dBackImageLocAngle.
                if (this.dlgCameraSetting != null && this.m_InterfaceVisionMatch!=null)
                {
                    CapImageDlg = this.dlgCameraSetting.CatchBitmap();
                    this.m_InterfaceVisionMatch.DoMatchProcess(rectangleProperty.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }
            #region 更新数据
            // Rebuilds the working list by comparing names. For each checked row, every template
            // whose name matches it is marked selected and every other template is marked
            // unselected, each in place at its own index j.
            if (this.listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                //我们是基于item的text修改的，所以
                //加入索引表示的目的在于不同的模板却具有相同名称
                for (int i = 0; i < this.listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < rectangleProperty.VisionTemplateDataList.Count; j++)
                    {
                        if (this.listView_VisionTemplateList.CheckedItems[i].Text != rectangleProperty.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = rectangleProperty.VisionTemplateDataList[j].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            // Removing then inserting at j replaces the entry while keeping list
                            // order, so the index stays aligned with the shape's template list.
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.CheckedItems[i].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                            // The model data is taken from the same index j of the interface's
                            // list, which assumes that list is in the same order as the shape's
                            // templates.
                            if (this.m_InterfaceVisionMatch != null)
                                this.rectangleProperty.m_visionShapeModelData = this.m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                        }
                    }
                }
            }
            else
            {
                // When no row is checked, every template is marked unselected. Entries are
                // replaced in place when the working list has one entry per row, and appended
                // otherwise.
                for (int j = 0; j < rectangleProperty.VisionTemplateDataList.Count; j++)
                {
                    temp_strVisionTemplateData.strTemplateName = rectangleProperty.VisionTemplateDataList[j].strTemplateName;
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
            // The shape receives the working list itself, so later edits to
            // temp_VisionTemplateList also change the shape's list.
            rectangleProperty.VisionTemplateDataList = temp_VisionTemplateList;
            #endregion
        }
        #endregion

        /// <summary>
        /// Opens the coordinate-system dialog. On OK it refreshes the shape's location system and
        /// reloads the boxes for the current mode, absolute values or zeros.
        /// </summary>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            SetPosSystem frmSetPosSystem = new HM_PropertyGrid.SetPosSystem();
            if (frmSetPosSystem.ShowDialog() == DialogResult.OK)
            {
                ((HM_Rectangle2D)rectangleProperty).RefreshLocationSystem();
                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    numeric_X.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationX;
                    numeric_Y.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationY;
                    numeric_Angle.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Angle;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                    numeric_Angle.TextBoxValue = 0;
                }
            }
        }

        /// <summary>
        /// Switches between absolute and offset entry. The button text and the global m_SetPosStyle
        /// are changed together so that SetValue and setobject agree. Entering offset mode clears
        /// the boxes to 0, and returning to absolute mode reloads the shape's values.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).LocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Rectangle2D)rectangleProperty).Angle;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }

    }
}

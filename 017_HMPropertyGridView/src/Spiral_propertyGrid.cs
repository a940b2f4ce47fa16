/*
 * Edits a spiral shape through a tabbed panel: setobject takes the shape and loads its position,
 * angle, radii, pitch, enable flags and vision template list into the controls, and SetValue
 * writes the edited values back. The text of buttonX_SetPosStyle acts as the mode flag that
 * setobject, SetValue and both button handlers all read: PropertyResource._2 means X, Y and angle
 * are shown as absolute values, PropertyResource._3 means they are offsets that start at zero. The
 * template list on the second tab behaves as a single choice, and each check change is copied
 * straight into the shape's template list. setobject must run before any other handler, since they
 * all use SpiralProperty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using DrataTix;
using Dradefen.Barcodes;
using DevComponents.DotNetBar;
using CGlobalDataManager;
using HM_PropertyGridView.HM_PropertyGrid;

namespace HM_PropertyGridView
{
    public partial class Spiral_propertyGrid : PropertyGrid
    {
        /// <summary>
        /// The shape being edited. It stays null until setobject is called, so getobject returns
        /// null before then.
        /// </summary>
        private DrataTix.HM_SpiralLine SpiralProperty;
        /// <summary>
        /// Scratch record that is filled in and added to or inserted into the working list each
        /// time one template entry is rebuilt.
        /// </summary>
        Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working copy of the shape's template list. setobject replaces it, the handlers edit it
        /// by index, and then it is handed back to the shape.
        /// </summary>
        System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>();
        //临时定义
        private Bitmap CapImageDlg;
        /// <summary>
        /// Written by DoMatchProcess through out parameters when a template is checked.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0d;

        #region 构造函数

        /// <summary>
        /// The template tab is shown only when the global vision authority flag is set. The
        /// designer leaves it hidden by default.
        /// </summary>
        public Spiral_propertyGrid()
        {            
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

        #endregion

        #region 对外接口信息

        /// <summary>
        /// 获取当前属性网格的线段
        /// </summary>
        /// <returns></returns>
        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            return SpiralProperty;
        }

        /// <summary>
        /// 设置当前的属性网格的线段
        /// </summary>
        /// <param name="lorderia"></param>
        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            // The cast throws InvalidCastException for any shape that is not an HM_SpiralLine.
            this.SpiralProperty = (DrataTix.HM_SpiralLine)lorderia;
            // Refreshes the location system before LocationX, LocationY and SpiralAngle are read
            // below, so absolute mode shows current values.
            this.SpiralProperty.RefreshLocationSystem();
            int i;

            //--赋值

            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                // In absolute mode the boxes show the shape's stored values. In relative mode they
                // start at zero and SetValue adds them as offsets.
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = (float)this.SpiralProperty.LocationX;
                this.numeric_Y.TextBoxValue = (float)this.SpiralProperty.LocationY;
                this.numeric_Angle.TextBoxValue = (float)this.SpiralProperty.SpiralAngle;

            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = (float)0;
                this.numeric_Angle.TextBoxValue = (float)0;


            }

            // Radius, pitch, radii and flags are loaded the same way in both modes. Only X, Y and
            // angle depend on the mode.
            this.numeric_Out.TextBoxValue = SpiralProperty.Radius;
            this.numeric_Pitch.TextBoxValue = (float)this.SpiralProperty.Pitch;
            this.numeric_Inner.TextBoxValue = (float)this.SpiralProperty.inRadius;
            this.checkBox_Inner.Checked = this.SpiralProperty.InnerEnable;
            this.checkBox_Out.Checked = this.SpiralProperty.OutEnable;
            this.checkBox_Circle.Checked = this.SpiralProperty.CircleArrayEnable;
            // The list view is rebuilt from scratch. The working list is a new List copied from
            // the shape's list, so edits to it do not touch the shape's list until it is assigned
            // back.
            this.listView_VisionTemplateList.Clear();
            this.temp_VisionTemplateList = new System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>(this.SpiralProperty.VisionTemplateDataList);
            if (this.SpiralProperty.VisionTemplateDataList.Count > 0)
            {

                this.listView_VisionTemplateList.BeginUpdate();

                for (i = 0; i < this.SpiralProperty.VisionTemplateDataList.Count; i++)
                {

                    ListViewItem model = new ListViewItem(this.SpiralProperty.VisionTemplateDataList[i].strTemplateName);
                    // An entry's bSelected drives both the highlight and the check box, so the
                    // selected template opens checked.
                    model.Selected = this.SpiralProperty.VisionTemplateDataList[i].bSelected;
                    model.Checked = this.SpiralProperty.VisionTemplateDataList[i].bSelected;
                    this.listView_VisionTemplateList.Items.Add(model);
                }

                this.listView_VisionTemplateList.EndUpdate();
            }
        }

        /// <summary>
        /// 更新线段的属性  应用时的操作
        /// </summary>
        public override void SetValue()
        {
            int i = 0;

            // The button text is compared with the resource string to choose the mode, so both
            // must come from the same PropertyResource values.
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {//绝对坐标->绝对坐标


                this.SpiralProperty.LocationX = (double)this.numeric_X.TextBoxValue;
                this.SpiralProperty.LocationY = (double)this.numeric_Y.TextBoxValue;
                this.SpiralProperty.SpiralAngle = (double)this.numeric_Angle.TextBoxValue;


            }
            else
            {
                //相对坐标->绝对坐标

                this.SpiralProperty.LocationX = this.SpiralProperty.LocationX + this.numeric_X.TextBoxValue;
                // Relative mode adds the box values to the current position. For example,
                // LocationX 10 plus numeric_X 2.5 gives 12.5.
                this.SpiralProperty.LocationY = this.SpiralProperty.LocationY + this.numeric_Y.TextBoxValue;
                this.SpiralProperty.SpiralAngle = this.SpiralProperty.SpiralAngle + this.numeric_Angle.TextBoxValue;

            }
            this.SpiralProperty.Pitch = (double)this.numeric_Pitch.TextBoxValue;
            // The outer radius is stored first. The inner radius is stored only if it is strictly
            // smaller than the outer radius; otherwise the shape keeps its old inRadius. For
            // example, inner 5 with outer 5 changes nothing.
            this.SpiralProperty.Radius = this.numeric_Out.TextBoxValue;
            if (this.numeric_Inner.TextBoxValue < this.numeric_Out.TextBoxValue)
            {
                this.SpiralProperty.inRadius = this.numeric_Inner.TextBoxValue;
            }

            // The boxes are reloaded after the write. In relative mode they go back to zero, so
            // pressing Apply again does not add the same offset twice.
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                this.numeric_X.TextBoxValue = (float)this.SpiralProperty.LocationX;
                this.numeric_Y.TextBoxValue = (float)this.SpiralProperty.LocationY;
                this.numeric_Angle.TextBoxValue = (float)this.SpiralProperty.SpiralAngle;

            }
            else
            {

                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = (float)0;
                this.numeric_Angle.TextBoxValue = (float)0;


            }

            this.SpiralProperty.InnerEnable = this.checkBox_Inner.Checked;
            this.SpiralProperty.OutEnable = this.checkBox_Out.Checked;
            this.SpiralProperty.CircleArrayEnable = this.checkBox_Circle.Checked;
            // When the list view has items, the working list is rebuilt from the view in display
            // order. Each entry gets its name, its check state and its position as nTemplateIndex.
            // With no items, the shape's list is left as it is.
            if (this.listView_VisionTemplateList.Items.Count > 0)
            {

                if (this.temp_VisionTemplateList.Count > 0)
                {

                    this.temp_VisionTemplateList.Clear();
                }


                for (i = 0; i < this.listView_VisionTemplateList.Items.Count; i++)
                {
                    this.temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.Items[i].Text;
                    this.temp_strVisionTemplateData.bSelected = this.listView_VisionTemplateList.Items[i].Checked;
                    this.temp_strVisionTemplateData.nTemplateIndex = i;
                    this.temp_VisionTemplateList.Add(this.temp_strVisionTemplateData);
                }
                this.SpiralProperty.VisionTemplateDataList = this.temp_VisionTemplateList;
            }

        }

        #endregion

        #region 视觉模板匹配列表选中

        /// <summary>
        /// MultiSelect is false in the designer, so at most one item is selected. Setting its
        /// Checked flag raises ItemChecked, which clears every other check, so selection and check
        /// stay in step.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {

                this.listView_VisionTemplateList.SelectedItems[0].Checked = this.listView_VisionTemplateList.SelectedItems[0].Selected;

            }

        }

        #endregion

        #region 列表被勾选时进行请求和响应对比



        /// <summary>
        /// Allows only one checked template. Every template entry is then rewritten with its
        /// selection state, and the result is stored on the shape.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            int i, j;
            if (e.Item.Checked)
            {
                //先取消所有已选中信息
                try
                {
                    // Unchecking the other items while looping over CheckedItems changes that
                    // collection during enumeration. Any exception raised here is shown in a
                    // message box instead of being passed on.
                    foreach (ListViewItem model in listView_VisionTemplateList.CheckedItems)
                    {
                        if (model != e.Item)
                        {
                            model.Checked = false;
                            model.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                e.Item.Selected = true;

                //添加此程序，确认应该采用的图像信息
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    // When both a camera dialog and a match interface exist, a fresh frame is
                    // captured and matched against the shape's model data. The result goes into
                    // BackImageLocPoint and dBackImageLocAngle.
                    m_InterfaceVisionMatch.DoMatchProcess(this.SpiralProperty.VisionShapeModelData, CapImageDlg, out this.BackImageLocPoint, out this.dBackImageLocAngle);
                }

            }
            else
            {

                e.Item.Selected = false;

            }
            if (this.listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                // For each checked item, every entry in the shape's list is rewritten in place at
                // the same index j. It is marked selected only if its name matches the checked
                // item. With templates A, B, C and B checked, the result is A false, B true, C
                // false. The working list is indexed by j, so it must have the same length and
                // order as the shape's list.
                for (i = 0; i < this.listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (j = 0; j < this.SpiralProperty.VisionTemplateDataList.Count; j++)
                    {
                        if (this.listView_VisionTemplateList.CheckedItems[i].Text != this.SpiralProperty.VisionTemplateDataList[j].strTemplateName)
                        {
                            this.temp_strVisionTemplateData.strTemplateName = this.SpiralProperty.VisionTemplateDataList[j].strTemplateName;
                            this.temp_strVisionTemplateData.bSelected = false;
                            this.temp_strVisionTemplateData.nTemplateIndex = j;
                            this.temp_VisionTemplateList.RemoveAt(j);
                            this.temp_VisionTemplateList.Insert(j, this.temp_strVisionTemplateData);
                        }
                        else
                        {
                            this.temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.CheckedItems[i].Text;
                            this.temp_strVisionTemplateData.bSelected = true;
                            this.temp_strVisionTemplateData.nTemplateIndex = j;
                            this.temp_VisionTemplateList.RemoveAt(j);
                            this.temp_VisionTemplateList.Insert(j, this.temp_strVisionTemplateData);
                            // The shape model is taken from the match interface list at the same
                            // index j, so that list's order must match the template order.
                            if (m_InterfaceVisionMatch != null)
                                SpiralProperty.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                        }

                    }



                }
            }
            else
            {

                // With nothing checked, every entry is cleared. If the working list has as many
                // entries as the view has items, each entry is replaced in place; otherwise the
                // cleared entries are appended.
                for (j = 0; j < this.SpiralProperty.VisionTemplateDataList.Count; j++)
                {
                    this.temp_strVisionTemplateData.strTemplateName = this.SpiralProperty.VisionTemplateDataList[j].strTemplateName;
                    this.temp_strVisionTemplateData.bSelected = false;
                    this.temp_strVisionTemplateData.nTemplateIndex = j;
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        this.temp_VisionTemplateList.RemoveAt(j);
                        this.temp_VisionTemplateList.Insert(j, this.temp_strVisionTemplateData);
                    }
                    else
                    {
                        this.temp_VisionTemplateList.Add(this.temp_strVisionTemplateData);
                    }
                }

            }
            // Every check change is written to the shape right away, without waiting for SetValue.
            this.SpiralProperty.VisionTemplateDataList = this.temp_VisionTemplateList;
        }

        #endregion

        /// <summary>
        /// 定位坐标系 设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog changes nothing. On OK the location system is refreshed and
            // the boxes are reloaded for the current mode.
            SetPosSystem dlgSet = new SetPosSystem();

            if (dlgSet.ShowDialog() == DialogResult.OK)
            {


                this.SpiralProperty.RefreshLocationSystem();



                if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    this.numeric_X.TextBoxValue = (float)this.SpiralProperty.LocationX;
                    this.numeric_Y.TextBoxValue = (float)this.SpiralProperty.LocationY;
                    this.numeric_Angle.TextBoxValue = (float)this.SpiralProperty.SpiralAngle;

                }
                else
                {

                    this.numeric_X.TextBoxValue = 0;
                    this.numeric_Y.TextBoxValue = (float)0;
                    this.numeric_Angle.TextBoxValue = (float)0;


                }
            }
        }

        /// <summary>
        /// 定位坐标系显示 设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            // Switching modes only reloads the three boxes: zero for relative mode, the shape's
            // stored values for absolute mode. It does not write anything to the shape, so any
            // offsets not yet applied are discarded. The global value that is set here is read by
            // setobject the next time the panel is loaded.
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                //相对坐标模式
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = (float)0;
                this.numeric_Angle.TextBoxValue = (float)0;

                //全局参数修改：方便下次打开属性界面对象自动选择模式
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                //绝对坐标模式
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = (float)this.SpiralProperty.LocationX;
                this.numeric_Y.TextBoxValue = (float)this.SpiralProperty.LocationY;
                this.numeric_Angle.TextBoxValue = (float)this.SpiralProperty.SpiralAngle;

                //全局参数修改：方便下次打开属性界面对象自动选择模式
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }

        }

    }


}

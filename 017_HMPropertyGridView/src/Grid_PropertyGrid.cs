/*
 * A property page for a grid shape: it loads the shape's location, angle, size and row and column
 * counts into numeric boxes, writes edits back and manages the shape's list of vision templates.
 * setobject must run first, because every other member casts the stored shape to HM_Grid. SetValue
 * then applies the boxes. Position boxes work in one of two modes, chosen by the mode button's
 * text: absolute values, or offsets added to the current position. The height and width handlers,
 * the lock button and the list view handlers act on the stored shape between those two calls.
 */
namespace HM_PropertyGridView
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Lorderia.Framework;
    using Lorderia.Framework.Shapes;

    using DrataTix;

    using Dradefen.Barcodes;



  using CGlobalDataManager;

  using OblaTia;

    using HM_PropertyGridView.HM_PropertyGrid;

    public partial class Grid_PropertyGrid : PropertyGrid
    {
        public Grid_PropertyGrid()
        {
            InitializeComponent();
            #region 判断权限隐藏视觉定位属性菜单
            // The vision template tab is shown only when
            // GlobalManager.VisionModuleData.bAuthorty_Vision is set, so without it the list
            // view's handlers cannot be reached from the UI.
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                tabItem_VisionTemplateProperty.Visible = false;
            }
            #endregion


        }

        /// <summary>
        /// Returns the shape last passed to setobject, or null before the first call.
        /// </summary>
        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            return this.ety;
        }

        /// <summary>
        /// Holds the last frame taken from dlgCameraSetting in the checked-item handler, and is
        /// passed on to DoMatchProcess.
        /// </summary>
        Bitmap CapImageDlg;
        /// <summary>
        /// The edited shape. Every member except the constructor casts it to HM_Grid, so it must be
        /// set through setobject before any handler runs.
        /// </summary>
        LorderiaShape ety;

        //声明temp变量原因：listview齿轮转动属性LISTA面板ui多次循环出现重复项
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working copy of the template list. The list view handlers rebuild it, and the shape only
        /// ever receives a new list copied from it.
        /// </summary>
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();
        /// <summary>
        /// Receives the match position from DoMatchProcess; this page does not read it afterwards.
        /// </summary>
        Point BackImageLocPoint = new Point(0, 0);
        /// <summary>
        /// Receives the match angle from DoMatchProcess alongside BackImageLocPoint.
        /// </summary>
        double dBackImageLocAngle = 0f;

        /// <summary>
        /// Refreshes the shape's location system before reading it, so the boxes show current
        /// values. The global m_SetPosStyle picks the mode: 0 shows absolute location and angle,
        /// and any other value shows zeros for offset entry. The mode button's text is set to
        /// match.
        /// </summary>
        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            ety = lorderia;
            ((HM_Grid)ety).RefreshLocationSystem();

            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)//设置坐标系
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((HM_Grid)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_Grid)ety).LocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Grid)ety).Angle;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }
            float Height, Width;
            // Height and width are shown as absolute values, so a shape stored with a negative
            // size still shows a positive number.
            Height = (float)Math.Abs(((HM_Grid)ety).Height);
            Width = (float)Math.Abs(((HM_Grid)ety).Width);

            this.numeric_Height.TextBoxValue = (float)Height;
            this.numeric_Width.TextBoxValue = (float)Width;
            this.numeric_Cloumn.TextBoxValue = (float)((HM_Grid)ety).NumberofCloumn;
            this.numeric_Row.TextBoxValue = (float)((HM_Grid)ety).NumberofROW;
            // The lock icon mirrors EqualFlag, which the height and width handlers use to keep the
            // aspect ratio.
            if (!((LorderiaShape)(HM_Grid)ety).EqualFlag)
            {
                this.buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
            }
            else
            {
                this.buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;

            }

            #region listview中视觉定位模板显示

            // The list view is cleared, and it is filled again only when the shape has templates.
            listView_VisionTemplateList.Clear();
            if (ety.VisionTemplateDataList.Count > 0)
            {
                listView_VisionTemplateList.BeginUpdate();
                for (int Index_List = 0; Index_List < ety.VisionTemplateDataList.Count; Index_List++)
                {
                    // Each item's name comes from the template, and both Selected and Checked come
                    // from bSelected, so the UI restores the saved choice.
                    ListViewItem item_Shape_Index = new ListViewItem(ety.VisionTemplateDataList[Index_List].strTemplateName);   //控制列表视图控件的一个项
                    item_Shape_Index.Selected = ety.VisionTemplateDataList[Index_List].bSelected;
                    item_Shape_Index.Checked = ety.VisionTemplateDataList[Index_List].bSelected;
                    listView_VisionTemplateList.Items.Add(item_Shape_Index);
                }
                listView_VisionTemplateList.EndUpdate();
            }
            #endregion
        }
        /// <summary>
        /// Height and width are written first. In absolute mode the box holds the target, and
        /// SetLocation gets the difference: LocationX 10 with box 5 gives offset -5 and a location
        /// of 5. In relative mode the box is the offset itself: box 5 moves the grid to 15, and the
        /// angle is added, not replaced.
        /// </summary>
        public override void SetValue()
        {
            ((HM_Grid)ety).Height = numeric_Height.TextBoxValue;
            ((HM_Grid)ety).Width = numeric_Width.TextBoxValue;
            double X, Y;
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                float offsetX = (float)(numeric_X.TextBoxValue - ((HM_Grid)ety).LocationX);
                float offsetY = (float)(numeric_Y.TextBoxValue - ((HM_Grid)ety).LocationY);
                ((HM_Grid)ety).SetLocation(offsetX, offsetY);
                ((HM_Grid)ety).LocationX = numeric_X.TextBoxValue;
                ((HM_Grid)ety).LocationY = numeric_Y.TextBoxValue;
                // The resulting location is saved in X and Y so it can be restored after
                // refreshGrid.
                X = (float)((HM_Grid)ety).LocationX;
                Y = (float)((HM_Grid)ety).LocationY;
                ((HM_Grid)ety).Angle = numeric_Angle.TextBoxValue;
            }
            else
            {
                float offsetX = numeric_X.TextBoxValue;
                float offsetY = numeric_Y.TextBoxValue;
                ((HM_Grid)ety).SetLocation(offsetX, offsetY);
                ((HM_Grid)ety).LocationX += numeric_X.TextBoxValue;
                ((HM_Grid)ety).LocationY += numeric_Y.TextBoxValue;
                X = (float)((HM_Grid)ety).LocationX;
                Y = (float)((HM_Grid)ety).LocationY;
                ((HM_Grid)ety).Angle += numeric_Angle.TextBoxValue;
            }

            // Reading size back shows what the shape actually keeps, which may differ from what
            // was typed.
            numeric_Height.TextBoxValue = (float)((HM_Grid)ety).Height;
            numeric_Width.TextBoxValue = (float)((HM_Grid)ety).Width;

            ((HM_Grid)ety).NumberofCloumn = (int)numeric_Cloumn.TextBoxValue;
            ((HM_Grid)ety).NumberofROW = (int)numeric_Row.TextBoxValue;

            ((HM_Grid)ety).refreshGrid();
            // After refreshGrid the location is applied again. SetLocation gets the gap between
            // the wanted point and LocationX/LocationY, so the offset is zero if refreshGrid did
            // not move the grid.
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                float offsetX = (float)(numeric_X.TextBoxValue - ((HM_Grid)ety).LocationX);
                float offsetY = (float)(numeric_Y.TextBoxValue - ((HM_Grid)ety).LocationY);
                ((HM_Grid)ety).SetLocation(offsetX, offsetY);
                ((HM_Grid)ety).LocationX = numeric_X.TextBoxValue;
                ((HM_Grid)ety).LocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                // Relative mode restores the X and Y saved earlier instead of adding the box
                // values again, so the offset is applied once.
                float offsetX = (float)(X - ((HM_Grid)ety).LocationX);
                float offsetY = (float)(Y - ((HM_Grid)ety).LocationY);
                ((HM_Grid)ety).SetLocation(offsetX, offsetY);
                ((HM_Grid)ety).LocationX = X;
                ((HM_Grid)ety).LocationY = Y;

            }

            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                numeric_X.TextBoxValue = (float)((HM_Grid)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_Grid)ety).LocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Grid)ety).Angle;
            }
            else
            {
                // Relative mode resets the boxes to zero after applying, so pressing apply again
                // with no new input adds nothing.
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }
            numeric_Cloumn.TextBoxValue = (float)((HM_Grid)ety).NumberofCloumn;
            numeric_Row.TextBoxValue = (float)((HM_Grid)ety).NumberofROW;

            #region listview中匹配的模板（绑定到具体shape中的List<VisionTemplateData>类型的VisionTemplateData)

            // The template list is rebuilt from the list view order. Each entry takes the item's
            // text, its checked state and its position as nTemplateIndex. An empty list view
            // leaves the shape's list unchanged.
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                for (int Index_List = 0; Index_List < listView_VisionTemplateList.Items.Count; Index_List++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[Index_List].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[Index_List].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = Index_List;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);//将对象添加到链表的尾部。增加一个模板到模板链表中
                }
                // A copy of the field list is passed to the shape, so later edits of the field do
                // not reach it.
                ety.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
            #endregion

        }

        bool m_HeightChange = false;
        bool m_WidthChange = false;
        /// <summary>
        /// The height box drives the width only if the last key press was in the height box. When
        /// the width box is set here, its own handler sees m_WidthChange false and does nothing,
        /// which stops a loop.
        /// </summary>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            if (m_HeightChange && !m_WidthChange)//高度变化
            {
                if (((LorderiaShape)(HM_Grid)ety).EqualFlag)//等比例变化
                {
                    // The ratio comes from the shape's stored size, not the boxes: width 20 and
                    // height 10 give scale 2, so typing 15 for height sets width to 30. The stored
                    // size changes only in SetValue.
                    double scale = ((HM_Grid)ety).Width / ((HM_Grid)ety).Height;
                    numeric_Width.TextBoxValue = (float)(scale * numeric_Height.TextBoxValue);
                }

            }
        }

        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            if (!m_HeightChange && m_WidthChange)//宽度变化
            {
                if (((LorderiaShape)(HM_Grid)ety).EqualFlag)//等比例变化
                {

                    // Uses the same stored ratio in reverse: with scale 2, typing width 30 sets
                    // height to 15.
                    double scale = ((HM_Grid)ety).Width / ((HM_Grid)ety).Height;
                    numeric_Height.TextBoxValue = (float)(numeric_Width.TextBoxValue / scale);
                }
            }
        }

        /// <summary>
        /// Key presses decide which box is the driver. Values set from code fire TextChanged
        /// without a key press, so the flags keep their last state.
        /// </summary>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {

            m_HeightChange = true;
            m_WidthChange = false;
        }

        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_HeightChange = false;
            m_WidthChange = true;
        }

        /// <summary>
        /// Toggles the shape's EqualFlag and swaps the icon to match, turning aspect locking on or
        /// off.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (!((LorderiaShape)(HM_Grid)ety).EqualFlag)
            {
                this.buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
                ((LorderiaShape)(HM_Grid)ety).EqualFlag = true;
            }
            else
            {
                this.buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
                ((LorderiaShape)(HM_Grid)ety).EqualFlag = false;
            }
        }


        /// <summary>
        /// With single select, choosing an item checks it. That raises ItemChecked, so selecting is
        /// enough to pick a template.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {

            if ((listView_VisionTemplateList.SelectedItems.Count > 0) && (!listView_VisionTemplateList.MultiSelect))
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// Keeps at most one item checked. Checking an item unchecks and deselects the others, and
        /// each of those unchecks runs this handler again through the else branch.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {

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
                    // Any error raised while unchecking the other items is shown in a message box,
                    // and the handler then goes on.
                    MessageBox.Show(ex.Message);
                }

                e.Item.Selected = true;
                // A capture and a match run only when both the camera dialog and the matcher are
                // set. The result goes to BackImageLocPoint and dBackImageLocAngle.
                if ((dlgCameraSetting != null) && (m_InterfaceVisionMatch != null))
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap(); //基准点捕获再调用非显示模式下的捕获函数
                    m_InterfaceVisionMatch.DoMatchProcess(ety.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);

                }
            }
            else
            {
                e.Item.Selected = false;

            }
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                // Starts from a copy of the shape's list. Each entry whose name equals a checked
                // item's text becomes selected, and every other entry is cleared. For example,
                // with A, B and C and B checked, the result is A false, B true and C false.
                temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(ety.VisionTemplateDataList);
                for (int checkedListIndex = 0; checkedListIndex < listView_VisionTemplateList.CheckedItems.Count; checkedListIndex++)
                {
                    for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                    {
                        //将同名对应序号的shape的选中模板置取消选中
                        if (listView_VisionTemplateList.CheckedItems[checkedListIndex].Text != ety.VisionTemplateDataList[i].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[i].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            temp_VisionTemplateList.RemoveAt(i);
                            temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                        }
                        else//将listview选中索引项的关联的视觉模板置选中状态
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[checkedListIndex].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            temp_VisionTemplateList.RemoveAt(i);
                            temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                            // The model data is taken from the matcher's list at the same index i,
                            // so the two lists must line up by position.
                            if (m_InterfaceVisionMatch != null)
                            {
                                ety.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[i];
                            }
                        }
                    }


                }

            }
            else
            {
                //不选时都置为false
                for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[i].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = i;

                    // If the working list has the same count as the list view, entries are
                    // replaced in place. Otherwise cleared entries are appended.
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(i);
                        temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                    }
                    else//结合temp的声明位置，解决了视觉属性listview列表重复添加模板项的问题
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);

                    }
                }

            }
            // The shape gets a fresh copy, so later edits of the working list do not reach it.
            ety.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }
        /// <summary>
        /// 设置坐标系。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // The location system is refreshed only when the dialog returns OK. Cancel leaves the
            // shape and the boxes unchanged.
            SetPosSystem set = new SetPosSystem();
            if (set.ShowDialog() == DialogResult.OK)
            {
                ((HM_Grid)ety).RefreshLocationSystem();
                if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    numeric_X.TextBoxValue = (float)((HM_Grid)ety).LocationX;
                    numeric_Y.TextBoxValue = (float)((HM_Grid)ety).LocationY;
                    numeric_Angle.TextBoxValue = (float)((HM_Grid)ety).Angle;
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
        /// Switches between absolute and relative mode and stores it in the global m_SetPosStyle, 0
        /// or 1, which the next setobject call reads. Relative mode clears the boxes, and absolute
        /// mode reloads the shape's location and angle.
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
                numeric_X.TextBoxValue = (float)((HM_Grid)ety).LocationX;
                numeric_Y.TextBoxValue = (float)((HM_Grid)ety).LocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Grid)ety).Angle;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
	}
}

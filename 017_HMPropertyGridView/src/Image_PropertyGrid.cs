/*
 * Edits an image shape's position, angle, size, point spacing and, when vision authority is on,
 * its vision template choice. setobject loads the shape into the numeric boxes and the template
 * list, and SetValue writes the boxes back and rebuilds the template list from the list view.
 * Position uses two modes, kept in GlobalManager.HM_GlobalData.m_SetPosStyle and mirrored in the
 * style button's text: 0 shows absolute coordinates, any other value shows zeros that are added as
 * offsets. The lock button toggles EqualFlag so the width and height boxes keep their ratio, and
 * checking a template unchecks the others and may run a vision match.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Lorderia.Framework.Shapes;


namespace HM_PropertyGridView
{
    public partial class Image_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// The shape is stored as LorderiaShape but cast to DrataTix.HM_Image everywhere. Any other
        /// shape passed to setobject throws InvalidCastException.
        /// </summary>
        private LorderiaShape ImageProperty;
        /// <summary>
        /// Holds the last bitmap taken from dlgCameraSetting when a template is checked, and is
        /// handed to DoMatchProcess.
        /// </summary>
        private Bitmap CapImageDlg;
        /// <summary>
        /// This field and dBackImageLocAngle receive the out results of DoMatchProcess; in this
        /// file they are only written, never read.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0d;

        public Image_PropertyGrid()
        {
            InitializeComponent();
            // The template tab starts hidden from the designer and is shown here only when the
            // vision authority flag is set when the grid is built.
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                this.tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                this.tabItem_VisionTemplateProperty.Visible = false;
            }
        }

        /// <summary>
        /// Returns the shape from the last setobject call, or null if setobject has not been
        /// called.
        /// </summary>
        public override LorderiaShape getobject()
        {
            return ImageProperty;
        }

        /// <summary>
        /// RefreshLocationSystem runs before any location is read, so the boxes show values taken
        /// after that call.
        /// </summary>
        public override void setobject(LorderiaShape lorderia)
        {
            ImageProperty = lorderia;
            ((DrataTix.HM_Image)ImageProperty).RefreshLocationSystem();

            // Absolute mode shows the shape's current location and angle; relative mode shows
            // zeros, so an unchanged SetValue moves nothing.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationX;
                this.numeric_Y.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationY;
                this.numeric_Angle.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).ImageAngle;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
            }

            // Size and point spacing are shown as absolute values in both modes.
            this.numeric_Height.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).ImageHeight;
            this.numeric_Width.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).ImageWidth;
            this.numeric_PointSpace.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).PointSpace;
            // The lock icon follows EqualFlag, which the width and height handlers test.
            if (((DrataTix.HM_Image)ImageProperty).EqualFlag == false)
            {
                this.buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Unlock;
            }
            else
            {
                this.buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Lock;
            }

            // The view is always cleared, and refilled only when the shape has templates.
            listView_VisionTemplateList.Clear();
            // Each template becomes one list item whose Selected and Checked both come from
            // bSelected; with no templates the view stays empty.
            if (ImageProperty.VisionTemplateDataList.Count > 0)
            {
                // BeginUpdate and EndUpdate hold off redrawing until every item is added.
                listView_VisionTemplateList.BeginUpdate();
                for (int item_Count = 0; item_Count < ImageProperty.VisionTemplateDataList.Count; item_Count++)
                {
                    System.Windows.Forms.ListViewItem  vt_listView_VisionTemplateListViewItem;
                    vt_listView_VisionTemplateListViewItem = new System.Windows.Forms.ListViewItem(ImageProperty.VisionTemplateDataList[item_Count].strTemplateName);
                    vt_listView_VisionTemplateListViewItem.Selected = ImageProperty.VisionTemplateDataList[item_Count].bSelected;
                    vt_listView_VisionTemplateListViewItem.Checked = ImageProperty.VisionTemplateDataList[item_Count].bSelected;
                    listView_VisionTemplateList.Items.Add(vt_listView_VisionTemplateListViewItem);
                }
                listView_VisionTemplateList.EndUpdate();
            }
        }

        /// <summary>
        /// Position is applied in two SetLocation passes, each given a delta. Absolute mode, first
        /// pass: NewLocationX 10 and typed 25 give delta 15 and NewLocationX 25. Relative mode:
        /// typed offset 5 is the delta and NewLocationX goes from 10 to 15.
        /// </summary>
        public override void SetValue()
        {
            float fOldLocationX, fOldLocationY, fImageX, fImageY;

            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                fOldLocationX = this.numeric_X.TextBoxValue - ((DrataTix.HM_Image)ImageProperty).NewLocationX;
                fOldLocationY = this.numeric_Y.TextBoxValue - ((DrataTix.HM_Image)ImageProperty).NewLocationY;
                ((DrataTix.HM_Image)ImageProperty).NewLocationX = this.numeric_X.TextBoxValue;
                ((DrataTix.HM_Image)ImageProperty).NewLocationY = this.numeric_Y.TextBoxValue;
                ((DrataTix.HM_Image)ImageProperty).ImageAngle = this.numeric_Angle.TextBoxValue;
            }
            else
            {
                fOldLocationX = this.numeric_X.TextBoxValue;
                fOldLocationY = this.numeric_Y.TextBoxValue;
                ((DrataTix.HM_Image)ImageProperty).NewLocationX += this.numeric_X.TextBoxValue;
                ((DrataTix.HM_Image)ImageProperty).NewLocationY += this.numeric_Y.TextBoxValue;
                ((DrataTix.HM_Image)ImageProperty).ImageAngle += this.numeric_Angle.TextBoxValue;
            }
            // Snapshot of the location after the first update, used by the second pass in relative
            // mode.
            fImageX = ((DrataTix.HM_Image)ImageProperty).NewLocationX;
            fImageY = ((DrataTix.HM_Image)ImageProperty).NewLocationY;

            ((DrataTix.HM_Image)ImageProperty).ImageHeight = this.numeric_Height.TextBoxValue;
            ((DrataTix.HM_Image)ImageProperty).ImageWidth = this.numeric_Width.TextBoxValue;
            ((DrataTix.HM_Image)ImageProperty).PointSpace = this.numeric_PointSpace.TextBoxValue;
            ((DrataTix.HM_Image)ImageProperty).SetLocation(fOldLocationX, fOldLocationY);

            // Second pass: in absolute mode the delta is the typed value minus NewLocationX as it
            // stands after the first SetLocation, so it is 0 if that call left it at the typed
            // value; in relative mode NewLocationX is put back to the snapshot and the delta is
            // the difference.
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                fOldLocationX = this.numeric_X.TextBoxValue - ((DrataTix.HM_Image)ImageProperty).NewLocationX;
                fOldLocationY = this.numeric_Y.TextBoxValue - ((DrataTix.HM_Image)ImageProperty).NewLocationY;
                ((DrataTix.HM_Image)ImageProperty).NewLocationX = this.numeric_X.TextBoxValue;
                ((DrataTix.HM_Image)ImageProperty).NewLocationY = this.numeric_Y.TextBoxValue;
            }
            else
            {
                fOldLocationX = fImageX - ((DrataTix.HM_Image)ImageProperty).NewLocationX;
                fOldLocationY = fImageY - ((DrataTix.HM_Image)ImageProperty).NewLocationY;
                ((DrataTix.HM_Image)ImageProperty).NewLocationX = fImageX;
                ((DrataTix.HM_Image)ImageProperty).NewLocationY = fImageY;
            }
            ((DrataTix.HM_Image)ImageProperty).SetLocation(fOldLocationX, fOldLocationY);

            // The boxes are reloaded as setobject does; in relative mode they go back to zero, so
            // applying twice does not add the same offset again.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationX;
                this.numeric_Y.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationY;
                this.numeric_Angle.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).ImageAngle;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
            }

            // The shape's template list is rebuilt from the list view: name from item text,
            // bSelected from Checked, index from list position. An empty view leaves the shape's
            // list as it is.
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }

                for (int item_Count = 0; item_Count < listView_VisionTemplateList.Items.Count; item_Count++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[item_Count].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[item_Count].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = item_Count;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // A new list is assigned, so later in-place edits to temp_VisionTemplateList do
                // not change the list object the shape holds.
                ImageProperty.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
        }

        /// <summary>
        /// Record which size box the user last typed in; both start false, so no ratio sync happens
        /// until a key is pressed. Because only one is true at a time, the value one handler writes
        /// into the other box does not trigger a write back.
        /// </summary>
        bool m_HeightChange = false,m_WidthChange=false;
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            if (!m_WidthChange && m_HeightChange)
            {
                if (((DrataTix.HM_Image)ImageProperty).EqualFlag == true)
                {
                    // The ratio comes from the shape's stored size, not the boxes: width 200 and
                    // height 100 give factor 2, so typing height 50 sets width 100.
                    Double factor = ((DrataTix.HM_Image)ImageProperty).ImageWidth / ((DrataTix.HM_Image)ImageProperty).ImageHeight;
                    this.numeric_Width.TextBoxValue = (float)(factor * this.numeric_Height.TextBoxValue);
                }
            }
        }

        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            if (!m_HeightChange && m_WidthChange)
            {
                if (((DrataTix.HM_Image)ImageProperty).EqualFlag == true)
                {
                    // Mirror of the height handler: stored height 100 and width 200 give factor
                    // 0.5, so typing width 80 sets height 40.
                    Double factor = ((DrataTix.HM_Image)ImageProperty).ImageHeight / ((DrataTix.HM_Image)ImageProperty).ImageWidth;
                    this.numeric_Height.TextBoxValue = (float)(factor * this.numeric_Width.TextBoxValue);
                }
            }
        }

        /// <summary>
        /// A key in the height box makes height the driving value.
        /// </summary>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_HeightChange = true;
            m_WidthChange = false;
        }

        /// <summary>
        /// A key in the width box makes width the driving value.
        /// </summary>
        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_HeightChange = false;
            m_WidthChange = true;
        }

        /// <summary>
        /// Toggles EqualFlag on the shape at once, without waiting for SetValue, and swaps the icon
        /// to match.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (((DrataTix.HM_Image)ImageProperty).EqualFlag == false)
            {
                this.buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Lock;
                ((DrataTix.HM_Image)ImageProperty).EqualFlag = true;
            }
            else
            {
                this.buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Unlock;
                ((DrataTix.HM_Image)ImageProperty).EqualFlag = false;
            }
        }
        /// <summary>
        /// Scratch entry and list shared by SetValue and the ItemChecked handler; both overwrite
        /// them before use.
        /// </summary>
        private LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        private List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();
        /// <summary>
        /// With MultiSelect off, selecting an item sets its Checked to its Selected state, which is
        /// true, so selecting raises ItemChecked and makes that template the chosen one.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0)
            {
                if(!listView_VisionTemplateList.MultiSelect)
                {
                    listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
                }
            }

        }

        /// <summary>
        /// Keeps at most one item checked: checking an item unchecks and deselects the others, and
        /// unchecking only deselects it.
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
                catch (System.Exception ex)
                {
                    // Any exception while unchecking the other items is shown in a message box and
                    // the handler goes on.
                    MessageBox .Show (ex.Message);
                }

                e.Item.Selected = true;

                // Matching runs only when both the camera dialog and the matcher are set; it
                // captures a fresh bitmap and matches it against the shape's VisionShapeModelData.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();

                    m_InterfaceVisionMatch.DoMatchProcess(ImageProperty.VisionShapeModelData, CapImageDlg,out BackImageLocPoint,out dBackImageLocAngle);
                   
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            // Entries are replaced in place by index, so temp_VisionTemplateList is first refilled
            // from the shape when it does not hold one entry per template. The
            // template whose name matches the checked item is marked selected, and the rest are
            // marked unselected.
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                if (temp_VisionTemplateList.Count != ImageProperty.VisionTemplateDataList.Count)
                {
                    temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(ImageProperty.VisionTemplateDataList);
                }
                // Each template entry is replaced at its own index. With templates A, B, C and B
                // checked, A and C become unselected and B selected with index 1.
                for (int item_Count = 0; item_Count < listView_VisionTemplateList.CheckedItems.Count; item_Count++)
                {
                    for (int item_Template = 0; item_Template < ImageProperty.VisionTemplateDataList.Count; item_Template++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[item_Count].Text != ImageProperty.VisionTemplateDataList[item_Template].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = ImageProperty.VisionTemplateDataList[item_Template].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = item_Template;

                            temp_VisionTemplateList.RemoveAt(item_Template);
                            temp_VisionTemplateList.Insert(item_Template, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[item_Count].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = item_Template;
                           
                            temp_VisionTemplateList.RemoveAt(item_Template);
                            temp_VisionTemplateList.Insert(item_Template, temp_strVisionTemplateData);

                            if (m_InterfaceVisionMatch != null)
                            {
                                // The model data is taken by the template's index, so
                                // m_listVisionShapeModelData must be in the same order as
                                // VisionTemplateDataList.
                                ImageProperty.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[item_Template];
                            }

                        }
                    }
                }
            }
            else
            {
                // With nothing checked, every template is marked unselected: entries are replaced
                // in place when the scratch list has one per list item, otherwise appended, so an
                // empty scratch list with three items gains three entries.
                for (int item_Template = 0; item_Template < ImageProperty.VisionTemplateDataList.Count; item_Template++)
                {
                    temp_strVisionTemplateData.strTemplateName = ImageProperty.VisionTemplateDataList[item_Template].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = item_Template;
                    if(temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(item_Template);
                        temp_VisionTemplateList.Insert(item_Template, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }
            // The shape receives a fresh copy on every check change, not only at SetValue.
            ImageProperty.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }

        /// <summary>
        /// Opens the SetPosSystem dialog; on OK the shape's location is refreshed and the boxes are
        /// reloaded for the mode shown on the style button, and Cancel leaves them as they are.
        /// </summary>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem FSetPosSystem = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();

            if (FSetPosSystem.ShowDialog() == DialogResult.OK)
            {
                ((DrataTix.HM_Image)ImageProperty).RefreshLocationSystem();

                if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    this.numeric_X.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationX;
                    this.numeric_Y.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationY;
                    this.numeric_Angle.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).ImageAngle;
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
        /// Switches mode, updating the button text, the boxes and the global m_SetPosStyle so later
        /// setobject calls open in the same mode. Going back to absolute shows the shape's current
        /// values, dropping any offsets typed but not applied.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationX;
                this.numeric_Y.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).NewLocationY;
                this.numeric_Angle.TextBoxValue = ((DrataTix.HM_Image)ImageProperty).ImageAngle;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
    }
}

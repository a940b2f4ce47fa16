/*
 * Lets the user edit a 2D text shape from a property panel. setobject copies the shape's location,
 * size, outline and hatch options, text segments and vision template list into the controls, and
 * SetValue writes the position, size and template choices back and rebuilds the text. A global
 * mode decides whether the X, Y and Angle boxes hold absolute values or offsets to add. Segment
 * rows are matched to their CTextChange entries by an ID kept in each row's Tag, and every segment
 * change ends in refreshTextString, which rebuilds the text and reloads the whole panel through
 * setobject. TextProperty is set only by setobject, and almost every handler casts it to
 * HM_Text2D, so setobject has to be called before the user can act.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DrataTix;
using HM_BLL_Action;
using System.IO;
using Lorderia.Framework.Hatch;
using DevComponents.AdvTree;
using EvdeVio.Object.Dialog;
using OblaTia.Interface;
using NumericTextBox;

namespace HM_PropertyGridView
{
    public partial class Text2D_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Set by the key press handlers to record which size box was typed into last; the
        /// TextChanged handlers read them to decide which box follows the other.
        /// </summary>
        Boolean m_HeightChange = false;
        Boolean m_WidthChange = false;

        /// <summary>
        /// The shape being edited, as last passed to setobject and returned by getobject; handlers
        /// cast it to HM_Text2D.
        /// </summary>
        LorderiaShape TextProperty;
        /// <summary>
        /// The segment list behind listViewEx1, read from the shape's TextChangeList in setobject
        /// and assigned back to the shape in button_Add_Click.
        /// </summary>
        List<CTextChange> textChangeList;
        /// <summary>
        /// Next ID to hand out for a new segment; button_Add_Click raises it above every ID already
        /// in the list before using it.
        /// </summary>
        int changeTextID = 0;

        public Text2D_PropertyGrid()
        {
            InitializeComponent();
            // The vision template tab is shown only when the global vision flag is set; otherwise
            // it stays hidden, as the designer also leaves it.
            if(GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
               tabItem_VisionTemplateProperty.Visible =  true;
            }
            else
            {
                tabItem_VisionTemplateProperty.Visible = false;
            }
        }

        /// <summary>
        /// Returns the shape given to the last setobject call, or null if none has been given yet.
        /// </summary>
        public override LorderiaShape getobject()
        {
            return TextProperty;
        }
        /// <summary>
        /// Written only by the match call in listView_VisionTemplateList_ItemChecked, through its
        /// out parameters.
        /// </summary>
        Point BackImageLocPoint = new Point(0, 0);//图像搜图后的坐标
        double dBackImageLocAngle = 0; ////图像搜图后的角度

        /// <summary>
        /// Loads every control from the shape. Assigning the check boxes and the custom text box
        /// raises their change handlers, which write the same values back to the shape, so loading
        /// does not alter those settings.
        /// </summary>
        public override void setobject(LorderiaShape lorderia)
        {
            TextProperty = lorderia;
            // The location system is refreshed before NewLocationX and NewLocationY are read, and
            // the shape's align type picks which of the two refresh methods is used.
            if (((HM_Text2D)TextProperty).getTTFInfo().m_alignType == 0)
            {
                ((HM_Text2D)TextProperty).RefreshLocationSystem();
            }
            else
            {
                ((HM_Text2D)TextProperty).RefreshLocationSystem2();
            }
            // Mode 0 shows the shape's current location and angle; any other mode shows zeros,
            // because there the boxes are offsets that SetValue adds.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)//标刻系统
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationX;
                numeric_Y.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Text2D)TextProperty).Angle;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }
            
            checkBox_OutLine.Checked = TextProperty.OutLine;
            checkBox_HatchLine.Checked = TextProperty.HatchLine;
            checkBox_OutLineFirst.Checked = TextProperty.bMarkOutLineFirst;
            // The two radio-style boxes are kept opposite: with bMarkOutLineFirst true the outline
            // box is checked and the hatch box is not.
            checkBox_HatchFirst.Checked = !TextProperty.bMarkOutLineFirst;

            numeric_Height.TextBoxValue =
                (float)((HM_Text2D)TextProperty).Hight;
            numeric_Width.TextBoxValue = (float)((HM_Text2D)TextProperty).Width;
            numeric_PointTime.TextBoxValue = (float)((HM_Text2D)TextProperty).MarkDelayTime;

            // Taken before refreshListView runs, since that method builds the rows from this list.
            textChangeList = ((HM_Text2D)TextProperty).TextChangeList;

            checkBox_jumpNum.Checked = ((HM_Text2D)TextProperty).IsJumpNumber;

            checkBox_customeStr.Checked = ((HM_Text2D)TextProperty).IsCustomeStr;

            textBox_customeStr.Text = ((HM_Text2D)TextProperty).CustomeChangeText;

            refreshListView();

            if (checkBox_jumpNum.Checked)
            {
                this.panel_jumpNum.Show();
            }
            else
            {
                this.panel_jumpNum.Hide();
            }

            if (checkBox_customeStr.Checked)
            {
                this.textBox_customeStr.Enabled = true;
            }
            else
            {
                this.textBox_customeStr.Enabled = false;
            }

            // The lock button image shows the shape's EqualFlag, the flag that makes the width and
            // height boxes follow each other.
            if (!((HM_Text2D)TextProperty).EqualFlag)
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
            }
            else
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
            }

            // The template rows are cleared, then rebuilt when the shape has templates.
            listView_VisionTemplateList.Clear();
            if (TextProperty.VisionTemplateDataList.Count > 0)
            {
              
                listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < TextProperty.VisionTemplateDataList.Count; i++)
                {
                    // Each row takes its template's name, and both its selection and its check
                    // mark come from bSelected.
                    ListViewItem temp = new ListViewItem(TextProperty.VisionTemplateDataList[i].strTemplateName);
                    temp.Selected = TextProperty.VisionTemplateDataList[i].bSelected;
                    temp.Checked = TextProperty.VisionTemplateDataList[i].bSelected;
                    listView_VisionTemplateList.Items.Add(temp);
                }
                listView_VisionTemplateList.EndUpdate();
            }
        }

        /// <summary>
        /// Moves, scales and rebuilds the shape from the panel, then loads the boxes again from the
        /// result. The shape is placed once, scaled and rebuilt, and placed again, because the
        /// rebuild can leave the shape away from the requested spot.
        /// </summary>
        public override void SetValue()
        {
            float X, Y, X_movedis, Y_movedis;
            double width, height;
            int i;

            // Mode is read from the button text, not the global setting. Here the boxes are
            // absolute: with X box 10 and NewLocationX 4, SetLocaton gets a difference of 6 and
            // NewLocationX becomes 10.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                X_movedis = numeric_X.TextBoxValue - ((HM_Text2D)TextProperty).NewLocationX;
                Y_movedis = numeric_Y.TextBoxValue - ((HM_Text2D)TextProperty).NewLocationY;
                ((DrataTix.HM_Text2D)TextProperty).SetLocaton(X_movedis, Y_movedis);
                ((HM_Text2D)TextProperty).NewLocationX = numeric_X.TextBoxValue;
                ((HM_Text2D)TextProperty).NewLocationY = numeric_Y.TextBoxValue;
                ((HM_Text2D)TextProperty).Angle = numeric_Angle.TextBoxValue;
            }
            else
            {
                // Here the boxes are offsets: SetLocaton gets the box values as they are, and they
                // are added to NewLocationX, NewLocationY and Angle, so NewLocationX 4 plus an X
                // box of 3 gives 7.
                X = numeric_X.TextBoxValue;
                Y = numeric_Y.TextBoxValue;
                ((DrataTix.HM_Text2D)TextProperty).SetLocaton(X, Y);
                ((HM_Text2D)TextProperty).NewLocationX += numeric_X.TextBoxValue;
                ((HM_Text2D)TextProperty).NewLocationY += numeric_Y.TextBoxValue;
                ((HM_Text2D)TextProperty).Angle += numeric_Angle.TextBoxValue;
            }
            

            // The location after the first move is saved so that the offset mode can put the shape
            // back there after the rebuild.
            float Old_locationX = ((DrataTix.HM_Text2D)TextProperty).NewLocationX;
            float Old_locationY = ((DrataTix.HM_Text2D)TextProperty).NewLocationY;

            // Each size is a ratio of the new value to the current one, multiplied into the font's
            // scale: width 10 changed to 20 gives 2, so scaleX is doubled.
            width = ((numeric_Width.TextBoxValue) / (((DrataTix.HM_Text2D)TextProperty).Width));
            height = ((numeric_Height.TextBoxValue) / (((DrataTix.HM_Text2D)TextProperty).Hight));

            ((DrataTix.HM_Text2D)TextProperty).setScaleXY(width * ((HM_Text2D)TextProperty).getTTFInfo().scaleX, height * ((HM_Text2D)TextProperty).getTTFInfo().scaleY);

            ((HM_Text2D)TextProperty).Hight = numeric_Height.TextBoxValue;
            ((HM_Text2D)TextProperty).Width = numeric_Width.TextBoxValue;

            ((HM_Text2D)TextProperty).IsJumpNumber = this.checkBox_jumpNum.Checked;
            // The text is rebuilt at its new scale before FindExtents and the second placement.
            refreshText();
            ((HM_Text2D)TextProperty).FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());
            // In absolute mode the shape is moved again by whatever gap the rebuild left between
            // NewLocation and the boxes, then NewLocation is set to the box values.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                X_movedis = numeric_X.TextBoxValue - ((DrataTix.HM_Text2D)TextProperty).NewLocationX;
                Y_movedis = numeric_Y.TextBoxValue - ((DrataTix.HM_Text2D)TextProperty).NewLocationY;
                ((DrataTix.HM_Text2D)TextProperty).SetLocaton(X_movedis, Y_movedis);
                ((HM_Text2D)TextProperty).NewLocationX = numeric_X.TextBoxValue;
                ((HM_Text2D)TextProperty).NewLocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                // In offset mode the shape goes back to the location saved before scaling; the box
                // values are not applied a second time.
                X_movedis = Old_locationX - ((DrataTix.HM_Text2D)TextProperty).NewLocationX;
                Y_movedis = Old_locationY - ((DrataTix.HM_Text2D)TextProperty).NewLocationY;
                ((DrataTix.HM_Text2D)TextProperty).SetLocaton(X_movedis, Y_movedis);
                ((HM_Text2D)TextProperty).NewLocationX = Old_locationX;
                ((HM_Text2D)TextProperty).NewLocationY = Old_locationY;
            }

            refreshText();
            // The boxes are reloaded with the same rule setobject uses, so after applying, offset
            // mode shows zeros again.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationX;
                numeric_Y.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Text2D)TextProperty).Angle;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }


            // The size boxes are written back from the shape; this can raise the size TextChanged
            // handlers, which then act on the last key press flags.
            numeric_Height.TextBoxValue = (float)((HM_Text2D)TextProperty).Hight;
            numeric_Width.TextBoxValue = (float)((HM_Text2D)TextProperty).Width;

            // Marks the hatch for calculation again after the move and scale.
            TextProperty.IsCalHatchDate = true;

            // The template list is rebuilt from the rows, with each row's check mark as bSelected
            // and its row index as nTemplateIndex, and a copy is given to the shape. With no rows
            // the shape's list is left as it is.
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                for (i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                TextProperty.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
        }

        /// <summary>
        /// Rebuilds the text geometry from the shape's own TTF info: the info is written back
        /// unchanged, the current point is set to its stored position, and Do_TTF_Hatch is run with
        /// the stored text at that point through a new HM_TTF bound to m_view.
        /// </summary>
        void refreshText()
        {
            DrataTix.HM_TTF test = new DrataTix.HM_TTF(m_view);
            DrataTix.HM_Text2D newobj = (DrataTix.HM_Text2D)TextProperty;
            
            OblaTia.Interface.TTF_Info info_edit =
                             newobj.getTTFInfo();

            newobj.setTTFInfo(info_edit);
            
            newobj.setCurrentPoint(new System.Drawing.PointF(info_edit.curPointPosition.X, info_edit.curPointPosition.Y));

            newobj.IsCalHatchDate = true;

            test.Do_TTF_Hatch(ref newobj,info_edit.strEdit,
                                info_edit.curPointPosition.X,
                                info_edit.curPointPosition.Y);
        }

        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            // The flags come from the last key press. This runs only when the height box was the
            // last one typed into. The flags are never cleared, so later programmatic writes to
            // numeric_Height also pass this test.
            if (m_HeightChange && !m_WidthChange)
            {
                // When locked, the width keeps the shape's current ratio: width 20 and height 10
                // give 2, so typing a height of 15 sets the width box to 30.
                if (((HM_Text2D)TextProperty).EqualFlag)
                {
                    double scale = ((HM_Text2D)TextProperty).Width / ((HM_Text2D)TextProperty).Hight;
                    numeric_Width.TextBoxValue = (float)(scale * numeric_Height.TextBoxValue);
                }
            }
        }

        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            // This is the mirror of the height handler. It runs only when the width box was the
            // last one typed into.
            if (m_WidthChange && !m_HeightChange)
            {
                // The ratio is the same as in the height handler, divided instead: width 20 and
                // height 10 give 2, so a width of 30 sets the height box to 15.
                if (((HM_Text2D)TextProperty).EqualFlag)
                {
                    double scale = ((HM_Text2D)TextProperty).Width / ((HM_Text2D)TextProperty).Hight;
                    numeric_Height.TextBoxValue = (float)(numeric_Width.TextBoxValue / scale);
                }
            }
        }

        /// <summary>
        /// A key press in the height box makes height the driving box and clears the width flag, so
        /// only the height handler will act.
        /// </summary>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_HeightChange = true;
            m_WidthChange = false;
        }

        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = true;
            m_HeightChange = false;
        }

        /// <summary>
        /// Opens the fill dialog seeded with the shape's current patterns and, if the dialog does
        /// not return 1, replaces the patterns and records the change as an undoable action.
        /// </summary>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<Lorderia.Framework.Hatch.HatchPattern> patternList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            I_UI_FillForm fillForm = new I_UI_FillForm();

            patternList = TextProperty.PatternDataList;
            for (int i = 0; i < patternList.Count; i++)
            {
                fillForm.PatternList.Add(patternList[i]);
            }

            int result = 1;
            // The dialog is opened with argument 1 when the shape has no patterns yet and with 0
            // when it has some.
            if (0 == patternList.Count)
            {
                result = fillForm.ShowDialog(1);
            }
            else
            {
                result = fillForm.ShowDialog(0);
            }
            // A result of 1 leaves the shape as it is; any other result applies the dialog's
            // pattern list.
            if (1 == result)
            {

            }
            else
            {
                List<LorderiaShape> shapeList = new List<LorderiaShape>();
                shapeList.Add(TextProperty);
                Action_Hatch action = new Action_Hatch();
                // The old state is taken before the patterns are cleared and the new state after
                // they are replaced, so the action holds both sides of the change.
                action.SetOldState(shapeList);
                TextProperty.ClearHatchPatternList();

                TextProperty.PatternDataList = fillForm.PatternList;
                TextProperty.IsCalHatchDate = true;

                action.SetNewState(shapeList);
                Action_Base act = action;
                act.SetView(m_view);
                m_view.GetActionManager().AddAction(ref act);
            }
        }

        /// <summary>
        /// Removes all hatch patterns from the shape as an undoable action: the old state is taken,
        /// the patterns are cleared and set to an empty list, the new state is taken, and the
        /// action is added to the view's manager before the view is redrawn.
        /// </summary>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            List<LorderiaShape> shapeList = new List<LorderiaShape>();
            shapeList.Add(TextProperty);
            Action_Hatch action = new Action_Hatch();

            action.SetOldState(shapeList);
            TextProperty.ClearHatchPatternList();
            TextProperty.PatternDataList = new List<HatchPattern>();
            action.SetNewState(shapeList);
            Action_Base act = action;

            act.SetView(m_view);
            m_view.GetActionManager().AddAction(ref act);
            m_view.Refresh();
        }

        /// <summary>
        /// Toggles the shape's EqualFlag and swaps the lock image to match; the size TextChanged
        /// handlers read this flag.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (!((HM_Text2D)TextProperty).EqualFlag)
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
                ((HM_Text2D)TextProperty).EqualFlag = true;
            }
            else
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
                ((HM_Text2D)TextProperty).EqualFlag = false;
            }
        }

        /// <summary>
        /// The outline and hatch line boxes each copy their check state straight to the shape.
        /// </summary>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_OutLine.Checked)
            {
                TextProperty.OutLine = true;
            }
            else
            {
                TextProperty.OutLine = false;
            }
        }

        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_HatchLine.Checked)
            {
                TextProperty.HatchLine = true;
            }
            else
            {
                TextProperty.HatchLine = false;
            }
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            // Opens the segment dialog and, only on OK, adds the new segment to the list and as a
            // row, then rebuilds the text.
            HM_PropertyGrid.FromJumpNumber jumpNumberForm = new HM_PropertyGrid.FromJumpNumber();
            jumpNumberForm.ShowDialog();
            if (jumpNumberForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                CTextChange newTextChange = jumpNumberForm.TextChange;
                // IDs come from a counter that is kept above every ID already in the list. The
                // list rows and the segments are matched only through this ID.
                if (textChangeList != null)
                {
                    foreach (CTextChange existingChange in textChangeList)
                    {
                        if (existingChange.ChangeTextID >= changeTextID)
                            changeTextID = existingChange.ChangeTextID + 1;
                    }
                }
                // With IDs 0 and 3 in the list and the counter at 0, the loop raises the counter
                // to 4, so the new segment gets ID 4 and the counter is left at 5.
                newTextChange.ChangeTextID = changeTextID++;
                if (textChangeList == null)
                    textChangeList = new List<CTextChange>();
                textChangeList.Add(newTextChange);

                ListViewItem item = new ListViewItem();
                listViewEx1.BeginUpdate();
                // The row text is a prefix for TextShapeType 1, 2 or 3 followed by the segment's
                // text; any other type leaves the row text empty.
                if (newTextChange.TextShapeType == 1)
                {
                    item.Text = "TEXT:" + newTextChange.GetTextStr();
                }
                else if (newTextChange.TextShapeType == 2)
                {
                    item.Text = "Number:" + newTextChange.GetTextStr();
                }
                else if (newTextChange.TextShapeType == 3)
                {
                    item.Text = "Data:" + newTextChange.GetTextStr();
                }
                item.Selected = true;

                // The Tag holds the segment ID as an int; delete, edit, up and down use it to find
                // the entry behind a row.
                item.Tag = newTextChange.ChangeTextID;
                listViewEx1.Items.Add(item);
                listViewEx1.EndUpdate();
                ((HM_Text2D)TextProperty).TextChangeList = textChangeList;

                // refreshTextString reloads the panel through setobject, which rebuilds the rows
                // from the shape's list.
                refreshTextString();

                ((HM_Text2D)TextProperty).JumpNumBackToOrigin();
                ((HM_Text2D)TextProperty).GetArrayRectData();
            }
        }

        /// <summary>
        /// Opens the segment dialog preloaded with the given entry and returns the dialog's
        /// TextChange on OK, or null on any other result.
        /// </summary>
        private CTextChange EditListViewEx(CTextChange _textChange)
        {
            HM_PropertyGrid.FromJumpNumber jumpNumberForm = new HM_PropertyGrid.FromJumpNumber();
            jumpNumberForm.TextChange = _textChange;
            jumpNumberForm.RefreshUI();
            jumpNumberForm.ShowDialog();
            CTextChange retTextChange = null;
            if (jumpNumberForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                retTextChange = jumpNumberForm.TextChange;

            }
            return retTextChange;
        }


        /// <summary>
        /// Removes the entry behind each selected row, found by ID, and then the row itself; after
        /// a removal the last remaining row is selected, and the text is rebuilt once at the end.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (textChangeList == null)
            {
                return;
            }
            else
            {
                foreach (ListViewItem item in listViewEx1.SelectedItems)
                {
                    for (int iTemp = 0; iTemp < textChangeList.Count; iTemp++)
                    {
                        // IDs are compared as strings because the Tag is typed as object; only the
                        // first entry with a matching ID is removed.
                        if (textChangeList[iTemp].ChangeTextID.ToString() == item.Tag.ToString())
                        {
                            textChangeList.Remove(textChangeList[iTemp]);
                            break;
                        }
                    }
                    listViewEx1.BeginUpdate();
                    listViewEx1.Items.Remove(item);
                    if (listViewEx1.Items.Count > 0)
                    {
                        listViewEx1.Items[listViewEx1.Items.Count - 1].Selected = true;
                    }
                    listViewEx1.EndUpdate();
                }
               
                refreshTextString();
            }
        }

        /// <summary>
        /// Edits the entry behind each selected row through the dialog; a cancelled dialog leaves
        /// that entry and its row unchanged, but the text is still rebuilt at the end.
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            if (textChangeList == null)
            {
                return;
            }
            else
            {
                foreach (ListViewItem item in listViewEx1.SelectedItems)
                {
                    for (int iTemp = 0; iTemp < textChangeList.Count; iTemp++)
                    {
                        if (textChangeList[iTemp].ChangeTextID.ToString() == item.Tag.ToString())
                        {
                            CTextChange textChange = EditListViewEx(textChangeList[iTemp]);
                            if (textChange != null)
                            {
                                // The row's ID is put on the edited entry, so the row and the
                                // entry stay matched whatever ID the dialog returns.
                                textChange.ChangeTextID = (int)item.Tag;

                                textChangeList[iTemp] = textChange;
                                listViewEx1.BeginUpdate();
                                if (textChange.TextShapeType == 1)
                                {
                                    item.Text = "TEXT:" + textChange.GetTextStr();
                                }
                                else if (textChange.TextShapeType == 2)
                                {
                                    item.Text = "Number:" + textChange.GetTextStr();
                                }
                                else if (textChange.TextShapeType == 3)
                                {
                                    item.Text = "Data:" + textChange.GetTextStr();
                                }
                                item.Selected = true;

                                item.Tag = textChange.ChangeTextID;
                                listViewEx1.EndUpdate();
                            }

                            break;
                        }
                    }
                }
               
                refreshTextString();

                ((HM_Text2D)TextProperty).JumpNumBackToOrigin();
                ((HM_Text2D)TextProperty).GetArrayRectData();
            }
        }

        /// <summary>
        /// Moves the entry behind the selected row one place earlier in the list, then rebuilds the
        /// rows and the text from the new order.
        /// </summary>
        private void button_up_Click(object sender, EventArgs e)
        {
            if (textChangeList == null)
            {
                return;
            }
            else
            {
                foreach (ListViewItem item in listViewEx1.SelectedItems)
                {
                    // The search starts at index 1, so the first entry never moves up; with [A, B,
                    // C] and B selected the list becomes [B, A, C].
                    for (int iTemp = 1; iTemp < textChangeList.Count; iTemp++)
                    {
                        if (textChangeList[iTemp].ChangeTextID.ToString() == item.Tag.ToString())
                        {
                            CTextChange textChange = textChangeList[iTemp];

                            textChangeList.RemoveAt(iTemp);

                            textChangeList.Insert(iTemp - 1, textChange);

                            break;

                        }
                    }
                }
                // The rows are rebuilt from the list rather than moved, so their order always
                // follows textChangeList.
                listViewEx1.Clear();
                refreshListView();
                refreshTextString();

                ((HM_Text2D)TextProperty).JumpNumBackToOrigin();
                ((HM_Text2D)TextProperty).GetArrayRectData();
            }
        }

        /// <summary>
        /// Moves the entry behind the selected row one place later in the list, then rebuilds the
        /// rows and the text.
        /// </summary>
        private void button_down_Click(object sender, EventArgs e)
        {
            if (textChangeList == null)
            {
                return;
            }
            else
            {
                foreach (ListViewItem item in listViewEx1.SelectedItems)
                {
                    // The search stops before the last index, so the last entry never moves down;
                    // with [A, B, C] and B selected the list becomes [A, C, B].
                    for (int iTemp = 0; iTemp < textChangeList.Count - 1; iTemp++)
                    {
                        if (textChangeList[iTemp].ChangeTextID.ToString() == item.Tag.ToString())
                        {
                            CTextChange textChange = textChangeList[iTemp];

                            textChangeList.RemoveAt(iTemp);

                            textChangeList.Insert(iTemp + 1, textChange);

                            break;

                        }
                    }
                }
                listViewEx1.Clear();
                refreshListView();
                refreshTextString();

                ((HM_Text2D)TextProperty).JumpNumBackToOrigin();
                ((HM_Text2D)TextProperty).GetArrayRectData();
            }
        }

        /// <summary>
        /// Clears listViewEx1 and adds one row per segment in list order, each tagged with its ID;
        /// with no list the rows are left as they are.
        /// </summary>
        void refreshListView()
        {
            if (textChangeList == null)
            {
                return;
            }
            else
            {
                listViewEx1.Clear();
                foreach (CTextChange textChange in textChangeList)
                {
                    ListViewItem item = new ListViewItem();

                    listViewEx1.BeginUpdate();
                    // The row prefix is chosen here by the same three-way rule used in
                    // button_Add_Click and button_Edit_Click.
                    if (textChange.TextShapeType == 1)
                    {
                        item.Text = "TEXT:" + textChange.GetTextStr();
                    }
                    else if (textChange.TextShapeType == 2)
                    {
                        item.Text = "Number:" + textChange.GetTextStr();
                    }
                    else if (textChange.TextShapeType == 3)
                    {
                        item.Text = "Data:" + textChange.GetTextStr();
                    }
                    item.Selected = true;

                    item.Tag = textChange.ChangeTextID;
                    listViewEx1.Items.Add(item);
                    listViewEx1.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Joins every segment's text in list order, stores it as the shape's edit string, rebuilds
        /// the text at the stored current point, reloads the panel and refreshes the view. Callers
        /// check that textChangeList is not null first.
        /// </summary>
        void refreshTextString()
        {
            string strText = "";

            foreach (CTextChange textChange in textChangeList)
            {
                strText += textChange.GetTextStr();
            }



            DrataTix.HM_Text2D curShape = (DrataTix.HM_Text2D)TextProperty;

            TTF_Info ttfInfo = curShape.getTTFInfo();
            // When the joined text is empty the shape's previous edit string is kept, but
            // Do_TTF_Hatch below is still given the joined text.
            if (strText != "")
            {
                ttfInfo.strEdit = strText;
            }
            curShape.setTTFInfo(ttfInfo);
            curShape.IsCalHatchDate = true;



            DrataTix.HM_TTF test = new DrataTix.HM_TTF(m_view);

            DrataTix.HM_Text2D newobj = curShape;

            newobj.setCurrentPoint(new System.Drawing.PointF(
                curShape.getTTFInfo().curPointPosition.X,
                curShape.getTTFInfo().curPointPosition.Y));

            test.Do_TTF_Hatch(ref newobj, strText,
                                curShape.getTTFInfo().curPointPosition.X,
                                curShape.getTTFInfo().curPointPosition.Y);

            // Reloading through setobject brings every control, including the segment rows, back
            // in line with the shape after the rebuild.
            setobject(TextProperty);
            newobj.RefreshView();
        }

        /// <summary>
        /// The outline-first and hatch-first radio boxes both write the single bMarkOutLineFirst
        /// flag, one directly and one inverted.
        /// </summary>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            TextProperty.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            TextProperty.bMarkOutLineFirst = !this.checkBox_HatchFirst.Checked;
        }



        /// <summary>
        /// The segment panel and the array button are shown only while jump numbering is on, and
        /// the flag is copied to the shape.
        /// </summary>
        private void checkBox_jumpNum_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_jumpNum.Checked)
            {
                this.panel_jumpNum.Show();

                this.buttonX_Array.Show();
            }
            else
            {
                this.panel_jumpNum.Hide();

                this.buttonX_Array.Hide();
            }
            ((HM_Text2D)TextProperty).IsJumpNumber = this.checkBox_jumpNum.Checked;
        }

        private void checkBox_ChangeText_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The custom text box can be edited only while its check box is on; its text is copied to
        /// the shape on every change.
        /// </summary>
        private void checkBox_customeStr_CheckedChanged(object sender, EventArgs e)
        {
            ((HM_Text2D)TextProperty).IsCustomeStr = this.checkBox_customeStr.Checked;
            this.textBox_customeStr.Enabled = this.checkBox_customeStr.Checked;
        }

        private void textBox_customeStr_TextChanged(object sender, EventArgs e)
        {
            ((HM_Text2D)TextProperty).CustomeChangeText = this.textBox_customeStr.Text;
        }

        /// <summary>
        /// With single selection, selecting a row also checks it, which runs the ItemChecked
        /// handler below.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && listView_VisionTemplateList.MultiSelect == false)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// Keeps at most one template checked, runs an image match when one is checked and the
        /// camera and matcher are present, and writes the new selection into the shape's template
        /// list.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    // Unchecking another item runs this handler again with that item unchecked,
                    // which deselects it; any exception raised in this loop is shown in a message
                    // box and the handler goes on.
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
                // The match uses a frame taken from the camera dialog and writes the found
                // location and angle into BackImageLocPoint and dBackImageLocAngle.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                { 
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    Point ScrollBar = new Point(0,0); 
                    m_InterfaceVisionMatch.DoMatchProcess(TextProperty.VisionShapeModelData, CapImageDlg, out BackImageLocPoint,
                                       out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }
            // The working list starts as a copy of the shape's list, and each entry is replaced at
            // its own index with its name, its index and a fresh bSelected.
            if (listView_VisionTemplateList.CheckedItems.Count > 0)//修改拷贝过来的数据状态，否则无法保存
            {
                temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(TextProperty.VisionTemplateDataList);
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < TextProperty.VisionTemplateDataList.Count; j++)
                    {
                        // With templates A, B and C and only B checked, the result is A not
                        // selected, B selected and C not selected.
                        if (listView_VisionTemplateList.CheckedItems[i].Text != TextProperty.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = TextProperty.VisionTemplateDataList[j].strTemplateName;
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
                            // The shape's model data is taken from the matcher's list at the same
                            // index as the checked template.
                            if (m_InterfaceVisionMatch != null)
                                TextProperty.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                        }
                    }
                }
            }
            else
            {
                // With nothing checked, every template is marked not selected; entries are
                // replaced in place when the working list has one per row and are appended
                // otherwise.
                for (int j = 0; j < listView_VisionTemplateList.Items.Count; j++)
                {
                    temp_strVisionTemplateData.strTemplateName = TextProperty.VisionTemplateDataList[j].strTemplateName;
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
            // The shape gets a copy, so later edits to the working list do not reach the shape
            // until it is assigned again.
            TextProperty.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }

        /// <summary>
        /// This list is shared by SetValue and the check handler, and a copy of it is assigned to
        /// the shape by both.
        /// </summary>
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();
        /// <summary>
        /// Reused as a scratch value when the template entries are built.
        /// </summary>
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        #region 成员变量

        /// <summary>
        /// Holds the last frame taken from the camera dialog for matching.
        /// </summary>
        private Bitmap CapImageDlg;         //当前相机显示的界面截图

        #endregion

        /// <summary>
        /// After the positioning dialog returns OK, refreshes the shape's location system by its
        /// align type and reloads the position boxes by the current mode.
        /// </summary>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            HM_PropertyGrid.SetPosSystem form = new HM_PropertyGrid.SetPosSystem();
           
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (((HM_Text2D)TextProperty).getTTFInfo().m_alignType == 0)
                {
                    ((HM_Text2D)TextProperty).RefreshLocationSystem();
                }
                else
                {
                    ((HM_Text2D)TextProperty).RefreshLocationSystem2();
                }

                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    numeric_X.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationX;
                    numeric_Y.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationY;
                    numeric_Angle.TextBoxValue = (float)((HM_Text2D)TextProperty).Angle;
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
        /// Switches between the two position modes and stores the choice in the global setting, so
        /// setobject and SetValue follow it afterwards; switching to mode 1 zeros the boxes, and
        /// switching to mode 0 fills them from the shape.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;//当前系统
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationX;
                numeric_Y.TextBoxValue = ((HM_Text2D)TextProperty).NewLocationY;
                numeric_Angle.TextBoxValue = (float)((HM_Text2D)TextProperty).Angle;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;//标刻系统
            }
            

        }

        /// <summary>
        /// Opens the input text dialog seeded with the shape's input settings and, on OK, copies
        /// the flag and file path, resets the count to 0, clears the stored lines and loads the
        /// file again.
        /// </summary>
        private void InputText_Click(object sender, EventArgs e)
        {
            HM_PropertyGrid.InputText form = new HM_PropertyGrid.InputText( ((HM_Text2D)TextProperty).m_inPutText);
            if (form.ShowDialog() == DialogResult.OK)
            {
                ((HM_Text2D)TextProperty).m_inPutText.inPutText = form.inPutText;
                ((HM_Text2D)TextProperty).m_inPutText.filePath = form.filePath;
                ((HM_Text2D)TextProperty).m_inPutText.curCount = 0;
                ((HM_Text2D)TextProperty).m_inPutText.strArray = new List<string>();
                ReadFile(form.filePath);
            }
        }
        /// <summary>
        /// Adds each line of the file to the shape's line list, only when input from file is turned
        /// on; any exception is ignored, so the list keeps whatever lines were read before it.
        /// </summary>
        void ReadFile(string filePath)
        {
            if (((HM_Text2D)TextProperty).m_inPutText.inPutText)
            {
                try
                {
                    StreamReader readStream = new StreamReader(filePath, Encoding.Default);
                    while (!readStream.EndOfStream)
                    {
                        string strline = readStream.ReadLine();
                        ((HM_Text2D)TextProperty).m_inPutText.strArray.Add(strline);
                    }
                    readStream.Close();
                }
                catch(Exception)
                {
                    
                }
            }
        }

        /// <summary>
        /// On OK, copies the six array settings from the dialog to the shape, then calls
        /// JumpNumBackToZero, GetArrayRectData and JumpNumBackToZero again in that order.
        /// </summary>
        private void buttonX_Array_Click(object sender, EventArgs e)
        {
            HM_PropertyGrid.RectangleArray form = new HM_PropertyGrid.RectangleArray(((HM_Text2D)TextProperty).arrayRect);
            if (form.ShowDialog() == DialogResult.OK)
            {
                ((HM_Text2D)TextProperty).arrayRect.m_ArrayDir = form.m_ArrayDir;
                ((HM_Text2D)TextProperty).arrayRect.m_ArrayEnable = form.m_ArrayEnable;
                ((HM_Text2D)TextProperty).arrayRect.m_Column = form.m_Column;
                ((HM_Text2D)TextProperty).arrayRect.m_Row = form.m_Row;
                ((HM_Text2D)TextProperty).arrayRect.m_OffsetX = form.m_OffsetX;
                ((HM_Text2D)TextProperty).arrayRect.m_OffsetY = form.m_OffsetY;
                ((HM_Text2D)TextProperty).JumpNumBackToZero();
                ((HM_Text2D)TextProperty).GetArrayRectData();
                ((HM_Text2D)TextProperty).JumpNumBackToZero();
            }
        }
    }
}

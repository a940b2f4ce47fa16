/*
 * Edits a group of shapes as one object: it measures their combined bounding box, shows its width,
 * height, angle and a reference point, and on SetValue scales, moves and rotates every shape in
 * the list. FindExtents fills the shared bound fields, and RefreshLocationSystem derives
 * m_ptLocation from them; the size boxes, the position boxes and SetValue all read these values.
 * setobject must run before SetValue or any handler, because they read shapeList[0], m_Width and
 * m_Height. The hatch buttons replace or clear the pattern lists of all shapes and record the
 * change as an Action_Hatch in m_view's action manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using DrataTix;
using HM_BLL_Action;
using GlobalManager;
using Lorderia.Framework.Hatch;
using Lorderia.Framework;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    /// <summary>
    /// Property panel for a multi-shape selection; GetObjectList returns the same list that
    /// setobject stored.
    /// </summary>
    public class Many_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// The selection being edited. setobject stores the caller's list reference, so edits act
        /// on the caller's shapes.
        /// </summary>
        private List<LorderiaShape> shapeList;

        /// <summary>
        /// The bounds start inverted (left and bottom at the maximum, right and top at the minimum)
        /// so that the first Math.Min or Math.Max takes the first shape's value. Y grows upward:
        /// top is the largest Y and bottom the smallest.
        /// </summary>
        double m_LeftBound = float.MaxValue;
        double m_RightBound = float.MinValue;
        double m_TopBound = float.MinValue;
        double m_BottomBound = float.MaxValue;
        /// <summary>
        /// Group size from the last FindExtents or scaling step, and the last angle entered; the
        /// ratio and scale handlers divide and multiply by these.
        /// </summary>
        float m_Width = 0;
        float m_Height = 0;
        float m_Angle = 0;
        /// <summary>
        /// Records which size box received the last key press. This lets a TextChanged handler tell
        /// typing apart from a value another handler set in code, so the two boxes do not update
        /// each other endlessly.
        /// </summary>
        bool m_HeightChange = false;
        bool m_WidthChange = false;
        /// <summary>
        /// Aspect-ratio lock: true shows the Lock image and ties width to height and ScaleX to
        /// ScaleY.
        /// </summary>
        bool EqualFlag = true;
        /// <summary>
        /// Target reference point, captured in SetValue before the shapes move and used by DoPan
        /// after they have been re-measured.
        /// </summary>
        double tempLocationX;
        double tempLocationY;
        /// <summary>
        /// Reference point of the bounding box selected by the global m_location setting; see
        /// RefreshLocationSystem.
        /// </summary>
        PointVal_t m_ptLocation;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.ButtonX buttonX_Lock;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchFirst;
        private DevComponents.DotNetBar.LabelX labelX1_BarcodeProperty;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLineFirst;
        private DevComponents.DotNetBar.LabelX labelX2_LocationX;
        private DevComponents.DotNetBar.LabelX labelX3_LocationY;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchLine;
        private DevComponents.DotNetBar.LabelX labelX7_Width;
        private DevComponents.DotNetBar.LabelX labelX6_Height;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLine;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.ButtonX button_DeleHatch;
        private DevComponents.DotNetBar.ButtonX buttonHatch;
        private NumericTextBox.NumericTextBox numericTextBox_Width;
        private NumericTextBox.NumericTextBox numericTextBox_Height;
        private NumericTextBox.NumericTextBox numericTextBox_Y;
        private NumericTextBox.NumericTextBox numericTextBox_X;
        private DevComponents.DotNetBar.LabelX labelX3;
        private NumericTextBox.NumericTextBox numericTextBox_ScaleY;
        private NumericTextBox.NumericTextBox numericTextBox_Scalex;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;
        private NumericTextBox.NumericTextBox numericTextBox_Angle;
        private DevComponents.DotNetBar.LabelX labelX4;

        public Many_PropertyGrid()
        {
            InitializeComponent();
        }

        public override List<LorderiaShape> GetObjectList()
        {
            return shapeList;
        }
        /// <summary>
        /// Requires a non-empty list, because the checkbox states are read from shapeList[0] only.
        /// </summary>
        public void setobject(List<LorderiaShape> _shapeList)
        {
            shapeList = _shapeList;
            if (EqualFlag == false)
            {
                buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Unlock;
            }
            else
                buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Lock;
            // Must run before the boxes are filled, because they display the m_Height, m_Width and
            // m_ptLocation values it computes.
            FindExtents();
            numericTextBox_Height.TextBoxValue = m_Height;
            numericTextBox_Width.TextBoxValue = m_Width;
            numericTextBox_Angle.TextBoxValue = m_Angle;
            // Mode 0 is absolute, where the X and Y boxes show the reference point. Any other
            // value is relative, where they show an offset that starts at 0.
            if (HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numericTextBox_X.TextBoxValue = (float)m_ptLocation.x; ;
                numericTextBox_Y.TextBoxValue = (float)m_ptLocation.y;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numericTextBox_X.TextBoxValue = 0;
                numericTextBox_Y.TextBoxValue = 0;
            }
            checkBox_OutLine.Checked = shapeList[0].OutLine;
            checkBox_HatchLine.Checked = shapeList[0].HatchLine;
            checkBox_OutLineFirst.Checked = shapeList[0].bMarkOutLineFirst;
            // The two "first" options are radio buttons, so HatchFirst is simply the inverse of
            // OutLineFirst.
            checkBox_HatchFirst.Checked = !shapeList[0].bMarkOutLineFirst;

        }
        public override void SetValue()
        {
            // The target is fixed now, while m_ptLocation still describes the unmoved group.
            // Example: in relative mode with reference x 10 and typed 5, tempLocationX is 15.
            if (HM_GlobalData.m_SetPosStyle == 0)
            {
                tempLocationX = numericTextBox_X.TextBoxValue;
                tempLocationY = numericTextBox_Y.TextBoxValue;
            }
            else
            {
                tempLocationX = m_ptLocation.x + numericTextBox_X.TextBoxValue;
                tempLocationY = m_ptLocation.y + numericTextBox_Y.TextBoxValue;
            }
            // Applies scaling, the first pan and the rotation; rotating changes the extents, so
            // the group is re-measured before the size boxes are refreshed.
            DoPanAndRotate();
            FindExtents();
            numericTextBox_Height.TextBoxValue = m_Height;
            numericTextBox_Width.TextBoxValue = m_Width;
            numericTextBox_Angle.TextBoxValue = m_Angle;
            // Moves the group again so the reference point of the rotated box lands on the
            // captured target. Example: target x 15 and re-measured reference x 13 give a shift of
            // 2.
            DoPan();
            FindExtents();
            // Copies the outline and hatch checkbox states onto every shape.
            reFreshOutHatch();
            if (HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numericTextBox_X.TextBoxValue = (float)m_ptLocation.x; ;
                numericTextBox_Y.TextBoxValue = (float)m_ptLocation.y;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numericTextBox_X.TextBoxValue = 0;
                numericTextBox_Y.TextBoxValue = 0;
            }
            // The rotation has been applied to the shapes, so the box is cleared and a repeated
            // SetValue does not rotate again.
            numericTextBox_Angle.TextBoxValue = 0;
        }
        /// <summary>
        /// Scale factors are new size over old size. Example: width 20 typed as 30 gives ScaleX
        /// 1.5.
        /// </summary>
        private void DoPanAndRotate()
        {
            float ScaleX = numericTextBox_Width.TextBoxValue / m_Width;
            float ScaleY = numericTextBox_Height.TextBoxValue / m_Height;
            m_Width = numericTextBox_Width.TextBoxValue;
            m_Height = numericTextBox_Height.TextBoxValue;
            m_Angle = numericTextBox_Angle.TextBoxValue;
            // Shapes are only touched when either factor differs from 1 by more than 0.0001.
            if (Math.Abs(ScaleX - 1) > 0.0001 || Math.Abs(ScaleY - 1) > 0.0001)
            {
                // Scaling is anchored at the bottom-left corner, so the left and bottom bounds
                // stay put and only right and top are recomputed. Example: left 0, right 20 and
                // ScaleX 1.5 give right 30.
                PointVal_t ptRef = new PointVal_t(m_LeftBound, m_BottomBound);
                foreach (LorderiaShape shape in shapeList)
                {
                    shape.Edit_Start();
                    shape.Edit_DoExtent(ref ptRef, ScaleX, ScaleY);
                    shape.Edit_End();
                }
                m_RightBound = m_LeftBound + (m_RightBound - m_LeftBound) * ScaleX;
                m_TopBound = m_BottomBound + (m_TopBound - m_BottomBound) * ScaleY;
            }
            float OffsetX;
            float OffsetY;
            // The button text identifies the mode. In absolute mode the offset is the typed value
            // minus the current reference point; in relative mode the typed values are the offset.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                OffsetX = numericTextBox_X.TextBoxValue - (float)m_ptLocation.x;
                OffsetY = numericTextBox_Y.TextBoxValue - (float)m_ptLocation.y;
            }
            else
            {
                OffsetX = numericTextBox_X.TextBoxValue;
                OffsetY = numericTextBox_Y.TextBoxValue;
            }
            // Runs when there is an offset or a non-zero angle; every shape is panned and then
            // rotated by m_Angle.
            if (!(Math.Abs(OffsetX) <= 0.0001 && Math.Abs(OffsetY) <= 0.0001) || Math.Abs(m_Angle) > 0.0001)
            {
                // The pivot is the centre of the scaled box, taken before this pan is added to the
                // bounds.
                PointVal_t ptRef = new PointVal_t((m_RightBound + m_LeftBound) / 2, (m_TopBound + m_BottomBound) / 2);
                foreach (LorderiaShape shape in shapeList)
                {
                    shape.Edit_Start();
                    shape.Edit_DoPan(OffsetX, OffsetY);
                    shape.Edit_End();
                    shape.Edit_SetRotate(ptRef, m_Angle);
                }
                // The bounds only follow the pan, not the rotation, which is why SetValue calls
                // FindExtents afterwards.
                m_LeftBound = m_LeftBound + OffsetX;
                m_RightBound = m_RightBound + OffsetX;
                m_TopBound = m_TopBound + OffsetY;
                m_BottomBound = m_BottomBound + OffsetY;
            }
        }
        /// <summary>
        /// Shifts every shape by the gap between the captured target and m_ptLocation as just
        /// re-derived by FindExtents, skipping gaps within 0.0001.
        /// </summary>
        private void DoPan()
        {
            float OffsetX = (float)tempLocationX - (float)m_ptLocation.x;
            float OffsetY = (float)tempLocationY - (float)m_ptLocation.y;
            if (!(Math.Abs(OffsetX) <= 0.0001 && Math.Abs(OffsetY) <= 0.0001))
            {
                foreach (LorderiaShape shape in shapeList)
                {
                    shape.Edit_Start();
                    shape.Edit_DoPan(OffsetX, OffsetY);
                    shape.Edit_End();
                }
                m_LeftBound = m_LeftBound + OffsetX;
                m_RightBound = m_RightBound + OffsetX;
                m_TopBound = m_TopBound + OffsetY;
                m_BottomBound = m_BottomBound + OffsetY;
            }
           
        }
        /// <summary>
        /// checkBox_HatchFirst is not read, because it always mirrors checkBox_OutLineFirst.
        /// </summary>
        private void reFreshOutHatch()
        {
            foreach (LorderiaShape shape in shapeList)
            {
                shape.OutLine = checkBox_OutLine.Checked;
                shape.HatchLine = checkBox_HatchLine.Checked;
                shape.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
               
            }
        }
        /// <summary>
        /// Rebuilds the group bounds as the union of each shape's extents; the two point objects
        /// are reused for every shape.
        /// </summary>
        private void FindExtents()
        {
            LORDERIAPointEx ptBoundMin = new LORDERIAPointEx();
            LORDERIAPointEx ptBoundMax = new LORDERIAPointEx();

            m_LeftBound = float.MaxValue;
            m_RightBound = float.MinValue;
            m_TopBound = float.MinValue;
            m_BottomBound = float.MaxValue;
            foreach (LorderiaShape shape in shapeList)
            {
                // For logos, FindExtents is still called, but the bounds come from BoundMaxMin,
                // read as [0] max X, [1] min X, [2] max Y and [3] min Y.
                if (shape.ShapeType == LorderiaShapeType.Logo)
                {
                    shape.FindExtents(ptBoundMin, ptBoundMax);
                    m_LeftBound = Math.Min(((HM_Logo)shape).BoundMaxMin[1], m_LeftBound);
                    m_RightBound = Math.Max(((HM_Logo)shape).BoundMaxMin[0], m_RightBound);
                    m_TopBound = Math.Max(((HM_Logo)shape).BoundMaxMin[2], m_TopBound);
                    m_BottomBound = Math.Min(((HM_Logo)shape).BoundMaxMin[3], m_BottomBound);

                }
                else
                {
                    // Other shapes contribute only when FindExtents returns true. If no shape
                    // contributes, the sentinel bounds remain and the computed width and height
                    // are negative.
                    if (shape.FindExtents(ptBoundMin, ptBoundMax))
                    {
                        m_LeftBound = Math.Min(ptBoundMin.X, m_LeftBound);
                        m_RightBound = Math.Max(ptBoundMax.X, m_RightBound);
                        m_TopBound = Math.Max(ptBoundMax.Y, m_TopBound);
                        m_BottomBound = Math.Min(ptBoundMin.Y, m_BottomBound);
                    }
                }
            }
            // Refreshing the location here keeps m_ptLocation consistent with the bounds after
            // every measurement.
            m_Width = (float)(m_RightBound - m_LeftBound);
            m_Height = (float)(m_TopBound - m_BottomBound);
            RefreshLocationSystem();
        }

        /// <summary>
        /// Toggles the aspect lock and swaps the button image to match.
        /// </summary>
        private void buttonX_Lock_Click(object sender, EventArgs e)
        {
            if (EqualFlag == false)
            {
                buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Lock;
                EqualFlag = true;
            }
            else
            {
                buttonX_Lock.Image = global::HM_PropertyGridView.Properties.Resources.Unlock;
                EqualFlag = false;
            }
        }

        /// <summary>
        /// Marks the height as the box the user is typing in; the width box's TextChanged then
        /// ignores programmatic height updates.
        /// </summary>
        private void numericTextBox_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = false;
            m_HeightChange = true;
        }

        private void numericTextBox_Height_TextChanged(object sender, EventArgs e)
        {
            // Only reacts to typing in the height box while the lock is on. Setting the width
            // below fires the width handler, but m_WidthChange is false there, so nothing loops
            // back.
            if (EqualFlag == true && m_WidthChange == false && m_HeightChange == true)
            {
                // rate is the current height/width ratio. With width 20 and height 10, rate is 0.5, and
                // typing height 15 sets width to 30.
                float rate = m_Height / m_Width;
                numericTextBox_Width.TextBoxValue = numericTextBox_Height.TextBoxValue / rate;
            }
        }

        private void numericTextBox_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = true;
            m_HeightChange = false;
        }

        private void numericTextBox_Width_TextChanged(object sender, EventArgs e)
        {
            if (EqualFlag == true && m_WidthChange == true && m_HeightChange == false)
            {
                // Example: with width 20 and height 10, rate is 0.5, so typing width 40 sets
                // height to 20.
                float rate = m_Height / m_Width;
                numericTextBox_Height.TextBoxValue = numericTextBox_Width.TextBoxValue * rate;
            }
        }

        /// <summary>
        /// The scale is a percentage of the last measured width: 100 leaves it unchanged, and 150
        /// turns width 20 into 30. When locked, ScaleY is set to the same percentage.
        /// </summary>
        private void numericTextBox_Scalex_TextChanged(object sender, EventArgs e)
        {
            numericTextBox_Width.TextBoxValue = (m_Width * numericTextBox_Scalex.TextBoxValue) / 100;
            if (EqualFlag == true)
            {
                numericTextBox_ScaleY.TextBoxValue = numericTextBox_Scalex.TextBoxValue;
            }
        }

        private void numericTextBox_ScaleY_TextChanged(object sender, EventArgs e)
        {
            // Percentage of the last measured height. Example: height 10 at 50 gives 5.
            numericTextBox_Height.TextBoxValue = (m_Height * numericTextBox_ScaleY.TextBoxValue) / 100;
            if (EqualFlag == true)
            {
                numericTextBox_Scalex.TextBoxValue = numericTextBox_ScaleY.TextBoxValue;
            }
        }

        /// <summary>
        /// After the dialog closes with OK, the reference point is re-derived from the current
        /// bounds, and the X and Y boxes are refilled for the current mode.
        /// </summary>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            SetPosSystem pSetPosSystem = new SetPosSystem();
            if (pSetPosSystem.ShowDialog() == DialogResult.OK)
            {
                RefreshLocationSystem();
                if(buttonX_SetPosStyle.Text == PropertyResource._2)
                {                   
                        numericTextBox_X.TextBoxValue = (float)m_ptLocation.x;
                        numericTextBox_Y.TextBoxValue = (float)m_ptLocation.y;
                }
                else
                {
                    numericTextBox_X.TextBoxValue = 0;
                    numericTextBox_Y.TextBoxValue = 0;
                }
               
            }
        }
        /// <summary>
        /// m_location picks one of nine box points. Values 0 to 2 are on the top edge, 3 to 5 on
        /// the vertical middle and 6 to 8 on the bottom edge, with left, centre and right in each
        /// group. Example: left 0, right 20, top 10 and bottom 0 with value 4 give (10, 5). Any
        /// other value leaves m_ptLocation unchanged.
        /// </summary>
        private void RefreshLocationSystem()
        {
            switch (HM_GlobalData._SystemParam.m_location)
            {
                case 0:
                    {
                        m_ptLocation.x = m_LeftBound;
                        m_ptLocation.y = m_TopBound;
                        break;
                    }
                case 1:
                    {
                        m_ptLocation.x = (m_LeftBound + m_RightBound) / 2;
                        m_ptLocation.y = m_TopBound;
                        break;
                    }
                case 2:
                    {
                        m_ptLocation.x = (m_RightBound);
                        m_ptLocation.y = m_TopBound;
                        break;
                    }
                case 3:
                    {
                        m_ptLocation.x = m_LeftBound;
                        m_ptLocation.y = (m_TopBound + m_BottomBound) / 2;
                        break;
                    }
                case 4:
                    {
                        m_ptLocation.x = (m_LeftBound + m_RightBound) / 2;
                        m_ptLocation.y = (m_TopBound + m_BottomBound) / 2;
                        break;
                    }
                case 5:
                    {
                        m_ptLocation.x = m_RightBound;
                        m_ptLocation.y = (m_TopBound + m_BottomBound) / 2;
                        break;
                    }
                case 6:
                    {
                        m_ptLocation.x = m_LeftBound;
                        m_ptLocation.y = m_BottomBound;
                        break;
                    }
                case 7:
                    {
                        m_ptLocation.x = (m_LeftBound + m_RightBound) / 2;
                        m_ptLocation.y = m_BottomBound;
                        break;
                    }
                case 8:
                    {
                        m_ptLocation.x = m_RightBound;
                        m_ptLocation.y = m_BottomBound;
                        break;
                    }
            }
        }

        /// <summary>
        /// Checkbox changes reach the shapes only when SetValue calls reFreshOutHatch.
        /// </summary>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
             
        }

        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
             
        }

        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
        
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
             
        }
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<HatchPattern> patternList = new List<HatchPattern>();
            OblaTia.Interface.I_UI_FillForm fillForm = new OblaTia.Interface.I_UI_FillForm();

            // The dialog is prefilled from the first shape's patterns. It is opened with argument
            // 1 when that shape has none and 0 otherwise; a result of 0 (OK) means the change is
            // applied.
            patternList = shapeList[0].PatternDataList;
            for (int i = 0; i < patternList.Count; i++)
            {
                fillForm.PatternList.Add(patternList[i]);
            }
            int DialogResult = 1;
            if (patternList.Count == 0)
            {
                DialogResult = fillForm.ShowDialog(1);
            }
            else
            {
                DialogResult = fillForm.ShowDialog(0);
            }
            if (DialogResult == 0)
            {
                // NewList holds the same shape references as shapeList; it is passed to the action
                // both before and after the patterns change.
                List<LorderiaShape> NewList = new List<LorderiaShape>();
                NewList.AddRange(shapeList);
                Action_Hatch pHatch = new Action_Hatch();
                pHatch.SetOldState(NewList);
                foreach (LorderiaShape pShape in shapeList)
                {
                    pShape.ClearHatchPatternList();
                    // Every shape is given the same fillForm.PatternList instance.
                    pShape.PatternDataList = fillForm.PatternList;
                    pShape.IsCalHatchDate = true;
                }
                // The action is bound to m_view and added to its action manager, which records the
                // hatch change.
                pHatch.SetNewState(NewList);
                Action_Base pAction = pHatch;
                pAction.SetView(m_view);
                m_view.GetActionManager().AddAction(ref pAction);
            }
        }

        /// <summary>
        /// Clears the hatch of every shape, giving each its own new empty pattern list. The change
        /// is recorded as an Action_Hatch, then the view is redrawn.
        /// </summary>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            List<LorderiaShape> NewList = new List<LorderiaShape>();
            NewList.AddRange(shapeList);
            Action_Hatch hatchAction = new Action_Hatch();
            hatchAction.SetOldState(NewList);
            foreach (LorderiaShape shape in shapeList)
            {
                shape.ClearHatchPatternList();
                shape.PatternDataList = new List<HatchPattern>();
            }
            hatchAction.SetNewState(NewList);
            Action_Base pAction = hatchAction;
            pAction.SetView(m_view);
            m_view.GetActionManager().AddAction(ref pAction);
            m_view.Refresh();
        }

        /// <summary>
        /// Switches between absolute and relative position entry. The choice is stored in the
        /// global HM_GlobalData.m_SetPosStyle, which setobject and SetValue read, and the X and Y
        /// boxes are refilled for the new mode.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if(buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numericTextBox_X.TextBoxValue = 0;
                numericTextBox_Y.TextBoxValue = 0;
                HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numericTextBox_X.TextBoxValue = (float)m_ptLocation.x; ;
                numericTextBox_Y.TextBoxValue = (float)m_ptLocation.y;
                HM_GlobalData.m_SetPosStyle = 0;
            }
           
        }

        /// <summary>
        /// Disposes the designer container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the panel's controls from resources and wires their handlers. Angle
        /// is limited to -360 to 360, the scale boxes start at 100 percent, and only the width and
        /// height boxes hook KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Many_PropertyGrid));
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numericTextBox_Angle = new NumericTextBox.NumericTextBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_ScaleY = new NumericTextBox.NumericTextBox();
            this.numericTextBox_Scalex = new NumericTextBox.NumericTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_Width = new NumericTextBox.NumericTextBox();
            this.numericTextBox_Height = new NumericTextBox.NumericTextBox();
            this.numericTextBox_Y = new NumericTextBox.NumericTextBox();
            this.numericTextBox_X = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Lock = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_HatchFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_BarcodeProperty = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLineFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2_LocationX = new DevComponents.DotNetBar.LabelX();
            this.labelX3_LocationY = new DevComponents.DotNetBar.LabelX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX7_Width = new DevComponents.DotNetBar.LabelX();
            this.labelX6_Height = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.button_DeleHatch = new DevComponents.DotNetBar.ButtonX();
            this.buttonHatch = new DevComponents.DotNetBar.ButtonX();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numericTextBox_Angle);
            this.tabControlPanel1.Controls.Add(this.labelX4);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.labelX3);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_ScaleY);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_Scalex);
            this.tabControlPanel1.Controls.Add(this.labelX1);
            this.tabControlPanel1.Controls.Add(this.labelX2);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_Width);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_Height);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_Y);
            this.tabControlPanel1.Controls.Add(this.numericTextBox_X);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.buttonX_Lock);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchFirst);
            this.tabControlPanel1.Controls.Add(this.labelX1_BarcodeProperty);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLineFirst);
            this.tabControlPanel1.Controls.Add(this.labelX2_LocationX);
            this.tabControlPanel1.Controls.Add(this.labelX3_LocationY);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.labelX7_Width);
            this.tabControlPanel1.Controls.Add(this.labelX6_Height);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.labelX10);
            this.tabControlPanel1.Controls.Add(this.button_DeleHatch);
            this.tabControlPanel1.Controls.Add(this.buttonHatch);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(254, 254, 254);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(187, 213, 251);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(177, 194, 242);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            // 
            // numericTextBox_Angle
            // 
            this.numericTextBox_Angle.AllowEmptyText = false;
            this.numericTextBox_Angle.AllowEqualToMaximumLimit = true;
            this.numericTextBox_Angle.AllowEqualToMinimumLimit = false;
            this.numericTextBox_Angle.AllowIntegersOnly = false;
            this.numericTextBox_Angle.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Angle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_Angle, "numericTextBox_Angle");
            this.numericTextBox_Angle.MaximumAllowed = 360F;
            this.numericTextBox_Angle.MinimumAllowed = -360F;
            this.numericTextBox_Angle.Name = "numericTextBox_Angle";
            this.numericTextBox_Angle.NegativeNotAllowed = false;
            this.numericTextBox_Angle.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_Angle.ShowScientificNotations = false;
            this.numericTextBox_Angle.ShowWatermarkText = true;
            this.numericTextBox_Angle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Angle.TextBoxValue = 0F;
            this.numericTextBox_Angle.TextFormat = "g6";
            this.numericTextBox_Angle.Tooltip = "";
            this.numericTextBox_Angle.WatermarkText = "";
            this.numericTextBox_Angle.ZeroNotAllowed = false;
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // buttonX_SetPosStyle
            // 
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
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
            this.numericTextBox_ScaleY.AllowEmptyText = false;
            this.numericTextBox_ScaleY.AllowEqualToMaximumLimit = true;
            this.numericTextBox_ScaleY.AllowEqualToMinimumLimit = false;
            this.numericTextBox_ScaleY.AllowIntegersOnly = false;
            this.numericTextBox_ScaleY.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_ScaleY.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_ScaleY, "numericTextBox_ScaleY");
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
            this.numericTextBox_Scalex.AllowEmptyText = false;
            this.numericTextBox_Scalex.AllowEqualToMaximumLimit = true;
            this.numericTextBox_Scalex.AllowEqualToMinimumLimit = false;
            this.numericTextBox_Scalex.AllowIntegersOnly = false;
            this.numericTextBox_Scalex.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Scalex.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_Scalex, "numericTextBox_Scalex");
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
            // numericTextBox_Width
            // 
            this.numericTextBox_Width.AllowEmptyText = false;
            this.numericTextBox_Width.AllowEqualToMaximumLimit = true;
            this.numericTextBox_Width.AllowEqualToMinimumLimit = false;
            this.numericTextBox_Width.AllowIntegersOnly = false;
            this.numericTextBox_Width.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Width.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_Width, "numericTextBox_Width");
            this.numericTextBox_Width.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_Width.MinimumAllowed = 0F;
            this.numericTextBox_Width.Name = "numericTextBox_Width";
            this.numericTextBox_Width.NegativeNotAllowed = true;
            this.numericTextBox_Width.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_Width.ShowScientificNotations = false;
            this.numericTextBox_Width.ShowWatermarkText = true;
            this.numericTextBox_Width.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Width.TextBoxValue = 1F;
            this.numericTextBox_Width.TextFormat = "g6";
            this.numericTextBox_Width.Tooltip = "";
            this.numericTextBox_Width.WatermarkText = "";
            this.numericTextBox_Width.ZeroNotAllowed = false;
            this.numericTextBox_Width.TextChanged += new System.EventHandler(this.numericTextBox_Width_TextChanged);
            this.numericTextBox_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBox_Width_KeyPress);
            // 
            // numericTextBox_Height
            // 
            this.numericTextBox_Height.AllowEmptyText = false;
            this.numericTextBox_Height.AllowEqualToMaximumLimit = true;
            this.numericTextBox_Height.AllowEqualToMinimumLimit = false;
            this.numericTextBox_Height.AllowIntegersOnly = false;
            this.numericTextBox_Height.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Height.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_Height, "numericTextBox_Height");
            this.numericTextBox_Height.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_Height.MinimumAllowed = 0F;
            this.numericTextBox_Height.Name = "numericTextBox_Height";
            this.numericTextBox_Height.NegativeNotAllowed = true;
            this.numericTextBox_Height.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_Height.ShowScientificNotations = false;
            this.numericTextBox_Height.ShowWatermarkText = true;
            this.numericTextBox_Height.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Height.TextBoxValue = 1F;
            this.numericTextBox_Height.TextFormat = "g6";
            this.numericTextBox_Height.Tooltip = "";
            this.numericTextBox_Height.WatermarkText = "";
            this.numericTextBox_Height.ZeroNotAllowed = false;
            this.numericTextBox_Height.TextChanged += new System.EventHandler(this.numericTextBox_Height_TextChanged);
            this.numericTextBox_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBox_Height_KeyPress);
            // 
            // numericTextBox_Y
            // 
            this.numericTextBox_Y.AllowEmptyText = false;
            this.numericTextBox_Y.AllowEqualToMaximumLimit = true;
            this.numericTextBox_Y.AllowEqualToMinimumLimit = true;
            this.numericTextBox_Y.AllowIntegersOnly = false;
            this.numericTextBox_Y.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Y.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_Y, "numericTextBox_Y");
            this.numericTextBox_Y.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_Y.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_Y.Name = "numericTextBox_Y";
            this.numericTextBox_Y.NegativeNotAllowed = false;
            this.numericTextBox_Y.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_Y.ShowScientificNotations = false;
            this.numericTextBox_Y.ShowWatermarkText = true;
            this.numericTextBox_Y.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Y.TextBoxValue = 0F;
            this.numericTextBox_Y.TextFormat = "g6";
            this.numericTextBox_Y.Tooltip = "";
            this.numericTextBox_Y.WatermarkText = "";
            this.numericTextBox_Y.ZeroNotAllowed = false;
            // 
            // numericTextBox_X
            // 
            this.numericTextBox_X.AllowEmptyText = false;
            this.numericTextBox_X.AllowEqualToMaximumLimit = true;
            this.numericTextBox_X.AllowEqualToMinimumLimit = true;
            this.numericTextBox_X.AllowIntegersOnly = false;
            this.numericTextBox_X.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_X.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_X, "numericTextBox_X");
            this.numericTextBox_X.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_X.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_X.Name = "numericTextBox_X";
            this.numericTextBox_X.NegativeNotAllowed = false;
            this.numericTextBox_X.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_X.ShowScientificNotations = false;
            this.numericTextBox_X.ShowWatermarkText = true;
            this.numericTextBox_X.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_X.TextBoxValue = 0F;
            this.numericTextBox_X.TextFormat = "g6";
            this.numericTextBox_X.Tooltip = "";
            this.numericTextBox_X.WatermarkText = "";
            this.numericTextBox_X.ZeroNotAllowed = false;
            // 
            // buttonX_SetPos
            // 
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // buttonX_Lock
            // 
            this.buttonX_Lock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Lock.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_Lock, "buttonX_Lock");
            this.buttonX_Lock.Name = "buttonX_Lock";
            this.buttonX_Lock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Lock.Click += new System.EventHandler(this.buttonX_Lock_Click);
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
            // labelX1_BarcodeProperty
            // 
            resources.ApplyResources(this.labelX1_BarcodeProperty, "labelX1_BarcodeProperty");
            this.labelX1_BarcodeProperty.BackColor = System.Drawing.Color.Transparent;
            this.labelX1_BarcodeProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_BarcodeProperty.Name = "labelX1_BarcodeProperty";
            this.labelX1_BarcodeProperty.TextAlignment = System.Drawing.StringAlignment.Center;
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
            // labelX3_LocationY
            // 
            resources.ApplyResources(this.labelX3_LocationY, "labelX3_LocationY");
            this.labelX3_LocationY.BackColor = System.Drawing.Color.Transparent;
            this.labelX3_LocationY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3_LocationY.Name = "labelX3_LocationY";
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
            // labelX7_Width
            // 
            resources.ApplyResources(this.labelX7_Width, "labelX7_Width");
            this.labelX7_Width.BackColor = System.Drawing.Color.Transparent;
            this.labelX7_Width.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7_Width.Name = "labelX7_Width";
            // 
            // labelX6_Height
            // 
            resources.ApplyResources(this.labelX6_Height, "labelX6_Height");
            this.labelX6_Height.BackColor = System.Drawing.Color.Transparent;
            this.labelX6_Height.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_Height.Name = "labelX6_Height";
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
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
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            // 
            // button_DeleHatch
            // 
            this.button_DeleHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_DeleHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_DeleHatch, "button_DeleHatch");
            this.button_DeleHatch.Name = "button_DeleHatch";
            this.button_DeleHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_DeleHatch.Click += new System.EventHandler(this.button_DeleHatch_Click);
            // 
            // buttonHatch
            // 
            this.buttonHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonHatch, "buttonHatch");
            this.buttonHatch.Name = "buttonHatch";
            this.buttonHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHatch.Click += new System.EventHandler(this.buttonHatch_Click);
            // 
            // Many_PropertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlPanel1);
            this.Name = "Many_PropertyGrid";
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
     
}

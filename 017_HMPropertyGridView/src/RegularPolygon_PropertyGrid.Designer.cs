using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HM_PropertyGridView
{
    public class RegularPolygon_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 变量定义
        private Lorderia.Framework.Shapes.LorderiaShape etyRegular;
        private System.Drawing.Bitmap CapImageDlg;
        #endregion

        private DevComponents.DotNetBar.LabelX labelX1_CenterX;
        private DevComponents.DotNetBar.LabelX labelX2_CenterY;
        private DevComponents.DotNetBar.LabelX labelX4_InnerRadius;
        private DevComponents.DotNetBar.LabelX labelX5_NumberSide;
        private DevComponents.DotNetBar.LabelX labelX6_OuterRadius;
        private DevComponents.DotNetBar.LabelX labelX7_StartAngle;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.ButtonX button_DeleHatch;
        private DevComponents.DotNetBar.ButtonX buttonHatch;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchLine;
        #region

        private bool b_flag = false;
        private string InnerRadius = " ";
        private string OuterRadius = " ";
        //模板数据
        Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData();
        List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>();
        //靶标位置的偏移值,角度的偏移
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0.0;
        #endregion
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem_ShapeProperty;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem_VisionTemplateProperty;
        private System.Windows.Forms.ListView listView_VisionTemplateList;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchFirst;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLineFirst;
        private DevComponents.DotNetBar.LabelX RegularPolygon;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;
        private NumericTextBox.NumericTextBox numeric_NumberSide;
        private NumericTextBox.NumericTextBox numeric_Width;
        private NumericTextBox.NumericTextBox numeric_Height;
        private NumericTextBox.NumericTextBox numeric_Angle;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;

        #region 窗体
        public RegularPolygon_PropertyGrid()
        {
            this.InitializeComponent();
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                tabItem_VisionTemplateProperty.Visible = false;
            }
        }
        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            return this.etyRegular;
        }
        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            this.etyRegular = lorderia;
            this.temp_VisionTemplateList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>();
            ((DrataTix.HM_RegularPolygon)this.etyRegular).RefreshLocationSystem();

            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationX;
                this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationY;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0f;
                this.numeric_Y.TextBoxValue = 0f;
            }
            this.numeric_Height.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).Height;
            this.numeric_Width.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).Width;
            this.numeric_Angle.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).StarAngle;
            this.numeric_NumberSide.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).NumberSide;
            this.checkBox_OutLine.Checked = this.etyRegular.OutLine;
            this.checkBox_HatchLine.Checked = this.etyRegular.HatchLine;

            this.checkBox_OutLineFirst.Checked = this.etyRegular.bMarkOutLineFirst;
            this.checkBox_HatchFirst.Checked = !(this.etyRegular.bMarkOutLineFirst);
            
        }
        public override void SetValue()        //点击修改后实现修改数据
        {
            ((DrataTix.HM_RegularPolygon)this.etyRegular).NumberSide = (int)this.numeric_NumberSide.TextBoxValue;
            ((DrataTix.HM_RegularPolygon)this.etyRegular).changePropertyNumOrType();

            ((DrataTix.HM_RegularPolygon)this.etyRegular).StarAngle = (double)this.numeric_Angle.TextBoxValue;
            ((DrataTix.HM_RegularPolygon)this.etyRegular).changePropertyAngle();

            if (((DrataTix.HM_RegularPolygon)this.etyRegular).dAngle != 0)
            {
                this.numeric_Width.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).Width;
                this.numeric_Height.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).Height;
            }
            double Val_X, Val_Y;
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                Val_X = this.numeric_X.TextBoxValue - ((DrataTix.HM_RegularPolygon)this.etyRegular).LocationX;
                Val_Y = this.numeric_Y.TextBoxValue - ((DrataTix.HM_RegularPolygon)this.etyRegular).LocationY;
                ((DrataTix.HM_RegularPolygon)this.etyRegular).SetLocation(Val_X, Val_Y);

                ((DrataTix.HM_RegularPolygon)this.etyRegular).LocationX = (double)this.numeric_X.TextBoxValue;
                ((DrataTix.HM_RegularPolygon)this.etyRegular).LocationY = (double)this.numeric_Y.TextBoxValue;
            }
            else
            {
                Val_X = this.numeric_X.TextBoxValue;
                Val_Y = this.numeric_Y.TextBoxValue;
                ((DrataTix.HM_RegularPolygon)this.etyRegular).SetLocation(Val_X, Val_Y);
                ((DrataTix.HM_RegularPolygon)this.etyRegular).LocationX += (double)this.numeric_X.TextBoxValue;
                ((DrataTix.HM_RegularPolygon)this.etyRegular).LocationY += (double)this.numeric_Y.TextBoxValue;
            }
            ((DrataTix.HM_RegularPolygon)this.etyRegular).Height = (double)this.numeric_Height.TextBoxValue;
            ((DrataTix.HM_RegularPolygon)this.etyRegular).Width = (double)this.numeric_Width.TextBoxValue;

            ((DrataTix.HM_RegularPolygon)this.etyRegular).changePropertyLocationAndScale();

            this.etyRegular.IsCalHatchDate = true;
            this.etyRegular.FindExtents(new LORDERIA.ObjectLibrary.LORDERIAPointEx(), new LORDERIA.ObjectLibrary.LORDERIAPointEx());

            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationX;
                this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationY;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0f;
                this.numeric_Y.TextBoxValue = 0f;
            }
        }
        #endregion
        #region 事件
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<Lorderia.Framework.Hatch.HatchPattern> oldPattern = new List<Lorderia.Framework.Hatch.HatchPattern>();
            //图案填充
            OblaTia.Interface.I_UI_FillForm dlgFill = new OblaTia.Interface.I_UI_FillForm();
            oldPattern = this.etyRegular.PatternDataList;
            for (int indx = 0; indx < oldPattern.Count; indx++)
            {
                dlgFill.PatternList.Add(oldPattern[indx]);
            }
            int result = 1;
            if (oldPattern.Count == 0)
            {
                result = dlgFill.ShowDialog(1);
            }
            else
            {
                result = dlgFill.ShowDialog(0);
            }
            if (1 == result)
            {
                return;
            }
            //记录 撤销操作
            List<Lorderia.Framework.Shapes.LorderiaShape> oldShapes = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            oldShapes.Add(this.etyRegular);
            HM_BLL_Action.Action_Hatch pAction = new HM_BLL_Action.Action_Hatch();
            pAction.SetOldState(oldShapes);

            this.etyRegular.ClearHatchPatternList();

            this.etyRegular.PatternDataList = dlgFill.PatternList;
            this.etyRegular.IsCalHatchDate = true;

            pAction.SetNewState(oldShapes);
            HM_BLL_Action.Action_Base pBase = pAction;
            pBase.SetView(this.m_view);
            this.m_view.GetActionManager().AddAction(ref pBase);
        }
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            //记录 撤销操作
            List<Lorderia.Framework.Shapes.LorderiaShape> oldShapes = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            oldShapes.Add(this.etyRegular);
            HM_BLL_Action.Action_Hatch pAction = new HM_BLL_Action.Action_Hatch();
            pAction.SetOldState(oldShapes);

            this.etyRegular.ClearHatchPatternList();

            this.etyRegular.PatternDataList = new List<Lorderia.Framework.Hatch.HatchPattern>();

            pAction.SetNewState(oldShapes);
            HM_BLL_Action.Action_Base pBase = pAction;
            pBase.SetView(this.m_view);
            this.m_view.GetActionManager().AddAction(ref pBase);

            ((System.Windows.Forms.Control)this.m_view).Refresh();
        }
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OutLine.Checked)
            {
                this.etyRegular.OutLine = true;
            }
            else
            {
                this.etyRegular.OutLine = false;
            }
        }
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_HatchLine.Checked)
            {
                this.etyRegular.HatchLine = true;
            }
            else
            {
                this.etyRegular.HatchLine = false;
            }
        }
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            this.etyRegular.bMarkOutLineFirst = this.checkBox_OutLineFirst.Checked;
        }
        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            this.etyRegular.bMarkOutLineFirst = !(this.checkBox_HatchFirst.Checked);
        }

        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
        }
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    foreach (ListViewItem CheckedItem in listView_VisionTemplateList.CheckedItems)
                    {
                        if (CheckedItem != e.Item)
                        {
                            CheckedItem.Checked = false;
                            CheckedItem.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                e.Item.Selected = true;
                //算法
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();  //获取图像
                    m_InterfaceVisionMatch.DoMatchProcess(this.etyRegular.VisionShapeModelData, CapImageDlg,
                                                          out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            //更改模板列表数据
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                foreach (ListViewItem CheckedItem in listView_VisionTemplateList.CheckedItems)
                {
                    for (int i = 0; i < this.etyRegular.VisionTemplateDataList.Count; i++)
                    {
                        if (CheckedItem.Text != this.etyRegular.VisionTemplateDataList[i].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = this.etyRegular.VisionTemplateDataList[i].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            if (i < temp_VisionTemplateList.Count)
                                temp_VisionTemplateList.RemoveAt(i);
                            temp_VisionTemplateList.Insert(i,temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = CheckedItem.Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            if (i < temp_VisionTemplateList.Count)
                                temp_VisionTemplateList.RemoveAt(i);
                            temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.etyRegular.VisionTemplateDataList.Count; i++)
                {

                    temp_strVisionTemplateData.strTemplateName = this.etyRegular.VisionTemplateDataList[i].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(i);
                        temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }
            this.etyRegular.VisionTemplateDataList = temp_VisionTemplateList;
        }

        #endregion
        private void buttonX1_Click(object sender, System.EventArgs e)
        {
            if (((DrataTix.HM_RegularPolygon)this.etyRegular).DrawType == 1)
            {
                ((DrataTix.HM_RegularPolygon)this.etyRegular).DrawType = 0;
                ((DrataTix.HM_RegularPolygon)this.etyRegular).changePropertyNumOrType();
            }
            else
            {
                ((DrataTix.HM_RegularPolygon)this.etyRegular).DrawType = 1;
                ((DrataTix.HM_RegularPolygon)this.etyRegular).changePropertyNumOrType();
            }
        }
        private void buttonX_SetPos_Click(object sender, System.EventArgs e)
        {
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem frmPosSystem = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();
            if ((frmPosSystem.ShowDialog() == System.Windows.Forms.DialogResult.OK))
            {
                ((DrataTix.HM_RegularPolygon)this.etyRegular).RefreshLocationSystem();
                if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    this.numeric_X.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationX;
                    this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationY;
                }
                else
                {
                    this.numeric_X.TextBoxValue = 0f;
                    this.numeric_Y.TextBoxValue = 0f;
                }
            }
        }
        private void buttonX_SetPosStyle_Click(object sender, System.EventArgs e)
        {
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0f;
                this.numeric_Y.TextBoxValue = 0f;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;//采取相对坐标
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;
                this.numeric_X.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationX;
                this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_RegularPolygon)this.etyRegular).LocationY;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;//采取绝对坐标
            }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegularPolygon_PropertyGrid));
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_NumberSide = new NumericTextBox.NumericTextBox();
            this.numeric_Width = new NumericTextBox.NumericTextBox();
            this.numeric_Height = new NumericTextBox.NumericTextBox();
            this.numeric_Angle = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_HatchFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_OutLineFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.RegularPolygon = new DevComponents.DotNetBar.LabelX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_CenterX = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2_CenterY = new DevComponents.DotNetBar.LabelX();
            this.button_DeleHatch = new DevComponents.DotNetBar.ButtonX();
            this.buttonHatch = new DevComponents.DotNetBar.ButtonX();
            this.labelX4_InnerRadius = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX5_NumberSide = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX6_OuterRadius = new DevComponents.DotNetBar.LabelX();
            this.labelX7_StartAngle = new DevComponents.DotNetBar.LabelX();
            this.tabItem_ShapeProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlPanel2
            // 
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Controls.Add(this.listView_VisionTemplateList);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItem_VisionTemplateProperty;
            // 
            // listView_VisionTemplateList
            // 
            resources.ApplyResources(this.listView_VisionTemplateList, "listView_VisionTemplateList");
            this.listView_VisionTemplateList.CheckBoxes = true;
            this.listView_VisionTemplateList.LabelEdit = true;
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
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tabControl1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem_ShapeProperty);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numeric_NumberSide);
            this.tabControlPanel1.Controls.Add(this.numeric_Width);
            this.tabControlPanel1.Controls.Add(this.numeric_Height);
            this.tabControlPanel1.Controls.Add(this.numeric_Angle);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_X);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.buttonX1);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchFirst);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLineFirst);
            this.tabControlPanel1.Controls.Add(this.RegularPolygon);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.labelX1_CenterX);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.labelX2_CenterY);
            this.tabControlPanel1.Controls.Add(this.button_DeleHatch);
            this.tabControlPanel1.Controls.Add(this.buttonHatch);
            this.tabControlPanel1.Controls.Add(this.labelX4_InnerRadius);
            this.tabControlPanel1.Controls.Add(this.labelX9);
            this.tabControlPanel1.Controls.Add(this.labelX5_NumberSide);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Controls.Add(this.labelX6_OuterRadius);
            this.tabControlPanel1.Controls.Add(this.labelX7_StartAngle);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem_ShapeProperty;
            // 
            // numeric_NumberSide
            // 
            resources.ApplyResources(this.numeric_NumberSide, "numeric_NumberSide");
            this.numeric_NumberSide.AllowEmptyText = false;
            this.numeric_NumberSide.AllowEqualToMaximumLimit = true;
            this.numeric_NumberSide.AllowEqualToMinimumLimit = true;
            this.numeric_NumberSide.AllowIntegersOnly = true;
            this.numeric_NumberSide.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_NumberSide.ErrorMessageShowingDelay = 500;
            this.numeric_NumberSide.MaximumAllowed = 3.4028E+38F;
            this.numeric_NumberSide.MinimumAllowed = 3F;
            this.numeric_NumberSide.Name = "numeric_NumberSide";
            this.numeric_NumberSide.NegativeNotAllowed = true;
            this.numeric_NumberSide.ShowErrorMessageAtTextChange = true;
            this.numeric_NumberSide.ShowScientificNotations = false;
            this.numeric_NumberSide.ShowWatermarkText = true;
            this.numeric_NumberSide.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_NumberSide.TextBoxValue = 3F;
            this.numeric_NumberSide.TextFormat = "g5";
            this.numeric_NumberSide.Tooltip = "";
            this.numeric_NumberSide.WatermarkText = "";
            this.numeric_NumberSide.ZeroNotAllowed = false;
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
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonX1.DisabledImage")));
            this.buttonX1.DisabledImagesGrayScale = false;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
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
            // RegularPolygon
            // 
            resources.ApplyResources(this.RegularPolygon, "RegularPolygon");
            this.RegularPolygon.BackColor = System.Drawing.Color.Transparent;
            this.RegularPolygon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RegularPolygon.Name = "RegularPolygon";
            this.RegularPolygon.TextAlignment = System.Drawing.StringAlignment.Center;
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
            // labelX1_CenterX
            // 
            resources.ApplyResources(this.labelX1_CenterX, "labelX1_CenterX");
            this.labelX1_CenterX.BackColor = System.Drawing.Color.Transparent;
            this.labelX1_CenterX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_CenterX.Name = "labelX1_CenterX";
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
            // labelX2_CenterY
            // 
            resources.ApplyResources(this.labelX2_CenterY, "labelX2_CenterY");
            this.labelX2_CenterY.BackColor = System.Drawing.Color.Transparent;
            this.labelX2_CenterY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_CenterY.Name = "labelX2_CenterY";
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
            // buttonHatch
            // 
            resources.ApplyResources(this.buttonHatch, "buttonHatch");
            this.buttonHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonHatch.Name = "buttonHatch";
            this.buttonHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHatch.Click += new System.EventHandler(this.buttonHatch_Click);
            // 
            // labelX4_InnerRadius
            // 
            resources.ApplyResources(this.labelX4_InnerRadius, "labelX4_InnerRadius");
            this.labelX4_InnerRadius.BackColor = System.Drawing.Color.Transparent;
            this.labelX4_InnerRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4_InnerRadius.Name = "labelX4_InnerRadius";
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // labelX5_NumberSide
            // 
            resources.ApplyResources(this.labelX5_NumberSide, "labelX5_NumberSide");
            this.labelX5_NumberSide.BackColor = System.Drawing.Color.Transparent;
            this.labelX5_NumberSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5_NumberSide.Name = "labelX5_NumberSide";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // labelX6_OuterRadius
            // 
            resources.ApplyResources(this.labelX6_OuterRadius, "labelX6_OuterRadius");
            this.labelX6_OuterRadius.BackColor = System.Drawing.Color.Transparent;
            this.labelX6_OuterRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_OuterRadius.Name = "labelX6_OuterRadius";
            // 
            // labelX7_StartAngle
            // 
            resources.ApplyResources(this.labelX7_StartAngle, "labelX7_StartAngle");
            this.labelX7_StartAngle.BackColor = System.Drawing.Color.Transparent;
            this.labelX7_StartAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7_StartAngle.Name = "labelX7_StartAngle";
            // 
            // tabItem_ShapeProperty
            // 
            this.tabItem_ShapeProperty.AttachedControl = this.tabControlPanel1;
            this.tabItem_ShapeProperty.Name = "tabItem_ShapeProperty";
            resources.ApplyResources(this.tabItem_ShapeProperty, "tabItem_ShapeProperty");
            // 
            // RegularPolygon_PropertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "RegularPolygon_PropertyGrid";
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

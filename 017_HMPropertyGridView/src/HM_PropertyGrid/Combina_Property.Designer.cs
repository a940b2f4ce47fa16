using System;
using System.Collections.Generic;
using System.Drawing;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaTia.Interface;
using HM_BLL_Action;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    public class Combina_Property : PropertyGrid
    {
        #region 图片

        private Bitmap CapImageDlg;


        #endregion

        #region 变量

        private LorderiaShape group;
        private bool m_HeightChange = false;
        private bool m_WidthChange = false;
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();     //临时处理
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();  //临时处理
    
        /// <summary>
        /// 背景视觉定位坐标
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);

        /// <summary>
        /// 背景视觉角度
        /// </summary>
        private double dBackImageLocAngle = 0;
        #endregion

        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.ButtonX button_DeleHatch;
        private DevComponents.DotNetBar.ButtonX buttonHatch;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX3_LocationY;
        private DevComponents.DotNetBar.LabelX labelX2_LocationX;
        private DevComponents.DotNetBar.LabelX labelX1_BarcodeProperty;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLine;
        private DevComponents.DotNetBar.LabelX labelX7_Width;
        private DevComponents.DotNetBar.LabelX labelX6_Height;
        #region 构造函数
        private DevComponents.DotNetBar.ButtonX buttonX_Lock;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchFirst;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLineFirst;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem_VisionTemplateProperty;
        private System.Windows.Forms.ListView listView_VisionTemplateList;
        private DevComponents.DotNetBar.LabelX labelX5_Angle;
        private DevComponents.DotNetBar.LabelX labelX1;
       
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;
        private NumericTextBox.NumericTextBox numeric_Width;
        private NumericTextBox.NumericTextBox numeric_Height;
        private NumericTextBox.NumericTextBox numeric_Angle;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;
        public Combina_Property()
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

        #region 公共函数
        public override LorderiaShape getobject()
        {
          return group;
        }
        public override void setobject(LorderiaShape lorderia)
        {
            group = lorderia;
            ((DrataTix.HM_Combina)group).RefreshLocationSystem();
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = HM_PropertyGridView.PropertyResource._绝对模式;
                this.numeric_X.TextBoxValue = (float)((DrataTix.HM_Combina)group).X;
                this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_Combina)group).Y;
                this.numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Combina)group).Angle;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = HM_PropertyGridView.PropertyResource._相对模式;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
            }
            this.numeric_Height.TextBoxValue = (float)((DrataTix.HM_Combina)group).Height;
            this.numeric_Width.TextBoxValue = (float)((DrataTix.HM_Combina)group).Width;
            this.checkBox_OutLine.Checked = group.OutLine;
            this.checkBox_HatchLine.Checked = group.HatchLine;
            this.checkBox_OutLineFirst.Checked = group.bMarkOutLineFirst;
            this.checkBox_HatchFirst.Checked = !group.bMarkOutLineFirst;
            if (!((DrataTix.HM_Combina)group).EqualFlag)
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
            }
            else
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
            }
            temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(group.VisionTemplateDataList);
            listView_VisionTemplateList.Clear();
            if (group.VisionTemplateDataList.Count > 0)
            {
                listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < group.VisionTemplateDataList.Count; i++)
                {
                    System.Windows.Forms.ListViewItem Item = new System.Windows.Forms.ListViewItem(group.VisionTemplateDataList[i].strTemplateName);
                    Item.Selected = group.VisionTemplateDataList[i].bSelected;
                    Item.Checked = group.VisionTemplateDataList[i].bSelected;
                    listView_VisionTemplateList.Items.Add(Item);
                }
                listView_VisionTemplateList.EndUpdate();
            }
        }
        public override void SetValue()
        {
            double x, y;
            try
            {
                ((DrataTix.HM_Combina)group).Height = (double)this.numeric_Height.TextBoxValue;
                ((DrataTix.HM_Combina)group).Width = (double)this.numeric_Width.TextBoxValue;
                if (this.buttonX_SetPosStyle.Text == HM_PropertyGridView.PropertyResource._绝对模式)
                {
                    ((DrataTix.HM_Combina)group).X = (double)this.numeric_X.TextBoxValue;
                    ((DrataTix.HM_Combina)group).Y = (double)this.numeric_Y.TextBoxValue;
                    x = ((DrataTix.HM_Combina)group).X;
                    y = ((DrataTix.HM_Combina)group).Y;
                    ((DrataTix.HM_Combina)group).Angle = (double)this.numeric_Angle.TextBoxValue;
                }
                else
                {
                    ((DrataTix.HM_Combina)group).X += (double)this.numeric_X.TextBoxValue;
                    ((DrataTix.HM_Combina)group).Y += (double)this.numeric_Y.TextBoxValue;
                    x = ((DrataTix.HM_Combina)group).X;
                    y = ((DrataTix.HM_Combina)group).Y;
                    ((DrataTix.HM_Combina)group).Angle += (double)this.numeric_Angle.TextBoxValue;
                }

                group.FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());
                if (this.buttonX_SetPosStyle.Text == HM_PropertyGridView.PropertyResource._绝对模式)
                {
                    ((DrataTix.HM_Combina)group).X = (double)this.numeric_X.TextBoxValue;
                    ((DrataTix.HM_Combina)group).Y = (double)this.numeric_Y.TextBoxValue;
                }
                else
                {
                    ((DrataTix.HM_Combina)group).X = x;
                    ((DrataTix.HM_Combina)group).Y = y;
                }
                if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
                {
                    this.buttonX_SetPosStyle.Text = HM_PropertyGridView.PropertyResource._绝对模式;
                    this.numeric_X.TextBoxValue = (float)((DrataTix.HM_Combina)group).X;
                    this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_Combina)group).Y;
                    this.numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Combina)group).Angle;
                }
                else
                {
                    this.buttonX_SetPosStyle.Text = HM_PropertyGridView.PropertyResource._相对模式;
                    this.numeric_X.TextBoxValue = 0;
                    this.numeric_Y.TextBoxValue = 0;
                    this.numeric_Angle.TextBoxValue = 0;
                }
                this.numeric_Height.TextBoxValue = (float)((DrataTix.HM_Combina)group).Height;
                this.numeric_Width.TextBoxValue = (float)((DrataTix.HM_Combina)group).Width;

                group.IsCalHatchDate = true;
             
            }
            catch (System.Exception)
            {
                System.Windows.Forms.MessageBox.Show(PropertyResource._调用组合图形失败);
            }
            #region 视觉模板匹配

            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                    temp_VisionTemplateList.Clear();
                for (int i = 0;  i < listView_VisionTemplateList.Items.Count; i++)
                {
                     temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                     temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                     temp_strVisionTemplateData.nTemplateIndex = i;
                     temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                group.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList); //赋值到源数据
            }

            #endregion
        }
        #endregion

        #region 事件函数
        private void buttonHatch_Click(object sender, System.EventArgs e)
        {
            #region 更新设置
            var PatternDataList = new List<HatchPattern>();
            var fd = new I_UI_FillForm();

            PatternDataList = group.PatternDataList;
            for (var i = 0; i < PatternDataList.Count; i++) fd.PatternList.Add(PatternDataList[i]);

            if (PatternDataList.Count == 0)
            {
                if (fd.ShowDialog(1) == 1)
                    return;
            }
            else
            {
                if (fd.ShowDialog(0) == 1)
                    return;
            }

            #endregion

            var selected_list = new List<LorderiaShape>();
            selected_list.Add(group);
            var hatchaction = new Action_Hatch();
            hatchaction.SetOldState(selected_list);

            group.ClearHatchPatternList();
            group.PatternDataList = fd.PatternList;
            group.IsCalHatchDate = true;

            var selectedshapes = m_view.m_SelectionManager.GetSelectedEntityList();
            foreach (var shape in selectedshapes)
            {
                if (!ReferenceEquals(shape, group))
                    for (var i = 0; i < fd.PatternList.Count; i++) shape.PatternDataList.Add(fd.PatternList[i]);
                shape.IsCalHatchDate = true;
            }

            hatchaction.SetNewState(selected_list);

            Action_Base action = hatchaction;
            action.SetView(m_view);

            m_view.GetActionManager().AddAction(ref action);
        }
        private void button_DeleHatch_Click(object sender, System.EventArgs e)
        {
            var selected_list = new List<LorderiaShape>();
            selected_list.Add(group);
            var hatchaction = new Action_Hatch();
            hatchaction.SetOldState(selected_list);

            foreach (LorderiaShape shape in ((DrataTix.HM_Combina)group).CircleList)
            {
                shape.ClearHatchPatternList();
            }
            foreach (LorderiaShape shape in ((DrataTix.HM_Combina)group).OtherList)
            {
                shape.ClearHatchPatternList();
            }
            group.ClearHatchPatternList();
            group.PatternDataList = new List<HatchPattern>();

            hatchaction.SetNewState(selected_list);

            Action_Base action = hatchaction;
            action.SetView(m_view);

            m_view.GetActionManager().AddAction(ref action);
            m_view.Refresh();
        }
        private void checkBox_OutLine_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_OutLine.Checked)
            {
                group.OutLine = true;
            }
            else
            {
                group.OutLine = false;
            }
        }
        private void checkBox_HatchLine_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_HatchLine.Checked)
            {
                group.HatchLine = true;
            }
            else
            {
                group.HatchLine = false;
            }
        }
        private void buttonX_Lock_Click(object sender, System.EventArgs e)
        {
            if (!((DrataTix.HM_Combina)group).EqualFlag)
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
                ((DrataTix.HM_Combina)group).EqualFlag = true;
            }
            else
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
                ((DrataTix.HM_Combina)group).EqualFlag = false;
            }
        }
        private void numeric_Height_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_WidthChange && m_HeightChange)
            {
                if (((DrataTix.HM_Combina)group).EqualFlag)
                {
                    if (((DrataTix.HM_Combina)group).Height > 0)
                    {
                        double dRatio = ((DrataTix.HM_Combina)group).Width / ((DrataTix.HM_Combina)group).Height;
                        this.numeric_Width.TextBoxValue = (float)(dRatio * this.numeric_Height.TextBoxValue);
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }
        private void numeric_Width_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_HeightChange && m_WidthChange)
            {
                if (((DrataTix.HM_Combina)group).EqualFlag)
                {
                    if (((DrataTix.HM_Combina)group).Width > 0)
                    {
                        double dRatio = ((DrataTix.HM_Combina)group).Height / ((DrataTix.HM_Combina)group).Width;
                        this.numeric_Height.TextBoxValue = (float)(dRatio * this.numeric_Width.TextBoxValue);
                    }
                    else if (((DrataTix.HM_Combina)group).Width == 0)
                    {
                        return;
                    }
                }
            }
        }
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
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            this.group.bMarkOutLineFirst = this.checkBox_OutLineFirst.Checked;
        }
       
        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            this.group.bMarkOutLineFirst = !(this.checkBox_HatchFirst.Checked);
        }
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    foreach (System.Windows.Forms.ListViewItem item in listView_VisionTemplateList.CheckedItems)
                    {
                        if (item != e.Item)
                        {
                            item.Checked = false;
                            item.Selected = false;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    System.Windows.Forms.MessageBox.Show(Ex.Message);
                }
                e.Item.Selected = true;
                //--------------------------------------------------------处理视觉定位跳入精确定位选择视觉模板的坐标定位
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();                                                     //截屏用于做模板匹配
                    m_InterfaceVisionMatch.DoMatchProcess(group.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                for (int j = 0; j < listView_VisionTemplateList.CheckedItems.Count; j++)
                {
                    for (int k = 0; k < group.VisionTemplateDataList.Count; k++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[j].Text != group.VisionTemplateDataList[k].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = group.VisionTemplateDataList[k].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = k;
                            temp_VisionTemplateList.RemoveAt(k);
                            temp_VisionTemplateList.Insert(k, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[j].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = k;
                            temp_VisionTemplateList.RemoveAt(k);
                            temp_VisionTemplateList.Insert(k, temp_strVisionTemplateData);
                        }

                    }
                }

            }
            else
            {
                for (int k = 0; k < group.VisionTemplateDataList.Count; k++)
                {
                    temp_strVisionTemplateData.strTemplateName = group.VisionTemplateDataList[k].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = k;
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(k);
                        temp_VisionTemplateList.Insert(k, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }

                }
            }
            group.VisionTemplateDataList = temp_VisionTemplateList;
        }

        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0)
            {
                if (!this.listView_VisionTemplateList.MultiSelect)
                {
                    this.listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
                }
            }
            
        }
        #endregion






        private void buttonX_SetPos_Click(object sender, System.EventArgs e)
        {
            SetPosSystem dlg = new SetPosSystem();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((DrataTix.HM_Combina)group).RefreshLocationSystem();
                if (this.buttonX_SetPosStyle.Text == HM_PropertyGridView.PropertyResource._绝对模式)
                {
                    this.numeric_X.TextBoxValue = (float)((DrataTix.HM_Combina)group).X;
                    this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_Combina)group).Y;
                    this.numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Combina)group).Angle;
                }
                else
                {
                    this.numeric_X.TextBoxValue = 0;
                    this.numeric_Y.TextBoxValue = 0;
                    this.numeric_Angle.TextBoxValue = 0;
                }
            }
        }

        private void buttonX_SetPosStyle_Click(object sender, System.EventArgs e)
        {
            if (this.buttonX_SetPosStyle.Text == HM_PropertyGridView.PropertyResource._绝对模式)
            {
                this.buttonX_SetPosStyle.Text = HM_PropertyGridView.PropertyResource._相对模式;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;
                this.numeric_Angle.TextBoxValue = 0;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = HM_PropertyGridView.PropertyResource._绝对模式;
                this.numeric_X.TextBoxValue = (float)((DrataTix.HM_Combina)group).X;
                this.numeric_Y.TextBoxValue = (float)((DrataTix.HM_Combina)group).Y;
                this.numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Combina)group).Angle;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }


        /// <summary>
        /// disposing 指示是释放托管资源 还是释放非托管资源。
        /// 当 disposing 为 true 时，将释放托管资源以及非托管资源；
        /// 当 disposing 为 false 时，仅释放非托管资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Combina_Property));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_Width = new NumericTextBox.NumericTextBox();
            this.numeric_Height = new NumericTextBox.NumericTextBox();
            this.numeric_Angle = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_Lock = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_HatchFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_BarcodeProperty = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLineFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2_LocationX = new DevComponents.DotNetBar.LabelX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3_LocationY = new DevComponents.DotNetBar.LabelX();
            this.labelX7_Width = new DevComponents.DotNetBar.LabelX();
            this.labelX6_Height = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.button_DeleHatch = new DevComponents.DotNetBar.ButtonX();
            this.buttonHatch = new DevComponents.DotNetBar.ButtonX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.labelX5_Angle = new DevComponents.DotNetBar.LabelX();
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
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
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
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.labelX1);
            this.tabControlPanel1.Controls.Add(this.buttonX_Lock);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchFirst);
            this.tabControlPanel1.Controls.Add(this.labelX1_BarcodeProperty);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLineFirst);
            this.tabControlPanel1.Controls.Add(this.labelX2_LocationX);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.labelX3_LocationY);
            this.tabControlPanel1.Controls.Add(this.labelX7_Width);
            this.tabControlPanel1.Controls.Add(this.labelX6_Height);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.labelX10);
            this.tabControlPanel1.Controls.Add(this.button_DeleHatch);
            this.tabControlPanel1.Controls.Add(this.buttonHatch);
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
            // numeric_Angle
            // 
            this.numeric_Angle.AllowEmptyText = false;
            this.numeric_Angle.AllowEqualToMaximumLimit = true;
            this.numeric_Angle.AllowEqualToMinimumLimit = true;
            this.numeric_Angle.AllowIntegersOnly = false;
            this.numeric_Angle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Angle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Angle, "numeric_Angle");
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
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // buttonX_SetPos
            // 
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // buttonX_Lock
            // 
            this.buttonX_Lock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Lock.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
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
            // labelX1_BarcodeProperty
            // 
            resources.ApplyResources(this.labelX1_BarcodeProperty, "labelX1_BarcodeProperty");
            this.labelX1_BarcodeProperty.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1_BarcodeProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_BarcodeProperty.Name = "labelX1_BarcodeProperty";
            this.labelX1_BarcodeProperty.TextAlignment = System.Drawing.StringAlignment.Center;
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
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            // 
            // button_DeleHatch
            // 
            this.button_DeleHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_DeleHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.button_DeleHatch, "button_DeleHatch");
            this.button_DeleHatch.Name = "button_DeleHatch";
            this.button_DeleHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_DeleHatch.Click += new System.EventHandler(this.button_DeleHatch_Click);
            // 
            // buttonHatch
            // 
            this.buttonHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonHatch, "buttonHatch");
            this.buttonHatch.Name = "buttonHatch";
            this.buttonHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHatch.Click += new System.EventHandler(this.buttonHatch_Click);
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
            // labelX5_Angle
            // 
            this.labelX5_Angle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5_Angle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5_Angle, "labelX5_Angle");
            this.labelX5_Angle.Name = "labelX5_Angle";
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
            // Combina_Property
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "Combina_Property";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

/*
 * Sets up the main form's align, distribute, sizing, drawing-tool and file-menu ribbon items, and
 * connects each button's Click to its handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.AdvTree;
using System.Collections.Generic;
using Microsoft.Win32;
namespace JalraNex
{
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm {
		/// <summary>
		/// Every item must already be constructed before this runs, because it only sets properties
		/// on existing fields.
		/// </summary>
		private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            // 
            // ribbonBar_SameDistribute
            // 
            this.ribbonBar_SameDistribute.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer67,
            this.itemContainer68});
            this.ribbonBar_SameDistribute.Name = "ribbonBar_SameDistribute";
            this.ribbonBar_SameDistribute.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar_SameDistribute.ThemeAware = true;
            this.ribbonBar_SameDistribute.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_SameDistribute.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer67
            // 
            this.itemContainer67.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer67.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer67.Name = "itemContainer67";
            this.itemContainer67.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonHDistribute});
            this.itemContainer67.ThemeAware = true;
            // 
            // buttonHDistribute
            // 
            this.buttonHDistribute.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonHDistribute.Image = global::JalraNex.Properties.Resources.水平间距;
            this.buttonHDistribute.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonHDistribute.Name = "buttonHDistribute";
            resources.ApplyResources(this.buttonHDistribute, "buttonHDistribute");
            this.buttonHDistribute.ThemeAware = true;
            this.buttonHDistribute.Click += new System.EventHandler(this.buttonHDistribute_Click);
            // 
            // itemContainer68
            // 
            this.itemContainer68.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer68.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer68.Name = "itemContainer68";
            this.itemContainer68.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonVDistribute});
            this.itemContainer68.ThemeAware = true;
            // 
            // buttonVDistribute
            // 
            this.buttonVDistribute.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonVDistribute.Image = global::JalraNex.Properties.Resources.垂直间距;
            this.buttonVDistribute.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonVDistribute.Name = "buttonVDistribute";
            resources.ApplyResources(this.buttonVDistribute, "buttonVDistribute");
            this.buttonVDistribute.ThemeAware = true;
            this.buttonVDistribute.Click += new System.EventHandler(this.buttonVDistribute_Click);
            // 
            // ribbonBar_VDistribute
            // 
            this.ribbonBar_VDistribute.AutoOverflowEnabled = true;
            this.ribbonBar_VDistribute.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_VDistribute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_VDistribute.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_VDistribute, "ribbonBar_VDistribute");
            this.ribbonBar_VDistribute.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer69,
            this.itemContainer70,
            this.itemContainer71});
            this.ribbonBar_VDistribute.Name = "ribbonBar_VDistribute";
            this.ribbonBar_VDistribute.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar_VDistribute.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_VDistribute.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer69
            // 
            this.itemContainer69.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer69.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer69.Name = "itemContainer69";
            this.itemContainer69.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignTopEdge});
            // 
            // buttonAlignTopEdge
            // 
            this.buttonAlignTopEdge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignTopEdge.Image = global::JalraNex.Properties.Resources.上分布;
            this.buttonAlignTopEdge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignTopEdge.Name = "buttonAlignTopEdge";
            resources.ApplyResources(this.buttonAlignTopEdge, "buttonAlignTopEdge");
            this.buttonAlignTopEdge.Click += new System.EventHandler(this.buttonAlignTopEdge_Click);
            // 
            // itemContainer70
            // 
            this.itemContainer70.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer70.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer70.Name = "itemContainer70";
            this.itemContainer70.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignVCenterEdge});
            // 
            // buttonAlignVCenterEdge
            // 
            this.buttonAlignVCenterEdge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignVCenterEdge.Image = global::JalraNex.Properties.Resources.中心垂直分布;
            this.buttonAlignVCenterEdge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignVCenterEdge.Name = "buttonAlignVCenterEdge";
            resources.ApplyResources(this.buttonAlignVCenterEdge, "buttonAlignVCenterEdge");
            this.buttonAlignVCenterEdge.Click += new System.EventHandler(this.buttonAlignVCenterEdge_Click);
            // 
            // itemContainer71
            // 
            this.itemContainer71.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer71.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer71.Name = "itemContainer71";
            this.itemContainer71.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignBottomEdge});
            // 
            // buttonAlignBottomEdge
            // 
            this.buttonAlignBottomEdge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignBottomEdge.Image = global::JalraNex.Properties.Resources.下分布;
            this.buttonAlignBottomEdge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignBottomEdge.Name = "buttonAlignBottomEdge";
            resources.ApplyResources(this.buttonAlignBottomEdge, "buttonAlignBottomEdge");
            this.buttonAlignBottomEdge.Click += new System.EventHandler(this.buttonAlignBottomEdge_Click);
            // 
            // ribbonBar_HDistribute
            // 
            this.ribbonBar_HDistribute.AutoOverflowEnabled = true;
            this.ribbonBar_HDistribute.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_HDistribute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_HDistribute.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_HDistribute, "ribbonBar_HDistribute");
            this.ribbonBar_HDistribute.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer72,
            this.itemContainer73,
            this.itemContainer74});
            this.ribbonBar_HDistribute.Name = "ribbonBar_HDistribute";
            this.ribbonBar_HDistribute.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar_HDistribute.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_HDistribute.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer72
            // 
            this.itemContainer72.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer72.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer72.Name = "itemContainer72";
            this.itemContainer72.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignLeftEdge});
            // 
            // buttonAlignLeftEdge
            // 
            this.buttonAlignLeftEdge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignLeftEdge.Image = global::JalraNex.Properties.Resources.左分布;
            this.buttonAlignLeftEdge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignLeftEdge.Name = "buttonAlignLeftEdge";
            resources.ApplyResources(this.buttonAlignLeftEdge, "buttonAlignLeftEdge");
            this.buttonAlignLeftEdge.Click += new System.EventHandler(this.buttonAlignLeftEdge_Click);
            // 
            // itemContainer73
            // 
            this.itemContainer73.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer73.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer73.Name = "itemContainer73";
            this.itemContainer73.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignCenterEdge});
            // 
            // buttonAlignCenterEdge
            // 
            this.buttonAlignCenterEdge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignCenterEdge.Image = global::JalraNex.Properties.Resources.中心水平分布;
            this.buttonAlignCenterEdge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignCenterEdge.Name = "buttonAlignCenterEdge";
            resources.ApplyResources(this.buttonAlignCenterEdge, "buttonAlignCenterEdge");
            this.buttonAlignCenterEdge.Click += new System.EventHandler(this.buttonAlignCenterEdge_Click);
            // 
            // itemContainer74
            // 
            this.itemContainer74.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer74.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer74.Name = "itemContainer74";
            this.itemContainer74.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignRightEdge});
            // 
            // buttonAlignRightEdge
            // 
            this.buttonAlignRightEdge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignRightEdge.Image = global::JalraNex.Properties.Resources.右分布;
            this.buttonAlignRightEdge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignRightEdge.Name = "buttonAlignRightEdge";
            resources.ApplyResources(this.buttonAlignRightEdge, "buttonAlignRightEdge");
            this.buttonAlignRightEdge.Click += new System.EventHandler(this.buttonAlignRightEdge_Click);
            // 
            // ribbonBar_AdjustSize
            // 
            this.ribbonBar_AdjustSize.AutoOverflowEnabled = true;
            this.ribbonBar_AdjustSize.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_AdjustSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_AdjustSize.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_AdjustSize, "ribbonBar_AdjustSize");
            this.ribbonBar_AdjustSize.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer75,
            this.itemContainer76,
            this.itemContainer77});
            this.ribbonBar_AdjustSize.Name = "ribbonBar_AdjustSize";
            this.ribbonBar_AdjustSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar_AdjustSize.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_AdjustSize.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer75
            // 
            this.itemContainer75.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer75.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer75.Name = "itemContainer75";
            this.itemContainer75.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonEqualWidth});
            // 
            // buttonEqualWidth
            // 
            this.buttonEqualWidth.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonEqualWidth.Image = global::JalraNex.Properties.Resources.等宽度;
            this.buttonEqualWidth.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonEqualWidth.Name = "buttonEqualWidth";
            resources.ApplyResources(this.buttonEqualWidth, "buttonEqualWidth");
            this.buttonEqualWidth.Click += new System.EventHandler(this.buttonEqualWidth_Click);
            // 
            // itemContainer76
            // 
            this.itemContainer76.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer76.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer76.Name = "itemContainer76";
            this.itemContainer76.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonEqualHight});
            // 
            // buttonEqualHight
            // 
            this.buttonEqualHight.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonEqualHight.Image = global::JalraNex.Properties.Resources.等高度;
            this.buttonEqualHight.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonEqualHight.Name = "buttonEqualHight";
            resources.ApplyResources(this.buttonEqualHight, "buttonEqualHight");
            this.buttonEqualHight.Click += new System.EventHandler(this.buttonEqualHight_Click);
            // 
            // itemContainer77
            // 
            this.itemContainer77.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer77.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer77.Name = "itemContainer77";
            this.itemContainer77.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonEqualSize});
            // 
            // buttonEqualSize
            // 
            this.buttonEqualSize.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonEqualSize.Image = global::JalraNex.Properties.Resources.等尺度;
            this.buttonEqualSize.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonEqualSize.Name = "buttonEqualSize";
            resources.ApplyResources(this.buttonEqualSize, "buttonEqualSize");
            this.buttonEqualSize.Click += new System.EventHandler(this.buttonEqualSize_Click);
            // 
            // ribbonBar_AlignStyle
            // 
            this.ribbonBar_AlignStyle.AutoOverflowEnabled = true;
            this.ribbonBar_AlignStyle.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_AlignStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_AlignStyle.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_AlignStyle, "ribbonBar_AlignStyle");
            this.ribbonBar_AlignStyle.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer78,
            this.itemContainer79,
            this.itemContainer80,
            this.itemContainer81,
            this.itemContainer82});
            this.ribbonBar_AlignStyle.Name = "ribbonBar_AlignStyle";
            this.ribbonBar_AlignStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar_AlignStyle.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_AlignStyle.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer78
            // 
            this.itemContainer78.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer78.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer78.Name = "itemContainer78";
            this.itemContainer78.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignLeft});
            this.itemContainer78.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonAlignLeft
            // 
            this.buttonAlignLeft.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignLeft.Image = global::JalraNex.Properties.Resources.左对齐;
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            resources.ApplyResources(this.buttonAlignLeft, "buttonAlignLeft");
            this.buttonAlignLeft.Click += new System.EventHandler(this.buttonAlignLeft_Click);
            // 
            // itemContainer79
            // 
            this.itemContainer79.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer79.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer79.Name = "itemContainer79";
            this.itemContainer79.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignTop,
            this.buttonAlignCenter,
            this.buttonAlignBottom});
            this.itemContainer79.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonAlignTop
            // 
            this.buttonAlignTop.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignTop.Image = global::JalraNex.Properties.Resources.上对齐;
            this.buttonAlignTop.Name = "buttonAlignTop";
            resources.ApplyResources(this.buttonAlignTop, "buttonAlignTop");
            this.buttonAlignTop.Click += new System.EventHandler(this.buttonAlignTop_Click);
            // 
            // buttonAlignCenter
            // 
            this.buttonAlignCenter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignCenter.Image = global::JalraNex.Properties.Resources.原点16;
            this.buttonAlignCenter.Name = "buttonAlignCenter";
            resources.ApplyResources(this.buttonAlignCenter, "buttonAlignCenter");
            this.buttonAlignCenter.Click += new System.EventHandler(this.buttonAlignCenter_Click);
            // 
            // buttonAlignBottom
            // 
            this.buttonAlignBottom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignBottom.Image = global::JalraNex.Properties.Resources.下对齐;
            this.buttonAlignBottom.Name = "buttonAlignBottom";
            resources.ApplyResources(this.buttonAlignBottom, "buttonAlignBottom");
            this.buttonAlignBottom.Click += new System.EventHandler(this.buttonAlignBottom_Click);
            // 
            // itemContainer80
            // 
            this.itemContainer80.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer80.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer80.Name = "itemContainer80";
            this.itemContainer80.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignRight});
            this.itemContainer80.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonAlignRight
            // 
            this.buttonAlignRight.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignRight.Image = global::JalraNex.Properties.Resources.右对齐;
            this.buttonAlignRight.Name = "buttonAlignRight";
            resources.ApplyResources(this.buttonAlignRight, "buttonAlignRight");
            this.buttonAlignRight.Click += new System.EventHandler(this.buttonAlignRight_Click);
            // 
            // itemContainer81
            // 
            this.itemContainer81.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer81.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer81.Name = "itemContainer81";
            this.itemContainer81.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignHCenter});
            // 
            // buttonAlignHCenter
            // 
            this.buttonAlignHCenter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignHCenter.Image = global::JalraNex.Properties.Resources.中心水平对齐;
            this.buttonAlignHCenter.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignHCenter.Name = "buttonAlignHCenter";
            resources.ApplyResources(this.buttonAlignHCenter, "buttonAlignHCenter");
            this.buttonAlignHCenter.Click += new System.EventHandler(this.buttonAlignHCenter_Click);
            // 
            // itemContainer82
            // 
            this.itemContainer82.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer82.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer82.Name = "itemContainer82";
            this.itemContainer82.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignVCenter});
            // 
            // buttonAlignVCenter
            // 
            this.buttonAlignVCenter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAlignVCenter.Image = global::JalraNex.Properties.Resources.中心垂直对齐;
            this.buttonAlignVCenter.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlignVCenter.Name = "buttonAlignVCenter";
            resources.ApplyResources(this.buttonAlignVCenter, "buttonAlignVCenter");
            this.buttonAlignVCenter.Click += new System.EventHandler(this.buttonAlignVCenter_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonPanel2.Controls.Add(this.ribbonBar_ContrlElement);
            this.ribbonPanel2.Controls.Add(this.ribbonBar_DrawToolSet);
            resources.ApplyResources(this.ribbonPanel2, "ribbonPanel2");
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar_ContrlElement
            // 
            this.ribbonBar_ContrlElement.AutoOverflowEnabled = true;
            this.ribbonBar_ContrlElement.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ContrlElement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ContrlElement.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_ContrlElement, "ribbonBar_ContrlElement");
            this.ribbonBar_ContrlElement.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer20,
            this.itemContainer21});
            this.ribbonBar_ContrlElement.Name = "ribbonBar_ContrlElement";
            this.ribbonBar_ContrlElement.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar_ContrlElement.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ContrlElement.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer20
            // 
            this.itemContainer20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer20.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer20.Name = "itemContainer20";
            this.itemContainer20.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_timeDelay,
            this.buttonItem_IOOutput});
            this.itemContainer20.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_timeDelay
            // 
            this.buttonItem_timeDelay.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_timeDelay.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem_timeDelay.Icon")));
            this.buttonItem_timeDelay.Image = global::JalraNex.Properties.Resources.等待延迟16;
            this.buttonItem_timeDelay.Name = "buttonItem_timeDelay";
            resources.ApplyResources(this.buttonItem_timeDelay, "buttonItem_timeDelay");
            this.buttonItem_timeDelay.Click += new System.EventHandler(this.buttonItem_timeDelay_Click);
            // 
            // buttonItem_IOOutput
            // 
            this.buttonItem_IOOutput.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_IOOutput.Image = global::JalraNex.Properties.Resources.io输出16;
            this.buttonItem_IOOutput.Name = "buttonItem_IOOutput";
            resources.ApplyResources(this.buttonItem_IOOutput, "buttonItem_IOOutput");
            this.buttonItem_IOOutput.Click += new System.EventHandler(this.buttonItem_IOOutput_Click);
            // 
            // itemContainer21
            // 
            this.itemContainer21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer21.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer21.Name = "itemContainer21";
            this.itemContainer21.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_IOInput});
            this.itemContainer21.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_IOInput
            // 
            this.buttonItem_IOInput.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_IOInput.Image = global::JalraNex.Properties.Resources.io输入16;
            this.buttonItem_IOInput.Name = "buttonItem_IOInput";
            resources.ApplyResources(this.buttonItem_IOInput, "buttonItem_IOInput");
            this.buttonItem_IOInput.Click += new System.EventHandler(this.buttonItem_IOInput_Click);
            // 
            // ribbonBar_DrawToolSet
            // 
            this.ribbonBar_DrawToolSet.AutoOverflowEnabled = true;
            this.ribbonBar_DrawToolSet.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_DrawToolSet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_DrawToolSet.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_DrawToolSet, "ribbonBar_DrawToolSet");
            this.ribbonBar_DrawToolSet.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer37,
            this.itemContainer17,
            this.itemContainer34,
            this.itemContainer19,
            this.itemContainer22,
            this.itemContainer36,
            this.itemContainer23,
            this.itemContainer54,
            this.itemContainer30,
            this.itemContainer35});
            this.ribbonBar_DrawToolSet.Name = "ribbonBar_DrawToolSet";
            this.ribbonBar_DrawToolSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar_DrawToolSet.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_DrawToolSet.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer37
            // 
            this.itemContainer37.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer37.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer37.Name = "itemContainer37";
            this.itemContainer37.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SelectTool});
            this.itemContainer37.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_SelectTool
            // 
            this.buttonItem_SelectTool.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SelectTool.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_SelectTool.Image")));
            this.buttonItem_SelectTool.Name = "buttonItem_SelectTool";
            this.buttonItem_SelectTool.SubItemsExpandWidth = 14;
            this.buttonItem_SelectTool.Click += new System.EventHandler(this.buttonItem_SelectTool_Click);
            // 
            // itemContainer17
            // 
            this.itemContainer17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer17.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer17.Name = "itemContainer17";
            this.itemContainer17.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawPoint,
            this.buttonItemDoDrawLine});
            this.itemContainer17.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawPoint
            // 
            this.buttonItemDoDrawPoint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawPoint.Image = global::JalraNex.Properties.Resources.点;
            this.buttonItemDoDrawPoint.Name = "buttonItemDoDrawPoint";
            resources.ApplyResources(this.buttonItemDoDrawPoint, "buttonItemDoDrawPoint");
            this.buttonItemDoDrawPoint.Click += new System.EventHandler(this.buttonItemDoDrawPoint_Click);
            // 
            // buttonItemDoDrawLine
            // 
            this.buttonItemDoDrawLine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawLine.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemDoDrawLine.Image")));
            this.buttonItemDoDrawLine.Name = "buttonItemDoDrawLine";
            resources.ApplyResources(this.buttonItemDoDrawLine, "buttonItemDoDrawLine");
            this.buttonItemDoDrawLine.Click += new System.EventHandler(this.buttonItemDoDrawLine_Click);
            // 
            // itemContainer34
            // 
            this.itemContainer34.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer34.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer34.Name = "itemContainer34";
            this.itemContainer34.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawArc2D,
            this.buttonItemDoDrawArc2DCw});
            this.itemContainer34.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawArc2D
            // 
            this.buttonItemDoDrawArc2D.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawArc2D.Image = global::JalraNex.Properties.Resources.顺时针16;
            this.buttonItemDoDrawArc2D.Name = "buttonItemDoDrawArc2D";
            resources.ApplyResources(this.buttonItemDoDrawArc2D, "buttonItemDoDrawArc2D");
            this.buttonItemDoDrawArc2D.Click += new System.EventHandler(this.buttonItemDoDrawArc2D_Click);
            // 
            // buttonItemDoDrawArc2DCw
            // 
            this.buttonItemDoDrawArc2DCw.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawArc2DCw.Image = global::JalraNex.Properties.Resources.逆时针16;
            this.buttonItemDoDrawArc2DCw.Name = "buttonItemDoDrawArc2DCw";
            resources.ApplyResources(this.buttonItemDoDrawArc2DCw, "buttonItemDoDrawArc2DCw");
            this.buttonItemDoDrawArc2DCw.Click += new System.EventHandler(this.buttonItemDoDrawArc2DCw_Click);
            // 
            // itemContainer19
            // 
            this.itemContainer19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer19.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawCircle,
            this.buttonItemDoDrawEllipse});
            this.itemContainer19.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawCircle
            // 
            this.buttonItemDoDrawCircle.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawCircle.Image = global::JalraNex.Properties.Resources.圆;
            this.buttonItemDoDrawCircle.Name = "buttonItemDoDrawCircle";
            resources.ApplyResources(this.buttonItemDoDrawCircle, "buttonItemDoDrawCircle");
            this.buttonItemDoDrawCircle.Click += new System.EventHandler(this.buttonItemDoDrawCircle_Click);
            // 
            // buttonItemDoDrawEllipse
            // 
            this.buttonItemDoDrawEllipse.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawEllipse.Image = global::JalraNex.Properties.Resources.椭圆;
            this.buttonItemDoDrawEllipse.Name = "buttonItemDoDrawEllipse";
            resources.ApplyResources(this.buttonItemDoDrawEllipse, "buttonItemDoDrawEllipse");
            this.buttonItemDoDrawEllipse.Click += new System.EventHandler(this.buttonItemDoDrawEllipse_Click);
            // 
            // itemContainer22
            // 
            this.itemContainer22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer22.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer22.Name = "itemContainer22";
            this.itemContainer22.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawRegularPolygon,
            this.buttonItemDoDrawRect});
            this.itemContainer22.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawRegularPolygon
            // 
            this.buttonItemDoDrawRegularPolygon.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawRegularPolygon.Image = global::JalraNex.Properties.Resources.正多边形;
            this.buttonItemDoDrawRegularPolygon.Name = "buttonItemDoDrawRegularPolygon";
            resources.ApplyResources(this.buttonItemDoDrawRegularPolygon, "buttonItemDoDrawRegularPolygon");
            this.buttonItemDoDrawRegularPolygon.Click += new System.EventHandler(this.buttonItemDoDrawRegularPolygon_Click);
            // 
            // buttonItemDoDrawRect
            // 
            this.buttonItemDoDrawRect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawRect.Image = global::JalraNex.Properties.Resources.矩形16;
            this.buttonItemDoDrawRect.Name = "buttonItemDoDrawRect";
            resources.ApplyResources(this.buttonItemDoDrawRect, "buttonItemDoDrawRect");
            this.buttonItemDoDrawRect.Click += new System.EventHandler(this.buttonItemDoDrawRect_Click);
            // 
            // itemContainer36
            // 
            this.itemContainer36.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer36.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer36.Name = "itemContainer36";
            this.itemContainer36.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawPolyGon2D,
            this.buttonItemDoDrawPOLYLINE});
            this.itemContainer36.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawPolyGon2D
            // 
            this.buttonItemDoDrawPolyGon2D.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawPolyGon2D.Image = global::JalraNex.Properties.Resources.封闭多边形16;
            this.buttonItemDoDrawPolyGon2D.Name = "buttonItemDoDrawPolyGon2D";
            resources.ApplyResources(this.buttonItemDoDrawPolyGon2D, "buttonItemDoDrawPolyGon2D");
            this.buttonItemDoDrawPolyGon2D.Click += new System.EventHandler(this.buttonItemDoDrawPolyGon2D_Click);
            // 
            // buttonItemDoDrawPOLYLINE
            // 
            this.buttonItemDoDrawPOLYLINE.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawPOLYLINE.Image = global::JalraNex.Properties.Resources.不封闭多边形16;
            this.buttonItemDoDrawPOLYLINE.Name = "buttonItemDoDrawPOLYLINE";
            resources.ApplyResources(this.buttonItemDoDrawPOLYLINE, "buttonItemDoDrawPOLYLINE");
            this.buttonItemDoDrawPOLYLINE.Click += new System.EventHandler(this.buttonItemDoDrawPOLYLINE_Click);
            // 
            // itemContainer23
            // 
            this.itemContainer23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer23.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer23.Name = "itemContainer23";
            this.itemContainer23.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawHM_EntityType_BCurve,
            this.buttonItemDoDrawBezier});
            this.itemContainer23.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawHM_EntityType_BCurve
            // 
            this.buttonItemDoDrawHM_EntityType_BCurve.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawHM_EntityType_BCurve.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemDoDrawHM_EntityType_BCurve.Icon")));
            this.buttonItemDoDrawHM_EntityType_BCurve.Name = "buttonItemDoDrawHM_EntityType_BCurve";
            resources.ApplyResources(this.buttonItemDoDrawHM_EntityType_BCurve, "buttonItemDoDrawHM_EntityType_BCurve");
            this.buttonItemDoDrawHM_EntityType_BCurve.Click += new System.EventHandler(this.buttonItemDoDrawHM_EntityType_BCurve_Click);
            // 
            // buttonItemDoDrawBezier
            // 
            this.buttonItemDoDrawBezier.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawBezier.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemDoDrawBezier.Image")));
            this.buttonItemDoDrawBezier.Name = "buttonItemDoDrawBezier";
            resources.ApplyResources(this.buttonItemDoDrawBezier, "buttonItemDoDrawBezier");
            this.buttonItemDoDrawBezier.Click += new System.EventHandler(this.buttonItemDoDrawBezier_Click);
            // 
            // itemContainer54
            // 
            this.itemContainer54.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer54.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer54.Name = "itemContainer54";
            this.itemContainer54.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawBmp,
            this.buttonItemDoDrawCodeBar});
            this.itemContainer54.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawBmp
            // 
            this.buttonItemDoDrawBmp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawBmp.Image = global::JalraNex.Properties.Resources.位图16;
            this.buttonItemDoDrawBmp.Name = "buttonItemDoDrawBmp";
            resources.ApplyResources(this.buttonItemDoDrawBmp, "buttonItemDoDrawBmp");
            this.buttonItemDoDrawBmp.Click += new System.EventHandler(this.buttonItemDoDrawBmp_Click);
            // 
            // buttonItemDoDrawCodeBar
            // 
            this.buttonItemDoDrawCodeBar.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawCodeBar.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemDoDrawCodeBar.Image")));
            this.buttonItemDoDrawCodeBar.Name = "buttonItemDoDrawCodeBar";
            resources.ApplyResources(this.buttonItemDoDrawCodeBar, "buttonItemDoDrawCodeBar");
            this.buttonItemDoDrawCodeBar.Click += new System.EventHandler(this.buttonItemDoDrawCodeBar_Click);
            // 
            // itemContainer30
            // 
            this.itemContainer30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer30.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer30.Name = "itemContainer30";
            this.itemContainer30.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDoDrawVectorPic,
            this.buttonItemDoDrawVectorFont});
            this.itemContainer30.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDoDrawVectorPic
            // 
            this.buttonItemDoDrawVectorPic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawVectorPic.Image = global::JalraNex.Properties.Resources.矢量16;
            this.buttonItemDoDrawVectorPic.Name = "buttonItemDoDrawVectorPic";
            resources.ApplyResources(this.buttonItemDoDrawVectorPic, "buttonItemDoDrawVectorPic");
            this.buttonItemDoDrawVectorPic.Click += new System.EventHandler(this.buttonItemDoDrawVectorPic_Click);
            // 
            // buttonItemDoDrawVectorFont
            // 
            this.buttonItemDoDrawVectorFont.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDrawVectorFont.Image = global::JalraNex.Properties.Resources.text;
            this.buttonItemDoDrawVectorFont.Name = "buttonItemDoDrawVectorFont";
            resources.ApplyResources(this.buttonItemDoDrawVectorFont, "buttonItemDoDrawVectorFont");
            this.buttonItemDoDrawVectorFont.Click += new System.EventHandler(this.buttonItemDoDrawVectorFont_Click);
            // 
            // itemContainer35
            // 
            this.itemContainer35.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer35.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer35.Name = "itemContainer35";
            this.itemContainer35.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDo_DrawGird,
            this.buttonItemDoDraw_HM_EntityType_Spiral});
            this.itemContainer35.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemDo_DrawGird
            // 
            this.buttonItemDo_DrawGird.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDo_DrawGird.Image = global::JalraNex.Properties.Resources.网格;
            this.buttonItemDo_DrawGird.Name = "buttonItemDo_DrawGird";
            resources.ApplyResources(this.buttonItemDo_DrawGird, "buttonItemDo_DrawGird");
            this.buttonItemDo_DrawGird.Click += new System.EventHandler(this.buttonItemDo_DrawGird_Click);
            // 
            // buttonItemDoDraw_HM_EntityType_Spiral
            // 
            this.buttonItemDoDraw_HM_EntityType_Spiral.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDoDraw_HM_EntityType_Spiral.Image = global::JalraNex.Properties.Resources.螺旋线16;
            this.buttonItemDoDraw_HM_EntityType_Spiral.Name = "buttonItemDoDraw_HM_EntityType_Spiral";
            resources.ApplyResources(this.buttonItemDoDraw_HM_EntityType_Spiral, "buttonItemDoDraw_HM_EntityType_Spiral");
            this.buttonItemDoDraw_HM_EntityType_Spiral.Click += new System.EventHandler(this.buttonItemDoDraw_HM_EntityType_Spiral_Click);
            // 
            // ribbonTabItemHome
            // 
            this.ribbonTabItemHome.Checked = true;
            this.ribbonTabItemHome.Name = "ribbonTabItemHome";
            this.ribbonTabItemHome.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.ribbonTabItemHome, "ribbonTabItemHome");
            // 
            // ribbonTabItemDesign
            // 
            this.ribbonTabItemDesign.Name = "ribbonTabItemDesign";
            this.ribbonTabItemDesign.Panel = this.ribbonPanel2;
            resources.ApplyResources(this.ribbonTabItemDesign, "ribbonTabItemDesign");
            // 
            // ribbonTabItemTool
            // 
            this.ribbonTabItemTool.Name = "ribbonTabItemTool";
            this.ribbonTabItemTool.Panel = this.ribbonPanel3;
            resources.ApplyResources(this.ribbonTabItemTool, "ribbonTabItemTool");
            // 
            // ribbonTabItemAlign
            // 
            this.ribbonTabItemAlign.Name = "ribbonTabItemAlign";
            this.ribbonTabItemAlign.Panel = this.ribbonPanel4;
            resources.ApplyResources(this.ribbonTabItemAlign, "ribbonTabItemAlign");
            // 
            // ribbonTabItemSet
            // 
            this.ribbonTabItemSet.Name = "ribbonTabItemSet";
            this.ribbonTabItemSet.Panel = this.ribbonPanel5;
            resources.ApplyResources(this.ribbonTabItemSet, "ribbonTabItemSet");
            // 
            // ribbonTabItemMark
            // 
            this.ribbonTabItemMark.Name = "ribbonTabItemMark";
            this.ribbonTabItemMark.Panel = this.ribbonPanel6;
            resources.ApplyResources(this.ribbonTabItemMark, "ribbonTabItemMark");
            // 
            // ribbonTabItemAuthority
            // 
            this.ribbonTabItemAuthority.Name = "ribbonTabItemAuthority";
            this.ribbonTabItemAuthority.Panel = this.ribbonPanel7;
            resources.ApplyResources(this.ribbonTabItemAuthority, "ribbonTabItemAuthority");
            this.ribbonTabItemAuthority.Visible = false;
            // 
            // ribbonTabItemHelp
            // 
            this.ribbonTabItemHelp.Name = "ribbonTabItemHelp";
            this.ribbonTabItemHelp.Panel = this.ribbonPanel9;
            resources.ApplyResources(this.ribbonTabItemHelp, "ribbonTabItemHelp");
            this.ribbonTabItemHelp.Click += new System.EventHandler(this.ribbonTabItemHelp_Click);
            // 
            // FrmCadDoc_View
            // 
            this.FrmCadDoc_View.Name = "FrmCadDoc_View";
            resources.ApplyResources(this.FrmCadDoc_View, "FrmCadDoc_View");
            this.FrmCadDoc_View.Click += new System.EventHandler(this.FrmCadDoc_View_Click);
            // 
            // buttonItem_Language
            // 
            this.buttonItem_Language.Name = "buttonItem_Language";
            this.buttonItem_Language.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Chinese,
            this.buttonItem_English});
            resources.ApplyResources(this.buttonItem_Language, "buttonItem_Language");
            // 
            // buttonItem_Chinese
            // 
            this.buttonItem_Chinese.Name = "buttonItem_Chinese";
            resources.ApplyResources(this.buttonItem_Chinese, "buttonItem_Chinese");
            this.buttonItem_Chinese.Click += new System.EventHandler(this.buttonItem_Chinese_Click);
            // 
            // buttonItem_English
            // 
            this.buttonItem_English.Name = "buttonItem_English";
            resources.ApplyResources(this.buttonItem_English, "buttonItem_English");
            this.buttonItem_English.Click += new System.EventHandler(this.buttonItem_English_Click);
            // 
            // labelItem_LoginUser
            // 
            this.labelItem_LoginUser.BackColor = System.Drawing.Color.Lime;
            this.labelItem_LoginUser.Name = "labelItem_LoginUser";
            resources.ApplyResources(this.labelItem_LoginUser, "labelItem_LoginUser");
            // 
            // buttonItem_LoginUser
            // 
            this.buttonItem_LoginUser.ForeColor = System.Drawing.Color.Red;
            this.buttonItem_LoginUser.Name = "buttonItem_LoginUser";
            resources.ApplyResources(this.buttonItem_LoginUser, "buttonItem_LoginUser");
            this.buttonItem_LoginUser.Visible = false;
            // 
            // office2007StartButton1
            // 
            this.office2007StartButton1.AutoExpandOnClick = true;
            this.office2007StartButton1.CanCustomize = false;
            this.office2007StartButton1.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.office2007StartButton1.Icon = ((System.Drawing.Icon)(resources.GetObject("office2007StartButton1.Icon")));
            this.office2007StartButton1.ImagePaddingHorizontal = 2;
            this.office2007StartButton1.ImagePaddingVertical = 2;
            this.office2007StartButton1.Name = "office2007StartButton1";
            this.office2007StartButton1.ShowSubItems = false;
            this.office2007StartButton1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            resources.ApplyResources(this.office2007StartButton1, "office2007StartButton1");
            this.office2007StartButton1.Click += new System.EventHandler(this.office2007StartButton1_Click);
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = "RibbonFileMenuContainer";
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer4});
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3,
            this.galleryContainer1});
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer3.MinimumSize = new System.Drawing.Size(120, 0);
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_NewDoc,
            this.buttonItem_OpenDoc,
            this.buttonItem_SaveDoc,
            this.buttonItem_SaveAs,
            this.buttonItem_OutPutPLT,
            this.buttonItem_Close});
            // 
            // buttonItem_NewDoc
            // 
            this.buttonItem_NewDoc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_NewDoc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_NewDoc.Image")));
            this.buttonItem_NewDoc.Name = "buttonItem_NewDoc";
            this.buttonItem_NewDoc.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonItem_NewDoc, "buttonItem_NewDoc");
            this.buttonItem_NewDoc.Click += new System.EventHandler(this.buttonItem_NewDoc_Click);
            // 
            // buttonItem_OpenDoc
            // 
            this.buttonItem_OpenDoc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_OpenDoc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_OpenDoc.Image")));
            this.buttonItem_OpenDoc.Name = "buttonItem_OpenDoc";
            this.buttonItem_OpenDoc.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonItem_OpenDoc, "buttonItem_OpenDoc");
            this.buttonItem_OpenDoc.Click += new System.EventHandler(this.buttonItem_OpenDoc_Click);
            // 
            // buttonItem_SaveDoc
            // 
            this.buttonItem_SaveDoc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SaveDoc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_SaveDoc.Image")));
            this.buttonItem_SaveDoc.Name = "buttonItem_SaveDoc";
            this.buttonItem_SaveDoc.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonItem_SaveDoc, "buttonItem_SaveDoc");
            this.buttonItem_SaveDoc.Click += new System.EventHandler(this.buttonItem_SaveDoc_Click);
            // 
            // buttonItem_SaveAs
            // 
            this.buttonItem_SaveAs.BeginGroup = true;
            this.buttonItem_SaveAs.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SaveAs.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_SaveAs.Image")));
            this.buttonItem_SaveAs.Name = "buttonItem_SaveAs";
            this.buttonItem_SaveAs.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonItem_SaveAs, "buttonItem_SaveAs");
            this.buttonItem_SaveAs.Click += new System.EventHandler(this.buttonItem_SaveAs_Click);
            // 
            // buttonItem_OutPutPLT
            // 
            this.buttonItem_OutPutPLT.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_OutPutPLT.Image = global::JalraNex.Properties.Resources.导出PLT1;
            this.buttonItem_OutPutPLT.Name = "buttonItem_OutPutPLT";
            resources.ApplyResources(this.buttonItem_OutPutPLT, "buttonItem_OutPutPLT");
            this.buttonItem_OutPutPLT.Click += new System.EventHandler(this.buttonItem_OutPutPLT_Click);
            // 
            // buttonItem_Close
            // 
            this.buttonItem_Close.BeginGroup = true;
            this.buttonItem_Close.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Close.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_Close.Image")));
            this.buttonItem_Close.Name = "buttonItem_Close";
            this.buttonItem_Close.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonItem_Close, "buttonItem_Close");
        }
    }
}

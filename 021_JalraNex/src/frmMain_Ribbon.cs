/*
 * Builds the main form's ribbon: buttons sit in item containers, containers in ribbon bars, bars
 * in panels, and each button is wired to its click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalvaLio;
using DrataTix;
using HM_PropertyGridView;
using NumericTextBox;
using FenneLin;
using System.Drawing.Imaging;
using DevComponents.DotNetBar;

namespace JalraNex
{
    public partial class frmMain
    {
        /// <summary>
        /// Every field must already be constructed; ApplyResources then loads each item's text and
        /// layout from the form's resources.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            
            // 
            // buttonItem_MultiIpMultiDoc
            this.buttonItem_MultiIpMultiDoc.Name = "buttonItem_MultiIpMultiDoc";
            this.buttonItem_MultiIpMultiDoc.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_MultiIpMultiDoc, "buttonItem_MultiIpMultiDoc");
            this.buttonItem_MultiIpMultiDoc.Click += new System.EventHandler(this.buttonItem_MultiIpMultiDoc_Click);

            this.itemContainer116.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer116.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer116.Name = "itemContainer116";
            this.itemContainer116.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_RotateMark});
            // 
            // buttonItem_RotateMark
            // 
            this.buttonItem_RotateMark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_RotateMark.Image = global::JalraNex.Properties.Resources.快速打标;
            this.buttonItem_RotateMark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_RotateMark.Name = "buttonItem_RotateMark";
            this.buttonItem_RotateMark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_RotateMark, "buttonItem_RotateMark");
            this.buttonItem_RotateMark.Click += new System.EventHandler(this.buttonItem_RotateMark_Click);

            this.itemContainer117.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer117.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer117.Name = "itemContainer117";
            this.itemContainer117.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.buttonItem_RTC5Mark});
            // 
            // buttonItem_RTC5Mark
            // 
            this.buttonItem_RTC5Mark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_RTC5Mark.Image = global::JalraNex.Properties.Resources.快速打标;
            this.buttonItem_RTC5Mark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_RTC5Mark.Name = "buttonItem_RTC5Mark";
            this.buttonItem_RTC5Mark.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_RTC5Mark, "buttonItem_RTC5Mark");
            this.buttonItem_RTC5Mark.Click += new System.EventHandler(this.buttonItem_RTC5Mark_Click);


            #region Ribbon[视图]
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonPanel1.Controls.Add(this.ribbonBar_View);
            this.ribbonPanel1.Controls.Add(this.ribbonBar8);
            this.ribbonPanel1.Controls.Add(this.ribbonBar_Edit);
            this.ribbonPanel1.Controls.Add(this.ribbonBar_File);

            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // ribbonBar_View : 视图
            // ####################################################################################
            this.ribbonBar_View.AutoOverflowEnabled = true;
            this.ribbonBar_View.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_View.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_View.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_View, "ribbonBar_View");
            this.ribbonBar_View.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer15,
            this.itemContainer94,
            this.itemContainer86,
            this.itemContainer51});
            this.ribbonBar_View.Name = "ribbonBar_View";
            this.ribbonBar_View.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonBar_View.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_View.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // itemContainer15
            // 
            this.itemContainer15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer15.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ZoomIn});
            this.itemContainer15.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_ZoomIn
            // 
            this.buttonItem_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_ZoomIn.Image")));
            this.buttonItem_ZoomIn.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_ZoomIn.Name = "buttonItem_ZoomIn";
            resources.ApplyResources(this.buttonItem_ZoomIn, "buttonItem_ZoomIn");
            this.buttonItem_ZoomIn.Click += new System.EventHandler(this.buttonItem_ZoomIn_Click);
            // 
            // itemContainer94
            // 
            this.itemContainer94.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer94.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer94.Name = "itemContainer94";
            this.itemContainer94.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ZoomOut});
            this.itemContainer94.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_ZoomOut
            // 
            this.buttonItem_ZoomOut.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_ZoomOut.Image")));
            this.buttonItem_ZoomOut.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_ZoomOut.Name = "buttonItem_ZoomOut";
            resources.ApplyResources(this.buttonItem_ZoomOut, "buttonItem_ZoomOut");
            this.buttonItem_ZoomOut.Click += new System.EventHandler(this.buttonItem_ZoomOut_Click);
            // 
            // itemContainer86
            // 
            this.itemContainer86.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer86.MultiLine = true;
            this.itemContainer86.Name = "itemContainer86";
            this.itemContainer86.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_All, this.buttonItem_ZoomWindow});
            this.itemContainer86.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_All
            // 
            this.buttonItem_All.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_All.Image = global::JalraNex.Properties.Resources.适应窗口;
            this.buttonItem_All.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_All.Name = "buttonItem_All";
            this.buttonItem_All.SubItemsExpandWidth = 20;
            resources.ApplyResources(this.buttonItem_All, "buttonItem_All");
            this.buttonItem_All.Click += new System.EventHandler(this.buttonItem_All_Click);
            // 
            // buttonItem_ZoomWindow
            // 
            this.buttonItem_ZoomWindow.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_ZoomWindow.Image = global::JalraNex.Properties.Resources.zoom_part;
            this.buttonItem_ZoomWindow.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_ZoomWindow.Name = "buttonItem_ZoomWindow";
            resources.ApplyResources(this.buttonItem_ZoomWindow, "buttonItem_ZoomWindow");
            this.buttonItem_ZoomWindow.Click += new System.EventHandler(this.buttonItem_ZoomWindow_Click);
            // 
            // itemContainer51
            // 
            this.itemContainer51.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer51.MultiLine = true;
            this.itemContainer51.Name = "itemContainer51";
            this.itemContainer51.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.buttonItem_WorkArea});
            this.itemContainer51.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Bottom;
            // 
            // buttonItem_WorkArea
            // 
            this.buttonItem_WorkArea.Image = global::JalraNex.Properties.Resources.工作区观察2;
            this.buttonItem_WorkArea.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_WorkArea.Name = "buttonItem_WorkArea";
            resources.ApplyResources(this.buttonItem_WorkArea, "buttonItem_WorkArea");
            this.buttonItem_WorkArea.Click += new System.EventHandler(this.buttonItem_WorkArea_Click);
            #endregion
            #region Ribbon[编辑]
            // 
            // ribbonBar8
            // 
            this.ribbonBar8.AutoOverflowEnabled = true;
            this.ribbonBar8.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar8.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar8, "ribbonBar8");
            this.ribbonBar8.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer62,
            this.itemContainer61,
            this.itemContainer93,
            this.itemContainer63,
            this.itemContainer88,
            this.itemContainer87,
            this.itemContainer65,
            this.itemContainer66,
            this.itemContainer83, this.itemContainer84, this.itemContainer85, this.itemContainer100});
            this.ribbonBar8.Name = "ribbonBar8";
            this.ribbonBar8.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonBar8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar8.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // itemContainer62
            // 
            this.itemContainer62.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer62.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer62.Name = "itemContainer62";
            this.itemContainer62.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Hatch});
            this.itemContainer62.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_Hatch
            // 
            this.buttonItem_Hatch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Hatch.Image = global::JalraNex.Properties.Resources.fill2__2_;
            this.buttonItem_Hatch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_Hatch.Name = "buttonItem_Hatch";
            resources.ApplyResources(this.buttonItem_Hatch, "buttonItem_Hatch");
            this.buttonItem_Hatch.Click += new System.EventHandler(this.buttonItem_Hatch_Click);
            // 
            // itemContainer61
            // 
            this.itemContainer61.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer61.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer61.Name = "itemContainer61";
            this.itemContainer61.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem14_Mark});
            this.itemContainer61.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem14_Mark
            // 
            this.buttonItem14_Mark.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem14_Mark.Image = global::JalraNex.Properties.Resources.打标;
            this.buttonItem14_Mark.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem14_Mark.Name = "buttonItem14_Mark";
            this.buttonItem14_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            resources.ApplyResources(this.buttonItem14_Mark, "buttonItem14_Mark");
            this.buttonItem14_Mark.Click += new System.EventHandler(this.buttonItem14_Mark_Click);
            // 
            // itemContainer93
            // 
            this.itemContainer93.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer93.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer93.Name = "itemContainer93";
            this.itemContainer93.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_MarkPreview});
            this.itemContainer93.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_MarkPreview
            // 
            this.buttonItem_MarkPreview.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_MarkPreview.Image = global::JalraNex.Properties.Resources.打标预览;
            this.buttonItem_MarkPreview.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_MarkPreview.Name = "buttonItem_MarkPreview";
            resources.ApplyResources(this.buttonItem_MarkPreview, "buttonItem_MarkPreview");
            this.buttonItem_MarkPreview.Click += new System.EventHandler(this.buttonItem_MarkPreview_Click);
            // 
            // itemContainer63
            // 
            this.itemContainer63.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer63.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer63.Name = "itemContainer63";
            this.itemContainer63.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem16_Group,
            this.buttonItem17_UnGroup});
            this.itemContainer63.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem16_Group
            // 
            this.buttonItem16_Group.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem16_Group.Image = global::JalraNex.Properties.Resources.群组16;
            this.buttonItem16_Group.Name = "buttonItem16_Group";
            resources.ApplyResources(this.buttonItem16_Group, "buttonItem16_Group");
            this.buttonItem16_Group.Click += new System.EventHandler(this.buttonItem16_Group_Click);
            // 
            // buttonItem17_UnGroup
            // 
            this.buttonItem17_UnGroup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem17_UnGroup.Image = global::JalraNex.Properties.Resources.取消群组16;
            this.buttonItem17_UnGroup.Name = "buttonItem17_UnGroup";
            resources.ApplyResources(this.buttonItem17_UnGroup, "buttonItem17_UnGroup");
            this.buttonItem17_UnGroup.Click += new System.EventHandler(this.buttonItem17_UnGroup_Click);
            // 
            // itemContainer88
            // 
            this.itemContainer88.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer88.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer88.Name = "itemContainer88";
            this.itemContainer88.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem19_Combine,
            this.buttonItem20_Explode});
            this.itemContainer88.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem19_Combine
            // 
            this.buttonItem19_Combine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem19_Combine.Image = global::JalraNex.Properties.Resources.组合16;
            this.buttonItem19_Combine.Name = "buttonItem19_Combine";
            resources.ApplyResources(this.buttonItem19_Combine, "buttonItem19_Combine");
            this.buttonItem19_Combine.Click += new System.EventHandler(this.buttonItem19_Combine_Click);
            // 
            // buttonItem20_Explode
            // 
            this.buttonItem20_Explode.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem20_Explode.Image = global::JalraNex.Properties.Resources.打散16;
            this.buttonItem20_Explode.Name = "buttonItem20_Explode";
            resources.ApplyResources(this.buttonItem20_Explode, "buttonItem20_Explode");
            this.buttonItem20_Explode.Click += new System.EventHandler(this.buttonItem20_Explode_Click);
            // 
            // itemContainer87
            // 
            this.itemContainer87.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer87.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer87.Name = "itemContainer87";
            this.itemContainer87.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.buttonItem15_MoveToOriginal});
            this.itemContainer87.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem15_MoveToOriginal
            // 
            this.buttonItem15_MoveToOriginal.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem15_MoveToOriginal.Image = global::JalraNex.Properties.Resources.移动到原点;
            this.buttonItem15_MoveToOriginal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem15_MoveToOriginal.Name = "buttonItem15_MoveToOriginal";
            resources.ApplyResources(this.buttonItem15_MoveToOriginal, "buttonItem15_MoveToOriginal");
            this.buttonItem15_MoveToOriginal.Click += new System.EventHandler(this.buttonItem15_MoveToOriginal_Click);
            // 
            // itemContainer65
            // 
            this.itemContainer65.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer65.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer65.Name = "itemContainer65";
            this.itemContainer65.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem19_AlignLeft});
            this.itemContainer65.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem19_AlignLeft
            // 
            this.buttonItem19_AlignLeft.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem19_AlignLeft.Image = global::JalraNex.Properties.Resources.左对齐;
            this.buttonItem19_AlignLeft.Name = "buttonItem19_AlignLeft";
            resources.ApplyResources(this.buttonItem19_AlignLeft, "buttonItem19_AlignLeft");
            this.buttonItem19_AlignLeft.Click += new System.EventHandler(this.buttonItem19_AlignLeft_Click);
            // 
            // itemContainer66
            // 
            this.itemContainer66.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer66.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer66.Name = "itemContainer66";
            this.itemContainer66.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem21_AlignTop,
            this.buttonItem22,
            this.buttonItem23_AlignBottom});
            this.itemContainer66.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem21_AlignTop
            // 
            this.buttonItem21_AlignTop.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem21_AlignTop.Image = global::JalraNex.Properties.Resources.上对齐;
            this.buttonItem21_AlignTop.Name = "buttonItem21_AlignTop";
            resources.ApplyResources(this.buttonItem21_AlignTop, "buttonItem21_AlignTop");
            this.buttonItem21_AlignTop.Click += new System.EventHandler(this.buttonItem21_AlignTop_Click);
            // 
            // buttonItem22
            // 
            this.buttonItem22.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem22.Image = global::JalraNex.Properties.Resources.原点16;
            this.buttonItem22.Name = "buttonItem22";
            resources.ApplyResources(this.buttonItem22, "buttonItem22");
            this.buttonItem22.Click += new System.EventHandler(this.buttonItem22_Click);
            // 
            // buttonItem23_AlignBottom
            // 
            this.buttonItem23_AlignBottom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem23_AlignBottom.Image = global::JalraNex.Properties.Resources.下对齐;
            this.buttonItem23_AlignBottom.Name = "buttonItem23_AlignBottom";
            resources.ApplyResources(this.buttonItem23_AlignBottom, "buttonItem23_AlignBottom");
            this.buttonItem23_AlignBottom.Click += new System.EventHandler(this.buttonItem23_AlignBottom_Click);
            // 
            // itemContainer83
            // 
            this.itemContainer83.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer83.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer83.Name = "itemContainer83";
            this.itemContainer83.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.buttonItem24_AlignRight});
            this.itemContainer83.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem24_AlignRight
            // 
            this.buttonItem24_AlignRight.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem24_AlignRight.Image = global::JalraNex.Properties.Resources.右对齐;
            this.buttonItem24_AlignRight.Name = "buttonItem24_AlignRight";
            resources.ApplyResources(this.buttonItem24_AlignRight, "buttonItem24_AlignRight");
            this.buttonItem24_AlignRight.Click += new System.EventHandler(this.buttonItem24_AlignRight_Click);
            // 
            // itemContainer84
            // 
            this.itemContainer84.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer84.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer84.Name = "itemContainer84";
            this.itemContainer84.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.buttonItem25_AlignHCenter});
            // 
            // buttonItem25_AlignHCenter
            // 
            this.buttonItem25_AlignHCenter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem25_AlignHCenter.Image = global::JalraNex.Properties.Resources.中心水平对齐;
            this.buttonItem25_AlignHCenter.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem25_AlignHCenter.Name = "buttonItem25_AlignHCenter";
            resources.ApplyResources(this.buttonItem25_AlignHCenter, "buttonItem25_AlignHCenter");
            this.buttonItem25_AlignHCenter.Click += new System.EventHandler(this.buttonItem25_AlignHCenter_Click);
            // 
            // itemContainer85
            // 
            this.itemContainer85.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer85.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer85.Name = "itemContainer85";
            this.itemContainer85.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem26_AlignVCenter});
            // 
            // buttonItem26_AlignVCenter
            // 
            this.buttonItem26_AlignVCenter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem26_AlignVCenter.Image = global::JalraNex.Properties.Resources.中心垂直对齐;
            this.buttonItem26_AlignVCenter.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem26_AlignVCenter.Name = "buttonItem26_AlignVCenter";
            resources.ApplyResources(this.buttonItem26_AlignVCenter, "buttonItem26_AlignVCenter");
            this.buttonItem26_AlignVCenter.Click += new System.EventHandler(this.buttonItem26_AlignVCenter_Click);
            // 
            // itemContainer100
            // 
            this.itemContainer100.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer100.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer100.Name = "itemContainer100";
            this.itemContainer100.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.buttonItem_copyAgain});
            this.itemContainer100.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_copyAgain
            // 
            this.buttonItem_copyAgain.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_copyAgain.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_copyAgain.Image")));
            this.buttonItem_copyAgain.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_copyAgain.Name = "buttonItem_copyAgain";
            resources.ApplyResources(this.buttonItem_copyAgain, "buttonItem_copyAgain");
            this.buttonItem_copyAgain.Click += new System.EventHandler(this.buttonItem_copyAgain_Click);
            
            #endregion
            #region Ribbon[编辑]
            // 
            // ribbonBar_Edit
            // 
            this.ribbonBar_Edit.AutoOverflowEnabled = true;
            this.ribbonBar_Edit.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Edit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Edit.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_Edit, "ribbonBar_Edit");
            this.ribbonBar_Edit.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer11,
            this.itemContainer12,
            this.itemContainer13,
            this.itemContainer14});
            this.ribbonBar_Edit.Name = "ribbonBar_Edit";
            this.ribbonBar_Edit.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 |
                        DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonBar_Edit.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Edit.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // itemContainer11
            // 
            this.itemContainer11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer11.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Paset});
            this.itemContainer11.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_Paset
            // 
            this.buttonItem_Paset.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_Paset.Image")));
            this.buttonItem_Paset.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_Paset.Name = "buttonItem_Paset";
            resources.ApplyResources(this.buttonItem_Paset, "buttonItem_Paset");
            this.buttonItem_Paset.Click += new System.EventHandler(this.buttonItem_Paset_Click);
            // 
            // itemContainer12
            // 
            this.itemContainer12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer12.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Copy,
            this.buttonItem_Cut});
            this.itemContainer12.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_Copy
            // 
            this.buttonItem_Copy.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Copy.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_Copy.Image")));
            this.buttonItem_Copy.Name = "buttonItem_Copy";
            resources.ApplyResources(this.buttonItem_Copy, "buttonItem_Copy");
            this.buttonItem_Copy.Click += new System.EventHandler(this.buttonItem_Copy_Click);
            // 
            // buttonItem_Cut
            // 
            this.buttonItem_Cut.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Cut.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_Cut.Image")));
            this.buttonItem_Cut.Name = "buttonItem_Cut";
            resources.ApplyResources(this.buttonItem_Cut, "buttonItem_Cut");
            this.buttonItem_Cut.Click += new System.EventHandler(this.buttonItem_Cut_Click);
            // 
            // itemContainer13
            // 
            this.itemContainer13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer13.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_redo,
            this.buttonItem_Undo});
            this.itemContainer13.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_redo
            // 
            this.buttonItem_redo.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_redo.Enabled = false;
            this.buttonItem_redo.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_redo.Image")));
            this.buttonItem_redo.Name = "buttonItem_redo";
            resources.ApplyResources(this.buttonItem_redo, "buttonItem_redo");
            this.buttonItem_redo.Click += new System.EventHandler(this.buttonItem_redo_Click);
            // 
            // buttonItem_Undo
            // 
            this.buttonItem_Undo.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Undo.Enabled = false;
            this.buttonItem_Undo.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_Undo.Image")));
            this.buttonItem_Undo.Name = "buttonItem_Undo";
            resources.ApplyResources(this.buttonItem_Undo, "buttonItem_Undo");
            this.buttonItem_Undo.Click += new System.EventHandler(this.buttonItem_Undo_Click);
            // 
            // itemContainer14
            // 
            this.itemContainer14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer14.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Deltet,
            this.buttonItem_SelectAll});
            this.itemContainer14.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem_Deltet
            // 
            this.buttonItem_Deltet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Deltet.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_Deltet.Image")));
            this.buttonItem_Deltet.Name = "buttonItem_Deltet";
            resources.ApplyResources(this.buttonItem_Deltet, "buttonItem_Deltet");
            this.buttonItem_Deltet.Click += new System.EventHandler(this.buttonItem_Deltet_Click);
            // 
            // buttonItem_SelectAll
            // 
            this.buttonItem_SelectAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SelectAll.Image = global::JalraNex.Properties.Resources.全选16;
            this.buttonItem_SelectAll.Name = "buttonItem_SelectAll";
            resources.ApplyResources(this.buttonItem_SelectAll, "buttonItem_SelectAll");
            this.buttonItem_SelectAll.Click += new System.EventHandler(this.buttonItem_SelectAll_Click);
            #endregion
            #region Ribbon[文件]
            // 
            // ribbonBar_File
            // 
            this.ribbonBar_File.AutoOverflowEnabled = true;
            this.ribbonBar_File.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_File.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_File.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_File, "ribbonBar_File");
            this.ribbonBar_File.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5,
            this.itemContainer6,
            this.itemContainer7,
            this.itemContainer8,
            this.itemContainer113,
            this.itemContainer10,
            this.itemContainer60});
            this.ribbonBar_File.Name = "ribbonBar_File";
            this.ribbonBar_File.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonBar_File.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_File.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_File.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer5
            // 
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemNewDoc});
            // 
            // buttonItemNewDoc
            // 
            this.buttonItemNewDoc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemNewDoc.Image")));
            this.buttonItemNewDoc.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemNewDoc.Name = "buttonItemNewDoc";
            resources.ApplyResources(this.buttonItemNewDoc, "buttonItemNewDoc");
            this.buttonItemNewDoc.Click += new System.EventHandler(this.buttonItemNewDoc_Click);
            // 
            // itemContainer6
            // 
            this.itemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemOpenDoc});
            // 
            // buttonItemOpenDoc
            // 
            this.buttonItemOpenDoc.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemOpenDoc.Image")));
            this.buttonItemOpenDoc.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemOpenDoc.Name = "buttonItemOpenDoc";
            resources.ApplyResources(this.buttonItemOpenDoc, "buttonItemOpenDoc");
            this.buttonItemOpenDoc.Click += new System.EventHandler(this.buttonItemOpenDoc_Click);
            // 
            // itemContainer7
            // 
            this.itemContainer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSave});
            // 
            // buttonItemSave
            // 
            this.buttonItemSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemSave.Image")));
            this.buttonItemSave.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSave.Name = "buttonItemSave";
            resources.ApplyResources(this.buttonItemSave, "buttonItemSave");
            this.buttonItemSave.Click += new System.EventHandler(this.buttonItemSave_Click);
            // 
            // itemContainer8
            // 
            this.itemContainer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer8.FixedSize = new System.Drawing.Size(50, 0);
            this.itemContainer8.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer8.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSaveAs});
            // 
            // buttonItemSaveAs
            // 
            this.buttonItemSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemSaveAs.Image")));
            this.buttonItemSaveAs.ImagePaddingHorizontal = 20;
            this.buttonItemSaveAs.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSaveAs.Name = "buttonItemSaveAs";
            resources.ApplyResources(this.buttonItemSaveAs, "buttonItemSaveAs");
            this.buttonItemSaveAs.Click += new System.EventHandler(this.buttonItemSaveAs_Click);

            // 
            // itemContainer113
            // 
            this.itemContainer113.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer113.FixedSize = new System.Drawing.Size(50, 0);
            this.itemContainer113.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer113.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer113.Name = "itemContainer113";
            this.itemContainer113.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SaveUDM});
            // 
            // buttonItem_SaveUDM
            // 
            this.buttonItem_SaveUDM.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_SaveUDM.Image")));
            this.buttonItem_SaveUDM.ImagePaddingHorizontal = 20;
            this.buttonItem_SaveUDM.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_SaveUDM.Name = "buttonItem_SaveUDM";
            resources.ApplyResources(this.buttonItem_SaveUDM, "buttonItem_SaveUDM");
            this.buttonItem_SaveUDM.Click += new System.EventHandler(this.buttonItem_SaveUDM_Click);
            // 
            // itemContainer10
            // 
            this.itemContainer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer10.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemOutPutPLT});
            // 
            // buttonItemOutPutPLT
            // 
            this.buttonItemOutPutPLT.Image = global::JalraNex.Properties.Resources.导出PLT;
            this.buttonItemOutPutPLT.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemOutPutPLT.Name = "buttonItemOutPutPLT";
            resources.ApplyResources(this.buttonItemOutPutPLT, "buttonItemOutPutPLT");
            this.buttonItemOutPutPLT.Click += new System.EventHandler(this.buttonItemOutPutPLT_Click);
            // 
            // itemContainer60
            // 
            this.itemContainer60.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer60.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer60.Name = "itemContainer60";
            this.itemContainer60.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemInsetVectorImg});
            // 
            // buttonItemInsetVectorImg
            // 
            this.buttonItemInsetVectorImg.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemInsetVectorImg.Image")));
            this.buttonItemInsetVectorImg.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemInsetVectorImg.Name = "buttonItemInsetVectorImg";
            resources.ApplyResources(this.buttonItemInsetVectorImg, "buttonItemInsetVectorImg");
            this.buttonItemInsetVectorImg.Click += new System.EventHandler(this.buttonItemInsetVectorImg_Click);
            #endregion
            #region Ribbon[变换]
            // 
            // ribbonPanel3
            // 
            this.ribbonPanel3.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonPanel3.Controls.Add(this.ribbonBar_Modify);
            this.ribbonPanel3.Controls.Add(this.ribbonBar_Array);
            this.ribbonPanel3.Controls.Add(this.ribbonBar_Hatch);
            this.ribbonPanel3.Controls.Add(this.ribbonBar_changeElement);
            resources.ApplyResources(this.ribbonPanel3, "ribbonPanel3");
            this.ribbonPanel3.Name = "ribbonPanel3";
            this.ribbonPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // ribbonBar_Modify
            // 
            this.ribbonBar_Modify.AutoOverflowEnabled = true;
            this.ribbonBar_Modify.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Modify.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Modify.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_Modify, "ribbonBar_Modify");
            this.ribbonBar_Modify.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer96,
            this.itemContainer57, this.buttonItem_Scale});
            this.ribbonBar_Modify.Name = "ribbonBar_Modify";
            this.ribbonBar_Modify.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonBar_Modify.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Modify.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // itemContainer96
            // 
            this.itemContainer96.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer96.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer96.Name = "itemContainer96";
            this.itemContainer96.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonGroup,
            this.buttonUngroup});
            this.itemContainer96.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonGroup
            // 
            this.buttonGroup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonGroup.Image = global::JalraNex.Properties.Resources.群组16;
            this.buttonGroup.Name = "buttonGroup";
            resources.ApplyResources(this.buttonGroup, "buttonGroup");
            this.buttonGroup.Click += new System.EventHandler(this.buttonGroup_Click);
            // 
            // buttonUngroup
            // 
            this.buttonUngroup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonUngroup.Image = global::JalraNex.Properties.Resources.取消群组16;
            this.buttonUngroup.Name = "buttonUngroup";
            resources.ApplyResources(this.buttonUngroup, "buttonUngroup");
            this.buttonUngroup.Click += new System.EventHandler(this.buttonUngroup_Click);
            // 
            // itemContainer57
            // 
            this.itemContainer57.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer57.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer57.Name = "itemContainer57";
            this.itemContainer57.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonCombina,
            this.buttonItem_Explode});
            this.itemContainer57.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonCombina
            // 
            this.buttonCombina.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonCombina.Image = global::JalraNex.Properties.Resources.组合16;
            this.buttonCombina.Name = "buttonCombina";
            resources.ApplyResources(this.buttonCombina, "buttonCombina");
            this.buttonCombina.Click += new System.EventHandler(this.buttonCombina_Click);
            // 
            // buttonItem_Explode
            // 
            this.buttonItem_Explode.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Explode.Image = global::JalraNex.Properties.Resources.打散16;
            this.buttonItem_Explode.Name = "buttonItem_Explode";
            resources.ApplyResources(this.buttonItem_Explode, "buttonItem_Explode");
            this.buttonItem_Explode.Click += new System.EventHandler(this.buttonItem_Explode_Click_2);
            // 
            // buttonItem_Scale
            // 
            this.buttonItem_Scale.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Scale.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_Scale.Image")));
            this.buttonItem_Scale.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_Scale.Name = "buttonItem_Scale";
            resources.ApplyResources(this.buttonItem_Scale, "buttonItem_Scale");
            this.buttonItem_Scale.Click += new System.EventHandler(this.buttonItem_Scale_Click);
            // 
            // ribbonBar_Array
            // 
            this.ribbonBar_Array.AutoOverflowEnabled = true;
            this.ribbonBar_Array.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Array.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Array.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_Array, "ribbonBar_Array");
            this.ribbonBar_Array.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer24,
            this.itemContainer55});
            this.ribbonBar_Array.Name = "ribbonBar_Array";
            this.ribbonBar_Array.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonBar_Array.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Array.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // itemContainer24
            // 
            this.itemContainer24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer24.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer24.Name = "itemContainer24";
            this.itemContainer24.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonRectArray});
            // 
            // buttonRectArray
            // 
            this.buttonRectArray.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonRectArray.Image = global::JalraNex.Properties.Resources.矩形阵列;
            this.buttonRectArray.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonRectArray.Name = "buttonRectArray";
            resources.ApplyResources(this.buttonRectArray, "buttonRectArray");
            this.buttonRectArray.Click += new System.EventHandler(this.buttonRectArray_Click);
            // 
            // itemContainer55
            // 
            this.itemContainer55.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer55.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer55.Name = "itemContainer55";
            this.itemContainer55.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonPolyArray});
            // 
            // buttonPolyArray
            // 
            this.buttonPolyArray.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPolyArray.Image = global::JalraNex.Properties.Resources.圆形阵列;
            this.buttonPolyArray.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonPolyArray.Name = "buttonPolyArray";
            resources.ApplyResources(this.buttonPolyArray, "buttonPolyArray");
            this.buttonPolyArray.Click += new System.EventHandler(this.buttonPolyArray_Click);
            // 
            // ribbonBar_Hatch
            // 
            this.ribbonBar_Hatch.AutoOverflowEnabled = true;
            this.ribbonBar_Hatch.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Hatch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Hatch.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_Hatch, "ribbonBar_Hatch");
            this.ribbonBar_Hatch.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer44,
            this.itemContainer47,
            this.itemContainer48,
            this.itemContainer49});
            this.ribbonBar_Hatch.Name = "ribbonBar_Hatch";
            this.ribbonBar_Hatch.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)((DevComponents.DotNetBar.eDotNetBarStyle.Office2003 | DevComponents.DotNetBar.eDotNetBarStyle.Office2007)));
            this.ribbonBar_Hatch.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.ribbonBar_Hatch.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            // 
            // itemContainer44
            // 
            this.itemContainer44.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer44.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer44.Name = "itemContainer44";
            this.itemContainer44.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.button_LineHatch});
            // 
            // button_LineHatch
            // 
            this.button_LineHatch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.button_LineHatch.Image = global::JalraNex.Properties.Resources.线填充;
            this.button_LineHatch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button_LineHatch.Name = "button_LineHatch";
            resources.ApplyResources(this.button_LineHatch, "button_LineHatch");
            this.button_LineHatch.Click += new System.EventHandler(this.button_LineHatch_Click);
            // 
            // itemContainer47
            // 
            this.itemContainer47.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer47.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer47.Name = "itemContainer47";
            this.itemContainer47.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonOffsetHatch});
            // 
            // buttonOffsetHatch
            // 
            this.buttonOffsetHatch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonOffsetHatch.Image = global::JalraNex.Properties.Resources.偏置填充;
            this.buttonOffsetHatch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonOffsetHatch.Name = "buttonOffsetHatch";
            resources.ApplyResources(this.buttonOffsetHatch, "buttonOffsetHatch");
            this.buttonOffsetHatch.Click += new System.EventHandler(this.buttonOffsetHatch_Click);
            // 
            // itemContainer48
            // 
            this.itemContainer48.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer48.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer48.Name = "itemContainer48";
            this.itemContainer48.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonInOrOutOffsetHatch});
            // 
            // buttonInOrOutOffsetHatch
            // 
            this.buttonInOrOutOffsetHatch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonInOrOutOffsetHatch.Image = global::JalraNex.Properties.Resources.inout填充;
            this.buttonInOrOutOffsetHatch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonInOrOutOffsetHatch.Name = "buttonInOrOutOffsetHatch";
            resources.ApplyResources(this.buttonInOrOutOffsetHatch, "buttonInOrOutOffsetHatch");
            this.buttonInOrOutOffsetHatch.Click += new System.EventHandler(this.buttonInOrOutOffsetHatch_Click);
            // 
            // itemContainer49
            // 
            this.itemContainer49.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.itemContainer49.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer49.Name = "itemContainer49";
            this.itemContainer49.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonHelixHatch});
            // 
            // buttonHelixHatch
            // 
            this.buttonHelixHatch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonHelixHatch.Image = global::JalraNex.Properties.Resources.螺旋填充;
            #endregion
        }
    }
}

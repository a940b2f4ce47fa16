/*
 * Continues the main form's designer setup, building ribbon bars for flipping, help, user
 * accounts, grid, data and hardware settings and wiring their click handlers.
 */
using FenneLin;
using CalvaLio;
using HM_PropertyGridView;
using DrataTix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TCPLibrary;

namespace JalraNex
{
    /// <summary>
    /// 雕刻软件主框体
    /// </summary>
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {

        /// <summary>
        /// Text and layout come from the form's resource file, keyed by each item's name, and
        /// several items start hidden.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            // 
            // buttonHelixHatch
            // 
            this.buttonHelixHatch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonHelixHatch.Name = "buttonHelixHatch";
            resources.ApplyResources(this.buttonHelixHatch, "buttonHelixHatch");
            this.buttonHelixHatch.Click += new System.EventHandler(this.buttonHelixHatch_Click);
            // 
            // ribbonBar_changeElement
            // 
            this.ribbonBar_changeElement.AutoOverflowEnabled = true;
            this.ribbonBar_changeElement.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_changeElement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_changeElement.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_changeElement, "ribbonBar_changeElement");
            this.ribbonBar_changeElement.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer42,
            this.itemContainer43,
            this.itemContainer102,
            this.itemContainer103,
            this.itemContainer104,
            this.itemContainer105});
            this.ribbonBar_changeElement.Name = "ribbonBar_changeElement";
            this.ribbonBar_changeElement.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_changeElement.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_changeElement.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer42
            // 
            this.itemContainer42.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer42.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer42.Name = "itemContainer42";
            this.itemContainer42.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonMillor});
            this.itemContainer42.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.itemContainer42.Visible = false;
            // 
            // buttonMillor
            // 
            this.buttonMillor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonMillor.Image = global::JalraNex.Properties.Resources.镜像;
            this.buttonMillor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonMillor.Name = "buttonMillor";
            this.buttonMillor.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonDoFlipHorz,
            this.buttonDoFlipVert,
            this.buttonItem2,
            this.buttonItem13});
            resources.ApplyResources(this.buttonMillor, "buttonMillor");
            // 
            // buttonDoFlipHorz
            // 
            this.buttonDoFlipHorz.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonDoFlipHorz.Image = global::JalraNex.Properties.Resources.镜像y16;
            this.buttonDoFlipHorz.Name = "buttonDoFlipHorz";
            resources.ApplyResources(this.buttonDoFlipHorz, "buttonDoFlipHorz");
            this.buttonDoFlipHorz.Click += new System.EventHandler(this.buttonDoFlipHorz_Click);
            // 
            // buttonDoFlipVert
            // 
            this.buttonDoFlipVert.Image = global::JalraNex.Properties.Resources.jingxiangx16;
            this.buttonDoFlipVert.Name = "buttonDoFlipVert";
            resources.ApplyResources(this.buttonDoFlipVert, "buttonDoFlipVert");
            this.buttonDoFlipVert.Click += new System.EventHandler(this.buttonDoFlipVert_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Image = global::JalraNex.Properties.Resources.翻转y_161;
            this.buttonItem2.Name = "buttonItem2";
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            this.buttonItem2.Click += new System.EventHandler(this.buttonItem2_Click);
            // 
            // buttonItem13
            // 
            this.buttonItem13.Image = global::JalraNex.Properties.Resources.翻转x_161;
            this.buttonItem13.Name = "buttonItem13";
            resources.ApplyResources(this.buttonItem13, "buttonItem13");
            this.buttonItem13.Click += new System.EventHandler(this.buttonItem13_Click);
            // 
            // itemContainer43
            // 
            this.itemContainer43.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer43.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer43.Name = "itemContainer43";
            this.itemContainer43.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonMoveToOriginal});
            this.itemContainer43.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonMoveToOriginal
            // 
            this.buttonMoveToOriginal.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonMoveToOriginal.Image = global::JalraNex.Properties.Resources.移动到原点;
            this.buttonMoveToOriginal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonMoveToOriginal.Name = "buttonMoveToOriginal";
            resources.ApplyResources(this.buttonMoveToOriginal, "buttonMoveToOriginal");
            this.buttonMoveToOriginal.Click += new System.EventHandler(this.buttonMoveToOriginal_Click);
            // 
            // itemContainer102
            // 
            this.itemContainer102.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer102.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer102.Name = "itemContainer102";
            this.itemContainer102.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.button_DoFlipHorz});
            // 
            // button_DoFlipHorz
            // 
            this.button_DoFlipHorz.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.button_DoFlipHorz.Image = ((System.Drawing.Image)(resources.GetObject("button_DoFlipHorz.Image")));
            this.button_DoFlipHorz.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button_DoFlipHorz.Name = "button_DoFlipHorz";
            resources.ApplyResources(this.button_DoFlipHorz, "button_DoFlipHorz");
            this.button_DoFlipHorz.Click += new System.EventHandler(this.button_DoFlipHorz_Click);
            // 
            // itemContainer103
            // 
            this.itemContainer103.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer103.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer103.Name = "itemContainer103";
            this.itemContainer103.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.button_DoFlipVert});
            // 
            // button_DoFlipVert
            // 
            this.button_DoFlipVert.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.button_DoFlipVert.Image = ((System.Drawing.Image)(resources.GetObject("button_DoFlipVert.Image")));
            this.button_DoFlipVert.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button_DoFlipVert.Name = "button_DoFlipVert";
            resources.ApplyResources(this.button_DoFlipVert, "button_DoFlipVert");
            this.button_DoFlipVert.Click += new System.EventHandler(this.button_DoFlipVert_Click);
            // 
            // itemContainer104
            // 
            this.itemContainer104.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer104.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer104.Name = "itemContainer104";
            this.itemContainer104.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonHorizontalTurn});
            // 
            // buttonHorizontalTurn
            // 
            this.buttonHorizontalTurn.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonHorizontalTurn.Image = global::JalraNex.Properties.Resources.翻转y;
            this.buttonHorizontalTurn.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonHorizontalTurn.Name = "buttonHorizontalTurn";
            resources.ApplyResources(this.buttonHorizontalTurn, "buttonHorizontalTurn");
            this.buttonHorizontalTurn.Click += new System.EventHandler(this.buttonHorizontalTurn_Click);
            // 
            // itemContainer105
            // 
            this.itemContainer105.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer105.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer105.Name = "itemContainer105";
            this.itemContainer105.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonVerticalTurn});
            // 
            // buttonVerticalTurn
            // 
            this.buttonVerticalTurn.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonVerticalTurn.Image = global::JalraNex.Properties.Resources.翻转x;
            this.buttonVerticalTurn.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonVerticalTurn.Name = "buttonVerticalTurn";
            resources.ApplyResources(this.buttonVerticalTurn, "buttonVerticalTurn");
            this.buttonVerticalTurn.Click += new System.EventHandler(this.buttonVerticalTurn_Click);
            // 
            // ribbonPanel9
            // 
            this.ribbonPanel9.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel9.Controls.Add(this.ribbonBar_Help);
            resources.ApplyResources(this.ribbonPanel9, "ribbonPanel9");
            this.ribbonPanel9.Name = "ribbonPanel9";
            this.ribbonPanel9.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel9.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel9.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar_Help
            // 
            this.ribbonBar_Help.AutoOverflowEnabled = true;
            this.ribbonBar_Help.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_Help.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_Help.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_Help, "ribbonBar_Help");
            this.ribbonBar_Help.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer28,
            this.itemContainer109,
            this.itemContainer111});
            this.ribbonBar_Help.Name = "ribbonBar_Help";
            this.ribbonBar_Help.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_Help.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_Help.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer28
            // 
            this.itemContainer28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer28.Name = "itemContainer28";
            this.itemContainer28.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Register,
            this.buttonItem_UserGuide,
            this.buttonItem_About});
            // 
            // buttonItem_Register
            // 
            this.buttonItem_Register.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Register.Image = global::JalraNex.Properties.Resources.修改用户密码;
            this.buttonItem_Register.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_Register.Name = "buttonItem_Register";
            resources.ApplyResources(this.buttonItem_Register, "buttonItem_Register");
            this.buttonItem_Register.Visible = false;
            this.buttonItem_Register.Click += new System.EventHandler(this.buttonItem_Register_Click);
            // 
            // buttonItem_UserGuide
            // 
            this.buttonItem_UserGuide.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_UserGuide.Image = global::JalraNex.Properties.Resources.使用说明书;
            this.buttonItem_UserGuide.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_UserGuide.Name = "buttonItem_UserGuide";
            this.buttonItem_UserGuide.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_UserGuide, "buttonItem_UserGuide");
            this.buttonItem_UserGuide.Click += new System.EventHandler(this.buttonItem_UserGuide_Click);
            // 
            // buttonItem_About
            // 
            this.buttonItem_About.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_About.Image = global::JalraNex.Properties.Resources.关于;
            this.buttonItem_About.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_About.Name = "buttonItem_About";
            this.buttonItem_About.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_About, "buttonItem_About");
            this.buttonItem_About.Visible = false;
            this.buttonItem_About.Click += new System.EventHandler(this.buttonItem_About_Click);
            // 
            // itemContainer109
            // 
            this.itemContainer109.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer109.Name = "itemContainer109";
            this.itemContainer109.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem19_Version});
            this.itemContainer109.Visible = false;
            // 
            // buttonItem19_Version
            // 
            this.buttonItem19_Version.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem19_Version.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem19_Version.Image")));
            this.buttonItem19_Version.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem19_Version.Name = "buttonItem19_Version";
            this.buttonItem19_Version.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem19_Version, "buttonItem19_Version");
            this.buttonItem19_Version.Click += new System.EventHandler(this.buttonItem19_Version_Click);
            // 
            // itemContainer111
            // 
            this.itemContainer111.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer111.Name = "itemContainer111";
            this.itemContainer111.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_CardVision});
            // 
            // buttonItem_CardVision
            // 
            this.buttonItem_CardVision.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_CardVision.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_CardVision.Image")));
            this.buttonItem_CardVision.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_CardVision.Name = "buttonItem_CardVision";
            this.buttonItem_CardVision.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_CardVision, "buttonItem_CardVision");
            this.buttonItem_CardVision.Click += new System.EventHandler(this.buttonItem_CardVision_Click);
            // 
            // ribbonPanel7
            // 
            this.ribbonPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel7.Controls.Add(this.ribbonBar_ChangePsd);
            this.ribbonPanel7.Controls.Add(this.ribbonBar_SetAuthority);
            this.ribbonPanel7.Controls.Add(this.ribbonBar_ChangeUser);
            resources.ApplyResources(this.ribbonPanel7, "ribbonPanel7");
            this.ribbonPanel7.Name = "ribbonPanel7";
            this.ribbonPanel7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel7.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel7.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar_ChangePsd
            // 
            this.ribbonBar_ChangePsd.AutoOverflowEnabled = true;
            this.ribbonBar_ChangePsd.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ChangePsd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ChangePsd.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_ChangePsd, "ribbonBar_ChangePsd");
            this.ribbonBar_ChangePsd.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer29});
            this.ribbonBar_ChangePsd.Name = "ribbonBar_ChangePsd";
            this.ribbonBar_ChangePsd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_ChangePsd.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ChangePsd.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer29
            // 
            this.itemContainer29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer29.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer29.MultiLine = true;
            this.itemContainer29.Name = "itemContainer29";
            this.itemContainer29.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRegistration,
            this.btnDeleteUser});
            // 
            // btnRegistration
            // 
            this.btnRegistration.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRegistration.Image = global::JalraNex.Properties.Resources.注册用户;
            this.btnRegistration.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnRegistration.Name = "btnRegistration";
            resources.ApplyResources(this.btnRegistration, "btnRegistration");
            this.btnRegistration.Click += new System.EventHandler(this.btnRegistration_Click);
            // 
            // btnDeleteUser
            // 
            this.btnDeleteUser.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDeleteUser.Image = global::JalraNex.Properties.Resources.删除用户;
            this.btnDeleteUser.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnDeleteUser.Name = "btnDeleteUser";
            resources.ApplyResources(this.btnDeleteUser, "btnDeleteUser");
            this.btnDeleteUser.Visible = false;
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // 
            // ribbonBar_SetAuthority
            // 
            this.ribbonBar_SetAuthority.AutoOverflowEnabled = true;
            this.ribbonBar_SetAuthority.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_SetAuthority.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_SetAuthority.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_SetAuthority, "ribbonBar_SetAuthority");
            this.ribbonBar_SetAuthority.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer26});
            this.ribbonBar_SetAuthority.Name = "ribbonBar_SetAuthority";
            this.ribbonBar_SetAuthority.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_SetAuthority.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_SetAuthority.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer26
            // 
            this.itemContainer26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer26.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer26.MultiLine = true;
            this.itemContainer26.Name = "itemContainer26";
            this.itemContainer26.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SetComUserPower,
            this.btnChangePwd});
            // 
            // buttonItem_SetComUserPower
            // 
            this.buttonItem_SetComUserPower.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SetComUserPower.Image = global::JalraNex.Properties.Resources.用户权限设置;
            this.buttonItem_SetComUserPower.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_SetComUserPower.Name = "buttonItem_SetComUserPower";
            resources.ApplyResources(this.buttonItem_SetComUserPower, "buttonItem_SetComUserPower");
            this.buttonItem_SetComUserPower.Click += new System.EventHandler(this.buttonItem_SetComUserPower_Click);
            // 
            // btnChangePwd
            // 
            this.btnChangePwd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnChangePwd.Image = global::JalraNex.Properties.Resources.修改用户密码;
            this.btnChangePwd.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnChangePwd.Name = "btnChangePwd";
            resources.ApplyResources(this.btnChangePwd, "btnChangePwd");
            this.btnChangePwd.Click += new System.EventHandler(this.btnChangePwd_Click);
            // 
            // ribbonBar_ChangeUser
            // 
            this.ribbonBar_ChangeUser.AutoOverflowEnabled = true;
            this.ribbonBar_ChangeUser.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ChangeUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ChangeUser.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_ChangeUser, "ribbonBar_ChangeUser");
            this.ribbonBar_ChangeUser.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer25});
            this.ribbonBar_ChangeUser.Name = "ribbonBar_ChangeUser";
            this.ribbonBar_ChangeUser.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_ChangeUser.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_ChangeUser.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer25
            // 
            this.itemContainer25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer25.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer25.MultiLine = true;
            this.itemContainer25.Name = "itemContainer25";
            this.itemContainer25.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ChangeToCommonUser,
            this.buttonItem_ChangeToDebugUser});
            // 
            // buttonItem_ChangeToCommonUser
            // 
            this.buttonItem_ChangeToCommonUser.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_ChangeToCommonUser.Image = global::JalraNex.Properties.Resources.切换用户;
            this.buttonItem_ChangeToCommonUser.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_ChangeToCommonUser.Name = "buttonItem_ChangeToCommonUser";
            resources.ApplyResources(this.buttonItem_ChangeToCommonUser, "buttonItem_ChangeToCommonUser");
            this.buttonItem_ChangeToCommonUser.Click += new System.EventHandler(this.buttonItem_ChangeToCommonUser_Click);
            // 
            // buttonItem_ChangeToDebugUser
            // 
            this.buttonItem_ChangeToDebugUser.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_ChangeToDebugUser.Image = global::JalraNex.Properties.Resources.注销登录;
            this.buttonItem_ChangeToDebugUser.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_ChangeToDebugUser.Name = "buttonItem_ChangeToDebugUser";
            resources.ApplyResources(this.buttonItem_ChangeToDebugUser, "buttonItem_ChangeToDebugUser");
            this.buttonItem_ChangeToDebugUser.Click += new System.EventHandler(this.buttonItem_ChangeToDebugUser_Click);
            // 
            // ribbonPanel5
            // 
            this.ribbonPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel5.Controls.Add(this.ribbonBar7);
            this.ribbonPanel5.Controls.Add(this.ribbonBar_Grid);
            this.ribbonPanel5.Controls.Add(this.ribbonBar3);
            this.ribbonPanel5.Controls.Add(this.ribbonBar2);
            this.ribbonPanel5.Controls.Add(this.ribbonBar1);
            this.ribbonPanel5.Controls.Add(this.ribbonBar_HardwareConfig);
            resources.ApplyResources(this.ribbonPanel5, "ribbonPanel5");
            this.ribbonPanel5.Name = "ribbonPanel5";
            this.ribbonPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar7
            // 
            this.ribbonBar7.AutoOverflowEnabled = true;
            this.ribbonBar7.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar7.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar7, "ribbonBar7");
            this.ribbonBar7.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer115});
            this.ribbonBar7.Name = "ribbonBar7";
            this.ribbonBar7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar7.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer115
            // 
            this.itemContainer115.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer115.Name = "itemContainer115";
            this.itemContainer115.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_UserLogin});
            // 
            // buttonItem_UserLogin
            // 
            this.buttonItem_UserLogin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_UserLogin.Image = global::JalraNex.Properties.Resources.User;
            this.buttonItem_UserLogin.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_UserLogin.Name = "buttonItem_UserLogin";
            this.buttonItem_UserLogin.PopupWidth = 230;
            this.buttonItem_UserLogin.SubItemsExpandWidth = 15;
            resources.ApplyResources(this.buttonItem_UserLogin, "buttonItem_UserLogin");
            this.buttonItem_UserLogin.Click += new System.EventHandler(this.buttonItem_UserLogin_Click);
            // 
            // ribbonBar_Grid
            // 
            this.ribbonBar_Grid.AutoOverflowEnabled = true;
            this.ribbonBar_Grid.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_Grid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_Grid.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_Grid, "ribbonBar_Grid");
            this.ribbonBar_Grid.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer16});
            this.ribbonBar_Grid.Name = "ribbonBar_Grid";
            this.ribbonBar_Grid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_Grid.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_Grid.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer16
            // 
            this.itemContainer16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer16.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer16.MultiLine = true;
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_NoGrid,
            this.buttonItem_dotGrid,
            this.buttonItem_LineGrid});
            // 
            // buttonItem_NoGrid
            // 
            this.buttonItem_NoGrid.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_NoGrid.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_NoGrid.Image")));
            this.buttonItem_NoGrid.Name = "buttonItem_NoGrid";
            resources.ApplyResources(this.buttonItem_NoGrid, "buttonItem_NoGrid");
            this.buttonItem_NoGrid.Click += new System.EventHandler(this.buttonItem_NoGrid_Click);
            // 
            // buttonItem_dotGrid
            // 
            this.buttonItem_dotGrid.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_dotGrid.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_dotGrid.Image")));
            this.buttonItem_dotGrid.Name = "buttonItem_dotGrid";
            resources.ApplyResources(this.buttonItem_dotGrid, "buttonItem_dotGrid");
            this.buttonItem_dotGrid.Click += new System.EventHandler(this.buttonItem_dotGrid_Click);
            // 
            // buttonItem_LineGrid
            // 
            this.buttonItem_LineGrid.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_LineGrid.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_LineGrid.Image")));
            this.buttonItem_LineGrid.Name = "buttonItem_LineGrid";
            resources.ApplyResources(this.buttonItem_LineGrid, "buttonItem_LineGrid");
            this.buttonItem_LineGrid.Click += new System.EventHandler(this.buttonItem_LineGrid_Click);
            // 
            // ribbonBar3
            // 
            this.ribbonBar3.AutoOverflowEnabled = true;
            this.ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar3, "ribbonBar3");
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer56});
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer56
            // 
            this.itemContainer56.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer56.Name = "itemContainer56";
            this.itemContainer56.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SerialPortSet});
            // 
            // buttonItem_SerialPortSet
            // 
            this.buttonItem_SerialPortSet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SerialPortSet.Image = global::JalraNex.Properties.Resources.串口设置;
            this.buttonItem_SerialPortSet.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_SerialPortSet.Name = "buttonItem_SerialPortSet";
            this.buttonItem_SerialPortSet.PopupWidth = 230;
            this.buttonItem_SerialPortSet.SubItemsExpandWidth = 15;
            resources.ApplyResources(this.buttonItem_SerialPortSet, "buttonItem_SerialPortSet");
            this.buttonItem_SerialPortSet.Click += new System.EventHandler(this.buttonItem_SerialPortSet_Click);
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.AutoOverflowEnabled = true;
            this.ribbonBar2.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar2, "ribbonBar2");
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer50,
            this.itemContainer52,
            this.itemContainer53,
            this.itemContainer58});
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer50
            // 
            this.itemContainer50.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer50.Name = "itemContainer50";
            this.itemContainer50.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_DataSoureSet});
            this.itemContainer50.Visible = false;
            // 
            // buttonItem_DataSoureSet
            // 
            this.buttonItem_DataSoureSet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_DataSoureSet.Image = global::JalraNex.Properties.Resources.DatabaseSqlServer;
            this.buttonItem_DataSoureSet.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_DataSoureSet.Name = "buttonItem_DataSoureSet";
            resources.ApplyResources(this.buttonItem_DataSoureSet, "buttonItem_DataSoureSet");
            this.buttonItem_DataSoureSet.Click += new System.EventHandler(this.buttonItem_DataSoureSet_Click);
            // 
            // itemContainer52
            // 
            this.itemContainer52.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer52.Name = "itemContainer52";
            this.itemContainer52.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_DataBaseLoad});
            // 
            // buttonItem_DataBaseLoad
            // 
            this.buttonItem_DataBaseLoad.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_DataBaseLoad.Image = global::JalraNex.Properties.Resources.数据库导入;
            this.buttonItem_DataBaseLoad.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_DataBaseLoad.Name = "buttonItem_DataBaseLoad";
            resources.ApplyResources(this.buttonItem_DataBaseLoad, "buttonItem_DataBaseLoad");
            this.buttonItem_DataBaseLoad.Click += new System.EventHandler(this.buttonItem_DataBaseLoad_Click);
            // 
            // itemContainer53
            // 
            this.itemContainer53.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer53.Name = "itemContainer53";
            this.itemContainer53.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_DataBaseSelect});
            // 
            // buttonItem_DataBaseSelect
            // 
            this.buttonItem_DataBaseSelect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_DataBaseSelect.Image = global::JalraNex.Properties.Resources.数据库查询;
            this.buttonItem_DataBaseSelect.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_DataBaseSelect.Name = "buttonItem_DataBaseSelect";
            resources.ApplyResources(this.buttonItem_DataBaseSelect, "buttonItem_DataBaseSelect");
            this.buttonItem_DataBaseSelect.Click += new System.EventHandler(this.buttonItem_DataBaseSelect_Click);
            // 
            // itemContainer58
            // 
            this.itemContainer58.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer58.Name = "itemContainer58";
            this.itemContainer58.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_dataManage});
            // 
            // buttonItem_dataManage
            // 
            this.buttonItem_dataManage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_dataManage.Image = global::JalraNex.Properties.Resources.数据库管理;
            this.buttonItem_dataManage.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_dataManage.Name = "buttonItem_dataManage";
            resources.ApplyResources(this.buttonItem_dataManage, "buttonItem_dataManage");
            this.buttonItem_dataManage.Click += new System.EventHandler(this.buttonItem_dataManage_Click);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer9,
            this.itemContainer31});
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer9
            // 
            this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_NetConfig});
            // 
            // buttonItem_NetConfig
            // 
            this.buttonItem_NetConfig.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_NetConfig.Image = global::JalraNex.Properties.Resources.网络设置;
            this.buttonItem_NetConfig.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_NetConfig.Name = "buttonItem_NetConfig";
            resources.ApplyResources(this.buttonItem_NetConfig, "buttonItem_NetConfig");
            this.buttonItem_NetConfig.Click += new System.EventHandler(this.buttonItem_NetConfig_Click);
            // 
            // itemContainer31
            // 
            this.itemContainer31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer31.Name = "itemContainer31";
            this.itemContainer31.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_NetConnect});
            // 
            // buttonItem_NetConnect
            // 
            this.buttonItem_NetConnect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_NetConnect.Image = global::JalraNex.Properties.Resources.网络链接;
            this.buttonItem_NetConnect.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_NetConnect.Name = "buttonItem_NetConnect";
            resources.ApplyResources(this.buttonItem_NetConnect, "buttonItem_NetConnect");
            this.buttonItem_NetConnect.Click += new System.EventHandler(this.buttonItem_NetConnect_Click);
            // 
            // ribbonBar_HardwareConfig
            // 
            this.ribbonBar_HardwareConfig.AutoOverflowEnabled = true;
            this.ribbonBar_HardwareConfig.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_HardwareConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_HardwareConfig.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_HardwareConfig, "ribbonBar_HardwareConfig");
            this.ribbonBar_HardwareConfig.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer112,
            this.itemContainer27,
            this.itemContainer38,
            this.itemContainer39,
            this.itemContainer_Vision,
            this.itemContainer108,
            this.buttonItem_25Adjust,
            this.itemContainer110,
            this.itemContainer106});
            this.ribbonBar_HardwareConfig.MaximumOverflowTextLength = 30;
            this.ribbonBar_HardwareConfig.Name = "ribbonBar_HardwareConfig";
            this.ribbonBar_HardwareConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar_HardwareConfig.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_HardwareConfig.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer112
            // 
            this.itemContainer112.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer112.Name = "itemContainer112";
            this.itemContainer112.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_SystemSetting});
            // 
            // buttonItem_SystemSetting
            // 
            this.buttonItem_SystemSetting.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_SystemSetting.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_SystemSetting.Image")));
            this.buttonItem_SystemSetting.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_SystemSetting.Name = "buttonItem_SystemSetting";
            this.buttonItem_SystemSetting.PopupWidth = 230;
            this.buttonItem_SystemSetting.SubItemsExpandWidth = 15;
            resources.ApplyResources(this.buttonItem_SystemSetting, "buttonItem_SystemSetting");
            this.buttonItem_SystemSetting.Click += new System.EventHandler(this.buttonItem_SystemSetting_Click);
            // 
            // itemContainer27
            // 
            this.itemContainer27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer27.Name = "itemContainer27";
            this.itemContainer27.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAdjustSet});
            // 
            // buttonAdjustSet
            // 
            this.buttonAdjustSet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAdjustSet.Image = global::JalraNex.Properties.Resources.校正设置;
            this.buttonAdjustSet.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAdjustSet.Name = "buttonAdjustSet";
            resources.ApplyResources(this.buttonAdjustSet, "buttonAdjustSet");
            this.buttonAdjustSet.Click += new System.EventHandler(this.buttonAdjustSet_Click);
            // 
            // itemContainer38
            // 
            this.itemContainer38.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer38.Name = "itemContainer38";
            this.itemContainer38.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem3});
            // 
            // buttonItem3
            // 
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.Image = global::JalraNex.Properties.Resources.灰度;
            this.buttonItem3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem3.Name = "buttonItem3";
            resources.ApplyResources(this.buttonItem3, "buttonItem3");
            this.buttonItem3.Click += new System.EventHandler(this.buttonItem3_Click_1);
            // 
            // itemContainer39
            // 
            this.itemContainer39.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer39.Name = "itemContainer39";
            this.itemContainer39.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem5});
            // 
            // buttonItem5
            // 
            this.buttonItem5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem5.Image = global::JalraNex.Properties.Resources.GroupColorModeSetting;
            this.buttonItem5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem5.Name = "buttonItem5";
            resources.ApplyResources(this.buttonItem5, "buttonItem5");
            this.buttonItem5.Click += new System.EventHandler(this.buttonItem5_Click);
            // 
            // itemContainer_Vision
            // 
            this.itemContainer_Vision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer_Vision.Name = "itemContainer_Vision";
            this.itemContainer_Vision.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_CameraChoose});
            // 
            // buttonItem_CameraChoose
            // 
            this.buttonItem_CameraChoose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_CameraChoose.Image = global::JalraNex.Properties.Resources.相机;
            this.buttonItem_CameraChoose.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_CameraChoose.Name = "buttonItem_CameraChoose";
            this.buttonItem_CameraChoose.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ConnectCamera,
            this.buttonItem_VisionParameterSetting,
            this.buttonItem_CloseCamera,
            this.checkBoxItem_SavePic});
            resources.ApplyResources(this.buttonItem_CameraChoose, "buttonItem_CameraChoose");
            this.buttonItem_CameraChoose.Visible = false;
            // 
            // buttonItem_ConnectCamera
            // 
            this.buttonItem_ConnectCamera.Image = global::JalraNex.Properties.Resources.连接相机16;
            this.buttonItem_ConnectCamera.Name = "buttonItem_ConnectCamera";
            resources.ApplyResources(this.buttonItem_ConnectCamera, "buttonItem_ConnectCamera");
            this.buttonItem_ConnectCamera.Click += new System.EventHandler(this.buttonItem_ConnectCamera_Click);
            // 
            // buttonItem_VisionParameterSetting
            // 
            this.buttonItem_VisionParameterSetting.Image = global::JalraNex.Properties.Resources.视觉参数设216;
            this.buttonItem_VisionParameterSetting.Name = "buttonItem_VisionParameterSetting";
            resources.ApplyResources(this.buttonItem_VisionParameterSetting, "buttonItem_VisionParameterSetting");
            this.buttonItem_VisionParameterSetting.Click += new System.EventHandler(this.buttonItem_VisionParameterSetting_Click);
            // 
            // buttonItem_CloseCamera
            // 
            this.buttonItem_CloseCamera.Image = global::JalraNex.Properties.Resources.断开相机16;
            this.buttonItem_CloseCamera.Name = "buttonItem_CloseCamera";
            resources.ApplyResources(this.buttonItem_CloseCamera, "buttonItem_CloseCamera");
            this.buttonItem_CloseCamera.Click += new System.EventHandler(this.buttonItem_CloseCamera_Click);
            // 
            // checkBoxItem_SavePic
            // 
            this.checkBoxItem_SavePic.Name = "checkBoxItem_SavePic";
            resources.ApplyResources(this.checkBoxItem_SavePic, "checkBoxItem_SavePic");
            this.checkBoxItem_SavePic.Click += new System.EventHandler(this.checkBoxItem_SavePic_Click);
            // 
            // itemContainer108
            // 
            this.itemContainer108.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer108.Name = "itemContainer108";
            this.itemContainer108.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_3DAdjust});
            // 
            // buttonItem_3DAdjust
            // 
            this.buttonItem_3DAdjust.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_3DAdjust.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_3DAdjust.Image")));
            this.buttonItem_3DAdjust.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_3DAdjust.Name = "buttonItem_3DAdjust";
            resources.ApplyResources(this.buttonItem_3DAdjust, "buttonItem_3DAdjust");
            this.buttonItem_3DAdjust.Click += new System.EventHandler(this.buttonItem_3DAdjust_Click);
            // 
            // buttonItem_25Adjust
            // 
            this.buttonItem_25Adjust.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_25Adjust.Image")));
            this.buttonItem_25Adjust.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_25Adjust.Name = "buttonItem_25Adjust";
            this.buttonItem_25Adjust.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem_25Adjust, "buttonItem_25Adjust");
            this.buttonItem_25Adjust.Click += new System.EventHandler(this.buttonItem_25Adjust_Click);
            // 
            // itemContainer110
            // 
            this.itemContainer110.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer110.Name = "itemContainer110";
            this.itemContainer110.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem14_IO});
            // 
            // buttonItem14_IO
            // 
            this.buttonItem14_IO.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem14_IO.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem14_IO.Image")));
            this.buttonItem14_IO.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem14_IO.Name = "buttonItem14_IO";
            resources.ApplyResources(this.buttonItem14_IO, "buttonItem14_IO");
            this.buttonItem14_IO.Click += new System.EventHandler(this.buttonItem14_IO_Click);
            // 
            // itemContainer106
            // 
            this.itemContainer106.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer106.Name = "itemContainer106";
            this.itemContainer106.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Soild});
            // 
            // buttonItem_Soild
            // 
            this.buttonItem_Soild.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_Soild.Image = global::JalraNex.Properties.Resources.灰度;
            this.buttonItem_Soild.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem_Soild.Name = "buttonItem_Soild";
            resources.ApplyResources(this.buttonItem_Soild, "buttonItem_Soild");
            this.buttonItem_Soild.Click += new System.EventHandler(this.buttonItem_Soild_Click);
            // 
            // ribbonPanel4
            // 
            this.ribbonPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel4.Controls.Add(this.ribbonBar_SameDistribute);
            this.ribbonPanel4.Controls.Add(this.ribbonBar_VDistribute);
            this.ribbonPanel4.Controls.Add(this.ribbonBar_HDistribute);
            this.ribbonPanel4.Controls.Add(this.ribbonBar_AdjustSize);
            this.ribbonPanel4.Controls.Add(this.ribbonBar_AlignStyle);
            resources.ApplyResources(this.ribbonPanel4, "ribbonPanel4");
            this.ribbonPanel4.Name = "ribbonPanel4";
            this.ribbonPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar_SameDistribute
            // 
            this.ribbonBar_SameDistribute.AutoOverflowEnabled = true;
            this.ribbonBar_SameDistribute.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_SameDistribute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar_SameDistribute.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar_SameDistribute, "ribbonBar_SameDistribute");
        }
    }
}

namespace DrataTix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrataTix.UserControl_ZoomView));
            this.panel_Unit = new System.Windows.Forms.Panel();
            this.contextMenuStrip_Operate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Cut_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Copy_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Paste_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Select_All_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Delete_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Cannel_Group_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Move_To_Origin_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Jump_Num_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LayerSetting_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MarkingOrder_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LeftToRightMark = new System.Windows.Forms.ToolStripMenuItem();
            this.RightToLeftMark = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_default = new System.Windows.Forms.ToolStripMenuItem();
            this.ConventToPLT_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_TextEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_barcodeEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ConventToText = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_MapPos = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_EditPointClosed = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_PolylineConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_reName = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DotEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip_DotToPoly = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip_DotToPolygon = new System.Windows.Forms.ToolStripMenuItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_Default = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_GuidTeach = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_PointEdit = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertPoint = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertLine = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertCircle = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertArc2D = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem__InsertArc2DCw = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_ellipse = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertRegularPolygon = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertRectangle2D = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertPolyGon = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertPolyLine = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertCurve = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertBezier = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertText2D = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertVectorImg = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertBmp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertGrid = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertBarCode = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_InsertSpiral = new DevComponents.DotNetBar.ButtonItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.buttonItem_Timer = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_IO_Output = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_IO_Input = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Hantch = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_AddTemplate = new DevComponents.DotNetBar.ButtonItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip_NodeEdit = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Connect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Split = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Line = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Curve = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Sharp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Smooth = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Closed = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SetFirstPoint = new System.Windows.Forms.ToolStripButton();
            this.pictureBox_VerRuler = new System.Windows.Forms.PictureBox();
            this.pictureBox_HorRuler = new System.Windows.Forms.PictureBox();
            this.pictureBox_Canvas = new System.Windows.Forms.PictureBox();
            this.openFileDialogEx1 = new WindowsFormsApplication1.OpenFileDialogEx();
            this.contextMenuStrip_Operate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.toolStrip_NodeEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VerRuler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HorRuler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Canvas)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Unit
            // 
            resources.ApplyResources(this.panel_Unit, "panel_Unit");
            this.panel_Unit.BackColor = System.Drawing.Color.White;
            this.panel_Unit.Name = "panel_Unit";
            this.panel_Unit.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Unit_Paint);
            this.panel_Unit.DoubleClick += new System.EventHandler(this.panel_Unit_DoubleClick);
            this.panel_Unit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_Unit_MouseDown);
            // 
            // contextMenuStrip_Operate
            // 
            resources.ApplyResources(this.contextMenuStrip_Operate, "contextMenuStrip_Operate");
            this.contextMenuStrip_Operate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Cut_ToolStripMenuItem,
            this.Copy_ToolStripMenuItem,
            this.Paste_ToolStripMenuItem,
            this.Select_All_ToolStripMenuItem,
            this.Delete_ToolStripMenuItem,
            this.Group_ToolStripMenuItem,
            this.Cannel_Group_ToolStripMenuItem,
            this.Move_To_Origin_ToolStripMenuItem,
            this.Jump_Num_ToolStripMenuItem,
            this.LayerSetting_ToolStripMenuItem,
            this.MarkingOrder_ToolStripMenuItem,
            this.ConventToPLT_ToolStripMenuItem,
            this.ToolStripMenuItem_TextEdit,
            this.ToolStripMenuItem_barcodeEdit,
            this.ToolStripMenuItem_ConventToText,
            this.ToolStripMenuItem_MapPos,
            this.ToolStripMenuItem_EditPointClosed,
            this.ToolStripMenuItem_PolylineConnect,
            this.ToolStripMenuItem_reName,
            this.ToolStripMenuItem_DotEdit});
            this.contextMenuStrip_Operate.Name = "contextMenuStrip_Operate";
            this.contextMenuStrip_Operate.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Operate_Opening);
            // 
            // Cut_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Cut_ToolStripMenuItem, "Cut_ToolStripMenuItem");
            this.Cut_ToolStripMenuItem.Name = "Cut_ToolStripMenuItem";
            this.Cut_ToolStripMenuItem.Click += new System.EventHandler(this.Cut_ToolStripMenuItem_Click);
            // 
            // Copy_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Copy_ToolStripMenuItem, "Copy_ToolStripMenuItem");
            this.Copy_ToolStripMenuItem.Name = "Copy_ToolStripMenuItem";
            this.Copy_ToolStripMenuItem.Click += new System.EventHandler(this.Copy_ToolStripMenuItem_Click);
            // 
            // Paste_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Paste_ToolStripMenuItem, "Paste_ToolStripMenuItem");
            this.Paste_ToolStripMenuItem.Name = "Paste_ToolStripMenuItem";
            this.Paste_ToolStripMenuItem.Click += new System.EventHandler(this.Paste_ToolStripMenuItem_Click);
            // 
            // Select_All_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Select_All_ToolStripMenuItem, "Select_All_ToolStripMenuItem");
            this.Select_All_ToolStripMenuItem.Name = "Select_All_ToolStripMenuItem";
            this.Select_All_ToolStripMenuItem.Click += new System.EventHandler(this.Select_All_ToolStripMenuItem_Click);
            // 
            // Delete_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Delete_ToolStripMenuItem, "Delete_ToolStripMenuItem");
            this.Delete_ToolStripMenuItem.Name = "Delete_ToolStripMenuItem";
            this.Delete_ToolStripMenuItem.Click += new System.EventHandler(this.Delete_ToolStripMenuItem_Click);
            // 
            // Group_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Group_ToolStripMenuItem, "Group_ToolStripMenuItem");
            this.Group_ToolStripMenuItem.Name = "Group_ToolStripMenuItem";
            this.Group_ToolStripMenuItem.Click += new System.EventHandler(this.Group_ToolStripMenuItem_Click);
            // 
            // Cannel_Group_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Cannel_Group_ToolStripMenuItem, "Cannel_Group_ToolStripMenuItem");
            this.Cannel_Group_ToolStripMenuItem.Name = "Cannel_Group_ToolStripMenuItem";
            this.Cannel_Group_ToolStripMenuItem.Click += new System.EventHandler(this.Cannel_Group_ToolStripMenuItem_Click);
            // 
            // Move_To_Origin_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Move_To_Origin_ToolStripMenuItem, "Move_To_Origin_ToolStripMenuItem");
            this.Move_To_Origin_ToolStripMenuItem.Name = "Move_To_Origin_ToolStripMenuItem";
            this.Move_To_Origin_ToolStripMenuItem.Click += new System.EventHandler(this.Move_To_Origin_ToolStripMenuItem_Click);
            // 
            // Jump_Num_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Jump_Num_ToolStripMenuItem, "Jump_Num_ToolStripMenuItem");
            this.Jump_Num_ToolStripMenuItem.Name = "Jump_Num_ToolStripMenuItem";
            this.Jump_Num_ToolStripMenuItem.Click += new System.EventHandler(this.Jump_Num_ToolStripMenuItem_Click);
            // 
            // LayerSetting_ToolStripMenuItem
            // 
            resources.ApplyResources(this.LayerSetting_ToolStripMenuItem, "LayerSetting_ToolStripMenuItem");
            this.LayerSetting_ToolStripMenuItem.Name = "LayerSetting_ToolStripMenuItem";
            this.LayerSetting_ToolStripMenuItem.Click += new System.EventHandler(this.LayerSetting_ToolStripMenuItem_Click);
            // 
            // MarkingOrder_ToolStripMenuItem
            // 
            resources.ApplyResources(this.MarkingOrder_ToolStripMenuItem, "MarkingOrder_ToolStripMenuItem");
            this.MarkingOrder_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LeftToRightMark,
            this.RightToLeftMark,
            this.ToolStripMenuItem_default});
            this.MarkingOrder_ToolStripMenuItem.Name = "MarkingOrder_ToolStripMenuItem";
            // 
            // LeftToRightMark
            // 
            resources.ApplyResources(this.LeftToRightMark, "LeftToRightMark");
            this.LeftToRightMark.Name = "LeftToRightMark";
            this.LeftToRightMark.Click += new System.EventHandler(this.LeftToRightMark_Click);
            // 
            // RightToLeftMark
            // 
            resources.ApplyResources(this.RightToLeftMark, "RightToLeftMark");
            this.RightToLeftMark.Name = "RightToLeftMark";
            this.RightToLeftMark.Click += new System.EventHandler(this.RightToLeftMark_Click);
            // 
            // ToolStripMenuItem_default
            // 
            resources.ApplyResources(this.ToolStripMenuItem_default, "ToolStripMenuItem_default");
            this.ToolStripMenuItem_default.Name = "ToolStripMenuItem_default";
            this.ToolStripMenuItem_default.Click += new System.EventHandler(this.ToolStripMenuItem_default_Click);
            // 
            // ConventToPLT_ToolStripMenuItem
            // 
            resources.ApplyResources(this.ConventToPLT_ToolStripMenuItem, "ConventToPLT_ToolStripMenuItem");
            this.ConventToPLT_ToolStripMenuItem.Name = "ConventToPLT_ToolStripMenuItem";
            this.ConventToPLT_ToolStripMenuItem.Click += new System.EventHandler(this.ConventToPLT_ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_TextEdit
            // 
            resources.ApplyResources(this.ToolStripMenuItem_TextEdit, "ToolStripMenuItem_TextEdit");
            this.ToolStripMenuItem_TextEdit.Name = "ToolStripMenuItem_TextEdit";
            this.ToolStripMenuItem_TextEdit.Click += new System.EventHandler(this.ToolStripMenuItem_TextEdit_Click);
            // 
            // ToolStripMenuItem_barcodeEdit
            // 
            resources.ApplyResources(this.ToolStripMenuItem_barcodeEdit, "ToolStripMenuItem_barcodeEdit");
            this.ToolStripMenuItem_barcodeEdit.Name = "ToolStripMenuItem_barcodeEdit";
            this.ToolStripMenuItem_barcodeEdit.Click += new System.EventHandler(this.ToolStripMenuItem_barcodeEdit_Click);
            // 
            // ToolStripMenuItem_ConventToText
            // 
            resources.ApplyResources(this.ToolStripMenuItem_ConventToText, "ToolStripMenuItem_ConventToText");
            this.ToolStripMenuItem_ConventToText.Name = "ToolStripMenuItem_ConventToText";
            this.ToolStripMenuItem_ConventToText.Click += new System.EventHandler(this.ToolStripMenuItem_ConventToText_Click);
            // 
            // ToolStripMenuItem_MapPos
            // 
            resources.ApplyResources(this.ToolStripMenuItem_MapPos, "ToolStripMenuItem_MapPos");
            this.ToolStripMenuItem_MapPos.Name = "ToolStripMenuItem_MapPos";
            this.ToolStripMenuItem_MapPos.Click += new System.EventHandler(this.ToolStripMenuItem_MapPos_Click);
            // 
            // ToolStripMenuItem_EditPointClosed
            // 
            resources.ApplyResources(this.ToolStripMenuItem_EditPointClosed, "ToolStripMenuItem_EditPointClosed");
            this.ToolStripMenuItem_EditPointClosed.Name = "ToolStripMenuItem_EditPointClosed";
            this.ToolStripMenuItem_EditPointClosed.Click += new System.EventHandler(this.ToolStripMenuItem_EditPointClosed_Click);
            // 
            // ToolStripMenuItem_PolylineConnect
            // 
            resources.ApplyResources(this.ToolStripMenuItem_PolylineConnect, "ToolStripMenuItem_PolylineConnect");
            this.ToolStripMenuItem_PolylineConnect.Name = "ToolStripMenuItem_PolylineConnect";
            this.ToolStripMenuItem_PolylineConnect.Click += new System.EventHandler(this.ToolStripMenuItem_PolylineConnect_Click);
            // 
            // ToolStripMenuItem_reName
            // 
            resources.ApplyResources(this.ToolStripMenuItem_reName, "ToolStripMenuItem_reName");
            this.ToolStripMenuItem_reName.Name = "ToolStripMenuItem_reName";
            this.ToolStripMenuItem_reName.Click += new System.EventHandler(this.ToolStripMenuItem_reName_Click);
            // 
            // ToolStripMenuItem_DotEdit
            // 
            resources.ApplyResources(this.ToolStripMenuItem_DotEdit, "ToolStripMenuItem_DotEdit");
            this.ToolStripMenuItem_DotEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_DotToPoly,
            this.ToolStrip_DotToPolygon});
            this.ToolStripMenuItem_DotEdit.Name = "ToolStripMenuItem_DotEdit";
            // 
            // ToolStrip_DotToPoly
            // 
            resources.ApplyResources(this.ToolStrip_DotToPoly, "ToolStrip_DotToPoly");
            this.ToolStrip_DotToPoly.Name = "ToolStrip_DotToPoly";
            this.ToolStrip_DotToPoly.Click += new System.EventHandler(this.ToolStrip_DotToPoly_Click);
            // 
            // ToolStrip_DotToPolygon
            // 
            resources.ApplyResources(this.ToolStrip_DotToPolygon, "ToolStrip_DotToPolygon");
            this.ToolStrip_DotToPolygon.Name = "ToolStrip_DotToPolygon";
            this.ToolStrip_DotToPolygon.Click += new System.EventHandler(this.ToolStrip_DotToPolygon_Click);
            // 
            // bar1
            // 
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.DockOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_Default,
            this.buttonItem_GuidTeach,
            this.buttonItem_PointEdit,
            this.buttonItem_InsertPoint,
            this.buttonItem_InsertLine,
            this.buttonItem_InsertCircle,
            this.buttonItem_InsertArc2D,
            this.buttonItem__InsertArc2DCw,
            this.buttonItem_ellipse,
            this.buttonItem_InsertRegularPolygon,
            this.buttonItem_InsertRectangle2D,
            this.buttonItem_InsertPolyGon,
            this.buttonItem_InsertPolyLine,
            this.buttonItem_InsertCurve,
            this.buttonItem_InsertBezier,
            this.buttonItem_InsertText2D,
            this.buttonItem_InsertVectorImg,
            this.buttonItem_InsertBmp,
            this.buttonItem_InsertGrid,
            this.buttonItem_InsertBarCode,
            this.buttonItem_InsertSpiral,
            this.controlContainerItem2,
            this.buttonItem_Timer,
            this.buttonItem_IO_Output,
            this.buttonItem_IO_Input,
            this.buttonItem_Hantch,
            this.buttonItem_AddTemplate});
            this.bar1.Name = "bar1";
            this.bar1.PaddingBottom = 0;
            this.bar1.PaddingLeft = 0;
            this.bar1.PaddingRight = 0;
            this.bar1.PaddingTop = 0;
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabStop = false;
            // 
            // buttonItem_Default
            // 
            this.buttonItem_Default.Checked = true;
            resources.ApplyResources(this.buttonItem_Default, "buttonItem_Default");
            this.buttonItem_Default.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem_Default.Icon")));
            this.buttonItem_Default.Name = "buttonItem_Default";
            this.buttonItem_Default.Click += new System.EventHandler(this.buttonItem_Default_Click);
            // 
            // buttonItem_GuidTeach
            // 
            this.buttonItem_GuidTeach.Image = global::DrataTix.Properties.Resources.guidTeach;
            resources.ApplyResources(this.buttonItem_GuidTeach, "buttonItem_GuidTeach");
            this.buttonItem_GuidTeach.Name = "buttonItem_GuidTeach";
            this.buttonItem_GuidTeach.Click += new System.EventHandler(this.buttonItem_GuidTeach_Click);
            // 
            // buttonItem_PointEdit
            // 
            this.buttonItem_PointEdit.Image = global::DrataTix.Properties.Resources.PointEdit;
            resources.ApplyResources(this.buttonItem_PointEdit, "buttonItem_PointEdit");
            this.buttonItem_PointEdit.Name = "buttonItem_PointEdit";
            this.buttonItem_PointEdit.Click += new System.EventHandler(this.buttonItem_PointEdit_Click);
            // 
            // buttonItem_InsertPoint
            // 
            this.buttonItem_InsertPoint.Image = global::DrataTix.Properties.Resources.点;
            resources.ApplyResources(this.buttonItem_InsertPoint, "buttonItem_InsertPoint");
            this.buttonItem_InsertPoint.Name = "buttonItem_InsertPoint";
            this.buttonItem_InsertPoint.Click += new System.EventHandler(this.buttonItem_InsertPoint_Click);
            // 
            // buttonItem_InsertLine
            // 
            this.buttonItem_InsertLine.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem_InsertLine.Icon")));
            resources.ApplyResources(this.buttonItem_InsertLine, "buttonItem_InsertLine");
            this.buttonItem_InsertLine.Name = "buttonItem_InsertLine";
            this.buttonItem_InsertLine.Click += new System.EventHandler(this.buttonItem_InsertLine_Click);
            // 
            // buttonItem_InsertCircle
            // 
            this.buttonItem_InsertCircle.Image = global::DrataTix.Properties.Resources.圆;
            resources.ApplyResources(this.buttonItem_InsertCircle, "buttonItem_InsertCircle");
            this.buttonItem_InsertCircle.Name = "buttonItem_InsertCircle";
            this.buttonItem_InsertCircle.Click += new System.EventHandler(this.buttonItem_InsertCircle_Click);
            // 
            // buttonItem_InsertArc2D
            // 
            this.buttonItem_InsertArc2D.Image = global::DrataTix.Properties.Resources.顺时针16;
            this.buttonItem_InsertArc2D.ImagePaddingHorizontal = 4;
            this.buttonItem_InsertArc2D.ImagePaddingVertical = 3;
            resources.ApplyResources(this.buttonItem_InsertArc2D, "buttonItem_InsertArc2D");
            this.buttonItem_InsertArc2D.Name = "buttonItem_InsertArc2D";
            this.buttonItem_InsertArc2D.Click += new System.EventHandler(this.buttonItem_InsertArc2D_Click);
            // 
            // buttonItem__InsertArc2DCw
            // 
            this.buttonItem__InsertArc2DCw.Image = global::DrataTix.Properties.Resources.逆时针16;
            this.buttonItem__InsertArc2DCw.ImagePaddingHorizontal = 4;
            this.buttonItem__InsertArc2DCw.ImagePaddingVertical = 3;
            resources.ApplyResources(this.buttonItem__InsertArc2DCw, "buttonItem__InsertArc2DCw");
            this.buttonItem__InsertArc2DCw.Name = "buttonItem__InsertArc2DCw";
            this.buttonItem__InsertArc2DCw.Click += new System.EventHandler(this.buttonItem__InsertArc2DCw_Click);
            // 
            // buttonItem_ellipse
            // 
            this.buttonItem_ellipse.Image = global::DrataTix.Properties.Resources.椭圆;
            resources.ApplyResources(this.buttonItem_ellipse, "buttonItem_ellipse");
            this.buttonItem_ellipse.Name = "buttonItem_ellipse";
            this.buttonItem_ellipse.Click += new System.EventHandler(this.buttonItem_ellipse_Click);
            // 
            // buttonItem_InsertRegularPolygon
            // 
            this.buttonItem_InsertRegularPolygon.Image = global::DrataTix.Properties.Resources.正多边形;
            resources.ApplyResources(this.buttonItem_InsertRegularPolygon, "buttonItem_InsertRegularPolygon");
            this.buttonItem_InsertRegularPolygon.Name = "buttonItem_InsertRegularPolygon";
            this.buttonItem_InsertRegularPolygon.Click += new System.EventHandler(this.buttonItem_InsertRegularPolygon_Click);
            // 
            // buttonItem_InsertRectangle2D
            // 
            this.buttonItem_InsertRectangle2D.Image = global::DrataTix.Properties.Resources.矩形16;
            resources.ApplyResources(this.buttonItem_InsertRectangle2D, "buttonItem_InsertRectangle2D");
            this.buttonItem_InsertRectangle2D.Name = "buttonItem_InsertRectangle2D";
            this.buttonItem_InsertRectangle2D.Click += new System.EventHandler(this.buttonItem_InsertRectangle2D_Click);
            // 
            // buttonItem_InsertPolyGon
            // 
            this.buttonItem_InsertPolyGon.Image = global::DrataTix.Properties.Resources.封闭多边形16;
            resources.ApplyResources(this.buttonItem_InsertPolyGon, "buttonItem_InsertPolyGon");
            this.buttonItem_InsertPolyGon.Name = "buttonItem_InsertPolyGon";
            this.buttonItem_InsertPolyGon.Click += new System.EventHandler(this.buttonItem_InsertPolyGon_Click);
            // 
            // buttonItem_InsertPolyLine
            // 
            this.buttonItem_InsertPolyLine.Image = global::DrataTix.Properties.Resources.不封闭多边形16;
            resources.ApplyResources(this.buttonItem_InsertPolyLine, "buttonItem_InsertPolyLine");
            this.buttonItem_InsertPolyLine.Name = "buttonItem_InsertPolyLine";
            this.buttonItem_InsertPolyLine.Click += new System.EventHandler(this.buttonItem_InsertPolyLine_Click);
            // 
            // buttonItem_InsertCurve
            // 
            this.buttonItem_InsertCurve.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem_InsertCurve.Icon")));
            resources.ApplyResources(this.buttonItem_InsertCurve, "buttonItem_InsertCurve");
            this.buttonItem_InsertCurve.Name = "buttonItem_InsertCurve";
            this.buttonItem_InsertCurve.Click += new System.EventHandler(this.buttonItem_InsertBCurve_Click);
            // 
            // buttonItem_InsertBezier
            // 
            this.buttonItem_InsertBezier.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem_InsertBezier.Icon")));
            resources.ApplyResources(this.buttonItem_InsertBezier, "buttonItem_InsertBezier");
            this.buttonItem_InsertBezier.Name = "buttonItem_InsertBezier";
            this.buttonItem_InsertBezier.Click += new System.EventHandler(this.buttonItem_InsertBezier_Click);
            // 
            // buttonItem_InsertText2D
            // 
            this.buttonItem_InsertText2D.Image = global::DrataTix.Properties.Resources.text;
            resources.ApplyResources(this.buttonItem_InsertText2D, "buttonItem_InsertText2D");
            this.buttonItem_InsertText2D.Name = "buttonItem_InsertText2D";
            this.buttonItem_InsertText2D.Click += new System.EventHandler(this.buttonItem_InsertText2D_Click);
            // 
            // buttonItem_InsertVectorImg
            // 
            this.buttonItem_InsertVectorImg.Image = global::DrataTix.Properties.Resources.矢量16;
            resources.ApplyResources(this.buttonItem_InsertVectorImg, "buttonItem_InsertVectorImg");
            this.buttonItem_InsertVectorImg.Name = "buttonItem_InsertVectorImg";
            this.buttonItem_InsertVectorImg.Click += new System.EventHandler(this.buttonItem_InsertVectorImg_Click);
            // 
            // buttonItem_InsertBmp
            // 
            this.buttonItem_InsertBmp.Image = global::DrataTix.Properties.Resources.位图16;
            resources.ApplyResources(this.buttonItem_InsertBmp, "buttonItem_InsertBmp");
            this.buttonItem_InsertBmp.Name = "buttonItem_InsertBmp";
            this.buttonItem_InsertBmp.Click += new System.EventHandler(this.buttonItem_InsertBmp_Click);
            // 
            // buttonItem_InsertGrid
            // 
            this.buttonItem_InsertGrid.Image = global::DrataTix.Properties.Resources.网格;
            resources.ApplyResources(this.buttonItem_InsertGrid, "buttonItem_InsertGrid");
            this.buttonItem_InsertGrid.Name = "buttonItem_InsertGrid";
            this.buttonItem_InsertGrid.Click += new System.EventHandler(this.buttonItem_InsertGrid_Click);
            // 
            // buttonItem_InsertBarCode
            // 
            this.buttonItem_InsertBarCode.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_InsertBarCode.Image")));
            resources.ApplyResources(this.buttonItem_InsertBarCode, "buttonItem_InsertBarCode");
            this.buttonItem_InsertBarCode.Name = "buttonItem_InsertBarCode";
            this.buttonItem_InsertBarCode.Click += new System.EventHandler(this.buttonItem_InsertBarCode_Click);
            // 
            // buttonItem_InsertSpiral
            // 
            this.buttonItem_InsertSpiral.Image = global::DrataTix.Properties.Resources.螺旋线16;
            resources.ApplyResources(this.buttonItem_InsertSpiral, "buttonItem_InsertSpiral");
            this.buttonItem_InsertSpiral.Name = "buttonItem_InsertSpiral";
            this.buttonItem_InsertSpiral.Click += new System.EventHandler(this.buttonItem_InsertSpiral_Click);
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            resources.ApplyResources(this.controlContainerItem2, "controlContainerItem2");
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // buttonItem_Timer
            // 
            this.buttonItem_Timer.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem_Timer.Icon")));
            resources.ApplyResources(this.buttonItem_Timer, "buttonItem_Timer");
            this.buttonItem_Timer.Name = "buttonItem_Timer";
            this.buttonItem_Timer.Click += new System.EventHandler(this.buttonItem_Timer_Click);
            // 
            // buttonItem_IO_Output
            // 
            this.buttonItem_IO_Output.Image = global::DrataTix.Properties.Resources.io输出16;
            resources.ApplyResources(this.buttonItem_IO_Output, "buttonItem_IO_Output");
            this.buttonItem_IO_Output.Name = "buttonItem_IO_Output";
            this.buttonItem_IO_Output.Click += new System.EventHandler(this.buttonItem_IO_Output_Click);
            // 
            // buttonItem_IO_Input
            // 
            this.buttonItem_IO_Input.Image = global::DrataTix.Properties.Resources.io输入16;
            resources.ApplyResources(this.buttonItem_IO_Input, "buttonItem_IO_Input");
            this.buttonItem_IO_Input.Name = "buttonItem_IO_Input";
            this.buttonItem_IO_Input.Click += new System.EventHandler(this.buttonItem_IO_Input_Click);
            // 
            // buttonItem_Hantch
            // 
            this.buttonItem_Hantch.Image = global::DrataTix.Properties.Resources.fill2__2_;
            resources.ApplyResources(this.buttonItem_Hantch, "buttonItem_Hantch");
            this.buttonItem_Hantch.Name = "buttonItem_Hantch";
            this.buttonItem_Hantch.Click += new System.EventHandler(this.buttonItem_Hantch_Click);
            // 
            // buttonItem_AddTemplate
            // 
            this.buttonItem_AddTemplate.Image = global::DrataTix.Properties.Resources.增加视觉模板16;
            resources.ApplyResources(this.buttonItem_AddTemplate, "buttonItem_AddTemplate");
            this.buttonItem_AddTemplate.Name = "buttonItem_AddTemplate";
            this.buttonItem_AddTemplate.Click += new System.EventHandler(this.buttonItem_AddTemplate_Click);
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            resources.ApplyResources(this.controlContainerItem1, "controlContainerItem1");
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStrip_NodeEdit
            // 
            resources.ApplyResources(this.toolStrip_NodeEdit, "toolStrip_NodeEdit");
            this.toolStrip_NodeEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Add,
            this.toolStripButton_Delete,
            this.toolStripButton_Connect,
            this.toolStripButton_Split,
            this.toolStripButton_Line,
            this.toolStripButton_Curve,
            this.toolStripButton_Sharp,
            this.toolStripButton_Smooth,
            this.toolStripButton_Closed,
            this.toolStripButton_SetFirstPoint});
            this.toolStrip_NodeEdit.Name = "toolStrip_NodeEdit";
            // 
            // toolStripButton_Add
            // 
            resources.ApplyResources(this.toolStripButton_Add, "toolStripButton_Add");
            this.toolStripButton_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Add.Name = "toolStripButton_Add";
            this.toolStripButton_Add.Click += new System.EventHandler(this.toolStripButton_Add_Click);
            // 
            // toolStripButton_Delete
            // 
            resources.ApplyResources(this.toolStripButton_Delete, "toolStripButton_Delete");
            this.toolStripButton_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Delete.Name = "toolStripButton_Delete";
            this.toolStripButton_Delete.Click += new System.EventHandler(this.toolStripButton_Delete_Click);
            // 
            // toolStripButton_Connect
            // 
            resources.ApplyResources(this.toolStripButton_Connect, "toolStripButton_Connect");
            this.toolStripButton_Connect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Connect.Name = "toolStripButton_Connect";
            this.toolStripButton_Connect.Click += new System.EventHandler(this.toolStripButton_Connect_Click);
            // 
            // toolStripButton_Split
            // 
            resources.ApplyResources(this.toolStripButton_Split, "toolStripButton_Split");
            this.toolStripButton_Split.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Split.Name = "toolStripButton_Split";
            this.toolStripButton_Split.Click += new System.EventHandler(this.toolStripButton_Split_Click);
            // 
            // toolStripButton_Line
            // 
            resources.ApplyResources(this.toolStripButton_Line, "toolStripButton_Line");
            this.toolStripButton_Line.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Line.Name = "toolStripButton_Line";
            this.toolStripButton_Line.Click += new System.EventHandler(this.toolStripButton_Line_Click);
            // 
            // toolStripButton_Curve
            // 
            resources.ApplyResources(this.toolStripButton_Curve, "toolStripButton_Curve");
            this.toolStripButton_Curve.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Curve.Name = "toolStripButton_Curve";
            this.toolStripButton_Curve.Click += new System.EventHandler(this.toolStripButton_Curve_Click);
            // 
            // toolStripButton_Sharp
            // 
            resources.ApplyResources(this.toolStripButton_Sharp, "toolStripButton_Sharp");
            this.toolStripButton_Sharp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Sharp.Name = "toolStripButton_Sharp";
            // 
            // toolStripButton_Smooth
            // 
            resources.ApplyResources(this.toolStripButton_Smooth, "toolStripButton_Smooth");
            this.toolStripButton_Smooth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Smooth.Name = "toolStripButton_Smooth";
            // 
            // toolStripButton_Closed
            // 
            resources.ApplyResources(this.toolStripButton_Closed, "toolStripButton_Closed");
            this.toolStripButton_Closed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Closed.Name = "toolStripButton_Closed";
            this.toolStripButton_Closed.Click += new System.EventHandler(this.toolStripButton_Closed_Click);
            // 
            // toolStripButton_SetFirstPoint
            // 
            resources.ApplyResources(this.toolStripButton_SetFirstPoint, "toolStripButton_SetFirstPoint");
            this.toolStripButton_SetFirstPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SetFirstPoint.Image = global::DrataTix.Properties.Resources.设为首点;
            this.toolStripButton_SetFirstPoint.Name = "toolStripButton_SetFirstPoint";
            this.toolStripButton_SetFirstPoint.Click += new System.EventHandler(this.toolStripButton_SetFirstPoint_Click);
            // 
            // pictureBox_VerRuler
            // 
            resources.ApplyResources(this.pictureBox_VerRuler, "pictureBox_VerRuler");
            this.pictureBox_VerRuler.BackColor = System.Drawing.Color.White;
            this.pictureBox_VerRuler.Name = "pictureBox_VerRuler";
            this.pictureBox_VerRuler.TabStop = false;
            this.pictureBox_VerRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_VerRuler_Paint);
            // 
            // pictureBox_HorRuler
            // 
            resources.ApplyResources(this.pictureBox_HorRuler, "pictureBox_HorRuler");
            this.pictureBox_HorRuler.BackColor = System.Drawing.Color.White;
            this.pictureBox_HorRuler.Name = "pictureBox_HorRuler";
            this.pictureBox_HorRuler.TabStop = false;
            this.pictureBox_HorRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_HorRuler_Paint);
            // 
            // pictureBox_Canvas
            // 
            resources.ApplyResources(this.pictureBox_Canvas, "pictureBox_Canvas");
            this.pictureBox_Canvas.BackColor = System.Drawing.Color.White;
            this.pictureBox_Canvas.Name = "pictureBox_Canvas";
            this.pictureBox_Canvas.TabStop = false;
            this.pictureBox_Canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Canvas_Paint);
            this.pictureBox_Canvas.DoubleClick += new System.EventHandler(this.pictureBox_Canvas_DoubleClick);
            this.pictureBox_Canvas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Canvas_MouseClick);
            this.pictureBox_Canvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Canvas_MouseDown);
            this.pictureBox_Canvas.MouseEnter += new System.EventHandler(this.pictureBox_Canvas_MouseEnter);
            this.pictureBox_Canvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Canvas_MouseMove);
            this.pictureBox_Canvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Canvas_MouseUp);
            // 
            // openFileDialogEx1
            // 
            this.openFileDialogEx1.Filer = "";
            this.openFileDialogEx1.FileSelecting += new System.EventHandler<WindowsFormsApplication1.OpenFileDialogExPathEventArgs>(this.openFileDialogEx1_FileSelecting);
            // 
            // UserControl_ZoomView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip_NodeEdit);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.pictureBox_VerRuler);
            this.Controls.Add(this.pictureBox_HorRuler);
            this.Controls.Add(this.pictureBox_Canvas);
            this.Controls.Add(this.panel_Unit);
            this.DoubleBuffered = true;
            this.Name = "UserControl_ZoomView";
            this.Load += new System.EventHandler(this.UserControl_ZoomView_Load);
            this.SizeChanged += new System.EventHandler(this.UserControl_ZoomView_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_ZoomView_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UserControl_ZoomView_KeyUp);
            this.contextMenuStrip_Operate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.toolStrip_NodeEdit.ResumeLayout(false);
            this.toolStrip_NodeEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_VerRuler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_HorRuler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Canvas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

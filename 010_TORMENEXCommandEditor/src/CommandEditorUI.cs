/*
 * Provides the front end for editing command files: a menu strip, three toolbars, a sorted command
 * list with an embedded browser for help pages, and a tab page that hosts a simulator panel. The
 * open documents are CmdEditorChild MDI children of the parent form. m_CommandEditor points at the
 * active one and is set by MdiChildActivate and by the Add routines, and almost every menu and
 * toolbar handler forwards to it after a null check. Compile, load, start and simulate are raised
 * as InvokeMsgArg through the InvokeCommandEditor event. The host reports state back through
 * OnInvokeMsg, which enables or disables the start, load and simulate controls. SetCSIButttons and
 * Initialize must run before OnInvokeMsg or MdiChildActivate, because both methods dereference the
 * external buttons and pass m_SysAdmin on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.ComponentModel;

using TORMENEX.SysAdmin;
using TORMENEX.TextEditor;
using Dradefen;
using Dradefen.COMMEditor.Properties;

namespace TORMENEX.CommandEditor
{
	/// <summary>
	/// The control expects its Parent to be a Form acting as an MDI container, because Add,
	/// AddfromVE and MDIParent cast Parent to Form and LayoutMdi is called on it.
	/// </summary>
	public class CommandEditorUI : System.Windows.Forms.UserControl
	{
		#region Nested type: WindowMode

		/// <summary>
		/// Held in the public WndMode field. The constructor sets it to None, and the tile and
		/// cascade handlers call LayoutMdi directly without changing it.
		/// </summary>
		public enum WindowMode
		{
			None = 0,
			TileHorizontaly,
			TileVertically
		}
		#endregion
		private System.Windows.Forms.MenuStrip mainMenu_CmdEditor;
		/// <summary>
		/// The last arguments the find form searched with, reused by Find Next. It stays null until
		/// the find form has searched once while an editor was active.
		/// </summary>
		private TORMENEX.TextEditor.SearchEventArgs savedSearchEventArgs;
		/// <summary>
		/// Created once in the constructor and reused; its events are routed to whichever editor is
		/// active when they fire.
		/// </summary>
		private FindForm findForm;
		private ReplaceForm replaceForm;
		/// <summary>
		/// Supplied by Initialize and handed to each editor when MdiChildActivate sees it become
		/// active.
		/// </summary>
		private TORMENEX.SysAdmin.CSysAdmin m_SysAdmin;
		/// <summary>
		/// Table of known commands, enumerated to fill the command list and looked up by list text
		/// to get a command's example text and help page path.
		/// </summary>
		private CMDHashTable m_cmdHash;
		/// <summary>
		/// Replace dialog instance that ShowReplaceDialog creates lazily on first use and reuses
		/// afterwards; the find dialog counterpart is only exposed through a property.
		/// </summary>
		private FormFindText m_formFindText;
		private FormReplaceText m_formRepalceText;
		/// <summary>
		/// Find history exposed through FindList; the constructor creates both this collection and
		/// the replace history so callers never receive null unless they assign it.
		/// </summary>
		private StringCollection m_FindList;
		private StringCollection m_ReplaceList;
		public RichTextFindPorperty m_FindProperties;
		/// <summary>
		/// Search text held for the F3 key handler and the parameterless FindText; it stays null
		/// until SearchText is set.
		/// </summary>
		private string m_strFindText;
		private string m_strReplaceText;
		/// <summary>
		/// Font and fore colour applied to each new editor through UpdateRichTextOptions, and
		/// changed by the Font and Size dialog.
		/// </summary>
		private EditorOptions EditorOptionsObj;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem menuItemTileHorozontal;
		private System.Windows.Forms.ToolStripMenuItem menuItemTileVertical;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveAll;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveAsTemplate;
		private System.Windows.Forms.ToolStripMenuItem menuItemExit;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditUndo;
		private System.Windows.Forms.ToolStripMenuItem menuItemFile;
		private System.Windows.Forms.ToolStripMenuItem menuItemWindows;
		private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditSelectAll;
		private System.Windows.Forms.ToolStripMenuItem menuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuItem3;
		private System.Windows.Forms.ToolStripMenuItem menuItem6;
		private System.Windows.Forms.ToolStripMenuItem menuItem8;
		private System.Windows.Forms.ToolStripMenuItem menuItem14;
		private System.Windows.Forms.ListBox listBoxCommandList;
		private System.Windows.Forms.TextBox textBoxCommand;
		private ToolStripMenuItem menuItemProject;
		private ToolStripMenuItem menuItemLoad;
		private ImageList imageListCmdEditor;
		private Panel panelContainer;
		private ToolStripMenuItem menuItemStart;
		private ImageList imageListSmallIcon;
		private ImageList imageList1;
		private ToolStripMenuItem menuItem15;
		private ToolStripMenuItem menuItemFontAndSize;
		public bool IsEditorMaximized;
		private ToolStripMenuItem menuItemHelp;
		private ToolStripMenuItem menuItemCloseAll;
		/// <summary>
		/// Counter used to name untitled documents. It only grows, so names are not reused within
		/// one control instance even after documents close.
		/// </summary>
		private int FileId;
		private ToolStripMenuItem menuItemPrint;
		private ToolStripMenuItem menuItemPrintPreview;
		private ToolStripMenuItem menuItemPageSetup;
	    private TabControl tabControlCMDAndHelp;
		private TabPage tabPageSimmulator;
		private Panel panelHelp;
		private Label Help;
		private Panel panelHelpIndex;
		private Panel panelCmdAndHelp;
	    private Splitter splitter1;
		private TabPage tabPageCMDWindows;
		public WindowMode WndMode;
		private ToolStripMenuItem menuItemRecentCMD;
		private ToolStripMenuItem menuItemCMD_1;
		private ToolStripMenuItem menuItemCMD_2;
		private ToolStripMenuItem menuItemCMD_3;
		private ToolStripMenuItem menuItemCMD_4;
		private ToolStripMenuItem menuItemCMD_5;
		private ToolStripMenuItem menuItemCMD_6;
		private ToolStripMenuItem menuItemCMD_7;
		private ToolStripMenuItem menuItemCMD_8;
		private ToolStripMenuItem menuItemCMD_9;
		private ToolStripMenuItem menuItemCMD_10;
		private MenuStrip mainMenu1;
		private ToolStripMenuItem menuItemCasCade;
		private ToolStripMenuItem menuItemCompile;
		private ToolStripMenuItem menuItemEditRedo;
		private ToolStripMenuItem menuItemEditCut;
		private ToolStripMenuItem menuItemEditCopy;
		private ToolStripMenuItem menuItemEditPaste;
		private ToolStripMenuItem menuItemEditDelete;
		private ToolStripMenuItem menuItemEditFind;
		private ToolStripMenuItem menuItemEditReplace;
		private PictureBox buttonShowHelp;
		private ToolStripMenuItem menuItemGoToLine;
		private ToolStripMenuItem menuItem17;
		private ImageList imageListMarking;
		private ImageList imageList2;
		private ToolStrip toolStripMarking;
		private ToolStripButton toolStripButtonSimulate;
		private ToolStripButton toolStripButtonLoad;
		private ToolStripButton toolStripButtonStart;
		/// <summary>
		/// External buttons handed in by SetCSIButttons. They are null until then, and OnInvokeMsg
		/// and MdiChildActivate set their Enabled state without checking.
		/// </summary>
		private UserControl csiButtonStart;
		private UserControl csiButtonSimulate;
		private UserControl csiButtonLoad;
		private ToolStrip toolStripFile;
		private ToolStripButton toolStripButtonNew;
		private ToolStripButton toolStripButtonOpen;
		private ToolStripButton toolStripButtonSave;
		private ToolStripButton toolStripButtonSaveAs;
		private ToolStrip toolStripEdit;
		private ToolStripButton toolStripButtonCut;
		private ToolStripButton toolStripButtonCopy;
		private ToolStripButton toolStripButtonPaste;
		private ToolStripMenuItem toolStripSeparator3;
		private ToolStripButton toolStripButtonUndo;
		private ToolStripButton toolStripButtonRedo;
		private ToolStripMenuItem toolStripSeparator4;
		private ToolStripSeparator menuItem7;
		private ToolStripSeparator menuItem1;
		private ToolStripSeparator menuItem11;
		private ToolStripSeparator menuItem18;
		private ToolStripSeparator menuItem5;
		private ToolStripSeparator menuItem10;
		private ToolStripSeparator menuItem13;
		private ToolStripSeparator menuItem16;
		private ToolStripSeparator menuItem9;
		private ToolStripSeparator menuItem4;
		private ToolStripSeparator menuItem12;
		private AxSHDocVw.AxWebBrowser axWebBrowserhlp;
		private ToolStripSeparator Seperator_Compile;
		private ToolStripButton toolStripButtonComment;
		private ToolStripButton toolStripButtonUncomment;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripButtonBookmark;
		private ToolStripButton toolStripButtonPreviousBookmark;
		private ToolStripButton toolStripButtonNextBookmark;
		private ToolStripButton toolStripButtonDeleteBookmarks;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton toolStripButtonSplitWindow;
		private ToolStripMenuItem menuItemEditFindNext;
		private ToolStripMenuItem formatDocumentToolStripMenuItem;

		/// <summary>
		/// Backing delegate for InvokeCommandEditor. Compile and Start call it directly, so at
		/// least one subscriber must be attached before a compile, load, start or simulate request
		/// is made.
		/// </summary>
		InvokeMsgHandler _invokeHandler;
		/// <summary>
		/// Custom accessors that add and remove handlers without a lock, so subscriptions from
		/// several threads are not lost.
		/// </summary>
		public event InvokeMsgHandler InvokeCommandEditor
		{
			add
			{
				// Snapshot of the current list; each attempt builds a new combined delegate from
				// it rather than mutating the shared one.
				InvokeMsgHandler currentHandler = _invokeHandler;
				InvokeMsgHandler invokeHandler;
				do
				{
					invokeHandler = currentHandler;
					InvokeMsgHandler tempHandler = (InvokeMsgHandler)System.Delegate.Combine(invokeHandler, value);
					// CompareExchange stores the new list only if the field still holds the
					// snapshot. If another thread changed it in between, the newer value comes
					// back and the loop retries with it.
					currentHandler = System.Threading.Interlocked.CompareExchange(ref _invokeHandler, tempHandler, invokeHandler);
				}
				while ((object)currentHandler != (object)invokeHandler);
			}
			remove
			{
				InvokeMsgHandler currentHandler = _invokeHandler;
				InvokeMsgHandler invokeHandler;
				do
				{
					invokeHandler = currentHandler;
					// Delegate.Remove returns null when the last handler goes, leaving the field
					// null again.
					InvokeMsgHandler tempHandler = (InvokeMsgHandler)System.Delegate.Remove(invokeHandler, value);
					currentHandler = System.Threading.Interlocked.CompareExchange(ref _invokeHandler, tempHandler, invokeHandler);
				}
				while ((object)currentHandler != (object)invokeHandler);
			}
		}

		int m_nOldX = 0, m_nOldY = 0; // Remember where the mouse moved from. 
		/// <summary>
		/// True between IM_START_RUNNING and IM_START_FINISH. MdiChildActivate and Compile use it
		/// to keep Start and Simulate disabled while a run is in progress.
		/// </summary>
		bool m_bIsRunning = false;
		System.Drawing.Rectangle m_OldPosition = new Rectangle(0, 0, 0, 0);
		System.Drawing.Rectangle m_NewPosition = new Rectangle(0, 0, 0, 0);
		/// <summary>
		/// Captured once at construction, so help pages and the default template resolve against
		/// the directory current at that moment, even if it changes later.
		/// </summary>
		string m_zAppPath = Directory.GetCurrentDirectory();
		/// <summary>
		/// Panel shown on the simulator tab, set through SimWindow and resized with that tab.
		/// </summary>
		Panel m_SimPanel = null;
		/// <summary>
		/// The active editor, or null when no editor child is active. All forwarding handlers test
		/// it first.
		/// </summary>
		public CmdEditorChild m_CommandEditor = null;
		Point m_DefaultLocation = new Point(10, 10);
		public bool m_bSimulatorMode = false;

		/// <summary>
		/// m_cmdHash is built before InitializeComponent, and the find and replace forms are wired
		/// afterwards, so their events always have a target control.
		/// </summary>
		public CommandEditorUI()
		{
			m_cmdHash = new CMDHashTable();
			InitializeComponent();
			m_FindList = new System.Collections.Specialized.StringCollection();
			m_ReplaceList = new System.Collections.Specialized.StringCollection();
			m_FindProperties = new RichTextFindPorperty();

			EditorOptionsObj = new EditorOptions();
			IsEditorMaximized = true;
			FileId = 0;
			WndMode = WindowMode.None;

			//Initialize FindForm and ReplaceForm
			findForm = new FindForm();
			// Find events go to the active editor at the moment they fire, not to the editor
			// active when the form opened.
			findForm.FindThisText += new EventHandler<TORMENEX.TextEditor.SearchEventArgs>(findForm_FindThisText);
			findForm.MarkAllText += new EventHandler<TORMENEX.TextEditor.SearchEventArgs>(findForm_MarkAllText);
			replaceForm = new ReplaceForm();
			replaceForm.FindThisText += new EventHandler<TORMENEX.TextEditor.SearchEventArgs>(replaceForm_FindThisText);
			replaceForm.ReplaceAllText += new EventHandler<TORMENEX.TextEditor.ReplaceEventArgs>(replaceForm_ReplaceAllText);
			replaceForm.ReplaceThisText += new EventHandler<TORMENEX.TextEditor.ReplaceEventArgs>(replaceForm_ReplaceThisText);
		}

		/// <summary>
		/// Replaces the current match in the active editor. If no editor is active the request is
		/// silently dropped, and the same holds for the other form handlers below.
		/// </summary>
		private void replaceForm_ReplaceThisText(object sender, ReplaceEventArgs e)
		{
			if (m_CommandEditor != null)
			{
				m_CommandEditor.ReplaceText(e);
			}
		}

		private void replaceForm_ReplaceAllText(object sender, ReplaceEventArgs e)
		{
			if (m_CommandEditor != null)
			{
				m_CommandEditor.ReplaceAll(e);
			}
		}

		private void replaceForm_FindThisText(object sender, TORMENEX.TextEditor.SearchEventArgs e)
		{
			if (m_CommandEditor != null)
			{
				m_CommandEditor.FindText(e);
			}
		}

		/// <summary>
		/// Marks every match of the search in the active editor instead of moving to the next one.
		/// </summary>
		private void findForm_MarkAllText(object sender, TORMENEX.TextEditor.SearchEventArgs e)
		{
			if (m_CommandEditor != null)
			{
				m_CommandEditor.FindAndMarkAllText(e);
			}
		}

		/// <summary>
		/// Only this handler keeps its arguments, so Find Next repeats the last find form search,
		/// not a mark-all or a replace form search.
		/// </summary>
		private void findForm_FindThisText(object sender, TORMENEX.TextEditor.SearchEventArgs e)
		{
			if (m_CommandEditor != null)
			{
				savedSearchEventArgs = e;
				m_CommandEditor.FindText(e);
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns the image lists created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CommandEditorUI ) );
			this.mainMenu_CmdEditor = new System.Windows.Forms.MenuStrip();
			this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSaveAsTemplate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemSaveAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemPageSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemRecentCMD = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_4 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_5 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_7 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_8 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_9 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCMD_10 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem18 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemEditCut = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemEditFind = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditFindNext = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditReplace = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemGoToLine = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem16 = new System.Windows.Forms.ToolStripSeparator();
			this.formatDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemProject = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCompile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemLoad = new System.Windows.Forms.ToolStripMenuItem();
			this.Seperator_Compile = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem15 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFontAndSize = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemWindows = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemTileHorozontal = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemTileVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCasCade = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCloseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItem14 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListCmdEditor = new System.Windows.Forms.ImageList( this.components );
			this.panelHelpIndex = new System.Windows.Forms.Panel();
			this.buttonShowHelp = new System.Windows.Forms.PictureBox();
			this.Help = new System.Windows.Forms.Label();
			this.panelHelp = new System.Windows.Forms.Panel();
			this.toolStripEdit = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonCut = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonComment = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonUncomment = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonBookmark = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonPreviousBookmark = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNextBookmark = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDeleteBookmarks = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSplitWindow = new System.Windows.Forms.ToolStripButton();
			this.toolStripFile = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
			this.toolStripMarking = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSimulate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonLoad = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.axWebBrowserhlp = new AxSHDocVw.AxWebBrowser();
			this.listBoxCommandList = new System.Windows.Forms.ListBox();
			this.textBoxCommand = new System.Windows.Forms.TextBox();
			this.imageList2 = new System.Windows.Forms.ImageList( this.components );
			this.imageListSmallIcon = new System.Windows.Forms.ImageList( this.components );
			this.panelCmdAndHelp = new System.Windows.Forms.Panel();
			this.tabControlCMDAndHelp = new System.Windows.Forms.TabControl();
			this.tabPageCMDWindows = new System.Windows.Forms.TabPage();
			this.tabPageSimmulator = new System.Windows.Forms.TabPage();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList( this.components );
			this.mainMenu1 = new System.Windows.Forms.MenuStrip();
			this.menuItem17 = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListMarking = new System.Windows.Forms.ImageList( this.components );
			this.mainMenu_CmdEditor.SuspendLayout();
			this.panelHelpIndex.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.buttonShowHelp ) ).BeginInit();
			this.panelHelp.SuspendLayout();
			this.toolStripEdit.SuspendLayout();
			this.toolStripFile.SuspendLayout();
			this.toolStripMarking.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.axWebBrowserhlp ) ).BeginInit();
			this.panelCmdAndHelp.SuspendLayout();
			this.tabControlCMDAndHelp.SuspendLayout();
			this.mainMenu1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu_CmdEditor
			// 
			this.mainMenu_CmdEditor.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemProject,
            this.menuItem15,
            this.menuItemWindows,
            this.menuItemHelp} );
			resources.ApplyResources( this.mainMenu_CmdEditor, "mainMenu_CmdEditor" );
			this.mainMenu_CmdEditor.Name = "mainMenu_CmdEditor";
			// 
			// menuItemFile
			// 
			this.menuItemFile.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSaveAsTemplate,
            this.menuItem7,
            this.menuItemSaveAll,
            this.menuItem1,
            this.menuItemPageSetup,
            this.menuItemPrintPreview,
            this.menuItemPrint,
            this.menuItem11,
            this.menuItemRecentCMD,
            this.menuItem18} );
			this.menuItemFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.menuItemFile.MergeIndex = 0;
			this.menuItemFile.Name = "menuItemFile";
			resources.ApplyResources( this.menuItemFile, "menuItemFile" );
			// 
			// menuItemSaveAsTemplate
			// 
			this.menuItemSaveAsTemplate.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemSaveAsTemplate.MergeIndex = 6;
			this.menuItemSaveAsTemplate.Name = "menuItemSaveAsTemplate";
			resources.ApplyResources( this.menuItemSaveAsTemplate, "menuItemSaveAsTemplate" );
			this.menuItemSaveAsTemplate.Click += new System.EventHandler(this.menuItemSaveAsTemplate_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Name = "menuItem7";
			resources.ApplyResources( this.menuItem7, "menuItem7" );
			// 
			// menuItemSaveAll
			// 
			this.menuItemSaveAll.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemSaveAll.MergeIndex = 7;
			this.menuItemSaveAll.Name = "menuItemSaveAll";
			resources.ApplyResources( this.menuItemSaveAll, "menuItemSaveAll" );
			this.menuItemSaveAll.Click += new System.EventHandler( this.menuItemSaveAll_Click );
			// 
			// menuItem1
			// 
			this.menuItem1.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItem1.MergeIndex = 8;
			this.menuItem1.Name = "menuItem1";
			resources.ApplyResources( this.menuItem1, "menuItem1" );
			// 
			// menuItemPageSetup
			// 
			this.menuItemPageSetup.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemPageSetup.MergeIndex = 9;
			this.menuItemPageSetup.Name = "menuItemPageSetup";
			resources.ApplyResources( this.menuItemPageSetup, "menuItemPageSetup" );
			this.menuItemPageSetup.Click += new System.EventHandler( this.menuItemPageSetup_Click );
			// 
			// menuItemPrintPreview
			// 
			this.menuItemPrintPreview.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemPrintPreview.MergeIndex = 10;
			this.menuItemPrintPreview.Name = "menuItemPrintPreview";
			resources.ApplyResources( this.menuItemPrintPreview, "menuItemPrintPreview" );
			this.menuItemPrintPreview.Click += new System.EventHandler( this.menuItemPrintPreview_Click );
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemPrint.MergeIndex = 11;
			this.menuItemPrint.Name = "menuItemPrint";
			resources.ApplyResources( this.menuItemPrint, "menuItemPrint" );
			this.menuItemPrint.Click += new System.EventHandler( this.menuItemPrint_Click );
			// 
			// menuItem11
			// 
			this.menuItem11.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItem11.MergeIndex = 12;
			this.menuItem11.Name = "menuItem11";
			resources.ApplyResources( this.menuItem11, "menuItem11" );
			// 
			// menuItemRecentCMD
			// 
			this.menuItemRecentCMD.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCMD_1,
            this.menuItemCMD_2,
            this.menuItemCMD_3,
            this.menuItemCMD_4,
            this.menuItemCMD_5,
            this.menuItemCMD_6,
            this.menuItemCMD_7,
            this.menuItemCMD_8,
            this.menuItemCMD_9,
            this.menuItemCMD_10} );
			this.menuItemRecentCMD.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemRecentCMD.MergeIndex = 13;
			this.menuItemRecentCMD.Name = "menuItemRecentCMD";
			resources.ApplyResources( this.menuItemRecentCMD, "menuItemRecentCMD" );
			// 
			// menuItemCMD_1
			// 
			this.menuItemCMD_1.Name = "menuItemCMD_1";
			resources.ApplyResources( this.menuItemCMD_1, "menuItemCMD_1" );
			this.menuItemCMD_1.Click += new System.EventHandler( this.menuItemCMD_1_Click );
			// 
			// menuItemCMD_2
			// 
			this.menuItemCMD_2.Name = "menuItemCMD_2";
			resources.ApplyResources( this.menuItemCMD_2, "menuItemCMD_2" );
			this.menuItemCMD_2.Click += new System.EventHandler( this.menuItemCMD_2_Click );
			// 
			// menuItemCMD_3
			// 
			this.menuItemCMD_3.Name = "menuItemCMD_3";
			resources.ApplyResources( this.menuItemCMD_3, "menuItemCMD_3" );
			this.menuItemCMD_3.Click += new System.EventHandler( this.menuItemCMD_3_Click );
			// 
			// menuItemCMD_4
			// 
			this.menuItemCMD_4.Name = "menuItemCMD_4";
			resources.ApplyResources( this.menuItemCMD_4, "menuItemCMD_4" );
			this.menuItemCMD_4.Click += new System.EventHandler( this.menuItemCMD_4_Click );
			// 
			// menuItemCMD_5
			// 
			this.menuItemCMD_5.Name = "menuItemCMD_5";
			resources.ApplyResources( this.menuItemCMD_5, "menuItemCMD_5" );
			this.menuItemCMD_5.Click += new System.EventHandler( this.menuItemCMD_5_Click );
			// 
			// menuItemCMD_6
			// 
			this.menuItemCMD_6.Name = "menuItemCMD_6";
			resources.ApplyResources( this.menuItemCMD_6, "menuItemCMD_6" );
			this.menuItemCMD_6.Click += new System.EventHandler( this.menuItemCMD_6_Click );
			// 
			// menuItemCMD_7
			// 
			this.menuItemCMD_7.Name = "menuItemCMD_7";
			resources.ApplyResources( this.menuItemCMD_7, "menuItemCMD_7" );
			this.menuItemCMD_7.Click += new System.EventHandler( this.menuItemCMD_7_Click );
			// 
			// menuItemCMD_8
			// 
			this.menuItemCMD_8.Name = "menuItemCMD_8";
			resources.ApplyResources( this.menuItemCMD_8, "menuItemCMD_8" );
			this.menuItemCMD_8.Click += new System.EventHandler( this.menuItemCMD_8_Click );
			// 
			// menuItemCMD_9
			// 
			this.menuItemCMD_9.Name = "menuItemCMD_9";
			resources.ApplyResources( this.menuItemCMD_9, "menuItemCMD_9" );
			this.menuItemCMD_9.Click += new System.EventHandler( this.menuItemCMD_9_Click );
			// 
			// menuItemCMD_10
			// 
			this.menuItemCMD_10.Name = "menuItemCMD_10";
			resources.ApplyResources( this.menuItemCMD_10, "menuItemCMD_10" );
			this.menuItemCMD_10.Click += new System.EventHandler( this.menuItemCMD_10_Click );
			// 
			// menuItem18
			// 
			this.menuItem18.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItem18.MergeIndex = 14;
			this.menuItem18.Name = "menuItem18";
			resources.ApplyResources( this.menuItem18, "menuItem18" );
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditUndo,
            this.menuItemEditRedo,
            this.menuItem5,
            this.menuItemEditCut,
            this.menuItemEditCopy,
            this.menuItemEditPaste,
            this.menuItemEditDelete,
            this.menuItem10,
            this.menuItemEditSelectAll,
            this.menuItem13,
            this.menuItemEditFind,
            this.menuItemEditFindNext,
            this.menuItemEditReplace,
            this.menuItemGoToLine,
            this.menuItem16,
            this.formatDocumentToolStripMenuItem} );
			this.menuItemEdit.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemEdit.MergeIndex = 1;
			this.menuItemEdit.Name = "menuItemEdit";
			resources.ApplyResources( this.menuItemEdit, "menuItemEdit" );
			// 
			// menuItemEditUndo
			// 
			this.menuItemEditUndo.Name = "menuItemEditUndo";
			resources.ApplyResources( this.menuItemEditUndo, "menuItemEditUndo" );
			this.menuItemEditUndo.Click += new System.EventHandler( this.menuItemEditUndo_Click );
			// 
			// menuItemEditRedo
			// 
			this.menuItemEditRedo.Name = "menuItemEditRedo";
			resources.ApplyResources( this.menuItemEditRedo, "menuItemEditRedo" );
			this.menuItemEditRedo.Click += new System.EventHandler( this.menuItemEditRedo_Click );
			// 
			// menuItem5
			// 
			this.menuItem5.Name = "menuItem5";
			resources.ApplyResources( this.menuItem5, "menuItem5" );
			// 
			// menuItemEditCut
			// 
			resources.ApplyResources( this.menuItemEditCut, "menuItemEditCut" );
			this.menuItemEditCut.Name = "menuItemEditCut";
			this.menuItemEditCut.Click += new System.EventHandler( this.menuItemEditCut_Click );
			// 
			// menuItemEditCopy
			// 
			resources.ApplyResources( this.menuItemEditCopy, "menuItemEditCopy" );
			this.menuItemEditCopy.Name = "menuItemEditCopy";
			this.menuItemEditCopy.Click += new System.EventHandler( this.menuItemEditCopy_Click );
			// 
			// menuItemEditPaste
			// 
			this.menuItemEditPaste.Name = "menuItemEditPaste";
			resources.ApplyResources( this.menuItemEditPaste, "menuItemEditPaste" );
			this.menuItemEditPaste.Click += new System.EventHandler( this.menuItemEditPaste_Click );
			// 
			// menuItemEditDelete
			// 
			resources.ApplyResources( this.menuItemEditDelete, "menuItemEditDelete" );
			this.menuItemEditDelete.Name = "menuItemEditDelete";
			this.menuItemEditDelete.Click += new System.EventHandler( this.menuItemEditDelete_Click );
			// 
			// menuItem10
			// 
			this.menuItem10.Name = "menuItem10";
			resources.ApplyResources( this.menuItem10, "menuItem10" );
			// 
			// menuItemEditSelectAll
			// 
			this.menuItemEditSelectAll.Name = "menuItemEditSelectAll";
			resources.ApplyResources( this.menuItemEditSelectAll, "menuItemEditSelectAll" );
			this.menuItemEditSelectAll.Click += new System.EventHandler( this.menuItemEditSelectAll_Click );
			// 
			// menuItem13
			// 
			this.menuItem13.Name = "menuItem13";
			resources.ApplyResources( this.menuItem13, "menuItem13" );
			// 
			// menuItemEditFind
			// 
			this.menuItemEditFind.Name = "menuItemEditFind";
			resources.ApplyResources( this.menuItemEditFind, "menuItemEditFind" );
			this.menuItemEditFind.Click += new System.EventHandler( this.menuItemEditFind_Click );
			// 
			// menuItemEditFindNext
			// 
			this.menuItemEditFindNext.Name = "menuItemEditFindNext";
			resources.ApplyResources( this.menuItemEditFindNext, "menuItemEditFindNext" );
			this.menuItemEditFindNext.Click += new System.EventHandler( this.menuItemEditFindNext_Click );
			// 
			// menuItemEditReplace
			// 
			this.menuItemEditReplace.Name = "menuItemEditReplace";
			resources.ApplyResources( this.menuItemEditReplace, "menuItemEditReplace" );
			this.menuItemEditReplace.Click += new System.EventHandler( this.menuItemEditReplace_Click );
			// 
			// menuItemGoToLine
			// 
			this.menuItemGoToLine.Name = "menuItemGoToLine";
			resources.ApplyResources( this.menuItemGoToLine, "menuItemGoToLine" );
			this.menuItemGoToLine.Click += new System.EventHandler( this.menuItemGoToLine_Click );
			// 
			// menuItem16
			// 
			this.menuItem16.Name = "menuItem16";
			resources.ApplyResources( this.menuItem16, "menuItem16" );
			// 
			// formatDocumentToolStripMenuItem
			// 
			this.formatDocumentToolStripMenuItem.Name = "formatDocumentToolStripMenuItem";
			resources.ApplyResources( this.formatDocumentToolStripMenuItem, "formatDocumentToolStripMenuItem" );
			this.formatDocumentToolStripMenuItem.Click += new System.EventHandler(this.formatDocumentToolStripMenuItem_Click);
			// 
			// menuItemProject
			// 
			this.menuItemProject.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCompile,
            this.menuItemLoad,
            this.Seperator_Compile,
            this.menuItemStart} );
			this.menuItemProject.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.menuItemProject.MergeIndex = 7;
			this.menuItemProject.Name = "menuItemProject";
			resources.ApplyResources( this.menuItemProject, "menuItemProject" );
			// 
			// menuItemCompile
			// 
			this.menuItemCompile.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemCompile.MergeIndex = 0;
			this.menuItemCompile.Name = "menuItemCompile";
			resources.ApplyResources( this.menuItemCompile, "menuItemCompile" );
			this.menuItemCompile.Click += new System.EventHandler( this.menuItemCompile_Click );
			// 
			// menuItemLoad
			// 
			this.menuItemLoad.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemLoad.MergeIndex = 1;
			this.menuItemLoad.Name = "menuItemLoad";
			resources.ApplyResources( this.menuItemLoad, "menuItemLoad" );
			this.menuItemLoad.Click += new System.EventHandler( this.menuItemLoad_Click );
			// 
			// Seperator_Compile
			// 
			this.Seperator_Compile.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.Seperator_Compile.MergeIndex = 2;
			this.Seperator_Compile.Name = "Seperator_Compile";
			resources.ApplyResources( this.Seperator_Compile, "Seperator_Compile" );
			// 
			// menuItemStart
			// 
			resources.ApplyResources( this.menuItemStart, "menuItemStart" );
			this.menuItemStart.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.menuItemStart.MergeIndex = 3;
			this.menuItemStart.Name = "menuItemStart";
			this.menuItemStart.Click += new System.EventHandler( this.menuItemStart_Click );
			// 
			// menuItem15
			// 
			this.menuItem15.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFontAndSize} );
			this.menuItem15.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.menuItem15.MergeIndex = 11;
			this.menuItem15.Name = "menuItem15";
			resources.ApplyResources( this.menuItem15, "menuItem15" );
			// 
			// menuItemFontAndSize
			// 
			this.menuItemFontAndSize.Name = "menuItemFontAndSize";
			resources.ApplyResources( this.menuItemFontAndSize, "menuItemFontAndSize" );
			this.menuItemFontAndSize.Click += new System.EventHandler( this.menuItemFontAndSize_Click );
			// 
			// menuItemWindows
			// 
			this.menuItemWindows.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemTileHorozontal,
            this.menuItemTileVertical,
            this.menuItemCasCade,
            this.menuItemCloseAll} );
			this.menuItemWindows.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemWindows.MergeIndex = 10;
			this.menuItemWindows.Name = "menuItemWindows";
			resources.ApplyResources( this.menuItemWindows, "menuItemWindows" );
			// 
			// menuItemTileHorozontal
			// 
			this.menuItemTileHorozontal.Name = "menuItemTileHorozontal";
			resources.ApplyResources( this.menuItemTileHorozontal, "menuItemTileHorozontal" );
			this.menuItemTileHorozontal.Click += new System.EventHandler( this.menuItemTileHorozontal_Click );
			// 
			// menuItemTileVertical
			// 
			this.menuItemTileVertical.Name = "menuItemTileVertical";
			resources.ApplyResources( this.menuItemTileVertical, "menuItemTileVertical" );
			this.menuItemTileVertical.Click += new System.EventHandler( this.menuItemTileVertical_Click );
			// 
			// menuItemCasCade
			// 
			this.menuItemCasCade.Name = "menuItemCasCade";
			resources.ApplyResources( this.menuItemCasCade, "menuItemCasCade" );
			this.menuItemCasCade.Click += new System.EventHandler( this.menuItemCasCade_Click );
			// 
			// menuItemCloseAll
			// 
			this.menuItemCloseAll.Name = "menuItemCloseAll";
			resources.ApplyResources( this.menuItemCloseAll, "menuItemCloseAll" );
			this.menuItemCloseAll.Click += new System.EventHandler( this.menuItemCloseAll_Click );
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItem8,
            this.menuItem9,
            this.menuItem2,
            this.menuItem3,
            this.menuItem4,
            this.menuItem6,
            this.menuItem12,
            this.menuItem14} );
			this.menuItemHelp.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemHelp.MergeIndex = 18;
			this.menuItemHelp.Name = "menuItemHelp";
			resources.ApplyResources( this.menuItemHelp, "menuItemHelp" );
			// 
			// menuItem8
			// 
			this.menuItem8.Name = "menuItem8";
			resources.ApplyResources( this.menuItem8, "menuItem8" );
			// 
			// menuItem9
			// 
			this.menuItem9.Name = "menuItem9";
			resources.ApplyResources( this.menuItem9, "menuItem9" );
			// 
			// menuItem2
			// 
			this.menuItem2.Name = "menuItem2";
			resources.ApplyResources( this.menuItem2, "menuItem2" );
			// 
			// menuItem3
			// 
			this.menuItem3.Name = "menuItem3";
			resources.ApplyResources( this.menuItem3, "menuItem3" );
			// 
			// menuItem4
			// 
			this.menuItem4.Name = "menuItem4";
			resources.ApplyResources( this.menuItem4, "menuItem4" );
			// 
			// menuItem6
			// 
			this.menuItem6.Name = "menuItem6";
			resources.ApplyResources( this.menuItem6, "menuItem6" );
			// 
			// menuItem12
			// 
			this.menuItem12.Name = "menuItem12";
			resources.ApplyResources( this.menuItem12, "menuItem12" );
			// 
			// menuItem14
			// 
			this.menuItem14.Name = "menuItem14";
			resources.ApplyResources( this.menuItem14, "menuItem14" );
			// 
			// menuItemExit
			// 
			this.menuItemExit.Name = "menuItemExit";
			resources.ApplyResources( this.menuItemExit, "menuItemExit" );
			this.menuItemExit.Click += new System.EventHandler( this.menuItemExit_Click );
			// 
			// imageListCmdEditor
			// 
			this.imageListCmdEditor.ImageStream = ( (System.Windows.Forms.ImageListStreamer) ( resources.GetObject( "imageListCmdEditor.ImageStream" ) ) );
			this.imageListCmdEditor.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListCmdEditor.Images.SetKeyName( 0, "" );
			this.imageListCmdEditor.Images.SetKeyName( 1, "" );
			this.imageListCmdEditor.Images.SetKeyName( 2, "" );
			this.imageListCmdEditor.Images.SetKeyName( 3, "" );
			this.imageListCmdEditor.Images.SetKeyName( 4, "" );
			this.imageListCmdEditor.Images.SetKeyName( 5, "" );
			this.imageListCmdEditor.Images.SetKeyName( 6, "" );
			this.imageListCmdEditor.Images.SetKeyName( 7, "" );
			this.imageListCmdEditor.Images.SetKeyName( 8, "" );
			this.imageListCmdEditor.Images.SetKeyName( 9, "" );
			this.imageListCmdEditor.Images.SetKeyName( 10, "" );
			this.imageListCmdEditor.Images.SetKeyName( 11, "" );
			this.imageListCmdEditor.Images.SetKeyName( 12, "" );
			// 
			// panelHelpIndex
			// 
			this.panelHelpIndex.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelHelpIndex.Controls.Add( this.buttonShowHelp );
			this.panelHelpIndex.Controls.Add( this.Help );
			this.panelHelpIndex.Controls.Add( this.panelHelp );
			this.panelHelpIndex.Controls.Add( this.textBoxCommand );
			resources.ApplyResources( this.panelHelpIndex, "panelHelpIndex" );
			this.panelHelpIndex.Name = "panelHelpIndex";
			// 
			// buttonShowHelp
			// 
			this.buttonShowHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources( this.buttonShowHelp, "buttonShowHelp" );
			this.buttonShowHelp.Name = "buttonShowHelp";
			this.buttonShowHelp.TabStop = false;
			this.buttonShowHelp.Click += new System.EventHandler( this.buttonShowHelp_Click );
			// 
			// Help
			// 
			resources.ApplyResources( this.Help, "Help" );
			this.Help.Name = "Help";
			// 
			// panelHelp
			// 
			resources.ApplyResources( this.panelHelp, "panelHelp" );
			this.panelHelp.Controls.Add( this.toolStripEdit );
			this.panelHelp.Controls.Add( this.toolStripFile );
			this.panelHelp.Controls.Add( this.toolStripMarking );
			this.panelHelp.Controls.Add( this.splitter1 );
			this.panelHelp.Controls.Add( this.axWebBrowserhlp );
			this.panelHelp.Controls.Add( this.listBoxCommandList );
			this.panelHelp.Name = "panelHelp";
			// 
			// toolStripEdit
			// 
			this.toolStripEdit.AllowItemReorder = true;
			this.toolStripEdit.CanOverflow = false;
			resources.ApplyResources( this.toolStripEdit, "toolStripEdit" );
			this.toolStripEdit.ImageScalingSize = new System.Drawing.Size( 22, 22 );
			this.toolStripEdit.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCut,
            this.toolStripButtonCopy,
            this.toolStripButtonPaste,
            this.toolStripSeparator3,
            this.toolStripButtonUndo,
            this.toolStripButtonRedo,
            this.toolStripSeparator4,
            this.toolStripSeparator1,
            this.toolStripButtonComment,
            this.toolStripButtonUncomment,
            this.toolStripSeparator2,
            this.toolStripButtonBookmark,
            this.toolStripButtonPreviousBookmark,
            this.toolStripButtonNextBookmark,
            this.toolStripButtonDeleteBookmarks,
            this.toolStripSeparator5,
            this.toolStripButtonSplitWindow} );
			this.toolStripEdit.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStripEdit.Name = "toolStripEdit";
			// 
			// toolStripButtonCut
			// 
			this.toolStripButtonCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCut.Image = global::Dradefen.COMMEditor.Properties.Resources.Cut;
			resources.ApplyResources( this.toolStripButtonCut, "toolStripButtonCut" );
			this.toolStripButtonCut.Name = "toolStripButtonCut";
			this.toolStripButtonCut.Tag = "0";
			this.toolStripButtonCut.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripButtonCopy
			// 
			this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCopy.Image = global::Dradefen.COMMEditor.Properties.Resources.Copy;
			resources.ApplyResources( this.toolStripButtonCopy, "toolStripButtonCopy" );
			this.toolStripButtonCopy.Name = "toolStripButtonCopy";
			this.toolStripButtonCopy.Tag = "1";
			this.toolStripButtonCopy.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripButtonPaste
			// 
			this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPaste.Image = global::Dradefen.COMMEditor.Properties.Resources.Paste;
			resources.ApplyResources( this.toolStripButtonPaste, "toolStripButtonPaste" );
			this.toolStripButtonPaste.Name = "toolStripButtonPaste";
			this.toolStripButtonPaste.Tag = "2";
			this.toolStripButtonPaste.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources( this.toolStripSeparator3, "toolStripSeparator3" );
			// 
			// toolStripButtonUndo
			// 
			this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonUndo.Image = global::Dradefen.COMMEditor.Properties.Resources.Undo;
			resources.ApplyResources( this.toolStripButtonUndo, "toolStripButtonUndo" );
			this.toolStripButtonUndo.Name = "toolStripButtonUndo";
			this.toolStripButtonUndo.Tag = "3";
			this.toolStripButtonUndo.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripButtonRedo
			// 
			this.toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRedo.Image = global::Dradefen.COMMEditor.Properties.Resources.Redo;
			resources.ApplyResources( this.toolStripButtonRedo, "toolStripButtonRedo" );
			this.toolStripButtonRedo.Name = "toolStripButtonRedo";
			this.toolStripButtonRedo.Tag = "4";
			this.toolStripButtonRedo.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources( this.toolStripSeparator4, "toolStripSeparator4" );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
			// 
			// toolStripButtonComment
			// 
			this.toolStripButtonComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonComment.Image = global::Dradefen.COMMEditor.Properties.Resources.Comment;
			resources.ApplyResources( this.toolStripButtonComment, "toolStripButtonComment" );
			this.toolStripButtonComment.Name = "toolStripButtonComment";
			this.toolStripButtonComment.Tag = "5";
			this.toolStripButtonComment.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripButtonUncomment
			// 
			this.toolStripButtonUncomment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonUncomment.Image = global::Dradefen.COMMEditor.Properties.Resources.CommentClear;
			resources.ApplyResources( this.toolStripButtonUncomment, "toolStripButtonUncomment" );
			this.toolStripButtonUncomment.Name = "toolStripButtonUncomment";
			this.toolStripButtonUncomment.Tag = "6";
			this.toolStripButtonUncomment.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources( this.toolStripSeparator2, "toolStripSeparator2" );
			// 
			// toolStripButtonBookmark
			// 
			this.toolStripButtonBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBookmark.Image = global::Dradefen.COMMEditor.Properties.Resources.Bookmark;
			resources.ApplyResources( this.toolStripButtonBookmark, "toolStripButtonBookmark" );
			this.toolStripButtonBookmark.Name = "toolStripButtonBookmark";
			this.toolStripButtonBookmark.Tag = "7";
			this.toolStripButtonBookmark.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripButtonPreviousBookmark
			// 
			this.toolStripButtonPreviousBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPreviousBookmark.Image = global::Dradefen.COMMEditor.Properties.Resources.BookmarkPrev;
			resources.ApplyResources( this.toolStripButtonPreviousBookmark, "toolStripButtonPreviousBookmark" );
			this.toolStripButtonPreviousBookmark.Name = "toolStripButtonPreviousBookmark";
			this.toolStripButtonPreviousBookmark.Tag = "8";
			this.toolStripButtonPreviousBookmark.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripButtonNextBookmark
			// 
			this.toolStripButtonNextBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNextBookmark.Image = global::Dradefen.COMMEditor.Properties.Resources.BookmarkNext;
			resources.ApplyResources( this.toolStripButtonNextBookmark, "toolStripButtonNextBookmark" );
			this.toolStripButtonNextBookmark.Name = "toolStripButtonNextBookmark";
			this.toolStripButtonNextBookmark.Tag = "9";
			this.toolStripButtonNextBookmark.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripButtonDeleteBookmarks
			// 
			this.toolStripButtonDeleteBookmarks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDeleteBookmarks.Image = global::Dradefen.COMMEditor.Properties.Resources.BookmarkClear;
			resources.ApplyResources( this.toolStripButtonDeleteBookmarks, "toolStripButtonDeleteBookmarks" );
			this.toolStripButtonDeleteBookmarks.Name = "toolStripButtonDeleteBookmarks";
			this.toolStripButtonDeleteBookmarks.Tag = "10";
			this.toolStripButtonDeleteBookmarks.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources( this.toolStripSeparator5, "toolStripSeparator5" );
			// 
			// toolStripButtonSplitWindow
			// 
			this.toolStripButtonSplitWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSplitWindow.Image = global::Dradefen.COMMEditor.Properties.Resources.Split;
			resources.ApplyResources( this.toolStripButtonSplitWindow, "toolStripButtonSplitWindow" );
			this.toolStripButtonSplitWindow.Name = "toolStripButtonSplitWindow";
			this.toolStripButtonSplitWindow.Tag = "11";
			this.toolStripButtonSplitWindow.Click += new System.EventHandler( this.EditToolbarFunctions );
			// 
			// toolStripFile
			// 
			resources.ApplyResources( this.toolStripFile, "toolStripFile" );
			this.toolStripFile.ImageScalingSize = new System.Drawing.Size( 22, 22 );
			this.toolStripFile.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripButtonSaveAs} );
			this.toolStripFile.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStripFile.Name = "toolStripFile";
			// 
			// toolStripButtonNew
			// 
			this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNew.Image = global::Dradefen.COMMEditor.Properties.Resources.New;
			resources.ApplyResources( this.toolStripButtonNew, "toolStripButtonNew" );
			this.toolStripButtonNew.Name = "toolStripButtonNew";
			this.toolStripButtonNew.Tag = "0";
			this.toolStripButtonNew.Click += new System.EventHandler( this.FileToolbarFunctions );
			// 
			// toolStripButtonOpen
			// 
			this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOpen.Image = global::Dradefen.COMMEditor.Properties.Resources.Open;
			resources.ApplyResources( this.toolStripButtonOpen, "toolStripButtonOpen" );
			this.toolStripButtonOpen.Name = "toolStripButtonOpen";
			this.toolStripButtonOpen.Tag = "1";
			this.toolStripButtonOpen.Click += new System.EventHandler( this.FileToolbarFunctions );
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Image = global::Dradefen.COMMEditor.Properties.Resources.Save;
			resources.ApplyResources( this.toolStripButtonSave, "toolStripButtonSave" );
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Tag = "2";
			this.toolStripButtonSave.Click += new System.EventHandler( this.FileToolbarFunctions );
			// 
			// toolStripButtonSaveAs
			// 
			this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSaveAs.Image = global::Dradefen.COMMEditor.Properties.Resources.SaveAs;
			resources.ApplyResources( this.toolStripButtonSaveAs, "toolStripButtonSaveAs" );
			this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
			this.toolStripButtonSaveAs.Tag = "3";
			this.toolStripButtonSaveAs.Click += new System.EventHandler( this.FileToolbarFunctions );
			// 
			// toolStripMarking
			// 
			this.toolStripMarking.ImageScalingSize = new System.Drawing.Size( 68, 22 );
			this.toolStripMarking.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSimulate,
            this.toolStripButtonLoad,
            this.toolStripButtonStart} );
			resources.ApplyResources( this.toolStripMarking, "toolStripMarking" );
			this.toolStripMarking.Name = "toolStripMarking";
			// 
			// toolStripButtonSimulate
			// 
			resources.ApplyResources( this.toolStripButtonSimulate, "toolStripButtonSimulate" );
			this.toolStripButtonSimulate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSimulate.Image = global::Dradefen.COMMEditor.Properties.Resources.BtnSimulate;
			this.toolStripButtonSimulate.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.toolStripButtonSimulate.MergeIndex = 1;
			this.toolStripButtonSimulate.Name = "toolStripButtonSimulate";
			this.toolStripButtonSimulate.Tag = "1";
			this.toolStripButtonSimulate.Click += new System.EventHandler( this.MarkingToolBarFunctions );
			// 
			// toolStripButtonLoad
			// 
			resources.ApplyResources( this.toolStripButtonLoad, "toolStripButtonLoad" );
			this.toolStripButtonLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLoad.Image = global::Dradefen.COMMEditor.Properties.Resources.BtnLoad;
			this.toolStripButtonLoad.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripButtonLoad.MergeIndex = 2;
			this.toolStripButtonLoad.Name = "toolStripButtonLoad";
			this.toolStripButtonLoad.Tag = "2";
			this.toolStripButtonLoad.Click += new System.EventHandler( this.MarkingToolBarFunctions );
			// 
			// toolStripButtonStart
			// 
			resources.ApplyResources( this.toolStripButtonStart, "toolStripButtonStart" );
			this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonStart.Image = global::Dradefen.COMMEditor.Properties.Resources.BtnLase;
			this.toolStripButtonStart.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.toolStripButtonStart.MergeIndex = 3;
			this.toolStripButtonStart.Name = "toolStripButtonStart";
			this.toolStripButtonStart.Tag = "3";
			this.toolStripButtonStart.Click += new System.EventHandler( this.MarkingToolBarFunctions );
			// 
			// splitter1
			// 
			resources.ApplyResources( this.splitter1, "splitter1" );
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// axWebBrowserhlp
			// 
			resources.ApplyResources( this.axWebBrowserhlp, "axWebBrowserhlp" );
			this.axWebBrowserhlp.OcxState = ( (System.Windows.Forms.AxHost.State) ( resources.GetObject( "axWebBrowserhlp.OcxState" ) ) );
			// 
			// listBoxCommandList
			// 
			this.listBoxCommandList.BackColor = System.Drawing.SystemColors.Info;
			resources.ApplyResources( this.listBoxCommandList, "listBoxCommandList" );
			this.listBoxCommandList.ForeColor = System.Drawing.Color.Blue;
			this.listBoxCommandList.Name = "listBoxCommandList";
			this.listBoxCommandList.Sorted = true;
			this.listBoxCommandList.SelectedIndexChanged += new System.EventHandler( this.listBoxCommandList_SelectedIndexChanged );
			this.listBoxCommandList.MouseDown += new System.Windows.Forms.MouseEventHandler( this.listBoxCommandList_MouseDown );
			this.listBoxCommandList.DragEnter += new System.Windows.Forms.DragEventHandler( this.listBoxCommandList_DragEnter );
			// 
			// textBoxCommand
			// 
			resources.ApplyResources( this.textBoxCommand, "textBoxCommand" );
			this.textBoxCommand.BackColor = System.Drawing.SystemColors.Info;
			this.textBoxCommand.Name = "textBoxCommand";
			this.textBoxCommand.TextChanged += new System.EventHandler( this.textBoxCommand_TextChanged );
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ( (System.Windows.Forms.ImageListStreamer) ( resources.GetObject( "imageList2.ImageStream" ) ) );
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName( 0, "" );
			this.imageList2.Images.SetKeyName( 1, "" );
			this.imageList2.Images.SetKeyName( 2, "" );
			this.imageList2.Images.SetKeyName( 3, "" );
			this.imageList2.Images.SetKeyName( 4, "" );
			this.imageList2.Images.SetKeyName( 5, "" );
			// 
			// imageListSmallIcon
			// 
			this.imageListSmallIcon.ImageStream = ( (System.Windows.Forms.ImageListStreamer) ( resources.GetObject( "imageListSmallIcon.ImageStream" ) ) );
			this.imageListSmallIcon.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSmallIcon.Images.SetKeyName( 0, "" );
			this.imageListSmallIcon.Images.SetKeyName( 1, "" );
			// 
			// panelCmdAndHelp
			// 
			resources.ApplyResources( this.panelCmdAndHelp, "panelCmdAndHelp" );
			this.panelCmdAndHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCmdAndHelp.Controls.Add( this.panelHelpIndex );
			this.panelCmdAndHelp.Controls.Add( this.tabControlCMDAndHelp );
			this.panelCmdAndHelp.Controls.Add( this.panelContainer );
			this.panelCmdAndHelp.Name = "panelCmdAndHelp";
			// 
			// tabControlCMDAndHelp
			// 
			resources.ApplyResources( this.tabControlCMDAndHelp, "tabControlCMDAndHelp" );
			this.tabControlCMDAndHelp.Controls.Add( this.tabPageCMDWindows );
			this.tabControlCMDAndHelp.Controls.Add( this.tabPageSimmulator );
			this.tabControlCMDAndHelp.Multiline = true;
			this.tabControlCMDAndHelp.Name = "tabControlCMDAndHelp";
			this.tabControlCMDAndHelp.SelectedIndex = 0;
			this.tabControlCMDAndHelp.SelectedIndexChanged += new System.EventHandler( this.tabControlCMDAndHelp_SelectedIndexChanged );
			// 
			// tabPageCMDWindows
			// 
			resources.ApplyResources( this.tabPageCMDWindows, "tabPageCMDWindows" );
			this.tabPageCMDWindows.Name = "tabPageCMDWindows";
			// 
			// tabPageSimmulator
			// 
			resources.ApplyResources( this.tabPageSimmulator, "tabPageSimmulator" );
			this.tabPageSimmulator.Name = "tabPageSimmulator";
			this.tabPageSimmulator.Click += new System.EventHandler( this.tabPageSimmulator_Click );
			this.tabPageSimmulator.Resize += new System.EventHandler( this.tabPageSimmulator_Resize_1 );
			// 
			// panelContainer
			//
			this.panelContainer.BackColor = System.Drawing.SystemColors.Control;
			this.panelContainer.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources( this.panelContainer, "panelContainer" );
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Paint += new System.Windows.Forms.PaintEventHandler( this.panelContainer_Paint );
			this.panelContainer.MouseMove += new System.Windows.Forms.MouseEventHandler( this.panelContainer_MouseMove );
			this.panelContainer.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panelContainer_MouseDown );
			this.panelContainer.Resize += new System.EventHandler( this.panelContainer_Resize );
			this.panelContainer.MouseUp += new System.Windows.Forms.MouseEventHandler( this.panelContainer_MouseUp );
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer) ( resources.GetObject( "imageList1.ImageStream" ) ) );
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName( 0, "" );
			this.imageList1.Images.SetKeyName( 1, "" );
			this.imageList1.Images.SetKeyName( 2, "" );
			this.imageList1.Images.SetKeyName( 3, "" );
			this.imageList1.Images.SetKeyName( 4, "" );
			this.imageList1.Images.SetKeyName( 5, "" );
			this.imageList1.Images.SetKeyName( 6, "" );
			this.imageList1.Images.SetKeyName( 7, "" );
			this.imageList1.Images.SetKeyName( 8, "" );
			this.imageList1.Images.SetKeyName( 9, "" );
			// 
			// mainMenu1
			// 
			this.mainMenu1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItem17} );
			resources.ApplyResources( this.mainMenu1, "mainMenu1" );
			this.mainMenu1.Name = "mainMenu1";
			// 
			// menuItem17
			// 
			this.menuItem17.Name = "menuItem17";
			resources.ApplyResources( this.menuItem17, "menuItem17" );
			// 
			// imageListMarking
			// 
			this.imageListMarking.ImageStream = ( (System.Windows.Forms.ImageListStreamer) ( resources.GetObject( "imageListMarking.ImageStream" ) ) );
			this.imageListMarking.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListMarking.Images.SetKeyName( 0, "" );
			this.imageListMarking.Images.SetKeyName( 1, "" );
			this.imageListMarking.Images.SetKeyName( 2, "" );
			this.imageListMarking.Images.SetKeyName( 3, "" );
			this.imageListMarking.Images.SetKeyName( 4, "" );
			// 
			// CommandEditorUI
			// 
			resources.ApplyResources( this, "$this" );
			this.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 219 ) ) ) ), ( (int) ( ( (byte) ( 230 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ) );
			this.Controls.Add( this.panelCmdAndHelp );
			this.Name = "CommandEditorUI";
			this.Load += new System.EventHandler( this.CommandEditorUI_Load );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.CommandEditorUI_Paint );
			this.Resize += new System.EventHandler( this.CommandEditorUI_Resize );
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.CommandEditorUI_KeyDown );
			this.mainMenu_CmdEditor.ResumeLayout( false );
			this.mainMenu_CmdEditor.PerformLayout();
			this.panelHelpIndex.ResumeLayout( false );
			this.panelHelpIndex.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.buttonShowHelp ) ).EndInit();
			this.panelHelp.ResumeLayout( false );
			this.panelHelp.PerformLayout();
			this.toolStripEdit.ResumeLayout( false );
			this.toolStripEdit.PerformLayout();
			this.toolStripFile.ResumeLayout( false );
			this.toolStripFile.PerformLayout();
			this.toolStripMarking.ResumeLayout( false );
			this.toolStripMarking.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.axWebBrowserhlp ) ).EndInit();
			this.panelCmdAndHelp.ResumeLayout( false );
			this.tabControlCMDAndHelp.ResumeLayout( false );
			this.mainMenu1.ResumeLayout( false );
			this.mainMenu1.PerformLayout();
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Fills the command list and shows help for the first entry. Setting SelectedIndex also
		/// raises SelectedIndexChanged, so the help page is navigated through that handler as well
		/// as by the explicit call.
		/// </summary>
		private void CommandEditorUI_Load(object sender, System.EventArgs e)
		{
			AddCommandList();
			if (listBoxCommandList.Items.Count > 0)
			{
				listBoxCommandList.SelectedIndex = 0;
				showHelpFile(listBoxCommandList.SelectedItem.ToString());
			}

			// Start stays disabled until an editor activation, a compile or a host message enables
			// it.
			this.menuItemStart.Enabled = this.toolStripButtonStart.Enabled = false;
			// The inner panel is kept 4 pixels narrower than the control, the same margin
			// buttonShowHelp_Click uses when it expands the panel.
			this.Width = Defaults.AppearanceCMDEditor.CommandHelpWindowWidth;
			this.panelCmdAndHelp.Width = Defaults.AppearanceCMDEditor.CommandHelpWindowWidth - 4;
		}

		/// <summary>
		/// Fills the ten recent-file menu items from Defaults.LastUsedCMDFile and stores the admin
		/// object that later editors receive.
		/// </summary>
		public void Initialize(TORMENEX.SysAdmin.CSysAdmin sysAdmin)
		{
			SetRecentFiles();
			m_SysAdmin = sysAdmin;
		}

		/// <summary>
		/// Appends every recent path as a new item at the end of the File menu. Nothing is removed
		/// first, so each call adds the entries again.
		/// </summary>
		void UpdateFileMenu()
		{
			for (int i = 0; i < Defaults.LastUsedCMDFile.Count; i++)
				menuItemFile.DropDownItems.Add((string)Defaults.LastUsedCMDFile[i]);
		}

		/// <summary>
		/// The hash table's enumeration order does not matter because the list box is sorted.
		/// </summary>
		private void AddCommandList()
		{
			IDictionaryEnumerator e = m_cmdHash.GetEnumerator();
			while (e.MoveNext())
			{
				listBoxCommandList.Items.Add(((CmdCommand)e.Value).Command);
			}
		}

		public Panel SimWindow
		{
			get { return m_SimPanel; }
			// A non-null panel is sized to fill the simulator tab and added to it, alongside any
			// panel already there. Null removes every control from the tab.
			set
			{
				if (value != null)
				{
					m_SimPanel = value;
					m_SimPanel.SetBounds(0, 0, tabPageSimmulator.Width, tabPageSimmulator.Height);
					tabPageSimmulator.Controls.AddRange(new System.Windows.Forms.Control[] { m_SimPanel });
				}
				else
					if (tabPageSimmulator != null) tabPageSimmulator.Controls.Clear();
			}
		}

		/// <summary>
		/// Updates the enabled state of Start, Load and Simulate from host notifications and always
		/// returns 0. DesktopModeOnly keeps Start and Load off in every case that would otherwise
		/// enable them.
		/// </summary>
		public uint OnInvokeMsg(InvokeMsgArg e)
		{
			switch (e.Message)
			{
				case EInvokeMsg.IM_SYSTEM_STANDBY_TIMEOUT:
					menuItemStart.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonStart.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonLoad.Enabled = menuItemLoad.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonSimulate.Enabled = true;
					break;
				case EInvokeMsg.IM_SYSTEM_ENG_OFF:
					menuItemStart.Enabled = false;
					csiButtonStart.Enabled = false;
					csiButtonLoad.Enabled = false;
					csiButtonSimulate.Enabled = false;
					break;
				case EInvokeMsg.IM_START_RUNNING:
					menuItemStart.Enabled = false;
					csiButtonStart.Enabled = false;
					csiButtonLoad.Enabled = false;
					csiButtonSimulate.Enabled = false;
					m_bIsRunning = true;
					break;
				case EInvokeMsg.IM_START_FINISH:
					menuItemStart.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonStart.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonLoad.Enabled = menuItemLoad.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonSimulate.Enabled = true;
					m_bIsRunning = false;
					break;
				// Unlike the standby-timeout case, this case leaves the Load controls unchanged.
				case EInvokeMsg.IM_SYSTEM_STANDBY:
					menuItemStart.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonStart.Enabled = !Defaults.System.DesktopModeOnly;
					csiButtonSimulate.Enabled = true;
					break;
				case EInvokeMsg.IM_PROCESS_SENSOR:
					menuItemStart.Enabled = !Defaults.System.DesktopModeOnly;
					break;
				case EInvokeMsg.IM_SIMULATOR_ON:
					m_bSimulatorMode = false;
					break;
				case EInvokeMsg.IM_SIMULATOR_OFF:
					m_bSimulatorMode = true;
					break;
				case EInvokeMsg.IM_ASSUME_OBJECTIVE_POSITION:
					break;
				case EInvokeMsg.IM_ASSUME_PROCESS_POSITION:
					break;
				case EInvokeMsg.IM_MARKING_FINISHED:
					break;
				case EInvokeMsg.IM_QUIT_OPERATION:
					break;
				case EInvokeMsg.IM_CHANGE_APERTURE:
					break;
				default:
					break;
			}
			return 0;
		}

		/// <summary>
		/// Widens the control to the given size when showing the simulator, otherwise shrinks it to
		/// the width of the help index panel.
		/// </summary>
		public void ShowSimulator(bool bShow, System.Drawing.Size size)
		{
			if(bShow)
			{
				Width = size.Width;
			}
			else
			{
				Width = panelHelpIndex.Width;
			}
			Invalidate();
		}

		/// <summary>
		/// Opens an empty read-only editor titled with the given name without reading the file or
		/// advancing FileId. ShowVEGeneratedCMDFile fills in the text and resets ReadOnly
		/// afterwards.
		/// </summary>
		public void AddfromVE(string zFileName)
		{
			m_CommandEditor = new CmdEditorChild();
			m_CommandEditor.EnableCutCopyDeleteMenus += new EnableCutCopyDeleteMenusEventHandler(m_CommandEditor_EnableCutCopyDeleteMenus);
			// Parent must be a Form; the cast throws InvalidCastException otherwise.
			m_CommandEditor.MdiParent = (Form)Parent;
			m_CommandEditor.CmdControl = this;
			m_CommandEditor.Show();
			m_CommandEditor.Activate();
			m_CommandEditor.FileName = zFileName;
			m_CommandEditor.ReadOnly = true;
			m_CommandEditor.Text = zFileName;
			m_CommandEditor.UpdateRichTextOptions(EditorOptionsObj);
			m_CommandEditor.SetFocus();
		}

		/// <summary>
		/// Raised by an editor when its selection changes; only the three menu items follow it, and
		/// the toolbar buttons are not touched here.
		/// </summary>
		void m_CommandEditor_EnableCutCopyDeleteMenus(object sender, bool enable)
		{
			menuItemEditCut.Enabled = enable;
			menuItemEditCopy.Enabled = enable;
			menuItemEditDelete.Enabled = enable;
		}

		/// <summary>
		/// Creates a new editor child, fills it from a template and gives it the first free
		/// untitled name. bMaximize is passed in by every caller, but the window state comes from
		/// the MDI parent.
		/// </summary>
		void Add(bool bMaximize, string ztemplatePath)
		{
			m_CommandEditor = new CmdEditorChild();
			m_CommandEditor.EnableCutCopyDeleteMenus += new EnableCutCopyDeleteMenusEventHandler(m_CommandEditor_EnableCutCopyDeleteMenus);
			m_CommandEditor.MdiParent = (Form)Parent;
			m_CommandEditor.CmdControl = this;
			m_CommandEditor.Show();
			m_CommandEditor.Activate();
			// An empty path selects the default template under the application directory. If the
			// chosen file does not exist, the editor simply starts empty.
			string szTemplateFile = ztemplatePath == "" ? m_zAppPath + "\\Defaults\\Template.CMD" : ztemplatePath;
			if (File.Exists(szTemplateFile))
			{
				FileStream fileStream = new FileStream(szTemplateFile, FileMode.Open);
				StreamReader streamReader = new StreamReader(fileStream);
				m_CommandEditor.EditorText = streamReader.ReadToEnd();
				streamReader.Close();
				fileStream.Close();
			}
			// Picks the first number whose file is absent from the work directory. For example,
			// with FileId at 0 and MarkingCmdFile1.CMD and MarkingCmdFile2.CMD present, the loop
			// stops at 3.
			FileId++;
			string szName = Defaults.LoginSettings.WorkDirectory + "\\MarkingCmdFile" + FileId.ToString() + ".CMD";
			while (File.Exists(szName))
			{
				FileId++;
				szName = Defaults.LoginSettings.WorkDirectory + "\\MarkingCmdFile" + FileId.ToString() + ".CMD";
			}
			// Only the window title receives the generated name here; the editor's FileName is not
			// set in this method.
			m_CommandEditor.Text = "MarkingCmdFile" + FileId.ToString() + ".CMD";
			m_CommandEditor.UpdateRichTextOptions(EditorOptionsObj);
			// Cleared so the template text just loaded is not counted as an unsaved change.
			m_CommandEditor.Modified = false;
			m_CommandEditor.SetFocus();
		}

		/// <summary>
		/// Returns the template path to start a new document from. A missing template folder is
		/// created with an empty blank.cmt, which the search below then finds. One template is used
		/// directly, several prompt the user, and cancelling the prompt returns an empty string.
		/// </summary>
		string GetTemplateFromList()
		{
			string szTemplateFile = Defaults.TemplatePath + "blank.cmt";
			if (!Directory.Exists(Defaults.TemplatePath))
			{
				Directory.CreateDirectory(Defaults.TemplatePath);
				FileStream file = new FileStream(szTemplateFile, FileMode.Create);
				file.Close();
			}
			// If the folder exists but holds no template, the default blank.cmt path is returned
			// even though that file does not exist, and Add then opens an empty editor.
			string[] szTemplates = Directory.GetFiles(Defaults.TemplatePath, "*.CMT");
			if (szTemplates.Length > 0)
			{
				if (szTemplates.Length == 1)
				{
					szTemplateFile = (string)szTemplates.GetValue(0);
				}
				else
				{
					FormTemplateSelection fTemplateSelection = new FormTemplateSelection(szTemplates);
					if (fTemplateSelection.ShowDialog(this) == DialogResult.OK)
					{
						szTemplateFile = fTemplateSelection.SelectedTemplate;
					}
					else
					{
						szTemplateFile = "";
					}
				}
			}
			return szTemplateFile;
		}

		public ToolStrip ToolStripFile
		{
			get
			{
				return toolStripFile;
			}
		}

		public ToolStrip ToolStripEdit
		{
			get
			{
				return toolStripEdit;
			}
		}

		/// <summary>
		/// Casts Parent on each access, so it throws if the control is not hosted directly in a
		/// Form.
		/// </summary>
		public Form MDIParent
		{
			get
			{
				return (System.Windows.Forms.Form)Parent;
			}
		}

		/// <summary>
		/// Forwards to the active editor and needs one to be active.
		/// </summary>
		public bool FindFirstTime
		{
			set
			{
				m_CommandEditor.FindFirstTime = value;
			}
		}

		/// <summary>
		/// LayoutMdi arranges every MDI child of the parent, not only the command editors.
		/// </summary>
		private void menuItemTileVertical_Click(object sender, System.EventArgs e)
		{
			MDIParent.LayoutMdi(MdiLayout.TileVertical);
		}

		private void menuItemTileHorozontal_Click(object sender, System.EventArgs e)
		{
			this.MDIParent.LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void menuItemCasCade_Click(object sender, System.EventArgs e)
		{
			this.MDIParent.LayoutMdi(MdiLayout.Cascade);
		}

		public FormFindText FormFindText
		{
			get
			{
				return m_formFindText;
			}
			set
			{
				m_formFindText = value;
			}
		}

		public FormReplaceText FormRepalceText
		{
			get
			{
				return m_formRepalceText;
			}
			set
			{
				m_formRepalceText = value;
			}
		}

		public StringCollection FindList
		{
			get
			{
				return m_FindList;
			}
			set
			{
				m_FindList = value;
			}
		}

		public StringCollection ReplaceList
		{
			get
			{
				return m_ReplaceList;
			}
			set
			{
				m_ReplaceList = value;
			}
		}

		public RichTextFindPorperty FindProperties
		{
			get
			{
				return m_FindProperties;
			}
			set
			{
				m_FindProperties = value;
			}
		}

		public string SearchText
		{
			get
			{
				return m_strFindText;
			}
			set
			{
				m_strFindText = value;
			}
		}

		public string ToBeReplacedText
		{
			get
			{
				return m_strReplaceText;
			}
			set
			{
				m_strReplaceText = value;
			}
		}

	    public void ReplaceText(string strSearchText,string strReplaceText)
		{
			return;
		}
	    public void ReplaceAllText(string strSearchText, string strReplaceText)
		{
			return;
		}
	    public void FindText(string SearchText)
		{
			return;
		}
		/// <summary>
		/// Aligns the search anchor with the selection when the search direction changes. Searching
		/// up copies FindPosition into SelectEndPos; searching down copies SelectEndPos into
		/// FindPosition.
		/// </summary>
		public void ExchangePositions(bool bSearchUpSelected)
		{
			if (m_CommandEditor != null)
			{
				if (bSearchUpSelected)
				{
					m_CommandEditor.SelectEndPos = m_CommandEditor.FindPosition;
				}
				else
				{
					m_CommandEditor.FindPosition = m_CommandEditor.SelectEndPos;
				}
			}
		}

		private void panelContainer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_nOldX = e.X;   // Set the 'old' position to the current point. 
			m_nOldY = e.Y;
		}

		/// <summary>
		/// Exposes the menu strip so the host can merge it. The MergeAction and MergeIndex values
		/// set in InitializeComponent decide where each item lands in the host menu.
		/// </summary>
		public MenuStrip Menu
		{
			get
			{
				return this.mainMenu_CmdEditor;
			}
		}

		private void panelContainer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void panelContainer_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Passes the template choice straight to Add, so cancelling the template prompt still
		/// opens a document from the default Template.CMD. The toolbar New button skips creation in
		/// that case.
		/// </summary>
		private void menuItemNew_Click_1( object sender, System.EventArgs e )
		{
			Add(IsEditorMaximized, GetTemplateFromList());
		}

		private void menuItemOpen_Click( object sender, System.EventArgs e )
		{
			Open();
		}
		/// <summary>
		/// Keeps the trailing backslash: "C:\\work\\a.CMD" gives "C:\\work\\". A name without a
		/// backslash gives an empty string, because LastIndexOf returns -1.
		/// </summary>
		public void SaveWorkingDirectory(string zFileName)
		{
			Defaults.LoginSettings.WorkDirectory = zFileName.Substring(0, zFileName.LastIndexOf('\\') + 1);
		}
		/// <summary>
		/// Shows the open dialog filtered to command files, stores the chosen folder as the work
		/// directory and opens the file.
		/// </summary>
		public void Open()
		{
		    OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Filter = "Command Files (*.CMD)|*.CMD|All Files (*.*)|*.*";
			fileDialog.FilterIndex = 1 ;
			fileDialog.RestoreDirectory = true ;
			fileDialog.CheckFileExists = true;
			fileDialog.CheckPathExists = true;
			fileDialog.Title = Localizer.ml_string(95, "Open Laser Command Files");
			fileDialog.ValidateNames = true; 
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				if (fileDialog.FileName.Length > 0)
				{
					SaveWorkingDirectory(fileDialog.FileName);
					OpenCMDFile(fileDialog.FileName);
				}
			}
			panelContainer.Refresh();
		}
		/// <summary>
		/// The work directory is updated before OpenCMDFile checks whether the file exists.
		/// </summary>
		public void Open(string filename)
		{
			SaveWorkingDirectory(filename);
			OpenCMDFile(filename);
			panelContainer.Refresh();
		}

		/// <summary>
		/// Loads text generated elsewhere into an editor under a derived name. Geometric and
		/// includable types get a _GMT.cmd or _INC.cmd suffix in place of the extension, and PBCmd
		/// gets .pbc. For these three types the name must contain a '.', or Substring throws.
		/// </summary>
		public void ShowVEGeneratedCMDFile(string zFileName, StringReader streamReader, ECMDFileType cmdFileType)
		{
			bool bCreatedbyVE = false;
			if(cmdFileType == ECMDFileType.Geometric)
			{
				zFileName = zFileName.Substring(0, zFileName.LastIndexOf('.'));
				zFileName += "_GMT.cmd";
			}
			else if(cmdFileType == ECMDFileType.Includable)
			{
				zFileName = zFileName.Substring(0, zFileName.LastIndexOf('.'));
				zFileName += "_INC.cmd";
			}
			else if(cmdFileType == ECMDFileType.PBCmd)
			{
				zFileName = zFileName.Substring(0, zFileName.LastIndexOf('.'));
				zFileName += ".pbc";
			}

			// Only geometric and includable output stays editable and is flagged as a geometric
			// command file; every other type opens read-only.
			if(cmdFileType == ECMDFileType.Geometric || cmdFileType == ECMDFileType.Includable)
				bCreatedbyVE = true;

			// An already open file is activated and reused instead of opening a second window.
			if(!CheckFileOpen(zFileName))
				this.AddfromVE(zFileName);

			FileInfo CMDFileInfo = new FileInfo(zFileName);
			// The full path is shown when the file exists on disk, otherwise only the short name.
			m_CommandEditor.Text = CMDFileInfo.Exists? zFileName : CMDFileInfo.Name;
			m_CommandEditor.EditorText = streamReader.ReadToEnd();
			m_CommandEditor.ReadOnly = !bCreatedbyVE;
			m_CommandEditor.IsGeoMetricCommandFile = bCreatedbyVE;

			m_CommandEditor.Modified = false;
			m_CommandEditor.SetFocus();
		}

		/// <summary>
		/// Empty or null names are ignored silently, and a missing file is reported in a message
		/// box. A file that is already open is activated and moved up the recent list; otherwise a
		/// new editor loads it.
		/// </summary>
		public void OpenCMDFile(string zFileName)
		{
			if ((zFileName != null) && (zFileName.Length > 0))
			{
				if (File.Exists(zFileName))
				{
					if (!CheckFileOpen(zFileName))
					{
						// Add advances FileId even though the untitled name it sets is replaced
						// when OpenFile loads the file.
						Add(IsEditorMaximized, "");
						if (m_CommandEditor != null)
						{
							m_CommandEditor.OpenFile(zFileName);
							// Rebuilds the recent-file menu from Defaults.LastUsedCMDFile after
							// the editor has opened the file.
							SetRecentFiles();
						}
					}
					else
					{
						m_CommandEditor.InsertRecentFile(zFileName);
						SetRecentFiles();
					}
				}
				else
					MessageBox.Show(Localizer.ml_string(96, "File does not exist: ") + zFileName);
			}
		}

		/// <summary>
		/// Returns true and activates the first editor child whose FileName matches, ignoring case.
		/// Only children whose type is exactly CmdEditorChild are compared.
		/// </summary>
		bool CheckFileOpen(string fileName)
		{
			bool exist = false;
			if (ParentForm != null)
			{
				for (int i = 0; i < ParentForm.MdiChildren.Length; i++)
				{
					if (ParentForm.MdiChildren[i].GetType() == typeof(CmdEditorChild))
					{
						if (((CmdEditorChild)ParentForm.MdiChildren[i]).FileName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
						{
							((CmdEditorChild)ParentForm.MdiChildren[i]).Activate();
							exist = true;
							break;
						}
					}
				}
			}
			return exist;
		}


		/// <summary>
		/// Called by the host when an MDI child becomes active. An editor child becomes the target
		/// of all commands and updates the toolbar; any other child type leaves everything as it
		/// was; null means no child is active, so the editor reference and run controls are
		/// cleared.
		/// </summary>
		public void MdiChildActivate(System.Windows.Forms.Form formActivated)
		{
			if (formActivated != null)
			{
				if (formActivated.GetType() == typeof(CmdEditorChild))
				{
					m_CommandEditor = (CmdEditorChild)formActivated;
					this.toolStripButtonSimulate.Enabled = !m_bIsRunning;
					this.toolStripButtonStart.Enabled = this.menuItemStart.Enabled = !m_bIsRunning && !Defaults.System.DesktopModeOnly;
					this.menuItemLoad.Enabled = !Defaults.System.DesktopModeOnly;
					this.csiButtonLoad.Enabled = !Defaults.System.DesktopModeOnly;
					this.menuItemCompile.Enabled = true;
					m_CommandEditor.SysAdmin = m_SysAdmin;
					this.csiButtonStart.Enabled = !Defaults.System.DesktopModeOnly;
					this.csiButtonSimulate.Enabled = true;
				}
			}
			else
			{
				m_CommandEditor = null;
				this.csiButtonStart.Enabled = this.csiButtonLoad.Enabled = false;
				this.csiButtonSimulate.Enabled = false;
				this.menuItemCompile.Enabled = false;
				this.menuItemStart.Enabled = false;
			}
		}

		/// <summary>
		/// When no editor is active, reopens the most recent file if it still exists, otherwise
		/// starts an untitled document. It does nothing while an editor is active.
		/// </summary>
		public void Activate()
		{
			if (m_CommandEditor == null)
			{
				if (Defaults.LastUsedCMDFile.Count >0)
				{
					if (File.Exists((string)Defaults.LastUsedCMDFile[0]))
						OpenCMDFile((string)Defaults.LastUsedCMDFile[0]);
					else 
						Add(IsEditorMaximized, "");
				}
				else
					Add(IsEditorMaximized, "");
			}
		}

		/// <summary>
		/// Always compiles after saving, whereas Save compiles only for .CMD, .LOG and .FNT files.
		/// </summary>
		void menuItemSave_Click( object sender, System.EventArgs e )
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.SaveCommandFile();
				Compile();
				SetRecentFiles();
			}
			panelContainer.Refresh();
		}

		void menuItemSaveAs_Click( object sender, System.EventArgs e )
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.SaveAsCommandFile();
				SetRecentFiles();
			}
			panelContainer.Refresh();
		}

		void menuItemSaveAll_Click( object sender, System.EventArgs e )
		{
			SaveAll();
		}

		void menuItemSaveAsTemplate_Click(object sender, System.EventArgs e)
		{
			SaveAsTemplate();
		}

		/// <summary>
		/// Saves every command editor child, active or not, without compiling any of them.
		/// </summary>
		void SaveAll()
		{
			if (this.ParentForm != null)
			{
				for (int i = 0; i < this.ParentForm.MdiChildren.Length; i++)
				{
					if (this.ParentForm.MdiChildren[i].GetType() == typeof(CmdEditorChild))
					{
						((CmdEditorChild)this.ParentForm.MdiChildren[i]).SaveCommandFile();
					}
				}
			}
		}

		void CloseAll()
		{
			if (this.ParentForm != null)
			{
				// The children array is taken once before the loop, so closing an editor cannot
				// change the list being walked.
				Form[] children = this.ParentForm.MdiChildren;
				for (int i = 0; i < children.Length; i++)
				{
					if (children[i].GetType() == typeof(CmdEditorChild))
					{
						((CmdEditorChild)children[i]).Close();
					}
				}
			}
		}

		/// <summary>
		/// Calls this control's Close, which closes only the active editor.
		/// </summary>
		private void menuItemClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItemEditCut_Click( object sender, System.EventArgs e )
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.Cut();
			}
		}

		private void menuItemEditCopy_Click( object sender, System.EventArgs e )
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.Copy();
			}
		}

		private void menuItemEditPaste_Click( object sender, System.EventArgs e )
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.Paste();
			}
		}

		private void menuItemEditDelete_Click( object sender, System.EventArgs e )
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.Delete();
			}
		}

		private void menuItemEditUndo_Click(object sender, System.EventArgs e)
		{
			Undo();
		}

		private void Undo()
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.Undo();
			}
		}

		private void menuItemEditRedo_Click(object sender, System.EventArgs e)
		{
			Redo();
		}

		void Redo()
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.Redo();
			}
		}

		private void menuItemEditSelectAll_Click( object sender, System.EventArgs e )
		{
			if ( m_CommandEditor != null )
			{
				m_CommandEditor.SelectAll();
			}
		}

		/// <summary>
		/// Opens the find form prefilled with the editor's selected text, but only when neither the
		/// find nor the replace form is already visible, so at most one of them is shown at a time.
		/// </summary>
		private void Find()
		{
			if (!this.replaceForm.Visible && !this.findForm.Visible) 
			{
				if(m_CommandEditor != null)
				{
					this.findForm.SetFindText(m_CommandEditor.SelectedText());
					this.findForm.Show(this);
				}
			}
		}

		private void FindAndReplace()
		{
			if (!this.findForm.Visible && !this.replaceForm.Visible) 
			{
				if (m_CommandEditor != null)
				{
					this.replaceForm.SetFindText(m_CommandEditor.SelectedText());
					this.replaceForm.Show(this);
				}
			}
		}

		private void menuItemEditFind_Click(object sender, System.EventArgs e)
		{
			Find();
		}

		private void menuItemEditReplace_Click(object sender, System.EventArgs e)
		{
			FindAndReplace();
		}

		void ShowGotoLineDialog()
		{
			if(m_CommandEditor != null)
			{
				m_CommandEditor.GotoLineNumber();
			}
		}

		/// <summary>
		/// Creates the replace dialog on first use and places it near the right edge of the parent
		/// form. With the parent at Y 100 and height 800, right edge 1200, and a dialog 400 by 200,
		/// it lands at X 780, Y 300. Later calls only update the text and bring it to front. The
		/// first call needs ParentForm to be set.
		/// </summary>
		public void ShowReplaceDialog(string findString)
		{
			if(m_CommandEditor != null)
			{
				if(m_formRepalceText == null)
				{
					m_formRepalceText = new FormReplaceText();
					m_formRepalceText.FormParent = this;
					if(findString != "")
					{
						m_formRepalceText.SetFindAndReplaceText(findString);
					}
					m_formRepalceText.Location = new Point(ParentForm.Right - m_formRepalceText.Width - 20,
						ParentForm.Location.Y + ParentForm.Height/2 - m_formRepalceText.Height);
					m_formRepalceText.Show();
				}
				else
				{
					if(findString != "")
					{
						m_formRepalceText.SetFindAndReplaceText(findString);
					}
					m_formRepalceText.BringToFront();
				}
			}
		}

		/// <summary>
		/// Applies only the font from the options; the colour is not passed on here.
		/// </summary>
		public void UpdateRichTextOptions(EditorOptions EdOptions)
		{
			if(m_CommandEditor != null)
			{
				m_CommandEditor.EditorFont = EdOptions.CFont;
			}
		}

		private void panelContainer_Resize(object sender, System.EventArgs e)
		{
		}

		private void menuItemCompile_Click(object sender, System.EventArgs e)
		{
			Compile();
		}

		private void menuItemLoad_Click(object sender, System.EventArgs e)
		{
			Start(EInvokeMsg.IM_LOAD);
		}

		/// <summary>
		/// Saves the active editor, asks the host to compile it, and returns the host's reply. A
		/// reply of 1 marks the editor compiled and re-enables Simulate, and Start unless a run is
		/// active or the system is desktop-only. Any other value leaves both disabled.
		/// </summary>
		uint Compile()
		{
			uint val = 0;
			if (m_CommandEditor != null)
			{
				// Start and Simulate are disabled for the duration of the compile request.
				toolStripButtonStart.Enabled = false;
				toolStripButtonSimulate.Enabled = false;
				m_CommandEditor.SaveCommandFile();
				InvokeMsgArg e = new InvokeMsgArg(EInvokeMsg.IM_COMPILE, m_CommandEditor.FileName);
				val = _invokeHandler(e);
				m_CommandEditor.IsCompiled = val == 1;
				SetRecentFiles();
				toolStripButtonSimulate.Enabled = m_CommandEditor.IsCompiled && !m_bIsRunning;
				toolStripButtonStart.Enabled = this.menuItemStart.Enabled = m_CommandEditor.IsCompiled 
					&& !m_bIsRunning && !Defaults.System.DesktopModeOnly;
			}
			return val;
		}

		private void menuItemStart_Click(object sender, System.EventArgs e)
		{
			Start(EInvokeMsg.IM_START);
		}

		/// <summary>
		/// Saves before handing the file to the host. A modified editor is saved without compiling.
		/// An unmodified read-only or geometric editor goes through Save, which also compiles .CMD,
		/// .LOG and .FNT files. The host's reply is ignored.
		/// </summary>
		void Start(EInvokeMsg startMessage)
		{
			if (m_CommandEditor != null)
			{
				if (m_CommandEditor.IsModified)
					m_CommandEditor.SaveCommandFile();
				else if (m_CommandEditor.ReadOnly || m_CommandEditor.IsGeoMetricCommandFile)
				{
					Save();
				}
				InvokeMsgArg e = new InvokeMsgArg(startMessage, m_CommandEditor.FileName);
				_invokeHandler(e);
			}
		}

		private void tabPageSimmulator_Resize(object sender, System.EventArgs e)
		{
			if (m_SimPanel != null && ContainsFocus)
			{
				m_SimPanel.Location = new Point(0, 0);
				m_SimPanel.Width = tabPageSimmulator.Width;
				m_SimPanel.Height = tabPageSimmulator.Height;
			}
		}

		/// <summary>
		/// Hides all ten recent-file items, then shows up to ten non-empty entries at their own
		/// positions. Empty entries leave gaps: with three entries where the second is empty, items
		/// 1 and 3 are shown.
		/// </summary>
		void SetRecentFiles()
		{
			for (int i = 0; i < 10; i++)
				menuItemRecentCMD.DropDownItems[i].Visible = false;
			for (int i = 0; i < Defaults.LastUsedCMDFile.Count && i < 10; i++)
			{
				string sItem = (string)Defaults.LastUsedCMDFile[i];
				if (sItem != null && sItem != "")
				{
					menuItemRecentCMD.DropDownItems[i].Text = sItem;
					menuItemRecentCMD.DropDownItems[i].Visible = true;
				}
			}
		}

		public void FindText()
		{
			if (m_strFindText != null)
				FindText(m_strFindText);
		}

		private void CommandEditorUI_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( e.KeyData == System.Windows.Forms.Keys.F3 && m_strFindText != "" )
			{
				FindText( m_strFindText );
			}
		}

		/// <summary>
		/// Selects the first sorted command that starts with the typed text, ignoring case. The
		/// selection then shows its help page through SelectedIndexChanged. Empty text matches the
		/// first item, and text that matches nothing leaves the selection unchanged.
		/// </summary>
		private void textBoxCommand_TextChanged(object sender, System.EventArgs e)
		{
			string sCommand = textBoxCommand.Text;
			for (int i = 0; i < listBoxCommandList.Items.Count; i++)
			{
				string sItem = listBoxCommandList.Items[i].ToString();
				if (sItem.Length >= sCommand.Length)
				{
					sItem = sItem.Substring(0, sCommand.Length);
					if (String.Compare(sCommand, sItem, true) == 0)
					{
						listBoxCommandList.SelectedIndex = i;
						break;
					}
				}
			}
		}

		public void UpdateStates()
		{
		}

		public void UpdateEditorOptions()
		{
		}

		/// <summary>
		/// Any dialog result other than Cancel is accepted. The choice is stored in
		/// EditorOptionsObj, and editors created afterwards receive it in Add.
		/// </summary>
		private void menuItemFontAndSize_Click(object sender, System.EventArgs e)
		{
			FontDialog dlg = new FontDialog();
			dlg.ShowColor = true;
			dlg.Font = EditorOptionsObj.CFont;
			dlg.Color = EditorOptionsObj.ForeColor;
			if (dlg.ShowDialog() != DialogResult.Cancel)
			{
				EditorOptionsObj.CFont = dlg.Font;
				EditorOptionsObj.ForeColor = dlg.Color;
				UpdateEditorOptions();
			}
		}

		private void CommandEditorUI_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
		}

		private void SetActiveWindow()
		{
		}

		private void menuItemCloseAll_Click(object sender, System.EventArgs e)
		{
			CloseAll();
		}

		/// <summary>
		/// Print, print preview and page setup each act on the active editor only.
		/// </summary>
		private void menuItemPrint_Click(object sender, System.EventArgs e)
		{
			if ( m_CommandEditor != null)
			{
				m_CommandEditor.PrintCommandFile();
			}
		}

		private void menuItemPrintPreview_Click(object sender, System.EventArgs e)
		{
			if ( m_CommandEditor != null)
			{
				m_CommandEditor.PrintPreView();
			}
		}

		private void menuItemPageSetup_Click(object sender, System.EventArgs e)
		{
			if ( m_CommandEditor != null)
			{
				m_CommandEditor.ShowPageSettings();
			}
		}

		private void panelContainer_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void tabPageSimmulator_Click( object sender, System.EventArgs e )
		{
		}


		/// <summary>
		/// Fits the simulator panel to the tab, but only while focus is inside this control;
		/// resizes at other times leave the panel at its old size.
		/// </summary>
		private void tabPageSimmulator_Resize_1( object sender, System.EventArgs e )
		{
			if ( m_SimPanel != null && ContainsFocus )
			{
				m_SimPanel.Location = new Point( 0, 0 );
				m_SimPanel.Width = tabPageSimmulator.Width;
				m_SimPanel.Height = tabPageSimmulator.Height;
			}
		}

		/// <summary>
		/// Each recent item's text is the full path that SetRecentFiles wrote into it.
		/// </summary>
		private void menuItemCMD_1_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_1.Text);
		}

		private void menuItemCMD_2_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_2.Text);
		}

		private void menuItemCMD_3_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_3.Text);
		}

		private void menuItemCMD_4_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_4.Text);
		}

		private void menuItemCMD_5_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_5.Text);
		}

		private void menuItemCMD_6_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_6.Text);
		}

		private void menuItemCMD_7_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_7.Text);
		}

		private void menuItemCMD_8_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_8.Text);
		}

		private void menuItemCMD_9_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_9.Text);
		}

		private void menuItemCMD_10_Click(object sender, System.EventArgs e)
		{
			OpenCMDFile(menuItemCMD_10.Text);
		}

		/// <summary>
		/// Application.Exit closes every form of the application, not just the editor.
		/// </summary>
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// The control shrinks to 20 pixels high on the first tab and grows to 400 on the simulator
		/// tab.
		/// </summary>
		private void tabControlCMDAndHelp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabControlCMDAndHelp.SelectedIndex == 0)
			{
				Height = 20;
			}
			else
			{
				Height = 400;
			}
		}

		/// <summary>
		/// Accepts dragged text as a copy so the list can be a drop target for text.
		/// </summary>
		private void listBoxCommandList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent("Text"))
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
		}

		/// <summary>
		/// A click shows the command's help page and starts dragging its example text. DoDragDrop
		/// does not return until the drop finishes or is cancelled. The lookup relies on each list
		/// item's text being a key of m_cmdHash.
		/// </summary>
		private void listBoxCommandList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Get the ListBox and cast the sender object
			System.Windows.Forms.ListBox box = (System.Windows.Forms.ListBox) sender;

			// Get the current mouse position
			Point pt = new Point(e.X, e.Y);

			// Retrieve the index of the item closest to this position
			int index = box.IndexFromPoint(pt); 

			if (index >= 0)
			{
				// Get the string being dragged
				string itemString = box.Items[index].ToString();

				showHelpFile(itemString);

				// Retrieve the corresponding data string
				string dataString = ((CmdCommand)m_cmdHash[itemString]).Example;

				// Begin dragging with copy effect ...

				box.DoDragDrop(dataString, System.Windows.Forms.DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// Resolves the command's help page under the help folder of the application directory,
		/// falling back to the default page when the file is missing. A command with an empty help
		/// path shows nothing, and any exception is written to the console instead of propagating.
		/// </summary>
		private void showHelpFile(string key)
		{
			string zHelpFile;
			zHelpFile = ((CmdCommand)m_cmdHash[key]).HelpFilePath;
			if (zHelpFile != "")
			{
				try
				{
					zHelpFile = m_zAppPath + "\\help\\" + zHelpFile;
					if(!File.Exists(zHelpFile))
					{
						zHelpFile = m_zAppPath + "\\help\\defaultCMD.htm";
					}
					FileInfo helpFileInfo = new FileInfo(zHelpFile);
					if (helpFileInfo.Exists)
					{
						object o = null;
						// The unused optional Navigate arguments are passed as a shared null
						// object by reference.
						axWebBrowserhlp.Navigate(zHelpFile, ref o, ref o, ref o, ref o);
					}
				}
				catch(Exception e)
				{
					Console.WriteLine(e.Message);
				}
			}
		}

		/// <summary>
		/// Shows help for the newly selected command, also when the selection comes from typing in
		/// the command box.
		/// </summary>
		private void listBoxCommandList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListBox box = (System.Windows.Forms.ListBox) sender;

			int index = box.SelectedIndex;			

			string itemString = box.Items[index].ToString();

			showHelpFile(itemString);

		}

		/// <summary>
		/// Toggles between collapsed and expanded. With a 24-pixel button, a width of 29 or less
		/// counts as collapsed; expanding uses the configured help width, or 200 if that is not
		/// wider than the current width, and collapsing sets the width to 28.
		/// </summary>
		private void buttonShowHelp_Click(object sender, System.EventArgs e)
		{
			if (this.Width <= buttonShowHelp.Width + 5)
			{
                int width = Defaults.AppearanceCMDEditor.CommandHelpWindowWidth;
                if (width <= this.Width)
				{
					width = 200;
				}
				Width = width;
				panelCmdAndHelp.Width = width-4;
			}
			else
			{
				Width = buttonShowHelp.Width + 4;
			}
		}

		/// <summary>
		/// Uses the same threshold as buttonShowHelp_Click to hide or show the help controls. Each
		/// resize loads the matching open or close bitmap from the resources embedded next to this
		/// type.
		/// </summary>
		private void CommandEditorUI_Resize(object sender, System.EventArgs e)
		{
			if (Width <= buttonShowHelp.Width + 5)
			{
				textBoxCommand.Visible = Help.Visible = panelHelp.Visible = axWebBrowserhlp.Visible = false;
				buttonShowHelp.Image = new Bitmap(typeof(CommandEditorUI), "Help_Open.bmp");
			}
			else
			{
				textBoxCommand.Visible = Help.Visible = panelHelp.Visible = axWebBrowserhlp.Visible = true;
				buttonShowHelp.Image = new Bitmap(typeof(CommandEditorUI), "Help_Close.bmp");
			}


		}

		private void menuItemGoToLine_Click(object sender, System.EventArgs e)
		{
			ShowGotoLineDialog();
		}

		/// <summary>
		/// Closes the first editor child whose FileName matches exactly, including case, unlike
		/// CheckFileOpen, and reports whether one was closed.
		/// </summary>
		public bool CloseFromVE(string fileName)
		{
			bool bClosed = false;
			if (ParentForm != null)
			{
				for (int i = 0; i < ParentForm.MdiChildren.Length; i++)
				{
					if (ParentForm.MdiChildren[i].GetType() == typeof(CmdEditorChild))
					{
						if (((CmdEditorChild)ParentForm.MdiChildren[i]).FileName == fileName)
						{
							((CmdEditorChild)ParentForm.MdiChildren[i]).Close();
							bClosed = true;
							break;
						}
					}
				}
			}
			return bClosed;
		}
		/// <summary>
		/// Like the New menu item, a cancelled template prompt still produces a document from the
		/// default template.
		/// </summary>
		public void NewFile()
		{
			Add(IsEditorMaximized, GetTemplateFromList());
		}
		public void SaveAs()
		{
			if (m_CommandEditor != null)
			{
				m_CommandEditor.SaveAsCommandFile();
				SetRecentFiles();
			}
			panelContainer.Refresh();
		}
		public void SaveAsTemplate()
		{
			if(m_CommandEditor != null)
			{
				m_CommandEditor.SaveAsTemplate();
			}
		}
		/// <summary>
		/// Stores external Start, Simulate and Load buttons whose Enabled state this control
		/// manages alongside its own items.
		/// </summary>
		public void SetCSIButttons(UserControl buttonStart, UserControl buttonSimulate, UserControl buttonLoad)
		{
			csiButtonStart = buttonStart;
			csiButtonSimulate = buttonSimulate;
			csiButtonLoad = buttonLoad;
		}
		/// <summary>
		/// Saves the active editor, compiles it when its name ends in .CMD, .LOG or .FNT in any
		/// case, and rebuilds the recent list.
		/// </summary>
		public void Save()
		{
			if(m_CommandEditor != null)
			{
				m_CommandEditor.SaveCommandFile();
				string zFileNameUC = m_CommandEditor.FileName.ToUpper();
				if (zFileNameUC.EndsWith(".CMD") || zFileNameUC.EndsWith(".LOG") || zFileNameUC.EndsWith(".FNT"))
					Compile();
				SetRecentFiles();
			}
			panelContainer.Refresh();
		}
		/// <summary>
		/// Closes only the active editor child, not this control.
		/// </summary>
		public void Close()
		{
			if(m_CommandEditor != null)
			{
				m_CommandEditor.Close();
			}
		}
		/// <summary>
		/// Switches to the simulator tab first, which also resizes the control through the tab
		/// change handler, and then asks the host to simulate.
		/// </summary>
		public void Simulate()
		{
			tabControlCMDAndHelp.SelectedIndex = 1;
			Start(EInvokeMsg.IM_SIMULATE);
		}
		public void ShowSimulator()
		{
			tabControlCMDAndHelp.SelectedIndex = 1;
		}


		/// <summary>
		/// Dispatches on the sender's Tag, 1 for simulate, 2 for load and 3 for start, ignoring
		/// other numbers. Plain Controls are accepted so the external buttons can reuse this
		/// handler if their Tags follow the same numbers. A non-numeric Tag makes Convert.ToInt16
		/// throw.
		/// </summary>
		public void MarkingToolBarFunctions(object sender, System.EventArgs e)
		{
			object tag = (sender is ToolStripItem) ? ((ToolStripItem)sender).Tag : ((Control)sender).Tag;
			short ToolId = System.Convert.ToInt16(tag.ToString());
			SetActiveWindow();
			switch(ToolId)
			{
					//Simulate
				case 1:
					Simulate();
					break;
					//Load
				case 2:
					Start(EInvokeMsg.IM_LOAD);
					break;
				case 3:
					Start(EInvokeMsg.IM_START);
					break;
			}
		}

		/// <summary>
		/// Tags 0 to 3 are New, Open, Save and Save As. New creates nothing when the template
		/// prompt was cancelled.
		/// </summary>
		void FileToolbarFunctions(System.Object sender, System.EventArgs e)
		{
			short ToolId = System.Convert.ToInt16(((ToolStripButton)sender).Tag.ToString());
			switch(ToolId)
			{
					// New file
				case 0:
					string szTemplate = GetTemplateFromList();
					if (szTemplate != "")
						Add(IsEditorMaximized,szTemplate); 
					panelContainer.Refresh();
					break;		
					// Open file
				case 1:
					Open(); 
					break;	
					// Save file	
				case 2:
					Save();
					break;
					// Save as file	
				case 3:
					SaveAs(); 
					SetRecentFiles();
					break;

			}
		}

		/// <summary>
		/// Tags 0 to 11 map to the edit toolbar buttons in InitializeComponent order. Nothing
		/// happens when no editor is active.
		/// </summary>
		void EditToolbarFunctions(System.Object sender, System.EventArgs e)
		{
			short ToolId = System.Convert.ToInt16(((ToolStripButton)sender).Tag.ToString());
			if (m_CommandEditor != null)
			{
				switch(ToolId)
				{
					case 0:
						m_CommandEditor.Cut();
						break;
					case 1:
						m_CommandEditor.Copy();
						break;
					case 2:
						m_CommandEditor.Paste();
						break;
					case 3:
						Undo();
						break;
					case 4:
						Redo();
						break;
					case 5:
						m_CommandEditor.Comment();
						break;
					case 6:
						m_CommandEditor.Uncomment();
						break;
					case 7:
						m_CommandEditor.Bookmark();
						break;
					case 8:
						m_CommandEditor.PreviousBookmark();
						break;
					case 9:
						m_CommandEditor.NextBookmark();
						break;
					case 10:
						m_CommandEditor.ClearBookmarks();
						break;
					case 11:
						m_CommandEditor.Split();
						break;
				}
			}
		}

		/// <summary>
		/// Repeats the last find form search; savedSearchEventArgs is still null if the find form
		/// has not searched yet.
		/// </summary>
		private void menuItemEditFindNext_Click(object sender, System.EventArgs e)
		{
			if (m_CommandEditor != null)
			{
				m_CommandEditor.FindNext(savedSearchEventArgs);
			}
		}

		/// <summary>
		/// Asks the active editor to reformat its whole document.
		/// </summary>
		private void formatDocumentToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (m_CommandEditor != null)
			{
				m_CommandEditor.FormatDocument();
			}
		}
	}

}

/*
 * Hosts one command file in a child window that wraps an editor control, passing editing, search,
 * bookmark, printing and error-marking calls straight to it and relaying its caret, status, error
 * and menu-state events outward. File state lives in m_strFileName, the window caption and the
 * editor's Modified flag. Opening loads the file and clears Modified. Saving writes the file,
 * clears Modified and moves the name to the front of the recent-file list, and closing asks to
 * save while Modified is set. Saving relies on the owner assigning CmdControl and SysAdmin first,
 * and a read-only editor turns editing keystrokes into an offer to save under a new name.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using TORMENEX.TextEditor;
using TORMENEX.SysAdmin;

namespace TORMENEX.CommandEditor
{
	public class CmdEditorChild : System.Windows.Forms.Form
	{
        /// <summary>
        /// Second text control laid out alongside the editor; its key, mouse and drag handlers are
        /// wired in InitializeComponent, and its ReadOnly flag drives the prompt in
        /// richTextBoxCmdEditor_KeyPress.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBoxCmdEditor;
        private int m_nPagesPrinted;
        /// <summary>
        /// Filled on the first call of ShowPageSettings with the editor's own print document, so
        /// page setup changes reach the editor's printing and preview.
        /// </summary>
        private PrintDocument m_printDocument;
        /// <summary>
        /// Full path of the file; an empty string marks a window that has never been saved, which
        /// makes SaveCommandFile ask for a name and makes CmdEditorChild_Activated skip the recent
        /// list.
        /// </summary>
        private string m_strFileName;
        private TORMENEX.TextEditor.Editor textEditor;
        private CSysAdmin m_SysAdmin;

        /// <summary>
        /// Re-raised from the editor's event with this form as sender, so the owner can enable or
        /// disable its menu items for the child window that caused the change.
        /// </summary>
        public event TORMENEX.TextEditor.EnableCutCopyDeleteMenusEventHandler EnableCutCopyDeleteMenus;

        private System.ComponentModel.Container components = null;
        private int m_nCurSerchPosition = 0;
        private CommandEditorUI m_CmdControl = null;
        private bool m_bGeometricCommandFile = false;
        private bool findFirstTime = false;
        private int findPositionStart = 0;
        private bool findFromTop = false;
        private bool findFromBottom = false;

		public CmdEditorChild()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must follow InitializeComponent, since textEditor is created there and subscribing
            // to its events before that would throw on a null reference.
            InitializeTextEditor();
            m_strFileName = "";	
            m_bIsCompiled = false;
            m_nPagesPrinted = 0;
            textEditor.AllowDrop = false;
        }

        private void InitializeTextEditor()
        {
            // Each handler below forwards one editor notification, either to the shared status
            // display or to this form's own event.
            textEditor.CaretChanged += new TORMENEX.TextEditor.CaretChangedEventHandler(textEditor_CaretChanged);
            textEditor.EnableCutCopyDeleteMenus += new TORMENEX.TextEditor.EnableCutCopyDeleteMenusEventHandler(textEditor_EnableCutCopyDeleteMenus);
            textEditor.ErrorText += new TORMENEX.TextEditor.ErrorEventHandler(textEditor_ErrorText);
            textEditor.StatusInformation += new TORMENEX.TextEditor.InformationEventHandler(textEditor_StatusInformation);
        }

        private void textEditor_StatusInformation(object sender, string info)
        {
            StatusMsg.UserInfo.AddMessage(info, EStatusMessageType.Info);
        }

        private void textEditor_ErrorText(object sender, string error)
        {
            StatusMsg.UserInfo.AddMessage(error, EStatusMessageType.Error);
        }

        private void textEditor_EnableCutCopyDeleteMenus(object sender, bool enable)
        {
            // Raised only when someone has subscribed, since invoking a null delegate would throw.
            if (EnableCutCopyDeleteMenus != null)
            {
                EnableCutCopyDeleteMenus(this, enable);
            }
        }

        private void textEditor_CaretChanged(object sender, int line)
        {
            // Invariant culture keeps the position text, such as Ln 42, independent of the user's
            // regional settings.
            StatusMsg.UserInfo.POS = string.Format(CultureInfo.InvariantCulture, "Ln {0}", line);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CmdEditorChild));
            this.richTextBoxCmdEditor = new System.Windows.Forms.RichTextBox();
            this.textEditor = new TORMENEX.TextEditor.Editor();
            this.SuspendLayout();
            // 
            // richTextBoxCmdEditor
            // 
            this.richTextBoxCmdEditor.AcceptsTab = true;
            this.richTextBoxCmdEditor.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxCmdEditor.DetectUrls = false;
            this.richTextBoxCmdEditor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.richTextBoxCmdEditor.HideSelection = false;
            resources.ApplyResources(this.richTextBoxCmdEditor, "richTextBoxCmdEditor");
            this.richTextBoxCmdEditor.Name = "richTextBoxCmdEditor";
            this.richTextBoxCmdEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBoxCmdEditor_KeyDown);
            this.richTextBoxCmdEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBoxCmdEditor_MouseUp);
            this.richTextBoxCmdEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.richTextBoxCmdEditor_DragDrop);
            this.richTextBoxCmdEditor.DragEnter += new System.Windows.Forms.DragEventHandler(this.richTextBoxCmdEditor_DragEnter);
            this.richTextBoxCmdEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBoxCmdEditor_KeyPress);
            this.richTextBoxCmdEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBoxCmdEditor_KeyUp);
            // 
            // textEditor
            // 
            resources.ApplyResources(this.textEditor, "textEditor");
            this.textEditor.Modified = true;
            this.textEditor.Name = "textEditor";
            this.textEditor.ReadOnly = false;
            this.textEditor.ShowLineNumbers = true;
            this.textEditor.ShowSpaces = false;
            this.textEditor.ShowTabs = false;
            this.textEditor.LMSKeyPress += new System.EventHandler<System.Windows.Forms.KeyPressEventArgs>(this.textEditor_LMSKeyPress);
            // 
            // CmdEditorChild
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.textEditor);
            this.Controls.Add(this.richTextBoxCmdEditor);
            this.Name = "CmdEditorChild";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CmdEditorChild_Load);
            this.Activated += new System.EventHandler(this.CmdEditorChild_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CmdEditorChild_Closing);
            this.ResumeLayout(false);

		}
		#endregion

        #region Public Properties
        /// <summary>
        /// Exposes the wrapped editor so callers can reach features this form does not forward.
        /// </summary>
        public Editor Editor
        {
            get { return textEditor; }
        }

        public bool FindFirstTime
        {
            set { findFirstTime = value; }
        }

        public string FileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value; }
        }

        public CSysAdmin SysAdmin
        {
            set { m_SysAdmin = value; }
        }

        private bool m_bIsCompiled = false;
        /// <summary>
        /// Only stored here; the constructor resets it to false for each new window.
        /// </summary>
        public bool IsCompiled
        {
            get { return m_bIsCompiled; }
            set { m_bIsCompiled = value; }
        }

        private int m_nFindPosition = 0;
        public int FindPosition
        {
            get { return m_nFindPosition; }
            set { m_nFindPosition = value; }
        }

        private int m_nSelectEndPos = 0;
        public int SelectEndPos
        {
            get { return m_nSelectEndPos; }
            set { m_nSelectEndPos = value; }
        }

        public CommandEditorUI CmdControl
        {
            get { return m_CmdControl; }
            set { m_CmdControl = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Line, tooltip and culprit pass unchanged to the editor, so the line numbering follows
        /// whatever the editor expects.
        /// </summary>
        public void MarkError(int line,string toolTip, string culprit)
        {
            textEditor.MarkError(line, toolTip, culprit);
        }

        public void MarkWarning(int line, string toolTip, string culprit)
        {
            textEditor.MarkWarning(line, toolTip, culprit);
        }


        public void ClearErrors()
        {
            textEditor.ClearAllErrorMarks();
        }

        /// <summary>
        /// Moves keyboard focus into the editor rather than the form, so typing goes straight to
        /// the text.
        /// </summary>
        public void SetFocus()
        { 
            textEditor.Focus();
        }
        
        public Boolean IsFocused()
        {
            return textEditor.IsFocused();
        }

		public void OpenFile(string strFileName)
		{
			// An empty name does nothing, leaving the window and its caption as they were.
			if(strFileName!="")
			{
				int nPos, nPos1;
				m_strFileName = strFileName;

				nPos = m_strFileName.LastIndexOf("\\");
				if (nPos == -1)
					nPos = m_strFileName.LastIndexOf("//");
				nPos1 = m_strFileName.LastIndexOf(".");
				nPos++;

				// The caption holds the full path, and SaveCommandFile, SaveAsCommandFile and
				// SaveAsTemplate later read it back as the suggested name.
				this.Text = m_strFileName;            
                try
                {
                    textEditor.LoadFile(m_strFileName);
                    // Clearing Modified marks the freshly loaded text as saved, so closing without
                    // edits brings no save prompt.
                    textEditor.Modified = false;
                    InsertRecentFile(m_strFileName);
                }
                catch (Exception e)
                {
                    // On failure the text is emptied and marked unmodified before Close, so
                    // CmdEditorChild_Closing sees no changes and closes without asking to save.
                    textEditor.Clear();
                    textEditor.Modified = false;
					MessageBox.Show(e.Message, Localizer.ml_string(82, "File Open Error!"));
                    this.Close();
                }
			}
		}
		
        /// <summary>
        /// Returns true only when the text reached disk; a cancelled dialog or a failed write
        /// returns false, which CmdEditorChild_Closing uses to keep the window open.
        /// </summary>
        public bool SaveCommandFile()
        {
            bool bSuccess = false;

            // An untitled window first needs a path, taken from a save dialog that starts with the
            // caption as its suggested name.
            if (m_strFileName == "")
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Command Files (*.CMD)|*.CMD|All Files (*.*)|*.*";
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;
                dlg.OverwritePrompt = true;
                dlg.ValidateNames = true;
                dlg.CheckPathExists = true;
                dlg.Title = Localizer.ml_string(83, "Save Laser Command File");
                dlg.FileName = this.Text;

                if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName.Length > 0)
                {
                    // The name is stored and shown in the caption before the write, so both keep
                    // the chosen path even if SaveFile throws.
                    m_strFileName = dlg.FileName;

                    int nPos, nPos1;
                    nPos = m_strFileName.LastIndexOf("\\");
                    if (nPos == -1)
                        nPos = m_strFileName.LastIndexOf("//");
                    nPos1 = m_strFileName.LastIndexOf(".");
                    nPos++;

                    Text = m_strFileName;

                    try
                    {
                        textEditor.SaveFile(m_strFileName);                           		
						// CmdControl must be assigned before saving, since the working directory
						// is recorded through it right after the write.
						m_CmdControl.SaveWorkingDirectory(m_strFileName);                 							
                        InsertRecentFile(m_strFileName);
                        textEditor.Modified = false;
                       
                    }
                    catch (Exception e)
                    {
                        String error = Localizer.ml_string(84, "Command Editor - Error");
                        MessageBox.Show(this, e.Message, error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // Registers the folder part of the path, everything before the last backslash:
                    // D:\Jobs\Part1.CMD gives D:\Jobs. SysAdmin must be assigned beforehand, since
                    // this call sits outside the try block.
                    m_SysAdmin.InsertUserFolder(m_strFileName.Substring(0, m_strFileName.LastIndexOf("\\")));
                    bSuccess = true;
				
                }
            }
            else
            {
                try
                {
                    // A titled window is written straight to its known path with no dialog.
                    textEditor.SaveFile(m_strFileName);
                    Text = m_strFileName;
                    InsertRecentFile(m_strFileName);
                    textEditor.Modified = false;
                    m_CmdControl.SaveWorkingDirectory(m_strFileName);
                }
                catch (Exception e)
                {
                    String error = Localizer.ml_string(84, "Command Editor - Error");
                    MessageBox.Show(this, e.Message, error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                m_SysAdmin.InsertUserFolder(m_strFileName.Substring(0, m_strFileName.LastIndexOf("\\")));
                bSuccess = true;
            };
            return bSuccess;
        }

        public void InsertRecentFile(string zFile)
        {
            int i = 0;
            // Removes only the first entry that compares equal to zFile, so a name already listed
            // moves rather than duplicates; CompareTo is case-sensitive, so paths differing only
            // in case stay separate.
            while (i < Defaults.LastUsedCMDFile.Count)
            {
                if (((string)Defaults.LastUsedCMDFile[i]).CompareTo(zFile) == 0)
                {
                    Defaults.LastUsedCMDFile.RemoveAt(i);
                    break;
                }
                else
                    i++;
            }

            // The front slot receives m_strFileName; every caller in this form passes the stored
            // name, so the removed entry and the inserted one match.
            Defaults.LastUsedCMDFile.Insert(0, m_strFileName);
        }

        /// <summary>
        /// Always asks for a new path, even for a titled window, and returns true only after a
        /// successful write.
        /// </summary>
        public bool SaveAsCommandFile()
        {
            bool bSuccess = false;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Command Files (*.CMD)|*.CMD|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            dlg.OverwritePrompt = true;
            dlg.ValidateNames = true;
            dlg.CheckPathExists = true;
            dlg.Title = Localizer.ml_string(83, "Save Laser Command File");
            dlg.FileName = this.Text;
            if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName.Length > 0)
            {
                m_strFileName = dlg.FileName;
                m_CmdControl.SaveWorkingDirectory(m_strFileName);
                if (m_strFileName != "")
                {
                    int nPos, nPos1;
                    nPos = m_strFileName.LastIndexOf("\\");
                    if (nPos == -1)
                        nPos = m_strFileName.LastIndexOf("//");
                    nPos1 = m_strFileName.LastIndexOf(".");
                    nPos++;

                    Text = m_strFileName;
                                  
                    try
                    {
                        textEditor.SaveFile(m_strFileName);					
						InsertRecentFile(m_strFileName);
						m_CmdControl.SaveWorkingDirectory(m_strFileName);						
                        textEditor.Modified = false;
                        // Writing to a new path lifts the read-only state, which ends the
                        // keystroke prompt in textEditor_LMSKeyPress for this window.
                        textEditor.ReadOnly = false;
                    }
                    catch (Exception e)
                    {
                        String error = Localizer.ml_string(84, "Command Editor - Error");
						MessageBox.Show(this,e.Message, error,MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                    bSuccess = true;
                }
            }
            return bSuccess;
        }

        public bool SaveAsTemplate()
        {
            bool bSuccess = false;
            string sTemplateName = "";

            // The suggested template name is the caption without its last four characters and
            // folder part: D:\Jobs\Part1.CMD becomes Part1. The caption is taken to end in a dot
            // and a three-letter extension.
            string[] T1 = this.Text.Substring(0, (this.Text.Length - 4)).Split('\\');
            string T1Name =T1[T1.Length - 1];

            FormAddTemplate dlg = new FormAddTemplate(T1Name);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                sTemplateName = dlg.FileName;
                if (sTemplateName != "")
                {
                    // The path is built by plain concatenation, so Defaults.TemplatePath must end
                    // with a separator; Part1 yields TemplatePath followed by Part1.CMT.
                    sTemplateName = Defaults.TemplatePath + sTemplateName + ".CMT";
                    if (System.IO.File.Exists(sTemplateName))
                    {
                        // Cancel returns false and leaves the existing template untouched; OK lets
                        // SaveFile overwrite it.
                        if (MessageBox.Show(this, "Do you want to overwrite the existing template file ? ",
                            "LMS", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                            return false;
                    }
                    try
                    {
						textEditor.SaveFile(sTemplateName);
						
						// Unlike the other saves, this one leaves FileName, the caption, Modified
						// and the recent-file list alone, so the window keeps pointing at its
						// command file.
						richTextBoxCmdEditor.ReadOnly = false;
						textEditor.ReadOnly = false;
                    }
                    catch (Exception e)
                    {
                        String error = Localizer.ml_string(84, "Command Editor - Error");
						MessageBox.Show(this,e.Message, error,MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    bSuccess = true;
                }
            }
            return bSuccess;
        }
        #endregion

        #region Update
        public void UpdateRichTextOptions(EditorOptions EdOptions)
        {
        }	
        #endregion

        #region Edit Methods
        public void Cut()
        {
			textEditor.Cut();        
        }

        public void Delete()
        {
			textEditor.Delete();
        }

        public void Copy()
        {
            textEditor.Copy();
        }

        public void Paste()
        {
            textEditor.Paste();
        }

        public void SelectAll()
        {
			textEditor.SelectAll();
        }

        public void Split()
        {
			textEditor.Split();
        }
        #endregion

        private void CustomChildWnd_Paint(object sender, PaintEventArgs e)
        {
            // Fills the whole form with the active or inactive caption colour depending on whether
            // the editor has focus, then draws black right and bottom edges on the last pixel
            // column and row, at Width - 1 and Height - 1.
            e.Graphics.FillRectangle(new SolidBrush(IsFocused() ? SystemColors.ActiveCaption : SystemColors.InactiveCaption),
                                                  new Rectangle(0, 0, Width, Height));
            e.Graphics.DrawLine(new Pen(Color.Black), Width - 1, 0, Width - 1, Height - 1);
            e.Graphics.DrawLine(new Pen(Color.Black), 0, Height - 1, Width - 1, Height - 1);
        }

        public void PrintCommandFile()
		{
			// Printing and preview use the editor's print document, whose settings
			// ShowPageSettings changes.
			textEditor.Print();
		}

        public void PrintPreView()
		{
			textEditor.PrintPreview();
		}

        /// <summary>
        /// Uses m_printDocument, which is the editor's own document, so the settings apply to
        /// printing and print preview.
        /// </summary>
        public void ShowPageSettings()
        {
            // Fetched once and kept, so later calls edit the settings of the same document.
            if (m_printDocument == null)
                m_printDocument = textEditor.PrintDocument;
            PageSetupDialog psdlg = new PageSetupDialog();
            psdlg.PageSettings = m_printDocument.DefaultPageSettings;
            psdlg.PrinterSettings = m_printDocument.PrinterSettings;
            if (psdlg.ShowDialog() == DialogResult.OK)
            {
                m_printDocument.DefaultPageSettings = psdlg.PageSettings;
                m_printDocument.PrinterSettings = psdlg.PrinterSettings;
            }
        }

        public void FindNext(SearchEventArgs savedSearchEventArgs)
        {
            // Repeats a search with arguments kept from an earlier one, letting the owner step to
            // the next match.
            textEditor.SilentFind(savedSearchEventArgs);
        }

        public void ReplaceAll(ReplaceEventArgs replaceEventArgs)
        {
            textEditor.ReplaceAll(replaceEventArgs);
        }

        public void ReplaceText(ReplaceEventArgs replaceEventArgs)
        {
            textEditor.ReplaceText(replaceEventArgs);
        }

        public void FindAndMarkAllText(SearchEventArgs searchEventArgs)
        {
            textEditor.FindAndMarkAllText(searchEventArgs);
        }

        public void FindText(SearchEventArgs searchEventArgs)
        {
            textEditor.FindText(searchEventArgs);
        }

        public string SelectedText()
        {
            return textEditor.SelectedText();
        }

        public void FormatDocument()
        {
            textEditor.IndentLines();
        }

        private void CmdEditorChild_Closing(object sender, CancelEventArgs e)
        {
            // Yes saves and lets the window close. No discards the changes. Cancel keeps the
            // window open. If the user picks Yes but the save is cancelled or fails, the window
            // stays open.
            if (textEditor.Modified)
            {
                DialogResult dlgResult = MessageBox.Show(Localizer.ml_string(92, "Do you want to Save existing files in CMD Editor ?"),
                                        Localizer.ml_string(93, "Saving Changes in CMD Editor"), MessageBoxButtons.YesNoCancel);
                if (dlgResult == DialogResult.Yes)
                {
                    if (!SaveCommandFile())
                        dlgResult = DialogResult.Cancel;
                }
                e.Cancel = dlgResult == DialogResult.Cancel;
            }
        }

        private void richTextBoxCmdEditor_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void richTextBoxCmdEditor_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void CmdEditorChild_Load(object sender, EventArgs e)
        {
            // Applies the configured editor font on load, replacing the font set through the
            // designer resources.
            this.textEditor.Font = Defaults.AppearanceCMDEditor.Font;
        }

        private void richTextBoxCmdEditor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void richTextBoxCmdEditor_MouseUp(object sender, MouseEventArgs e)
        {
            // Records that a mouse click happened; the same flag can also be set through
            // FindFirstTime.
            findFirstTime = true;
        }

        private void richTextBoxCmdEditor_KeyUp(object sender, KeyEventArgs e)
        {
        }

        //Form activated
        private void CmdEditorChild_Activated(object sender, EventArgs e)
        {
            // Activating a titled window moves its file to the front of the recent list, so the
            // list follows the window used last; untitled windows are skipped.
            if (FileName != "")
                InsertRecentFile(FileName);
        }

        public void GotoLineNumber()
        {
            int minNumber = 1;
            // The dialog bounds run from 1 to the editor's line count, matching the one-based
            // numbers the user sees.
            int maxNumber = textEditor.TotalNumberOfLines;

            FormGotoLine dlg = new FormGotoLine(minNumber, maxNumber);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ShowLineNumber(dlg.CurrentLine);
            }
        }

        public void ShowLineNumber(int nLineNo)
        {
            textEditor.JumpTo(nLineNo - 1);
        }

        public void Comment()
        {
            textEditor.BlockComment();
        }

        public void Uncomment()
        {
            textEditor.BlockUncomment();
        }

        public void Bookmark()
        {
            textEditor.ToggleEditorBookmark();
        }

        public void PreviousBookmark()
        {
            textEditor.PreviousEditorBookmark();
        }

        public void NextBookmark()
        {
            textEditor.NextEditorBookmark();
        }

        public void ClearBookmarks()
        {
            textEditor.RemoveAllEditorBookmarks();
        }

        private void richTextBoxCmdEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only editing keys trigger the prompt, so moving around a read-only window stays
            // silent; OK opens Save As, and Cancel does nothing more.
            if (richTextBoxCmdEditor.ReadOnly && ChangingKeyPressed(e))
            {
                DialogResult dlgResult = MessageBox.Show(Localizer.ml_string(94, "This file was generated by the Visual Editor. To edit it, Please Save it As a different file."),
                                        Localizer.ml_string(93, "Saving Changes in CMD Editor"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dlgResult == DialogResult.OK)
                {
                    SaveAsCommandFile();
                }
            }
        }

        private bool ChangingKeyPressed(KeyPressEventArgs e)
        {
            // True when Ctrl is the only modifier and the key char is V, or for any letter or
            // digit, or for backspace, character 8. Typing 7 gives true; a space gives false.
            return ((Control.ModifierKeys == Keys.Control) && (Char.ToUpper(e.KeyChar).Equals('V'))) ||
                (Char.IsLetterOrDigit(e.KeyChar) || (e.KeyChar == 8));
        }

        public bool IsModified
        {
            // Reads the editor's flag directly, so it always reflects the editor's current state.
            get { return textEditor.Modified; }
        }

        public bool Modified
        {
            // Write-only counterpart of IsModified; clearing it stops CmdEditorChild_Closing from
            // asking to save.
            set { textEditor.Modified = value; }
        }

        public string EditorText
        {
            get { return textEditor.Text; }
            set { textEditor.Text = value; }
        }

        public void Undo()
        {
            textEditor.Undo();
        }

        public void Redo()
        {
            textEditor.Redo();
        }

        public Font EditorFont
        {
            get { return textEditor.Font; }

            set { textEditor.Font = value; }
        }

        /// <summary>
        /// Governs the editor only; the prompt in textEditor_LMSKeyPress fires while this is true.
        /// </summary>
        public bool ReadOnly
        {
            get { return textEditor.ReadOnly; }

            set { textEditor.ReadOnly = value; }
        }

        public bool IsGeoMetricCommandFile
        {
            get { return m_bGeometricCommandFile; }

            set { m_bGeometricCommandFile = value; }
        }

        private void textEditor_LMSKeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule as richTextBoxCmdEditor_KeyPress, applied to the editor's own key event
            // and its ReadOnly flag.
            if (textEditor.ReadOnly && ChangingKeyPressed(e))
            {
                DialogResult dlgResult = MessageBox.Show(Localizer.ml_string(94, "This file was generated by the Visual Editor. To edit it, Please Save it As a different file."),
                                        Localizer.ml_string(93, "Saving Changes in CMD Editor"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dlgResult == DialogResult.OK)
                {
                    SaveAsCommandFile();
                }
            }
        }
    }
}

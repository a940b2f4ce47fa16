/*
 * Lists energy-profile presets stored as binary files in a folder under the application start-up
 * directory, and lets the user open one or save the current profile as a new one. The constructor
 * builds the folder path and reads every matching file into presetList through Preset.Deserialize.
 * UpdateUI then mirrors that list into the list view, with each item's Tag pointing at its Preset.
 * The DialogState passed in picks the mode: open mode hands the selected preset's profile out
 * through SelectedEnergyProfile, and save mode writes the profile given to SetEnergyProfileObject
 * under the typed name. Delete and rename work on the files directly, then reload the list or
 * update the affected Preset.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lorderia.Framework;

#endregion

namespace DrataTix.RasterImageEnergyProfileEditor
{
    /// <summary>
    /// Energy profile preset dialog.
    /// </summary>
    public class PresetsDialog : Office2007Form
    {
        /// <summary>
        /// Callers choose the mode here; for a save dialog, SetEnergyProfileObject must also be
        /// called before OK is pressed, because the written preset takes its profile from that
        /// field.
        /// </summary>
        public PresetsDialog(DialogState state)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // Folder access and list setup run only when DesignMode is false, so the designer does
            // not touch the disk.
            if (!DesignMode)
            {
                // Preset files live in a subfolder of the application start-up directory; this
                // field is combined with every name when files are loaded, deleted, renamed or
                // saved.
                presetsDirectoryName = Path.Combine
                    (Application.StartupPath, "NonLocalizingResources.ImageProfilePresetsDirectoryName");
                // The list must exist before LoadPresets, which clears it and then fills it.
                presetList = new List<Preset>();
                LoadPresets();
                // Runs after loading, so the mode-specific button text and enabled states are
                // applied to an already populated list.
                UpdateFormWithState(state);
            }
        }

        #region Public Properties

        /// <summary>
        /// Gets the selected <see cref="IEnergyProfileObject"/>.
        /// </summary>
        public IEnergyProfileObject SelectedEnergyProfile
        {
            // Null until an open action succeeds; in open mode it is set by OK, double-click or
            // the Open menu item, so callers should read it only after the dialog returns OK.
            get { return openingEnergyProfileObject; }
        }

        #endregion

        #region Methods

        #region Event Handlers

        #region Buttons Event Handlers

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form; btnCancel also carries
            // DialogResult.Cancel from the designer and is the form's CancelButton.
            DialogResult = DialogResult.Cancel;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // The same OK button serves both modes; the form closes only when a branch sets
            // DialogResult, so a failed step leaves the dialog open.
            switch (state)
            {
                case DialogState.OpenDialog:
                    // With no selection this yields null and the dialog stays open.
                    openingEnergyProfileObject = GetSelectedPresetEnergyProfile();
                    if (openingEnergyProfileObject != null)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    break;
                case DialogState.SaveDialog:
                    // SavePresets shows its own messages for an invalid or declined name and
                    // returns false, keeping the dialog open so the user can try again.
                    if (SavePresets())
                    {
                        DialogResult = DialogResult.OK;
                    }
                    break;
            }
        }

        #endregion

        #region ctxMenuPreset Event Handlers

        private void DeleteToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Deleting reloads the list, which rebuilds every item and drops the selection, so the
            // description panel is blanked to match.
            DeletePresets();
            lblDescription.Text = string.Empty;
        }

        private void OpenToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The context menu is only shown while an item is selected, so a profile is found
            // here; the dialog closes with OK whatever the mode.
            openingEnergyProfileObject = GetSelectedPresetEnergyProfile();
            DialogResult = DialogResult.OK;
        }

        private void RenameToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Label editing is switched on just for this edit; ListViewPresetsAfterLabelEdit
            // switches it off again, so labels cannot be edited by clicking them at other times.
            listViewPresets.LabelEdit = true;
            listViewPresets.SelectedItems[0].BeginEdit();
        }

        #endregion

        #region ListView Event Handlers

        /// <summary>
        /// Validates a finished rename in three steps: the label must be non-empty, contain none of
        /// the rejected characters, and not match a loaded preset's name. On any failure the edit
        /// is cancelled and an error shown; for rejected characters or a duplicate the label is
        /// reopened for editing. A null label, which the list view gives when the user cancels the
        /// edit, falls through with no action.
        /// </summary>
        private void ListViewPresetsAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Disable the editting mode. So we can enable it later if we need to modify it.
            listViewPresets.LabelEdit = false;

            // Determine the messagebox option. Depending on whether it is Arabic or not.
            // See this topic for more details
            // http://msdn.microsoft.com/en-US/library/system.windows.forms.messageboxoptions.aspx;
            var mbOption = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                               ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign
                               : 0;

            // Default value for checking existing name must be false.
            var okToRename = false;
            // First check if the renaming label is empty.
            if (e.Label != null)
            {
                if (!string.IsNullOrEmpty(e.Label))
                {
                    // Second step, it's okay to contain space(s) in between a valid characters
                    // so we only need to check if the label contains invalid characters.
                    if (e.Label.IndexOfAny(new char[]
					                          {
					                              '\\', '/', ':', '"', '<', '>', '~',
					                              '!', '@', '#', '$', '%', '^', '&',
					                              '*', '(', ')', '_', '+', '{', '}',
					                              '|', ';', '\'', ',', '.', '?', ' '
					                          }) == -1)
                    {
                        // Third check if the renaming label is exist.
                        if (!UsingAnExistingName(e.Label))
                        {
                            // A duplicate includes the item's own current name, so renaming "Warm"
                            // to "Warm" is reported as already existing.
                            okToRename = true;
                        }
                        else
                        {
                            // Cancel the renaming.
                            e.CancelEdit = true;
                            // Enable the editting mode.
                            listViewPresets.LabelEdit = true;
                            // Envoke the event manually, so we can reedit the label.
                            MessageBox.Show("PresetNameAlreadyExists",
                                ApplicationInformation.ApplicationName, MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
                            // LabelEdit was switched back on just above so that this call can
                            // start a fresh edit of the same item.
                            listViewPresets.Items[e.Item].BeginEdit();
                        }
                    }
                    else
                    {
                        // Cancel the renaming.
                        e.CancelEdit = true;
                        // Enable the editting mode.
                        listViewPresets.LabelEdit = true;
                        // Envoke the event manually, so we can reedit the label.
                        MessageBox.Show("LocalizingResources.ErrorMsg_PresetDialog_PresetNameContainSpecialCharacters",
                            ApplicationInformation.ApplicationName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
                        listViewPresets.Items[e.Item].BeginEdit();
                    }
                }
                else
                {
                    // Cancel the renaming.
                    e.CancelEdit = true;
                    // Enable the editting mode.
                    listViewPresets.LabelEdit = true;
                    // Unlike the other two failures, an empty name is not reopened for editing;
                    // LabelEdit stays on, so the user can start another edit.
                    MessageBox.Show("LocalizingResources.ErrorMsg_PresetDialog_InvalidPresetName",
                        ApplicationInformation.ApplicationName, MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
                }
            }

            if (okToRename)
            {
                // Tag holds the Preset placed there by UpdateUI; the file is moved, and the item
                // keeps the new label because the edit was not cancelled.
                RenamePreset(e.Label, (Preset)listViewPresets.Items[e.Item].Tag);
            }
        }

        private void ListViewPresetsDoubleClick(object sender, EventArgs e)
        {
            // Double-click opens a preset only in open mode; in save mode it does nothing.
            if (state == DialogState.OpenDialog)
            {
                if (listViewPresets.SelectedItems != null
                    && listViewPresets.SelectedItems.Count > 0)
                {
                    openingEnergyProfileObject = GetSelectedPresetEnergyProfile();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void ListViewPresetsMouseUp(object sender, MouseEventArgs e)
        {
            // The menu is shown only for a right click with a selected item, which the menu
            // handlers rely on when they read SelectedItems[0].
            if (e.Button == MouseButtons.Right)
            {
                if (listViewPresets.SelectedItems != null
                    && listViewPresets.SelectedItems.Count > 0)
                {
                    ctxMenuPresetDialog.Show(listViewPresets, e.Location);
                }
            }
        }

        /// <summary>
        /// In open mode the name and description follow the selection and are cleared when nothing
        /// is selected. In save mode, clicking a preset copies its name into the text box, so
        /// saving targets that file and asks before overwriting; deselecting leaves the typed name
        /// as it is.
        /// </summary>
        private void ListViewPresetsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (state == DialogState.OpenDialog)
            {
                if (listViewPresets.SelectedItems != null
                    && listViewPresets.SelectedItems.Count > 0)
                {
                    // The as-cast gives null only if Tag is not a Preset; UpdateUI always stores
                    // one.
                    var preset = listViewPresets.SelectedItems[0].Tag as Preset;
                    textBoxName.Text = preset.DisplayName;
                    lblDescription.Text = preset.EnergyProfile.Description;
                }
                else
                {
                    textBoxName.Text = string.Empty;
                    lblDescription.Text = string.Empty;
                }
            }
            else
            {
                if (listViewPresets.SelectedItems != null
                    && listViewPresets.SelectedItems.Count > 0)
                {
                    var preset = listViewPresets.SelectedItems[0].Tag as Preset;
                    textBoxName.Text = preset.DisplayName;
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Sets a <see cref="IEnergyProfileObject"/> to an energy profile object that you want to editting.
        /// </summary>
        /// <param name="energyProfile">An <see cref="IEnergyProfileObject"/>.</param>
        public void SetEnergyProfileObject(IEnergyProfileObject energyProfile)
        {
            // Only stored here; the profile reaches disk when a save goes ahead in SavePresets.
            savingEnergyProfileObject = energyProfile;
        }

        /// <summary>
        /// Loads presets from a directory.
        /// </summary>
        /// <exception cref="IOException"/>
        private void LoadPresets()
        {
            // The folder is created on first use, so GetFiles does not throw for a missing
            // directory.
            if (!Directory.Exists(presetsDirectoryName))
            {
                Directory.CreateDirectory(presetsDirectoryName);
            }
            // Cleared before reading, so calls after a delete replace the list rather than append
            // to it.
            presetList.Clear();

            // Only files matching this search pattern are read, and each one found becomes one
            // preset.
            var loadingFileList = Directory.GetFiles(presetsDirectoryName, "PresetFileFilter");
            for (int i = 0; i < loadingFileList.Length; i++)
            {
                FileStream fs = null;
                // A file whose open or read throws IOException is skipped and the rest still load;
                // other exception types are not caught here.
                try
                {
                    fs = new FileStream(loadingFileList[i], FileMode.Open);
                    var br = new BinaryReader(fs);
                    var newPreset = new Preset();
                    newPreset.Deserialize(br);
                    // The display name comes from the file name, not from the file content, so a
                    // file named Warm plus its extension shows as Warm.
                    newPreset.DisplayName = Path.GetFileNameWithoutExtension(loadingFileList[i]);
                    presetList.Add(newPreset);
                }
                catch (IOException)
                {

                }
                finally
                {
                    if (fs != null)
                    {
                        // Closing in finally releases the file even when reading it failed.
                        fs.Close();
                    }
                }
            }

            // The list view is rebuilt from presetList after every load.
            UpdateUI();
        }

        /// <summary>
        /// Deletes a preset file from directory.
        /// </summary>
        /// <param name="deleteFileName">The file to be deleted.</param>
        private static bool DeletePresetFile(string deleteFileName)
        {
            // File.Delete does not throw when the file is already missing, so that case still
            // returns true and triggers a reload.
            try
            {
                File.Delete(deleteFileName);
            }
            catch (IOException ex)
            {
                // Determine the messagebox option. Depending on whether it is Arabic or not.
                // See this topic for more details
                // http://msdn.microsoft.com/en-US/library/system.windows.forms.messageboxoptions.aspx;
                var mbOption = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                                   ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign
                                   : 0;
                // On failure the exception message is shown and false is returned, which stops
                // DeletePresets from reloading.
                MessageBox.Show(ex.Message, ApplicationInformation.ApplicationName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the selected preset.
        /// </summary>
        private bool DeletePresets()
        {
            if (listViewPresets.SelectedItems != null
                && listViewPresets.SelectedItems.Count > 0)
            {
				ListViewItem item = listViewPresets.SelectedItems[0];
				// The path is rebuilt from the item's shown text plus the same suffix used by save
				// and rename, so the displayed name must match the file name for the right file to
				// be removed.
				if (DeletePresetFile(Path.Combine(presetsDirectoryName, item.Text + "PresetFileExtension")))
				{
					// Reloading rebuilds presetList, thumbnails and items from what is left on
					// disk.
					LoadPresets();
					return true;
				}
            }

            return false;
        }

        /// <summary>
        /// Gets the selected <see cref="IEnergyProfileObject"/>.
        /// </summary>
        /// <returns>An <see cref="IEnergyProfileObject"/>.</returns>
        private IEnergyProfileObject GetSelectedPresetEnergyProfile()
        {
            if (listViewPresets.SelectedItems != null
                && listViewPresets.SelectedItems.Count > 0)
            {
                // Only the first selected item is read; the list view has MultiSelect turned off.
                var pressetItem = listViewPresets.SelectedItems[0];
                var pressetInfo = (Preset)pressetItem.Tag;
                return pressetInfo.EnergyProfile;
            }

            return null;
        }

		/// <summary>
		/// Renames a preset.
		/// </summary>
		/// <param name="newName">A new name for the preset.</param>
		/// <param name="preset">The preset to be renamed.</param>
		private bool RenamePreset(string newName, Preset preset)
		{
			try
			{
				// Both paths use the same suffix as save and delete; File.Move throws an
				// IOException when the target file already exists, which the handler below
				// reports.
				File.Move(Path.Combine(presetsDirectoryName, preset.DisplayName + "PresetFileExtension"),
						  Path.Combine(presetsDirectoryName, newName + "PresetFileExtension"));
				// DisplayName changes only after the move succeeds, so on failure the Preset still
				// names the file that is really on disk.
				preset.DisplayName = newName;
				return true;
			}
			catch (IOException ex)
			{
				// Determine the messagebox option. Depending on whether it is Arabic or not.
				// See this topic for more details
				// http://msdn.microsoft.com/en-US/library/system.windows.forms.messageboxoptions.aspx;
				var mbOption = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
								   ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign
								   : 0;
				MessageBox.Show(ex.Message, ApplicationInformation.ApplicationName, MessageBoxButtons.OK,
								MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
				return false;
			}
		}

        /// <summary>
        /// Saves presets.
        /// </summary>
        /// <returns>True if user saves the presets, otherwise false.</returns>
        private bool SavePresets()
        {
            // The folder may have been removed since loading, so it is created again before
            // writing.
            if (!Directory.Exists(presetsDirectoryName))
            {
                Directory.CreateDirectory(presetsDirectoryName);
            }

            // Determine the messagebox option. Depending on whether it is Arabic or not.
            // See this topic for more details
            // http://msdn.microsoft.com/en-US/library/system.windows.forms.messageboxoptions.aspx;
            var mbOption = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                 ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign
                 : 0;

            // Checks run in order: empty name, rejected characters, then an existing file; each
            // failure shows a message and ends with false, so the dialog stays open.
            if (string.IsNullOrEmpty(textBoxName.Text))
            {
                MessageBox.Show("LocalizingResources.ErrorMsg_PresetDialog_InvalidPresetName",
                    ApplicationInformation.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
            }
            else if (textBoxName.Text.IndexOfAny(new char[]
					                          {
					                              '\\', '/', ':', '"', '<', '>', '~',
					                              '!', '@', '#', '$', '%', '^', '&',
					                              '*', '(', ')', '_', '+', '{', '}',
					                              '|', ';', '\'', ',', '.', '?', ' '
					                          }) >= 0)
            {
                MessageBox.Show("LocalizingResources.ErrorMsg_PresetDialog_PresetNameContainSpecialCharacters",
                    ApplicationInformation.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
            }
            else
            {
                // The target is the typed name plus the shared suffix inside the presets folder;
                // LoadPresets later reads that name back as DisplayName.
                string fileName = Path.Combine(presetsDirectoryName, textBoxName.Text + "PresetFileExtension");
                var fileInfo = new FileInfo(fileName);
                if (fileInfo.Exists)
                {
                    var result = MessageBox.Show("LocalizingResources.ErrorMsg_PresetDialog_PresetAlreadyExist",
                        ApplicationInformation.ApplicationName, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);

                    // Yes overwrites the existing file; No clears the name box and focuses it so
                    // the user can type another.
                    if (result == DialogResult.Yes)
                    {
                        SavePresets(fileName);
                        return true;
                    }
                    else
                    {
                        textBoxName.Text = string.Empty;
                        textBoxName.Focus();
                    }
                }
                else
                {
                    SavePresets(fileName);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves presets.
        /// </summary>
        /// <param name="savedPresetName">
        /// The name of the saved preset if there is any existing.
        /// </param>
        private void SavePresets(string savedPresetName)
        {
            // FileMode.Create replaces any existing content of the file, which is how a confirmed
            // overwrite takes effect.
            FileStream fs = null;
            try
            {
                fs = new FileStream(savedPresetName, FileMode.Create);
                var bw = new BinaryWriter(fs);
                // A fresh Preset wraps the profile from SetEnergyProfileObject; its DisplayName is
                // left unset here because on load it is taken from the file name.
                var savingNewPreset = new Preset();
                savingNewPreset.EnergyProfile = savingEnergyProfileObject;
                savingNewPreset.Serialize(bw);
            }
            catch (IOException ex)
            {
                // Determine the messagebox option. Depending on whether it is Arabic or not.
                // See this topic for more details
                // http://msdn.microsoft.com/en-US/library/system.windows.forms.messageboxoptions.aspx;
                var mbOption = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                                   ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign
                                   : 0;
                MessageBox.Show(ex.Message, ApplicationInformation.ApplicationName, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbOption);
            }
            finally
            {
                if (fs != null)
                {
                    // Closing in finally releases the file even when writing fails.
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Updates the form by state.
        /// </summary>
        /// <param name="state">A dialog state.</param>
        private void UpdateFormWithState(DialogState state)
        {
            // Stored in a field because the OK, double-click and selection handlers all branch on
            // it.
            this.state = state;
            var currentLanguage = "en-US";
            switch (state)
            {
                case DialogState.OpenDialog:
                    BtnOk.Text = "LocalizingResources.DynamicUIData_PresetDialog_OpenBtnText";
                    // In open mode the name box only displays the selection, and the description
                    // panel shows the selected preset's description.
                    textBoxName.Enabled = false;
                    grpPnlDiscription.Visible = true;
                    // Update all text UI for different language.
                    if (currentLanguage == "ZH")
                    {
                        this.Text = "预设关系图";
                        BtnOk.Text = "打开";
                        btnCancel.Text = "取消";
                        labelX1.Text = "名称";
                        labelX2.Text = "描述";
                    }
                    break;
                case DialogState.SaveDialog:
                    BtnOk.Text = "LocalizingResources.DynamicUIData_PresetDialog_SaveBtnText";
                    // In save mode the name starts empty and must be typed or picked from the
                    // list; the description panel is hidden.
                    textBoxName.Text = string.Empty;
                    textBoxName.Enabled = true;
                    grpPnlDiscription.Visible = false;
                    // Update all text UI for different language.
                    if (currentLanguage == "ZH")
                    {
                        this.Text = "预设关系图";
                        BtnOk.Text = "保存";
                        btnCancel.Text = "取消";
                        labelX1.Text = "名称";
                    }
                    break;
            }
        }

        /// <summary>
        /// Updates the text and image inside a list view.
        /// </summary>
        private void UpdateUI()
        {
            // Images and items are rebuilt in the same order as presetList, so item i uses image
            // i; for example, the third preset gets ImageIndex 2 and its own thumbnail.
            imgListPresets.Images.Clear();
            for (int i = 0; i < presetList.Count; i++)
            {
                // Thumbnails are requested at 64 by 64, matching the image list's ImageSize.
                imgListPresets.Images.Add(presetList[i].EnergyProfile.GetThumbnail(64, 64));
            }
            listViewPresets.Items.Clear();
            for (int i = 0; i < presetList.Count; i++)
            {
                var item = new ListViewItem();
                item.Text = presetList[i].DisplayName;
                item.ImageIndex = i;
                // Tag links each item back to its Preset, which the selection, open and rename
                // handlers read.
                item.Tag = presetList[i];
                listViewPresets.Items.Add(item);
            }
        }

        /// <summary>
        /// Checks if the preset with the newName already exists.
        /// </summary>
        /// <param name="newName">A new name for the preset.</param>
        /// <returns>True if there is the preset with the newName already exists, otherwise false.</returns>
        private bool UsingAnExistingName(string newName)
        {
            // Linear, case-sensitive comparison of the proposed name against every loaded preset,
            // so "warm" does not clash with "Warm".
            for (var i = 0; i < presetList.Count; i++)
            {
                // DisplayName already had its extension removed on load, so stripping again only
                // changes names that still contain a dot.
                if (Path.GetFileNameWithoutExtension(presetList[i].DisplayName) == newName)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Kept in step with the list view items and the image list; rebuilt by every LoadPresets
        /// call.
        /// </summary>
        private List<Preset> presetList;
        /// <summary>
        /// Absolute folder path set once in the constructor and shared by load, delete, rename and
        /// save.
        /// </summary>
        private string presetsDirectoryName;
        private System.ComponentModel.ComponentResourceManager manager;
        private DevComponents.DotNetBar.LabelX lblDescription;
        private DevComponents.DotNetBar.ButtonX BtnOk;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.Controls.ListViewEx listViewPresets;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxName;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPnlDiscription;
        private System.Windows.Forms.ContextMenuStrip ctxMenuPresetDialog;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ImageList imgListPresets;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set once by UpdateFormWithState; selects open or save behaviour.
        /// </summary>
        private DialogState state;
        /// <summary>
        /// Result handed out through SelectedEnergyProfile.
        /// </summary>
        private IEnergyProfileObject openingEnergyProfileObject;
        /// <summary>
        /// Profile written when a save goes ahead; supplied by SetEnergyProfileObject.
        /// </summary>
        private IEnergyProfileObject savingEnergyProfileObject;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container holds the image list and context menu, and is disposed only on an
            // explicit Dispose call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes all designer generated UI components.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.textBoxName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.imgListPresets = new System.Windows.Forms.ImageList(this.components);
			this.BtnOk = new DevComponents.DotNetBar.ButtonX();
			this.ctxMenuPresetDialog = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listViewPresets = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.grpPnlDiscription = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.lblDescription = new DevComponents.DotNetBar.LabelX();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ctxMenuPresetDialog.SuspendLayout();
			this.grpPnlDiscription.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelX1
			// 
			this.labelX1.AutoSize = true;
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelX1.Location = new System.Drawing.Point(0, 0);
			this.labelX1.Name = "labelX1";
			this.labelX1.PaddingBottom = 5;
			this.labelX1.PaddingRight = 5;
			this.labelX1.PaddingTop = 1;
			this.labelX1.Size = new System.Drawing.Size(36, 22);
			this.labelX1.TabIndex = 1;
			this.labelX1.Text = "Name";
			// 
			// textBoxName
			// 
			this.textBoxName.Border.Class = "TextBoxBorder";
			this.textBoxName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxName.Location = new System.Drawing.Point(36, 0);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(413, 21);
			this.textBoxName.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(548, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 20);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// imgListPresets
			// 
			this.imgListPresets.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListPresets.ImageSize = new System.Drawing.Size(64, 64);
			this.imgListPresets.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// BtnOk
			// 
			this.BtnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.BtnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.BtnOk.Location = new System.Drawing.Point(467, 368);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(75, 20);
			this.BtnOk.TabIndex = 3;
			this.BtnOk.Text = "Ok";
			this.BtnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// ctxMenuPresetDialog
			// 
			this.ctxMenuPresetDialog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.toolStripMenuItem1,
            this.deleteToolStripMenuItem});
			this.ctxMenuPresetDialog.Name = "ctxMenuPresetDialog";
			this.ctxMenuPresetDialog.Size = new System.Drawing.Size(124, 76);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.openToolStripMenuItem.Text = "Open";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.OpenToolStripMenuItemClick);
			// 
			// renameToolStripMenuItem
			// 
			this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
			this.renameToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.renameToolStripMenuItem.Text = "Rename";
			this.renameToolStripMenuItem.Click += new System.EventHandler(this.RenameToolStripMenuItemClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(120, 6);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// listViewPresets
			// 
			this.listViewPresets.Border.Class = "ListViewBorder";
			this.listViewPresets.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.listViewPresets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPresets.LargeImageList = this.imgListPresets;
			this.listViewPresets.Location = new System.Drawing.Point(0, 0);
			this.listViewPresets.MultiSelect = false;
			this.listViewPresets.Name = "listViewPresets";
			this.listViewPresets.Size = new System.Drawing.Size(455, 350);
			this.listViewPresets.TabIndex = 5;
			this.listViewPresets.UseCompatibleStateImageBehavior = false;
			this.listViewPresets.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ListViewPresetsAfterLabelEdit);
			this.listViewPresets.SelectedIndexChanged += new System.EventHandler(this.ListViewPresetsSelectedIndexChanged);
			this.listViewPresets.DoubleClick += new System.EventHandler(this.ListViewPresetsDoubleClick);
			this.listViewPresets.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListViewPresetsMouseUp);
			// 
			// grpPnlDiscription
			// 
			this.grpPnlDiscription.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpPnlDiscription.Style.BackColorGradientAngle = 90;
			this.grpPnlDiscription.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpPnlDiscription.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPnlDiscription.Style.BorderBottomWidth = 1;
			this.grpPnlDiscription.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpPnlDiscription.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPnlDiscription.Style.BorderLeftWidth = 1;
			this.grpPnlDiscription.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPnlDiscription.Style.BorderRightWidth = 1;
			this.grpPnlDiscription.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPnlDiscription.Style.BorderTopWidth = 1;
			this.grpPnlDiscription.Style.CornerDiameter = 4;
			this.grpPnlDiscription.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpPnlDiscription.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpPnlDiscription.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpPnlDiscription.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpPnlDiscription.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpPnlDiscription.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpPnlDiscription.Controls.Add(this.labelX2);
			this.grpPnlDiscription.Controls.Add(this.lblDescription);
			this.grpPnlDiscription.Dock = System.Windows.Forms.DockStyle.Right;
			this.grpPnlDiscription.Location = new System.Drawing.Point(455, 0);
			this.grpPnlDiscription.Name = "grpPnlDiscription";
			this.grpPnlDiscription.Size = new System.Drawing.Size(156, 350);
			this.grpPnlDiscription.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpPnlDiscription.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpPnlDiscription.TabIndex = 6;
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(3, 3);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(150, 23);
			this.labelX2.TabIndex = 1;
			this.labelX2.Text = "<font size=\"10\"><b>Description</b></font>";
			// 
			// lblDescription
			// 
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDescription.Location = new System.Drawing.Point(3, 32);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(144, 267);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.TextLineAlignment = System.Drawing.StringAlignment.Near;
			this.lblDescription.WordWrap = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBoxName);
			this.panel1.Controls.Add(this.labelX1);
			this.panel1.Location = new System.Drawing.Point(12, 368);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(449, 23);
			this.panel1.TabIndex = 7;
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.panel2);
			this.panelEx1.Controls.Add(this.panel1);
			this.panelEx1.Controls.Add(this.BtnOk);
			this.panelEx1.Controls.Add(this.btnCancel);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(635, 396);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 8;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.listViewPresets);
			this.panel2.Controls.Add(this.grpPnlDiscription);
			this.panel2.Location = new System.Drawing.Point(12, 12);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(611, 350);
			this.panel2.TabIndex = 8;
			// 
			// PresetsDialog
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(635, 396);
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PresetsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Presets";
			this.ctxMenuPresetDialog.ResumeLayout(false);
			this.grpPnlDiscription.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion
    }
}

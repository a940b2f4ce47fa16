/*
 * Builds the settings grid by reflection. The constructor adds one page for the Config object and
 * one page for each AxisType, reached through the Config indexer. Each page lists every non-public
 * ConfigEntry<T> property with its current value as text. Each row is remembered together with its
 * entry, so the OK handler can compare the edited text with the entry's present value, convert the
 * changed cells to the entry's value type, and write them back through the non-public Value
 * property. The caller reads RestartRequired after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AxisControlLibrary.Configuration;

namespace AxisControlLibrary
{
    /// <summary>
    /// Settings dialog opened by AxisPresenter.DisplaySettings: one page of name and value rows for
    /// the General settings and one for each axis. OK stores the changed values in AxisConfig.cfg.
    /// The axes take their settings when they are served at start, so any change asks for a restart.
    /// </summary>
    internal class Settings : Form
    {
        /// <summary>
        /// Rows in page order, each paired with its ConfigEntry&lt;T&gt; instance; the second cell
        /// of each row holds the editable value.
        /// </summary>
        private readonly List<KeyValuePair<DataGridViewRow, object>> entries = new List<KeyValuePair<DataGridViewRow, object>>();
        private readonly TabControl tabControl = new TabControl();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        internal Settings(AxisServer axisServer, Config config)
        {
            this.Text = "Axis Settings (" + axisServer.Units + ")";
            this.ClientSize = new Size(420, 480);
            this.tabControl.Dock = DockStyle.Top;
            this.tabControl.Height = 440;
            AddPage("General", config);
            // Pages follow the order of Enum.GetValues, which is the numeric order of the AxisType
            // members.
            foreach (AxisType axisType in Enum.GetValues(typeof(AxisType)))
            {
                AddPage(axisType.ToString(), config[axisType]);
            }

            this.okButton.Text = "OK";
            this.okButton.Location = new Point(250, 448);
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Location = new Point(335, 448);
            // Cancel closes with DialogResult.Cancel and never reaches OkButton_Click, so nothing
            // is stored.
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
        }

        /// <summary>
        /// Set only when OK stores at least one changed value; it stays false after Cancel, or
        /// after OK with nothing edited.
        /// </summary>
        internal bool RestartRequired { get; private set; }

        /// <summary>
        /// One row for each ConfigEntry property of the settings object, showing its current value.
        /// </summary>
        private void AddPage(string name, object settings)
        {
            var grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Setting", "Setting");
            grid.Columns.Add("Value", "Value");
            grid.Columns[0].ReadOnly = true;

            // Only non-public instance properties are searched, so public ones never appear. The
            // index-parameter check leaves out any indexer.
            foreach (PropertyInfo property in settings.GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (property.GetIndexParameters().Length == 0 && property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(ConfigEntry<>))
                {
                    object entry = property.GetValue(settings);
                    // The value is shown as Convert.ToString text, which is the same form
                    // OkButton_Click compares against.
                    var row = grid.Rows[grid.Rows.Add(property.Name, Convert.ToString(EntryValue(entry).GetValue(entry)))];
                    this.entries.Add(new KeyValuePair<DataGridViewRow, object>(row, entry));
                }
            }

            var page = new TabPage(name);
            page.Controls.Add(grid);
            this.tabControl.TabPages.Add(page);
        }

        /// <summary>
        /// Value is non-public, so it is reached by reflection; GetProperty returns null if the
        /// entry's type has no such property.
        /// </summary>
        private static PropertyInfo EntryValue(object entry)
        {
            return entry.GetType().GetProperty("Value", BindingFlags.Instance | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Every value is checked before any is stored, so a bad entry leaves the file unchanged.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            var changes = new List<KeyValuePair<object, object>>();
            foreach (var pair in this.entries)
            {
                PropertyInfo value = EntryValue(pair.Value);
                string text = Convert.ToString(pair.Key.Cells[1].Value);
                // Text equal to the current value's text counts as unchanged, so a cell edited and
                // then set back is skipped. For a double entry, typing 1.50 over 1.5 counts as a
                // change and stores 1.5.
                if (text != Convert.ToString(value.GetValue(pair.Value)))
                {
                    try
                    {
                        // Convert.ChangeType parses with the current culture; for an int entry,
                        // 12.5 throws FormatException, which is caught below.
                        changes.Add(new KeyValuePair<object, object>(pair.Value, Convert.ChangeType(text, value.PropertyType)));
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        this.RightToLeftAwareMessageBox(pair.Key.Cells[0].Value + ": " + text + " is not a valid value.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Returning here leaves the dialog open with no DialogResult, so the user
                        // can correct the cell; the rows already checked are not stored either.
                        return;
                    }
                }
            }

            foreach (var change in changes)
            {
                // Setting Value writes the entry to AxisConfig.cfg.
                EntryValue(change.Key).SetValue(change.Key, change.Value);
                // Set inside the loop, so it becomes true only when at least one change exists.
                this.RestartRequired = true;
            }

            // Assigning DialogResult closes a dialog that was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}

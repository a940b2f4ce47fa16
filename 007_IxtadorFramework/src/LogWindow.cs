/// <summary>
/// Shows the log entries held by a LogWindowListener in a list view, refreshed by a 100 ms UI timer
/// that appends only the entries added since the previous tick. Callers hand it a listener with
/// SetListener and then call StartRefresh. Each tick locks the listener's collection, passes new
/// entries through MatchesFilter and AddEntry, and records in displayedCount how far it has read.
/// Editing any filter box sets filterChanged, so the next tick rebuilds the list from scratch.
/// Selecting a row shows its entry, read-only, in the property grid.
/// </summary>
internal sealed class LogWindow : global::System.Windows.Forms.Form
{
    private global::Ixtador.Framework.Logging.LogWindowListener logListener;
    private global::System.Windows.Forms.Timer refreshTimer;
    /// <summary>
    /// Set by any filter text change and cleared by the next tick, so typing many characters
    /// between ticks causes only one rebuild.
    /// </summary>
    private bool filterChanged;
    /// <summary>
    /// Count of listener entries already examined, whether or not they passed the filter; the next
    /// tick resumes reading at this index.
    /// </summary>
    private int displayedCount;
    private global::System.ComponentModel.IContainer components;
    private global::System.Windows.Forms.Panel panel1;
    private global::System.Windows.Forms.TextBox txtMinLevel;
    private global::System.Windows.Forms.TextBox txtMinLogger;
    private global::System.Windows.Forms.TextBox txtMinMessage;
    private global::System.Windows.Forms.Label label3;
    private global::System.Windows.Forms.Label label1;
    private global::System.Windows.Forms.Label label2;
    private global::System.Windows.Forms.GroupBox groupBox1;
    private global::System.Windows.Forms.PropertyGrid propertyGrid1;
    private global::System.Windows.Forms.CheckBox checkBox1;
    private global::System.Windows.Forms.GroupBox groupBox2;
    private global::System.Windows.Forms.ColumnHeader columnHeader3;
    private global::System.Windows.Forms.ColumnHeader columnHeader2;
    private global::System.Windows.Forms.ColumnHeader columnHeader1;
    private global::System.Windows.Forms.ListView listView1;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    public LogWindow()
    {
        InitializeComponent();
        refreshTimer = new global::System.Windows.Forms.Timer();
        refreshTimer.Interval = 100;
        // A Windows Forms timer raises Tick on the UI thread, so the handler can touch controls
        // directly; it fires only after StartRefresh.
        refreshTimer.Tick += (sender, e) =>
        {
            bool updating = false;
            // Holding the collection's SyncRoot keeps Count and the indexer consistent for the
            // whole pass, provided the listener locks the same object while adding entries.
            lock (((global::System.Collections.ICollection)GetListener().bca()).SyncRoot)
            {
                int index;
                // A count below displayedCount means entries were removed and old indexes no
                // longer line up; e.g. 50 read and the count drops to 10, so the list is cleared
                // and all 10 are read again.
                if (filterChanged
                    || GetListener().bca().Count < displayedCount)
                {
                    this.listView1.Items.Clear();
                    index = 0;
                    filterChanged = false;
                }
                else
                {
                    index = displayedCount;
                }

                for (; index < GetListener().bca().Count; index++)
                {
                    // BeginUpdate is called only once a new entry exists, so idle ticks neither
                    // suspend nor repaint the list.
                    if (!updating)
                    {
                        this.listView1.BeginUpdate();
                        updating = true;
                    }

                    global::Ixtador.Framework.Logging.LogEntry entry = GetListener().bca()[index];
                    if (MatchesFilter(entry))
                    {
                        AddEntry(entry);
                    }
                }

                if (updating)
                {
                    this.listView1.EndUpdate();
                    if (this.checkBox1.Checked
                        && this.listView1.Items.Count > 0)
                    {
                        this.listView1.EnsureVisible(this.listView1.Items.Count - 1);
                    }
                }

                // Stores the full count rather than the number shown, so filtered-out entries are
                // not checked again until a rebuild.
                displayedCount = GetListener().bca().Count;
            }
        };
    }
    public global::Ixtador.Framework.Logging.LogWindowListener GetListener()
    {
        return this.logListener;
    }
    public void SetListener(global::Ixtador.Framework.Logging.LogWindowListener listener)
    {
        logListener = listener;
    }
    /// <summary>
    /// SetListener must come first, because every tick dereferences the listener.
    /// </summary>
    public void StartRefresh()
    {
        refreshTimer.Start();
    }
    public void CloseWindow()
    {
        // Invoke needs a window handle; the catch covers the window being closed between this
        // check and the call.
        if (IsHandleCreated
            && !IsDisposed)
        {
            try
            {
                Invoke(new global::System.Windows.Forms.MethodInvoker(Close));
            }
            catch (global::System.InvalidOperationException)
            {
            }
        }
    }
    private void AddEntry(global::Ixtador.Framework.Logging.LogEntry entry)
    {
        // "hh" is the 12-hour clock with no AM/PM marker, so 14:05:03.250 shows as 02:05:03.250.
        global::System.Windows.Forms.ListViewItem item = new global::System.Windows.Forms.ListViewItem(entry.TimeStamp.ToString("hh:mm:ss.fff", global::System.Globalization.CultureInfo.CurrentCulture));
        item.Tag = entry;

        // Sub-items are added in the same order as the Message and Logger columns; Tag keeps the
        // entry for the selection handler.
        global::System.Windows.Forms.ListViewItem.ListViewSubItem type = new global::System.Windows.Forms.ListViewItem.ListViewSubItem();
        type.Text = entry.LogMessage;
        item.SubItems.Add(type);

        type = new global::System.Windows.Forms.ListViewItem.ListViewSubItem();
        type.Text = entry.LoggerName;
        item.SubItems.Add(type);

        this.listView1.Items.Add(item);
    }
    /// <summary>
    /// Filters are ORed as case-insensitive substrings, and empty boxes are ignored; e.g. logger
    /// "net" and level "error" accept an Info entry from "Network". Entries pass when all boxes are
    /// empty.
    /// </summary>
    private bool MatchesFilter(global::Ixtador.Framework.Logging.LogEntry entry)
    {
        if (!string.IsNullOrEmpty(entry.LoggerName)
            && !string.IsNullOrEmpty(this.txtMinLogger.Text)
            && entry.LoggerName.IndexOf(txtMinLogger.Text, global::System.StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return true;
        }

        if (!string.IsNullOrEmpty(entry.Level) &&
            !string.IsNullOrEmpty(this.txtMinLevel.Text) &&
            entry.Level.IndexOf(this.txtMinLevel.Text, global::System.StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return true;
        }
        
        if (!string.IsNullOrEmpty(entry.LogMessage)
            && !string.IsNullOrEmpty(txtMinMessage.Text)
            && entry.LogMessage.IndexOf(txtMinMessage.Text, global::System.StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return true;
        }
        
        if (string.IsNullOrEmpty(this.txtMinLogger.Text)
            && string.IsNullOrEmpty(this.txtMinLevel.Text)
            && string.IsNullOrEmpty(this.txtMinMessage.Text))
        {
            return true;
        }

        return false;
    }
    private void listView1_SelectedIndexChanged(object sender, global::System.EventArgs e)
    {
        if (this.listView1.SelectedItems.Count > 0)
        {
            global::Ixtador.Framework.Logging.LogEntry entry = this.listView1.SelectedItems[0].Tag as global::Ixtador.Framework.Logging.LogEntry;

            // Adding ReadOnlyAttribute through TypeDescriptor makes the grid show the entry's
            // properties without letting them be edited.
            global::System.ComponentModel.TypeDescriptor.AddAttributes(entry, new global::System.Attribute[] { new global::System.ComponentModel.ReadOnlyAttribute(true) });
            propertyGrid1.SelectedObject = entry;
        }
    }
    private void filter_TextChanged(object sender, global::System.EventArgs e)
    {
        filterChanged = true;
    }
    protected override void Dispose(bool disposing)
    {
        // The timer is not part of components, so it is stopped and disposed here so that no tick
        // runs against disposed controls.
        if (disposing
            && this.refreshTimer != null) { this.refreshTimer.Stop(); this.refreshTimer.Dispose(); }
        if (disposing
            && this.components != null) { this.components.Dispose(); }
        base.Dispose(disposing);
    }
    /// <summary>
    /// The list is added before the right-docked panel, so the fill-docked list takes only the
    /// space left beside the panel. All three filter boxes share filter_TextChanged.
    /// </summary>
    private void InitializeComponent()
    {
        listView1 = new global::System.Windows.Forms.ListView();
        columnHeader1 = new global::System.Windows.Forms.ColumnHeader();
        columnHeader2 = new global::System.Windows.Forms.ColumnHeader();
        columnHeader3 = new global::System.Windows.Forms.ColumnHeader();
        groupBox1 = new global::System.Windows.Forms.GroupBox();
        checkBox1 = new global::System.Windows.Forms.CheckBox();
        propertyGrid1 = new global::System.Windows.Forms.PropertyGrid();
        groupBox2 = new global::System.Windows.Forms.GroupBox();
        tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
        this.txtMinLevel = new global::System.Windows.Forms.TextBox();
        this.label2 = new global::System.Windows.Forms.Label();
        this.label1 = new global::System.Windows.Forms.Label();
        this.txtMinLogger = new global::System.Windows.Forms.TextBox();
        this.label3 = new global::System.Windows.Forms.Label();
        this.txtMinMessage = new global::System.Windows.Forms.TextBox();
        this.panel1 = new global::System.Windows.Forms.Panel();
        groupBox1.SuspendLayout();
        groupBox2.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // listView1
        // 
        listView1.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
        listView1.Dock = global::System.Windows.Forms.DockStyle.Fill;
        listView1.FullRowSelect = true;
        listView1.GridLines = true;
        listView1.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        listView1.HideSelection = false;
        listView1.Location = new global::System.Drawing.Point(6, 6);
        listView1.Name = "listView1";
        listView1.Size = new global::System.Drawing.Size(813, 545);
        listView1.TabIndex = 0;
        listView1.UseCompatibleStateImageBehavior = false;
        listView1.View = global::System.Windows.Forms.View.Details;
        listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
        // 
        // columnHeader1
        // 
        columnHeader1.Text = "Time";
        columnHeader1.Width = 132;
        // 
        // columnHeader2
        // 
        columnHeader2.Text = "Message";
        columnHeader2.Width = 392;
        // 
        // columnHeader3
        // 
        columnHeader3.Text = "Logger";
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(checkBox1);
        groupBox1.Location = new global::System.Drawing.Point(6, 3);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new global::System.Drawing.Size(218, 59);
        groupBox1.TabIndex = 1;
        groupBox1.TabStop = false;
        groupBox1.Text = "Auto refresh";
        // 
        // checkBox1
        // 
        checkBox1.AutoSize = true;
        checkBox1.Checked = true;
        checkBox1.CheckState = global::System.Windows.Forms.CheckState.Checked;
        checkBox1.Location = new global::System.Drawing.Point(8, 19);
        checkBox1.Name = "checkBox1";
        checkBox1.Size = new global::System.Drawing.Size(77, 17);
        checkBox1.TabIndex = 0;
        checkBox1.Text = "Auto scroll";
        checkBox1.UseVisualStyleBackColor = true;
        // 
        // propertyGrid1
        // 
        propertyGrid1.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) | global::System.Windows.Forms.AnchorStyles.Left)));
        propertyGrid1.Location = new global::System.Drawing.Point(8, 187);
        propertyGrid1.Name = "propertyGrid1";
        propertyGrid1.PropertySort = global::System.Windows.Forms.PropertySort.Alphabetical;
        propertyGrid1.Size = new global::System.Drawing.Size(217, 358);
        propertyGrid1.TabIndex = 2;
        propertyGrid1.ToolbarVisible = false;
        // 
        // groupBox2
        // 
        groupBox2.Controls.Add(tableLayoutPanel1);
        groupBox2.Location = new global::System.Drawing.Point(8, 68);
        groupBox2.Name = "groupBox2";
        groupBox2.Padding = new global::System.Windows.Forms.Padding(6);
        groupBox2.Size = new global::System.Drawing.Size(216, 113);
        groupBox2.TabIndex = 3;
        groupBox2.TabStop = false;
        groupBox2.Text = "Filter";
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 3;
        tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 3F));
        tableLayoutPanel1.Controls.Add(this.txtMinLevel, 1, 1);
        tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
        tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
        tableLayoutPanel1.Controls.Add(this.txtMinLogger, 1, 0);
        tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
        tableLayoutPanel1.Controls.Add(this.txtMinMessage, 1, 2);
        tableLayoutPanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new global::System.Drawing.Point(6, 19);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 5;
        tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
        tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
        tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
        tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
        tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanel1.Size = new global::System.Drawing.Size(204, 88);
        tableLayoutPanel1.TabIndex = 0;
        // 
        // txtMinLevel
        // 
        this.txtMinLevel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right)));
        this.txtMinLevel.Location = new global::System.Drawing.Point(59, 29);
        this.txtMinLevel.Name = "txtMinLevel";
        this.txtMinLevel.Size = new global::System.Drawing.Size(139, 20);
        this.txtMinLevel.TabIndex = 3;
        this.txtMinLevel.TextChanged += filter_TextChanged;
        // 
        // label2
        // 
        this.label2.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
        this.label2.AutoSize = true;
        this.label2.Location = new global::System.Drawing.Point(3, 32);
        this.label2.Name = "label2";
        this.label2.Size = new global::System.Drawing.Size(33, 13);
        this.label2.TabIndex = 2;
        this.label2.Text = "Level";
        // 
        // label1
        // 
        this.label1.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
        this.label1.AutoSize = true;
        this.label1.Location = new global::System.Drawing.Point(3, 6);
        this.label1.Name = "label1";
        this.label1.Size = new global::System.Drawing.Size(40, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Logger";
        // 
        // txtMinLogger
        // 
        this.txtMinLogger.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right)));
        this.txtMinLogger.Location = new global::System.Drawing.Point(59, 3);
        this.txtMinLogger.Name = "txtMinLogger";
        this.txtMinLogger.Size = new global::System.Drawing.Size(139, 20);
        this.txtMinLogger.TabIndex = 1;
        this.txtMinLogger.TextChanged += filter_TextChanged;
        // 
        // label3
        // 
        this.label3.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
        this.label3.AutoSize = true;
        this.label3.Location = new global::System.Drawing.Point(3, 58);
        this.label3.Name = "label3";
        this.label3.Size = new global::System.Drawing.Size(50, 13);
        this.label3.TabIndex = 4;
        this.label3.Text = "Message";
        // 
        // txtMinMessage
        // 
        this.txtMinMessage.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right)));
        this.txtMinMessage.Location = new global::System.Drawing.Point(59, 55);
        this.txtMinMessage.Name = "txtMinMessage";
        this.txtMinMessage.Size = new global::System.Drawing.Size(139, 20);
        this.txtMinMessage.TabIndex = 6;
        this.txtMinMessage.TextChanged += filter_TextChanged;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(groupBox1);
        this.panel1.Controls.Add(propertyGrid1);
        this.panel1.Controls.Add(groupBox2);
        this.panel1.Dock = global::System.Windows.Forms.DockStyle.Right;
        this.panel1.Location = new global::System.Drawing.Point(819, 6);
        this.panel1.Name = "panel1";
        this.panel1.Size = new global::System.Drawing.Size(227, 545);
        this.panel1.TabIndex = 4;
        // 
        // LogWindow
        // 
        this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new global::System.Drawing.Size(1052, 557);
        this.Controls.Add(listView1);
        this.Controls.Add(this.panel1);
        this.Name = "LogWindow";
        this.Padding = new global::System.Windows.Forms.Padding(6);
        this.Text = "Ixtador.NET LogWindow";
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        groupBox2.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}

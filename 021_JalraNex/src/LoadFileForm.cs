/*
 * Builds an ordered list of jobs for batch offline marking and passes it to
 * ManyOutMachineMarkForm. Two radio-style check boxes pick the source. With checkBoxX_hsd checked,
 * the source is the open CAD documents copied from the main form into m_DocList. With
 * checkBoxX_Bin checked, it is the full paths of .bin files picked in a file dialog, kept in
 * udmList. refreshListView redraws listViewEx1 from whichever list is active, and the up, down and
 * remove buttons edit that list by matching the selected item's text before redrawing. OK runs
 * device and document checks and then hands the active list to the batch form.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JalraNex
{
    public partial class LoadFileForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Holds full paths while the list view shows only file names, so moves and removals
        /// rebuild each path from textBoxX_Path plus the item text to find the entry.
        /// </summary>
        List<string> udmList = new List<string>();
        /// <summary>
        /// A separate list filled from the main form's list, so reordering or removing entries here
        /// leaves the main form's own list unchanged.
        /// </summary>
        List<frmCadDoc> m_DocList = new List<frmCadDoc>();
        /// <summary>
        /// Leaves both lists empty and currentDoc null, so OK does nothing on a form built this
        /// way.
        /// </summary>
        public LoadFileForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaced by the caller's instance in the two-argument constructor; the OK and SD-file
        /// buttons both work through this field.
        /// </summary>
        private HM_CSComm.clsDeviceManager m_clsDeviceManager = new HM_CSComm.clsDeviceManager();
        /// <summary>
        /// OK runs its checks only when this is non-null.
        /// </summary>
        private frmCadDoc currentDoc = null;

        public LoadFileForm(frmMain _doc)
        {
            InitializeComponent();

            // Starts in file mode, with the Load button enabled to match.
            checkBoxX_Bin.Checked = true;
            buttonX_LoadFile.Enabled = true;

            m_DocList = new List<frmCadDoc>();
            // Copies entries one by one into the form's own list.
            for (int i = 0; i < _doc.GetDocmomentList().Count; i++)
            {
                m_DocList.Add(_doc.GetDocmomentList()[i]);
            }
            // In file mode udmList is still empty here, so the view starts empty.
            refreshListView();
            currentDoc = _doc.GetCurrentDoc();

            this.CenterToScreen();


        }

        /// <summary>
        /// Same setup as the one-argument constructor, but register access and the batch form use
        /// the caller's device manager.
        /// </summary>
        public LoadFileForm(frmMain _doc,HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            InitializeComponent();

            m_clsDeviceManager = _clsDeviceManager;

            checkBoxX_Bin.Checked = true;
            buttonX_LoadFile.Enabled = true;

            m_DocList = new List<frmCadDoc>();
            for (int i = 0; i < _doc.GetDocmomentList().Count; i++)
            {
                m_DocList.Add(_doc.GetDocmomentList()[i]);
            }
            refreshListView();
            currentDoc = _doc.GetCurrentDoc();
            this.CenterToScreen();
        }

        private void buttonX_LoadFile_Click(object sender, EventArgs e)
        {
            LoadUDMFile();
        }

        /// <summary>
        /// Each successful pick replaces the whole file list rather than adding to it; cancelling
        /// the dialog leaves the list as it was.
        /// </summary>
        private void LoadUDMFile()
        {
            try
            {
                OpenFileDialog openDlg = new OpenFileDialog();
                openDlg.Multiselect = true;
                openDlg.DefaultExt = ".bin";
                openDlg.Title = "Load UMD File";
                openDlg.Filter = "frame files (*.bin)|*.bin";

                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    // The path is taken from the first file only and stored in textBoxX_Path, then
                    // prefixed to every safe file name; moveUp, moveDown and reMove later rebuild
                    // paths from this same text.
                    string pathName = System.IO.Path.GetDirectoryName(openDlg.FileNames[0]) + "\\";
                    textBoxX_Path.Text = pathName;
                    this.listViewEx1.Items.Clear();
                    this.udmList.Clear();
                    for (int i = 0; i < openDlg.SafeFileNames.Count<string>(); i++)
                    {
                        this.udmList.Add(pathName + openDlg.SafeFileNames[i]);
                        this.listViewEx1.Items.Add(openDlg.SafeFileNames[i]);
                    }
                    if (listViewEx1.Items.Count > 0)
                    {
                        listViewEx1.Items[0].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while showing the dialog or filling the list is reported in a
                // message box instead of being rethrown.
                MessageBox.Show("Exception:" + ex.ToString(), "Load error:");
            }
        }

        /// <summary>
        /// isSend becomes true on any failed check, and the batch dialog opens only if it stays
        /// false. Each failed check shows its own message, so the area warning and a list warning
        /// can both appear.
        /// </summary>
        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            int outMachineMode = OutMachineMode();
            bool isSend = false;
            //批量打标前的检测
            if (currentDoc != null)
            {

                ManyOutMachineMarkForm manyForm = new ManyOutMachineMarkForm();
                // The checks run only when setDevicemange returns 0; on any other result the batch
                // form is just disposed.
                if (manyForm.setDevicemange(ref m_clsDeviceManager) == 0)
                {
                    if (!currentDoc.MarkInValidArea())
                    {
                        MessageBox.Show(EvdeVioResource._77);
                        isSend = true;
                    }

                    // Mode 0 requires the current document to have mark entities and m_DocList to
                    // be non-empty; mode 1 passes the udmList paths instead.
                    if (outMachineMode == 0)//硬盘卡脱机
                    {
                        if (currentDoc.GetMarkEntityCount() == 0)
                        {
                            MessageBox.Show(EvdeVioResource._8);
                            isSend = true;
                        }
                        else
                        {
                            List<frmCadDoc> list = GetDocList();
                            if (list == null || list.Count == 0)
                            {
                                MessageBox.Show(EvdeVioResource._8);
                                isSend = true;
                            }
                            else
                            {
                                manyForm.setFileList(list);
                            }
                        }
                    }
                    else//U盘卡脱机
                    {
                        List<string> list = GetFileList();
                        if (list == null || list.Count == 0)
                        {
                            MessageBox.Show(EvdeVioResource._8);
                            isSend = true;
                        }
                        else
                        {
                            manyForm.setFileList(list);
                        }
                    }
                    if (!isSend)
                        manyForm.ShowDialog();
                }
                // Runs whether or not the dialog was shown.
                manyForm.Dispose();
            }
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Acts only when this box becomes checked. The Load button is disabled because in this
        /// mode the list comes from the main form's documents.
        /// </summary>
        private void checkBoxX_hsd_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_hsd.Checked)
            {
                buttonX_LoadFile.Enabled = false;
                refreshListView();
            }
        }

        /// <summary>
        /// Acts only when this box becomes checked; it re-enables loading and shows udmList again.
        /// </summary>
        private void checkBoxX_Bin_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Bin.Checked)
            {
                buttonX_LoadFile.Enabled = true;
                refreshListView();
            }
        }

        private void button_up_Click(object sender, EventArgs e)
        {
            this.moveUp();
        }

        private void button_down_Click(object sender, EventArgs e)
        {
            this.moveDown();
        }

        private void button_reMove_Click(object sender, EventArgs e)
        {
            this.reMove();
        }

        /// <summary>
        /// Searches from index 1, so the top entry is never matched and stays in place. With the
        /// list [A,B,C] and B selected, B is removed from index 1 and inserted at 0, giving
        /// [B,A,C]. Entries are matched by text, so among duplicate names the first one after the
        /// top is moved.
        /// </summary>
        private void moveUp()
        {
            String name = "";
            if (checkBoxX_hsd.Checked)
            {
                if (this.m_DocList == null || this.m_DocList.Count <= 0)
                    return;
                foreach (ListViewItem item in this.listViewEx1.SelectedItems)
                {
                    name = item.Text;
                    for (int i = 1; i < this.m_DocList.Count; i++)
                    {
                        if (this.m_DocList[i].Doc_Name == item.Text)
                        {
                            frmCadDoc temp = this.m_DocList[i];
                            this.m_DocList.RemoveAt(i);
                            this.m_DocList.Insert(i - 1, temp);
                            break;
                        }
                    }
                }

            }
            else
            {
                if (this.udmList == null || this.udmList.Count == 0)
                    return;
                foreach (ListViewItem item in this.listViewEx1.SelectedItems)
                {
                    name = item.Text;
                    for (int i = 1; i < this.udmList.Count; i++)
                    {
                        if (this.udmList[i] == this.textBoxX_Path.Text.ToString() + item.Text)
                        {
                            string temp = this.udmList[i];
                            this.udmList.RemoveAt(i);
                            this.udmList.Insert(i - 1, temp);
                            break;
                        }
                    }
                }

            }
            this.listViewEx1.Clear();
            this.refreshListView();
            // refreshListView selects the first item, so the moved entry is looked up again by the
            // name saved above and selected.
            setListViewItem(name);
        }

        /// <summary>
        /// The loop stops before the last index, so the bottom entry never moves. With the list
        /// [A,B,C] and B selected, B is removed from index 1 and inserted at 2, giving [A,C,B].
        /// </summary>
        private void moveDown()
        {
            String name = "";
            if (checkBoxX_hsd.Checked)
            {
                if (this.m_DocList == null || this.m_DocList.Count <= 0)
                    return;
                foreach (ListViewItem item in this.listViewEx1.SelectedItems)
                {
                    name = item.Text;
                    for (int i = 0; i < this.m_DocList.Count - 1; i++)
                    {
                        if (this.m_DocList[i].Doc_Name == item.Text)
                        {
                            frmCadDoc temp = this.m_DocList[i];
                            this.m_DocList.RemoveAt(i);
                            this.m_DocList.Insert(i + 1, temp);
                            break;
                        }
                    }
                }

            }
            else
            {
                if (this.udmList == null || this.udmList.Count == 0)
                    return;
                foreach (ListViewItem item in this.listViewEx1.SelectedItems)
                {
                    name = item.Text;
                    for (int i = 0; i < this.udmList.Count - 1; i++)
                    {
                        if (this.udmList[i] == this.textBoxX_Path.Text.ToString() + item.Text)
                        {
                            string temp = this.udmList[i];
                            this.udmList.RemoveAt(i);
                            this.udmList.Insert(i + 1, temp);
                            break;
                        }
                    }
                }

            }
            this.listViewEx1.Clear();
            this.refreshListView();
            setListViewItem(name);
        }

        /// <summary>
        /// Removes only the first entry whose text or rebuilt path matches; after the redraw, the
        /// selection falls back to the first item.
        /// </summary>
        private void reMove()
        {
            if (checkBoxX_hsd.Checked)
            {
                if (this.m_DocList == null || this.m_DocList.Count <= 0)
                    return;
                foreach (ListViewItem item in this.listViewEx1.SelectedItems)
                {
                    for (int i = 0; i < this.m_DocList.Count; i++)
                    {
                        if (this.m_DocList[i].Doc_Name == item.Text)
                        {
                            this.m_DocList.RemoveAt(i);
                            break;
                        }
                    }
                }

            }
            else
            {
                if (this.udmList == null || this.udmList.Count == 0)
                    return;
                foreach (ListViewItem item in this.listViewEx1.SelectedItems)
                {
                    for (int i = 0; i < this.udmList.Count; i++)
                    {
                        if (this.udmList[i] == this.textBoxX_Path.Text.ToString() + item.Text)
                        {
                            this.udmList.RemoveAt(i);
                            break;
                        }
                    }
                }

            }
            this.listViewEx1.Clear();
            this.refreshListView();

        }

        /// <summary>
        /// Document mode shows each Doc_Name. File mode shows the last segment after splitting on
        /// backslash, so a stored path such as C:\jobs\a.bin shows as a.bin. If neither box is
        /// checked, the view stays empty.
        /// </summary>
        private void refreshListView()
        {
            this.listViewEx1.Clear();
            if (checkBoxX_hsd.Checked)
            {
                if (this.m_DocList == null || this.m_DocList.Count <= 0)
                    return;
                this.listViewEx1.Clear();
                foreach (frmCadDoc doc in this.m_DocList)
                {
                    ListViewItem local_item = new ListViewItem();
                    this.listViewEx1.BeginUpdate();
                    local_item.Text = doc.Doc_Name;
                    this.listViewEx1.Items.Add(local_item);
                    this.listViewEx1.EndUpdate();
                }
            }
            else if (checkBoxX_Bin.Checked)
            {
                if (this.udmList == null || this.udmList.Count == 0)
                    return;
                for (int i = 0; i < this.udmList.Count; i++)
                {
                    String temp = this.udmList[i];
                    String[] memberPath = temp.Split('\\');
                    this.listViewEx1.Items.Add(memberPath[memberPath.Count<string>() - 1]);
                }

            }

            // Keeps one item selected after any redraw so the move and remove buttons have a
            // target.
            if (listViewEx1.Items.Count > 0)
            {
                listViewEx1.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Selects every item whose text equals name; an empty name matches no item unless an item
        /// has empty text.
        /// </summary>
        private void setListViewItem(String name)
        {
            foreach (ListViewItem item in this.listViewEx1.Items)
            {
                if (name == item.Text)
                {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Returns 0 for document mode and 1 otherwise; buttonX_OK_Click uses this to choose which
        /// list to send.
        /// </summary>
        public int OutMachineMode()
        {
            if (this.checkBoxX_hsd.Checked)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Returns the form's live list rather than a copy, so callers that change it also change
        /// this form's state.
        /// </summary>
        public List<string> GetFileList()
        {
            return udmList;
        }

        public List<frmCadDoc> GetDocList()
        {
            return m_DocList;
        }

        /// <summary>
        /// Reads one register into nOffline and writes 1 to another register in both branches, then
        /// reads a count from a register that depends on nOffline.
        /// </summary>
        private void buttonX_ReadSDFile_Click(object sender, EventArgs e)
        {
            int nOffline = 0;
            m_clsDeviceManager.RegRead_Int32(0x1fe10650, ref nOffline);

            if (nOffline == 0)
            {
                m_clsDeviceManager.RegWrite_Int32(0x1fe10664, 1);
                int nFile = 0;
                m_clsDeviceManager.RegRead_Int32(0x1fe100e0, ref nFile);
                // In this branch the text box shows 1 when the value read exceeds 256 and 0
                // otherwise, not the value itself.
                if (nFile > 256)
                {
                    textBoxX_SDFileNums.Text = 1.ToString();

                }
                else
                {
                    textBoxX_SDFileNums.Text = 0.ToString();

                }
            }
            else
            {
                m_clsDeviceManager.RegWrite_Int32(0x1fe10664, 1);
                int nFile = 0;
                m_clsDeviceManager.RegRead_Int32(0x1fe10668, ref nFile);
                // In this branch the value read is shown unchanged.
                textBoxX_SDFileNums.Text = nFile.ToString();

            }

        }


    }
}

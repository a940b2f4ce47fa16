/*
 * Runs a modal dialog that edits a BarcodeAdvPar: the split-string, mark-self and fixed-width
 * flags, a text width, and a list of AdvancePar entries. Each control's change handler writes
 * straight into m_barcodeAdvPar, so the object already holds every edit when OK or Cancel only
 * sets DialogResult and closes. Entries are added or edited through a child AdvancePara dialog.
 * Every change is applied to advParList and listBox_TextView at the same index, so the list and
 * the listbox always line up.
 */
using System;
using System.Windows.Forms;

using DrataTix;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    public partial class BarcodeAdvance : Form
    {
        /// <summary>
        /// The object the caller reads after the dialog closes; all handlers below write into it.
        /// </summary>
        public BarcodeAdvPar m_barcodeAdvPar;
        public BarcodeAdvance(BarcodeAdvPar barcodeAdvPar)
        {
            InitializeComponent();
            InitializeControls(barcodeAdvPar);
            m_barcodeAdvPar = barcodeAdvPar;
        }

        /// <summary>
        /// Copies the stored values into the controls and adds one listbox line per advParList
        /// entry, in list order, so that listbox index i shows list entry i.
        /// </summary>
        private void InitializeControls(BarcodeAdvPar barcodeAdvPar)
        {
            checkBoxX_SplitStr.Checked = barcodeAdvPar.splitStrEnable;
            checkBoxX_MarkSelf.Checked = barcodeAdvPar.markSelfEnable;
            checkBoxX_FixedTextWidth.Checked = barcodeAdvPar.fixedTextWidth;
            numericTextBox_TextWidth.Text = barcodeAdvPar.textWidth.ToString();
            foreach(AdvancePar adv in barcodeAdvPar.advParList)
            {
                listBox_TextView.Items.Add(SetItemStr(adv));
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The designer starts mark-self, add, delete, modify and the listbox disabled, so this
        /// handler is what enables them. That includes the case where InitializeControls restores a
        /// checked state.
        /// </summary>
        private void checkBoxX_SplitStr_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_SplitStr.Checked)
            {
                m_barcodeAdvPar.splitStrEnable = true;
                checkBoxX_MarkSelf.Enabled = true;
                buttonX_Add.Enabled = true;
                buttonX_Del.Enabled = true;
                buttonX_Modify.Enabled = true;
                listBox_TextView.Enabled = true;
            }
            else
            {
                m_barcodeAdvPar.splitStrEnable = false;
                checkBoxX_MarkSelf.Enabled = false;
                buttonX_Add.Enabled = false;
                buttonX_Del.Enabled = false;
                buttonX_Modify.Enabled = false;
                listBox_TextView.Enabled = false;
            }
        }

        private void checkBoxX_MarkSelf_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_MarkSelf.Checked)
            {
                m_barcodeAdvPar.markSelfEnable = true;
            }
            else
            {
                m_barcodeAdvPar.markSelfEnable = false;
            }
        }

        private void checkBoxX_FixedTextWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_FixedTextWidth.Checked)
            {
                m_barcodeAdvPar.fixedTextWidth = true;
            }
            else
            {
                m_barcodeAdvPar.fixedTextWidth = false;
            }
        }

        /// <summary>
        /// Only text that parses as an int is stored; empty or partial text leaves textWidth at its
        /// last valid value. For example, typing "12" stores 12, and clearing the box keeps 12.
        /// </summary>
        private void numericTextBox_TextWidth_TextChanged(object sender, EventArgs e)
        {
            int textWidth;
            if (int.TryParse(numericTextBox_TextWidth.Text, out textWidth))
            {
                m_barcodeAdvPar.textWidth = textWidth;
            }
        }

        /// <summary>
        /// A new entry is built from the AdvancePara dialog's strLen, strPos and strUid and
        /// appended to both the list and the listbox. A cancelled dialog changes nothing.
        /// </summary>
        private void buttonX_Add_Click(object sender, EventArgs e)
        {
            AdvancePara advPara = new AdvancePara();
            if (advPara.ShowDialog() == DialogResult.OK)
            {
                AdvancePar par = default(AdvancePar);
                par.strLen = advPara.strLen;
                par.strPos = advPara.strPos;
                par.strUid = advPara.strUid;
                m_barcodeAdvPar.advParList.Add(par);
                listBox_TextView.Items.Add(SetItemStr(par));
            }
        }

        /// <summary>
        /// With no selection (index -1) nothing happens. Otherwise the loop removes the entry whose
        /// index equals the selection from both collections. Later iterations cannot match again,
        /// so exactly one entry is removed.
        /// </summary>
        private void buttonX_Del_Click(object sender, EventArgs e)
        {
            int nSel = listBox_TextView.SelectedIndex;
            if (nSel < 0)
            {
            }
            else
            {
                for (int i = 0; i < m_barcodeAdvPar.advParList.Count; i++)
                {
                    if (nSel == i)
                    {
                        m_barcodeAdvPar.advParList.RemoveAt(i);
                        listBox_TextView.Items.RemoveAt(nSel);
                    }
                }
            }
        }

        /// <summary>
        /// Opens AdvancePara prefilled with the selected entry. On OK, it rebuilds the entry and
        /// replaces it by removing and inserting at the same index in both collections, which keeps
        /// their order aligned. A cancelled edit leaves the entry untouched.
        /// </summary>
        private void buttonX_Modify_Click(object sender, EventArgs e)
        {
            int nSel = listBox_TextView.SelectedIndex;
            if (nSel < 0)
            {
            }
            else
            {
                for (int i = 0; i < m_barcodeAdvPar.advParList.Count; i++)
                {
                    if (nSel == i)
                    {
                        AdvancePara advPara = new AdvancePara(m_barcodeAdvPar.advParList[i]);
                        if (advPara.ShowDialog() == DialogResult.OK)
                        {
                            AdvancePar par = default(AdvancePar);
                            par.strLen = advPara.strLen;
                            par.strPos = advPara.strPos;
                            par.strUid = advPara.strUid;
                            m_barcodeAdvPar.advParList.RemoveAt(i);
                            m_barcodeAdvPar.advParList.Insert(i, par);
                            listBox_TextView.Items.RemoveAt(nSel);
                            listBox_TextView.Items.Insert(nSel, SetItemStr(par));
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the listbox caption for an entry; for example, strPos 3, strLen 5 and strUid 7
        /// give "POS=3 LEN=5 ID=7".
        /// </summary>
        private string SetItemStr(AdvancePar adv)
        {
            return "POS=" + adv.strPos.ToString() + " LEN=" + adv.strLen.ToString() + " ID=" + adv.strUid.ToString();
        }

        /// <summary>
        /// Performs the same edit-in-place steps as buttonX_Modify_Click for the selected entry.
        /// </summary>
        private void listBox_TextView_DoubleClick(object sender, EventArgs e)
        {
            int nSel = listBox_TextView.SelectedIndex;
            if (nSel < 0)
            {
            }
            else
            {
                for (int i = 0; i < m_barcodeAdvPar.advParList.Count; i++)
                {
                    if (nSel == i)
                    {
                        AdvancePara advPara = new AdvancePara(m_barcodeAdvPar.advParList[i]);
                        if (advPara.ShowDialog() == DialogResult.OK)
                        {
                            AdvancePar par = default(AdvancePar);
                            par.strLen = advPara.strLen;
                            par.strPos = advPara.strPos;
                            par.strUid = advPara.strUid;
                            m_barcodeAdvPar.advParList.RemoveAt(i);
                            m_barcodeAdvPar.advParList.Insert(i, par);
                            listBox_TextView.Items.RemoveAt(nSel);
                            listBox_TextView.Items.Insert(nSel, SetItemStr(par));
                            return;
                        }
                    }
                }
            }
        }
    }

}

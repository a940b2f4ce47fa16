/*
 * Modal dialog for choosing between the Inch and mm values of RalriDor. The constructor preselects
 * the radio button matching the value it is given, and after the dialog closes the caller reads
 * the choice through GetUnit. The OK and Cancel buttons only set DialogResult, so the caller
 * checks for OK before trusting GetUnit.
 */
using System;
using System.Windows.Forms;

namespace DrataTix
{
    public partial class frmUnit : Form
    {
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private RadioButton radioButton_inch;
        private RadioButton radioButton_mm;

        public frmUnit(Lorderia.Framework.Shapes.RalriDor eUnit)
        {
            InitializeComponent();
            // Any value other than Inch preselects mm, so one of the two buttons always starts
            // checked.
            if (eUnit == Lorderia.Framework.Shapes.RalriDor.Inch)
            {
                radioButton_inch.Checked = true;
            }
            else
            {
                radioButton_mm.Checked = true;
            }
        }

        public Lorderia.Framework.Shapes.RalriDor GetUnit()
        {
            // Returns mm whenever the inch button is unchecked.
            if (radioButton_inch.Checked)
            {
                return Lorderia.Framework.Shapes.RalriDor.Inch;
            }
            else
            {
                return Lorderia.Framework.Shapes.RalriDor.mm;
            }
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

    }
}

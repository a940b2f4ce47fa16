/*
 * Edits a text list of gray-level ranges. Each keystroke is checked with
 * TryParseNonSelectedRegions, and an error is shown beside the title if the text does not parse.
 * UpdateObject stores the text only if it parses and then rewrites the box from the stored value,
 * so invalid text reverts to the last accepted string.
 */
using System;
using System.Windows.Forms;

namespace DrataTix.RasterImageEnergyProfileEditor
{
    public partial class NonMarkingGrayLevelSelector : UserControl
    {
        private string selectedRanges;

        public NonMarkingGrayLevelSelector()
        {
            InitializeComponent();
        }

        public void SetData(string selectedRegions)
        {
            this.selectedRanges = selectedRegions;
            UpdateUI();

        }

        private void txtSelectedRanges_TextChanged(object sender, EventArgs e)
        {
            int[] data;

            // Clearing first removes the error as soon as the text becomes valid again. The parsed
            // values are discarded.
            errNonMarkingLevels.Clear();
            if(!PixelEnergyProfileEditingHelper.TryParseNonSelectedRegions(txtSelectedRanges.Text, out data))
            {
                errNonMarkingLevels.SetError(lblTitle, "InvalidRange");
            }
        }

        public void UpdateObject()
        {
            int[] data;
            if(PixelEnergyProfileEditingHelper.TryParseNonSelectedRegions(txtSelectedRanges.Text, out data))
            {
                selectedRanges = txtSelectedRanges.Text;
            }
            UpdateUI();
        }

        public void UpdateUI()
        {
            // Setting Text raises TextChanged, so the stored value is checked again.
            txtSelectedRanges.Text = selectedRanges;
        }

        public string SelectedRanges
        {
            get { return selectedRanges; }
            // Sets the stored string without refreshing the box; call UpdateUI to show it.
            set { selectedRanges = value; }
        }
    }
}

/*
 * Lets the user pick one layer: each layer becomes a combo item showing its name and a 12×12
 * swatch of its color. Load preselects the first item, and OK or Cancel sets DialogResult and
 * closes the form so the caller can then read getlayername.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaTia.form
{
    public partial class LaserParameterSet : DevComponents.DotNetBar.Office2007Form
    {
        public List<Lorderia.Framework.Shapes.LorderiaLayer> layerlist = new List<Lorderia.Framework.Shapes.LorderiaLayer>();
         
        public LaserParameterSet(List<Lorderia.Framework.Shapes.LorderiaLayer> layerlist)
        {
            InitializeComponent();
            foreach (Lorderia.Framework.Shapes.LorderiaLayer lay in layerlist)
            {
                DevComponents.Editors.ComboItem item = new DevComponents.Editors.ComboItem();
                item.Text = lay.LayerName;
                 
                // Filled pixel by pixel, so the swatch is a solid 12×12 block of the layer's
                // color.
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(12, 12);
                for (int i = 0;i<12;i++)
                {
                    for (int j = 0; j < 12; j++ )
                    {
                        image.SetPixel(i, j, lay.ColorRGB);
                    }
                }
                item.Image = image; 
                comboBoxEx1_LayerSetting.Items.Add(item);
            }
        }

        private void comboBoxEx1_LayerSetting_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void LaserParameterSet_Load(object sender, EventArgs e)
        {
            if (comboBoxEx1_LayerSetting.Items.Count > 0)
            {
                // Preselecting index 0 means pressing OK without choosing still yields the first
                // layer's name; an empty list leaves nothing selected.
                comboBoxEx1_LayerSetting.SelectedIndex = 0;
            }
            comboBoxEx1_LayerSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }

        public string getlayername()
        {
            // Text of the selected item, which the constructor set to the layer name.
            return this.comboBoxEx1_LayerSetting.Text;
        }

        private void buttonX1_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void buttonX2_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}

/*
 * Dialog that lets the user pick one of the given layers from a drop-down list, with each entry
 * showing the layer name beside a swatch of its color. The constructor fills the list and Load
 * selects the first entry. After OK, the caller reads the chosen name with getlayername;
 * ShowLayerName only sets a separate label.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Resources;
using Lorderia.Framework.Shapes;
using System.Drawing;

namespace OblaTia.form
{
    /// <summary>
    /// 名称：新建图层名
    /// 功能：实现有输入新建图层名
    /// </summary>
    public partial class LayerSetting : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        ///图层列表
        /// </summary>
        public System.Collections.Generic.List<LorderiaLayer> layerlist = new System.Collections.Generic.List<LorderiaLayer>();

        public LayerSetting(System.Collections.Generic.List<LorderiaLayer> layerlist)
        {
            this.InitializeComponent();
            foreach (LorderiaLayer e in layerlist)
            {
                DevComponents.Editors.ComboItem et = new DevComponents.Editors.ComboItem();
                et.Text = e.LayerName;
                // Builds a 12×12 bitmap and sets all 144 pixels to the layer color, giving a solid
                // swatch for the combo item.
                Image im = new Bitmap(12, 12);
                for (int i = 0; i < 12; i++)
                {
                    for (int j = 0; j < 12; j++)
                    {
                        ((Bitmap)im).SetPixel(i, j, e.ColorRGB);
                    }
                }
                et.Image = im;
                this.comboBoxEx1_LayerSetting.Items.Add(et);
            }


        }

        private void LayerSetting_Load(object sender, EventArgs e)
        {
            // Setting index 0 throws ArgumentOutOfRangeException when the dialog was built from an
            // empty layer list, so it is only set when there are items.
            if (this.comboBoxEx1_LayerSetting.Items.Count > 0)
                this.comboBoxEx1_LayerSetting.SelectedIndex = 0;
            // DropDownList stops free text entry, so getlayername returns the text of a listed
            // layer rather than typed input.
            this.comboBoxEx1_LayerSetting.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void comboBoxEx1_LayerSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 取得图层名
        /// </summary>
        /// <returns></returns>
        public string getlayername()
        {
            return  this.comboBoxEx1_LayerSetting.Text;
        }

        /// <summary>
        /// Setting DialogResult before Close lets a caller of ShowDialog see OK and then read
        /// getlayername; the Cancel button does the same with Cancel.
        /// </summary>
        private void buttonX1_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonX2_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            
        }

        /// <summary>
        /// 显示当前选择的层名
        /// </summary>
        /// <param name="name"></param>
        public void ShowLayerName(string name)
        {
            this.labelX2.Text = name;
        }
    }
}

/*
 * Provides a dialog for renaming and recolouring a list of LorderiaLayer objects. The constructor
 * copies each layer into a LayerData working entry that holds its original name, an editable name
 * and its colour. It also fills the list view with the layer names. Picking a list item loads the
 * matching entry into the name and colour boxes, and edits change only that entry. The caller's
 * layers change only when OK is pressed, which matches entries to layers by their original names.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Lorderia.Framework.Shapes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace OblaTia.form
{
    public class LayerProperty : Office2007Form
    {
        private IContainer components = null;
        /// <summary>
        /// The working entry that the name and colour boxes edit. It is set by the constructor and
        /// by list selection.
        /// </summary>
        private LayerData m_CurrectLayer = null;
        /// <summary>
        /// Holds one working entry per caller layer, in the caller's order. The list view sorts its
        /// items in ascending order, so list indices don't line up with this list.
        /// </summary>
        private List<LayerData> m_LayerList = new List<LayerData>();
        private PanelEx panelEx1;
        private CheckBoxX checkBoxX_NotSelectable;
        private CheckBoxX checkBoxX_locked;
        private CheckBoxX checkBoxX_hidden;
        private LabelX labelX_Not_Selectable;
        private LabelX labelX_Locked;
        private LabelX labelX_Hidden;
        private TextBoxX textBoxX_LayerName;
        private LabelX labelX_LayerName;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Cancel;
        private ListViewEx listViewEx_Layer;
        private TextBoxX textBoxX_showColor;
        private ButtonX buttonSelectColor;
        /// <summary>
        /// The caller's layer list, which OK updates in place.
        /// </summary>
        private List<LorderiaLayer> m_saveLayerList = null;
        /// <summary>
        /// False while the selection handler fills the name box, so the TextChanged handler doesn't
        /// treat that as a rename.
        /// </summary>
        private bool m_userChange = true;

        public LayerProperty(List<LorderiaLayer> layerlist, LorderiaLayer m_currectLayer)
        {
            this.InitializeComponent();
            this.m_saveLayerList = layerlist;
            this.listViewEx_Layer.BeginUpdate();
            foreach (LorderiaLayer layer in layerlist)
            {
                LayerData layerData = new LayerData();
                this.listViewEx_Layer.Items.Add(layer.LayerName);
                layerData.m_stName = layer.LayerName;
                layerData.m_stChangeName = layer.LayerName;
                layerData.m_cColor = layer.ColorRGB;
                this.m_LayerList.Add(layerData);
            }
            this.listViewEx_Layer.EndUpdate();
            for (int index = 0; index < this.listViewEx_Layer.Items.Count; ++index)
            {
                // At this point the list view text holds the original names, so this compares
                // against them. The loop only finds the item to select and focus.
                if (m_currectLayer.LayerName == this.listViewEx_Layer.Items[index].Text)
                {
                    // Find returns the first entry with that name, so if names repeat, the first
                    // one becomes current.
                    this.m_CurrectLayer = this.m_LayerList.Find(layer => layer.m_stName == m_currectLayer.LayerName);
                    this.textBoxX_LayerName.Text = m_currectLayer.LayerName;
                    this.textBoxX_showColor.BackColor = m_currectLayer.ColorRGB;
                    this.listViewEx_Layer.Items[index].Selected = true;
                    this.listViewEx_Layer.Items[index].Focused = true;
                    break;
                }
            }
            this.CenterToParent();
        }

        private void listViewEx_Layer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.m_userChange = false;
                if (this.listViewEx_Layer.SelectedItems.Count > 0)
                {
                    int selectedIndex = this.listViewEx_Layer.SelectedItems[0].Index;
                    foreach (LayerData layer in this.m_LayerList)
                    {
                        // Matches on the edited name, because after a rename the list shows edited
                        // names. With no break, the last matching entry wins if names repeat.
                        if (layer.m_stChangeName == this.listViewEx_Layer.Items[selectedIndex].SubItems[0].Text)
                        {
                            this.m_CurrectLayer = layer;
                            this.textBoxX_LayerName.Text = this.m_CurrectLayer.m_stChangeName;
                            this.textBoxX_showColor.BackColor = this.m_CurrectLayer.m_cColor;
                        }
                    }
                }
                this.m_userChange = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void textBoxX_LayerName_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_userChange || this.textBoxX_LayerName == null)
                return;
            this.m_CurrectLayer.m_stChangeName = this.textBoxX_LayerName.Text;
            // Rebuilds the whole list from the edited names so the renamed item shows its new text
            // in sorted order. No item is selected after the rebuild, but the current entry stays
            // the one being edited.
            this.listViewEx_Layer.Items.Clear();
            for (int index = 0; index < this.m_LayerList.Count; ++index)
                this.listViewEx_Layer.Items.Add(this.m_LayerList[index].m_stChangeName);
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            foreach (LorderiaLayer saveLayer in this.m_saveLayerList)
            {
                foreach (LayerData layer in this.m_LayerList)
                {
                    // Keys on the original name, which stays fixed while the dialog is open, so a
                    // renamed entry still finds its layer. Layers with no matching entry keep
                    // their values.
                    if (layer.m_stName == saveLayer.LayerName)
                    {
                        saveLayer.LayerName = layer.m_stChangeName;
                        saveLayer.ColorRGB = layer.m_cColor;
                        break;
                    }
                }
            }
            this.Close();
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel discards the working entries, because nothing has been copied back to the
            // layers.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonSelectColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the current working entry changes here. The layer itself is updated on OK.
                this.m_CurrectLayer.m_cColor = colorDialog.Color;
                this.textBoxX_showColor.BackColor = colorDialog.Color;
            }
            colorDialog.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OblaTia.form.LayerProperty));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.textBoxX_showColor = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonSelectColor = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX_NotSelectable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_locked = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_hidden = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX_Not_Selectable = new DevComponents.DotNetBar.LabelX();
            this.labelX_Locked = new DevComponents.DotNetBar.LabelX();
            this.labelX_Hidden = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_LayerName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_LayerName = new DevComponents.DotNetBar.LabelX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.listViewEx_Layer = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.textBoxX_showColor);
            this.panelEx1.Controls.Add(this.buttonSelectColor);
            this.panelEx1.Controls.Add(this.checkBoxX_NotSelectable);
            this.panelEx1.Controls.Add(this.checkBoxX_locked);
            this.panelEx1.Controls.Add(this.checkBoxX_hidden);
            this.panelEx1.Controls.Add(this.labelX_Not_Selectable);
            this.panelEx1.Controls.Add(this.labelX_Locked);
            this.panelEx1.Controls.Add(this.labelX_Hidden);
            this.panelEx1.Controls.Add(this.textBoxX_LayerName);
            this.panelEx1.Controls.Add(this.labelX_LayerName);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // textBoxX_showColor
            // 
            resources.ApplyResources(this.textBoxX_showColor, "textBoxX_showColor");
            this.textBoxX_showColor.BackColor = System.Drawing.Color.Black;
            this.textBoxX_showColor.Border.Class = "ListViewBorder";
            this.textBoxX_showColor.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_showColor.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_showColor.ButtonCustom.DisplayPosition")));
            this.textBoxX_showColor.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_showColor.ButtonCustom.Image")));
            this.textBoxX_showColor.ButtonCustom.Text = resources.GetString("textBoxX_showColor.ButtonCustom.Text");
            this.textBoxX_showColor.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_showColor.ButtonCustom2.DisplayPosition")));
            this.textBoxX_showColor.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_showColor.ButtonCustom2.Image")));
            this.textBoxX_showColor.ButtonCustom2.Text = resources.GetString("textBoxX_showColor.ButtonCustom2.Text");
            this.textBoxX_showColor.Name = "textBoxX_showColor";
            this.textBoxX_showColor.ReadOnly = true;
            // 
            // buttonSelectColor
            // 
            resources.ApplyResources(this.buttonSelectColor, "buttonSelectColor");
            this.buttonSelectColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonSelectColor.Name = "buttonSelectColor";
            this.buttonSelectColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSelectColor.Click += new System.EventHandler(this.buttonSelectColor_Click);
            // 
            // checkBoxX_NotSelectable
            // 
            resources.ApplyResources(this.checkBoxX_NotSelectable, "checkBoxX_NotSelectable");
            this.checkBoxX_NotSelectable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_NotSelectable.Name = "checkBoxX_NotSelectable";
            this.checkBoxX_NotSelectable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxX_locked
            // 
            resources.ApplyResources(this.checkBoxX_locked, "checkBoxX_locked");
            this.checkBoxX_locked.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_locked.Name = "checkBoxX_locked";
            this.checkBoxX_locked.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxX_hidden
            // 
            resources.ApplyResources(this.checkBoxX_hidden, "checkBoxX_hidden");
            this.checkBoxX_hidden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_hidden.Name = "checkBoxX_hidden";
            this.checkBoxX_hidden.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX_Not_Selectable
            // 
            resources.ApplyResources(this.labelX_Not_Selectable, "labelX_Not_Selectable");
            this.labelX_Not_Selectable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Not_Selectable.Name = "labelX_Not_Selectable";
            // 
            // labelX_Locked
            // 
            resources.ApplyResources(this.labelX_Locked, "labelX_Locked");
            this.labelX_Locked.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Locked.Name = "labelX_Locked";
            // 
            // labelX_Hidden
            // 
            resources.ApplyResources(this.labelX_Hidden, "labelX_Hidden");
            this.labelX_Hidden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Hidden.Name = "labelX_Hidden";
            // 
            // textBoxX_LayerName
            // 
            resources.ApplyResources(this.textBoxX_LayerName, "textBoxX_LayerName");
            this.textBoxX_LayerName.Border.Class = "TextBoxBorder";
            this.textBoxX_LayerName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_LayerName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_LayerName.ButtonCustom.DisplayPosition")));
            this.textBoxX_LayerName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_LayerName.ButtonCustom.Image")));
            this.textBoxX_LayerName.ButtonCustom.Text = resources.GetString("textBoxX_LayerName.ButtonCustom.Text");
            this.textBoxX_LayerName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_LayerName.ButtonCustom2.DisplayPosition")));
            this.textBoxX_LayerName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_LayerName.ButtonCustom2.Image")));
            this.textBoxX_LayerName.ButtonCustom2.Text = resources.GetString("textBoxX_LayerName.ButtonCustom2.Text");
            this.textBoxX_LayerName.Name = "textBoxX_LayerName";
            this.textBoxX_LayerName.TextChanged += new System.EventHandler(this.textBoxX_LayerName_TextChanged);
            // 
            // labelX_LayerName
            // 
            resources.ApplyResources(this.labelX_LayerName, "labelX_LayerName");
            this.labelX_LayerName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_LayerName.Name = "labelX_LayerName";
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // listViewEx_Layer
            // 
            resources.ApplyResources(this.listViewEx_Layer, "listViewEx_Layer");
            this.listViewEx_Layer.Border.Class = "ListViewBorder";
            this.listViewEx_Layer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx_Layer.HideSelection = false;
            this.listViewEx_Layer.Name = "listViewEx_Layer";
            this.listViewEx_Layer.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewEx_Layer.UseCompatibleStateImageBehavior = false;
            this.listViewEx_Layer.View = System.Windows.Forms.View.List;
            this.listViewEx_Layer.SelectedIndexChanged += new System.EventHandler(this.listViewEx_Layer_SelectedIndexChanged);
            // 
            // LayerProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewEx_Layer);
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

/*
 * Edits a sphere's radius and InnerFlag, writing each change straight into m_current, which
 * GetNewShapeValue returns. SetParameterModelValue adopts a passed sphere and loads its values
 * into the controls. For any other shape type it sets the text to "30" and leaves m_current as it
 * was. IsValidateTextBoxes checks the radius box and reports a message on failure.
 */
using System;
using System.Text;

namespace FenneLin._3DDialog
{
    public class ParameterOfSphere : FenneLin.DialogForm.ParameterBaseShape3D
    {
        private System.ComponentModel.IContainer components = null;
        DevComponents.DotNetBar.LabelX labelX1;
        DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        NumericTextBox.NumericTextBox txt_SphereRadius;
        FenneLin.Shapes3D.LorderiaSphere3D m_current;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterOfSphere));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txt_SphereRadius = new NumericTextBox.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX1, resources.GetString("labelX1.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX1, ((int)(resources.GetObject("labelX1.IconPadding"))));
            this.labelX1.Name = "labelX1";

            // 
            // checkBoxX1
            // 
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            // 
            // 
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX1, resources.GetString("checkBoxX1.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX1, ((int)(resources.GetObject("checkBoxX1.IconPadding"))));
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // txt_SphereRadius
            // 
            resources.ApplyResources(this.txt_SphereRadius, "txt_SphereRadius");
            this.txt_SphereRadius.AllowEmptyText = false;
            this.txt_SphereRadius.AllowEqualToMaximumLimit = true;
            this.txt_SphereRadius.AllowEqualToMinimumLimit = false;
            this.txt_SphereRadius.AllowIntegersOnly = false;
            this.txt_SphereRadius.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_SphereRadius, resources.GetString("txt_SphereRadius.Error"));
            this.txt_SphereRadius.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_SphereRadius, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_SphereRadius.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_SphereRadius, ((int)(resources.GetObject("txt_SphereRadius.IconPadding"))));
            this.txt_SphereRadius.MaximumAllowed = 3.402823E+38F;
            this.txt_SphereRadius.MinimumAllowed = 0F;
            this.txt_SphereRadius.Name = "txt_SphereRadius";
            this.txt_SphereRadius.NegativeNotAllowed = true;
            this.txt_SphereRadius.ShowErrorMessageAtTextChange = true;
            this.txt_SphereRadius.ShowScientificNotations = false;
            this.txt_SphereRadius.ShowWatermarkText = true;
            this.txt_SphereRadius.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_SphereRadius.TextBoxValue = 1F;
            this.txt_SphereRadius.TextFormat = "g5";
            this.txt_SphereRadius.Tooltip = "";
            this.txt_SphereRadius.WatermarkText = "";
            this.txt_SphereRadius.ZeroNotAllowed = true;
            this.txt_SphereRadius.TextChanged += new System.EventHandler(this.txt_SphereRadius_TextChanged);
            // 
            // ParameterOfSphere
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_SphereRadius);
            this.Controls.Add(this.checkBoxX1);
            this.Controls.Add(this.labelX1);
             this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ParameterOfSphere";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ParameterOfSphere()
        {
            //球
            InitializeComponent();
            m_current = new FenneLin.Shapes3D.LorderiaSphere3D();
        }

        public override FenneLin.Shapes3D.LorderiaShape3D GetNewShapeValue()
        {
            return m_current;
        }

        public override void SetParameterModelValue(FenneLin.Shapes3D.LorderiaShape3D shape3D)
        {
            if (shape3D.ShapeType3D == FenneLin.Shapes3D.LorderiaShapeType3D.Sphere3D)
            {
                // The caller's sphere itself is stored, not a copy, so the edits below change that
                // object.
                this.m_current =(FenneLin.Shapes3D.LorderiaSphere3D) shape3D;
                this.txt_SphereRadius.Text = m_current.Radius.ToString();
                checkBoxX1.Checked = m_current.InnerFlag;
            }
            else
            {
                // Setting Text raises TextChanged, whose handler copies the box's value into the
                // current sphere's radius.
                this.txt_SphereRadius.Text = "30";
            }
        }
        public override bool IsValidateTextBoxes(ref string messageError)
        {
            // The rules come from the box's settings: it rejects empty text, negatives and zero,
            // and allows values up to float.MaxValue.
            bool ret = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(this.txt_SphereRadius);
            if (!ret)
            {
                messageError = "请输入正确参数";
            }
            return ret;
        }

        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            m_current.InnerFlag = checkBoxX1.Checked;
        }

        private void txt_SphereRadius_TextChanged(object sender, EventArgs e)
        {
            // The parsed float value is used, not the raw text.
            m_current.Radius = this.txt_SphereRadius.TextBoxValue;
        }
    }
}

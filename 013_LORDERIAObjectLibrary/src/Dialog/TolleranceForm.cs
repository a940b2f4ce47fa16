/*
 * Modal dialog that collects one tolerance number, starting at 0.1, and hands it back through
 * IDialogValueGetter. A caller runs Initialize to show the form, checks ResultValid, and then
 * reads the value with GetProperty("tolerance"). Typing is limited to digits, control keys and
 * '.', and an empty box shows an error icon without blocking the dialog.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary.Dialog
{
	/// <summary>
	/// Dialog for entering a tolerance value.
	/// </summary>
	public class TolleranceForm :System.Windows.Forms.Form, IDialogValueGetter
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Set only by Initialize when the dialog closes with OK, and nothing clears it, so a later
		/// showing that is closed another way still reports true.
		/// </summary>
		private Boolean resultValid = false;
		public TolleranceForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Implementation of IDialogValueGetter
        public object GetProperty(string propertyName)
        {
            // The key is matched case-sensitively. Text that is empty, or has a second '.', which the
            // key filter lets through, does not parse and yields null.
            if (propertyName == "tolerance")
            {
                double value;
                if (Double.TryParse(textBox1.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    return value;
                }
            }
            return null;
        }

		public void Initialize()
		{
			// The OK button carries DialogResult.OK, so clicking it closes the form with that
			// result; closing from the title bar gives another result and leaves resultValid
			// unchanged.
			if(ShowDialog()== DialogResult.OK)
			{
				resultValid = true;
			}
		}

		public void SetProperty(string propertyName, object propertyValue)
		{
		}

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(32, 32);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 8);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "0.1";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
			// 
			// TolleranceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(130, 63);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TolleranceForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tollerance Value";
			this.ResumeLayout(false);

		}

		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled drops the key, so only digits, '.' and control keys such as
			// Backspace reach the box.
			if(!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.')
				e.Handled = true;
		}

		private void textBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // The icon is shown only for empty text and e.Cancel is never set, so focus can still
            // leave the box and OK still closes the form.
            if (textBox1.Text == "") 
            {
                errorProvider1.SetError(textBox1, "Invalid Value");
            }
            else 
            {
                errorProvider1.SetError(textBox1, "");
            }
			
		}

		public bool ResultValid
		{
			get
			{
				return resultValid;
			}
		}			
	}
}

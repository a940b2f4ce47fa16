using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary.Dialog
{
	/// <summary>
	/// Summary description for TolleranceForm.
	/// </summary>
	public class TolleranceForm : System.Windows.Forms.Form,IDialogValueGetter
	{
		private bool resultValid = false;
		public bool ResultValid
		{
			get
			{
				return resultValid;
			}
		}

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.TextBox textBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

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

		#region Windows Form Designer generated code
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
		#endregion
		/// <summary>
		/// look for only digit input
		/// in the text box
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Control characters pass so Backspace and clipboard shortcuts still work. Any other
			// non-digit except '.' is dropped.
			if(!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.')
				e.Handled = true;			
		}

		/// <summary>
		/// Checks for the validity of the
		/// enter text
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{								
			// Only empty text is flagged. e.Cancel is not set, so focus can still leave the box.
			if(textBox1.Text == "")
			{
				errorProvider1.SetError(textBox1,"Invalid Value");
			}	
			else
				errorProvider1.SetError(textBox1,"");			

		}

		/// <summary>
		/// shows the form
		/// </summary>
		public void Initialize()
		{
			if(ShowDialog() ==DialogResult.OK)
			{
				// resultValid becomes true only on OK. Closing the dialog any other way leaves it
				// false.
				resultValid = true;
			}				
		}

		/// <summary>
		/// gets the tollerance value
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public object GetProperty(string propertyName)
		{			
			// The key is matched exactly and is case-sensitive; any other name returns null, and so
			// does text that is no number in the '.' form that the key filter lets through.
			double tolerance;
			if(propertyName == "tolerance" && double.TryParse(textBox1.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tolerance))
			{
				return tolerance;
			}
			return null;			
		}
		public void SetProperty(string propertyName, object propertyValue)
		{
			
		}
		public TolleranceForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	}
}

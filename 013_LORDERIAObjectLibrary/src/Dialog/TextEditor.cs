/*
 * Fixed-size modal dialog for choosing a font, a style, a height and a text string. The caller
 * seeds it with SetFontName, SetTextHeight and SetTextString, shows it, and after it closes reads
 * the values back through the Get methods; OK and Cancel close it by setting DialogResult. The
 * font name is only stored until the Load handler fills the list from installed font families and
 * selects it, so SetFontName must be called before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary.Dialog
{
	public class TextEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtTextHeight;
		/// <summary>
		/// Name to select on load. An empty string means Arial is selected instead.
		/// </summary>
		private string selectedFont;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTextString;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbFonts;
		private System.Windows.Forms.ComboBox cmbFontStyle;
		private System.Windows.Forms.Label lblFont;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TextEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			selectedFont						= "";
		}        

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmbFonts = new System.Windows.Forms.ComboBox();
            this.lblFont = new System.Windows.Forms.Label();
            this.cmbFontStyle = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTextHeight = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtTextString = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbFonts
            // 
            this.cmbFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFonts.Location = new System.Drawing.Point(100, 12);
            this.cmbFonts.Name = "cmbFonts";
            this.cmbFonts.Size = new System.Drawing.Size(144, 21);
            this.cmbFonts.TabIndex = 0;
            // 
            // lblFont
            // 
            this.lblFont.Location = new System.Drawing.Point(8, 12);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(80, 24);
            this.lblFont.TabIndex = 1;
            this.lblFont.Text = "Font: ";
            // 
            // cmbFontStyle
            // 
            this.cmbFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontStyle.Items.AddRange(new object[] {
            "Regular",
            "Bold",
            "Italic",
            "Bold Italic"});
            this.cmbFontStyle.Location = new System.Drawing.Point(148, 44);
            this.cmbFontStyle.Name = "cmbFontStyle";
            this.cmbFontStyle.Size = new System.Drawing.Size(96, 21);
            this.cmbFontStyle.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 24);
            this.label1.TabIndex = 3;
            this.label1.Text = "Font Style: ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 24);
            this.label2.TabIndex = 4;
            this.label2.Text = "Height: ";
            // 
            // txtTextHeight
            // 
            this.txtTextHeight.Location = new System.Drawing.Point(148, 76);
            this.txtTextHeight.Name = "txtTextHeight";
            this.txtTextHeight.Size = new System.Drawing.Size(96, 20);
            this.txtTextHeight.TabIndex = 5;
            this.txtTextHeight.Text = "1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(172, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(96, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 32);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtTextString
            // 
            this.txtTextString.Location = new System.Drawing.Point(100, 108);
            this.txtTextString.Name = "txtTextString";
            this.txtTextString.Size = new System.Drawing.Size(140, 20);
            this.txtTextString.TabIndex = 8;
            this.txtTextString.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 24);
            this.label3.TabIndex = 9;
            this.label3.Text = "Text: ";
            // 
            // TextEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 177);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTextString);
            this.Controls.Add(this.txtTextHeight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbFontStyle);
            this.Controls.Add(this.lblFont);
            this.Controls.Add(this.cmbFonts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text Editor";
            this.Load += new System.EventHandler(this.TextEditor_Load);
            this.ResumeLayout(false);

		}
		#endregion
		public void SetFontName(string fontName)
		{
			selectedFont			= fontName;
		}
		
		public string GetFontName()
		{
			return cmbFonts.Text;
		}

		public System.Drawing.FontStyle GetFontStyle()
		{
			System.Drawing.FontStyle		fontStyle;
			fontStyle						= FontStyle.Regular;
			
			// Case numbers follow the order of the four items added in InitializeComponent. No
			// selection (index -1) falls to Regular.
			switch (cmbFontStyle.SelectedIndex)
			{
				case 0:
					return System.Drawing.FontStyle.Regular;
				case 1:
					return System.Drawing.FontStyle.Bold; 
				case 2:
					return System.Drawing.FontStyle.Italic;
				case 3:
					return (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
				default:
					return fontStyle;
			}	
		}

		public void SetTextHeight(double height)
		{
			txtTextHeight.Text		= Convert.ToString(height);
		}

		/// <summary>
		/// Parsed with the current culture. Text that does not convert returns 1.0, the same value
		/// the box starts with.
		/// </summary>
		public double GetTextHeight()
		{
			try
			{
				return Convert.ToDouble(txtTextHeight.Text);
			}
			catch
			{
				return 1.0;
			}
		}

		public void SetTextString(string text)
		{
			txtTextString.Text		= text;
		}

		public string GetTextString()
		{
			return txtTextString.Text;
		}

		private void TextEditor_Load(object sender, System.EventArgs e)
		{
			System.Drawing.Text.InstalledFontCollection		ifc;
			ifc												= new System.Drawing.Text.InstalledFontCollection();
			// The list is rebuilt each time the form loads, from the family names installed on the
			// machine.
			for (int i = 0; i < ifc.Families.Length; i++)
			{
				cmbFonts.Items.Add(ifc.Families[i].Name);    
			}
			if(selectedFont		== "")
			{
				cmbFonts.Text	= "Arial";
			}
			else
			{
				cmbFonts.Text	= selectedFont;
			}
						
			// The style always resets to Regular on load, because nothing lets the caller preset
			// it.
			cmbFontStyle.SelectedIndex	= 0;			
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}
	}
}

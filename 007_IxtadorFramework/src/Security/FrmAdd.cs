/*
 * Dialog that collects a description, a key and a filter group, and stays open until all three are
 * filled in. The caller fills the combo box list through AddFilterGroup and can preset or read the
 * chosen group through FilterGroup. After the form closes with OK, the caller reads the typed text
 * back through GetDescription and GetKey. The OK click handler does the validation and can cancel
 * the close that the OK button would otherwise cause.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixtador.Framework.Security
{
	/// <summary>
	/// Summary description for FrmAdd.
	/// </summary>
	public class FrmAdd : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox m_comboBoxFilter;
		private System.Windows.Forms.Label m_labelFilter;
		private System.Windows.Forms.TextBox m_textBoxDescription;
		private System.Windows.Forms.Label m_labelDescription;
		private System.Windows.Forms.Label m_labelKey;
		private System.Windows.Forms.TextBox m_textBoxKey;
		private System.Windows.Forms.Button m_buttonOK;
		private System.Windows.Forms.Button m_buttonCancel;
		/// <summary>
		/// Standard container.
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not when the object is
			// finalized.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows_Form_Designer_generated_code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_comboBoxFilter = new System.Windows.Forms.ComboBox();
			this.m_labelFilter = new System.Windows.Forms.Label();
			this.m_textBoxDescription = new System.Windows.Forms.TextBox();
			this.m_labelDescription = new System.Windows.Forms.Label();
			this.m_textBoxKey = new System.Windows.Forms.TextBox();
			this.m_labelKey = new System.Windows.Forms.Label();
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_comboBoxFilter
			// 
			this.m_comboBoxFilter.Location = new System.Drawing.Point(112, 16);
			this.m_comboBoxFilter.Name = "m_comboBoxFilter";
			this.m_comboBoxFilter.Size = new System.Drawing.Size(121, 21);
			this.m_comboBoxFilter.TabIndex = 3;
			// 
			// m_labelFilter
			// 
			this.m_labelFilter.AutoSize = true;
			this.m_labelFilter.Location = new System.Drawing.Point(16, 16);
			this.m_labelFilter.Name = "m_labelFilter";
			this.m_labelFilter.Size = new System.Drawing.Size(88, 13);
			this.m_labelFilter.TabIndex = 2;
			this.m_labelFilter.Text = "&Filter (GroupBy) :";
			this.m_labelFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_textBoxDescription
			// 
			this.m_textBoxDescription.Location = new System.Drawing.Point(112, 40);
			this.m_textBoxDescription.Name = "m_textBoxDescription";
			this.m_textBoxDescription.Size = new System.Drawing.Size(368, 21);
			this.m_textBoxDescription.TabIndex = 4;
			// 
			// m_labelDescription
			// 
			this.m_labelDescription.AutoSize = true;
			this.m_labelDescription.Location = new System.Drawing.Point(16, 40);
			this.m_labelDescription.Name = "m_labelDescription";
			this.m_labelDescription.Size = new System.Drawing.Size(67, 13);
			this.m_labelDescription.TabIndex = 5;
			this.m_labelDescription.Text = "&Description :";
			this.m_labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_textBoxKey
			// 
			this.m_textBoxKey.Location = new System.Drawing.Point(112, 64);
			this.m_textBoxKey.Name = "m_textBoxKey";
			this.m_textBoxKey.Size = new System.Drawing.Size(368, 21);
			this.m_textBoxKey.TabIndex = 6;
			// 
			// m_labelKey
			// 
			this.m_labelKey.AutoSize = true;
			this.m_labelKey.Location = new System.Drawing.Point(16, 64);
			this.m_labelKey.Name = "m_labelKey";
			this.m_labelKey.Size = new System.Drawing.Size(32, 13);
			this.m_labelKey.TabIndex = 7;
			this.m_labelKey.Text = "&Key :";
			this.m_labelKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_buttonOK
			// 
			this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonOK.Location = new System.Drawing.Point(352, 96);
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.Size = new System.Drawing.Size(64, 24);
			this.m_buttonOK.TabIndex = 11;
			this.m_buttonOK.Text = "&OK";
			this.m_buttonOK.Click += new System.EventHandler( m_buttonOK_Click );
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(424, 96);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.m_buttonCancel.TabIndex = 12;
			this.m_buttonCancel.Text = "&Cancel";
			// 
			// FrmAdd
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(496, 125);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOK);
			this.Controls.Add(this.m_labelKey);
			this.Controls.Add(this.m_textBoxKey);
			this.Controls.Add(this.m_labelDescription);
			this.Controls.Add(this.m_textBoxDescription);
			this.Controls.Add(this.m_comboBoxFilter);
			this.Controls.Add(this.m_labelFilter);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAdd";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Product License";
			this.Load += new System.EventHandler( this.FrmAdd_Load );
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion


		//property FilterGroup
		public string FilterGroup
		{
			set
			{ 
				// Setting Text selects a matching list item if there is one, but a value that is
				// not in the list is still shown and kept.
				m_comboBoxFilter.Text = value;
			}
			get
			{
				// Text returns whatever the user typed as well as a picked item, so a group that
				// is not in the list is accepted.
				return m_comboBoxFilter.Text;
			}
		}
		//property GetDescription
		public string GetDescription
		{
			get
			{ 
				return m_textBoxDescription.Text;
			}
		}
		//property GetKey
		public string GetKey
		{
			get{ return m_textBoxKey.Text; }
		}
		/// <summary>
		/// Method to add a filter group.
		/// </summary>
		/// <param name="p_group"></param>
		internal void AddFilterGroup( string p_group )
		{
			// Items are not checked for duplicates, so adding the same group twice lists it twice.
			m_comboBoxFilter.Items.Add( p_group );
		}

		private void FrmAdd_Load( object p_sender, System.EventArgs p_arg )
		{
		}
		
		private void m_buttonOK_Click( object p_sender, System.EventArgs p_arg )
		{
			// The else-if chain reports only the first empty field, checked in the order
			// description, key, filter.
			bool l_valid = true;
			// A description made only of spaces counts as empty here.
			if (string.IsNullOrEmpty(this.m_textBoxDescription.Text.Trim()))
			{
				// Right-to-left reading and alignment are used only when the current UI culture
				// reads right to left; otherwise no options are passed.
				MessageBoxOptions options = (MessageBoxOptions) (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : (0));
				MessageBox.Show(
                    @"The Description field cannot be empty",
                    ApplicationInformation.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    options);
				// Focus moves to the field that failed so the user can correct it at once.
				this.m_textBoxDescription.Select();
				l_valid = false;
			}
			else if (string.IsNullOrEmpty(this.m_textBoxKey.Text.Trim()))
			{
				MessageBoxOptions options2 = (MessageBoxOptions) (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : (0));
				MessageBox.Show( 
                    @"The license number field cannot be empty",
                    ApplicationInformation.ApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    options2);
				this.m_textBoxKey.Select();
				l_valid = false;
			}
			else if (string.IsNullOrEmpty(this.m_comboBoxFilter.Text))
			{
				// Unlike the two text boxes, the filter text is not trimmed, so a value made of
				// spaces passes this check.
				MessageBoxOptions options3 = (MessageBoxOptions) (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : (0));
				MessageBox.Show(
                    @"Please select a Group By Filter",
                    ApplicationInformation.ApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    options3);
				this.m_comboBoxFilter.Select();
				l_valid = false;
			}
			if ( l_valid == false )
			{
				// The OK button carries DialogResult.OK, so the form's result is already OK when
				// this handler runs; resetting it to None keeps the dialog open after a failed
				// check.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}
	}
}

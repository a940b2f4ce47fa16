/*
 * Dialog that shows product licensing information and imports a license file chosen by the user
 * into the application's startup folder. The Browse button fills the path box from a file dialog.
 * The OK button calls Ok, which checks that the path names an existing file with the one accepted
 * name, asks before replacing a license already in the startup folder, and copies the file through
 * OverwriteLicenseFile. The dialog closes with OK only after a successful import. A failed check
 * shows a message and leaves the dialog open, and Cancel closes it with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Runtime.CompilerServices;
namespace Lorderia.Framework.Security
{
	/// <summary>
	/// This class defines the form to propose application licensing.
	/// </summary>
	public class FormLicenseRequest : System.Windows.Forms.Form
	{
		#region Class_Members

		/// <summary>
		/// Panel that contains all controls .
		/// </summary>
		private System.Windows.Forms.Panel m_panel;
		
		/// <summary>
		/// GroupBox that create a separator.
		/// </summary>
		private System.Windows.Forms.GroupBox m_groupBoxSeparator;
		
		/// <summary>
		/// TextBox for file name.
		/// </summary>
		private System.Windows.Forms.TextBox m_textBoxLicenseFileName;
		
		/// <summary>
		/// Control for the object's name.
		/// </summary>
		private System.Windows.Forms.TextBox m_textBoxName;
		
		/// <summary>
		/// Control Label.
		/// </summary>
		private System.Windows.Forms.Label m_labelNumFile;
		
		/// <summary>
		/// Control Label.
		/// </summary>
		private System.Windows.Forms.Label m_labelInformation;

		/// <summary>
		/// Control Label.
		/// </summary>
		private System.Windows.Forms.Label m_labelProductLicense;

		/// <summary>
		/// Control Label.
		/// </summary>
		private System.Windows.Forms.Label m_labelProduct;

		/// <summary>
		/// Control Label.
		/// </summary>
		private System.Windows.Forms.Label m_labelLicenseType;
		
		/// <summary>
		/// Control Button.
		/// </summary>
		private System.Windows.Forms.Button m_buttonOK;
		
		/// <summary>
		/// Control Button.
		/// </summary>
		private System.Windows.Forms.Button m_buttonCancel;

		/// <summary>
		/// Control Button.
		/// </summary>
		private System.Windows.Forms.Button m_buttonBrowse;

		/// <summary>
		/// Container.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion Class_Members

		#region Methods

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLicenseRequest));
			this.m_panel = new System.Windows.Forms.Panel();
			this.m_buttonBrowse = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_groupBoxSeparator = new System.Windows.Forms.GroupBox();
			this.m_textBoxLicenseFileName = new System.Windows.Forms.TextBox();
			this.m_textBoxName = new System.Windows.Forms.TextBox();
			this.m_labelNumFile = new System.Windows.Forms.Label();
			this.m_labelInformation = new System.Windows.Forms.Label();
			this.m_labelProductLicense = new System.Windows.Forms.Label();
			this.m_labelProduct = new System.Windows.Forms.Label();
			this.m_labelLicenseType = new System.Windows.Forms.Label();
			this.m_panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panel
			// 
			this.m_panel.Controls.Add(this.m_buttonBrowse);
			this.m_panel.Controls.Add(this.m_buttonCancel);
			this.m_panel.Controls.Add(this.m_buttonOK);
			this.m_panel.Controls.Add(this.m_groupBoxSeparator);
			this.m_panel.Controls.Add(this.m_textBoxLicenseFileName);
			this.m_panel.Controls.Add(this.m_textBoxName);
			this.m_panel.Controls.Add(this.m_labelNumFile);
			this.m_panel.Controls.Add(this.m_labelInformation);
			this.m_panel.Controls.Add(this.m_labelProductLicense);
			this.m_panel.Controls.Add(this.m_labelProduct);
			this.m_panel.Controls.Add(this.m_labelLicenseType);
			this.m_panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_panel.Location = new System.Drawing.Point(0, 0);
			this.m_panel.Name = "m_panel";
			this.m_panel.Size = new System.Drawing.Size(375, 264);
			this.m_panel.TabIndex = 10;
			// 
			// m_buttonBrowse
			// 
			this.m_buttonBrowse.Location = new System.Drawing.Point(293, 192);
			this.m_buttonBrowse.Name = "m_buttonBrowse";
			this.m_buttonBrowse.Size = new System.Drawing.Size(75, 24);
			this.m_buttonBrowse.TabIndex = 23;
			this.m_buttonBrowse.Text = "&Browse";
			this.m_buttonBrowse.Click += new System.EventHandler( delegate( System.Object a_sender, EventArgs a_event )
																						   {
																							   OpenFileDialog ofd = new OpenFileDialog();
																							   ofd.Filter = "Settings Files |*.conf";

																							   if ( ofd.ShowDialog() == DialogResult.OK )
																							   {
																								   m_textBoxLicenseFileName.Text = ofd.FileName.ToString();
																							   }
																						   } );
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(293, 222);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(75, 30);
			this.m_buttonCancel.TabIndex = 22;
			this.m_buttonCancel.Text = "&Cancel";
			this.m_buttonCancel.Click += new System.EventHandler( m_cancel_Click );
			// 
			// m_buttonOK
			// 
			this.m_buttonOK.Location = new System.Drawing.Point(212, 222);
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.Size = new System.Drawing.Size(75, 30);
			this.m_buttonOK.TabIndex = 21;
			this.m_buttonOK.Text = "&OK";
			this.m_buttonOK.Click += new System.EventHandler( delegate( System.Object a_sender, System.EventArgs a_event )
																							  {
																								   //
																								   // Treat the "ok" command
																								   //
																								   Ok();
																							  }
			                                                                                  );
			// 
			// m_groupBoxSeparator
			// 
			this.m_groupBoxSeparator.Location = new System.Drawing.Point(8, 128);
			this.m_groupBoxSeparator.Name = "m_groupBoxSeparator";
			this.m_groupBoxSeparator.Size = new System.Drawing.Size(360, 8);
			this.m_groupBoxSeparator.TabIndex = 20;
			this.m_groupBoxSeparator.TabStop = false;
			// 
			// m_textBoxLicenseFileName
			// 
			this.m_textBoxLicenseFileName.Location = new System.Drawing.Point(8, 192);
			this.m_textBoxLicenseFileName.Name = "m_textBoxLicenseFileName";
			this.m_textBoxLicenseFileName.Size = new System.Drawing.Size(279, 20);
			this.m_textBoxLicenseFileName.TabIndex = 18;
			// 
			// m_textBoxName
			// 
			this.m_textBoxName.Location = new System.Drawing.Point(96, 8);
			this.m_textBoxName.Name = "m_textBoxName";
			this.m_textBoxName.ReadOnly = true;
			this.m_textBoxName.Size = new System.Drawing.Size(272, 20);
			this.m_textBoxName.TabIndex = 13;
			// 
			// m_labelNumFile
			// 
			this.m_labelNumFile.Location = new System.Drawing.Point(8, 168);
			this.m_labelNumFile.Name = "m_labelNumFile";
			this.m_labelNumFile.Size = new System.Drawing.Size(136, 23);
			this.m_labelNumFile.TabIndex = 17;
			this.m_labelNumFile.Text = "&Identification number file:";
			this.m_labelNumFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_labelInformation
			// 
			this.m_labelInformation.Location = new System.Drawing.Point(8, 136);
			this.m_labelInformation.Name = "m_labelInformation";
			this.m_labelInformation.Size = new System.Drawing.Size(360, 32);
			this.m_labelInformation.TabIndex = 16;
			this.m_labelInformation.Text = "To obtain your certificate license from Galtarix (now disponible in Germany), send t" +
				"his information to Galtarix\'s sales department.";
			this.m_labelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_labelProductLicense
			// 
			this.m_labelProductLicense.Location = new System.Drawing.Point(8, 40);
			this.m_labelProductLicense.Name = "m_labelProductLicense";
			this.m_labelProductLicense.Size = new System.Drawing.Size(304, 32);
			this.m_labelProductLicense.TabIndex = 14;
			this.m_labelProductLicense.Text = "The product license is necessary to authorize its use.";
			this.m_labelProductLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_labelProduct
			// 
			this.m_labelProduct.Location = new System.Drawing.Point(8, 8);
			this.m_labelProduct.Name = "m_labelProduct";
			this.m_labelProduct.Size = new System.Drawing.Size(88, 16);
			this.m_labelProduct.TabIndex = 12;
			this.m_labelProduct.Text = "Product name:";
			this.m_labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_labelLicenseType
			// 
			this.m_labelLicenseType.Location = new System.Drawing.Point(8, 74);
			this.m_labelLicenseType.Name = "m_labelLicenseType";
			this.m_labelLicenseType.Size = new System.Drawing.Size(360, 48);
			this.m_labelLicenseType.TabIndex = 15;
			this.m_labelLicenseType.Text = resources.GetString("m_labelLicenseType.Text");
			this.m_labelLicenseType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FormLicenseRequest
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(375, 264);
			this.ControlBox = false;
			this.Controls.Add(this.m_panel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "FormLicenseRequest";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Software License";
			this.m_panel.ResumeLayout(false);
			this.m_panel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Move the file from the source to the destination.
		/// </summary>
        
		private static bool OverwriteLicenseFile( string a_source, string a_dest )
		{
			// The options are computed up front so that either error message follows a
			// right-to-left UI culture.
			MessageBoxOptions options = ((CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft) ? (MessageBoxOptions) (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : ((MessageBoxOptions) 0));
			try
			{
				// This is a plain string comparison. Identical paths skip the copy and still count
				// as success, while two different spellings of the same file are copied.
				if ( a_source != a_dest )
				{
					// Passing true lets the copy replace a license file that already exists at the
					// destination.
					File.Copy( a_source, a_dest, true );
				}
				return true;
			}
			catch ( UnauthorizedAccessException )
			{
				// Only these two exception types are handled; any other exception from the copy
				// propagates to the caller.
				MessageBox.Show(
				    @"Authorization to save the license file has been denied. Application cannot be licensed.", 
                    ApplicationInformation.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
					options);
			}
			catch ( IOException )
			{
				options = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : ((MessageBoxOptions) 0);
				MessageBox.Show(
                    @"Either the file is being used by another application, or the file could not be created.",
                    ApplicationInformation.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
					options);
			}
			// This is reached only after one of the two handled failures, once the user has seen
			// its message.
			return false;
		}

		/// <summary>
		/// To treat the validation of the entered license file path.
		/// </summary>
		private void Ok()
		{
			// An empty path does nothing: no message appears, and the dialog stays open because
			// the OK button has no DialogResult of its own.
			if ( ( m_textBoxLicenseFileName.Text != null ) && (m_textBoxLicenseFileName.Text.Length > 0) )
			{
				// Surrounding spaces are removed before the path is resolved.
				string sourcePath = m_textBoxLicenseFileName.Text.Trim();
				FileInfo source = new FileInfo( sourcePath );
				if ( source.Exists )
				{
					// The name comparison is case-sensitive, so a file whose name differs only in
					// letter case is rejected.
					if ( source.Name == "IxtadorLic.lic" )
					{
						// The destination is always the fixed license name in the folder of the
						// executable, joined with a backslash.
						string destPath = Application.StartupPath + @"\IxtadorLic.lic";
						// When the chosen file already is the destination, the confirmation is
						// skipped, and the copy call further down returns true without copying.
						if (source.FullName != destPath)
						{
							// The user is asked only when a different license file already at the
							// destination would be replaced.
							if(File.Exists( destPath ))
							{
								MessageBoxOptions options2 = (MessageBoxOptions) (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : (0));
								DialogResult result = MessageBox.Show(
                                    @"The license file has already been imported. If you select OK, the application will use your new information to control the license product usage. If you select Cancel, this dialog will close and the application will continue using the existing license information.", 
                                    ApplicationInformation.ApplicationName,
									MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
									options2);
								// Cancel, or a failed copy whose error OverwriteLicenseFile has
								// already shown, returns with the dialog still open.
								if (( result != DialogResult.OK ) || !OverwriteLicenseFile( source.FullName, destPath ))
								{
									return;
								}
								MessageBox.Show(
                                    @"Do not forget to share the license file on all network clients.", 
                                    @"Import License", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
									options2);
								// Setting DialogResult on a modal form closes it with that result.
								this.DialogResult = System.Windows.Forms.DialogResult.OK;
								return;
							}
						}
						// Reached when no license exists yet at the destination, or when the
						// source is the destination itself.
						if (OverwriteLicenseFile( source.FullName, destPath ))
						{
							MessageBoxOptions options3 = (MessageBoxOptions) (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : ((MessageBoxOptions) 0));
							MessageBox.Show(
                                @"Do not forget to share the license file on all network clients.", 
                                ApplicationInformation.ApplicationName,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
								options3);
							this.DialogResult = System.Windows.Forms.DialogResult.OK;
							return;
						}
					}
					else
					{
						// An existing file with any other name is refused, and the dialog stays
						// open.
						MessageBoxOptions options = (MessageBoxOptions) (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : (0));
						MessageBox.Show(
                            @"The license file must be named IxtadorLic.lic.",
                            ApplicationInformation.ApplicationName,
							MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
							options);
					}
				}
				else
				{
					// A path that does not point to an existing file is refused with a message,
					// and the dialog stays open.
					MessageBoxOptions options2 = (MessageBoxOptions) (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : (0));
					MessageBox.Show(
                        @"The file you entered does not exist. Please enter a valid path and file name for your license file.",
                        ApplicationInformation.ApplicationName,
						MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
						options2);
				}
			}
		}
		#endregion Methods
		
		#region EventsHanlders
		
		/// <summary>
		/// Event treatment on the button ok.
		/// </summary>
		private void m_buttonOk_Click( object p_sender, System.EventArgs p_arg )
		{
			Ok();
		}

		/// <summary>
		/// Event treatment on the button cancel.
		/// </summary>
		private void m_cancel_Click( object p_sender, System.EventArgs p_arg )
		{
			// The Cancel button already carries DialogResult.Cancel, so this assigns the same
			// value the button sets.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
		#endregion EventsHanlders
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary.Dialog
{
	/// <summary>
	/// Summary description for LineThicknessForm.
	/// </summary>
	public class LineThicknessForm : System.Windows.Forms.Form, IDialogValueGetter
	{
		private bool resultValid;
		private bool okcancel;
		private System.Windows.Forms.CheckBox defaultCheckBox;
		private System.Windows.Forms.TextBox thicknessTextBox;
		private System.Windows.Forms.CheckBox shapeCheckBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button clearButton;
		private System.ComponentModel.Container components = null;

		///
		/// <summary>
		///	Constructor
		/// </summary>
		///
		public LineThicknessForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must follow InitializeComponent. Setting Checked fires CheckedChanged, which
			// disables the text box, so the dialog opens using the default thickness.
			defaultCheckBox.Checked = true;
		}

		///
		/// <summary>
		///	Method			: cancelButton_Click
		///	Called by Event	: Click
		///	Description		: This function handles the case where we need to cancel the current line thickness
		///					  operation
		/// </summary>
		/// <param name="sender">				(object) The object which has accepted the message</param>
		/// <param name="e">					(System.EventArgs) Additional Information about the event</param>
		///
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			resultValid = false;
			// Closing a modal form without a DialogResult makes ShowDialog return Cancel, so
			// Initialize leaves resultValid unchanged.
			this.Close();
		}

		///
		/// <summary>
		///	Method			: clearButton_Click
		///	Called by Event	: Click
		///	Description		: This function handles the case where we need to clear the current 
		///					  text box content the current
		///					  operation
		/// </summary>
		/// <param name="sender">				(object) The object which has accepted the message</param>
		/// <param name="e">					(System.EventArgs) Additional Information about the event</param>
		///
		private void clearButton_Click(object sender, System.EventArgs e)
		{
			// Unchecking re-enables the text box through CheckedChanged. Emptying the text
			// re-enables the default check box through TextChanged, which disables it for any
			// non-empty text, even spaces.
			defaultCheckBox.Checked = false;
			shapeCheckBox.Checked = false;
			thicknessTextBox.Text = "";
		}

		///
		/// <summary>
		///	Method			: defaultCheckBox_CheckedChanged
		///	Called by Event	: CheckedChanged
		///	Description		: This function handles the enabling and disabling the thickness
		///					  text box based on the status of the default checkbox
		/// </summary>
		/// <param name="sender">				(object) The object which has accepted the message</param>
		/// <param name="e">					(System.EventArgs) Additional Information about the event</param>
		///		
		private void defaultCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// disable/enable the default textbox based on if the
			// box is checked
			if (defaultCheckBox.Checked)
			{
				// Disabling the box keeps its text. The lineThickness property still parses
				// whatever text is there.
				thicknessTextBox.Enabled = false;
			}
			else
			{
				thicknessTextBox.Enabled = true;
			}
		}

		///
		/// <summary>
		///	Method			: Dispose
		///	Called by Event	: None
		///	Description		: This function handles the releasing resources when it is called
		/// </summary>
		/// <param name="disposing">			(bool) indicates whether the component will be disposed or not</param>
		/// <returns>void</returns>
		///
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

		///
		/// <summary>
		///	Method			: GetProperty
		///	Called by Event	: None
		///	Description		: This function handles the retrieval of the dialog box values
		///					  Called from Notification Service
		/// </summary>
		/// <param name="propertyName">			(string) The name of the property to retrieve</param>
		/// <remarks> This is only called when OnContinue</remarks>
		///
		public object GetProperty(string propertyName)
		{
			// handle the various properties that need to
			// be returned
			// returning a "null" value indicates that the
			// property couldn't be returned
			if (propertyName == "keepExistingShapes")
			{
				// return the shape check box value
				return shapeCheckBox.Checked;
			}
			else if (propertyName == "useDefaultThickness")
			{
				// return the default check box value
				return defaultCheckBox.Checked;
			}
			else if (propertyName == "lineThickness")
			{
				// grab the text box value and send it back
				// try to convert it and return it.
				double t = 0;
				// Empty or non-numeric text throws a FormatException to the caller. The text is
				// parsed with the current culture, so the decimal separator depends on the user's
				// settings.
				try
				{
					if (thicknessTextBox.Text != null)
						t = Convert.ToDouble(thicknessTextBox.Text);
				}
				catch (Exception ex)
				{
					throw ex;
				}
				return t;
			}

			// all else fail return a null
			return null;
		}

		///
		/// <summary>
		///	Method			: Initialize
		///	Called by Event	: None
		///	Description		: This function performs all the initialization tasks
		/// </summary>
		///
		public void Initialize()
		{
			// show the box
			// Check for OK
			DialogResult result = ShowDialog();
			// okButton carries DialogResult.OK, so clicking it closes the dialog and lands here.
			// For any other result, resultValid is not changed here.
			if (result == DialogResult.OK)
				resultValid = true;
		}

		///
		/// <summary>
		///	Method			: InitializeComponent
		///	Called by Event	: None
		///	Description		: This is the main initialization task
		/// </summary>
		/// <returns>void</returns>
		///
		private void InitializeComponent()
		{
			this.defaultCheckBox = new System.Windows.Forms.CheckBox();
			this.thicknessTextBox = new System.Windows.Forms.TextBox();
			this.shapeCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.clearButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// defaultCheckBox
			// 
			this.defaultCheckBox.Location = new System.Drawing.Point(8, 8);
			this.defaultCheckBox.Name = "defaultCheckBox";
			this.defaultCheckBox.Size = new System.Drawing.Size(136, 24);
			this.defaultCheckBox.TabIndex = 0;
			this.defaultCheckBox.Text = "Use default Thickness";
			this.defaultCheckBox.CheckedChanged += new System.EventHandler(this.defaultCheckBox_CheckedChanged);
			// 
			// thicknessTextBox
			// 
			this.thicknessTextBox.Location = new System.Drawing.Point(160, 8);
			this.thicknessTextBox.Name = "thicknessTextBox";
			this.thicknessTextBox.Size = new System.Drawing.Size(72, 20);
			this.thicknessTextBox.TabIndex = 1;
			this.thicknessTextBox.Text = "";
			this.thicknessTextBox.TextChanged += new System.EventHandler(this.thicknessTextBox_TextChanged);
			// 
			// shapeCheckBox
			// 
			this.shapeCheckBox.Location = new System.Drawing.Point(8, 32);
			this.shapeCheckBox.Name = "shapeCheckBox";
			this.shapeCheckBox.Size = new System.Drawing.Size(144, 24);
			this.shapeCheckBox.TabIndex = 2;
			this.shapeCheckBox.Text = "Keep Existing Shapes";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(72, 64);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(72, 20);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(160, 64);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 20);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// clearButton
			// 
			this.clearButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.clearButton.Location = new System.Drawing.Point(160, 34);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(72, 20);
			this.clearButton.TabIndex = 5;
			this.clearButton.Text = "Clear";
			this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
			// 
			// LineThicknessForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(242, 92);
			this.Controls.Add(this.clearButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.shapeCheckBox);
			this.Controls.Add(this.thicknessTextBox);
			this.Controls.Add(this.defaultCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LineThicknessForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LineThickness";
			this.ResumeLayout(false);
		}

		///
		/// <summary>
		///	Method			: okButton_Click
		///	Called by Event	: Click
		///	Description		: This function handles the case where we need to Accept the results
		///					  of a line thickness operation
		/// </summary>
		/// <param name="sender">				(object) The object which has accepted the message</param>
		/// <param name="e">					(System.EventArgs) Additional Information about the event</param>
		///
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// This runs before the dialog closes with OK, so ResultValid is already true when
			// ShowDialog returns.
			resultValid = true;
		}

		///
		/// <summary>
		///	Method			: SetProperty
		///	Called by Event	: None
		///	Description		: This function determines if a given property can be set
		///					  Called from Broadcaster
		/// </summary>
		/// <param name="propertyName">			(string) The name of the property to set</param>
		/// <param name="propertyValue">		(object)The new value of the property</param>
		public void SetProperty(string propertyName, object propertyValue)
		{
		}

		///
		/// <summary>
		///	Method			: thicknessTextBox_TextChanged
		///	Called by Event	: TextChanged
		///	Description		: This function enables/disables the default check box based on 
		///					  if the user has put in a value valid for the Thickness
		///					  Called from Broadcaster
		/// </summary>
		/// <param name="sender">				(object) The object which has accepted the message</param>
		/// <param name="e">					(System.EventArgs) Additional Information about the event</param>
		///
		private void thicknessTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// enable or disable the default checkbox based on whether 
			// or not there is a value in the text box
			if (thicknessTextBox.Text != "")
				defaultCheckBox.Enabled = false;
			else
				defaultCheckBox.Enabled = true;
		}

		///
		/// <summary>
		///	Property		: ResultValid
		///	Description		: This function retrieves the result valid value
		/// </summary>
		///
		public bool ResultValid
		{
			get
			{
				// return the result valid value
				return resultValid;
			}
		}
	}
}

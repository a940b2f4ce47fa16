/*
 * Shows a modal dialog that asks the user for a component license file, starting from the public
 * static ShowLicenceRequestBox. That method stores the fingerprint in a static field and runs the
 * private overload on a new STA thread. The overload waits 1 to 4 seconds, opens the form with the
 * request key filled in, shows a follow-up message and then ends the process with exit code 1.
 * While open, the form counts down 300 timer ticks and ends the process with -1 when they run out.
 * OK copies the chosen file into the startup folder under a fixed name.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

namespace FrameworkDevelopmentLicence
{
    public class LicenseRequester : Form
    {

        /// <summary>
        /// Carries the fingerprint from the public entry point to the thread-started overload,
        /// since a ThreadStart takes no arguments; a second call overwrites it.
        /// </summary>
        private static string fingerprintHash;

        /// <summary>
        /// Ticks left before forced exit; with the default 100 ms timer interval, 300 ticks is
        /// about 30 seconds.
        /// </summary>
        private int timerTickCount;

        private IContainer components;
        private TextBox txtRequestKey;
        private TextBox textBox2;
        private Label lblRequestKey;
        private Button btnLicenseBrowse;
        private TextBox txtLicensePath;
        private Label label2;
        private Button btnOk;
        private Button btnCancel;
        private GroupBox groupBox1;
        private System.Windows.Forms.Timer timer;
        private Label lblTimeRemaining;


        public LicenseRequester()
        {
            InitializeComponent();
            TopLevel = true;
            TopMost = true;
            timerTickCount = 300;
            timer.Start();
        }

        /// <summary>
        /// Handles the Click event of the Ok button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            System.IO.FileInfo fileLicenseInfo = new System.IO.FileInfo(txtLicensePath.Text);

            // The button's DialogResult is OK, so the form still closes with OK after this
            // handler, whichever branch runs.
            if (fileLicenseInfo.Exists)
            {
                string fileLicenseDestination = Path.Combine(Application.StartupPath, "Ixtador.ComponentLicense.lic");

                // The case-insensitive path comparison stops the file being copied onto itself
                // when the user picks the destination directly.
                if (!txtLicensePath.Text.Equals(fileLicenseDestination, StringComparison.OrdinalIgnoreCase))
                {
                    fileLicenseInfo.CopyTo(fileLicenseDestination, true);
                }
            }
            else
            {
                // Right-to-left UI cultures get right-aligned, right-to-left message text.
                MessageBoxOptions options = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0;

                MessageBox.Show("Component License File Not Found", "License Required", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, options);
            }
        }

        /// <summary>
        /// Handles the Click event of the Cancel button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles the Click event of the btnLicenseBrowse control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnLicenseBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog licenseBrowser = new OpenFileDialog();
            licenseBrowser.FileName = "Ixtador.ComponentLicense.lic";
            licenseBrowser.Filter = "Component License (*.lic)|*.lic";
            if (licenseBrowser.ShowDialog() == DialogResult.OK)
            {
                txtLicensePath.Text = licenseBrowser.FileName;
                // The OK button is enabled here, once a file has been chosen.
                btnOk.Enabled = true;
            }
        }

        private static void ShowLicenceRequestBox()
        {

            Thread.Sleep(new Random().Next(1000, 4000));
            
            ThreadStart ts = new ThreadStart(() =>
            {
                int spinCount = 1;

                while (true)
                {
                    spinCount = 100000000;
                    Thread.Sleep(500);

                    for (;spinCount > 0; spinCount--)
                    {

                    }
                }
            });
            Thread th = new Thread(ts);
            // ShowDialog and the file dialog need a single-threaded apartment.
            th.SetApartmentState(ApartmentState.STA);
            th.Start();

            // The object initializer sets the text of the existing request-key box after the
            // constructor has built the controls.
            LicenseRequester frm = new LicenseRequester()
            {
                txtRequestKey = { Text = fingerprintHash }
            };

            if (frm.ShowDialog() == DialogResult.OK)
            {

                MessageBoxOptions options = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0;

                MessageBox.Show("Please Restart the Application", "Component License File Found", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, options);
            }
            else
            {

                MessageBoxOptions options = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0;

                MessageBox.Show("Please Request the License File with the 'Request Key'", "Component License File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, options);
            }

            // Ends the whole process whichever button closed the dialog.
            Environment.Exit(1);
        }

        /// <summary>
        /// Returns at once; the dialog runs on its own thread while the caller's thread carries on.
        /// </summary>
        public static void ShowLicenceRequestBox(string fingerprint)
        {
            fingerprintHash = fingerprint;

            ThreadStart ts = ShowLicenceRequestBox;
            Thread th = new Thread(ts);
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timerTickCount--;

            // At zero the form closes and the process exits with -1, so no dialog result is ever
            // reported.
            if (timerTickCount <= 0)
            {
                Close();
                Environment.Exit(-1);
            }

            // Shows whole seconds rounded up; for example 295 ticks gives Math.Ceiling(29.5) = 30.
            lblTimeRemaining.Text = string.Format("Time Remaining : {0}", Math.Ceiling(timerTickCount/10.0));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the timer registered in components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, text and positions come from the form's resource file. Enter maps to OK and
        /// Escape to Cancel. With no control box, the form closes only through its buttons or the
        /// timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseRequester));
            this.txtRequestKey = new TextBox();
            this.textBox2 = new TextBox();
            this.lblRequestKey = new Label();
            this.btnLicenseBrowse = new Button();
            this.txtLicensePath = new TextBox();
            this.label2 = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblTimeRemaining = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRequestKey
            // 
            resources.ApplyResources(this.txtRequestKey, "txtRequestKey");
            this.txtRequestKey.Name = "txtRequestKey";
            this.txtRequestKey.ReadOnly = true;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // lblRequestKey
            // 
            resources.ApplyResources(this.lblRequestKey, "lblRequestKey");
            this.lblRequestKey.Name = "lblRequestKey";
            // 
            // btnLicenseBrowse
            // 
            resources.ApplyResources(this.btnLicenseBrowse, "btnLicenseBrowse");
            this.btnLicenseBrowse.Name = "btnLicenseBrowse";
            this.btnLicenseBrowse.UseVisualStyleBackColor = true;
            this.btnLicenseBrowse.Click += new EventHandler(this.btnLicenseBrowse_Click);
            // 
            // txtLicensePath
            // 
            resources.ApplyResources(this.txtLicensePath, "txtLicensePath");
            this.txtLicensePath.Name = "txtLicensePath";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblTimeRemaining);
            this.groupBox1.Controls.Add(this.txtLicensePath);
            this.groupBox1.Controls.Add(this.txtRequestKey);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.lblRequestKey);
            this.groupBox1.Controls.Add(this.btnLicenseBrowse);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // lblTimeRemaining
            // 
            resources.ApplyResources(this.lblTimeRemaining, "lblTimeRemaining");
            this.lblTimeRemaining.Name = "lblTimeRemaining";
            // 
            // LicenseRequester
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "LicenseRequester";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

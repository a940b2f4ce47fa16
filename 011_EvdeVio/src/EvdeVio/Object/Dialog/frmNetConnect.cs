/*
 * A dialog that sends short ASCII commands over UDP to a device at a typed IPv4 address and acts
 * on the reply. On load it fills the address from the IPAddr key of the DEVICE section in
 * system.ini beside the executable. In detect mode the test button sends "update" once. If the
 * reply starts with "update firmware", it hands the address to the device manager's scan. In the
 * other two modes the button starts an 800 ms timer whose handler resends "update" or "disable"
 * until the matching reply arrives, then stops the timer. The address bytes in m_cIP are written
 * by the button handler and read by the timer handler, so the button must run first.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using HM_CSComm;
using HM_Common;
using System.Threading;


namespace EvdeVio.Object.Dialog
{
    public class frmNetConnect : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;

        // 调试数据输出端口
        private const Int32 m_nPortDebugOutput = 5000;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.Editors.IpAddressInput ipAddr_Connect;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.RadioButton radioButton_Detect;
        private System.Windows.Forms.RadioButton radioButton_Interrupt;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX;
        private DevComponents.DotNetBar.ButtonX buttonX_ConnectTest;
        private DevComponents.DotNetBar.ButtonX buttonX_Close;
        private System.Windows.Forms.RadioButton radioButton_DisableMotor;

        /// <summary>
        /// Polls the device in interrupt and disable-motor modes; it only runs between the test
        /// button and a matching reply or Close.
        /// </summary>
        System.Timers.Timer aTimer = new System.Timers.Timer();
        /// <summary>
        /// Four address bytes parsed from the input box, kept so that every timer tick reuses them.
        /// </summary>
        private byte[] m_cIP = new byte[4];
        /// <summary>
        /// Used as is unless SetDeviceManager replaces it before the test button is pressed.
        /// </summary>
        clsDeviceManager m_clsDeviceManager = new clsDeviceManager();

        public frmNetConnect()
        {
            this.InitializeComponent();
            // Raises Elapsed on this form's UI thread, so OnTimedEvent can touch controls and show
            // message boxes directly.
            aTimer.SynchronizingObject = this;
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            this.CenterToScreen();
            this.CenterToScreen();  
        }

        public void SetDeviceManager(clsDeviceManager pclsDeviceManager)
        {
            m_clsDeviceManager = pclsDeviceManager;
        }


        private void frmNetConnect_Load(object sender, EventArgs e)
        {
            XY_IniFile iniFile = new XY_IniFile();
            iniFile.XY_SetIniFile(Application.StartupPath + "\\system.ini");

            ipAddr_Connect.Value = iniFile.XY_INIGetStringValue("DEVICE", "IPAddr", "0.0.0.0");

            radioButton_Detect.Checked = true;
            textBoxX.Text = OblaTia.DialogResource._77;
        }
 
        private void buttonX_ConnectTest_Click(object sender, EventArgs e)
        {
            try
            {
                string[] ips = ipAddr_Connect.Value.Split('.');
                m_cIP[0] = byte.Parse(ips[0]);
                m_cIP[1] = byte.Parse(ips[1]);
                m_cIP[2] = byte.Parse(ips[2]);
                m_cIP[3] = byte.Parse(ips[3]);

                string bstrCmd = "update";
                if (this.radioButton_Detect.Checked)
                {
                    bstrCmd = "update";
                    
                    // On a reply bstrCmd is overwritten with the reply text. On a timeout it stays
                    // "update", fails the StartsWith test and reaches the else branch.
                    _UDP_InterruptDevice(ref bstrCmd, m_cIP);

                    if (bstrCmd.StartsWith("update firmware"))
                    {
                        m_clsDeviceManager.HM_ScanDevice(ipAddr_Connect.Value);

                        MessageBox.Show(OblaTia.DialogResource._78);
                    }
                    else
                    {
                        MessageBox.Show(OblaTia.DialogResource._79);
                    }
                }
                else
                {
                    // Each tick sends one request. The button is disabled so the user cannot start
                    // a second poll while one is running.
                    aTimer.Interval = 800;
                    aTimer.Enabled = true;

                    buttonX_ConnectTest.Checked = true;
                    buttonX_ConnectTest.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Each tick blocks the UI thread for up to the 100 ms receive timeout. In detect mode
        /// neither branch matches and the tick does nothing.
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            string bstrCmd;
            if (this.radioButton_Interrupt.Checked)
            {
                bstrCmd = "update";
                _UDP_InterruptDevice(ref bstrCmd, m_cIP);
                if (bstrCmd.StartsWith("update firmware"))
                {
                    aTimer.Enabled = false;
                    MessageBox.Show(OblaTia.DialogResource._80);
                    this.buttonX_ConnectTest.Enabled = true;
                    this.buttonX_ConnectTest.Checked = false;
                }
            }

            if (this.radioButton_DisableMotor.Checked)
            {
                bstrCmd = "disable";
                _UDP_InterruptDevice(ref bstrCmd, m_cIP);
                if (bstrCmd.StartsWith("disable motor"))
                {
                    aTimer.Enabled = false;
                    MessageBox.Show(OblaTia.DialogResource._81);
                    this.buttonX_ConnectTest.Checked = false;
                }
            }
        }

        /// <summary>
        /// Stops any poll still running before the modal dialog closes with Cancel.
        /// </summary>
        private void buttonX_Close_Click(object sender, EventArgs e)
        {
            buttonX_ConnectTest.Enabled = true;

            aTimer.Enabled = false;

            this.DialogResult = DialogResult.Cancel;
        }

        private void radioButton_Detect_Click(object sender, EventArgs e)
        {
            textBoxX.Text = OblaTia.DialogResource._82;
        }

        private void radioButton_Interrupt_Click(object sender, EventArgs e)
        {
            textBoxX.Text = OblaTia.DialogResource._83;
        }

        private void radioButton_DisableMotor_Click(object sender, EventArgs e)
        {
            textBoxX.Text = OblaTia.DialogResource._84;
        }

        /// <summary>
        /// Opens a new socket per call, bound to local port 5000, the same port it sends to. It
        /// sends str and waits up to 100 ms for at most 32 bytes. It returns the count of bytes
        /// sent, or -1 when the receive throws, and leaves str unchanged in that case.
        /// </summary>
        public int _UDP_InterruptDevice(ref string str, byte[] cIP)
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            Byte[] sendBytes = Encoding.ASCII.GetBytes(str.ToCharArray());
            IPAddress toIP = new IPAddress(cIP);
            IPEndPoint ipe = new IPEndPoint(toIP, m_nPortDebugOutput);
            EndPoint pPoint = ipe;


            s.ReceiveTimeout = 100;


            IPEndPoint ipLocal = new IPEndPoint(IPAddress.Any, m_nPortDebugOutput);
            s.Bind(ipLocal);


            int sendInt = s.SendTo(sendBytes, ipe);

            Byte[] receiveBytes = new Byte[32];
            try
            {
                int receiveInt = s.ReceiveFrom(receiveBytes, ref pPoint);
            }
            catch (SocketException)
            {
                s.Close();
                return -1;
            }

            s.Close();

            // Decodes the whole 32-byte buffer, so a short reply keeps trailing '\0' characters;
            // that is why callers test with StartsWith and not equality.
            str = Encoding.ASCII.GetString(receiveBytes);

            return sendInt;
        }

        /// <summary>
        /// Stopping and disposing the timer here prevents a tick from touching the form after it is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                aTimer.Enabled = false;
                aTimer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNetConnect));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton_DisableMotor = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.radioButton_Detect = new System.Windows.Forms.RadioButton();
            this.radioButton_Interrupt = new System.Windows.Forms.RadioButton();
            this.ipAddr_Connect = new DevComponents.Editors.IpAddressInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_ConnectTest = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddr_Connect)).BeginInit();
            this.SuspendLayout();
            // groupPanel1
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.radioButton_DisableMotor);
            this.groupPanel1.Controls.Add(this.groupBox1);
            this.groupPanel1.Controls.Add(this.radioButton_Detect);
            this.groupPanel1.Controls.Add(this.radioButton_Interrupt);
            this.groupPanel1.Controls.Add(this.ipAddr_Connect);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // radioButton_DisableMotor
            resources.ApplyResources(this.radioButton_DisableMotor, "radioButton_DisableMotor");
            this.radioButton_DisableMotor.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_DisableMotor.Name = "radioButton_DisableMotor";
            this.radioButton_DisableMotor.TabStop = true;
            this.radioButton_DisableMotor.UseVisualStyleBackColor = false;
            this.radioButton_DisableMotor.Click += new System.EventHandler(this.radioButton_DisableMotor_Click);
            // groupBox1
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.textBoxX);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // textBoxX
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.Border.Class = "TextBoxBorder";
            this.textBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX.ButtonCustom.DisplayPosition")));
            this.textBoxX.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX.ButtonCustom.Image")));
            this.textBoxX.ButtonCustom.Text = resources.GetString("textBoxX.ButtonCustom.Text");
            this.textBoxX.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX.ButtonCustom2.DisplayPosition")));
            this.textBoxX.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX.ButtonCustom2.Image")));
            this.textBoxX.ButtonCustom2.Text = resources.GetString("textBoxX.ButtonCustom2.Text");
            this.textBoxX.Name = "textBoxX";
            // radioButton_Detect
            resources.ApplyResources(this.radioButton_Detect, "radioButton_Detect");
            this.radioButton_Detect.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_Detect.Checked = true;
            this.radioButton_Detect.Name = "radioButton_Detect";
            this.radioButton_Detect.TabStop = true;
            this.radioButton_Detect.UseVisualStyleBackColor = false;
            this.radioButton_Detect.Click += new System.EventHandler(this.radioButton_Detect_Click);
            // radioButton_Interrupt
            resources.ApplyResources(this.radioButton_Interrupt, "radioButton_Interrupt");
            this.radioButton_Interrupt.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_Interrupt.Name = "radioButton_Interrupt";
            this.radioButton_Interrupt.UseVisualStyleBackColor = false;
            this.radioButton_Interrupt.Click += new System.EventHandler(this.radioButton_Interrupt_Click);
            // ipAddr_Connect
            resources.ApplyResources(this.ipAddr_Connect, "ipAddr_Connect");
            this.ipAddr_Connect.AutoOverwrite = true;
            this.ipAddr_Connect.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddr_Connect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipAddr_Connect.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddr_Connect.ButtonClear.DisplayPosition")));
            this.ipAddr_Connect.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddr_Connect.ButtonClear.Image")));
            this.ipAddr_Connect.ButtonClear.Text = resources.GetString("ipAddr_Connect.ButtonClear.Text");
            this.ipAddr_Connect.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddr_Connect.ButtonCustom.DisplayPosition")));
            this.ipAddr_Connect.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddr_Connect.ButtonCustom.Image")));
            this.ipAddr_Connect.ButtonCustom.Text = resources.GetString("ipAddr_Connect.ButtonCustom.Text");
            this.ipAddr_Connect.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddr_Connect.ButtonCustom2.DisplayPosition")));
            this.ipAddr_Connect.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddr_Connect.ButtonCustom2.Image")));
            this.ipAddr_Connect.ButtonCustom2.Text = resources.GetString("ipAddr_Connect.ButtonCustom2.Text");
            this.ipAddr_Connect.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddr_Connect.ButtonDropDown.DisplayPosition")));
            this.ipAddr_Connect.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddr_Connect.ButtonDropDown.Image")));
            this.ipAddr_Connect.ButtonDropDown.Text = resources.GetString("ipAddr_Connect.ButtonDropDown.Text");
            this.ipAddr_Connect.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddr_Connect.ButtonFreeText.DisplayPosition")));
            this.ipAddr_Connect.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddr_Connect.ButtonFreeText.Image")));
            this.ipAddr_Connect.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ipAddr_Connect.ButtonFreeText.Text = resources.GetString("ipAddr_Connect.ButtonFreeText.Text");
            this.ipAddr_Connect.ButtonFreeText.Visible = true;
            this.ipAddr_Connect.Name = "ipAddr_Connect";
            this.ipAddr_Connect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // labelX1
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // buttonX_ConnectTest
            resources.ApplyResources(this.buttonX_ConnectTest, "buttonX_ConnectTest");
            this.buttonX_ConnectTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ConnectTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ConnectTest.Name = "buttonX_ConnectTest";
            this.buttonX_ConnectTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ConnectTest.Click += new System.EventHandler(this.buttonX_ConnectTest_Click);
            // buttonX_Close
            resources.ApplyResources(this.buttonX_Close, "buttonX_Close");
            this.buttonX_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Close.Click += new System.EventHandler(this.buttonX_Close_Click);
            // frmNetConnect
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonX_Close);
            this.Controls.Add(this.buttonX_ConnectTest);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNetConnect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmNetConnect_Load);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ipAddr_Connect)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

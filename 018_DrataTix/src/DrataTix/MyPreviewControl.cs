/*
 * Hosts the preview picture and the import options: smoothing, smoothing error, connect, DXF read
 * type and centring. Every option change goes through previewChange. If previewing is off, it
 * clears the picture. Otherwise it sends .dxf, .ai and .plt names to the zoom view's
 * LogoPreviewThread and loads any other name directly into the picture box. A vector preview needs
 * m_view, which only the second constructor sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace DrataTix
{
    public partial class MyPreviewControl : UserControl
    {
        public UserControl_ZoomView m_view;
        public bool PreviewImageFlag = false;
        public bool PreviewCenterFlag = true;
        string m_fileName = string.Empty;
        /// <summary>
        /// previewChange sets this to true on every refresh, and nothing here resets it.
        /// </summary>
        public bool PreviewImageCheckState = false;

        public string PreviewName
        {
            get
            {
              
                return m_fileName;
            }
            set
            {
              
                // A null name is stored as empty, so the ToLower calls in previewChange never see
                // null.
                m_fileName = value != null ? value : string.Empty;
            }
        }

        /// <summary>
        /// Set from outside; it is aborted here when the preview checkbox is cleared.
        /// </summary>
        public Thread thread = null;

        public MyPreviewControl()
        {
            InitializeComponent();
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.BorderStyle = BorderStyle.None;
            pictureBox1.ErrorImage = null;
            pictureBox1.BackColor = Color.White; 
        }

       

        /// <summary>
        /// Turns previewing on by default. It also loads the connect checkbox from the global PLT
        /// setting; if that differs from the designer's checked state,
        /// checkBox_Connect_CheckedChanged fires and triggers a refresh.
        /// </summary>
        public MyPreviewControl(UserControl_ZoomView _view)
        {
            InitializeComponent();
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.BorderStyle = BorderStyle.None;
            pictureBox1.ErrorImage = null;
            pictureBox1.BackColor = Color.White; 
           PreviewImageFlag = true;
            m_view = _view;
            this.checkBox_PreviewImage.Text =  ZoomCtrlResource._38;//预览形状
            //初始化参数的选择状态
            this.checkBox_Connect.Checked = GlobalManager.HM_GlobalData._SystemParam.PltConnectEnable;
        }

        public void PictureboxImage(PictureBox m_picturebox)
        {
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.BorderStyle = BorderStyle.None;
            pictureBox1.ErrorImage = null;
            pictureBox1.BackColor = Color.White; 
        }

         /// <summary>
        /// 图形预览
        /// </summary>
        public void PreviewLogoImage(Image m_previewImage)
        {
            // When previewing is off, the supplied image is ignored and the picture is blanked.
            if (PreviewImageFlag)
            {
                pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBox1.Image = m_previewImage;
            }
            else
            {
                pictureBox1.Image = null;
            }
        }

        public void PreviewPicture(string m_path)
        {
            // ImageLocation makes the picture box load the image from this path itself.
            pictureBox1.ImageLocation = m_path;
        }

        private void checkBox_PreviewImage_CheckedChanged(object sender, EventArgs e)
        {
            // WinForms raises CheckedChanged before CheckStateChanged, so this flag is already
            // updated when checkBox_PreviewImage_CheckStateChanged calls previewChange.
            if (checkBox_PreviewImage.Checked)
            {
                PreviewImageFlag = true;
            }
            else
            {
                PreviewImageFlag = false;
                // Skips a thread that has already been aborted, so a second uncheck does not abort
                // it again.
                if (thread != null && thread.ThreadState != System.Threading.ThreadState.Aborted)
                {
                    thread.Abort();
                }
            }
        }

        private void checkBox_CenterImage_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_CenterImage.Checked)
            {
                PreviewCenterFlag = true;
            }
            else
            {
                PreviewCenterFlag = false;
            }
            previewChange();
        }

        private void previewChange()
        {
            PreviewImageCheckState = true;
            if (PreviewImageFlag)
            {
                // Matching is a case-insensitive substring test; for example, "Part.PLT" becomes
                // "part.plt" and takes the vector path.
                if (PreviewName.ToLower().Contains(".dxf") || PreviewName.ToLower().Contains(".ai") || PreviewName.ToLower().Contains(".plt"))
                {
                    PreviewLogo();
                }
                else
                {
                    PreviewPicture(PreviewName);
                }
            }
            else
            {
                pictureBox1.Image = null;
            }
        }

        private void PreviewLogo()
        {
            m_view.LogoPreviewThread();
        }

        private void checkBox_PreviewImage_CheckStateChanged(object sender, EventArgs e)
        {
            previewChange();
        }

        

        private void checkBox_Smooth_CheckedChanged(object sender, EventArgs e)
        {
            // The error box is editable only while smoothing is on.
            numericText_Error.Enabled = checkBox_Smooth.Checked;
            previewChange();
        }

       
        public bool BSmoother
        {
            get
            {
                return this.checkBox_Smooth.Checked;
            }
            set
            {
                this.checkBox_Smooth.Checked = value;
            }
        }

        public float SmoothError
        {
            get
            {
                // Returns the box's value even when smoothing is off; callers must check BSmoother
                // themselves.
                return this.numericText_Error.TextBoxValue;
            }
        }
         
        public bool DxfReadType2
        {
            get
            {
                return this.checkBox_DxfType2.Checked;
            }
        }

        private void checkBox_Connect_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the choice straight into the shared system parameters before refreshing the
            // preview.
            GlobalManager.HM_GlobalData._SystemParam.PltConnectEnable = checkBox_Connect.Checked;
            previewChange();
        }

        private void numericText_Error_TextChanged(object sender, EventArgs e)
        {
            previewChange();
        }

        private void checkBox_DxfType2_CheckedChanged(object sender, EventArgs e)
        {
            previewChange();
        }
    }
}

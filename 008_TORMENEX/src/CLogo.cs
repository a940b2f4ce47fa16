/*
 * Abstract logo object holding an image file reference, a size, per-axis scale percentages and the
 * original size. It also holds rendering state such as bitmaps, a draw color and a graphics path,
 * which other code sets and reads through properties. Width and Height keep their proportions
 * while the aspect lock is on. Saving copies the referenced file into Defaults.LMSDirectory when
 * that setting is non-empty and rewrites FileName to point at the copy. Loading accepts several
 * older element versions and re-points FileName at the same directory.
 */
using System;
using System.Drawing;
using System.Collections;
using Excel.Xml;
using System.Xml;
using System.Drawing.Drawing2D;
using System.IO;
namespace TORMENEX
{
	/// <summary>
	/// Summary description for CLogo.
	/// </summary>
	[Serializable]
    public abstract class CLogo : CObject 
	{
        CmpDouble   m_width;
        CmpDouble   m_height;
        /// <summary>
        /// Full path of the image file. The XML pair keeps only the text after the last backslash
        /// as the file name.
        /// </summary>
        CmpString   m_fileName;
        private long m_filesize = 0;
        /// <summary>
        /// Scale percentages. 100 is the default, and it is also the value assumed for files
        /// written before version 10.
        /// </summary>
        private double m_LogoScaleX;
        private double m_LogoScaleY;

        /// <summary>
        /// Plain doubles behind StartX/StartY, kept apart from the inherited X/Y position.
        /// </summary>
        private double m_dStartX = 0.0;
        private double m_dStartY = 0.0;
        /// <summary>
        /// Size of the unscaled logo. Elements older than version 10 take it from the loaded Width
        /// and Height.
        /// </summary>
        private double m_OriginalLogoWidth = 0.0;
        private double m_OriginalLogoHeight = 0.0;
        
        private PointF startpoint = new PointF(0f, 0f);
        /// <summary>
        /// The bitmaps and the graphics path are only held here; this class neither creates nor
        /// disposes them.
        /// </summary>
        private Bitmap bmpSelect;
        private Bitmap bmpDraw;
        private Color drawColor;
        public ArrayList Premitives = new ArrayList();
        //--- keep track of logo aspect ratio---------------------------
        protected double m_aspectRatio = 1;		//  aspect = height/width
        /// <summary>
        /// Saved as the AspectRatioLock attribute. While it is true, setting Width or Height
        /// rescales the other size.
        /// </summary>
        public bool m_bAspectRatioLock = true;
        private CmpInteger m_LogoNumber;
        private bool bIsRealLogo;
        private RectangleF rtLogo;
        private RectangleF origLogoRect;

        private GraphicsPath logoGP = null;

        private ArrayList m_HatchedLogo = null;
		public CLogo() 
		{
            m_eObjType = EObjectType.CLogo;
            m_fileName = new CmpString("None");
            m_width = new CmpDouble(10);
            m_height = new CmpDouble(10);
            m_LogoNumber = new CmpInteger(0);
            Name = "Logo";
            bIsRealLogo = false;
            m_LogoScaleX = 100;
            m_LogoScaleY = 100;
		}

        public double LogoScaleX
        {
            get
            {
                return m_LogoScaleX;
            }
            set {
                // Zero or negative values are ignored, and the previous scale stays.
                if((double)value>0)
                    m_LogoScaleX = value; }
        }
        public double LogoScaleY
        {
            get
            {
                return m_LogoScaleY;
            }
            set {
                if ((double)value > 0)
                    m_LogoScaleY = value;
            }
        }
        public double OriginalLogoWidth
        {
            get
            {
                return m_OriginalLogoWidth;
            }
            set
            {
                m_OriginalLogoWidth = value;
            }
        }
        public double OriginalLogoHeight
        {
            get
            {
                return m_OriginalLogoHeight;
            }
            set
            {
                m_OriginalLogoHeight = value;
            }
        }

        public PointF StartPoint
        {
            get
            {
                return startpoint; ;
            }
            set
            {
                startpoint = value;
            }
        }
        public bool IsRealLogo
        {
            get
            {
                return bIsRealLogo;
            }
            set
            {
                bIsRealLogo = value;
            }
        }
        public RectangleF RectLogo
        {
            get
            {
                return rtLogo;
            }
            set
            {
                rtLogo = value;
            }
        }
        public RectangleF OrigLogoRect
        {
            get
            {
                return origLogoRect;
            }
            set
            {
                origLogoRect = value;
            }
        }
        public Bitmap SelectedBMP
        {
            get
            {
                return bmpSelect;
            }
            set
            {
                bmpSelect = value;
            }
        }
        public Color DrawColor
        {
            get
            {
                return drawColor;
            }
            set
            {
                drawColor = value;
            }
        }
        public GraphicsPath LogoGP
        {
            get
            {
                return logoGP;
            }
            set
            {
                logoGP = value;
            }
        }
        public ArrayList HatchedLogo
        {
            get { return m_HatchedLogo; }
            set { m_HatchedLogo = value; }
        }
        public Bitmap DrawBMP
        {
            get
            {
                return bmpDraw;
            }
            set
            {
                bmpDraw = value;
            }
        }
        public long FileSize
        {
            get
            {
                return m_filesize;
            }
            set
            {
                m_filesize = value;
            }
        }
        /// <summary>
		/// set aspect ratio (height:width)
		/// </summary>
		/// <param name="height"></param>
		/// <param name="width"></param>
        public void setAspectRatio(double height, double width)
		{
			// A zero side would make the ratio zero or infinite, so 1 is used instead.
			if (height==0 || width==0) m_aspectRatio = 1;
			else
			{
				m_aspectRatio = height/width;
			}
		}


        public override int ImageIndex { get { return 32; } }

        public double StartX
        {
            get { return m_dStartX; }
            set { m_dStartX = value; }
        }
        public double StartY
        {
            get { return m_dStartY; }
            set { m_dStartY = value; }
        }
         
        public CmpDouble Width
        {
            get { return m_width; }
            set {
				// With the lock on, the height is scaled by the ratio of new to old width before
				// the instance is replaced. For width 10, height 5 and a new width of 20, the
				// height becomes 20·5/10 = 10. A current width of 0 skips the scaling, which
				// avoids dividing by zero.
				if ( m_bAspectRatioLock && m_width.Value!=0)
				{
					m_height.Value = value.Value * m_height.Value/m_width.Value;
					m_width = value;
				}
				else
				{
					m_width = value; 
				}
				
            }
        }
        public CmpDouble Height
        {
            get { return m_height; }
            set {
				// Works like the Width setter: with height 5, width 10 and a new height of 10, the
				// width becomes 10·10/5 = 20.
				if ( m_bAspectRatioLock && m_height.Value!=0)
				{
					m_width.Value = value.Value * m_width.Value/m_height.Value;
					m_height = value;
				}
				else
				{
					m_height = value; 
				}
				
            }

        }

        public CmpString FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public CmpInteger LogoNumber
        {
            get { return m_LogoNumber; }
            set { m_LogoNumber = value; }
        }
        /// <summary>
        /// Only width and height are converted along with the base; the scale percentages have no
        /// unit.
        /// </summary>
        public override void ToInch()
        {
            base.ToInch();
            m_width.ToInch();
            m_height.ToInch();
        }
        public override void ToMM()
        {
            base.ToMM();
            m_width.ToMM();
            m_height.ToMM();
        }
        #region Xml Support

        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            XmlElementPlus node = xmlDocument.CreateElement("Logo", Version);
            node.AppendChild(base.GetXmlElement(xmlDocument, ""));
            node.AppendChild(Width.GetXmlElement(xmlDocument, "Width"));
            node.AppendChild(Height.GetXmlElement(xmlDocument, "Height"));
            // Keeps the text after the last backslash, so dir\brand.png gives brand.png, and a
            // name with no backslash is used whole.
            string[] fileInfo = FileName.Value.Split('\\');
            string file = fileInfo[fileInfo.GetUpperBound(0)];
            if (Defaults.LMSDirectory != "")
            {
                // Copies only when the source exists and is not already the directory's own copy.
                // Otherwise FileName is saved unchanged.
                if (Defaults.LMSDirectory + "\\" + file != FileName.Value && File.Exists(FileName.Value))
                {
                    if (!Directory.Exists(Defaults.LMSDirectory))
                        Directory.CreateDirectory(Defaults.LMSDirectory);
                    // A file that already exists under that name is left alone, and the copy goes
                    // under a new name from CreateUniqueLogoFile.
                    if (!File.Exists(Defaults.LMSDirectory + "\\" + file))
                    {
                        File.Copy(FileName.Value, Defaults.LMSDirectory + "\\" + file, true);
                    }
                    else
                    {
                        file = CreateUniqueLogoFile(file.Trim());
                        File.Copy(FileName.Value, Defaults.LMSDirectory + "\\" + file, true);
                    }

                    // Saving changes the object itself: FileName now points at the copy, both in
                    // memory and in the written element.
                    FileName.Value = Defaults.LMSDirectory + "\\" + file;
                }
            }
            node.AppendChild(FileName.GetXmlElement(xmlDocument, "FileName"));

            // These values are written as attributes of the Logo element, while Width, Height,
            // FileName and LogoNumber are child elements.
            node.SetAttributeBool("AspectRatioLock", m_bAspectRatioLock);
            node.SetAttributeDouble("LogoScaleX", m_LogoScaleX);
            node.SetAttributeDouble("LogoScaleY", m_LogoScaleY);
            node.SetAttributeDouble("OriginalLogoWidth", m_OriginalLogoWidth);
            node.SetAttributeDouble("OriginalLogoHeight", m_OriginalLogoHeight);
            node.AppendChild(m_LogoNumber.GetXmlElement(xmlDocument, "LogoNumber"));
            return node;
        }
        /// <summary>
        /// Drops the extension and appends the first free counter plus ".log", e.g. "brand.png"
        /// becomes "brand1.log", then "brand2.log". A name without a dot is used whole.
        /// </summary>
        private string CreateUniqueLogoFile(string filename)
        {
            int i = 1;
            string file_extension = filename.LastIndexOf('.') >= 0 ? filename.Substring(0, filename.LastIndexOf('.')) : filename;
            string savefile = file_extension + i.ToString() + ".log";
            while (File.Exists(Defaults.LMSDirectory + "\\" + savefile))
            {
                i++;
                savefile = file_extension + i.ToString() + ".log";
            }
            return savefile;
        }

        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            // Each version test below lets older elements load. AspectRatioLock is read from
            // version 6, FileName redirection from 8, LogoNumber from 9, and the scale and
            // original size from 10.
            xmlElement.VerifyVersion(Version);
            if (xmlElement.Version > 5)
            {
                m_bAspectRatioLock = xmlElement.GetAttributeBool("AspectRatioLock");
            }
            // SetXmlElement fills the held instances directly, so the aspect lock in the setters
            // does not change the loaded sizes.
            Width.SetXmlElement(xmlElement.SelectSingleNode("Width"));
            Height.SetXmlElement(xmlElement.SelectSingleNode("Height"));

            if (xmlElement.Version > 9)
            {
                m_LogoScaleX = xmlElement.GetAttributeDouble("LogoScaleX"); 
                m_LogoScaleY = xmlElement.GetAttributeDouble("LogoScaleY");
                m_OriginalLogoWidth = xmlElement.GetAttributeDouble("OriginalLogoWidth");
                m_OriginalLogoHeight = xmlElement.GetAttributeDouble("OriginalLogoHeight");
            }
            else
            {
                // Elements older than version 10 get 100% scale and use the just-loaded Width and
                // Height as the original size. This is why the sizes are read before this branch.
                m_LogoScaleX = 100;
                m_LogoScaleY = 100;
                m_OriginalLogoWidth = (double)Width.Value;
                m_OriginalLogoHeight = (double)Height.Value;
           }
            base.SetXmlElement(xmlElement.FirstChild);
            FileName.SetXmlElement(xmlElement.SelectSingleNode("FileName"));
            if (xmlElement.Version > 7)
            {
                // The stored path is reduced to its file name and placed under LMSDirectory, where
                // GetXmlElement copies files. An empty directory setting keeps the saved path.
                string[] fileInfo = FileName.Value.Split('\\');
                string file = fileInfo[fileInfo.GetUpperBound(0)];
                if (Defaults.LMSDirectory != "")
                    FileName.Value = Defaults.LMSDirectory + "\\" + file;
            }
            if (xmlElement.Version > 8)
            {
                LogoNumber.SetXmlElement(xmlElement.SelectSingleNode("LogoNumber"));
            }
        }

        /// <summary>
        /// Written on save; the read branches compare against the version found on the element.
        /// </summary>
        private static int Version = 10;
        #endregion
    }
}

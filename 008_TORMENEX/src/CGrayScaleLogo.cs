using System;
using Excel.Xml;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Text;
using System.IO;

namespace TORMENEX
{
	/// <summary>
	/// Grayscale object for converting colored rtf files to barcode objects
	/// </summary>
	[Serializable]
	public abstract class CGrayScaleLogo :  CObject
	{
		#region *************************fields*************************
		protected double m_aspectRatio = 1;
		private CmpDouble m_width;
		private CmpDouble m_height;
        private double m_Intensity;
		private CmpString m_fileName;
		private Bitmap m_bmpSelect;			//hose - image file
		private Bitmap m_bmpDraw;			//graphical representaion of grayscale file
		private Bitmap m_bmpGrayScale;		//grayscale bmp
		private Color m_drawColor;
        private bool m_Monochrome;

		/// <summary>
		/// to determine whether the appearance of the logo is aspect ratio locked
		/// </summary>
		public Boolean m_bAspectRatioLock = true;
		private bool m_Invert;
		private RectangleF m_rtLogo;
		private CmpDouble m_dpiX;
		private CmpDouble m_dpiY;
		#endregion 
		#region **********************constructors**********************
		/// <summary>
		///  object constructor
		/// </summary>
		public  CGrayScaleLogo():base()
		{
			m_eObjType = EObjectType.CGrayScaleLogo;
			m_fileName = new CmpString("None");
			m_width = new CmpDouble(10);
			m_height = new CmpDouble(10);
			m_dpiX = new CmpDouble(96);
			m_dpiY = new CmpDouble(96);
			Name = "GrayScaleLogo"; 
			m_Monochrome = false;
			m_Invert = false;
            m_Intensity = 100;
		}
		#endregion 
		#region ********************public properties*******************
		public override int ImageIndex
		{
			get{return 56;}
		}
        public CmpDouble Width
        {
            get
            {
				
				return m_width;
            }
            set
            {
				
				if (m_bAspectRatioLock && m_width.Value!=0)
				{
					//adjustment to m_height will also call ajustment to m_width: 
					//this approach ensures consistency when editing the barcose from barcode form in addition to resizing directly on document
					m_height.Value = value.Value*m_height.Value/m_width.Value;
					m_width = value;
				}
				else
					m_width = value;
            }
        }
        public CmpDouble Height
        {
            get
            {
				return m_height;
            }
            set
            {
				if (m_bAspectRatioLock && m_height.Value!=0)
				{//adjustment to m_width will also call ajustment to m_height:
					//this approach ensures consistency when editing the barcose from barcode form in addition to resizing directly on document
					m_width.Value = value.Value*m_width.Value/m_height.Value;
					m_height = value;
				}
				else
					m_height = value;
            }
        }

        public double Intensity
        {
            get
            {
                return m_Intensity;
            }
            set
            {
                //make sure between 0 and 30000
                double Result =Math.Min(30000,Math.Max(0,(double)value));

                m_Intensity = Result;


            }
        }

        public bool Inverted
        {
            get
            {
                return m_Invert;
            }
            set
            {
                m_Invert = value;
            }
        }
        public bool MonoChrome
        {
            get
            {
                return m_Monochrome;
            }
            set
            {
                m_Monochrome = value;
            }
        }
        public CmpString FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }
        public RectangleF RectLogo
        {
            get
            {
                return m_rtLogo;
            }
            set
            {
                m_rtLogo = value;
            }
        }
        public Bitmap SelectedBMP
        {
            get
            {
                return m_bmpSelect;
            }
            set
            {
                m_bmpSelect = value;
            }
        }
        public Bitmap GrayScaleBMP
        {
            get
            {
                return m_bmpGrayScale;
            }
            set
            {
                m_bmpGrayScale = value;
            }
        }
        public Color DrawColor
        {
            get
            {
                return m_drawColor;
            }
            set
            {
                m_drawColor = value;
            }
        }
        public Bitmap DrawBMP
        {
            get
            {
                return m_bmpDraw;
            }
            set
            {
                m_bmpDraw = value;
            }
        }
        public CmpDouble DpiX
        {
            get
            {
                return m_dpiX;
            }
            set
            {
                m_dpiX = value;
            }
        }
        public CmpDouble DpiY
        {
            get
            {
                return m_dpiY;
            }
            set
            {
                m_dpiY = value;
            }
        }
		#endregion ****************public properties*******************
		#region ********************public methods**********************
		/// <summary>
		/// Only width and height are converted along with the base. DpiX and DpiY are left
		/// unchanged.
		/// </summary>
		public override void ToInch()
		{
			base.ToInch ();
			m_width.ToInch();
			m_height.ToInch();
		}
		public override void ToMM()
		{
			base.ToMM();
			m_width.ToMM();
			m_height.ToMM();
		}
	
		#endregion 
		#region***********************IPersistable members**********************
		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement = xmlDocument.CreateElement("GrayScaleLogo", Version);
			xmlElement.AppendChild(base.GetXmlElement(xmlDocument,""));
			xmlElement.AppendChild(this.Width.GetXmlElement(xmlDocument, "Width"));
			xmlElement.AppendChild(this.Height.GetXmlElement(xmlDocument, "Height"));

			//Save image to app folder to avoid prompting for missing file
			if (Defaults.LMSDirectory != "")
			{
				// Extract file name from path
				string[] stringElements = this.FileName.Value.Split('\\');
				// The file name is the text after the last backslash, so C:\logos\a.bmp gives
				// a.bmp. A path with no backslash is kept whole.
				string sFile = stringElements[stringElements.GetUpperBound(0)];
				// Don't copy file if it is already in App folder
				if(Defaults.LMSDirectory + "\\" + sFile != FileName.Value)
				{
					if (!Directory.Exists(Defaults.LMSDirectory))
						Directory.CreateDirectory(Defaults.LMSDirectory);
					// An existing file of the same name in the folder is never overwritten; the
					// image is copied under the first free numbered name instead, as CLogo does,
					// e.g. a1.bmp, and FileName is pointed at that copy below.
					if(System.IO.File.Exists(this.FileName.Value))
					{
						// The copy is skipped when the source file does not exist, so the save
						// goes on.
						for (int i = 1; System.IO.File.Exists(Defaults.LMSDirectory + "\\" + sFile); i++)
							sFile = Path.GetFileNameWithoutExtension(stringElements[stringElements.GetUpperBound(0)]) + i + Path.GetExtension(stringElements[stringElements.GetUpperBound(0)]);
						System.IO.File.Copy(this.FileName.Value, Defaults.LMSDirectory + "\\" + sFile); 
					}
					// Saving changes FileName on this object itself, not only in the written XML.
					FileName.Value = Defaults.LMSDirectory + "\\" +  sFile;
				}
			}
			xmlElement.AppendChild(this.FileName.GetXmlElement(xmlDocument, "FileName"));
			// Only DpiY is saved, under Resolution. DpiX is neither written nor read back.
			xmlElement.AppendChild(this.DpiY.GetXmlElement(xmlDocument, "Resolution"));
			xmlElement.SetAttributeBool("Inverted", this.m_Invert);
			// The attribute spellings are the file format, and SetXmlElement reads the same names.
			xmlElement.SetAttributeBool("Monochrom", this.m_Monochrome);
            xmlElement.SetAttributeDouble("Intensity", this.m_Intensity);


            return xmlElement;
		}
		
		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
            xmlElement.VerifyVersion(Version);
			// The base element is read as FirstChild because GetXmlElement appends it first.
			// Changing that order breaks loading.
			base.SetXmlElement(xmlElement.FirstChild);
			Width.SetXmlElement(xmlElement.SelectSingleNode("Width"));
			Height.SetXmlElement(xmlElement.SelectSingleNode("Height"));
			FileName.SetXmlElement(xmlElement.SelectSingleNode("FileName"));
			DpiY.SetXmlElement(xmlElement.SelectSingleNode("Resolution"));
			m_Invert=xmlElement.GetAttributeBool("Inverted");
			m_Monochrome=xmlElement.GetAttributeBool("Monochrom");
            // The value is assigned straight to the field, so a loaded intensity bypasses the
            // 0..30000 clamp in the Intensity setter.
            this.m_Intensity = xmlElement.GetAttributeDouble("Intensity");

			string[] stringElements = this.FileName.Value.Split('\\');
			string sFile = stringElements[stringElements.GetUpperBound(0)];
			// If App folder has been set, reset FileName to that location
			if(Defaults.LMSDirectory!="")
				FileName.Value = Defaults.LMSDirectory + "\\" +  sFile;
		}
	
		#endregion 
		private static int Version = 1;
	}
}

/*
 * Defines the abstract text, text-ring, line and rectangle objects that sit on top of CObject.
 * Each one saves and loads itself as a versioned XmlElementPlus whose first child is always the
 * base CObject element, and converts its length fields between millimetres and inches. CText also
 * fills itself from a DXF-derived element, refreshes its string from serial or batch files through
 * UpdateView, and encodes text for output. While building output it writes HATCHSTYLE, STYLE,
 * INCLUDE, TC and ALTCHARS lines into the lists of a CCmdArg. Custom fonts are kept in one static
 * list shared by every instance, and a font's ID comes from its position in that list.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Excel.Xml;
using Dradefen;
using System.IO;
using Dradefen.Barcodes;


namespace TORMENEX
{
  [Serializable()]
	public abstract class CText : CObject
	{
    
    #region Member Variables
    public static int m_nFontDef = 1;//0 indicates that the default font should be used and 1 indicates that the text should be treated explicitly as single structure font

		private CmpDouble	m_dWidth;
		private CmpDouble	m_dTextHeight;
		private CmpDouble	m_dLinearWidth;
    private CmpDouble m_dAngularWidth;
    /// <summary>
    /// Plain double sizes that ToInch and ToMM leave unchanged and that GetXmlElement does not
    /// write.
    /// </summary>
    protected double textWidth;
    protected double originalWidth;
    protected double m_Depth;

		private CmpString m_zText;
		private String m_zFont;
    private string m_zFontPath;

    private double m_dStartX = 0;
    private double m_dStartY = 0;
    /// <summary>
    /// Horizontal scale as a percentage, so 100 means unscaled; a DXF "textscale" of 1.5 is stored
    /// here as 150.
    /// </summary>
    private double m_dTextScaleX = 100;

		private int	m_nFontStyle;
		private int	m_nFillStyle; 
		private int	m_nHatchAngle;               
		private CmpDouble m_dFillLineGap;
		private CmpDouble m_dBorderGap;//distance from the center of characters near the border to the border

		/// <summary>
		/// Written into every saved "Text" element. SetXmlElement compares the loaded element's
		/// version against thresholds such as 7, 8, 9 and 11 to decide which attributes exist, so a
		/// new field needs this number raised and a matching version check on load.
		/// </summary>
		private static int	Version = 12;

    /// <summary>
    /// Saved as the "txtoutvarname" attribute of the TextTypes child and read back only from
    /// version 6 onward.
    /// </summary>
    public string txtToolOutVarName = "";

    private bool m_bIsRightLeft = false;

		private EFontType m_eFontType;
    private ETextJustification m_eJustification;
    private ETextDirection m_eDirection;
  	private CmpDouble m_dVerticalSpace;
  	private CmpDouble m_dLineSpace;
    private CmpDouble m_dSlant;
    /// <summary>
    /// Static, so the same list is shared by every CText in the process; a font's position in it
    /// fixes the ID returned by GetFontID.
    /// </summary>
    private static ArrayList m_zCustomFonts = new ArrayList();
		#endregion

    #region CText New Properties
    private bool bMultiline = false;

    private ArrayList logoList = null;
    private ArrayList topBottomList = null;
    
    private double m_dMaxLineWidth = 0;
    private ArrayList lineWidthList = null;

    #endregion

    #region Constructor
		/// <summary>
		/// m_TxtTypes is given a fresh list here, and the constructor body runs after the null
		/// field initializer, so a new object starts with an empty list rather than null.
		/// </summary>
		public CText()
		{
			m_eObjType = EObjectType.CText;
			// Default text comes from MultiLang entry 171, and the literal is the fallback passed
			// with it.
			m_zText = new CmpString(MultiLang.ml.ml_string(171,"Text to be Lased"));
			m_dWidth = new CmpDouble(10);
			m_dTextHeight = new CmpDouble(10);
			m_zFont = MultiLang.ml.ml_string(172,"Default font");
            // Fonts folder next to the executable; SetXmlElement replaces it only when a saved
            // path exists as a directory on this machine.
            m_zFontPath = Application.StartupPath + "\\Fonts";
			m_nFontStyle = 0;
			m_nFillStyle = 0;
			m_nHatchAngle = 0;
			m_dFillLineGap = new CmpDouble(0.01);
			m_dBorderGap = new CmpDouble(0.01);
			m_dLinearWidth = new CmpDouble(0);
			m_dAngularWidth = new CmpDouble(0);
			Name = "Text";
			m_eJustification = ETextJustification.Left;
      m_eDirection = ETextDirection.Horizontal;
			m_dVerticalSpace = new CmpDouble(0);
			m_dLineSpace = new CmpDouble(0);

      m_TxtTypes = new ArrayList();
      m_dSlant = new CmpDouble(0);
		}
    #endregion

    #region CText Properties
    public double TextScaleX
    {
      set
      {
        m_dTextScaleX = value;
      }
      get
      {
        return m_dTextScaleX;
      }
    }
    public bool IsRightToLeft
    {
      set
      {
        m_bIsRightLeft = value;
      }
      get
      {
        return m_bIsRightLeft;
      }
    }
    public bool Multiline
    {
      set { bMultiline = value; }
      get { return bMultiline; }
    }
    public ArrayList LogoList
    {
      set
      {
        logoList = value;
      }
      get
      {
        return logoList;
      }
    }

    public ArrayList TopBottomList
    {
      get { return topBottomList; }
      set { topBottomList = value; }
    }

    public double MaxLineWidth
    {
      get { return m_dMaxLineWidth; }
      set { m_dMaxLineWidth = value; }
    }

    public ArrayList LineWidthList
    {
      get { return lineWidthList; }
      set { lineWidthList = value; }
    }
  
    /// <summary>
    /// Replaces the list reference rather than copying entries; IsTextToolUsed reads Count on it
    /// directly, so it must not be null.
    /// </summary>
    public void SetTextTypes( ArrayList txtTypes )
    {
      m_TxtTypes = txtTypes;
    }
    public ArrayList GetTextTypes()
    {
      return m_TxtTypes;
    }
    public bool IsTextToolUsed()
    {
      return m_TxtTypes.Count > 0;
    }
    #endregion

    #region CText New Functions
    /// <summary>
    /// Searches the shared list with String.CompareTo and appends the name only when no entry
    /// compares equal. It returns true only when the name was newly added, and writeFontCommand
    /// relies on that to emit its INCLUDE line just once.
    /// </summary>
    new public static bool AddFont( string zFont )
    {
      bool bResult = false;
      bool bPresentAlready = false;

      for( int i = 0; i < m_zCustomFonts.Count; i++ )
      {
        if( ((String)m_zCustomFonts[i]).CompareTo( zFont ) == 0 )
          bPresentAlready = true;
      }

      if( !bPresentAlready )
        m_zCustomFonts.Add( zFont );

      bResult = !bPresentAlready;

      return bResult;
    }
    /// <summary>
    /// Returns the list index plus 2, so the first registered font gets 2 and the third gets 4; a
    /// name that is not registered returns -1.
    /// </summary>
    new public static int GetFontID( String zFont )
    {
      int nFontID = -1;
      for( int i = 0; i < m_zCustomFonts.Count; i++ )
      {
        if( ((String)m_zCustomFonts[i]).CompareTo( zFont ) == 0 )
          nFontID = i;
      }
      if( nFontID >= 0 )
        nFontID += 2;
      return nFontID;
    }
    
    
    #endregion

    #region CText Default Properties
    public override int ImageIndex { get { return 4; } }

    public double TextWidth
    {
			get {return textWidth;}
			set {textWidth = value;}
		}
    public double Depth
    {
      get { return m_Depth; }
      set { m_Depth = value; }
    }

    public double OriginalWidth
		{
			get {return originalWidth;}
			set {originalWidth = value;}
		}
    /// <summary>
    /// The setter swaps the registry for all instances at once, which renumbers every ID GetFontID
    /// returns.
    /// </summary>
    public static ArrayList CustomFonts
    {
      get { return m_zCustomFonts; }
      set { m_zCustomFonts = value; }
    }

		public int FontStyle
		{
			get {return m_nFontStyle;}
			set {m_nFontStyle = value;}
		}
    public EFontType FontType
    {
      get { return m_eFontType; }
      set { m_eFontType = value; }
    }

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

		public CmpDouble BorderOffset
		{
			get {return m_dBorderGap;}
			set {m_dBorderGap = value;}
		}

    public CmpDouble FillingLineGap
    {
			get {return m_dFillLineGap;}
			set {m_dFillLineGap = value;}
		}

		public int FillingStyle
    {
			get {return m_nFillStyle;}
			set {m_nFillStyle = value;}
		}

		public int HatchingAngle
    {
			get {return m_nHatchAngle;}
			set {m_nHatchAngle = value;}
		}

    public CmpDouble TextHeight
    {
			get {return m_dTextHeight;}
			set {m_dTextHeight = value;}
		}

    public CmpDouble Width
    {
			get {return m_dWidth;}
			set {m_dWidth = value;}
		}

		public CmpDouble LinearWidth
    {
			get {return m_dLinearWidth;}
			set {m_dLinearWidth = value;}
		}

		public CmpDouble AngularWidth
    {
			get {return m_dAngularWidth;}
			set {m_dAngularWidth = value;}
		}

		public CmpString Text
    {
			get {return m_zText;}
			set {m_zText = value;}
		}

		public String Font
    {
			get {return m_zFont;}
			set {m_zFont = value;}
		}

    public String FontPath
    {
      get { return m_zFontPath; }
      set { m_zFontPath = value; }
    }

    public ETextJustification TextJustification
    {
			get {return m_eJustification;}
			set {m_eJustification = value;}
		}

    public ETextDirection TextDirection
    {
      get {return m_eDirection;}
      set {m_eDirection = value;}
		}

    public CmpDouble VerticalSpace
    {
			get {return m_dVerticalSpace;}
			set {m_dVerticalSpace = value;}
		}

    public CmpDouble LineSpace
    {
			get {return m_dLineSpace;}
			set {m_dLineSpace = value;}
		}

    public CmpDouble Slant
    {
      get {return m_dSlant;}
			set {m_dSlant = value;}
		}
    #endregion

    #region TextType List
    private ArrayList m_TxtTypes = null;
    #endregion
    #region CText Functions

    // Encodes a string against what it will be.  It returns the string and via a bool
    // whether or not it is a unicode string or not.
    public String GetEncodeText( ref bool bUnicode, string zText )
    {
      char ch;
      String zEncodedText = "";

      bUnicode = false;
      for( int i = 0; i < zText.Length; i++ )
      {
        ch = zText[i];

        // One character above 255 is enough to switch the whole string to the hex form.
        if( (int)ch > 255 )
        {
          bUnicode = true;
        }
      }

      if( !bUnicode )
      {
        // Each character becomes bytes in the system default code page, and each byte is then
        // copied back as one character.
        byte[] chars = System.Text.Encoding.Default.GetBytes( zText );

        zEncodedText = "";
        for( int i = 0; i < chars.Length; i++ )
        {
          // A quote (byte 34) becomes \034 and a backslash (byte 92) becomes \092, so "a\"b" comes
          // out as a\034b.
          if( ((char)(byte)chars[i] == '"') || ((char)(byte)chars[i] == '\\') )
            zEncodedText += "\\" + ((byte)chars[i]).ToString( "000" );
          else
            zEncodedText = zEncodedText + new string((char)(byte)chars[i], 1);
        }
      }
      else
      {
        char ch1;
        // Only the hex form honours IsRightToLeft, by walking the string from its end; the byte
        // form always keeps the original order.
        if (IsRightToLeft)
        {
          for (int i = zText.Length - 1; i >= 0; i--)
          {
            ch1 = zText[i];
            // Each UTF-16 code unit becomes four uppercase hex digits, so "AB" gives "00410042"
            // left to right and "00420041" right to left.
            zEncodedText = zEncodedText + ((int)ch1).ToString("X4");
          }
        }
        else {
          for (int i = 0; i < zText.Length; i++)
          {
            ch1 = zText[i];
            zEncodedText = zEncodedText + ((int)ch1).ToString("X4");
          }
        }
      }

      return zEncodedText;
    }
    // Converts the property information, which exists on a single line of the DXF file,
    // to CText format and places it on the CText specific property pages.
    public void SetDXFTextProperties(Excel.Xml.XmlElementPlus xmlElement, double logoX, double logoY)
    {
      Font = xmlElement.GetAttributeString("fontname");
      FontType = ( EFontType )xmlElement.GetAttributeEnum( "fonttype", FontType.GetType(), FontType.ToString() );
      // Only the standard font type takes style, fill and gap values from the element; any other
      // type gets its style and fill reset to 0.
      if( FontType == EFontType.Standard )
      {
        FontStyle = xmlElement.GetAttributeInt( "fontstyle" );
        FillingStyle = xmlElement.GetAttributeInt( "fillstyle" );
        FillingLineGap.Value = xmlElement.GetAttributeDouble( "fillgap" );
        BorderGap = 0.0001;
        HatchAngle = 0.0;
      }
      else
      {
        // If the named font file is not in the application's Fonts folder, STDFONT.FNT is used in
        // its place.
        if( !File.Exists( Defaults.ApplicationPath + "\\Fonts\\" + Font ) )
          Font = "STDFONT.FNT";

        FontStyle = 0;
        FillingStyle = 0;
      }

      if (xmlElement.HasAttribute("textscale"))
        TextScaleX = xmlElement.GetAttributeDouble("textscale") * 100;
      // The angle is stored with its sign flipped. "fillangle" is the fallback when the element
      // has no "angle".
      if (xmlElement.HasAttribute("angle"))
        Angle.Value = -xmlElement.GetAttributeDouble("angle");
      else
        Angle.Value = -xmlElement.GetAttributeDouble("fillangle");
      TextHeight.Value = xmlElement.GetAttributeDouble( "height" );
      Text.Value = xmlElement.GetAttributeString( "textstring" );
      // Element coordinates are relative to the logo origin passed in, so x=5 with logoX=100
      // places the text at 105.
      X.Value = logoX + xmlElement.GetAttributeDouble( "x" );
      Y.Value = logoY + xmlElement.GetAttributeDouble( "y" );
      Width.Value = 0.0;
    }

    // Gets the XmlElement of CText objects in a format so that it
    // can be written as part of a file.
    public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
    {
      // Children must stay in this order: the base CObject element goes first, because
      // SetXmlElement reads it through FirstChild.
      XmlElementPlus xmlElement = xmlDocument.CreateElement("Text", Version);

      xmlElement.SetAttributeString("fontname", m_zFont);
      xmlElement.SetAttributeString( "fontPath", m_zFontPath );
      xmlElement.SetAttributeInt("fontstyle", m_nFontStyle);
      xmlElement.SetAttributeInt("fillstyle", m_nFillStyle);
      xmlElement.SetAttributeInt("hatchangle", m_nHatchAngle);
      xmlElement.SetAttributeEnum("fonttype", m_eFontType);
      xmlElement.SetAttributeEnum("justification", m_eJustification); 
      xmlElement.SetAttributeEnum("direction", m_eDirection);
      xmlElement.SetAttributeBool("ismultiline", bMultiline);
      xmlElement.SetAttributeDouble("textscale-x", m_dTextScaleX);
      xmlElement.AppendChild(base.GetXmlElement(xmlDocument, ""));

      xmlElement.AppendChild(m_dWidth.GetXmlElement(xmlDocument, "Width"));
      xmlElement.AppendChild(m_dTextHeight.GetXmlElement(xmlDocument, "TextHeight"));
      xmlElement.AppendChild(m_dAngularWidth.GetXmlElement(xmlDocument, "AngularWidth"));
      xmlElement.AppendChild(m_dFillLineGap.GetXmlElement(xmlDocument, "FillLineGap"));
      xmlElement.AppendChild(m_dBorderGap.GetXmlElement(xmlDocument, "BorderGap"));
      xmlElement.AppendChild(m_zText.GetXmlElement(xmlDocument, "TextString"));
			xmlElement.AppendChild(m_dVerticalSpace.GetXmlElement(xmlDocument, "VerticalSpace"));
			xmlElement.AppendChild(m_dLineSpace.GetXmlElement(xmlDocument, "LineSpace"));
			xmlElement.AppendChild(m_dSlant.GetXmlElement(xmlDocument, "Slant"));

      // The TextTypes node is written even when it is empty, because loading versions above 4
      // reads its HasChildNodes and version 6 onward reads its attribute.
      XmlElementPlus xmlNodeTextTypes = (XmlElementPlus)xmlDocument.CreateElement( "TextTypes", 1 );
      xmlNodeTextTypes.SetAttributeString( "txtoutvarname", txtToolOutVarName );
			if( m_TxtTypes != null )
			{
				foreach( CTextType ttType in m_TxtTypes )
				{
					string txtTypeName = ttType.Type.ToString();
					// Each text type's element is named after its Type, and ReadTextTypeList
					// treats the name "DatabaseField" as the signal to build a DBTextType.
					xmlNodeTextTypes.AppendChild( ttType.GetXmlElement( xmlDocument, txtTypeName ) );
				}
			}
      xmlElement.AppendChild( xmlNodeTextTypes );
			return xmlElement;
    }

    /// <summary>
    /// Builds a DBTextType for "DatabaseField" children and a CTextType for every other child, lets
    /// each load itself, and appends it to the list. Existing entries are kept, so loading twice
    /// into the same list doubles them.
    /// </summary>
    public void ReadTextTypeList( XmlElementPlus xmlNodeTextTypes, string txtType, ArrayList list )
    {
      CTextType txt = null;

      foreach( XmlElementPlus xmlNode in xmlNodeTextTypes.ChildNodes )
      {
        if( xmlNode.Name == "DatabaseField" )
          txt = new DBTextType();
        else
          txt = new CTextType();

        txt.SetXmlElement( xmlNode );

        list.Add( txt );
      }
    }

    /// <summary>
    /// Justification values from files of versions 2 and 3; the old Full value has no counterpart
    /// and is loaded as Left.
    /// </summary>
    private enum ETextJustify{ Left=0, Center=1, Right=2, Full=3 };

    // Sets up a CText object from the XmlElement passed in.
    public override void SetXmlElement(XmlElementPlus xmlElement)
    {
      ETextJustify eJustification = ETextJustify.Left;


      xmlElement.VerifyVersion(Version);

      // Matches GetXmlElement, which appends the base element as the first child.
      base.SetXmlElement(xmlElement.FirstChild);

      m_zFont = xmlElement.GetAttributeString("fontname");
      m_nFontStyle = xmlElement.GetAttributeInt("fontstyle");
      FillingStyle = xmlElement.GetAttributeInt("fillstyle");
      m_nHatchAngle = xmlElement.GetAttributeInt("hatchangle");
      
      // Version 2 files carry no usable "fonttype", so for them the current font type is kept.
      if (xmlElement.Version > 2 || xmlElement.Version == 1)
        m_eFontType = ( EFontType )xmlElement.GetAttributeEnum("fonttype", m_eFontType.GetType(), m_eFontType.ToString());

      if (xmlElement.Version > 1 && xmlElement.Version < 4)
			{
        // The stored value is read by its number against the old four-value enum, so a stored 3
        // (Full) ends up as Left.
        eJustification = ( ETextJustify )xmlElement.GetAttributeEnum("justification", m_eJustification.GetType(), eJustification.ToString());
        if (eJustification == ETextJustify.Left)
          m_eJustification = ETextJustification.Left;
        if (eJustification == ETextJustify.Right)
          m_eJustification = ETextJustification.Right;
        if (eJustification == ETextJustify.Center)
          m_eJustification = ETextJustification.Center;
        if (eJustification == ETextJustify.Full)
          m_eJustification = ETextJustification.Left;
			}
      else if ( xmlElement.Version >= 4 )
        m_eJustification = ( ETextJustification )xmlElement.GetAttributeEnum("justification", m_eJustification.GetType(), m_eJustification.ToString());

      if( xmlElement.Version > 7 )
        m_eDirection = ( ETextDirection )xmlElement.GetAttributeEnum( "direction", m_eDirection.GetType(), m_eDirection.ToString() );

      if (xmlElement.Version > 8)
        bMultiline = xmlElement.GetAttributeBool( "ismultiline" );

      // Files older than version 12 leave the scale at its current value, which is 100 on a new
      // object.
      if( xmlElement.Version > 11 )
        m_dTextScaleX = xmlElement.GetAttributeDouble( "textscale-x" );

			m_dWidth.SetXmlElement(xmlElement.SelectSingleNode("Width"));
      m_dTextHeight.SetXmlElement(xmlElement.SelectSingleNode("TextHeight"));
      m_dAngularWidth.SetXmlElement(xmlElement.SelectSingleNode("AngularWidth"));
      m_dFillLineGap.SetXmlElement(xmlElement.SelectSingleNode("FillLineGap"));
      m_dBorderGap.SetXmlElement(xmlElement.SelectSingleNode("BorderGap"));
      m_zText.SetXmlElement(xmlElement.SelectSingleNode("TextString"));

      if (xmlElement.Version > 7)
        m_dVerticalSpace.SetXmlElement(xmlElement.SelectSingleNode("VerticalSpace"));
      if (xmlElement.Version > 8)
        m_dLineSpace.SetXmlElement(xmlElement.SelectSingleNode("LineSpace"));
      if (xmlElement.Version > 10)
        m_dSlant.SetXmlElement(xmlElement.SelectSingleNode("Slant"));

      XmlElementPlus xmlNodeTextTypes = null;
      // Entries are appended to m_TxtTypes, which already exists from the constructor.
      if( xmlElement.Version > 4 )
      {
        xmlNodeTextTypes = (XmlElementPlus)xmlElement.SelectSingleNode( "TextTypes" );
        if( xmlNodeTextTypes.HasChildNodes )
          ReadTextTypeList( xmlNodeTextTypes, "TextTypes", m_TxtTypes );
      }
      // This uses the node found in the block above, so it depends on every version above 5 also
      // being above 4.
      if( xmlElement.Version > 5 )
        txtToolOutVarName = xmlNodeTextTypes.GetAttributeString( "txtoutvarname" );
      if (xmlElement.Version > 9)
      {
        string fontPath = xmlElement.GetAttributeString("fontPath");
        // A saved font folder that does not exist on this machine is ignored, and the current path
        // stays.
        if (Directory.Exists(fontPath))
        {
          m_zFontPath = fontPath;
        }
       }
    
      // Runs after the text types are loaded, so a serial or batch file can replace the string
      // that was just read from the element.
      UpdateView();
    }

    // Changes the text on a CText object as required from its text types.
    public override bool UpdateView()
    {
      bool bResult = false; // have the width and height properties been changed?
      StreamReader fp = null;

      try
      {
        string zBuffer;
        foreach( CTextType txtType in m_TxtTypes )
        {
          if( txtType.Type == ETextType.Serial )
          {
            if( File.Exists( txtType.FileName ) )
            {
              fp = File.OpenText( txtType.FileName );
              zBuffer = fp.ReadLine();
              if( zBuffer != null && zBuffer != "" )
              {
                // For a serial type the whole first line becomes the text.
                Text.Value = zBuffer.TrimEnd( '\n', '\r' );
                bResult = true;
                break;
              }
            }
          }
          else if (txtType.Type == ETextType.DatabaseField)
          {
            // Only database fields that are in batch mode and are not stored procedures read from
            // a file here.
            if( !((DBTextType)txtType).IsStoredProc && ((DBTextType)txtType).Batchmode )
            {
              if( File.Exists( txtType.FileName ) )
              {
                fp = File.OpenText( txtType.FileName );
                zBuffer = fp.ReadLine();
                if( zBuffer != null && zBuffer != "" )
                {
                  zBuffer = zBuffer.Trim();
                  // Trim removes leading spaces first, so a space is never found at index 0. "0001
                  // ABC123" gives "ABC123", while a line without a space leaves the text unchanged
                  // but still ends the loop.
                  int barcodeindex = zBuffer.IndexOf(" ");
                  if (barcodeindex > 0 )
                  {
                    zBuffer = zBuffer.Substring(  barcodeindex + 1);
                    Text.Value = zBuffer.TrimEnd( '\n', '\r' );
                    bResult = true;                   
                  }
                  break;
                }
              }
            }
          }
        }
      }
      catch
      {
      }
      finally
      {
        if( fp != null ) 
          fp.Close();
      }

      return bResult;
    }


    // Converts the contents from metric to inches.
    public override void ToInch()
    {
      base.ToInch();
      m_dWidth.ToInch();
			m_dTextHeight.ToInch();
			m_dLinearWidth.ToInch();
			m_dBorderGap.ToInch();   
			m_dFillLineGap.ToInch(); 
			m_dLineSpace.ToInch();
			m_dVerticalSpace.ToInch();
		}

    // Converts the contents from inches to metric.
    public override void ToMM()
    {
      base.ToMM();
      m_dWidth.ToMM();
			m_dTextHeight.ToMM();
			m_dLinearWidth.ToMM();
			m_dBorderGap.ToMM();
			m_dFillLineGap.ToMM();
			m_dLineSpace.ToMM();
			m_dVerticalSpace.ToMM();
    }

    // Writes a "HATCHSTYLE" and "STYLE" command if necessary for the current draw thread.
    // This is explicit in how it handles current text filling styles which makes it very
    // primative.
    protected void WriteTextHatchCommand( CCmdArg CmdArg )
    {
      String zIndent = CmdArg.CurrentIndent;

      // Hatchstyle
      if( FillingStyle != 0 )
      {
        SHatchStyleInfo HSInfo;
        HSInfo = new SHatchStyleInfo();
        HSInfo.Style = FillingStyle;
        HSInfo.HatchAngle = HatchingAngle;
        HSInfo.LineGap = FillingLineGap.Value;
        HSInfo.BorderGap = BorderOffset.Value;

        int nHatchStyle = CmdArg.IsHatchStyleInUse( HSInfo );
        // A result of 0 means the style is not yet registered with this CmdArg.
        if( nHatchStyle == 0 )
        {
          nHatchStyle = CmdArg.AddHatchStyle( HSInfo );
          // Style 2 at angle 45 with gap 0.05 and border 0.01, registered as 3, gives: HATCHSTYLE
          // 3, "2, 45.0, 0.0500, 0.0100, 0".
          CmdArg.HatchStylesCmdList.WriteLine( "HATCHSTYLE " + nHatchStyle.ToString() + ", \"" + HSInfo.Style.ToString() +
            ", " + HSInfo.HatchAngle.ToString( "0.0" ) + ", " + HSInfo.LineGap.ToString( "0.0000" ) + ", " +
            HSInfo.BorderGap.ToString( "0.0000" ) + ", 0\"" );
        }

        CmdArg.LaseCmdList.WriteLine( "STYLE " + nHatchStyle.ToString() ); 
      }
    }
    /// <summary>
    /// Writes the font selection into LaseCmdList and returns the font's ID. A standard font is an
    /// INCLUDE ... AS TTC n registered once per CmdArg and selected with TC n. Any other font is an
    /// INCLUDE ... AS S n, selected with ALTCHARS n and keyed on FontPath plus Font in the static
    /// registry.
    /// </summary>
    protected int writeFontCommand( CCmdArg CmdArg )
		{
			String zIndent = CmdArg.CurrentIndent;
			int nFontID = 0;

			// Font
			if( FontType == EFontType.Standard )
			{
				STTFontInfo FInfo;
				FInfo = new STTFontInfo();
				FInfo.Name = Font;
				nFontID = CmdArg.IsTTFontInUse( FInfo );
				if( nFontID == 0 )
				{
					nFontID = CmdArg.AddTTFont( FInfo );
					CmdArg.FontStylesCmdList.WriteLine( "INCLUDE \"" + Font + "\" AS TTC " + nFontID.ToString() );
				}
				CmdArg.LaseCmdList.WriteLine( "TC " + nFontID.ToString() );
			}
			else
			{
				// AddFont returns true only the first time this path enters the process-wide list,
				// so the INCLUDE line is written once for the whole process, not once per CmdArg.
				if( AddFont( FontPath + "\\" + Font ) )
				{
					// Backslashes are doubled inside the quoted path, so FontPath "Fonts" and Font
					// "A.FNT" registered first give: INCLUDE "Fonts\\A.FNT" AS S 2.
					CmdArg.FontStylesCmdList.WriteLine( "INCLUDE \"" + FontPath.Replace("\\","\\\\") + "\\\\" + Font + "\" AS S " +
						GetFontID( FontPath + "\\" + Font ).ToString() );
				}
				CmdArg.LaseCmdList.WriteLine( "ALTCHARS " + GetFontID( FontPath + "\\" + Font ).ToString() );
				nFontID = GetFontID( FontPath + "\\" + Font );
			}
			return nFontID;
		}

    #endregion
  }//CText

  /// <summary>
  /// Text laid along a circle, described by a center, a radius and a start angle.
  /// </summary>
  [Serializable()]
	public abstract class CTextRing : CText
	{
		private CmpDouble m_dRadius;
		private CmpDouble m_dCenterX;
		private CmpDouble m_dCenterY;
		private CmpDouble m_dStartAngle;
    private double originalSweep = 0;

		private ETextRingDirection m_eTextRingDirection;

		private static int	Version = 2;

		public CTextRing()
		{
			m_eObjType = EObjectType.CTextRing;
			m_dRadius = new CmpDouble(10);
			m_dCenterX = new CmpDouble(10);                  
			m_dCenterY = new CmpDouble(10);
			m_dStartAngle = new CmpDouble(0);
			Name = "Text Ring";
			// Inherited flag, set so that the ring's position is taken at its center.
			m_bIsCenterOrigin = true;
		}
       
    public override int ImageIndex { get { return 8; } }

    public CmpDouble RingCenterY
    { 
			get{return m_dCenterY;}
			set{m_dCenterY = value;}
		}

    public CmpDouble RingCenterX
    { 
			get{return m_dCenterX;}
			set{m_dCenterX = value;}
		}

    public CmpDouble RingRadius
    { 
			get{return m_dRadius;}
			set{m_dRadius = value;}
		}

    public CmpDouble StartAngle
    { 
			get{return m_dStartAngle;}
			set{m_dStartAngle = value;}
		}

		public double OriginalSweep
    { 
			get{return originalSweep;}
			set{originalSweep = value;}
		}

    public ETextRingDirection TextRingDirection
    { 
			get{return m_eTextRingDirection;}
			set{m_eTextRingDirection = value;}
		}

    /// <summary>
    /// The ring center moves by the same offset as the base position, which keeps the start angle
    /// that SetXmlElement recomputes unchanged.
    /// </summary>
    public override void Shift(SizeF offset)
    {
      base.Shift(offset);
      m_dCenterX.Value += offset.Width;
      m_dCenterY.Value += offset.Height;
    }

    /// <summary>
    /// The start angle is in degrees, so only the radius and the center are converted.
    /// </summary>
    public override void ToInch()
    {
      base.ToInch();
      m_dRadius.ToInch();
      m_dCenterX.ToInch();
      m_dCenterY.ToInch();
    }

    public override void ToMM()
    {
      base.ToMM();
      m_dRadius.ToMM();
      m_dCenterX.ToMM();
      m_dCenterY.ToMM();
    }

    public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
    {
      XmlElementPlus xmlElement = xmlDocument.CreateElement("TextRing", Version);
      xmlElement.AppendChild(base.GetXmlElement(xmlDocument, ""));
      xmlElement.AppendChild(m_dRadius.GetXmlElement(xmlDocument, "Radius"));
      xmlElement.AppendChild(m_dCenterX.GetXmlElement(xmlDocument, "CenterX"));
      xmlElement.AppendChild(m_dCenterY.GetXmlElement(xmlDocument, "CenterY"));
      // The direction attribute is new in version 2, and the loader skips it for version 1.
      xmlElement.SetAttributeEnum("direction", TextRingDirection);

    
      return xmlElement;
    }

    public override void SetXmlElement(XmlElementPlus xmlElement)
    {
      xmlElement.VerifyVersion(Version);
      base.SetXmlElement(xmlElement.FirstChild);
      m_dRadius.SetXmlElement(xmlElement.SelectSingleNode("Radius"));
      m_dCenterX.SetXmlElement(xmlElement.SelectSingleNode("CenterX"));
      m_dCenterY.SetXmlElement(xmlElement.SelectSingleNode("CenterY"));
      if (xmlElement.Version > 1)
        TextRingDirection = (ETextRingDirection)xmlElement.GetAttributeEnum("direction", TextRingDirection.GetType(), TextRingDirection.ToString());
     
      // The start angle is not saved; it is recomputed from the object's position around the
      // center, with the y difference negated. Position (20,10) with center (10,10) gives
      // atan2(0,10), which is 0 degrees, and (10,0) gives 90 degrees, before
      // UtilityCalls.angleInRange is applied.
      StartAngle = new CmpDouble( UtilityCalls.angleInRange(Math.Atan2(-Y.Value+RingCenterY.Value, X.Value-RingCenterX.Value) * 180.0 / Math.PI) );
    }

	}//CTextRing

  
  /// <summary>
  /// A line stored as a start point from CObject, an end point, a length and a polar angle.
  /// </summary>
  [Serializable()]
	public abstract class CLine : CObject
	{
    private CmpDouble m_endX;
    private CmpDouble m_endY;
    private CmpDouble m_length;
    private CmpDouble m_angle;

    private static int	Version = 1;

		public CLine()
    {
			m_eObjType = EObjectType.CLine;
      m_endX = new CmpDouble(1);
      m_endY = new CmpDouble(1);
      m_length = new CmpDouble(1);
			m_angle = new CmpDouble(0);
      Name = "Line";
		}

    public override int ImageIndex { get { return 12; } }

    public CmpDouble Length
    {
			get {return m_length;}
			set {m_length = value;}
		}

		public CmpDouble PolarAngle
    {
			get {return m_angle;}
			set {m_angle = value;}
		}

    public CmpDouble EndX
    {
			get {return m_endX;}
			set {m_endX = value;}
		}

    public CmpDouble EndY
    {
			get {return m_endY;}
			set {m_endY = value;}
		}

    /// <summary>
    /// Moves the end point by the same offset as the start point, so the length and the angle stay
    /// the same.
    /// </summary>
    public override void Shift(SizeF offset)
    {
      base.Shift(offset);
      m_endX.Value += offset.Width;
      m_endY.Value += offset.Height;
    }

    /// <summary>
    /// The polar angle is not converted; the end point and the length are converted before the base
    /// fields.
    /// </summary>
    public override void ToInch()
    {
      m_endX.ToInch();
      m_endY.ToInch();
      m_length.ToInch();
      base.ToInch();
    }

    public override void ToMM()
    {
      m_endX.ToMM();
      m_endY.ToMM();
      m_length.ToMM();
      base.ToMM();
    }

    /// <summary>
    /// All four values are saved, with the base element first because SetXmlElement reads it
    /// through FirstChild.
    /// </summary>
    public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
    {
      XmlElementPlus xmlElement = xmlDocument.CreateElement("Line", Version);
      xmlElement.AppendChild(base.GetXmlElement(xmlDocument, ""));
      xmlElement.AppendChild(EndX.GetXmlElement(xmlDocument, "EndX"));
      xmlElement.AppendChild(EndY.GetXmlElement(xmlDocument, "EndY"));
      xmlElement.AppendChild(Length.GetXmlElement(xmlDocument, "Length"));
      xmlElement.AppendChild(PolarAngle.GetXmlElement(xmlDocument, "Angle"));
      return xmlElement;
    }

    public override void SetXmlElement(XmlElementPlus xmlElement)
    {
      xmlElement.VerifyVersion(Version);
      base.SetXmlElement(xmlElement.FirstChild);
      EndX.SetXmlElement(xmlElement.SelectSingleNode("EndX"));
      EndY.SetXmlElement(xmlElement.SelectSingleNode("EndY"));
      Length.SetXmlElement(xmlElement.SelectSingleNode("Length"));
      PolarAngle.SetXmlElement(xmlElement.SelectSingleNode("Angle"));
    }

	}//CLine


  /// <summary>
  /// A rectangle given by height, width and an optional corner radius.
  /// </summary>
  [Serializable()]
	public abstract class CRectangle : CObject
	{
		private CmpDouble m_height;
		private CmpDouble m_width;
		private bool m_cornerRounding;
		private double m_cornerRadius;
    private ArrayList m_HatchedLogo = null;

		private static int	Version = 2;

    public CRectangle()
    {
			m_eObjType = EObjectType.CRectangle;
			m_height = new CmpDouble(1);
			m_width = new CmpDouble(2);
			m_cornerRadius = 0;
	        m_cornerRounding = false;
			Name = "Rectangle";
    }

    public override int ImageIndex { get { return 16; } }
  
    public bool IsCornerRounding
    {
			get {return m_cornerRounding;}
			set {m_cornerRounding = value;}
		}

    /// <summary>
    /// The setter rounds the value to four decimals by formatting and parsing it, so 1.23456
    /// becomes 1.2346. Both steps use the current culture, so the round trip stays consistent.
    /// </summary>
    public double CornerRadius
    {
      get { return m_cornerRadius; }
			set {m_cornerRadius = Convert.ToDouble(value.ToString("#0.0000"));}
		}

    public ArrayList HatchedLogo
    { 
      get { return m_HatchedLogo; }
      set { m_HatchedLogo = value; }
    }

    public CmpDouble Height
    {
			get {return m_height;}
			set {m_height = value;}
		}

    public CmpDouble Width
    {
			get {return m_width;}
			set {m_width = value;}
		}

    public override void ToInch()
    {
      base.ToInch();
      m_height.ToInch();
			m_width.ToInch();
			// This writes the field directly and skips the rounding setter, so 25.4 mm becomes
			// exactly 1 inch while 1 mm becomes an unrounded 0.0393700787….
			m_cornerRadius /= 25.4;
		}

    public override void ToMM()
    {
      base.ToMM();
      m_height.ToMM();
			m_width.ToMM();
			m_cornerRadius *= 25.4;
    }

    public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
    {
      XmlElementPlus xmlElement = xmlDocument.CreateElement("Rectangle", Version);
      // Version 2 added this attribute; version 1 files keep the radius of 0 set in the
      // constructor.
      xmlElement.SetAttributeDouble("cornerradius", CornerRadius);
      xmlElement.AppendChild(base.GetXmlElement(xmlDocument, ""));
      xmlElement.AppendChild(Height.GetXmlElement(xmlDocument, "Height"));
      xmlElement.AppendChild(Width.GetXmlElement(xmlDocument, "Width"));
      return xmlElement;
    }
    public override void SetXmlElement(XmlElementPlus xmlElement)
    {
      xmlElement.VerifyVersion(Version);
      // The radius is an attribute, so reading it before the base child does not affect the child
      // order.
      if (xmlElement.Version > 1)
      {
        CornerRadius = xmlElement.GetAttributeDouble("cornerradius");
      }
      base.SetXmlElement(xmlElement.FirstChild);
      Height.SetXmlElement(xmlElement.SelectSingleNode("Height"));
      Width.SetXmlElement(xmlElement.SelectSingleNode("Width"));
    }
	}//CRectangle
}

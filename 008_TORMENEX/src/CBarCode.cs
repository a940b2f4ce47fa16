/*
 * Holds the settings that every barcode kind shares and moves them between objects and XML. The
 * constructor picks its defaults in inches or millimetres from the static CBase.Units, so the unit
 * in force at construction decides the starting sizes. Subclasses override SetData,
 * GetBarcodeString and GetBarcodeType to check their data and build their own output. This class
 * writes its fields as attributes of a versioned BarCode element whose children are the base
 * object's element, a Data element and a TextTypes list, and SetXmlElement reads them back in that
 * layout. ToInch and ToMM rescale the stored lengths by 25.4 after the base class has done its
 * part.
 */
using System;
using System.Collections;
using System.Xml;
using Excel.Xml;

namespace TORMENEX
{
    [Serializable()]
    public abstract class CBarCode : CObject
    {
        /// <summary>
        /// Within these classes only SetXmlElement assigns it, from the barcodetype attribute; each
        /// subclass reports its kind through GetBarcodeType instead.
        /// </summary>
        protected int m_BarcodeType;
        /// <summary>
        /// Shared with the subclasses: their SetData stores accepted input in its Value, and their
        /// output strings append that Value.
        /// </summary>
        protected CmpString m_DataString;
        private double m_height;
        private bool m_IsInverted;
        private double m_BeamWidth;
        private double m_PercentageOverlap;
        /// <summary>
        /// Start position and original size are stored, saved and loaded as given; ToInch and ToMM
        /// below leave these four values as they are.
        /// </summary>
        private double m_dStartX = 0;
        private double m_dStartY = 0;
        private double m_dOrgWidth = 0;
        private double m_dOrgHeight = 0;
        /// <summary>
        /// Exposed only through BarcodeLogo; it starts null and is not written to XML.
        /// </summary>
        private ArrayList m_BarcodeLogo = null;
        /// <summary>
        /// The constructor starts this as an empty list; GetXmlElement casts each element to
        /// CTextType, so only that type may be stored in it.
        /// </summary>
        private ArrayList m_TxtTypes = null;

        //---------------------------------------------------------------------------------------
        public CBarCode()
        {
            // Scale factor for the defaults below: 1 for inches, 25.4 for millimetres, and any
            // other unit is treated as inches. For example, in mm the default height 0.5 becomes
            // 12.7 and the beam width 0.005 becomes 0.127.
            double ScaleLenth = 0;
            switch (CBase.Units)
            {
                case EUnits.Inch:
                    ScaleLenth = 1;
                    break;
                case EUnits.mm:
                    ScaleLenth = 25.4;
                    break;
                default:
                    ScaleLenth = 1;
                    break;
            }
            m_IsInverted = false;
            m_height = 0.5 * ScaleLenth;
            m_eObjType = EObjectType.None;
            // Set on the field directly, bypassing the PercentageOverlap setter; 75 lies inside
            // its range anyway.
            m_PercentageOverlap = 75;
            m_BeamWidth = 0.005 * ScaleLenth;
            // The constructor stores this default without running any subclass's SetData check.
            m_DataString = new CmpString("123456789");
            Name = "Barcode";
            m_TxtTypes = new ArrayList();
        }

        //---------------------------------------------------------------------------------------
        public override int ImageIndex
        {
            get
            {
                return 36;
            }
        }

        //---------------------------------------------------------------------------------------
        public double StartX
        {
            get
            {
                return this.m_dStartX;
            }
            set
            {
                this.m_dStartX = value;
            }
        }

        public double StartY
        {
            get
            {
                return this.m_dStartY;
            }
            set
            {
                this.m_dStartY = value;
            }
        }

        public ArrayList BarcodeLogo
        {
            get
            {
                return this.m_BarcodeLogo;
            }
            set
            {
                this.m_BarcodeLogo = value;
            }
        }

        public double OriginalWidth
        {
            get
            {
                return this.m_dOrgWidth;
            }
            set
            {
                this.m_dOrgWidth = value;
            }
        }

        public double OriginalHeight
        {
            get
            {
                return this.m_dOrgHeight;
            }
            set
            {
                this.m_dOrgHeight = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public CmpString Data
        {
            get
            {
                return m_DataString;
            }
            set
            {
                m_DataString = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public double Height
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public bool IsInverted
        {
            get
            {
                return m_IsInverted;
            }
            set
            {
                m_IsInverted = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public double BeamWidth
        {
            get
            {
                return m_BeamWidth;
            }
            set
            {
                m_BeamWidth = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public double PercentageOverlap
        {
            get
            {
                return m_PercentageOverlap;
            }
            set
            {
                // Values above 96 are stored as 95, values at or below zero as 1, and everything
                // else as given; for example 120 gives 95, -3 gives 1 and 50 stays 50.
                if (value > 96)
                {
                    m_PercentageOverlap = 95; ;
                }
                else if (value <= 0)
                {
                    m_PercentageOverlap = 1;
                }
                else
                {
                    m_PercentageOverlap = value;
                }
            }
        }

        //---------------------------------------------------------------------------------------
        public virtual int GetBarcodeType()
        {
            // Base value; CBarCode3of9 returns 1, CBarCode2of5 2, CBarCode128 3 and CBarCodePosiB
            // 4.
            return 0;
        }

        //---------------------------------------------------------------------------------------
        public virtual string GetBarcodeString()
        {
            // Empty here; the subclasses build a comma-separated parameter string with the data at
            // its end.
            return "";
        }

        //---------------------------------------------------------------------------------------
        public virtual string GetData()
        {
            // Returns the stored value without checking it again, so data loaded from XML comes
            // back exactly as it was read.
            return m_DataString.Value;
        }
        //---------------------------------------------------------------------------------------
        public virtual bool SetData(string Data)
        {
            // Rejects all data without storing it; each subclass overrides this with its own check
            // and stores Data only when that check passes.
            return false;
        }

        //---------------------------------------------------------------------------------------
        public void SetTextTypes(ArrayList txtTypes)
        {
            // Keeps the caller's list object itself, so later changes to that list show up here
            // and in GetXmlElement.
            m_TxtTypes = txtTypes;
        }

        //---------------------------------------------------------------------------------------
        public ArrayList GetTextTypes()
        {
            return m_TxtTypes;
        }

        public bool IsTextToolUsed()
        {
            // Reads Count directly, so the list must not be null; with the constructor's empty
            // list this gives false until a text type is added.
            return m_TxtTypes.Count > 0 ? true : false; ;
        }

        //---------------------------------------------------------------------------------------
        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            // The element carries this class's Version, which SetXmlElement later tests to decide
            // whether to look for a TextTypes child.
            XmlElementPlus eleBarCode = xmlDocument.CreateElement("BarCode", Version);
            eleBarCode.SetAttributeInt("barcodetype", m_BarcodeType);
            eleBarCode.SetAttributeDouble("start-x", m_dStartX);
            eleBarCode.SetAttributeDouble("start-y", m_dStartY);
            eleBarCode.SetAttributeDouble("originalwidth", m_dOrgWidth);
            eleBarCode.SetAttributeDouble("originalheight", m_dOrgHeight);
            eleBarCode.SetAttributeDouble("height", m_height);
            eleBarCode.SetAttributeBool("isinverted", m_IsInverted);
            eleBarCode.SetAttributeDouble("beamwidth", m_BeamWidth);
            // Attributes come first. The children then follow in a fixed order: the base object
            // element, then Data, then TextTypes. SetXmlElement relies on the base element being
            // the first child.
            eleBarCode.SetAttributeDouble("overlap", m_PercentageOverlap);

            // Append object information
            eleBarCode.AppendChild(base.GetXmlElement(xmlDocument, ""));

            // Append DataString
            eleBarCode.AppendChild(Data.GetXmlElement(xmlDocument, "Data"));

            // Append Text types
            XmlElementPlus eleTxtTypes = xmlDocument.CreateElement("TextTypes", 1);
            // The TextTypes element is appended even when the list is null or empty, so every
            // element this method writes has that child.
            if (m_TxtTypes != null)
            {
                string txtType;
                foreach (CTextType btnTextType in m_TxtTypes)
                {
                    // Each text type's element is named after its Type value, so two entries with
                    // the same Type give sibling elements with the same name.
                    txtType = btnTextType.Type.ToString();
                    eleTxtTypes.AppendChild(btnTextType.GetXmlElement(xmlDocument, txtType));
                }
            }

            // Append ele Text types
            eleBarCode.AppendChild(eleTxtTypes);
            return eleBarCode;
        }

        public void ReadTextTypeList(XmlElementPlus xmlNodeTextTypes, string txtType, ArrayList list)
        {
            CTextType objTextType = null;
            // Appends to the list passed in without clearing it, so entries already present stay
            // and the loaded ones follow them.
            foreach (XmlElementPlus xmlNodeTypeText in xmlNodeTextTypes.ChildNodes)
            {
                objTextType = new CTextType();
                objTextType.SetXmlElement(xmlNodeTypeText);
                list.Add(objTextType);
            }
        }
        //---------------------------------------------------------------------------------------
        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            // Checked against this class's Version of 2 before any field is read.
            xmlElement.VerifyVersion(Version);

            // The base object's data lives in the first child, matching the order in which
            // GetXmlElement appends the children.
            base.SetXmlElement(xmlElement.FirstChild);

            m_BarcodeType = xmlElement.GetAttributeInt("barcodetype");
            m_dStartX = xmlElement.GetAttributeDouble("start-x");
            m_dStartY = xmlElement.GetAttributeDouble("start-y");
            m_dOrgWidth = xmlElement.GetAttributeDouble("originalwidth");
            m_dOrgHeight = xmlElement.GetAttributeDouble("originalheight");
            m_height = xmlElement.GetAttributeDouble("height");
            m_IsInverted = xmlElement.GetAttributeBool("isinverted");
            m_BeamWidth = xmlElement.GetAttributeDouble("beamwidth");
            // Read into the field directly, so the PercentageOverlap setter's range rule is not
            // applied to loaded values.
            m_PercentageOverlap = xmlElement.GetAttributeDouble("overlap");

            // Data is found by element name, not by position among the children.
            Data.SetXmlElement(xmlElement.SelectSingleNode("Data"));

            // For file format version 2
            if (xmlElement.Version > 1)
            {
                // Elements written at version 1 have no TextTypes child, so only later versions
                // look for it; the loaded types are added to the existing list.
                XmlElementPlus xmlNodeTextTypes = xmlElement.SelectSingleNode("TextTypes");
                if (xmlNodeTextTypes.HasChildNodes)
                    ReadTextTypeList(xmlNodeTextTypes, "TextTypes", m_TxtTypes);
            }
        }

        //---------------------------------------------------------------------------------------
        public override void ReadXmlFile(ref XmlTextReader XmlReader)
        {
            // Reads the older sequential format, in which values come as consecutive elements in a
            // fixed order: data, height, inverted flag, beam width, overlap, start X, start Y.
            // Reading them in any other order would assign values to the wrong fields.
            string strTmp;

            this.m_DataString.ReadXmlFile(ref XmlReader);

            strTmp = XmlReader.ReadElementString();
            this.m_height = Convert.ToDouble(strTmp);

            strTmp = XmlReader.ReadElementString();
            // Only the exact text True sets the flag; any other text, including lower-case true,
            // gives false.
            this.m_IsInverted = strTmp == "True" ? true : false;

            strTmp = XmlReader.ReadElementString();
            this.m_BeamWidth = Convert.ToDouble(strTmp);

            strTmp = XmlReader.ReadElementString();
            this.m_PercentageOverlap = Convert.ToDouble(strTmp);

            strTmp = XmlReader.ReadElementString();
            this.m_dStartX = Convert.ToDouble(strTmp);

            strTmp = XmlReader.ReadElementString();
            this.m_dStartY = Convert.ToDouble(strTmp);
        }

        /// <summary>
        /// Returns the stored height unless a subclass overrides it.
        /// </summary>
        public virtual double GetHeight()
        {
            return m_height;
        }

        /// <summary>
        /// Runs after the base conversion and divides by 25.4, so a 12.7 mm height becomes 0.5 in.
        /// Each call divides again, so it must run exactly once per change of unit.
        /// </summary>
        public override void ToInch()
        {
            base.ToInch();
            m_height = m_height / 25.4;
            m_BeamWidth = m_BeamWidth / 25.4;
        }
        //---------------------------------------------------------------------------------------
        public override void ToMM()
        {
            // Inverse of ToInch: a 0.5 in height becomes 12.7 mm.
            base.ToMM();
            m_height = m_height * 25.4;
            m_BeamWidth = m_BeamWidth * 25.4;
        }
        //---------------------------------------------------------------------------------------
        public virtual double MarginLeft
        {
            get
            {
                // All four margins are zero unless a subclass overrides them.
                return 0;
            }
        }
        //---------------------------------------------------------------------------------------
        public virtual double MarginRight
        {
            get
            {
                return 0;
            }
        }
        //---------------------------------------------------------------------------------------
        public virtual double MarginTop
        {
            get
            {
                return 0;
            }
        }
        //---------------------------------------------------------------------------------------
        public virtual double MarginBottom
        {
            get
            {
                return 0;
            }
        }

        // For s files
        private static int Version = 2;
    }
}

/*
 * Adds a bar width and a GridX length to the shared CBarCode fields. SetData accepts any non-empty
 * string. GetBarcodeString and GetCommandString build a comma-separated parameter list from these
 * fields and the static CBase.Units; the first appends the data and the second leaves it out.
 * ToInch and ToMM rescale both lengths along with the base ones, and the XML element nests the
 * CBarCode element as its first child.
 */
using System;
using System.Globalization;
using Excel.Xml;

namespace TORMENEX
{
    [Serializable()]
    public abstract class CBarCodePosiB : CBarCode
    {
        /// <summary>
        /// The first value in each output string, written with four decimals.
        /// </summary>
        private double m_BarWidth;
        /// <summary>
        /// The second value in each output string, right after the bar width.
        /// </summary>
        private double m_GridX;

        //---------------------------------------------------------------------------------------
        public CBarCodePosiB()
        {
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

            // Both widths default to 0.007 in the current unit (0.1778 in mm); the height is not
            // set here and stays at the CBarCode default of 0.5.
            m_eObjType = EObjectType.CBarCode_PosiB;
            m_GridX = 0.007 * ScaleLenth;
            m_BarWidth = 0.007 * ScaleLenth;
            PercentageOverlap = 75.00;
            BeamWidth = 0.005 * ScaleLenth;
        }

        //---------------------------------------------------------------------------------------
        public double BarWidth
        {
            get
            {
                return m_BarWidth;
            }
            set
            {
                m_BarWidth = value;
            }
        }

        public double GridX
        {
            get
            {
                return m_GridX;
            }
            set
            {
                m_GridX = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public override int GetBarcodeType()
        {
            // 4 identifies this kind among the barcode subclasses.
            return 4;
        }

        //---------------------------------------------------------------------------------------
        public override string GetBarcodeString()
        {
            // widths
            string strBarcodeString =
                m_BarWidth.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_GridX.ToString("F4", CultureInfo.InvariantCulture) + "," +
                "4,0.002," +
                BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";

            // polar
            string strTemp = IsInverted ? "N," : "P,";
            // Fields so far: bar width, GridX, the fixed pair 4,0.002 written where the other
            // kinds put the ratio twice, and beam width, then the polarity letter.
            strBarcodeString += strTemp;

            // unit
            switch (CBase.Units)
            {
                case EUnits.Inch:
                    strTemp = "I,";
                    break;
                case EUnits.mm:
                    strTemp = "M,";
                    break;
                default:
                    strTemp = "I,";
                    break;
            }
            strBarcodeString += strTemp;

            // height
            strBarcodeString += Height.ToString("F4", CultureInfo.InvariantCulture) + ",";
            // Overlap with four decimals, so 75 gives 75.0000.
            strBarcodeString += PercentageOverlap.ToString("F4", CultureInfo.InvariantCulture) + ",";

            // # barcode string
            strBarcodeString = strBarcodeString + m_DataString.Value;

            // With the defaults in inches and data 12, the result is
            // 0.0070,0.0070,4,0.002,0.0050,P,I,0.5000,75.0000,12.
            return strBarcodeString;
        }

        //---------------------------------------------------------------------------------------
        public string GetCommandString()
        {
            // widths
            string strBarcodeString =
                m_BarWidth.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_GridX.ToString("F4", CultureInfo.InvariantCulture) + "," +
                "4,0.002," +
                BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";

            // polar
            string strTemp = IsInverted ? "N," : "P,";
            // This method repeats GetBarcodeString up to the overlap, so any change to the format
            // must be made in both.
            strBarcodeString += strTemp;

            // unit
            switch (CBase.Units)
            {
                case EUnits.Inch:
                    strTemp = "I,";
                    break;
                case EUnits.mm:
                    strTemp = "M,";
                    break;
                default:
                    strTemp = "I,";
                    break;
            }
            strBarcodeString += strTemp;

            // height
            strBarcodeString += Height.ToString("F4", CultureInfo.InvariantCulture) + ",";
            strBarcodeString += PercentageOverlap.ToString("F4", CultureInfo.InvariantCulture) + ",";

            // Ends with the overlap and its comma, without the data.
            return strBarcodeString;
        }

        //---------------------------------------------------------------------------------------
        public override bool SetData(string Data)
        {
            bool bDataSetOK = false;
            // Only the empty string is rejected; any other text is stored as given, with no check
            // of its characters.
            if (Data != "")
            {
                m_DataString.Value = Data;
                bDataSetOK = true;
            }
            return bDataSetOK;
        }

        //---------------------------------------------------------------------------------------
        public override void ToInch()
        {
            base.ToInch();
            // GridX is scaled by ToInch and ToMM, as it is written in the same length
            // units as BarWidth.
            m_BarWidth = m_BarWidth / 25.4;
            m_GridX = m_GridX / 25.4;
        }

        //---------------------------------------------------------------------------------------
        public override void ToMM()
        {
            // Multiplies both lengths by 25.4, so 0.007 in becomes 0.1778 mm.
            base.ToMM();
            m_BarWidth = m_BarWidth * 25.4;
            m_GridX = m_GridX * 25.4;
        }
        //---------------------------------------------------------------------------------------
        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            XmlElementPlus eleBarCodePosiB = xmlDocument.CreateElement("BarCodePosiB", Version);
            // The CBarCode element is the first child, which SetXmlElement passes to the base
            // class.
            eleBarCodePosiB.AppendChild(base.GetXmlElement(xmlDocument, ""));
            eleBarCodePosiB.SetAttributeDouble("barwidth", m_BarWidth);
            eleBarCodePosiB.SetAttributeDouble("grid-x", m_GridX);
            return eleBarCodePosiB;
        }
        //---------------------------------------------------------------------------------------
        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            xmlElement.VerifyVersion(Version);
            base.SetXmlElement(xmlElement.FirstChild);
            m_BarWidth = xmlElement.GetAttributeDouble("barwidth");
            // The attribute names barwidth and grid-x must match the ones GetXmlElement writes.
            m_GridX = xmlElement.GetAttributeDouble("grid-x");
        }

        // For s files
        private static int Version = 1;
    }
}

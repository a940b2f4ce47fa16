/*
 * Adds a narrow element width, a wide-to-narrow ratio and a checksum flag to the shared CBarCode
 * fields. SetData accepts only digits. GetBarcodeString and GetCommandFileData build the same
 * comma-separated parameter list from these fields and the static CBase.Units; the first ends with
 * the data and the second leaves it out. The XML element nests the CBarCode element as its first
 * child, and ToInch and ToMM extend the base conversion to the narrow element.
 */
using System;
using System.Globalization;
using Excel.Xml;

namespace TORMENEX
{
    [Serializable()]
    public abstract class CBarCode2of5 : CBarCode
    {
        private double m_NarrowElement;
        private double m_RatioWideToNarrow;
        /// <summary>
        /// Saved to and loaded from XML under the attribute ischecksomeon; neither output string
        /// includes it.
        /// </summary>
        private bool m_IsChecksumOn;

        //---------------------------------------------------------------------------------------
        public CBarCode2of5()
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

            // Same scaled defaults as the other barcode kinds: in mm the narrow element is 0.1778,
            // the beam width 0.127 and the height 10.16.
            m_eObjType = EObjectType.CBarCode_2of5;
            m_RatioWideToNarrow = 2.5;
            m_NarrowElement = 0.007 * ScaleLenth;
            PercentageOverlap = 75.00;
            BeamWidth = 0.005 * ScaleLenth;
            // Replaces the CBarCode default height of 0.5 with 0.4 in the current unit.
            Height = 0.4 * ScaleLenth;
        }

        //---------------------------------------------------------------------------------------
        public double NarrowElement
        {
            get
            {
                return m_NarrowElement;
            }
            set
            {
                m_NarrowElement = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public double RatioWideToNarrow
        {
            get
            {
                return m_RatioWideToNarrow;
            }
            set
            {
                // Values outside the range 0 to 4, both ends excluded, become 3.99; for example 5
                // gives 3.99 and 3 stays 3.
                if ((value < 4) && (value > 0))
                {
                    m_RatioWideToNarrow = value;
                }
                else
                {
                    m_RatioWideToNarrow = 3.99;
                }
            }
        }

        //---------------------------------------------------------------------------------------
        public bool IsChecksumOn
        {
            get
            {
                return m_IsChecksumOn;
            }
            set
            {
                m_IsChecksumOn = value;
            }
        }

        //---------------------------------------------------------------------------------------
        public override int GetBarcodeType()
        {
            // 2 identifies this kind among the barcode subclasses.
            return 2;
        }

        //---------------------------------------------------------------------------------------
        public override string GetBarcodeString()
        {
            // widths
            string strBarcodeString =
                m_NarrowElement.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_NarrowElement.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_RatioWideToNarrow.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_RatioWideToNarrow.ToString("F4", CultureInfo.InvariantCulture) + "," +
                BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";

            // polar
            string strTemp = IsInverted ? "N," : "P,";
            // Fields so far: narrow, narrow, ratio, ratio and beam width with four decimals, then
            // the polarity letter N or P.
            strBarcodeString += strTemp;

            // unit
            strTemp = "";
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
            // Unlike CBarCode128, overlap is written with four decimals, so 75 appears as 75.0000.
            strBarcodeString += PercentageOverlap.ToString("F4", CultureInfo.InvariantCulture) + ",";

            // barcode string
            strBarcodeString = strBarcodeString + m_DataString.Value;

            // With the defaults in inches and data 123, the result is
            // 0.0070,0.0070,2.5000,2.5000,0.0050,P,I,0.4000,75.0000,123; there is no subset
            // letter.
            return strBarcodeString;
        }

        //---------------------------------------------------------------------------------------
        public string GetCommandFileData()
        {
            // widths
            string strBarcodeString =
                m_NarrowElement.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_NarrowElement.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_RatioWideToNarrow.ToString("F4", CultureInfo.InvariantCulture) + "," +
                m_RatioWideToNarrow.ToString("F4", CultureInfo.InvariantCulture) + "," +
                BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";

            // polar
            string strTemp = IsInverted ? "N," : "P,";
            // This method repeats GetBarcodeString up to the overlap, so any change to the format
            // must be made in both.
            strBarcodeString += strTemp;

            // unit
            strTemp = "";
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
            bool bDataSetOK = true;
            // Only these ten digits are allowed; an empty string passes because the loop never
            // runs.
            string CanSetDataCheck = "1234567890";

            // Stops at the first character not in the list; for 12A4 that is A, so the call
            // returns false and the stored data is kept.
            foreach (char ch in Data)
            {
                if (CanSetDataCheck.IndexOf(ch) < 0)
                {
                    bDataSetOK = false;
                    break;
                }
            }

            if (bDataSetOK)
            {
                m_DataString.Value = Data;
            }

            return bDataSetOK;
        }

        //---------------------------------------------------------------------------------------
        public override void ToInch()
        {
            base.ToInch();
            m_NarrowElement = m_NarrowElement / 25.4;
        }

        //---------------------------------------------------------------------------------------
        public override void ToMM()
        {
            base.ToMM();
            m_NarrowElement = m_NarrowElement * 25.4;
        }

        //---------------------------------------------------------------------------------------
        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            XmlElementPlus eleBarCode2of5 = xmlDocument.CreateElement("BarCode2of5", Version);
            eleBarCode2of5.AppendChild(base.GetXmlElement(xmlDocument, ""));
            eleBarCode2of5.SetAttributeDouble("narrowelement", m_NarrowElement);
            eleBarCode2of5.SetAttributeDouble("ratiowidetonarrow", m_RatioWideToNarrow);
            eleBarCode2of5.SetAttributeBool("ischecksomeon", m_IsChecksumOn);
            return eleBarCode2of5;
        }
        //---------------------------------------------------------------------------------------
        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            xmlElement.VerifyVersion(Version);

            // The CBarCode element is the first child, because GetXmlElement appends it before
            // setting its own attributes.
            base.SetXmlElement(xmlElement.FirstChild);

            m_NarrowElement = xmlElement.GetAttributeDouble("narrowelement");
            m_RatioWideToNarrow = xmlElement.GetAttributeDouble("ratiowidetonarrow");
            // The attribute name must match the one GetXmlElement writes, spelling included.
            m_IsChecksumOn = xmlElement.GetAttributeBool("ischecksomeon");
        }

        // For s files
        private static int Version = 1;
    }
}

/*
 * Adds a narrow element width, a wide-to-narrow ratio and a count of @ padding characters to the
 * shared CBarCode fields. SetData accepts digits, upper-case letters, space and the symbols - . $
 * / + %. GetBarcodeString writes the comma-separated parameter list, then the data between
 * asterisks, padded on each side with NoOfQuiteBars @ characters. GetCommandFileData returns the
 * same text split in two around the place where the data goes. Numbers are formatted with a fresh
 * NumberFormatInfo, and the XML element nests the CBarCode element as its first child.
 */
using System;
using System.Globalization;
using Excel.Xml;

namespace TORMENEX
{
    [Serializable()]
    public abstract class CBarCode3of9 : CBarCode
    {
        private double m_NarrowElement;
        private double m_RatioWideToNarrow;
        /// <summary>
        /// How many @ characters pad each side of the asterisk-wrapped data; the setter keeps it
        /// above zero, though SetXmlElement assigns the field directly.
        /// </summary>
        private int m_NoOfQuiteBars;

        //---------------------------------------------------------------------------------------
        public CBarCode3of9()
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
            // Unlike CBarCode2of5 and CBarCode128, this constructor does not set the height, so it
            // stays at the CBarCode default of 0.5 (12.7 in mm).
            m_eObjType = EObjectType.CBarCode_3of9;
            m_RatioWideToNarrow = 2.5;
            m_NarrowElement = 0.007 * ScaleLenth;
            PercentageOverlap = 75.00;
            BeamWidth = 0.005 * ScaleLenth;
            m_NoOfQuiteBars = 1;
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
                // Values outside the range 0 to 4, both ends excluded, are stored as 3.99.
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

        public int NoOfQuiteBars
        {
            get
            {
                return m_NoOfQuiteBars;
            }
            set
            {
                // Zero or negative values are ignored, and the previous count stays.
                if (value > 0)
                {
                    m_NoOfQuiteBars = value;
                }
            }
        }

        //---------------------------------------------------------------------------------------
        public override int GetBarcodeType()
        {
            // 1 identifies this kind among the barcode subclasses.
            return 1;
        }

        //---------------------------------------------------------------------------------------
        public override string GetBarcodeString()
        {
            // objNumberFormat is passed to each ToString call here, so the decimal separator is
            // always a point whatever the system settings.
            NumberFormatInfo objNumberFormat = new NumberFormatInfo();
            objNumberFormat.NumberDecimalDigits = 4;

            // widths
            string strBarcodeString =
                m_NarrowElement.ToString("F4", objNumberFormat) + "," +
                m_NarrowElement.ToString("F4", objNumberFormat) + "," +
                m_RatioWideToNarrow.ToString("F4", objNumberFormat) + "," +
                m_RatioWideToNarrow.ToString("F4", objNumberFormat) + "," +
                BeamWidth.ToString("F4", objNumberFormat) + ",";

            // polar
            string strTemp = IsInverted ? "N," : "P,";
            // Fields so far: narrow, narrow, ratio, ratio and beam width with four decimals, then
            // N or P for polarity.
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
            strBarcodeString += Height.ToString("F4", objNumberFormat) + ",";
            // General formatting, so 75 is written as 75.
            strBarcodeString += PercentageOverlap.ToString(objNumberFormat) + ",";

            // no of quite bars
            for (int idx = 0; idx < NoOfQuiteBars; idx++)
            {
                // Leading padding; the same count is added again after the closing asterisk.
                strBarcodeString = strBarcodeString + "@";
            }

            // * barcode string * 1234567890ABCDEFGHIJKLMNOPQURSTUVWXYZ  -.$/%+
            strBarcodeString = strBarcodeString + "*" + m_DataString.Value + "*";

            // no of quite bars
            for (int idx = 0; idx < NoOfQuiteBars; idx++)
            {
                strBarcodeString = strBarcodeString + "@";
            }

            // With the defaults in inches, one padding bar and data ABC, the result is
            // 0.0070,0.0070,2.5000,2.5000,0.0050,P,I,0.5000,75,@*ABC*@.
            return strBarcodeString;
        }

        //---------------------------------------------------------------------------------------
        public string[] GetCommandFileData()
        {
            // Formats numbers the same way as GetBarcodeString.
            NumberFormatInfo objNumberFormat = new NumberFormatInfo();
            objNumberFormat.NumberDecimalDigits = 4;

            // Two parts: the text before the data and the text after it. Joining part 0, the data
            // and part 1 gives exactly what GetBarcodeString returns.
            string[] strBarcodeString = new string[2];

            // widths
            string strBarcodeString1 =
                m_NarrowElement.ToString("F4", objNumberFormat) + "," +
                m_NarrowElement.ToString("F4", objNumberFormat) + "," +
                m_RatioWideToNarrow.ToString("F4", objNumberFormat) + "," +
                m_RatioWideToNarrow.ToString("F4", objNumberFormat) + "," +
                BeamWidth.ToString("F4", objNumberFormat) + ",";

            // polar
            string strTemp = IsInverted ? "N," : "P,";
            strBarcodeString1 += strTemp;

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
            strBarcodeString1 += strTemp;

            // height
            strBarcodeString1 += Height.ToString("F4", objNumberFormat) + ",";
            strBarcodeString1 += PercentageOverlap.ToString(objNumberFormat) + ",";

            // no of quite bars
            for (int idx = 0; idx < NoOfQuiteBars; idx++)
            {
                strBarcodeString1 = strBarcodeString1 + "@";
            }

            // Part 0 ends with the opening asterisk; with one padding bar it ends in ...,75,@*
            // here.
            strBarcodeString[0] = strBarcodeString1 + "*";

            string strBarcodeString2 = "*";

            // no of quite bars
            for (int idx = 0; idx < NoOfQuiteBars; idx++)
            {
                strBarcodeString2 = strBarcodeString2 + "@";
            }

            // Part 1 is the closing asterisk followed by the trailing padding, for example *@ with
            // one bar.
            strBarcodeString[1] = strBarcodeString2;

            return strBarcodeString;
        }

        //---------------------------------------------------------------------------------------
        public override bool SetData(string Data)
        {
            bool bDataSetOK = true;
            // Lower-case letters are not listed, so abc fails while ABC-1 passes; an empty string
            // passes because the loop never runs.
            string CanSetDataCheck = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%";

            foreach (char ch in Data)
            {
                if (CanSetDataCheck.IndexOf(ch) < 0)
                {
                    bDataSetOK = false;
                    break;
                }
            }

            // Rejected data leaves the stored value unchanged.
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
            XmlElementPlus eleBarCode3of9 = xmlDocument.CreateElement("BarCode3of9", Version);
            eleBarCode3of9.AppendChild(base.GetXmlElement(xmlDocument, ""));
            eleBarCode3of9.SetAttributeDouble("narrowelement", m_NarrowElement);
            eleBarCode3of9.SetAttributeDouble("ratiowidetonarrow", m_RatioWideToNarrow);
            eleBarCode3of9.SetAttributeInt("noofquitebars", m_NoOfQuiteBars);
            return eleBarCode3of9;
        }
        //---------------------------------------------------------------------------------------
        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            xmlElement.VerifyVersion(Version);
            base.SetXmlElement(xmlElement.FirstChild);
            m_NarrowElement = xmlElement.GetAttributeDouble("narrowelement");
            m_RatioWideToNarrow = xmlElement.GetAttributeDouble("ratiowidetonarrow");
            // Read into the field directly, so the NoOfQuiteBars setter's rule against zero or
            // negative counts does not apply here.
            m_NoOfQuiteBars = xmlElement.GetAttributeInt("noofquitebars");
        }

        // For s files
        private static int Version = 1;
    }
}

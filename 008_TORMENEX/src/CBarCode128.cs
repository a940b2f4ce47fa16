/*
 * Adds a narrow element width, a wide-to-narrow ratio and an A, B or C subset to the shared
 * CBarCode fields. SetData checks the data against the current subset. The Bar128Type setter calls
 * SetData, so a change of subset is kept only when the stored data still passes. GetBarcodeString
 * and GetCommandFileData build the same comma-separated parameter list from these fields and the
 * static CBase.Units; the first appends the data and the second leaves it out. The XML element
 * nests the CBarCode element as its first child and adds three attributes of its own.
 */
using System;
using System.Globalization;
using Excel.Xml;

namespace TORMENEX
{
    [Serializable()]
    public abstract class CBarCode128 : CBarCode
    {
        /// <summary>
        /// A length in the current unit: ToInch and ToMM rescale it, and it is written twice at the
        /// start of each output string.
        /// </summary>
        private double m_NarrowElement;
        /// <summary>
        /// Written twice after the narrow width; the setter keeps it strictly between 0 and 4.
        /// </summary>
        private double m_RatioWideToNarrow;
        /// <summary>
        /// The current subset; SetData reads it to choose which characters to reject.
        /// </summary>
        private EBarcode128Type m_Type;

        //---------------------------------------------------------------------------------------
        public CBarCode128()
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

            // Defaults scale as in CBarCode: in mm the narrow element 0.007 becomes 0.1778 and the
            // beam width 0.005 becomes 0.127.
            m_eObjType = EObjectType.CBarCode_128;
            m_RatioWideToNarrow = 2.5;
            m_NarrowElement = 0.007 * ScaleLenth;
            // Goes through the setter, which keeps 75 unchanged.
            PercentageOverlap = 75.00;
            BeamWidth = 0.005 * ScaleLenth;
            m_Type = EBarcode128Type.A;
            // Replaces the 0.5 height set by the CBarCode constructor with 0.4 in the same unit,
            // which is 10.16 in mm.
            Height = 0.4 * ScaleLenth;
        }

        //---------------------------------------------------------------------------------------
        public enum EBarcode128Type
        {
            /// <summary>
            /// Numbered from 1, so B is 2 and C is 3; the XML stores the member name through
            /// SetAttributeEnum.
            /// </summary>
            A = 1,
            B,
            C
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
                // Only values strictly between 0 and 4 are kept; anything else, such as 4, 0 or
                // -1, is stored as 3.99.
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
        public EBarcode128Type Bar128Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                // This re-checks the current data against the new subset, because SetData reads
                // m_Type. The new subset is therefore accepted only if the data suits it; otherwise
                // the old subset is restored.
                EBarcode128Type OldType = m_Type;
                m_Type = value;
                if (!SetData(m_DataString.Value))
                {
                    m_Type = OldType;
                }
            }
        }

        //---------------------------------------------------------------------------------------
        public Char BarCode128TypeChar
        {
            get
            {
                // Falls back to A if m_Type holds a value outside the three members.
                Char chType = 'A';
                switch (m_Type)
                {
                    case EBarcode128Type.A:
                        chType = 'A';
                        break;
                    case EBarcode128Type.B:
                        chType = 'B';
                        break;
                    case EBarcode128Type.C:
                        chType = 'C';
                        break;
                }
                return chType;
            }
            set
            {
                // Any character other than A, B or C leaves the subset unchanged. Unlike
                // Bar128Type, this setter does not run SetData on the current data.
                switch (value)
                {
                    case 'A':
                        m_Type = EBarcode128Type.A;
                        break;
                    case 'B':
                        m_Type = EBarcode128Type.B;
                        break;
                    case 'C':
                        m_Type = EBarcode128Type.C;
                        break;
                }
            }
        }

        //---------------------------------------------------------------------------------------
        public override int GetBarcodeType()
        {
            // 3 identifies this kind among the barcode subclasses.
            return 3;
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
            // Fields so far: narrow, narrow, ratio, ratio and beam width, each with four decimals,
            // then N when inverted or P otherwise.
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
            // Overlap uses general formatting, so 75 appears as 75 rather than 75.0000.
            strBarcodeString += PercentageOverlap.ToString(CultureInfo.InvariantCulture) + ",";

            // barcode type
            switch (m_Type)
            {
                // If m_Type is outside the three members, no subset letter is added.
                case EBarcode128Type.A:
                    strBarcodeString = strBarcodeString + "A,";
                    break;
                case EBarcode128Type.B:
                    strBarcodeString = strBarcodeString + "B,";
                    break;
                case EBarcode128Type.C:
                    strBarcodeString = strBarcodeString + "C,";
                    break;
            }

            // barcode string
            strBarcodeString = strBarcodeString + m_DataString.Value;

            // With the defaults in inches and data 123456789, the result is
            // 0.0070,0.0070,2.5000,2.5000,0.0050,P,I,0.4000,75,A,123456789.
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
            // Everything from the widths to the subset letter repeats GetBarcodeString, so any
            // change to the format must be made in both methods.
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
            strBarcodeString += PercentageOverlap.ToString(CultureInfo.InvariantCulture) + ",";

            // barcode type
            switch (m_Type)
            {
                case EBarcode128Type.A:
                    strBarcodeString = strBarcodeString + "A,";
                    break;
                case EBarcode128Type.B:
                    strBarcodeString = strBarcodeString + "B,";
                    break;
                case EBarcode128Type.C:
                    strBarcodeString = strBarcodeString + "C,";
                    break;
            }

            // Ends with the subset letter and its comma but no data; with the defaults the result
            // ends in ...,75,A, here.
            return strBarcodeString;
        }

        //---------------------------------------------------------------------------------------
        public override bool SetData(string Data)
        {
            // Starts as accepted, and only a forbidden character in the loops below rejects it, so
            // an empty string is always accepted.
            bool bDataSetOK = true;
            // Characters forbidden under subset C: upper- and lower-case letters, space and the
            // listed symbols. Digits and any character not listed pass.
            string CanSetDataCheck = "ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%abcdefghijklmnopqrstuvwxyz<>`~#@";

            switch (m_Type)
            {
                // Example: 1234 passes under C, but 12-34 fails at the hyphen, and the stored data
                // stays as it was.
                case EBarcode128Type.C:
                    foreach (Char ch in Data)
                    {
                        if (CanSetDataCheck.IndexOf(ch) > -1)
                        {
                            bDataSetOK = false;
                            break;
                        }
                    }
                    break;
                // Subset A forbids only lower-case letters, so ABC-12 passes and AbC fails. Subset
                // B has no case here and accepts every string.
                case EBarcode128Type.A:
                    CanSetDataCheck = "abcdefghijklmnopqrstuvwxyz";
                    foreach (Char ch in Data)
                    {
                        if (CanSetDataCheck.IndexOf(ch) > -1)
                        {
                            bDataSetOK = false;
                            break;
                        }
                    }
                    break;
            }

            // Data is stored only on success, which lets the Bar128Type setter restore the old
            // subset when this returns false.
            if (bDataSetOK)
            {
                m_DataString.Value = Data;
            }

            return bDataSetOK;
        }

        //---------------------------------------------------------------------------------------
        public override void ToInch()
        {
            // The base converts height and beam width first; the narrow element is then divided by
            // 25.4 as well, so 0.1778 mm becomes 0.007 in.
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
            XmlElementPlus eleBarCode128 = xmlDocument.CreateElement("BarCode128", Version);
            // The CBarCode element becomes the first child, which SetXmlElement reads back through
            // FirstChild.
            eleBarCode128.AppendChild(base.GetXmlElement(xmlDocument, ""));
            eleBarCode128.SetAttributeDouble("narrowelement", m_NarrowElement);
            eleBarCode128.SetAttributeDouble("ratiowidetonarrow", m_RatioWideToNarrow);
            eleBarCode128.SetAttributeEnum("bar128type", m_Type);
            return eleBarCode128;
        }

        //---------------------------------------------------------------------------------------
        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            // Checked against this class's own Version of 1; CBarCode checks its own version on
            // the child element.
            xmlElement.VerifyVersion(Version);
            base.SetXmlElement(xmlElement.FirstChild);
            m_NarrowElement = xmlElement.GetAttributeDouble("narrowelement");
            m_RatioWideToNarrow = xmlElement.GetAttributeDouble("ratiowidetonarrow");
            // The subset is set on the field directly, so loaded data is not checked again against
            // it by SetData.
            m_Type = (EBarcode128Type)xmlElement.GetAttributeEnum("bar128type", m_Type.GetType(), m_Type.ToString());
        }

        // For s files
        private static int Version = 1;
    }
}

/*
 * Builds a fixed catalog of barcode families and answers lookups over it in both directions. Each
 * family is itself a BarcodeBaseTypes entry holding a main type name and its list of subtype
 * names. The parameterless constructor fills the catalog through InitializeBaseTypes, while the
 * two-argument constructor makes a single entry that has no catalog of its own. GetBarcodeSubtypes
 * maps a main name to its subtypes, and GetMainTypeFromSubType maps a subtype back to its main
 * name. Both walk initTypes in insertion order, so the first match wins.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ixtador.Framework.Barcode
{
    /// <summary>
    /// This class represents all base types that are supported.
    /// </summary>
    public class BarcodeBaseTypes
    {
        /// <summary>
        /// Barcode main type names.
        /// </summary>
        private string mainTypeName;

        /// <summary>
        /// Barcode subtypes.
        /// </summary>
        private IList<string> subtypes;

        /// <summary>
        /// Barcode init types.
        /// </summary>
        private IList<BarcodeBaseTypes> initTypes;

        /// <summary>
        /// Initializes a new instance of the BarcodeBaseTypes class.
        /// </summary>
        public BarcodeBaseTypes()
        {
            subtypes = new List<string>();
            // The catalog is built after subtypes is set, so the owning instance has an empty
            // subtype list and a null main name of its own; only its lookups are meaningful.
            InitializeBaseTypes();
        }

        /// <summary>
        /// Initializes a new instance of the BarcodeBaseTypes class.
        /// </summary>
        /// <param name="mainType">Barcode main type.</param>
        /// <param name="subType">Barcode sub type.</param>
        public BarcodeBaseTypes(string mainType, IList<string> subType)
        {
            // The caller's list is kept by reference and initTypes stays null, so entries made
            // this way are leaves of the catalog.
            mainTypeName = mainType;
            subtypes = subType;
        }

        /// <summary>
        /// Gets barcode subtypes.
        /// </summary>
        public IList<string> Subtypes
        {
            get { return subtypes; }
        }

        /// <summary>
        /// Gets or sets barcode main type name.
        /// </summary>
        public string MainTypeName
        {
            get { return mainTypeName; }
            set { mainTypeName = value; }
        }

        /// <summary>
        /// Gets barcode init types.
        /// </summary>
        public IList<BarcodeBaseTypes> InitTypes
        {
            get { return initTypes; }
        }

        /// <summary>
        /// Initializes base types.
        /// </summary>
        public void InitializeBaseTypes()
        {
            // Each call replaces the catalog with a new list, dropping earlier entries and any
            // edits made through InitTypes. The order in which the eleven entries are added
            // decides which match a lookup finds first and which entry is the fallback.
            initTypes = new List<BarcodeBaseTypes>();

            List<string> code39 = new List<string>();
            code39.Add("Code39");
            BarcodeBaseTypes code39s = new BarcodeBaseTypes("Code39", code39);
            initTypes.Add(code39s);

            List<string> dataMatrix = new List<string>();
            dataMatrix.Add("DataMatrix");
            BarcodeBaseTypes dataMatrixs = new BarcodeBaseTypes("DataMatrix", dataMatrix);
            initTypes.Add(dataMatrixs);

            List<string> gs1Extension = new List<string>();
            gs1Extension.Add("GS1Databar14");
            gs1Extension.Add("GS1Databar14Stacked");
            gs1Extension.Add("GS1Databar14StackedOmni");
            gs1Extension.Add("GS1DatabarTruncated");
            // The main name is also the first subtype here, so lookups in either direction resolve
            // to this entry.
            BarcodeBaseTypes gs1Extensions = new BarcodeBaseTypes("GS1Databar14", gs1Extension);
            initTypes.Add(gs1Extensions);

            List<string> pDF417 = new List<string>();
            pDF417.Add("PDF417");
            BarcodeBaseTypes pDF417s = new BarcodeBaseTypes("PDF417", pDF417);
            initTypes.Add(pDF417s);

            List<string> qrCode = new List<string>();
            qrCode.Add("QRCode");
            BarcodeBaseTypes qrCodes = new BarcodeBaseTypes("QRCode", qrCode);
            initTypes.Add(qrCodes);

            List<string> upc = new List<string>();
            upc.Add("UPC");
            upc.Add("UPCA");
            BarcodeBaseTypes upcs = new BarcodeBaseTypes("UPC", upc);
            initTypes.Add(upcs);

            List<string> pharmaCode = new List<string>();
            pharmaCode.Add("PharmaCode");
            BarcodeBaseTypes pharmaCodes = new BarcodeBaseTypes("PharmaCode", pharmaCode);
            initTypes.Add(pharmaCodes);

            List<string> gs1_128 = new List<string>();
            gs1_128.Add("Code128A");
            gs1_128.Add("EanUCC128");
            gs1_128.Add("EANUCC");
            gs1_128.Add("GS1_128StackedOmni");
            gs1_128.Add("GS1_128Stacked");
            gs1_128.Add("EanUpc");
            // The main name "GS1128" is not in its own subtype list, so
            // GetMainTypeFromSubType("GS1128") returns an empty string while
            // GetBarcodeSubtypes("GS1128") still finds this entry.
            BarcodeBaseTypes gs1_128s = new BarcodeBaseTypes("GS1128", gs1_128);
            initTypes.Add(gs1_128s);

            List<string> postNet = new List<string>();
            postNet.Add("PostNet");
            postNet.Add("PlaneUspsPostNet");
            postNet.Add("FourStateUsps");
            BarcodeBaseTypes postNets = new BarcodeBaseTypes("PostNet", postNet);
            initTypes.Add(postNets);

            List<string> code32CIP39 = new List<string>();
            code32CIP39.Add("CIP39");
            code32CIP39.Add("Code32");
            code32CIP39.Add("Italian");
            BarcodeBaseTypes code32CIP39s = new BarcodeBaseTypes("CIP39", code32CIP39);
            initTypes.Add(code32CIP39s);

            List<string> dedWordBC = new List<string>();
            dedWordBC.Add("IATA2f");
            BarcodeBaseTypes dedWordBCs = new BarcodeBaseTypes("IATA2f", dedWordBC);
            initTypes.Add(dedWordBCs);
        }

        /// <summary>
        /// Gets barcode subtypes.
        /// </summary>
        /// <param name="mainType">Barcode main type.</param>
        /// <returns>Barcode sub types.</returns>
        public IList<string> GetBarcodeSubtypes(string mainType)
        {
            if (initTypes != null)
            {
                foreach (BarcodeBaseTypes type in initTypes)
                {
                    // String == is an ordinal, case-sensitive comparison, so "qrcode" does not
                    // match "QRCode".
                    if (mainType == type.mainTypeName)
                    {
                        return type.subtypes;
                    }
                }
            }

            // With no matching main name the first entry's list is returned, so
            // GetBarcodeSubtypes("Unknown") yields the Code39 list rather than null.
            return initTypes[0].subtypes;
        }

        /// <summary>
        /// Gets main type name from subtype.
        /// </summary>
        /// <param name="subType">Barcode sub type.</param>
        /// <returns>Barcode main types.</returns>
        public string GetMainTypeFromSubType(string subType)
        {
            if (initTypes != null)
            {
                foreach (BarcodeBaseTypes type in initTypes)
                {
                    // Every entry's subtypes are scanned in catalog order, and the first entry
                    // containing the subtype decides the result.
                    foreach (string t in type.subtypes)
                    {
                        if (t == subType)
                        {
                            return type.mainTypeName;
                        }
                    }
                }
            }

            // An empty string, not null, means no entry lists the subtype, as for a null or
            // unknown name.
            return string.Empty;
        }
    }
}

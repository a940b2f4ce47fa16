/*
 * Supplies the reflection layer behind the application's localized property grid, plus two
 * settings holders. CBasePropertyDescriptor wraps each standard descriptor and takes its label and
 * help text from CBasePropertyAttribute resource keys through CResourceResolver. It also swaps in
 * special converters or read-only rules for a few property names. CBasePropertyCategoryAttribute
 * does the same for category names. OptionFile turns a string dictionary of startup options into
 * static fields and Defaults.System values, checking each string with its regex helpers before
 * parsing. UserIOTypeDescripter expands the properties of UserIO into one descriptor per bit,
 * sized by UserIO's static input and output counts, and UserIO persists 32 input and 32 output
 * names as XML.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections.Specialized;
using System.Globalization;
using System.Resources;
using System.ComponentModel;

namespace TORMENEX
{
    /// <summary>
    /// Delegates every member to the wrapped descriptor except Converter, IsReadOnly, DisplayName
    /// and Description, which it adjusts by property name or by attribute.
    /// </summary>
    public class CBasePropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor m_oBasePropDescriptor;

        public CBasePropertyDescriptor(PropertyDescriptor propertyDescriptor) : base(propertyDescriptor)
        {
            m_oBasePropDescriptor = propertyDescriptor;
        }

        public override bool CanResetValue(object component)
        {
            return m_oBasePropDescriptor.CanResetValue(component);
        }

        public override System.Type ComponentType {
            get {
                return m_oBasePropDescriptor.ComponentType;
            }
        }

        public override TypeConverter Converter {
            get 
            { 
                // Matched by property name alone. Any property called LensSelected gets the shared
                // lens collection as its converter, and Error, Shutter or Warning get a new
                // UserIOCollection on every read.
                if(Name == "LensSelected")
                {
                    return SystemSettings.m_LensCollection;
                }
                else if (Name == "Error" || Name == "Shutter" || Name == "Warning")
                {
                    return new UserIOCollection();
                }
                else
                    return m_oBasePropDescriptor.Converter;
            }
        }

        public override object GetValue(object component)
        {
            return m_oBasePropDescriptor.GetValue(component);
        }

        public override bool IsReadOnly {
            get {
                bool retVal;
                switch( Name )
                {
                	case "RearMachineName": 
                			// RearMachineName is locked exactly when the CRearSettings getter
                			// reports "localhost", so the grid cannot edit a name it would not
                			// show.
                			retVal = Defaults.System.IsSingleComputer;
                			break;
                	default: 
                			retVal = m_oBasePropDescriptor.IsReadOnly;
                			break;
                }
                
                return retVal;
            }
        }

        public override string Name {
            get {
                return m_oBasePropDescriptor.Name;
            }
        }

        public override System.Type PropertyType {
            get {
                return m_oBasePropDescriptor.PropertyType;
            }
        }

        public override void ResetValue(object component)
        {
            m_oBasePropDescriptor.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return m_oBasePropDescriptor.ShouldSerializeValue(component);
        }


        public override void SetValue(object component, object value)
        {
            m_oBasePropDescriptor.SetValue(component, value);
        }

        public override string DisplayName
        {
            get
            {
                string DispName = "";
                string ResourceName = "";

                // If several CBasePropertyAttribute instances are present, the last one in the
                // collection wins. With none, ResourceName stays empty and the base display name
                // is used.
                foreach (Attribute attr in m_oBasePropDescriptor.Attributes)
                {
                    if (attr is CBasePropertyAttribute)
                    {
                        ResourceName = ((CBasePropertyAttribute)attr).ResourceName;
                    }
                }

                if (ResourceName.Length > 0)
                {
                    // For example, CAppearanceSimulator.SimulatorGridColor resolves the key
                    // "SimulatorGridColor".
                    return CResourceResolver.GetResourceText(ResourceName);
                }
                else
                {
                    DispName = base.DisplayName;
                    return DispName;
                }
            }
        }

        public override string Description
        {
            get
            {
                string DispName = "";
                string ResourceName = "";

                // Same search as DisplayName but on the description key, falling back to
                // base.Description when the key is empty.
                foreach (Attribute attr in m_oBasePropDescriptor.Attributes)
                {
                    if (attr is CBasePropertyAttribute)
                    {
                        ResourceName = ((CBasePropertyAttribute)attr).ResourceDescriptionName;
                    }
                }

                if (ResourceName.Length > 0)
                {
                    return CResourceResolver.GetResourceText(ResourceName);
                }
                else
                {
                    DispName = base.Description;
                    return DispName;
                }
            }
        }
    }

    /// <summary>
    /// Carries two resource keys per property, one for the grid label and one for its help text.
    /// CBasePropertyDescriptor reads both.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CBasePropertyAttribute : Attribute
    {
        private string m_zResourceName;
        private string m_zDescriptionName;

        public CBasePropertyAttribute(string zResourceName, string zDescriptionResourceName)
        {
            m_zResourceName = zResourceName;
            m_zDescriptionName = zDescriptionResourceName;
        }

        public string ResourceName
        {
            get { return m_zResourceName; }
            set { m_zResourceName = value; }

        }
        public string ResourceDescriptionName
        {
            get { return m_zDescriptionName; }
            set { m_zDescriptionName = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CBasePropertyCategoryAttribute : CategoryAttribute
    {
        private string m_zResourceName;

        /// <summary>
        /// Uses the parameterless CategoryAttribute constructor and keeps the resource key in this
        /// class instead.
        /// </summary>
        public CBasePropertyCategoryAttribute(string zResourceName)
        {
            m_zResourceName = zResourceName;
        }

        /// <summary>
        /// Ignores the value passed in and always resolves the stored key, so the grid shows the
        /// localized text for a key such as "RearCatagory".
        /// </summary>
        protected override string GetLocalizedString(string zResourceName)
        {
            return CResourceResolver.GetResourceText(m_zResourceName);
        }
    }
    // This class stores Startup defaults on the machine
    public class OptionFile
    {
        public static int DacStepsLimit
        {
            get { return m_nDacStepsLimit; }
            set { m_nDacStepsLimit = value; }
        }
        /// <summary>
        /// All state is static, so every OptionFile instance and every getter below see the same
        /// values. Constructing a new instance overwrites them from Defaults.System.
        /// </summary>
        private static ECardType m_eCardType;
        private static int m_nDacsize;
        private static short m_nIOIgnore;
        private static int m_DiodePumpControlerDelay;
        private static double m_dLensSize;
        private static int m_nLensNo;
        /// <summary>
        /// The limit of 62000 applies until GetOptionsData reads DACSTEPSLIMIT, and that method
        /// caps the value at 65500.
        /// </summary>
        private static int m_nDacStepsLimit = 62000;
        /// <summary>
        /// Stays -1 when the options carry no integer BOARDVER.
        /// </summary>
        private static int m_nBoardVersion = -1;

        public static string DACSTEPS = "DACSTEPS";
        public static string DACSTEPSLIMIT = "DACSTEPSLIMIT";
        public static string LENSSIZE = "LENSSIZE";
        public static string EDATA = "EDATA";


        #region hene tags

        public static string HENE_XSCALE = "HENE_XSCALE";
        public static string HENE_YSCALE = "HENE_YSCALE";
        public static string ANGLEOFFSET = "ANGLEOFFSET";
        public static string XOFFSET = "XOFFSET";
        public static string YOFFSET = "YOFFSET";

        public static string HENE_ANGLEOFFSET = "HENE_ANGLEOFFSET";
        public static string HENE_XOFFSET = "HENE_XOFFSET";
        public static string HENE_YOFFSET = "HENE_YOFFSET";

        #endregion

        public static string IOIGNOR = "IOIGNOR";

        public static string FALIT_IR_INIT_TIMEOUT = "FALIT_IR_INIT_TIMEOUT";
        public static string BOARD_VERSION = "BOARDVER";
        public static string LaserType = "LASERTYPE";
        public static string DemoMode = "DEMOMODE";
        public static string CARDTYPE = "CARDTYPE";

        public OptionFile()
        {
            // The literal values are overwritten at once by the Defaults.System reads below, so
            // Defaults.System decides the starting state.
            m_DiodePumpControlerDelay = (int)(300 * 1000);
            m_dLensSize = 6;
            m_nLensNo = 1;
            m_nDacsize = Defaults.System.DacSize;
            m_nLensNo = Defaults.System.CurrentLens;
            m_DiodePumpControlerDelay = Defaults.System.DiodePumpControlerDelay;
            m_dLensSize = Defaults.System.FieldSize;
        }
        //criteria is an integer string, e.g. 0,-1,23,345
        //return ture if the string is in integer format
        public static bool IsInteger(string strNumber)
        {
            // Null, which a StringDictionary returns for a missing key, is rejected. The empty
            // string fails the second pattern, which needs at least one digit. "-12" passes, while
            // "1-2" and "+5" fail.
            if (strNumber == null) return false;
            System.Text.RegularExpressions.Regex notIntPattern = new System.Text.RegularExpressions.Regex("[^0-9-]");
            System.Text.RegularExpressions.Regex intPattern = new System.Text.RegularExpressions.Regex("^-[0-9]+$|^[0-9]+$");
            return
                    !notIntPattern.IsMatch(strNumber) &&
                    intPattern.IsMatch(strNumber);
        }
        //criteria is a number string, e.g. 0,-1.35,23.234,345
        //return true if the string is in number format
        public static bool IsNumber(string strNumber)
        {
            // Null is rejected for missing keys. Traced: "-1.35" passes through the first
            // alternative, and ".5" passes because the first character may be a dot. "1." fails
            // because a digit must end the string, and "1.2.3" and "1--2" are caught by the two
            // illegal patterns.
            if (strNumber == null) return false;
            System.Text.RegularExpressions.Regex notNumPattern = new System.Text.RegularExpressions.Regex("[^0-9.-]");
            System.Text.RegularExpressions.Regex illegalPattern1 = new System.Text.RegularExpressions.Regex("[0-9]*[.][0-9]*[.][0-9]*");
            System.Text.RegularExpressions.Regex illegalPattern2 = new System.Text.RegularExpressions.Regex("[0-9]*[-][0-9]*[-][0-9]*");
            string dblStr1 = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            string dblStr2 = @"^([-]|[0-9])[0-9]*$";
            System.Text.RegularExpressions.Regex dblPattern = new System.Text.RegularExpressions.Regex("(" + dblStr1 + ")|(" + dblStr2 + ")");
            return
                   !notNumPattern.IsMatch(strNumber) &&
                   !illegalPattern1.IsMatch(strNumber) &&
                   !illegalPattern2.IsMatch(strNumber) &&
                    dblPattern.IsMatch(strNumber);

        }

        public void GetOptionsData(StringDictionary optionsDic)
        {
            // Each option is applied only when its string passes IsNumber or IsInteger, so a
            // missing or malformed key leaves the current value in place. Doubles are parsed with
            // the invariant culture, so "0.5" means one half whatever the machine locale.
            if (IsNumber(optionsDic[ANGLEOFFSET])) Defaults.System.AngleOffset = System.Double.Parse(optionsDic[ANGLEOFFSET], CultureInfo.InvariantCulture);
            // IsInteger checks format only. An integer string too large for int, such as
            // "99999999999", makes Int32.Parse throw OverflowException, which this method does not
            // catch.
            if (IsInteger(optionsDic[DACSTEPS])) m_nDacsize = Int32.Parse(optionsDic[DACSTEPS]);
            if (IsInteger(optionsDic[DACSTEPSLIMIT])) m_nDacStepsLimit = Int32.Parse(optionsDic[DACSTEPSLIMIT]);
            // The cap is applied after parsing: a DACSTEPSLIMIT of 70000 becomes 65500, while
            // values below the cap pass unchanged.
            if( m_nDacStepsLimit >=65500 )
            {
                m_nDacStepsLimit =65500;
            }
            
            // Written back to Defaults.System even when DACSTEPS was absent; in that case the
            // current value is republished.
            Defaults.System.DacSize = m_nDacsize;
            if (IsInteger(optionsDic[BOARD_VERSION])) m_nBoardVersion = Int32.Parse(optionsDic[BOARD_VERSION]);
            if (IsInteger(optionsDic[IOIGNOR])) m_nIOIgnore = Int16.Parse(optionsDic[IOIGNOR]);
            if (IsInteger(optionsDic[FALIT_IR_INIT_TIMEOUT])) m_DiodePumpControlerDelay = Int32.Parse(optionsDic[FALIT_IR_INIT_TIMEOUT]);
            Defaults.System.DiodePumpControlerDelay = m_DiodePumpControlerDelay;
            if (IsNumber(optionsDic[HENE_ANGLEOFFSET])) Defaults.System.HeNeAngleOffset = System.Double.Parse(optionsDic[HENE_ANGLEOFFSET], CultureInfo.InvariantCulture);
            if (IsNumber(optionsDic[HENE_XOFFSET])) Defaults.System.HeNeXOffset = System.Double.Parse(optionsDic[HENE_XOFFSET], CultureInfo.InvariantCulture);
            if (IsNumber(optionsDic[HENE_XSCALE])) Defaults.System.HeNeXScale = System.Double.Parse(optionsDic[HENE_XSCALE], CultureInfo.InvariantCulture);
            if (IsNumber(optionsDic[HENE_YOFFSET])) Defaults.System.HeNeYOffset = System.Double.Parse(optionsDic[HENE_YOFFSET], CultureInfo.InvariantCulture);
            if (IsNumber(optionsDic[HENE_YSCALE])) Defaults.System.HeNeYScale = System.Double.Parse(optionsDic[HENE_YSCALE], CultureInfo.InvariantCulture);
            if (IsNumber(optionsDic[XOFFSET])) Defaults.System.XOffset = System.Double.Parse(optionsDic[XOFFSET], CultureInfo.InvariantCulture);
            if (IsNumber(optionsDic[YOFFSET])) Defaults.System.YOffset = System.Double.Parse(optionsDic[YOFFSET], CultureInfo.InvariantCulture);
            if (IsNumber(optionsDic[LENSSIZE])) m_dLensSize = System.Double.Parse(optionsDic[LENSSIZE], CultureInfo.InvariantCulture);
            Defaults.System.FieldSize = m_dLensSize;
            // DEMOMODE turns desktop mode on only when it parses to exactly 1; any other integer
            // turns it off.
            if (IsNumber(optionsDic[DemoMode])) Defaults.System.DesktopMode = (Int32.Parse(optionsDic[DemoMode]) == 1);
            string strLensNoTemp = "1";
            // A missing EDATA key is read as an empty string.
            string edata = (optionsDic[EDATA] ?? string.Empty).ToUpper();
            // The lens number is the single character just before the first dot. For EDATA "AB2.C"
            // the dot is at index 3, and Substring(2, 1) gives "2". A dot at index 0, or no dot at
            // all, keeps the default "1".
            int nDotIndex = edata.IndexOf(".");
            if (nDotIndex > 0)
                strLensNoTemp = edata.Substring(nDotIndex - 1, 1);
            try
            {
                // A non-digit character throws FormatException and falls back to lens 1. Digits
                // are clamped to the range 1 to 3, so "7" becomes 3 and "0" becomes 1.
                m_nLensNo = int.Parse(strLensNoTemp);
                if (m_nLensNo < 1) m_nLensNo = 1;
                if (m_nLensNo > 3) m_nLensNo = 3;
            }
            catch
            {
                m_nLensNo = 1;
            }
            Defaults.System.CurrentLens = m_nLensNo;

            try
            {
                // This Enum.Parse overload is case-sensitive and throws ArgumentException for a
                // name that is not in ELaserType; the catch turns that into a message box. An
                // empty or missing value shows a different message and leaves
                // Defaults.System.LaserType unchanged.
                if (!string.IsNullOrEmpty(optionsDic[LaserType]))
                {
                    ELaserType eLaserType = (ELaserType)Enum.Parse(typeof(ELaserType),
                        optionsDic[LaserType]);
                    Defaults.System.LaserType = eLaserType;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(System.Globalization.CultureInfo.CurrentCulture, 
                        "Could not read Laser Type from LaserHI."));
                }
            }
            catch (ArgumentException aex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format(
                    System.Globalization.CultureInfo.CurrentCulture, 
                    "{0} may not be supported in LMS.", optionsDic[LaserType]));

            }

            try
            {
                // Same pattern as the laser type, but the result is stored in the static
                // m_eCardType instead of Defaults.System.
                if (!string.IsNullOrEmpty(optionsDic[CARDTYPE]))
                {
                    ECardType eCardType = (ECardType)Enum.Parse(typeof(ECardType),
                        optionsDic[CARDTYPE]);
                    m_eCardType = eCardType;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(System.Globalization.CultureInfo.CurrentCulture, 
                        "Could not read Card Type from LaserHI."));
                }
            }
            catch (ArgumentException aex)
            {
                System.Windows.Forms.MessageBox.Show(String.Format(
                    System.Globalization.CultureInfo.CurrentCulture, 
                    "{0} may not be supported in LMS.", optionsDic[CARDTYPE]));
            }
            // Reached after both enum blocks whatever their outcome, because each catches its own
            // ArgumentException. An uncaught parse exception earlier in the method skips it.
            UtilityCalls.SaveSettings(true);
        }
        /// <summary>
        /// Instance getters over static fields, so every instance returns whatever the last
        /// GetOptionsData call or setter stored.
        /// </summary>
        public ECardType CardType
        {
            get
            {
                return m_eCardType;
            }
        }
        public int BoardVer
        {
            get
            {
                return m_nBoardVersion;
            }
        }
        public int DacSteps
        {
            get
            {
                return m_nDacsize;
            }
            set
            {
                m_nDacsize = value;
            }
        }
        public short IOIgnore
        {
            get
            {
                return m_nIOIgnore;
            }
        }
        public int DiodePumpControlerDelay
        {
            get
            {
                return m_DiodePumpControlerDelay;
            }
        }
        public int LensNo
        {
            get
            {
                return m_nLensNo;
            }
            set
            {
                m_nLensNo = value;
            }
        }
        public double LensSize
        {
            get
            {
                return m_dLensSize;
            }
            set
            {
                m_dLensSize = value;
            }
        }
    }

    #region UserIO
    /// <summary>
    /// Answers the custom type descriptor queries for UserIO. Everything except properties is
    /// forwarded to TypeDescriptor with true, which makes TypeDescriptor use reflection instead of
    /// calling back into these overrides. Properties are replaced by one descriptor per I/O bit.
    /// </summary>
    public abstract class UserIOTypeDescripter : CBaseProperty
    {
        private PropertyDescriptorCollection m_oPropDesciptorCollection;

        public override string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public override AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public override string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public override TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public override EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public override PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public override object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public override EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public override EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor, including the per-bit ones, is reported as owned by this object.
            return this;
        }
        public override PropertyDescriptorCollection GetProperties()
        {
            // The collection is built on the first call only and then cached. Later calls return
            // the same collection, so neither the attribute filter of a later
            // GetProperties(attributes) call nor a later change to NumberofInputs or
            // NumberofOutputs affects it.
            if (m_oPropDesciptorCollection == null)
            {
                PropertyDescriptorCollection OrigPropDesciptorCollection =
                    TypeDescriptor.GetProperties(this, true);
                AddPropertiesToMember(OrigPropDesciptorCollection);
            }
            return m_oPropDesciptorCollection;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (m_oPropDesciptorCollection == null)
            {
                PropertyDescriptorCollection OrigPropDesciptorCollection =
                    TypeDescriptor.GetProperties(this, attributes, true);

                AddPropertiesToMember(OrigPropDesciptorCollection);
            }
            return m_oPropDesciptorCollection;
        }

        public override void AddPropertiesToMember(PropertyDescriptorCollection oPropDescriptorCol)
        {
            // The first reflected property is expanded into NumberofInputs entries and each later
            // one into NumberofOutputs entries, so which property counts as first depends on the
            // order TypeDescriptor returns. If Input and Output are the only properties reflected,
            // the defaults of 8 and 8 give 16 descriptors, bits 0 to 7 for each.
            m_oPropDesciptorCollection = new PropertyDescriptorCollection(null);
            bool FirstDesc = true;
            int iBits = 0;
            foreach (PropertyDescriptor customProperty in oPropDescriptorCol)
            {
                if (FirstDesc)
                {
                    iBits = UserIO.NumberofInputs;
                    FirstDesc = false;
                }
                else
                {
                    iBits = UserIO.NumberofOutputs;
                }

                for (int nBitCount = 0; nBitCount < iBits; nBitCount++)
                    m_oPropDesciptorCollection.Add(new UserIOPropertyDescriptor(customProperty, nBitCount));
            }
        }
    }


    /// <summary>
    /// Manages the saving and restoring of UserIO settings.
    /// </summary>
    public class UserIO : UserIOTypeDescripter
    {
        #region Member Tags
        private const string INPUTBIT = "INPUT_BIT";
        private const string OUTPUTBIT = "OUTPUT_BIT";
        #endregion
        #region Member Variables

        /// <summary>
        /// Fixed at 32 names each, independent of NumberofInputs and NumberofOutputs. The counts
        /// only decide how many bit descriptors are built, and the name lookups below scan the
        /// first 12 entries.
        /// </summary>
        private string[] m_UserIn = new string[32];
        private string[] m_UserOut = new string[32];
        /// <summary>
        /// Static and public, so ReadXml changes them for every UserIO instance and for the
        /// descriptor expansion in UserIOTypeDescripter.
        /// </summary>
        public static int NumberofInputs = 8;
        public static int NumberofOutputs = 8;
        #endregion
        #region Constructor
        public UserIO()
        {
            setRoot("USERIO");
            // The default names run from INPUT_0 to INPUT_31 and from OUTPUT_0 to OUTPUT_31, after
            // which bit 0 of each is given a fixed name.
            for (int i = 0; i < 32; i++)
            {
                m_UserIn[i] = "INPUT_" + i.ToString();
                m_UserOut[i] = "OUTPUT_" + i.ToString();
            }
            m_UserIn[0] = "START LASE";
            m_UserOut[0] = "STOP LASE";
        }
        #endregion

        #region External Interface
        /// <summary>
        /// Returns the array itself rather than a copy, so changes made through it are what
        /// WriteXml saves.
        /// </summary>
        [CBasePropertyCategoryAttribute("INPUT")]
        [CBasePropertyAttribute("BIT", "Input_bits")]
        public string[] Input
        {
            get
            {
                return m_UserIn;
            }
        }

        [CBasePropertyAttribute("BIT", "Output_bits")]
        [CBasePropertyCategoryAttribute("OUTPUT")]
        public string[] Output
        {
            get
            {
                return m_UserOut;
            }
        }
        public string GetInputName(int i)
        {
            // Takes a 1-based bit number: 1 returns m_UserIn[0], "START LASE" by default, while 0
            // or anything above 32 returns an empty string.
            i--;
            if (i > -1 && i < m_UserIn.Length)
            {
                return m_UserIn[i];
            }
            else
            {
                return string.Empty;
            }
        }
        public string GetOutputName(int i)
        {
            i--;
            if (i > -1 && i < m_UserOut.Length)
            {
                return m_UserOut[i];
            }
            else
            {
                return string.Empty;
            }
        }

        public int GetInputBit(string zbitName)
        {
            int minRange = 0;
            int maxRange = 12;
            int BitReturn = -1;

            // A case-insensitive match over the first 12 names only, returning the 1-based bit
            // number or -1. For example, "start lase" gives 1, and a name stored at index 12 or
            // beyond is never found. A null zbitName throws NullReferenceException at the first
            // comparison.
            for (int i = minRange; i < maxRange; i++)
            {
                if (m_UserIn[i].ToUpper() == zbitName.ToUpper())
                {
                    BitReturn = i;
                    BitReturn++;
                    break;
                }
            }
            return BitReturn;
        }

        public int GetOutputBit(string zbitName)
        {
            int minRange = 0;
            int maxRange = 12;
            int BitReturn = -1;

            // Same search over the output names; "stop lase" gives 1.
            for (int i = minRange; i < maxRange; i++)
            {
                if (m_UserOut[i].ToUpper() == zbitName.ToUpper())
                {
                    BitReturn = i;
                    BitReturn++;
                    break;
                }
            }

            return BitReturn;
        }
        #endregion
        #region IpersistantObject
        public override void WriteXml(ref XmlTextWriter XmlWriter)
        {
            XmlWriter.WriteElementString("NUMBER_OF_INPUT", NumberofInputs.ToString());
            XmlWriter.WriteElementString("NUMBER_OF_OUTPUT", NumberofOutputs.ToString());
            // All 32 input and output names are written, alternating input and output for each
            // index, regardless of the configured counts.
            for (int i = 0; i < 32; i++)
            {
                XmlWriter.WriteElementString(INPUTBIT + i.ToString(), m_UserIn[i]);

                XmlWriter.WriteElementString(OUTPUTBIT + i.ToString(), m_UserOut[i].ToString());
            }
        }

        public override void ReadXml(XmlTextReader XmlReader)
        {
            try
            {
                GetXmlDoc().Load(XmlReader);

                string zValue;
                zValue = ReadTag("NUMBER_OF_INPUT");
                // int.TryParse writes 0 into the static count when the text is not a number. A
                // malformed NUMBER_OF_INPUT therefore leaves no input bits in a descriptor
                // collection built afterwards.
                if (zValue != null)
                    int.TryParse(zValue, out NumberofInputs);
                zValue = ReadTag("NUMBER_OF_OUTPUT");
                if (zValue != null)
                    int.TryParse(zValue, out NumberofOutputs);
                // Tags are looked up by index suffix, for example INPUT_BIT5, and missing ones
                // keep their current or default names.
                for (int i = 0; i < 32; i++)
                {
                    zValue = ReadTag(INPUTBIT + i.ToString());
                    if (zValue != null)
                        m_UserIn[i] = zValue;

                    zValue = ReadTag(OUTPUTBIT + i.ToString());
                    if (zValue != null)
                        m_UserOut[i] = zValue;
                }

            }
            catch (Exception ex)
            {
                // Errors are only printed; names read before the failure stay assigned.
                Console.WriteLine(ex.Message);

            }
            finally
            {
                // The reader is closed whether reading succeeded or not, so the caller cannot use
                // it afterwards.
                XmlReader.Close();
            }
        }
        #endregion
    }
    #endregion
}

/*
 * Implements a LicenseProvider that grants a licence only under three conditions. A signed XML
 * licence file must verify against an RSA public key, it must not have expired, and its customer
 * key must equal an MD5 fingerprint of hardware identifiers chosen by name. GetLicense first takes
 * the public key, the list of identifiers and the file path from the instance if it implements
 * ILicenseParameters. It then reads the file into memory once, checks the XML signature, and loads
 * the same bytes into a DataSetAuthorizationInfo to test expiry and the fingerprint. The remaining
 * public members write a DataSet signed with the private key to the licence file, and read DataSet
 * contents back from a file or from a signed stream.
 */
using System;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.Data;
using System.Management;
using Microsoft.Win32;

namespace Lorderia.Framework.Security
{
    /// <summary>
    /// Custom LicenseProvider
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExcelLicenseProvider : LicenseProvider
    {
        #region Variables
        /// <summary>
        /// SerializeAuthInfo reads privateKeyXml; publicKeyXml is used by the signature checks and
        /// by DeserializeAuthInfo(DataSet, Stream).
        /// </summary>
        string privateKeyXml;
        string publicKeyXml;
        /// <summary>
        /// A comma-separated list of hardware identifier names for GetFingerprint; it is set only
        /// in GetLicense, from ILicenseParameters.
        /// </summary>
        string hashContents;
        /// <summary>
        /// This is a relative path, so it resolves against the process's current directory;
        /// GetLicense replaces it when the instance supplies UserLicenseFile.
        /// </summary>
        string userLicenseFile = "userlicensefile.ixtador";
        #endregion

        public ExcelLicenseProvider() { }

        public string PrivateKeyXml
        {
            get { return privateKeyXml; }
            set { privateKeyXml = value; }
        }
        public string PublicKeyXml
        {
            get { return publicKeyXml; }
            set { publicKeyXml = value; }
        }

        #region Private

        /// <summary>
        /// Convert a byte array to an Hexadecimal string
        /// </summary>
        /// <param name="vByteArray"></param>
        /// <returns></returns>
        private static String Convert2Hexa(byte[] vByteArray)
        {
            string vHexString = String.Empty;
            for (int i = 0; i < vByteArray.Length; i++)
                vHexString += String.Format(CultureInfo.CurrentCulture, "{0:x2}", vByteArray[i]);
            return vHexString;
        }

        /// <summary>
        /// Compute a MD5 fingerprint
        /// </summary>
        /// <param name="stringToFprint"></param>
        /// <returns></returns>
        private static string computeFingerPrint(string stringToFprint)
        {
            // A fixed suffix is appended before hashing, so the result differs from a plain MD5 of
            // the concatenated identifiers.
            stringToFprint += "{EB2D3E9D-7EC1-4b25-ABEB-321038725266}";

            byte[] vStringToFprint = null;
            byte[] vFprintedString = null;

            ASCIIEncoding vEncoder = new System.Text.ASCIIEncoding();
            // ASCIIEncoding turns every non-ASCII character into '?', so identifiers that differ
            // only in such characters produce the same bytes.
            vStringToFprint = vEncoder.GetBytes(stringToFprint);

            MD5CryptoServiceProvider vProviderMD5 = new MD5CryptoServiceProvider();
            vFprintedString = vProviderMD5.ComputeHash(vStringToFprint);

            return Convert2Hexa(vFprintedString);
        }

        private byte[] readLicenseFile()
        {
            try
            {
                // Only a missing file maps to null; other IO errors, such as a missing directory
                // or denied access, propagate to the caller.
                return File.ReadAllBytes(userLicenseFile);
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }

        private static bool coversWholeDocument(SignedXml signedXml)
        {
            // The check passes only when there is at least one reference and every reference has
            // an empty URI. In XML-DSig an empty URI refers to the whole containing document, so a
            // signature that covers just one element is rejected even when CheckSignature
            // succeeds.
            if (signedXml.SignedInfo.References.Count == 0)
                return false;
            foreach (Reference vReference in signedXml.SignedInfo.References)
                if (!string.IsNullOrEmpty(vReference.Uri))
                    return false;
            return true;
        }

        private bool checkLicenseFile()
        {
            bool vResults = false;
            try
            {
                // Only FileNotFoundException is turned into false; checkXmlVerificationInformation
                // catches other failures itself or lets them propagate.
                using (Stream stream = new FileStream(userLicenseFile, FileMode.Open))
                    vResults = checkXmlVerificationInformation(stream);
            }
            catch (FileNotFoundException)
            {
                vResults = false;
            }
            return vResults;
        }

        private bool checkXmlVerificationInformation(Stream stream)
        {
            RSACryptoServiceProvider vRSAProvider = null;
            XmlDocument vDoc = null;
            bool vIsValid = false;

            // With no public key the method returns false without reading the stream.
            if (!string.IsNullOrEmpty(publicKeyXml))
            {
                try
                {
                    // The 1024 only sizes the provider's initial key; FromXmlString then replaces
                    // it with the imported public key.
                    vRSAProvider = new RSACryptoServiceProvider(1024);
                    vRSAProvider.FromXmlString(publicKeyXml);

                    vDoc = new XmlDocument();
                    // A null resolver stops Load from fetching external DTDs or entities that the
                    // file refers to.
                    vDoc.XmlResolver = null;
                    vDoc.PreserveWhitespace = false;
                    vDoc.Load(stream);

                    SignedXml vSignedXml = new SignedXml(vDoc);
                    vSignedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";

                    // This takes the first Signature element in the XML-DSig namespace. If there
                    // is none, the indexer yields null and LoadXml throws ArgumentNullException,
                    // which the catch below turns into false.
                    XmlNode vXmlNode = vDoc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#")[0] as XmlNode;

                    vSignedXml.LoadXml(vXmlNode as XmlElement);

                    // Both checks must pass, and && skips coversWholeDocument when the signature
                    // itself fails; exceptions of types not caught below propagate.
                    vIsValid = vSignedXml.CheckSignature(vRSAProvider) && coversWholeDocument(vSignedXml);
                }
                catch (ArgumentNullException) { vIsValid = false; }
                catch (FileNotFoundException) { vIsValid = false; }
                catch (XmlException) { vIsValid = false; }
            }
            return vIsValid;
        }
        #endregion

        #region Public

        /// <summary>
        /// Get the Computer Fingerprint
        /// </summary>
        /// <param name="fingerprintContents"></param>
        /// <returns></returns>
        public static string GetFingerprint(string fingerprintContents)
        {
            // Empty entries from doubled or trailing commas are skipped. Names are matched
            // exactly, with no trimming or case folding, so " MAC_ID" or "mac_id" adds nothing.
            string[] choices = fingerprintContents.Split(new char[] { ',' });
            string fprintContent = string.Empty;
            foreach (string choice in choices)
            {
                if (!string.IsNullOrEmpty(choice))
                {
                    switch (choice)
                    {
                        // Values are concatenated in listed order, so "CPU_ID,MAC_ID" and
                        // "MAC_ID,CPU_ID" give different fingerprints.
                        case "CPU_ID": fprintContent += SystemFingerprint.CpuId(); break;
                        case "DISK_ID": fprintContent += SystemFingerprint.DiskId(); break;
                        case "MAC_ID": fprintContent += SystemFingerprint.MacId(); break;
                        case "MOTHERBOARD_ID": fprintContent += SystemFingerprint.MotherboardId(); break;
                        case "BIOS_ID": fprintContent += SystemFingerprint.BiosId(); break;
                        case "VIDEO_CARD_ID": fprintContent += SystemFingerprint.VideoCardId(); break;
                    }
                }
            }
            // Even when no name matches, the suffix alone is hashed, so a 32-character fingerprint
            // is always returned.
            return computeFingerPrint(fprintContent);
        }

        public static void ShowRegistrationDialog()
        {
            FormLicenseRequest f = new FormLicenseRequest();
            // ShowDialog blocks until the user closes the form.
            f.ShowDialog();
        }

        /// <summary>
        /// Verify a XML document signature
        /// </summary>
        /// <param name="fileName">File to check</param>
        /// <returns>Validity</returns>
        public bool CheckXmlVerificationInformation(string fileName)
        {
            RSACryptoServiceProvider vRSAProvider = null;
            XmlDocument doc = null;
            bool vIsValid = false;

            // A null or empty key gives false; otherwise this follows
            // checkXmlVerificationInformation but loads from a path.
            if (this.publicKeyXml != null)
            {
                if (this.publicKeyXml.Length > 0)
                {
                    try
                    {
                        vRSAProvider = new RSACryptoServiceProvider(1024);
                        vRSAProvider.FromXmlString(this.publicKeyXml);
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.PreserveWhitespace = false;
                        // A missing file throws FileNotFoundException, which is caught; a missing
                        // directory throws DirectoryNotFoundException, which propagates.
                        doc.Load(fileName);

                        SignedXml vSignedXml = new SignedXml(doc);
                        vSignedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";

                        XmlNode vXmlNode = doc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#")[0] as XmlNode;

                        vSignedXml.LoadXml(vXmlNode as XmlElement);

                        vIsValid = vSignedXml.CheckSignature(vRSAProvider) && coversWholeDocument(vSignedXml);
                    }
                    catch (ArgumentNullException) { vIsValid = false; }
                    catch (FileNotFoundException) { vIsValid = false; }
                    catch (XmlException) { vIsValid = false; }
                }
            }

            return vIsValid;
        }

        /// <summary>Create a New License</summary>
        /// <param name="context">License COntext</param>
        /// <param name="type">System.Type</param>
        /// <param name="instance">Instance to process</param>
        /// <param name="allowExceptions">Does the provider allow exceptions</param>
        /// <returns>The license if it is valid, otherwise null</returns>
        public override License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            ILicenseParameters licInfo = instance as ILicenseParameters;
            if (licInfo != null)
            {
                // These values overwrite the provider's fields, so they stay in effect for later
                // calls on the same provider.
                this.publicKeyXml = licInfo.RsaPublicKeyXml;
                this.hashContents = licInfo.HashContents;
                this.userLicenseFile = licInfo.UserLicenseFile;
            }

            LorderiaLicense vLicense = null;
            // The file is read once, and the same bytes are both verified and loaded, so the data
            // tested below is exactly the data whose signature was checked.
            byte[] vLicenseData = readLicenseFile();
            bool vIsLicenseValid = false;
            if (vLicenseData != null)
            {
                using (MemoryStream vVerifyStream = new MemoryStream(vLicenseData))
                    vIsLicenseValid = checkXmlVerificationInformation(vVerifyStream);
            }
            if (vIsLicenseValid)
            {
                LicenseCategory vLcTypeCode = LicenseCategory.None;
                DataSetAuthorizationInfo licenseInfo = new DataSetAuthorizationInfo();
                using (MemoryStream vLicenseStream = new MemoryStream(vLicenseData))
                    licenseInfo.ReadXml(vLicenseStream);
                // Only the first CustomerInfo row is used; a file with no CustomerInfo rows throws
                // IndexOutOfRangeException here.
                DataSetAuthorizationInfo.CustomerInfoRow customerInfoRow = licenseInfo.CustomerInfo.Rows[0] as DataSetAuthorizationInfo.CustomerInfoRow;
                if (customerInfoRow != null)
                {
                    // The comparison uses local time, so an ExpireDate whose time part is 00:00
                    // fails from the first moment of that day.
                    if (DateTime.Now > customerInfoRow.ExpireDate)
                    {
                        // Right-to-left UI cultures get the message box options for right-aligned,
                        // right-to-left reading.
                        MessageBoxOptions opts = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading : 0;
                        System.Windows.Forms.MessageBox.Show("User License is expired.", ApplicationInformation.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, opts);
                        // An expired licence always throws, whatever allowExceptions says.
                        throw new LicenseException(type, instance, "User License File is expired.", null);
                    }
                    else
                    {
                        // LicenseType must name a LicenseCategory member, matched
                        // case-sensitively; otherwise Enum.Parse throws ArgumentException.
                        vLcTypeCode = (LicenseCategory)Enum.Parse(typeof(LicenseCategory), customerInfoRow.LicenseType.ToString());
                        string fingerprint = GetFingerprint(this.hashContents);
                        // The string comparison is ordinal, so a customer key written in uppercase
                        // hex never matches the lowercase fingerprint.
                        if (customerInfoRow.CustomerKey == fingerprint)
                            vLicense = new LorderiaLicense(this, licenseInfo, vLcTypeCode);
                        else
                            throw new LicenseException(type, instance);
                    }
                }
            }
            else
                if (allowExceptions)
                    throw new LicenseException(type, instance);
            // This returns null only when the signature check failed and allowExceptions is false.
            return vLicense;
        }
        /// <summary>Save License Information in Authorization File</summary>
        /// <param name="dataSetAuthInfo">Dataset for license authorization</param>
        public void SerializeAuthInfo(DataSet dataSetAuthInfo)
        {
            RSACryptoServiceProvider RSAServiceProvider = RSACryptoHelper.CreateRSACryptoServiceProvider(this.privateKeyXml);

            StringWriter stringWriter = new StringWriter(CultureInfo.CurrentCulture);
            // WriteSchema stores the table schema in the XML, so a reader can rebuild the column
            // types without a typed DataSet.
            dataSetAuthInfo.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
            stringWriter.Flush();
            string authorizationInformation = stringWriter.ToString();

            MemoryStream memoryStream = new MemoryStream();
            var writer = new BinaryWriter(memoryStream);
            // BinaryWriter writes the string as UTF-8 preceded by its 7-bit-encoded length, which
            // BinaryReader.ReadString in DeserializeAuthInfo(DataSet, Stream) reads back.
            writer.Write(authorizationInformation);
            writer.Close();

            // ToArray still works after Close disposes the MemoryStream.
            byte[] dataToSign = memoryStream.ToArray();
            byte[] signedData = RSACryptoHelper.SignDataUsingPrivateKey(RSAServiceProvider, dataToSign);

            // FileMode.Create replaces any existing licence file with exactly the bytes that
            // SignDataUsingPrivateKey returned.
            FileStream fs = new FileStream(this.userLicenseFile, FileMode.Create);
            fs.Write(signedData, 0, signedData.Length);
            fs.Close();
        }

        /// <summary>Retrieves License Information From the License Authorization file</summary>
        public DataSetAuthorizationInfo DeserializeAuthInfo()
        {
            DataSetAuthorizationInfo vInfo = new DataSetAuthorizationInfo();
            // The file is loaded as DataSet XML straight from its path; a missing file throws.
            vInfo.ReadXml(this.userLicenseFile);
            return vInfo;
        }
        /// <summary>Retrieves License Information From the License Authorization file</summary>
        /// <param name="fileName">Dataset License Authorization file</param>
        /// <param name="dataSetAuthInfo">Dataset License Authorization file</param>
        public static void DeserializeAuthInfo(DataSet dataSetAuthInfo, string fileName)
        {
            // A null DataSet makes the call do nothing, and the file is not opened.
            if (dataSetAuthInfo != null)
            {
                Stream stream = new FileStream(fileName, FileMode.Open);
                dataSetAuthInfo.ReadXml(stream);
                stream.Close();
            }
        }
        /// <summary>Retrieves license Information from the License Authorization buffer stream</summary>
        /// <param name="dataSetAuthInfo">Dataset License Authorization file</param>
        public void DeserializeAuthInfo(DataSet dataSetAuthInfo, Stream stream)
        {
            if (dataSetAuthInfo != null)
            {
                RSACryptoServiceProvider rsaCryptoServiceProvider = RSACryptoHelper.CreateRSACryptoServiceProvider(this.publicKeyXml);
                // The buffer is sized from stream.Length and filled by a single Read, so the
                // stream must be seekable and positioned at its start.
                byte[] bytesForVerification = new byte[stream.Length];
                stream.Read(bytesForVerification, 0, (int)stream.Length);
                byte[] data = RSACryptoHelper.VerifyDataUsingPublicKey(rsaCryptoServiceProvider, bytesForVerification);
                // A null result from verification leaves the DataSet unchanged.
                if (data != null)
                {
                    BinaryReader reader = new BinaryReader(new MemoryStream(data));
                    string authorizationInformation = reader.ReadString();
                    StringReader stringReader = new StringReader(authorizationInformation);
                    dataSetAuthInfo.ReadXml(stringReader);
                }
            }
        }
        #endregion

    }
}

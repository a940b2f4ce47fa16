/*
 * Checks a design-time license and loads the module license set from a signed XML license.
 * InitializeModuleLibrarySet verifies the XML signature against an RSA public key held as an
 * embedded resource, then removes the signature. It decrypts the Base64 platform name and module
 * names with a Rijndael key derived through Rfc2898DeriveBytes, and passes each platform and
 * module pair to ar. Three static flags link the methods: InitializeModuleLibrarySet sets them,
 * and Validate and ActivateExternalLicenseValidationMode read them. The static constructor adds
 * OID aliases to CryptoConfig before any member of the type is used.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Lorderia.Framework.Security;

namespace Lorderia.Framework
{
  /// <summary>
  /// The License Validator class used to validate a associated license file for an application or for settings within the license file.
  /// </summary>
  /// <remarks>The License Validator class is used to validate a license file against an embedded RSA Key for both ensuring that the license has
  /// not been altered in any way and for ensuring that the licensed settings have not been changed. For .Net applications, the license validator
  /// class is also used by the license provider mechanism to ensure that the license has not been pirated off the machine</remarks>
  [LicenseProvider(typeof (ExcelLicenseProvider))]
  public class LicenseValidator : ILicenseParameters
  {
    /// <summary>
    /// Set when InitializeModuleLibrarySet runs without extension support; once it is true,
    /// Validate no longer runs the design-time check.
    /// </summary>
    static bool moduleSetInitialized;
    /// <summary>
    /// Set when InitializeModuleLibrarySet runs with extension support; it enables the ar calls in
    /// Validate and ActivateExternalLicenseValidationMode.
    /// </summary>
    static bool extensionSupportEnabled;
    /// <summary>
    /// Makes the fallback in ValidateDesignTimeLicense invoke its initializer at most once per
    /// process.
    /// </summary>
    static bool encryptedLicenseInitialized;

    /// <summary>
    /// Runs once per process before the first use of the type.
    /// </summary>
    static LicenseValidator()
    {
      RegisterOidAliases();
    }

    /// <summary>
    /// Method used to validate the application's design time embedded license
    /// </summary>
    /// <remarks>The validate mehod validates the application's design time embedded license file against the embedded RSA public key.
    /// The design time validation is designed to ensure that the developer has a valid license for developing against the library
    /// and that the library has not been tampered with in anyway (intentionally or unintentionally). If the validation fails for
    /// either reason an exception is thrown.</remarks>
    public void Validate()
    {
      // if external validation mode, activate the license
      if (Debugger.IsAttached && extensionSupportEnabled)
        ar.kk();

      // The design-time check runs only while a debugger is attached and only if the module set
      // was not loaded through the normal InitializeModuleLibrarySet path.
      if ((Debugger.IsAttached) && (!moduleSetInitialized))

        ValidateDesignTimeLicense();
    }

    /// <summary>
    /// This library has no trial mode, so the layout check is never skipped.
    /// </summary>
    internal bool bIsTrial()
    {
      // Always false, so callers never take a trial path.
      return false;
    }

    /// <summary>
    /// Returns false only when a debugger is attached and LicenseManager.Validate throws a
    /// LicenseException. Any other exception is ignored, and with no debugger attached the result
    /// is always true.
    /// </summary>
    internal bool IsLicenseValid()
    {
      if (Debugger.IsAttached)
        {
          try
            {
              LicenseManager.Validate(GetType(), this);
            }
          catch(LicenseException)
            {
              return false;
            }
          catch(Exception)
            {
            //swallow any other exception
            }
        }

      return true;
    }

        

    /// <summary>
    /// Allows external application to initialize the module library with the license file
    /// </summary>
    /// <param name="xml">The license file content</param>
    /// <param name="useExtensionSupport">True to initialize through extension support; otherwise, the normal add-on initialization is used</param>
    /// <remarks>This method will initialize the module's LicensedSet without having to worry about
    /// the module's licensing mechanism. This can be used by add-ons to initialize a module's licensedSet
    /// without the add-on's support.</remarks>
    public static void InitializeModuleLibrarySet(string xml, bool useExtensionSupport = false)
    {
      // Holds the result of the signature check, and decides whether the license body is
      // decrypted.
      bool b;

      // is this the normal add-on or extension support
      if (!useExtensionSupport)
        {
          // The flag and the first ar call happen before the license is read, so they take effect
          // even when the signature later fails.
          moduleSetInitialized = true;
          ar.kh(null, null);
        }
      else
        {
          // The same applies in extension mode, which uses ar.ki instead of ar.kh throughout this
          // method.
          extensionSupportEnabled = true;
          ar.ki(null, null);
        }

      // Same resource that RsaPublicKeyXml returns. If it reads as empty, no license content is
      // processed at all.
      string publicKeyXml = ReadEmbeddedResource("Lorderia.Framework.LorderiaRsaPublicKey.xml");

      //if we do not have a key with which to verify the license then simply
      //keep the libraries locked to the "free" license
      if (!string.IsNullOrEmpty(publicKeyXml))
      {
        XmlDocument doc = null;
          try
          {
            // Verify the XML signature of the license
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            // The imported key replaces the one the constructor created.
            rsa.FromXmlString(publicKeyXml);
            doc = new XmlDocument();
            // With no resolver, loading the license cannot fetch external entities or DTDs.
            doc.XmlResolver = null;
            doc.PreserveWhitespace = false; // To get igore the additional whitespace that the user will inevitably add to the license file.
            doc.LoadXml(xml);
            SignedXml signedDoc = new SignedXml(doc);
            signedDoc.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

            // Get signature node
            XmlNode signature = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            // Uses the first Signature element in the XML-DSig namespace. When none exists the
            // indexer gives null, and LoadXml throws the ArgumentNullException caught below, which
            // sets b to false.
            signedDoc.LoadXml((XmlElement)signature);
            // True only when the signed content and the signature verify against the embedded
            // public key. Exceptions other than the three caught below leave this method.
            b = signedDoc.CheckSignature(rsa);
          }
        catch (ArgumentNullException)
        {
          b = false;
        }
        catch (FileNotFoundException)
        {
          b = false;
        }
        catch (XmlException)
        {
          b = false;
        }

        // This branch is reached only after a successful check, so doc is loaded here.
        if (b)
        {
          // Any failure from here on is swallowed. Platforms already passed to ar before the
          // failure stay registered.
          try
          {
            // Remove signature block
            doc.DocumentElement.RemoveChild(doc.GetElementsByTagName("Signature",  
              SignedXml.XmlDsigNamespaceUrl)[0]);        
        
            // Derive the decryption key and initialization vector
            string pwd = "IXTADOR_LICENSE_INITIALIZATON_VECTOR";    
            // The key and the IV come one after the other from the same derived byte stream, sized
            // to the cipher's defaults: for example, a 256-bit key needs 32 bytes and a 128-bit
            // block needs a 16-byte IV.
            RijndaelManaged RMCrypto = new RijndaelManaged();  
            byte[] salt = Encoding.ASCII.GetBytes("IXTADORLic.InitialVectorV17x_");  
            Rfc2898DeriveBytes deriveDecryptBytes = new Rfc2898DeriveBytes(pwd, salt);       
            RMCrypto.Key = deriveDecryptBytes.GetBytes(RMCrypto.KeySize / 8);  
            RMCrypto.IV = deriveDecryptBytes.GetBytes(RMCrypto.BlockSize / 8);
             
            // The walk expects this structure: root, LicensedSet, LicensedPlatform, then
            // PlatformName and LicensedModules, and finally each encrypted text node.
            foreach (XmlNode licenseElement in doc.DocumentElement.ChildNodes)
              {
                if (licenseElement.Name == "LicensedSet")
                  {
                    foreach (XmlNode licensedPlatformElement in licenseElement.ChildNodes)
                      {
                        if (licensedPlatformElement.Name == "LicensedPlatform")
                          {
                            // Reset for each LicensedPlatform, so modules are never paired with
                            // another platform's name.
                            string licensedPlatform = string.Empty;
                            Collection<string> licensedModules = new Collection<string>();
                            foreach (XmlNode platformElement in licensedPlatformElement.ChildNodes)
                              {
                                // Every text child is decrypted, so if there are several the last
                                // one becomes the platform name.
                                if (platformElement.Name == "PlatformName")
                                  {
                                    // Convert the Base64 encoded text representation of the encrypted  
                                    // data into actual binary.  
                                    foreach (XmlNode val in platformElement.ChildNodes)  
                                    {  
                                        // Invalid Base64 throws a FormatException, which the outer
                                        // catch-all absorbs.
                                        MemoryStream msDecrypt = new MemoryStream(System.Convert.FromBase64String(val.Value));  
                                    
                                        ICryptoTransform decryptor = RMCrypto.CreateDecryptor();  
                                        
                                        // Create a stream object that we can read the decrypted data from.  
                                        CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);  
                                        
                                        // Only one Read into a 512-byte buffer is made, so the
                                        // text holds whatever that call returns: at most 512
                                        // bytes, or 256 UTF-16 characters.
                                        Byte[] line = new Byte[512];  
                                        int decryptedBytesCore = csDecrypt.Read(line, 0, line.Length);  
                                        
                                        // The plaintext is decoded as UTF-16 little-endian.
                                        licensedPlatform = Encoding.Unicode.GetString(line, 0, decryptedBytesCore);
                                        
                                        csDecrypt.Close();                                      
                                      }  
                                    // Moves on to the next child without testing the
                                    // LicensedModules name.
                                    continue;  
                                  } 
                                  
                                if (platformElement.Name == "LicensedModules")
                                  {                              
                                    // Each child of LicensedModules is one module, and every text
                                    // node under it is decrypted and added as a separate module
                                    // name.
                                    foreach (XmlNode licencedModuleElement in platformElement.ChildNodes)
                                      {
                                        foreach (XmlNode val in licencedModuleElement.ChildNodes)  
                                        {  
                                            MemoryStream msDecrypt = new MemoryStream(System.Convert.FromBase64String(val.Value));  
                                    
                                            ICryptoTransform decryptor = RMCrypto.CreateDecryptor();  
                                        
                                            // Create a stream object that we can read the decrypted data from.  
                                            CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);  
                                        
                                            Byte[] line = new Byte[512];  
                                            int decryptedBytesCore = csDecrypt.Read(line, 0, line.Length);  
                                                                  
                                            licensedModules.Add(Encoding.Unicode.GetString(line, 0, decryptedBytesCore));
                                        
                                            csDecrypt.Close();                                       
                                          }                             
                                      }
                                  continue;
                                  
                                  }
                              }

                            // Once all of a platform's children are read, each module is paired
                            // with that platform's name. A platform with no modules produces no
                            // calls.
                            if(!useExtensionSupport)
                              {
                                foreach(string val in licensedModules)
                                  {
                                    ar.kh(licensedPlatform, val);
                                  }
                              }
                            else
                              {
                                foreach (string val in licensedModules)
                                  {
                                    ar.ki(licensedPlatform, val);
                                  }
                              }
                          }
                      }
                  }
              }
            }
          catch(CryptographicException)
            {
            }
          catch(Exception)
            {
            }
          }
        }
    }

    /// <summary>
    /// Activates External License Validation mode
    /// </summary>
    /// <remarks>This is used by add-ons to keep the licensedSet of the modules it uses from being altered
    /// by the license file normally used by those modules. This keeps the add-on from having to manage both
    /// the addon's license file and the module's license file.</remarks>
    public static void ActivateExternalLicenseValidationMode()
    {
      // Has an effect only after InitializeModuleLibrarySet was called with extension support.
      if (extensionSupportEnabled)
        ar.kn();
    }

    /// <summary>
    /// A LicenseException from LicenseManager.Validate leads to the fallback, which loads an
    /// assembly from embedded bytes and invokes its initializer. Any other exception from
    /// LicenseManager.Validate shows an error dialog and ends the process. Exceptions thrown inside
    /// the fallback itself are not caught by that handler and reach the caller.
    /// </summary>
    void ValidateDesignTimeLicense()
    {
      try
        {
          LicenseManager.Validate(GetType(), this);
        }
      catch (LicenseException)
        {
      Stream fs = null;

      try
      {
        // A missing resource gives null, and the next line then throws.
        fs = Assembly.GetExecutingAssembly().GetManifestResourceStream("Lorderia.Framework.ELL.dll");
        byte[] assemblyCode = new byte[fs.Length];
        fs.Read(assemblyCode, 0, (int)fs.Length);
        // Loads the assembly from the byte array into the current application domain.
        var encLicAssembly = Assembly.Load(assemblyCode);
        // A null target means the reflected method is invoked as a static method.
        object obj = null;
        var t = encLicAssembly.GetType("Elp.EncLic");
        var l_method = t.GetMethod("ElpFuncInit");
        // The resource is loaded and the type is looked up on every call, but the initializer is
        // invoked only the first time.
        if (!encryptedLicenseInitialized)
        {
          encryptedLicenseInitialized = true;
          // The single argument is a fingerprint built from the same text that HashContents
          // returns.
          l_method.Invoke(obj, new object[] { ExcelLicenseProvider.GetFingerprint("CadapultEngine") });
        }
      }
      finally
      {
        // Closes the stream on both the success path and the exception path.
        if (fs != null)
          fs.Close();
      }
    }
    catch (Exception ex)
    {
      // Under a right-to-left UI culture the dialog is right-aligned with RTL reading; otherwise
      // no options are set.
      MessageBoxOptions mbo = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                                ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading
                                : 0;
      MessageBox.Show(Lorderia.Framework.Properties.Resources.LicenseValidtaionMessage + ex.Message, ApplicationInformation.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, mbo);
      // The process ends with exit code 1 as soon as the dialog is closed, so nothing after
      // Validate runs.
      Environment.Exit(1);
    }
  }
      

    //Adds the OID values of the CryptoConfig OID lookup table as keys of their own
    private static void RegisterOidAliases()
    {
      try
        {
          // Works through reflection on non-public static members of CryptoConfig. Reading SetOID
          // fills the lookup table first, and oidLookup is the Hashtable that is then extended. On
          // a runtime without these members, the lookup yields null and the call that follows
          // throws, which the catch absorbs.
          var providerType = typeof (System.Security.Cryptography.CryptoConfig);
          var bflags = BindingFlags.Static | BindingFlags.NonPublic;
          var piSetHash = providerType.GetProperty("SetOID", bflags);
          piSetHash.GetValue(null, null);
          var hashField = providerType.GetField("oidLookup", bflags);
          var oidMap = hashField.GetValue(null) as Hashtable;

          if (oidMap != null)
            {
              // Copy the collection as we are going to update the base collection. We need the copy to do it.
              var saveoidMap = new Hashtable(oidMap);
              // The loop enumerates a copy, because adding to a Hashtable while enumerating it
              // throws InvalidOperationException.
              foreach (DictionaryEntry de in saveoidMap)
                {
                  // Each value becomes a key that maps to itself; for example, an entry name to
                  // "1.2.3" gains "1.2.3" to "1.2.3". Values already present as keys are skipped,
                  // since Add throws on a duplicate key.
                  if (oidMap.ContainsKey(de.Value) == false)
                    oidMap.Add(de.Value, de.Value);
                }
            }
        }
      catch
        {
          //Swallow exception here, because if we cannot set here, it will only matter if the API
          //calls the functionality that needs it
        }
    }

        
    /// <summary>
    /// The user license file directory and path
    /// </summary>
    /// <value></value>
    public string UserLicenseFile
      {
        get
          {
            // The path is the folder of the executing assembly's file combined with a fixed
            // license file name.
            string applicationpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(applicationpath, "Galralia.license");
          }
      }

        

    /// <summary>
    /// The RSA Public Key used to check the signature against
    /// </summary>
    /// <value></value>
    public string RsaPublicKeyXml
      {
        get
          {
            // Same embedded key that InitializeModuleLibrarySet uses to check the signature.
            return ReadEmbeddedResource("Lorderia.Framework.LorderiaRsaPublicKey.xml");
          }
      }

        

    /// <summary>
    /// The contents to be used when creating the license object to check against the license file in the FileSet element
    /// </summary>
    /// <value></value>
    public string HashContents
      {
        get
          {
            // Returns fixed text, the same text passed to the fingerprint call in
            // ValidateDesignTimeLicense.
            return "CadapultEngine";
          }
      }

        
    /// <summary>
    /// Reads an embedded resource of this assembly as a single string. The reader and the stream
    /// are both closed in the finally block even if reading throws, and closing an already closed
    /// stream has no further effect.
    /// </summary>
    static string ReadEmbeddedResource(string embeddedResourcePath)
        {
            Stream fStream = null;
            StreamReader reader = null;
            string result = string.Empty;
            try
            {
                fStream = typeof (LicenseValidator).Assembly.GetManifestResourceStream(embeddedResourcePath);
                reader = new StreamReader(fStream);
                result = reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (fStream != null)
                {
                    fStream.Close();
                }
            }
            return result;
        }
    }
}

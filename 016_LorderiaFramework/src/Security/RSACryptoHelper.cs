/*
 * Wraps RSACryptoServiceProvider to create 1024-bit keys, load keys from XML, build signed packets
 * and check them. SignDataUsingPrivateKey builds a packet in three parts: a two-byte,
 * high-byte-first signature length, then the signature over the MD5 hash of the payload, then the
 * payload unchanged. VerifyDataUsingPublicKey splits that layout apart again and returns the
 * payload only when the signature matches. Signing needs a provider that holds the private
 * parameters, and verifying needs a public-only one. Of the two files GenerateNewRsaKeyXmlFiles
 * writes, the private one therefore suits signing and the public one suits verifying.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Lorderia.Framework.Security
{
    public sealed class RSACryptoHelper
    {
        /// <summary>
        /// If Validate throws, the type initializer fails, and every later call into this class
        /// then throws TypeInitializationException.
        /// </summary>
        static RSACryptoHelper()
        {
            LicenseValidator licenseValidator = new LicenseValidator();
            licenseValidator.Validate();
        }

        private RSACryptoHelper() { }

        public static RSACryptoServiceProvider CreateRSACryptoServiceProvider()
        {
            return new RSACryptoServiceProvider(1024);
        }

        public static RSACryptoServiceProvider CreateRSACryptoServiceProvider(string keyXml)
        {
            // FromXmlString replaces the 1024-bit key made first with the loaded one; a null or
            // empty string is rejected with SecurityException.
            if (!string.IsNullOrEmpty(keyXml))
            {
                RSACryptoServiceProvider rsa = CreateRSACryptoServiceProvider();
                rsa.FromXmlString(keyXml);
                return rsa;
            }
            else
            {
                throw new System.Security.SecurityException(CCulture.GetString(-1706778566));
            }
        }


        /// <summary>
        /// Signs a data array using an private key parameter.
        /// 
        /// Returns signed data as one data array, consisting of:
        /// 2 byte size for the cryptData field, followed by:
        /// cryptData (md5-hashed and encrypted-with-private-key ==> 128 bytes)
        /// followed by the clear text data field
        /// </summary>
        public static byte[] SignDataUsingPrivateKey(RSACryptoServiceProvider rsa, byte[] data)
        {
            if (rsa.PublicOnly)
            {
                throw new System.Security.SecurityException(CCulture.GetString(-1706778556));
            }
            
            MD5 md5     = MD5.Create();
            byte[] hash = md5.ComputeHash(data);
            byte[] cryptData	  = rsa.SignHash
			    (hash, CCulture.GetString(-1706778177));
            
            byte[] resultData     = new byte[2 + data.Length + cryptData.Length];
            // The length is stored high byte first, so a 128-byte signature gives the bytes 0 and
            // 128.
            resultData[0]         = (byte)(cryptData.Length / 256);
            resultData[1]         = (byte)(cryptData.Length % 256);
            System.Buffer.BlockCopy(cryptData, 0, resultData, 2, cryptData.Length);
            System.Buffer.BlockCopy(data, 0, resultData, 2 + cryptData.Length, data.Length);
            return resultData;
        }

        /// <summary>
        /// Verifies a data array using an public key parameter or null if data invalid.
        /// 
        /// Returns data in parameter signedData as one data array where the message data
        /// are placed in the return array.
        /// </summary>
        public static byte[] VerifyDataUsingPublicKey(RSACryptoServiceProvider rsa, byte[] signedData)
        {
            // Only a provider loaded from public-only XML passes this check; one that holds the
            // private parameters is refused.
            if (!(rsa.PublicOnly))
            {
                throw new System.Security.SecurityException(CCulture.GetString(-1706778167));
            }
            
            // Reads back the length written by SignDataUsingPrivateKey; every byte after the
            // signature is taken as the payload.
            int signLength   = (256 * signedData[0]) + signedData[1];
            byte[] cryptData = new byte[signLength];
            System.Array.Copy(signedData, 2, cryptData, 0, signLength);
            
            byte[] data      = new byte[signedData.Length - signLength - 2];
            System.Buffer.BlockCopy(signedData, 2 + signLength, data, 0, data.Length);
            
            //Hash the data
            MD5 md5          = MD5.Create();
            byte[] hash      = md5.ComputeHash(data);

            //Verify the data and the signature
            bool dataOed       = rsa.VerifyHash(hash, CCulture.GetString(-1706778177), cryptData);

            // A mismatch returns null rather than throwing, so callers must check the result for
            // null.
            if (dataOed)
            {
                return data;
            }
            return null;
        }
        
        public static void GenerateNewRsaKeyXmlFiles(string folderPath)
        {
            RSACryptoServiceProvider rsa = CreateRSACryptoServiceProvider();
            
            // A path that is not an existing directory, such as a file path, is replaced by its
            // parent directory before the file names are appended.
            if (!(Directory.Exists(folderPath)))
            {
                folderPath = Path.GetDirectoryName(folderPath);
            }
            StreamWriter sw = new StreamWriter(folderPath + CCulture.GetString(-1706778348));
            // ToXmlString(true) includes the private parameters; the second file gets only the
            // public ones from the same key pair.
            string privateKey = rsa.ToXmlString(true);
            sw.Write(privateKey);
            sw.Close();

            sw = new StreamWriter(folderPath + CCulture.GetString(-1706778310));
            string publicKey = rsa.ToXmlString(false);
            sw.Write(publicKey);
            sw.Close();
        }
    }
}

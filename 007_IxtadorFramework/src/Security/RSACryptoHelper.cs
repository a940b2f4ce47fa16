/*
 * Creates RSA providers, signs a byte array by prepending a signature to it, and checks and strips
 * that signature again. SignDataUsingPrivateKey and VerifyDataUsingPublicKey share one layout: a
 * two-byte signature length, the signature, then the unchanged data. The signer must hold a
 * private key and the verifier a public-only key, and each method throws otherwise.
 * GenerateNewRsaKeyXmlFiles writes the matching private and public XML key files that
 * CreateRSACryptoServiceProvider(string) can load again.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace Ixtador.Framework.Security
{
    /// <summary>
    /// class for data encryption and decryption
    /// </summary>
    public sealed class RSACryptoHelper
    {
        /// <summary>
        /// Create Assymetric key encryption
        /// </summary>
        /// <returns>A RSACryptoService Object</returns>
        public static RSACryptoServiceProvider CreateRSACryptoServiceProvider()
        {
            // Every provider made here has a 1024-bit key size; the overload that takes XML builds
            // on this one and then replaces the key.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            return rsa;
        }

        /// <summary>
        /// Create Assymetric key encryption
        /// </summary>
        /// <param name="keyXml">Xml private key or public key format</param>
        /// <returns>A RSACryptoService Object</returns>
        public static RSACryptoServiceProvider CreateRSACryptoServiceProvider(string keyXml)
        {
            // A null or empty key throws SecurityException instead of returning a provider with a
            // fresh key.
            if (!string.IsNullOrEmpty(keyXml))
            {
                RSACryptoServiceProvider rsa = CreateRSACryptoServiceProvider();
                // Whether the XML holds private parameters decides PublicOnly, and so which of the
                // sign and verify methods will accept this provider.
                rsa.FromXmlString(keyXml);
                return rsa;
            }
            else
            {
                throw new System.Security.SecurityException(";sdlf;sdlfj");
            }
        }


        /// <summary>
        /// Sign the data using assymetric private key
        /// </summary>
        /// <param name="rsa">Assymetric private key</param>
        /// <param name="data">data to sign</param>
        /// <returns>Signed data</returns>
        public static byte[] SignDataUsingPrivateKey(RSACryptoServiceProvider rsa, byte[] data)
        {
            if (rsa.PublicOnly)
            {
                throw new System.Security.SecurityException("You need to use a private key to apply signed data.");
            }

            MD5 hashAlgorithm = MD5.Create();

            byte[] md5Hash = hashAlgorithm.ComputeHash(data);
            byte[] signedHashValue = rsa.SignHash(md5Hash, "MD5");
            // The output is a 2-byte length header, then the signature, then the data. With a
            // 1024-bit key the signature is 128 bytes, so 10 bytes of data give 2 + 128 + 10 = 140
            // bytes.
            byte[] signedData = new byte[2 + data.Length + signedHashValue.Length];

            // The length is stored high byte first: 128 / 256 = 0 and 128 % 256 = 128 give the
            // header 0x00 0x80.
            signedData[0] = (byte)(signedHashValue.Length / 256);
            signedData[1] = (byte)(signedHashValue.Length % 256);
            Buffer.BlockCopy(signedHashValue, 0, signedData, 2, signedHashValue.Length);
            // The data is copied in plain form after the signature, so the output is signed but
            // not encrypted.
            Buffer.BlockCopy(data, 0, signedData, 2 + signedHashValue.Length, data.Length);

            return signedData;

        }

        /// <summary>
        /// Verify the signed data with assymetric public key
        /// </summary>
        /// <param name="rsa">Assymetric public key</param>
        /// <param name="signedData">Signed data</param>
        /// <returns>Original data</returns>
        public static byte[] VerifyDataUsingPublicKey(RSACryptoServiceProvider rsa, byte[] signedData)
        {
            // A provider that also holds the private key is refused here, even though it contains
            // the public key.
            if (!rsa.PublicOnly)
            {
                throw new System.Security.SecurityException("You need to use a public key to verify signed data.");
            }

            // This rebuilds the length written by SignDataUsingPrivateKey. The header 0x00 0x80
            // gives 0 * 256 + 128 = 128.
            int signatureLength = signedData[0] * 256 + signedData[1];
            byte[] signature = new byte[signatureLength];

            Array.Copy(signedData, 2, signature, 0, signatureLength);

            // Everything after the header and signature is the data. For 140 bytes with a 128-byte
            // signature, that is 140 - 128 - 2 = 10 bytes.
            byte[] data = new byte[signedData.Length - signatureLength - 2];

            Buffer.BlockCopy(signedData, 2 + signatureLength, data, 0, data.Length);

            MD5 hashAlgorithm = MD5.Create();
            byte[] md5Hash = hashAlgorithm.ComputeHash(data);

            // The hash is computed again over the extracted data and checked against the embedded
            // signature, using the same MD5 name that was used for signing.
            bool verified = rsa.VerifyHash(md5Hash, "MD5", signature);

            if (verified)
            {
                return data;
            }
            // A failed check returns null rather than throwing, so callers have to test the result
            // for null before using it.
            return null;
        }

        /// <summary>
		/// Generate new public/private XML key files.
		/// </summary>
		/// <param name="folderPath">FolderPath where we want to put the newly generated XML keys</param>
		public static void GenerateNewRsaKeyXmlFiles(string folderPath)
        {
            RSACryptoServiceProvider rsa = CreateRSACryptoServiceProvider();

            // If the path is not an existing directory, its parent is used instead. For example,
            // keys\out.txt becomes keys.
            if (!Directory.Exists(folderPath))
            {
                folderPath = Path.GetDirectoryName(folderPath);
            }

            //Private
            StreamWriter sw = new StreamWriter(folderPath + "\\rsapriv.xml");
            // Passing true includes the private parameters. The public file written below holds
            // only the modulus and exponent.
            string privateKey = rsa.ToXmlString(true);
            sw.Write(privateKey);
            sw.Close();

            //Public
            sw = new StreamWriter(folderPath + "\\rsapub.xml");
            string publicKey = rsa.ToXmlString(false);
            sw.Write(publicKey);
            sw.Close();
        }
    }
}

/*
 * Performs raw RSA with keys read from XML strings. PrivateEncryption turns UTF-8 text into a
 * number, raises it to the private exponent modulo the modulus and returns Base64, and
 * PublicDecryption reverses this with the public exponent. Each public method first calls a Load
 * method to fill the shared static key fields that its arithmetic reads, so loading must come
 * before modPow. Both return null rather than throwing on any failure.
 */
using System;
using System.Security.Cryptography;
using CRM.Encryption;
using System.Text;

namespace CRM.Encryption
{

    public static class RSAEncryption
    {
        /// <summary>
        /// Set only by LoadPrivateKey; stays null until PrivateEncryption has loaded a key.
        /// </summary>
        private static BigInteger D = null;
        private static BigInteger Exponent = null;
        private static BigInteger Modulus = null;

        private static void LoadPublicKey(RSACryptoServiceProvider rsa, string publicKey)
        {
            rsa.FromXmlString(publicKey);
            RSAParameters paras = rsa.ExportParameters(false);
            Modulus = new BigInteger(paras.Modulus);
            Exponent = new BigInteger(paras.Exponent);
        }

        private static void LoadPrivateKey(RSACryptoServiceProvider rsa, string privateKey)
        {
            rsa.FromXmlString(privateKey);
            RSAParameters paras = rsa.ExportParameters(true);
            D = new BigInteger(paras.D);

            Exponent = new BigInteger(paras.Exponent);
            Modulus = new BigInteger(paras.Modulus);
        }

        public static string PrivateEncryption(string clearText)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            try
            {
                string privateKey = @"<RSAKeyValue>PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";
                LoadPrivateKey(rsa, privateKey);

                byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);
                BigInteger p = new BigInteger(clearBytes);
                // The message number must be below the modulus, otherwise modPow would reduce it
                // and the text could not be recovered; this exception is caught below and becomes
                // a null result.
                if (p.compareTo(Modulus) >= 0) throw new ArgumentException("Clear text is too long for the key.", "clearText");
                BigInteger encryptedPacket = p.modPow(D, Modulus);

                rsa.Clear();
                return Convert.ToBase64String(encryptedPacket.getBytes());
            }
            catch
            {
                // Clear runs on the failure path too, so the provider is cleared whether or not
                // the computation succeeds.
                rsa.Clear();
                return null;
            }
        }

        public static string PublicDecryption(string encryptedText)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            try
            {
                string publicKey = @"<RSAKeyValue><Modulus>sdjRuj9QHjoLGVmaPdlYrbN0ZHbm/aPmeCpbb3npK7u02Dgzs5WzVJNg5ScPrIHxrWjS0iNiPyDh2VQ840p8pu6qZijk0einkyppYRApPdZ8MhXqvHIiu20V9KBAjqtrHTvdvg28AJ6w8qjX0XgbatFy2XyK0M4EQHi2Q04QRAk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                LoadPublicKey(rsa, publicKey);

                byte[] encryptedBytes = Convert.FromBase64String(encryptedText);
                BigInteger c = new BigInteger(encryptedBytes);
                BigInteger MDecrypted = c.modPow(Exponent, Modulus);

                rsa.Clear();
                // The recovered number's bytes are read as UTF-8, matching the encoding used in
                // PrivateEncryption.
                return Encoding.UTF8.GetString(MDecrypted.getBytes());
            }
            catch (Exception)
            {
                rsa.Clear();
                return null;
            }
        }
    }
}

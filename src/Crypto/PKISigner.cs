using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace PS_Factura_Common.Crypto
{
    /// <summary>
    /// Genera el sello de una cadena original con la llave privada del emisor
    /// </summary>
    public class PKISigner
    {
        private readonly AsymmetricKeyParameter privateKey;
        private readonly string algorithm;

        /// <summary>
        /// Constructor con el certificado (.cer DER), la llave privada (.key PKCS#8 cifrada, DER) y
        /// su contraseña, los tres en base64. El sello solo usa la llave.
        /// </summary>
        /// <param name="sha256">true firma con SHA-256, false con SHA-1</param>
        public PKISigner(string certificateB64, string privateKeyB64, string passwordPrivateKeyB64, bool sha256)
        {
            char[] password = Encoding.UTF8.GetString(Convert.FromBase64String(passwordPrivateKeyB64)).ToCharArray();
            privateKey = PrivateKeyFactory.DecryptKey(password, Convert.FromBase64String(privateKeyB64));
            algorithm = sha256 ? "SHA256withRSA" : "SHA1withRSA";
        }

        /// <summary>
        /// Regresa en base64 la firma RSA de la cadena original en UTF-8
        /// </summary>
        /// <param name="cadenaOriginal">Cadena original del comprobante</param>
        /// <returns></returns>
        public string GenerateSeal(string cadenaOriginal)
        {
            ISigner signer = SignerUtilities.GetSigner(algorithm);
            signer.Init(true, privateKey);
            byte[] data = Encoding.UTF8.GetBytes(cadenaOriginal);
            signer.BlockUpdate(data, 0, data.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }
    }
}

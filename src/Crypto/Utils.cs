using System.Security.Cryptography;
using System.Text;

namespace PS_Factura_Common.Crypto
{
    /// <summary>
    /// Utilerías de cifrado
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Cifra los datos con AES. La llave y el IV salen solo del texto de la llave, así que los
        /// mismos datos y llave dan siempre los mismos bytes.
        /// </summary>
        /// <param name="data">Datos a cifrar</param>
        /// <param name="key">Texto de la llave</param>
        /// <returns></returns>
        public byte[] Encrypt(byte[] data, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            using (MD5 md5 = MD5.Create())
            {
                aes.Key = sha.ComputeHash(keyBytes);
                aes.IV = md5.ComputeHash(keyBytes);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}

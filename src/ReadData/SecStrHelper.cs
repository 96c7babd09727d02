/*
 * Encrypts UTF-8 text with DES under a fixed key and IV and returns Base64, or decrypts such
 * Base64 back to text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ReadData
{
    public class SecStrHelper
    {
        byte[] DESKey = Encoding.ASCII.GetBytes("ObvaVia8");
        byte[] DESIV = Encoding.ASCII.GetBytes("18.5.17V");

        //DES加解密：true 加密为Base64，false 由Base64解密
        public string DESLite(bool Encrypt, string Str)
        {
            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            {
                ICryptoTransform Trans = Encrypt ? DES.CreateEncryptor(DESKey, DESIV) : DES.CreateDecryptor(DESKey, DESIV);
                // Decrypting input that is not Base64 throws FormatException. Text encrypted under
                // another key or IV fails with a padding CryptographicException.
                byte[] Input = Encrypt ? Encoding.UTF8.GetBytes(Str) : Convert.FromBase64String(Str);
                MemoryStream MS = new MemoryStream();
                using (CryptoStream CS = new CryptoStream(MS, Trans, CryptoStreamMode.Write))
                {
                    CS.Write(Input, 0, Input.Length);
                }
                // This runs after the CryptoStream's using ends, because disposing it writes the
                // final padded block; reading MS earlier would lose that block.
                byte[] Output = MS.ToArray();
                return Encrypt ? Convert.ToBase64String(Output) : Encoding.UTF8.GetString(Output);
            }
        }
    }
}

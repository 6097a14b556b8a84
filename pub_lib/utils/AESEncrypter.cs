/*
 * Encrypts and decrypts strings with Rijndael using its default CBC mode and PKCS7 padding. Text
 * is UTF-8, ciphertext is Base64, and the key is the UTF-8 bytes of the string.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace pub_lib.utils
{
    //encrypter class
    public class AESEncrypter
    {
        /// <summary>
        /// Both methods share this one IV, so AESEncrypt output only decrypts with this same array.
        /// </summary>
        static byte[] iv = new byte[16] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF, 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
        //加密
        public static string AESEncrypt(string srcText, string strKey)
        {
            Rijndael rijndaelCipher = Rijndael.Create();
            byte[] plainText = System.Text.Encoding.UTF8.GetBytes(srcText);
            // The UTF-8 key must be 16, 24 or 32 bytes long, or this assignment throws.
            rijndaelCipher.Key= System.Text.Encoding.UTF8.GetBytes(strKey); 
            rijndaelCipher.IV = iv;
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndaelCipher.CreateEncryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(plainText, 0, plainText.Length);
            cryptoStream.FlushFinalBlock();
            // This is read after FlushFinalBlock so the padded last block is included. For
            // example, 5 plaintext bytes give 16 cipher bytes, which become 24 Base64 characters.
            byte[] chiperBytes = memoryStream.ToArray();
            cryptoStream.Close();
            memoryStream.Close();

            string cryptoText = Convert.ToBase64String(chiperBytes);
            return cryptoText;
        }
        //解密
        public static string AESDecrypt(string encryptStr, string strKey)
        {
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(strKey);
            // This line is outside the try, so malformed Base64 throws to the caller instead of
            // returning null.
            byte[] encryptBytes = Convert.FromBase64String(encryptStr);
			 string result=null;
            Rijndael rijndaelCipher = Rijndael.Create();
		 try{
            using (MemoryStream memoryStream = new MemoryStream())
                using (CryptoStream signDecryptStream = new CryptoStream(memoryStream, rijndaelCipher.CreateDecryptor(keyBytes, iv), CryptoStreamMode.Write)) {
                    signDecryptStream.Write(encryptBytes, 0, encryptBytes.Length);
                    signDecryptStream.FlushFinalBlock();
                    result = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                }
        }
		catch{
		}
            rijndaelCipher.Clear();
            return result;
        }

    }
}

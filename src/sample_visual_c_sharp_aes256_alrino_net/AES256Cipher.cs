/*
 * Encrypts strings with AES in CBC mode with PKCS7 padding, and decrypts them back, using Base64
 * text for the ciphertext. The key string's UTF-8 bytes must form a valid AES key length of 16, 24
 * or 32 bytes, and the IV must be 16 bytes. Decryption needs the same key and IV that were used
 * for encryption.
 */
using System;
using System.Linq;
using System.Text;

using System.Security.Cryptography;
using System.IO;

namespace sample_visual_c_sharp_aes256_alrino_net
{
    internal class AES256Cipher
    {
		public AES256Cipher(){
		}

		public string AES_encrypt(string Input, string key, byte[] _IV)
		{
			RijndaelManaged aes = new RijndaelManaged();
            aes.KeySize = 256;
            aes.BlockSize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = _IV;

            var encrypt = aes.CreateEncryptor(aes.Key, aes.IV);
            byte[] xBuff = null;
            using (var ms = new MemoryStream())
			{
				// Disposing the CryptoStream before ms.ToArray flushes the final padded block;
				// reading the stream earlier would lose it.
				using (var cs = new CryptoStream(ms, encrypt, CryptoStreamMode.Write))
				{
					byte[] xXml = Encoding.UTF8.GetBytes(Input);
					cs.Write(xXml, 0, xXml.Length);
				}

				xBuff = ms.ToArray();
			}

            String Output = Convert.ToBase64String(xBuff);
            return Output;
		}


		public string AES_decrypt(string Input, string key, byte[] _IV)
		{
			RijndaelManaged aes = new RijndaelManaged();
            aes.KeySize = 256;
            aes.BlockSize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = _IV;

            var decrypt = aes.CreateDecryptor();
            byte[] xBuff = null;
            using (var ms = new MemoryStream())
			{
				using (var cs = new CryptoStream(ms, decrypt, CryptoStreamMode.Write))
				{
					// Input that is not valid Base64 throws FormatException here.
					byte[] xXml = Convert.FromBase64String(Input);
					cs.Write(xXml, 0, xXml.Length);
				}

				xBuff = ms.ToArray();
			}

            String Output = Encoding.UTF8.GetString(xBuff);
            return Output;
		}
    }
}

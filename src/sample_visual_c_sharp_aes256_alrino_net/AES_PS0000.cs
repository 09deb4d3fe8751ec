/*
 * Wraps AES256Cipher so that strings are encrypted and decrypted with one key and one 16-byte IV
 * held in the class.
 */
namespace sample_visual_c_sharp_aes256_alrino_net
{
	[System.Serializable]
	public class AES_PS0000
	{
		const string key = "PS0000-picnic-system-save-files!";
		static readonly byte[] iv = new byte[] { 80, 83, 48, 48, 48, 48, 45, 112, 105, 99, 110, 105, 99, 45, 105, 118 };

		AES256Cipher cipher = new AES256Cipher();

		public string enCrypt(string _input)
		{
			return cipher.AES_encrypt(_input, key, iv);
		}

		public string deCrypt(string _input)
		{
			return cipher.AES_decrypt(_input, key, iv);
		}
	}
}

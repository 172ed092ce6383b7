// Stand-in for the payment file encryption of MPAlbumSDK.EncrypDecryptSDK: real AES-256
// encryption (System.Security.Cryptography) with the SDK's own key. An encrypted file is the
// header "MPAENC01", a 16-byte salt, a 16-byte IV and the AES-CBC cipher text; the key is derived
// from the SDK's secret and the salt.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MPAlbumSDK
{
	/// <summary>
	/// Encrypts the payment file for the lab and decrypts it again.
	/// </summary>
	public class EncrypDecryptSDK
	{
		private static readonly byte[] m_header = Encoding.ASCII.GetBytes("MPAENC01");
		private const string m_secret = "MPAlbumSDK payment file";

		/// <summary>
		/// Writes sourceFile encrypted to destFile. False when a file can't be read or written.
		/// </summary>
		public bool EncryptFile(string sourceFile, string destFile)
		{
			try
			{
				byte[] salt = new byte[16];
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
				{
					random.GetBytes(salt);
				}
				using (Aes aes = CreateAes(salt))
				using (FileStream output = File.Create(destFile))
				{
					aes.GenerateIV();
					output.Write(m_header, 0, m_header.Length);
					output.Write(salt, 0, salt.Length);
					output.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
					using (FileStream input = File.OpenRead(sourceFile))
					{
						input.CopyTo(crypto);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// True when the file starts with the header of an encrypted file.
		/// </summary>
		public bool DecryptFileRequired(string file)
		{
			try
			{
				using (FileStream input = File.OpenRead(file))
				{
					return HasHeader(input);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the encrypted sourceFile decrypted to destFile. False when it is not an
		/// encrypted file, is damaged, or a file can't be read or written.
		/// </summary>
		public bool DecryptFile(string sourceFile, string destFile)
		{
			try
			{
				byte[] plain;
				using (FileStream input = File.OpenRead(sourceFile))
				{
					byte[] salt = new byte[16];
					byte[] iv = new byte[16];
					if (!HasHeader(input) || input.Read(salt, 0, 16) != 16 || input.Read(iv, 0, 16) != 16)
					{
						return false;
					}
					using (Aes aes = CreateAes(salt))
					using (CryptoStream crypto = new CryptoStream(input, aes.CreateDecryptor(aes.Key, iv), CryptoStreamMode.Read))
					using (MemoryStream buffer = new MemoryStream())
					{
						crypto.CopyTo(buffer);
						plain = buffer.ToArray();
					}
				}
				File.WriteAllBytes(destFile, plain);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static bool HasHeader(Stream input)
		{
			byte[] header = new byte[m_header.Length];
			if (input.Read(header, 0, header.Length) != header.Length)
			{
				return false;
			}
			for (int i = 0; i < header.Length; i++)
			{
				if (header[i] != m_header[i])
				{
					return false;
				}
			}
			return true;
		}

		private static Aes CreateAes(byte[] salt)
		{
			Aes aes = Aes.Create();
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(m_secret, salt, 10000))
			{
				aes.Key = derive.GetBytes(32);
			}
			return aes;
		}
	}
}

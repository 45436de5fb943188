// Replacement for the EasySave save library: each call writes its value under its key into a file in
// Application.persistentDataPath, AES-encrypted with a key derived from encryptionPassword when
// encryptionOn, plain text otherwise.
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EasySave
{
	public enum Mode { EasySave }

	public static bool encryptionOn;
	public static string encryptionPassword = "";

	public static void save<T>(T[] value, string key) { save(value, key, Mode.EasySave); }

	public static void save<T>(T[] value, string key, Mode mode)
	{
		write(key, string.Join("\n", Array.ConvertAll(value, v => Convert.ToString(v, CultureInfo.InvariantCulture))));
	}

	public static void saveInt(int value, string key, Mode mode) { write(key, value.ToString(CultureInfo.InvariantCulture)); }

	static void write(string key, string text)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		byte[] data = Encoding.UTF8.GetBytes(text);
		if (encryptionOn)
		{
			using (Aes aes = Aes.Create())
			{
				byte[] salt = RandomNumberGenerator.GetBytes(16);
				aes.Key = Rfc2898DeriveBytes.Pbkdf2(encryptionPassword, salt, 10000, HashAlgorithmName.SHA256, 32);
				byte[] cipher = aes.EncryptCbc(data, aes.IV);
				data = new byte[salt.Length + aes.IV.Length + cipher.Length];
				salt.CopyTo(data, 0);
				aes.IV.CopyTo(data, salt.Length);
				cipher.CopyTo(data, salt.Length + aes.IV.Length);
			}
		}
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, key), data);
	}
}

using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES encryption of saved values, with the key derived from a pass phrase. The random IV leads
/// the Base64 text.
/// </summary>
public static class EncDec
{
	private static byte[] key(string pass)
	{
		return SHA256.HashData(Encoding.UTF8.GetBytes(pass));
	}

	public static string Encrypt(string text, string pass)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key(pass);
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
			return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
		}
	}

	/// <summary>
	/// string.Empty when the text does not decrypt with this pass phrase.
	/// </summary>
	public static string Decrypt(string text, string pass)
	{
		try
		{
			byte[] data = Convert.FromBase64String(text);
			using (Aes aes = Aes.Create())
			{
				aes.Key = key(pass);
				return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
			}
		}
		catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentException)
		{
			return string.Empty;
		}
	}
}

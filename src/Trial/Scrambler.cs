using System;
using System.Security.Cryptography;
using System.Text;

namespace Norrarel.Trial
{
	/// <summary>
	/// Turns the machine fingerprint into the serial the user sends, and a serial into the password
	/// whose scrambled form is the activation number TrialManager compares with the typed code.
	/// </summary>
	public static class Scrambler
	{
		private const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		// Replaces each letter or digit with another one picked by its value and position, so the
		// result no longer reads as the hardware values. Other characters and the length are kept.
		public static string ScrambleFinal(string text)
		{
			char[] chars = text.ToUpperInvariant().ToCharArray();
			for(int i = 0; i < chars.Length; i++)
			{
				int v = Alphabet.IndexOf(chars[i]);
				if(v >= 0)
					chars[i] = Alphabet[(v * 5 + i * 7 + 11) % Alphabet.Length];
			}
			return new string(chars);
		}

		// Cuts to the first 16 characters; a shorter text is returned as it is.
		public static string Trimto16(string text)
		{
			return text.Length > 16 ? text.Substring(0, 16) : text;
		}

		// One-way: a SHA-1 digest of the serial, one letter or digit per byte (20 characters).
		public static string MakePassword(string serial)
		{
			byte[] hash;
			using(SHA1 sha = SHA1.Create())
				hash = sha.ComputeHash(Encoding.ASCII.GetBytes(serial));

			StringBuilder password = new StringBuilder(hash.Length);
			foreach(byte b in hash)
				password.Append(Alphabet[b % Alphabet.Length]);
			return password.ToString();
		}
	}
}

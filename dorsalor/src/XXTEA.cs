/*
 * Encrypts a string with XXTEA: its UTF-8 bytes are packed little-endian into 32-bit words with
 * the byte count appended, mixed in place under a 16-byte key, and returned as base64.
 */
using System;
using System.Text;

namespace dorsalor
{
	/// <summary>
	/// XXTEA (corrected block TEA): UTF-8 data with its length appended as the last word,
	/// UTF-8 key zero-padded to 16 bytes, result as base64. The share code is made from it.
	/// </summary>
	public static class XXTEA
	{
		const uint Delta = 0x9E3779B9;

		public static string Encrypt(string data, string key)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(data);
			// Any non-empty input gives at least two words (data plus length), which the round
			// loop needs, since each word is mixed with its neighbours.
			if (bytes.Length == 0) {
				return "";
			}
			uint[] v = ToUInts(bytes, true);
			byte[] k = new byte[16];
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			// A key longer than 16 bytes is cut off after 16.
			Array.Copy(keyBytes, k, Math.Min(16, keyBytes.Length));
			return Convert.ToBase64String(ToBytes(Encrypt(v, ToUInts(k, false))));
		}

		static uint[] Encrypt(uint[] v, uint[] k)
		{
			int n = v.Length - 1;
			uint z = v[n], y, sum = 0, e;
			// For "abc": one data word plus the length word 3, so n = 1 and q = 6 + 52/2 = 32
			// rounds, giving 8 bytes or 12 base64 characters.
			int p, q = 6 + 52 / (n + 1);
			while (q-- > 0) {
				sum = unchecked(sum + Delta);
				e = sum >> 2 & 3;
				for (p = 0; p < n; p++) {
					y = v[p + 1];
					z = unchecked(v[p] += Mix(sum, y, z, p, e, k));
				}
				y = v[0];
				z = unchecked(v[n] += Mix(sum, y, z, p, e, k));
			}
			return v;
		}

		static uint Mix(uint sum, uint y, uint z, int p, uint e, uint[] k)
		{
			return unchecked((z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[p & 3 ^ e] ^ z));
		}

		static uint[] ToUInts(byte[] data, bool includeLength)
		{
			int n = (data.Length + 3) / 4;
			uint[] result = new uint[includeLength ? n + 1 : n];
			for (int i = 0; i < data.Length; i++) {
				result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
			}
			if (includeLength) {
				result[n] = (uint)data.Length;
			}
			return result;
		}

		static byte[] ToBytes(uint[] data)
		{
			byte[] result = new byte[data.Length << 2];
			for (int i = 0; i < result.Length; i++) {
				result[i] = (byte)(data[i >> 2] >> ((i & 3) << 3));
			}
			return result;
		}
	}
}

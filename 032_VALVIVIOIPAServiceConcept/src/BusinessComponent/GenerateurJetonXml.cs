/*
 * Produces random tokens by drawing 16 bytes from the cryptographic random generator and encoding
 * them with the Crockford Base32 alphabet, which leaves out I, L, O and U, without padding.
 * ObtenirBase32String does the encoding for any 32-character alphabet.
 */
using VALVIVIO.IPA.Service.Concept.Interface.BusinessComponent;
using System.Security.Cryptography;

namespace VALVIVIO.IPA.Service.Concept.BusinessComponent {
	public class GenerateurJetonXml : IGenerateurJetonXml {
		private const string Crockford = "0123456789ABCDEFGHJKMNPQRSTVWXYZ";
		private const char AucunPadding = '\0';

		public string GenererJetonXml() {
			var data = new byte[16];
			using (var cryptoRandomDataGenerator = new RNGCryptoServiceProvider()) {
				cryptoRandomDataGenerator.GetBytes(data);
			}

			return ObtenirBase32String(data, Crockford, AucunPadding);
		}
		private string ObtenirBase32String(byte[] input, string alphabet, char paddingCharacter) {
			if (alphabet.Length != 32) {
				throw new System.ArgumentException("Alphabet must contain 32 characters");
			}

			string output = "";

			int originalLength = input.Length;
			int length = originalLength;
			// For 16 input bytes, 16 % 5 = 1, so length becomes 17 and the copy ends with one zero
			// byte.
			if (input.Length % 5 != 0) {
				length += (originalLength % 5);
			}

			byte[] copy = new byte[length];

			for (int i = 0; i < originalLength; i++) {
				copy[i] = input[i];
			}

			// Each pass turns 5 bytes (40 bits) into 8 characters of 5 bits each, high bits first.
			// With length 17 the loop runs 17 / 5 = 3 times, covers bytes 0 to 14 and yields 24
			// characters.
			for (int i = 0; i < length / 5; i++) {
				output += alphabet[(int)(copy[i * 5] & 0xF8) >> 3];
				output += alphabet[(int)((copy[i * 5] & 0x07) << 2 | (copy[i * 5 + 1] & 0xC0) >> 6)];
				output += alphabet[(int)(copy[i * 5 + 1] & 0x3E) >> 1];
				output += alphabet[(int)((copy[i * 5 + 1] & 0x01) << 4 | (copy[i * 5 + 2] & 0xF0) >> 4)];
				output += alphabet[(int)((copy[i * 5 + 2] & 0x0f) << 1 | (copy[i * 5 + 3] & 0x80) >> 7)];
				output += alphabet[(int)(copy[i * 5 + 3] & 0x7C) >> 2];
				output += alphabet[(int)((copy[i * 5 + 3] & 0x03) << 3 | (copy[i * 5 + 4] & 0xe0) >> 5)];
				output += alphabet[(int)(copy[i * 5 + 4] & 0x1F)];
			}

			// The '\0' sentinel turns padding off, so tokens from GenererJetonXml never end in pad
			// characters.
			if (paddingCharacter != AucunPadding) {
				if (originalLength != length) {
					for (int i = 0; i < (length) - (originalLength); i++) {
						output += paddingCharacter;
					}
				}
			}
			return output;
		}
	}
}

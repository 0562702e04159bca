namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// GUID helper
    /// </summary>
    [BindAttribute]
    public class GuidHelper : IGuidHelper
    {
        /// <summary>
        /// Deterministic Guid of specified object
        /// </summary>
        /// <param name="s">The object</param>
        /// <returns>Returns the Guid string</returns>
        public string GetDeterministicGuid(string s)
        {
            // Name-based UUID under the URL namespace, so the same input string always yields the
            // same GUID string. A null string throws ArgumentNullException.
            return this.Create(UrlNamespace, s).ToString();
        }

        /// <summary>
        /// Generates a Random GUID/UUID
        /// </summary>
        /// <returns>
        /// A string containing the randomly generated GUID/UUID
        /// </returns>
        public string RandomUuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The DNS and ISO OID namespaces are declared, but only the URL namespace is passed to
        /// Create.
        /// </summary>
        readonly Guid DnsNamespace = new Guid("6ba7b810-9dad-11d1-80b4-00c04fd430c8");
        readonly Guid UrlNamespace = new Guid("6ba7b811-9dad-11d1-80b4-00c04fd430c8");
        readonly Guid IsoOidNamespace = new Guid("6ba7b812-9dad-11d1-80b4-00c04fd430c8");

        private Guid Create(Guid namespaceId, string name)
        {
            return Create(namespaceId, name, 5);
        }

        /// <summary>
        /// Version 3 hashes with MD5 and version 5 with SHA-1. Any other version throws.
        /// </summary>
        private Guid Create(Guid namespaceId, string name, int version)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (version != 3 && version != 5)
            {
                throw new ArgumentOutOfRangeException("version", "version must be either 3 or 5.");
            }

            // convert the name to a sequence of octets (as defined
            // by the standard or conventions of its namespace) (step 3)
            // ASSUME: UTF-8 encoding is always appropriate
            var nameBytes = Encoding.UTF8.GetBytes(name);
            // convert the namespace UUID to network order (step 3)
            byte[] namespaceBytes = namespaceId.ToByteArray();
            // Guid.ToByteArray stores the first three fields little-endian. The standard hashes
            // the namespace in network order, so those fields are reversed before hashing.
            SwapByteOrder(namespaceBytes);
            // comput the hash of the namespace ID concatenated with the name (step 4)
            byte[] hash;
            using (var algorithm = version == 3 ? (HashAlgorithm)MD5.Create() : SHA1.Create())
            {
                // The namespace bytes must come before the name bytes; changing the order changes
                // every generated GUID.
                algorithm.TransformBlock(namespaceBytes, 0, namespaceBytes.Length, null, 0);
                algorithm.TransformFinalBlock(nameBytes, 0, nameBytes.Length);

                hash = algorithm.Hash;
            }

            // most bytes from the hash are copied straight to the bytes of the new GUID (steps 5-7, 9, 11-12)
            byte[] newGuid = new byte[16];
            // Only the first 16 bytes of the hash are used. SHA-1 gives 20 bytes and MD5 gives
            // exactly 16.
            Array.Copy(hash, 0, newGuid, 0, 16);
            // set the four most significant bits (bits 12 through 15) of the
            // time_hi_and_version field to the appropriate 4-bit version number
            // from Section 4.1.3 (step 8)
            newGuid[6] = (byte)((newGuid[6] & 0x0F) | (version << 4));
            // set the two most significant bits (bits 6 and 7) of the
            // clock_seq_hi_and_reserved to zero and one, respectively (step 10)
            newGuid[8] = (byte)((newGuid[8] & 0x3F) | 0x80);

            // convert the resulting UUID to local byte order (step 13)
            SwapByteOrder(newGuid);
            // The bytes were swapped back to Guid's little-endian layout just above, so the
            // version and variant bits land where the string form shows them.
            return new Guid(newGuid);
        }

        /// <summary>
        /// Swap the byte order
        /// </summary>
        /// <param name="guid">The Guid byte array</param>
        private void SwapByteOrder(byte[] guid)
        {
            // This reverses the 4-byte, 2-byte and 2-byte leading fields. Calling it twice
            // restores the original order.
            SwapBytes(guid, 0, 3);
            SwapBytes(guid, 1, 2);
            SwapBytes(guid, 4, 5);
            SwapBytes(guid, 6, 7);
        }

        /// <summary>
        /// Swaps byte in the specified array
        /// </summary>
        /// <param name="guid">The GUId byte array</param>
        /// <param name="left">The left side of the byte to swap</param>
        /// <param name="right">The right side of the byte to swap</param>
        private static void SwapBytes(byte[] guid, int left, int right)
        {
            byte temp = guid[left];
            guid[left] = guid[right];
            guid[right] = temp;
        }
    }
}

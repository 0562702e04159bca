/*
 * Pairs a VALVIVIO requirement code with an Acord code as one value that can serve as a dictionary
 * key, compared and hashed on both strings.
 */
using System;

namespace VALVIVIO.TPP.Exigences.Commun
{
    [Serializable]
    public class CodesExigence : IEquatable<CodesExigence>
    {
        private string _CodeVALVIVIO = null;
        private string _CodeAcord = null;

        public string CodeVALVIVIO
        {
            get { return _CodeVALVIVIO; }
            set { _CodeVALVIVIO = value; }
        }
        public string CodeAcord
        {
            get { return _CodeAcord; }
            set { _CodeAcord = value; }
        }

        /// <summary>
        /// Two null codes count as equal, and a null argument throws. Object.Equals is not
        /// overridden, so only callers that use the typed overload, such as generic collections,
        /// see this equality.
        /// </summary>
        public bool Equals(CodesExigence codesExigence)
        {
            return string.Equals(CodeVALVIVIO, codesExigence.CodeVALVIVIO) && string.Equals(CodeAcord, codesExigence.CodeAcord);
        }

        public override int GetHashCode()
        {
            int hashVALVIVIO = CodeVALVIVIO?.GetHashCode() ?? 0;
            int hashAcord = CodeAcord?.GetHashCode() ?? 0;

            // XOR is symmetric, so swapping the two codes gives the same hash, which only adds
            // collisions.
            return hashVALVIVIO ^ hashAcord;
        }
    }
}

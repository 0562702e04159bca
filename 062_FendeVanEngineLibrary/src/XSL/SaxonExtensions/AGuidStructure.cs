/*
 * Wraps a Guid and renders it with an AGUID prefix, and parses that form back. ToString(format)
 * adds a hyphen after the prefix for every format except "N". The string constructor always skips
 * one character after the prefix, so it reads back the hyphenated forms; for "N" output it would
 * drop the first GUID digit.
 */
using System;
using System.Runtime.InteropServices;

namespace FendeVan.Engine.Library.XSL.SaxonExtensions
{
    [ComVisible(true)]
    [Serializable]
    public struct AGuidStructure
    {
        #region Static fields and properties

        /// <summary>
        /// Default struct value, wrapping Guid.Empty.
        /// </summary>
        public static readonly AGuidStructure Empty;
        #endregion

        #region Fields and properties

        private Guid _guid;

        private readonly static String acordPrefix = "AGUID";
        #endregion

        #region Public methods
        public AGuidStructure(System.Guid guid)
        {

            _guid = guid;
        }

        public AGuidStructure(string aguid)
        {
            if (!aguid.StartsWith(acordPrefix))
            {
                // The prefix check is case-sensitive, and a null string throws
                // NullReferenceException before this point.
                throw new Exception("Unable to parse the AGuid.");
            }
            else
            {
                // remove also the '-' separator
                _guid = new Guid(aguid.Substring(acordPrefix.Length + 1));
            }
        }


        public static AGuidStructure NewAGuid()
        {
            return new AGuidStructure(Guid.NewGuid());
        }

        public override string ToString()
        {
            // "D" gives the prefix, a hyphen, then the usual hyphenated GUID digits.
            return ToString("D");

        }

        public string ToString(string format)
        {
            string prefix = string.Empty;

            if (format != "N")
                prefix = "-";

            return acordPrefix + prefix + _guid.ToString(format);
        }
        #endregion
    }
}

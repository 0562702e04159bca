/*
 * Attribute that tags a type with a transaction GUID string, with a static helper to read it back.
 */
using System;
using System.Linq;

namespace FendeVan.Engine.Library
{
    public class TransactionGuidAttribute : Attribute
    {
        public string Guid { get; set; }

        public TransactionGuidAttribute(string guid) {
            this.Guid = guid;
        }

        /// <summary>
        /// Returns the Guid of the last TransactionGuidAttribute found on t, or an empty string if
        /// there is none.
        /// </summary>
        public static string GetTransactionGuid(Type t) {
            string result = "";
            var att = Attribute.GetCustomAttributes(t);

            foreach (TransactionGuidAttribute a in att.OfType<TransactionGuidAttribute>())
                result = a.Guid;

            return result;
         }
    }
}

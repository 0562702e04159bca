/*
 * Defines an identifier type that wraps a Guid behind a fixed text prefix, and exposes it to XSLT
 * through a Saxon extension function that takes no arguments. Each stylesheet call creates a new
 * random identifier and receives it as a single xs:string in the hyphenated form. Parsing accepts
 * the prefix, an optional hyphen and then any text System.Guid can parse; text without the prefix
 * raises a plain Exception.
 */
namespace FendeVan.Core.Tools.Transformation.SaxonExtensions
{
    using System;
    using System.Runtime.InteropServices;

    using Saxon.Api;

    [Serializable]
    [ComVisible(true)]
    public struct AGuidStructure
    {
        /// <summary>
        /// Default struct value, so its wrapped Guid is Guid.Empty.
        /// </summary>
        public static readonly AGuidStructure Empty;

        private Guid _guid;

        private static readonly string acordPrefix;

        public AGuidStructure(Guid guid)
        {
            this._guid = guid;
        }

        public AGuidStructure(string aguid)
        {
            if (aguid.StartsWith(acordPrefix))
            {
                // Example: "AGUID-" followed by a 36-character Guid skips six characters; the same
                // Guid as 32 digits directly after "AGUID", as the "N" format writes it, skips
                // five.
                var guidStart = aguid.Length > acordPrefix.Length && aguid[acordPrefix.Length] == '-' ? acordPrefix.Length + 1 : acordPrefix.Length;
                this._guid = new Guid(aguid.Substring(guidStart));
            }
            else throw new Exception("Unable to parse the AGuid.");
        }

        /// <summary>
        /// Runs before any instance or static member is used, so the prefix is set before the
        /// string constructor reads it.
        /// </summary>
        static AGuidStructure()
        {
            acordPrefix = "AGUID";
            Empty = new AGuidStructure();
        }

        /// <summary>
        /// This method returns an ACORD-formatted AGUID.
        /// </summary>
        /// <returns></returns>
        public static AGuidStructure NewAGuid()
        {
            return new AGuidStructure(Guid.NewGuid());
        }

        /// <summary>Returns an ACORD-formatted string representation of this instance using the "D" format pattern.
        /// The "D" format pattern represents an ACORD Guid as a sequence of 32 hexadecimal digits separated by hyphens.</summary>
        /// <returns>An ACORD-formatted string representation of this instance.</returns>
        public override string ToString()
        {
            return this.ToString("D");
        }

        /// <summary>Returns an ACORD-formatted string representation of this instance, using the specified format pattern.</summary>
        /// <returns>An ACORD-formatted string representation of this instance.</returns>
        /// <param name="format">A single format specifier that indicates how to format the value of this instance. If <paramref name="format" /> is <see langword="null" /> or an empty string (""), "D" is used. The return value of the <see cref="AGuidStructure.ToString(string)" /> method depends on the value of <paramref name="format" />.
        /// </param>
        /// <exception cref="System.FormatException">The value of <paramref name="format" /> is not <see langword="null" />, an empty string (""), "N", "D", "B", "P", "X".
        /// </exception>
        public string ToString(string format)
        {
            string separator = string.Empty;

            // Every format except "N" puts a hyphen after the prefix; with "B" or "P" the brackets
            // follow the hyphen, and null or empty formats give the Guid's "D" form.
            if (format != "N") separator = "-";

            return acordPrefix + separator + this._guid.ToString(format);
        }
    }

    public class SaxonGuidFunctionCall : ExtensionFunctionCall
    {
        public override IXdmEnumerator Call(IXdmEnumerator[] arguments, DynamicContext context)
        {
            // Arguments and context are ignored; each call yields one fresh identifier in the
            // hyphenated form.
            string acordGuid = AGuidStructure.NewAGuid().ToString();
            XdmAtomicValue guid = new XdmAtomicValue(acordGuid);
            return (IXdmEnumerator)guid.GetEnumerator();
        }
    }

    public class SaxonAGuidFunctionExtension : ExtensionFunctionDefinition
    {
        public override XdmSequenceType ResultType(XdmSequenceType[] ArgumentTypes)
        {
            // Declares an optional single xs:string result, although the call always supplies one
            // value.
            return new XdmSequenceType(XdmAtomicType.BuiltInAtomicType(QName.XS_STRING), '?');
        }

        public override ExtensionFunctionCall MakeFunctionCall()
        {
            return new SaxonGuidFunctionCall();
        }

        public override QName FunctionName
        {
            get
            {
                return new QName("http://evrevex.tools.com/", "AGuid");
            }
        }

        /// <summary>
        /// A minimum and maximum of zero make the function callable only with no arguments.
        /// </summary>
        public override int MinimumNumberOfArguments
        {
            get { return 0; }
        }

        public override int MaximumNumberOfArguments
        {
            get { return 0; }
        }

        public override XdmSequenceType[] ArgumentTypes
        {
            get { return new XdmSequenceType[] { }; }
        }
    }
}

/*
 * Declares an XSLT extension function named AGuid, in the namespace FunctionName gives, that takes
 * no arguments and returns an optional string. Saxon calls MakeFunctionCall to get the
 * SaxonGuidFunctionCall that produces the value.
 */
using Saxon.Api;

namespace FendeVan.Engine.Library.XSL.SaxonExtensions
{
    public class SaxonAGuidFunctionExtension : ExtensionFunctionDefinition
    {
         public SaxonAGuidFunctionExtension()
            : base()
        {
        }

        public override XdmSequenceType ResultType(XdmSequenceType[] ArgumentTypes)
        {
            // The '?' occurrence indicator declares zero or one xs:string.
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
        /// Minimum and maximum are both zero, so stylesheets must call it with no arguments.
        /// </summary>
        public override int MinimumNumberOfArguments
        {
            get
            {
                return 0;
            }
        }

        public override int MaximumNumberOfArguments
        {
            get
            {
                return 0;
            }
        }

        public override XdmSequenceType[] ArgumentTypes
        {
            get
            {
                return new XdmSequenceType[]{};
            }
        }
    }
}

/*
 * Implements the AGuid XSLT function: each call ignores its arguments and returns one new prefixed
 * GUID string as a single atomic value.
 */
using Saxon.Api;

namespace FendeVan.Engine.Library.XSL.SaxonExtensions
{
    public class SaxonGuidFunctionCall : ExtensionFunctionCall
    {
        public override IXdmEnumerator Call(IXdmEnumerator[] arguments, DynamicContext context)
        {
            string aguid = AGuidStructure.NewAGuid().ToString();
            XdmValue value = new XdmAtomicValue(aguid);
            return (IXdmEnumerator)value.GetEnumerator();
        }
    }
}

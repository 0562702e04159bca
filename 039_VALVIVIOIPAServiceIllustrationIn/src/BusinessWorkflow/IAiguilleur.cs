/*
 * One predicate that takes an XmlDocument and a policyId and answers with a bool.
 */
using System.Xml;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    public interface IAiguilleur
    {
        bool EstEligibleNouvellePropo(XmlDocument xmlDsignP, int policyId);
    }
}

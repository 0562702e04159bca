/*
 * Formats an insured's party identifier by joining participant first name, last name, gender and
 * age with no separators, e.g. A, B, F and 40 give ABF40.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Illustration.Helpers;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public class IllustrationXmlHelper : XmlHelper, IIllustrationXmlHelper
    {
        public string FormatPartyIdentifier(Insured insured)
        {
            return string.Format("{0}{1}{2}{3}",
                insured.Participant.FirstName,
                insured.Participant.LastName,
                insured.Participant.Gender,
                insured.Participant.Age);
        }
    }
}

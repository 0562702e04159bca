/*
 * Wraps a single LifeInsuranceTestMethodCode value as its own nested object.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2
{
    public class DefLifeInsMethodCC
    {
        public LifeInsuranceTestMethodCode DefLifeInsMethod { get; set; }
    }
}

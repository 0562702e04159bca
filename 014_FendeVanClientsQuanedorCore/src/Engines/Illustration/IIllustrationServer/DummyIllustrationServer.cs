/*
 * Answers every illustration request with the same successful result, which carries a fixed XML
 * illustration holding one coverage, overall totals and one insured's totals.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.IIllustrationServer
{
    using FendeVan.Engine.Library.Interface;
    using System.Threading.Tasks;
    using System.Xml.Linq;

    public class DummyIllustrationServer : IIllustrationServer
    {
        /// <summary>
        /// The request document is never read, so any input, including null, gets the same
        /// response. There is no await inside, so the returned task is already complete.
        /// </summary>
        public async Task<IllustrationResponse> ProcessIllustrationRequest(XDocument illustrationRequest)
        {
             // The success flag is true and no exception is set. The XML repeats one annual and
             // one modal premium at coverage, overall and per-insured level, so all three levels
             // agree.
             IllustrationResponse returnValue = new IllustrationResponse
             {
                IsProcessSuccessful = true,
                ProcessException = null,
                 Response = "<?xml version='1.0' encoding='utf - 16'?>" +
                    "<Illustration xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema'>" +
                    "  <Couvertures>" +
                    "    <Couverture CouvertureID='1'>" +
                    "      <PrimeAnnuelle>70158.30</PrimeAnnuelle>" +
                    "      <PrimeModale>6314.25</PrimeModale>" +
                    "    </Couverture>" +
                    "  </Couvertures>" +
                    "  <ValeursGlobales>" +
                    "    <PrimeAnnuelleTotaleVS>70158.30</PrimeAnnuelleTotaleVS>" +
                    "    <PrimeModaleTotaleVS>6314.25</PrimeModaleTotaleVS>" +
                    "  </ValeursGlobales>" +
                    "  <TotauxParAssure>" +
                    "    <Assures>" +
                    "      <Assure AssureID='assure1'>" +
                    "        <PrimeAnnuelletotaleAss>70158.30</PrimeAnnuelletotaleAss>" +
                    "        <PrimeModaleTotaleAss>6314.25</PrimeModaleTotaleAss>" +
                    "      </Assure>" +
                    "    </Assures>" +
                    "  </TotauxParAssure>" +
                    "</Illustration>"
            };

            return returnValue;
        }
    }
}

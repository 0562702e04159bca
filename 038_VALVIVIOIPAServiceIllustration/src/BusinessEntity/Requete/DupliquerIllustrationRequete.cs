/*
 * Request to copy an illustration under a new name into a given portfolio id; ValiderProprietes
 * checks both values and throws with a resource message.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using System;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Illustration.Properties;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class DupliquerIllustrationRequete : IDupliquerIllustrationRequete
    {
        public string NomIllustration { get; set; }

        public int PortfolioId { get; set; }

        /// <summary>
        /// The checks run in order and the first failure throws, so a bad name hides a bad id.
        /// </summary>
        public void ValiderProprietes()
        {
            // The name must be 1 to 100 characters: null, empty or a 101-character name throws
            // journal_0051.
            if(string.IsNullOrEmpty(NomIllustration) || NomIllustration.Length > 100)
            {
                throw new Exception(Resources.journal_0051);
            }

            // Zero and negative ids throw journal_0004; an id of 1 passes.
            if(PortfolioId <= 0)
            {
                throw new Exception(Resources.journal_0004);
            }
        }
    }
}

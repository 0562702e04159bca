/*
 * Carries what is needed to create a portfolio: an optional portfolio id, product codes, a
 * creation mode, an agent, an optional province, a description and an index.
 */
using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class CreerPortfolioRequete
    {
        public CreerPortfolioRequete()
        {
            // The index defaults to 1, as in CreerIllustrationRequete.
            IndexeIllustration = 1;
        }

        public Nullable<int> PortfolioId { get; set; }
        public string PolicyProductCode { get; set; }
        public CaseCreationMode ModeCreation { get; set; }
        public int AgentId { get; set; }        
        public Nullable<int> ProvinceCode { get; set; }
        public string Description { get; set; }
        public string CodeProduit { get; set; }
        public int IndexeIllustration { get; set; }
    }
}

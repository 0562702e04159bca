/*
 * Adds the text "TexteAbrege" at the fourth place of the description list when the platform code
 * is "1037400003" and CodePaiementAbrege differs from "0". A null code also passes that test.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class AjouterSensibilisationPaiementAbrege : AjouterSensibilisationBase
    {
        private const string TEXTE_ABREGE = "TexteAbrege";

        public override int Sequence => 900;
        public override int PositionListe => 4;

        protected override string ObtenirNomSensibilisation(ContexteTextesSensibilisation contexte)
        {
            if (contexte.Plateforme == "1037400003"
                && contexte.CodePaiementAbrege  != "0")
            {
                return TEXTE_ABREGE;
            }

            return null;
        }
    }
}

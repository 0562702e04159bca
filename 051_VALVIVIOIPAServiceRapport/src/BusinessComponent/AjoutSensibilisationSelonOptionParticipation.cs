/*
 * Chooses the awareness text that goes third in the description list for platform code
 * "1037400003", based on the participation option. The base class's Traiter calls
 * ObtenirNomSensibilisation and inserts the returned name. Any other platform yields null, so
 * nothing is inserted.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class AjoutSensibilisationSelonOptionParticipation : AjouterSensibilisationBase
    {

        private const string CODE_OPTION_SUPPLEMENT_ASSURANCE = "32";
        private const string TYPE_GARANTIE_SUPPLEMENT_10 = "10";

        public override int Sequence => 800;
        public override int PositionListe => 3;

        /// <summary>
        /// Example: option "32" with guarantee type "10" gives "OptionParticipation_32_10", and
        /// option "32" with any other type gives "OptionParticipation_32_V". Any other option, such
        /// as "15", gives "OptionParticipation_15".
        /// </summary>
        protected override string ObtenirNomSensibilisation(ContexteTextesSensibilisation contexte)
        {

            if (contexte.Plateforme == "1037400003")
            {
                var codeOption = contexte.CodeOption;
                switch (codeOption)
                {
                    case (CODE_OPTION_SUPPLEMENT_ASSURANCE):
                        var typeGarantieSupplement = contexte.TypeGarantieSupplement;
                        switch (typeGarantieSupplement)
                        {
                            case (TYPE_GARANTIE_SUPPLEMENT_10):
                                return $"OptionParticipation_{codeOption}_{typeGarantieSupplement}";
                            default:
                                return $"OptionParticipation_{codeOption}_V";
                        }
                    default:
                        return $"OptionParticipation_{codeOption}";
                }

            }
            return null;
        }
    }
}

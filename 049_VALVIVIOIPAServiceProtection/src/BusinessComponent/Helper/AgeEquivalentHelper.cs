/*
 * Produces the equivalent age, smoker status and sex for a protection, answering only for
 * DI-family protections whose lives type is not single. Special-quote data takes precedence when
 * the protection has it, and the protection component's own calculation fills any value it leaves
 * missing. The response counts as a success only when all three values are set, and a null request
 * throws a ServiceException.
 */
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Illustration.Properties;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper
{
    internal class AgeEquivalentHelper
    {
        private readonly IProtection _businessComponentProtection;
        public AgeEquivalentHelper(IProtection businessComponentProtection)
        {
            _businessComponentProtection = businessComponentProtection;
        }
        public ReponseService<IObtenirAgeEquivalentReponse> ObtenirAgeEquivalent(ObtenirAgeEquivalentRequete requete)
        {
            var reponse = new ObtenirAgeEquivalentReponse();
            if (requete == null)
            {
                throw new ServiceException(Resources.journal_0007);
            }
            // The stored protection is loaded only when the request lacks the product code or the
            // lives type; otherwise it stays null and the next two lines rely on the request's
            // values.
            var protection = requete.ProducCode == null || requete.CoverageLivesType == null
                ? _businessComponentProtection.ObtenirProtectionBD(requete.ProtectionId)
                : null;
            var famille = requete.Famille ?? _businessComponentProtection.ObtenirFamilleProtection(requete.ProducCode ?? protection.ProductCode);
            var livesType = requete.CoverageLivesType ?? protection.CoverageLivesType;
            reponse.EstAdmissibleCalcEqui = famille == PolicyProductType.DI && livesType != CoverageLivesType.Single;
            if (reponse.EstAdmissibleCalcEqui)
            {
                VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IProtectionSpecialeInfo protectionSpecialInfo = null;
                // The special-quote lookup runs unless the request states that the protection is
                // not a special quote.
                if (requete == null || requete.ProtectionEstCotationSpeciale != false)
                {
                    protectionSpecialInfo = _businessComponentProtection.ObtenirCotationSpecialeInfo(requete.ProtectionId);
                    if (protectionSpecialInfo.EstProtectionSpeciale)
                    {
                        reponse.AgeEquivalent = protectionSpecialInfo.AgeEquivalent;
                        reponse.StatutEquivalent = protectionSpecialInfo.StatutEquivalent;
                        reponse.SexeEquivalent = protectionSpecialInfo.SexeEquivalent.ConvertirGenre();
                        reponse.SexeEstCotationSpeciale = !string.IsNullOrWhiteSpace(protectionSpecialInfo.SexeEquivalent);
                    }
                }
                ICalculAgeEquivResponse calculEquivalence = new CalculAgeEquivResponse();
                // The calculation is requested only when special-quote data left at least one of
                // the three values empty; otherwise the empty response created above serves as the
                // fallback.
                if (!reponse.AgeEquivalent.HasValue || !reponse.StatutEquivalent.HasValue || !reponse.SexeEquivalent.HasValue)
                {
                    calculEquivalence = _businessComponentProtection.CalculerAgeEquivalent(requete.ProtectionId);
                }

                // Special-quote values win when present, else calculated ones: with a special age
                // of 45 but no smoker status, the calculation runs, 45 is kept and the status
                // comes from the calculation.
                reponse.AgeEquivalent = protectionSpecialInfo?.AgeEquivalent ?? calculEquivalence.Age;

                reponse.StatutEquivalent = protectionSpecialInfo?.StatutEquivalent ?? calculEquivalence.StatutFumeur;

                reponse.SexeEquivalent = !string.IsNullOrWhiteSpace(protectionSpecialInfo?.SexeEquivalent)
                    ? protectionSpecialInfo.SexeEquivalent.ConvertirGenre()
                    : calculEquivalence.Sexe.ConvertirGenre();

                reponse.SexeEstCotationSpeciale = !string.IsNullOrWhiteSpace(protectionSpecialInfo?.SexeEquivalent);
            }

            // An ineligible protection leaves all three values empty, so the method returns
            // EstSucces false with no data.
            bool succes = reponse.AgeEquivalent.HasValue && reponse.StatutEquivalent.HasValue && reponse.SexeEquivalent.HasValue;

            return new ReponseService<IObtenirAgeEquivalentReponse>
                                {
                                    EstSucces = succes,
                                    Donnees = succes ? reponse : null
                                };

        }
    }
}

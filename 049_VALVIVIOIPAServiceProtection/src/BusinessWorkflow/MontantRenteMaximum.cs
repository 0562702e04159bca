/*
 * Computes the maximum annuity amount for a policy. The product family is taken from the request
 * or looked up from the policy, and it selects the professional information and the disability
 * parameters to use. From these, a request is built for the calculation service, whose result is
 * turned into the response by the assembler. One overload opens and disposes its own IPA-schema
 * context, and the other uses a context the caller supplies.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using IAssembleur = VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using CalculService = VALVIVIO.IPA.Service.Calcul.Interfaces.Support;
using IBC = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    public class MontantRenteMaximum : IMontantRenteMaximum
    {
        private readonly IBC.IMontantRenteMaximum _montantRenteMaximumBC;
        private readonly RenseignementsProfessionnels.Interface.Service.IObtenirRenseignementsProfessionnels _obtenirRenseignementsProfessionnels;
        private readonly CalculService.Services.IMontantRenteMaximum _montantRenteMaximumCalcul;
        private readonly IAssembleur.IMontantRenteMaximum _montantRenteMaximumAssembleur;

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public MontantRenteMaximum(IBC.IMontantRenteMaximum montantRenteMaximumBC,
                                   RenseignementsProfessionnels.Interface.Service.IObtenirRenseignementsProfessionnels obtenirRenseignementsProfessionnels,
                                   CalculService.Services.IMontantRenteMaximum montantRenteMaximumCalcul,
                                   IAssembleur.IMontantRenteMaximum montantRenteMaximumAssembleur,
                                   IFendeVanDbContextFactory dbContextFactory)
        {
            _montantRenteMaximumBC = montantRenteMaximumBC;
            _obtenirRenseignementsProfessionnels = obtenirRenseignementsProfessionnels;
            _montantRenteMaximumCalcul = montantRenteMaximumCalcul;
            _montantRenteMaximumAssembleur = montantRenteMaximumAssembleur;

            _dbContextFactory = dbContextFactory;
        }

        public ObtenirMontantRenteMaximumReponse Obtenir(ObtenirMontantRenteMaximumRequete requete)
        {
            // The factory result must be an IIPAFendeVanDbContext or the cast throws; the context
            // is disposed once the second overload returns.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                return Obtenir(requete, contexteBD);
            }
        }

        public ObtenirMontantRenteMaximumReponse Obtenir(ObtenirMontantRenteMaximumRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // A family code in the request takes priority; without one, the family is read from
            // the policy through the business component.
            var famille = requete.CodeFamille.HasValue ?
                    requete.CodeFamille.Value :
                    _montantRenteMaximumBC.ObtenirFamille(requete.PolicyId, contexteBD);

            // The professional information is looked up for the same policy and family, and its
            // data is used directly.
            var renseignements = _obtenirRenseignementsProfessionnels.Obtenir(requete.PolicyId, famille, contexteBD).Donnees;

            // Disability parameters for the family supply the markup rate, the rounding multiple
            // and the markup cap.
            var ipaInvalidite = _montantRenteMaximumBC.ObtenirIPAInvalidite(famille);

            // The markup rate stays null unless the family is DisabilityPlus and MajorationRevenu
            // is exactly true; a null MajorationRevenu counts as false.
            int? tauxMajoration = null;

            if (famille == PolicyProductType.DisabilityPlus && renseignements.MajorationRevenu == true)
            {
                tauxMajoration = ipaInvalidite.IPATauxMajoration;
            }

            var montantMultipleArrondi = ipaInvalidite.IPAMultipleMontantProtection;

            // IndicateurMajoration is true exactly when a rate was set, and null contract-grouping
            // or employment-insurance flags become false. Revenu.Value throws if income is null,
            // and the int cast drops any fractional part.
            var reponse = _montantRenteMaximumCalcul.ObtenirMontantRenteMaximum(new MontantRenteMaximumRequete
            {
                CodeFamille = (int)famille, IndicateurRegroupementContrat = renseignements.RegroupeContrat ?? false, IndicateurAssuranceEmploi = renseignements.CouvertAssuranceEmploi ?? false, IndicateurMajoration = tauxMajoration != null, TauxMajoration = tauxMajoration,
                MontantRevenu = (int)renseignements.Revenu.Value, MultipleArrondi = montantMultipleArrondi, MontantMaxMajoration = ipaInvalidite.IPAMntMaxMajoration
            });

            // The assembler turns the calculation service's answer into this workflow's response
            // type.
            return _montantRenteMaximumAssembleur.AssemblerReponse(reponse);
        }

    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Clients.Quanedor.Web.App_Start;
using Ninject;
using VALVIVIO.IPA.Service.Illustration.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// 040's participation amounts, recalculated when an amount of the participating life policy
    /// changes.
    /// </summary>
    public class ParticipationTests
    {
        /// <summary>
        /// No plan code, so the enhanced rate is 0.
        /// </summary>
        private class SansCodePlan : IDeterminationCodePlan
        {
            public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(DeterminerCodePlanRequete requete) => new ReponseService<DeterminerCodePlanReponse> { EstSucces = true, Donnees = new DeterminerCodePlanReponse() };
            public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(int protectionId, DateTime? date = null) => throw new NotImplementedException();
            public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanEXO(DeterminerCodePlanRequete requete) => throw new NotImplementedException();
            public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanMG(DeterminerCodePlanRequete requete) => throw new NotImplementedException();
            public ReponseService<DeterminerCodeSousTableReponse> DeterminerCodesSousTable(DeterminerCodeSousTableRequete requete) => throw new NotImplementedException();
            public ReponseService<DeterminerCodeGarantieOscarReponse> DeterminerCodeGarantieOscar(DeterminerCodeGarantieOscarRequete requete) => throw new NotImplementedException();
        }

        /// <summary>
        /// A participation without a supplement amount, as its initialisation leaves it (the
        /// maximum flag from the configuration) or as an option other than the supplement leaves
        /// it (no maximum flag either), at a rate of 0: a new total above the base amount is all
        /// base; under the maximum flag a supplement entry (as a term change sends) keeps the base.
        /// </summary>
        [Theory]
        [InlineData(false, ChampMiseAJourParticipation.MontantTotalAssurance, 120000, 120000)]
        [InlineData(null, ChampMiseAJourParticipation.MontantTotalAssurance, 120000, 120000)]
        [InlineData(true, ChampMiseAJourParticipation.MontantAssuranceSupplementaire, 5000, 100000)]
        public async Task Amounts_are_recalculated_on_a_participation_without_a_supplement(bool? estMontantMaxSupplement, ChampMiseAJourParticipation champ, int valeur, int montantDeBase)
        {
            var transaction = new CaseTransaction { Amount = 100000 };
            var protection = new IPACoverageEx { CoverageType = CoverageType.Coverage, CoverageLivesType = CoverageLivesType.Single };
            protection.CaseTransactions.Add(transaction);
            protection.InsuredCoverages.Add(new IPAInsuredCoverageEx { Insured = new Insured { Participant = new Participant { Gender = "M", Age = 40 } } });
            var police = new IPAPolicyEx { EffectiveDate = DateTime.Today, IPAParticipation = new IPAParticipation { CodeOptionParticipation = CodeOptionParticipation.ReductionAnnuellePrime, EstMontantMaxSupplement = estMontantMaxSupplement } };
            police.Coverages.Add(protection);
            var participation = new Participation(null, null, null, NinjectWebCommon.GetKernel().Get<IDateTool>(), null, null, null, null, null, null, new SansCodePlan());

            await participation.MettreAJourParticipation(police, new MettreAJourParticipationRequete { Police = police, NomChamps = champ, Valeur = valeur }, new List<string>());

            Assert.Equal(montantDeBase, transaction.Amount);
            Assert.Equal(0m, police.IPAParticipation.MontantSupplement);
        }
    }
}

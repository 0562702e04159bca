/*
 * Manages the display options attached to an illustration report. One path syncs the report's
 * option rows with the database: it deletes rows whose option belongs to another product code than
 * the policy's, then adds the product's missing options, seeding each from the agent's saved
 * preference or the option's default. Before options are assembled for output, a display pass
 * reads each row's rule number and sets the option's editability from the policy's coverages, a
 * network check or the participation service; for rule 7 it also sets the row's value. The public
 * rule methods that set values can be called on single rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Core.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration;
using IParticipation = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation;
using IRapport = VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IRapport;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public class OptionRapport : Interface.BusinessComponent.IOptionRapport
    {
        /// <summary>
        /// Display-rule numbers matched against RegleAffichage on each option; rule 2 only filters
        /// which options get added, while the others drive the display pass.
        /// </summary>
        private const int RegleAffichageReseau = 1;
        private const int RegleAffichageProjectionCotationSpeciale = 2;
        private const int RegleAffichageMaladieGrave = 3;
        private const int RegleAffichageProjectionGlobale = 4;
        private const int RegleAffichageDonneesFiscales = 6;
        private const int RegleAffichageVieParticipante = 7;

        private readonly IRapport _assembleurRapport;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IParticipation _serviceParticipation;
        private IIllustration _bcIllustration;
        private readonly IKernel _kernel;

        public OptionRapport(IRapport assembleurRapport, IProduitProtection serviceProduitProtection, IParticipation serviceParticipation, IKernel kernel)
        {
            _assembleurRapport = assembleurRapport;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceParticipation = serviceParticipation;
            _kernel = kernel;
        }

        /// <summary>
        /// Resolved from the kernel on first read and cached; the setter lets a caller supply the
        /// instance instead.
        /// </summary>
        public IIllustration Illustration
        {
            get
            {
                if (_bcIllustration == null)
                {
                    _bcIllustration = _kernel.Get<IIllustration>();
                }
                return _bcIllustration;
            }
            set => _bcIllustration = value;
        }

        public async Task RetirerOptionsRapportPlateforme(Report rapportEF, IIPAFendeVanDbContext contexteBD)
        {
            // The delete runs as a set-based statement in the store through
            // EntityFramework.Extensions, so tracked entities don't see it; the StoreWins refresh
            // reloads ReportOptions so the in-memory collection drops the deleted rows.
            await contexteBD.ReportReportOptions.Where(x => x.ReportOption.PolicyProductCode != rapportEF.Policy.PolicyProductCode && x.ReportId == rapportEF.ReportId).DeleteAsync();
            await contexteBD.SaveChangesAsync();
            await contexteBD.RefeshAsync(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, rapportEF.ReportOptions);
        }

        public async Task AjouterOptionsRapportManquantes(Report rapport, Agent agentEF, IIPAFendeVanDbContext contexteBD)
        {
            // Ids already on the report; the query then takes only options of the policy's product
            // code that have a non-empty IPA_Rapport and are not yet present. With rows for
            // options 1 and 2 and product options 1, 2 and 3, only option 3 is fetched.
            var optionsRapportIds = rapport.ReportOptions.Select(x => x.ReportOptionId).ToList();
            var optionsRapportSystemsManquant = await contexteBD.IPAReportOptionEx
                .Where(r => r.PolicyProductCode == rapport.Policy.PolicyProductCode &&
                            !string.IsNullOrEmpty(r.IPA_Rapport) && !optionsRapportIds.Contains(r.ReportOptionId))
                .ToListAsync();
            // EstApplicable is a C# method, so this filter runs in memory after the query.
            optionsRapportSystemsManquant.RemoveAll(e => !EstApplicable(rapport, e));
            foreach (var applicableReportOption in optionsRapportSystemsManquant)
            {
                IEnumerable<IPreferenceUtilisateur> valeurPrefUtil = new List<IPreferenceUtilisateur>();
                // A preference is looked up only for editable options flagged as stored in user
                // preferences, and a null flag counts as not stored. When no preference comes back
                // the option's DefaultValue is used; with several, only the first is taken.
                if (applicableReportOption.IsEditable && applicableReportOption.EnregistreeDansPreferenceUtilisateur == true)
                {
                    valeurPrefUtil = await Illustration.ObtenirPreferenceUtilisateur(agentEF.AgentId, applicableReportOption.ReportOptionId, contexteBD);
                }
                rapport.ReportOptions.Add(new ReportReportOption
                {
                    ReportOptionId = applicableReportOption.ReportOptionId,
                    ReportOption = applicableReportOption,
                    Report = rapport,
                    ReportId = rapport.ReportId,
                    Value = valeurPrefUtil.Any() ? valeurPrefUtil.FirstOrDefault().valeur : applicableReportOption.DefaultValue
                });
            }

            await contexteBD.SaveChangesAsync();
        }

        private bool EstApplicable(Report rapport, IPAReportOptionEx reportOption)
        {
            // Options default to applicable; only rule 2 can exclude one, when the policy, cast to
            // IPAPolicyEx, has EstCotationSpeciale false.
            var estApplicable = true;
            switch (reportOption.RegleAffichage)
            {
                case RegleAffichageProjectionCotationSpeciale:
                    estApplicable = ((IPAPolicyEx)rapport.Policy).EstCotationSpeciale;
                    break;
            }

            return estApplicable;
        }

        public void AppliquerRegleReseau(ReportReportOption reportOption)
        {
            // Sets the value to True when the network check with the two codes passes; otherwise
            // the value is left as it was.
            if (Autorisation.AppartientAuReseaux("9", "7"))
            {
                reportOption.Value = bool.TrueString;
            }
        }

        public void AppliquerRegleMaladieGrave(int policeId, ReportReportOption reportOption)
        {
            // True when some coverage has the given policy id and a product code in the list that
            // the protection service returns for the policy's product code; the list is requested
            // again for each coverage tested. Without a match the value is forced to False, never
            // to True.
            var coverage = reportOption.Report.Policy.Coverages.Any(p => p.PolicyId == policeId && _serviceProduitProtection.ObtenirMaladieGraveCoverageProducCode(reportOption.Report.Policy.PolicyProductCode).Contains(p.ProductCode));
            if (!coverage)
            {

                reportOption.Value = bool.FalseString;
            }
        }

        public void AppliquerRegleProjectionGlobale(int policeId, ReportReportOption reportOption)
        {
            // Counts base coverages plus options linked to a parent coverage: one coverage with
            // one attached option gives 2 and True, while a lone coverage gives 1 and False.
            var nbProjections = reportOption.Report.Policy.Coverages.Count(p => p.CoverageType == CoverageType.Coverage || (p.CoverageType == CoverageType.CovOption && p.ParentCoverageId != null));
            reportOption.Value = nbProjections < 2 ? bool.FalseString : bool.TrueString;
        }

        public void AppliquerRegleProjectionParProtection(ReportReportOption reportOption)
        {
            var coverage = reportOption.Report.Policy.Coverages.Any(x => x.CoverageType == CoverageType.CovOption && x.ParentCoverageId != null);
            reportOption.Value = coverage ? bool.TrueString : bool.FalseString;
        }

        public void AppliquerRegleDonneesFiscales(ReportReportOption reportOption)
        {
            // Only forces False when no life coverage is found; an existing True is kept.
            if (!ContientProtectionCategorieAssuranceVie(reportOption.Report.Policy))
            {
                reportOption.Value = bool.FalseString;
            }
        }

        public IEnumerable<Interface.BusinessEntity.IOptionRapport> ObtenirOptionsRapport(Report rapportEF)
        {
            // Display rules run first so the assembled options carry the updated editability and
            // values.
            AppliquerReglesAffichageReportOption(rapportEF);
            var options =
                rapportEF.ReportOptions
                    .Select(x => _assembleurRapport.AssemblerOptionRapport(x))
                    .ToList();
            return options;
        }

        private void AppliquerReglesAffichageReportOption(Report rapportEF)
        {
            // Null means not yet asked, so the participation service is called at most once per
            // pass, on the first rule-7 row, and its answer is reused. It reads PolicyId.Value, so
            // a report without a policy id throws there.
            bool? estPaiementAbregee = null;
            foreach (var reportReportOption in rapportEF.ReportOptions)
            {
                // The cast requires every option on the report to be an IPAReportOptionEx; rule
                // numbers without a case here, including 2, leave the row untouched.
                switch (((IPAReportOptionEx)reportReportOption.ReportOption).RegleAffichage)
                {
                    case RegleAffichageReseau:
                        AppliquerAffichageRegleReseau(reportReportOption);
                        break;
                    case RegleAffichageMaladieGrave:
                        AppliquerRegleAffichageMaladieGrave(reportReportOption);
                        break;
                    case RegleAffichageProjectionGlobale:
                        AppliquerRegleProjectionGlobale(reportReportOption);
                        break;
                    case RegleAffichageDonneesFiscales:
                        AppliquerRegleVisuelleDonneesFiscales(reportReportOption);
                        break;
                    case RegleAffichageVieParticipante:
                        if (estPaiementAbregee == null)
                        {
                            estPaiementAbregee = _serviceParticipation.ObtenirEstPaiementAbrege(new ObtenirParticipationRequete{IdPolice = reportReportOption.Report.PolicyId.Value});
                        }
                        if (estPaiementAbregee.Value)
                        {
                            AppliquerRegleVieParticipante(reportReportOption);
                        }
                        break;
                }
            }
        }

        private void AppliquerAffichageRegleReseau(ReportReportOption reportOption)
        {
            if (Autorisation.AppartientAuReseaux("9", "7"))
            {
                // Editability is set on the option definition reached through the row, not on the
                // row; when the check fails it is left unchanged.
                reportOption.ReportOption.IsEditable = false;
            }
        }

        private void AppliquerRegleAffichageMaladieGrave(ReportReportOption reportReportOption)
        {
            // Same product-code list test as AppliquerRegleMaladieGrave, but across all coverages
            // without a policy id filter; the option becomes editable only when a match exists.
            var existeMaladieGrave = reportReportOption.Report.Policy.Coverages
               .Any(p => _serviceProduitProtection.ObtenirMaladieGraveCoverageProducCode(reportReportOption.Report.Policy.PolicyProductCode).Contains(p.ProductCode));
            if (existeMaladieGrave)
            {
                reportReportOption.ReportOption.IsEditable = true;
            }
            else
            {
                reportReportOption.ReportOption.IsEditable = false;
            }
        }

        private void AppliquerRegleProjectionGlobale(ReportReportOption reportOption)
        {
            // Unlike the public overload, this count includes every option, attached to a parent
            // or not: one coverage plus one unattached option gives 2 and makes the option
            // editable.
            var nbProjections = reportOption.Report.Policy.Coverages.Count(p => p.CoverageType == CoverageType.Coverage || p.CoverageType == CoverageType.CovOption);
            if (nbProjections < 2)
            {
                reportOption.ReportOption.IsEditable = false;
            }
            else
            {
                reportOption.ReportOption.IsEditable = true;
            }
        }

        private void AppliquerRegleVieParticipante(ReportReportOption reportOption)
        {
            // The row's value is reset to the default, discarding whatever was stored.
            reportOption.ReportOption.IsEditable = false;
            reportOption.Value = reportOption.ReportOption.DefaultValue;
        }

        public void AppliquerRegleVisuelleDonneesFiscales(ReportReportOption reportOption)
        {
            // Editable exactly when the policy has a life-category base coverage.
            reportOption.ReportOption.IsEditable = ContientProtectionCategorieAssuranceVie(reportOption.Report.Policy);
        }

        private bool ContientProtectionCategorieAssuranceVie(Policy police)
        {
            var contientAssuranceVie = false;
            // Only base coverages are checked, with one product lookup each, stopping at the first
            // whose lookup succeeds and whose product family is "Life"; failed lookups are
            // skipped, and a policy without coverages gives false.
            foreach (var couverture in police.Coverages.Where(cov => cov.CoverageType == CoverageType.Coverage))
            {
                var produitProtection = _serviceProduitProtection.ObtenirProduit(couverture.ProductCode, false);
                if (produitProtection.EstSucces && produitProtection.Donnees.OLifEExtension.IPACategorie.IPAFamilleProduit == "Life")
                {
                    contientAssuranceVie = true;
                    break;
                }
            }

            return contientAssuranceVie;
        }
    }
}

/*
 * Supports age-related work on an insured: it checks that the insured identifier and birth date
 * are supplied, finds the effective date of the policy covering the insured, and rewrites the
 * insured's tobacco status from the age. Each database method opens and disposes its own context
 * on the IPA schema, so calls share no state.
 */
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.DatabaseContexts;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    public class ClientRefacto : IClientRefacto
    {
        /// <summary>
        /// Highest age still treated as a minor; any age up to and including 17 forces the smoker
        /// status.
        /// </summary>
        private const int AGE_MINEUR = 17;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public IFendeVanDbContextFactory DbContextFactory { get { return _dbContextFactory; } }

        public ClientRefacto(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException("dbContextFactory");
        }

        /// <summary>
        /// Adds one error message for each missing parameter rather than stopping at the first. Two
        /// nulls give two messages, and an empty list means both were supplied.
        /// </summary>
        public List<Message> ValiderParametres(int? assureId, DateTime? dateNaissance)
        {
            List<Message> messages = new List<Message>();

            if (assureId == null)
                messages.Add(new Message { Description = VALVIVIO.IPA.Service.Client.Properties.Resources.journal_0025, Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Erreur });

            if (dateNaissance == null)
                messages.Add(new Message { Description = VALVIVIO.IPA.Service.Client.Properties.Resources.journal_0018, Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Erreur });

            return messages;
        }

        /// <summary>
        /// Date d'établissement de la police
        /// </summary>
        public DateTime ObtenirDateEtablissement(int assureId)
        {
            // Today's date is the fallback when no policy contains the insured or when its
            // effective date is null.
            DateTime dateEtablissement = DateTimeIPA.Today;

            using (var contexteBD = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                var policyEF = contexteBD.Policies.AsNoTracking().FirstOrDefault(policy => policy.Insureds.Any(insured => insured.InsuredId == assureId))?.EffectiveDate;
                if (policyEF.HasValue)
                {
                    dateEtablissement = policyEF.Value;
                }
            }

            return dateEtablissement;
        }

        public void AjusterStatutAssureSelonAge(int assureId, int age)
        {
            using (var contexteBD = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                var insuredEF = contexteBD.Insureds.FirstOrDefault(insured => insured.InsuredId == assureId);
                // An unknown insured is reported with the same resource message as a missing
                // identifier in ValiderParametres.
                if (insuredEF == null)
                {
                    throw new ServiceException(VALVIVIO.IPA.Service.Client.Properties.Resources.journal_0025);
                }

                //Règle d'affaire
                //Si l'assuré fume ou âgé de moins de 18 ans, le statut est fumeur sinon non-fumeur
                var estFumeur = insuredEF.TobaccoUse || (age <= AGE_MINEUR) ? true : false;

                // A non-smoker aged 17 becomes a smoker, while at 18 the stored value is kept, so
                // this step never turns a smoker into a non-smoker.
                insuredEF.TobaccoUse = estFumeur;
                // Each coverage's own tobacco flag is aligned with the insured's; every coverage
                // must be an IPAInsuredCoverageEx for the cast to succeed.
                foreach (var insuredCoverage in insuredEF.InsuredCoverages)
                {
                    var ipaInsuredCoverageEx = (IPAInsuredCoverageEx)insuredCoverage;
                    ipaInsuredCoverageEx.IPA_TobaccoUse = estFumeur;
                }

                contexteBD.SaveChanges();
            }
        }
    }
}

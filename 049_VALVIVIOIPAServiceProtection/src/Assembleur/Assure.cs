/*
 * Converts between the protection service's insured business entity and the platform's
 * insured-coverage entity, in both directions. AssemblerAssure reads a coverage and its
 * participant, and it gets the age from AssemblerAge, which uses the injected date tool. The list
 * overload repeats that work for each coverage. The two ObtenirEntite overloads build a new
 * coverage: one from the business entity, the other from a platform Insured plus the current
 * product's configuration. AjusterAssure copies onto an existing coverage only the properties that
 * an observable entity reports as changed, then recomputes the rating flag.
 */
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using BE = VALVIVIO.IPA.Service.Protection.BusinessEntity;
using DI = VALVIVIO.IPA.Service.Protection.Interface;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Operations;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class Assure: DI.Assembleur.IAssure
    {
        #region Attributs
        /// <summary>
        /// Supplies the product code that ObtenirEntite(Insured) uses to look up the platform
        /// configuration.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Returns the platform configuration whose InsuredConfiguration provides the default
        /// rating values.
        /// </summary>
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IDateTool _dateTool;
        #endregion
        public Assure(IDateTool dateTool, ICurrentInformationService currentInformationService, IConfigurationProduit serviceConfigurationProduit)
        {
            _dateTool = dateTool;
            _currentInformationService = currentInformationService;
            _serviceConfigurationProduit = serviceConfigurationProduit;
        }

        #region Méthodes
        public DI.BusinessEntity.IAssure AssemblerAssure(IPAInsuredCoverageEx insuredCoverageEx, 
            AgeCalculationMethod? ageCalculationMethod, DateTime? dateReference)
        {
            // The participant must be an IPAParticipantEx, because any other runtime type makes
            // this cast throw InvalidCastException. A null Insured fails here, and a null
            // Participant fails on the first property read below.
            IPAParticipantEx participantEx = (IPAParticipantEx)insuredCoverageEx.Insured.Participant;
            // Identity fields come from the participant, while underwriting and rating fields come
            // from the coverage. Age is computed last through the virtual AssemblerAge, so a
            // subclass can change how it is derived.
            DI.BusinessEntity.IAssure assure = new BE.Assure
            {
                Id = insuredCoverageEx.InsuredId,
                TypeAssure = insuredCoverageEx.InsuredType,
                Prenom = participantEx.FirstName,
                Nom = participantEx.LastName,
                Initiale = participantEx.MiddleName,
                Sexe = participantEx.Gender,
                EstPreneur = participantEx.IPA_EstPreneur,
                Classe = Convert.ToInt32(insuredCoverageEx.IPA_UWClass),
                EstFumeur = insuredCoverageEx.IPA_TobaccoUse,
                IPA_InsuredHasRating = insuredCoverageEx.IPA_InsuredHasRating,
                IPA_PermTableRating = insuredCoverageEx.IPA_PermTableRating,
                IPA_TempFlatExtra = insuredCoverageEx.IPA_TempFlatExtra,
                IPA_TempFlatExtraDuration = insuredCoverageEx.IPA_TempFlatExtraDuration,
                DateNaissance = participantEx.DateOfBirth,
                Age = AssemblerAge(insuredCoverageEx, ageCalculationMethod, dateReference)
            };

            return assure;
        }

        /// <summary>
        /// Returns 0 instead of throwing when no calculation method is given or the participant has
        /// no birth date. Otherwise the date tool measures the age from the birth date to the
        /// reference date. Example: a null method with any birth date gives 0.
        /// </summary>
        public virtual int AssemblerAge(IPAInsuredCoverageEx entityInsuredCoverage,
            AgeCalculationMethod? ageCalculationMethod, DateTime? dateReference)
        {
            // Without a reference date, the age is measured at DateTimeIPA.Now, so the same
            // insured can get different ages on different days.
            DateTime dateEffetGratuit = dateReference ?? DateTimeIPA.Now;
            if (ageCalculationMethod != null && entityInsuredCoverage.Insured.Participant.DateOfBirth != null)
                return _dateTool.GetAge(
                    ageCalculationMethod.Value,
                    (DateTime)entityInsuredCoverage.Insured.Participant.DateOfBirth,
                    dateEffetGratuit);
            else
                return 0;
        }

        /// <summary>
        /// Carries over only the identifier, type, class, tobacco use and rating values. Insured is
        /// left unset, so this result cannot go back through AssemblerAssure, which reads
        /// Insured.Participant.
        /// </summary>
        public IPAInsuredCoverageEx ObtenirEntite(DI.BusinessEntity.IAssure assure)
        {
            IPAInsuredCoverageEx entityInsuredCoverage = new IPAInsuredCoverageEx();
            entityInsuredCoverage.InsuredId = assure.Id;
            entityInsuredCoverage.InsuredType = assure.TypeAssure;
            entityInsuredCoverage.IPA_UWClass = assure.Classe;
            entityInsuredCoverage.IPA_TobaccoUse = assure.EstFumeur;
            entityInsuredCoverage.IPA_InsuredHasRating = assure.IPA_InsuredHasRating;
            entityInsuredCoverage.IPA_PermTableRating = assure.IPA_PermTableRating;
            entityInsuredCoverage.IPA_TempFlatExtra = assure.IPA_TempFlatExtra;
            entityInsuredCoverage.IPA_TempFlatExtraDuration = assure.IPA_TempFlatExtraDuration;

            return entityInsuredCoverage;
        }

        public IPAInsuredCoverageEx ObtenirEntite(Insured assure)
        {
            // The rating values are not taken from the insured. Permanent table rating and
            // temporary flat extra come from the current product's platform configuration, which
            // is looked up once per call.
            var config = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(_currentInformationService.GetProductCode()).Donnees.InsuredConfiguration;

            IPAInsuredCoverageEx entityInsuredCoverage = new IPAInsuredCoverageEx();
            entityInsuredCoverage.InsuredId = assure.InsuredId;
            // Keeping the Insured reference lets AssemblerAssure later read the participant from
            // this coverage.
            entityInsuredCoverage.Insured = assure;
            entityInsuredCoverage.InsuredType = assure.InsuredType;
            entityInsuredCoverage.IPA_UWClass = (int)assure.UwClass;
            entityInsuredCoverage.IPA_TobaccoUse = assure.TobaccoUse;
            entityInsuredCoverage.IPA_InsuredHasRating = assure.InsuredHasRating;
            entityInsuredCoverage.IPA_PermTableRating = config.PermTableRating;
            entityInsuredCoverage.IPA_TempFlatExtra = config.TempFlatExtra;
            entityInsuredCoverage.IPA_TempFlatExtraDuration = config.TempFlatExtraDuration;
            return entityInsuredCoverage;
        }

        /// <summary>
        /// Copies only the properties named in the observable's Changements, matched by literal
        /// strings, so renaming a property on the business entity stops its changes from reaching
        /// the coverage. Example: Changements {"Classe"} updates IPA_UWClass and nothing else. A
        /// source that is not IObservable leaves the destination untouched and returns an empty
        /// sequence.
        /// </summary>
        public IEnumerable<string> AjusterAssure(DI.BusinessEntity.IAssure source, IPAInsuredCoverageEx destination)
        {
            if (source is IObservable reponse)
            {
                if (reponse.Changements.Contains("Classe"))
                {
                    destination.IPA_UWClass = source.Classe;
                }

                if (reponse.Changements.Contains("EstFumeur"))
                {
                    destination.IPA_TobaccoUse = source.EstFumeur;
                }

                if (reponse.Changements.Contains("IPA_PermTableRating"))
                {
                    destination.IPA_PermTableRating = source.IPA_PermTableRating;
                }

                if (reponse.Changements.Contains("IPA_TempFlatExtra"))
                {
                    destination.IPA_TempFlatExtra = source.IPA_TempFlatExtra;
                }

                if (reponse.Changements.Contains("IPA_TempFlatExtraDuration"))
                {
                    destination.IPA_TempFlatExtraDuration = source.IPA_TempFlatExtraDuration;

                }

                // Runs after the copies so that it sees the updated values. The source's own
                // IPA_InsuredHasRating is never copied.
                destination.IPA_InsuredHasRating = destination.ObtenirEtatIPA_InsuredHasRating();

                // Returns every reported change name, including names this method does not map.
                return reponse.Changements;
            }
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// The calculation method is not nullable here, so each age is computed whenever the
        /// participant has a birth date. Results keep the input order and are built eagerly into a
        /// list.
        /// </summary>
        public IEnumerable<DI.BusinessEntity.IAssure> AssemblerAssure(IEnumerable<IPAInsuredCoverageEx> insuredCoverages, AgeCalculationMethod ageCalculationMethod,
            DateTime? dateReference)
        {
            List<DI.BusinessEntity.IAssure> listeAssures = new List<DI.BusinessEntity.IAssure>();
            foreach (IPAInsuredCoverageEx insuredCoverageEx in insuredCoverages)
            {
                listeAssures.Add(AssemblerAssure(insuredCoverageEx, ageCalculationMethod, dateReference));
            }
            return listeAssures;
        }
        #endregion
    }
}

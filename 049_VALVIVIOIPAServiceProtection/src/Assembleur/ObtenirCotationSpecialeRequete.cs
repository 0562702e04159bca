/*
 * Turns stored coverage records into a flat list of special-quote responses. The list method walks
 * main coverages in input order and numbers them from 1. After each one it adds that coverage's
 * options and their sub-options, all carrying the parent's number. Coverage options and child
 * coverage options follow at the end with no number. The single-record method copies pricing,
 * equivalence and product fields into the response, asks the product service for the family of
 * main coverages, and chooses which insured names fill which list.
 */
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using FendeVan.Clients.Quanedor.Core.Models;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using Gender = FendeVan.Clients.Quanedor.Core.Types.Enums.Gender;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    internal class ObtenirCotationSpecialeRequete : IObtenirCotationSpecialeRequete
    {
        /// <summary>
        /// Used only to look up the product family of main coverages.
        /// </summary>
        private readonly IProduitProtection _serviceProduitProtection;


        public ObtenirCotationSpecialeRequete(IProduitProtection serviceProduitProtection)
        {
            _serviceProduitProtection = serviceProduitProtection;
        }


        public IEnumerable<ObtenirCotationSpecialeReponse> AssemblerCotationsSpeciale(IEnumerable<IPACoverageEx> couverturesBD, Dictionary<int, IEnumerable<CovOptionProduct>> covOptionProductsParProtection, bool estCPP)
        {
            // Incremented before each main coverage is added, so the first one gets 1; its options
            // and sub-options reuse that value.
            var index = 0;

            var resultat = new List<ObtenirCotationSpecialeReponse>();

            foreach (var couverture in couverturesBD.Where(x => x.CoverageType == CoverageType.Coverage))
            {
                index++;
                // The dictionary indexer throws KeyNotFoundException if a main coverage's id has
                // no entry. Only main coverages receive child product codes.
                resultat.Add(AssemblerCotationSpeciale(couverture, estCPP, index, covOptionProductsParProtection[couverture.CoverageId]));

                // Ajouter les options
                foreach (var option in couverturesBD.Where(x => x.CoverageType == CoverageType.Option && x.ParentCoverageId == couverture.CoverageId))
                {
                    resultat.Add(AssemblerCotationSpeciale(option, estCPP, index));

                    // Matches sub-options by the option's id, so exactly two levels below a main
                    // coverage are gathered.
                    foreach (var optionOption in couverturesBD.Where(x => x.CoverageType == CoverageType.SousOption && x.ParentCoverageId == option.CoverageId))
                    {
                        resultat.Add(AssemblerCotationSpeciale(optionOption, estCPP, index));
                    }
                }
            }

            // Added after every main coverage group, in input order, with a null index.
            foreach (var autreProtection in couverturesBD.Where(x => x.CoverageType == CoverageType.CovOption || x.CoverageType == CoverageType.ChildCovOption))
            {
                resultat.Add(AssemblerCotationSpeciale(autreProtection, estCPP, null));
            }

            return resultat;
        }


        public ObtenirCotationSpecialeReponse AssemblerCotationSpeciale(IPACoverageEx couvertureBD, bool estCPP, int? indexProtection = null, IEnumerable<CovOptionProduct> covOptionProducts = null)
        {
            // Computed once and placed in either the children list or the insured list, depending
            // on coverage type.
            var nomsAssures = couvertureBD.InsuredCoverages.Select(x => ((IPAParticipantEx)x.Insured.Participant).NomComplet).ToList();

            // Montant takes the first case transaction's amount, or 0 when there is none.
            // Shortname is filled only for special quotes, and the sex is converted only when it
            // is non-blank. First() on InsuredCoverages throws InvalidOperationException if the
            // coverage has no insured.
            var reponse = new ObtenirCotationSpecialeReponse
            {
                IndexProtection = indexProtection,

                EstCotationSpeciale = couvertureBD.EstCotationSpeciale,
                Montant = couvertureBD.CaseTransactions.FirstOrDefault()?.Amount ?? 0.0m,
                PourcentageAjustementPrime = couvertureBD.PourcentageAjustementPrime,
                DureeAjustementPrime = couvertureBD.DureeAjustementPrime,
                PourcentageAjustementCommission = couvertureBD.PoucentageAjustementCommission,

                DateTarification = couvertureBD.IPA_DateTarification,
                SexeEquivalent = !string.IsNullOrWhiteSpace(couvertureBD.SexeEquivalent) ? Transcodeur.ConvertirGenre(couvertureBD.SexeEquivalent) : (Gender?)null,
                AgeEquivalent = couvertureBD.AgeEquivalent,
                StatutEquivalent = couvertureBD.StatutEquivalent,

                ProduitSelectionne = couvertureBD.ProductCode,
                Shortname = couvertureBD.EstCotationSpeciale ? couvertureBD.ShortName : null,
                TypeProtection = couvertureBD.CoverageType,

                ProductCodeProtectionsEnfant = covOptionProducts?.Select(x => x.ProductCode).ToList() ?? Enumerable.Empty<CoverageProductCode>(),
                ProtectionId = couvertureBD.CoverageId,
                ProtectionSelectionnee = couvertureBD.CoverageLivesType,
                ProductCode = couvertureBD.ProductCode,

                EstCPP = estCPP,
                ProtectionParentId = couvertureBD.ParentCoverageId,
                TypePremierAssure = couvertureBD.InsuredCoverages.First().InsuredType,

                CodeProduitSupplementaire = couvertureBD.CodeProduitSupplementaire
            };

            if (couvertureBD.CoverageType == CoverageType.Coverage)
            {
                // The family lookup passes the policy's special-quote flag, not the coverage's own
                // flag, and casts Policy to IPAPolicyEx.
                reponse.FamilleSelectionnee = _serviceProduitProtection.ObtenirFamille(
                    couvertureBD.ProductCode,
                    ((IPAPolicyEx)couvertureBD.Policy).EstCotationSpeciale).Donnees;
            }

            // For a child coverage option, its own insured are the children. The insured list is
            // then read from the parent coverage, so ParentCoverage must be loaded.
            if (couvertureBD.CoverageType == CoverageType.ChildCovOption)
            {
                reponse.ListeNomPrenomEnfants = nomsAssures;
                reponse.ListeNomPrenomAssures = couvertureBD.ParentCoverage.InsuredCoverages.Select(x => ((IPAParticipantEx)x.Insured.Participant).NomComplet).ToList();
            }
            else
            {
                reponse.ListeNomPrenomAssures = nomsAssures;
            }

            return reponse;
        }
    }
}

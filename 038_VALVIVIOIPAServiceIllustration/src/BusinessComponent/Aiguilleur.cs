using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    /// <summary>
    /// Decides whether an application qualifies for the simplified path; each check returns true
    /// when the application passes that rule.
    /// </summary>
    public class Aiguilleur : IAiguilleur
    {
        private readonly IDateTool _dateTool;
        private readonly IProduitProtection _serviceProduitProtection;

        /// <summary>
        /// With this constructor both dependencies stay null, so only EstSimplifiee,
        /// EstPlateFormeAcceptee, ContientAucunPreneurEntreprise and EstCodesProduitAcceptees can
        /// run.
        /// </summary>
        public Aiguilleur() { }

        public Aiguilleur(IProduitProtection serviceProduitProtection, IDateTool dateTool)
        {
            _serviceProduitProtection = serviceProduitProtection;
            _dateTool = dateTool;
        }

        /// <summary>
        /// Est-ce que la demande dsign est simplifiée
        /// La demande est simplifiée à la condition que toutes les questions soient simplifiées
        /// </summary>
        /// <param name="xmlDsignP"></param>
        /// <returns>bool</returns>
        public virtual bool EstSimplifiee(XmlDocument xmlDsignP)
        {
            // Only proofs at this exact path are read; a document without them yields an empty
            // list and therefore counts as simplified.
            XmlNodeList xnlPreuves = xmlDsignP.SelectNodes("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/OLifEExtension/PreuvesAssurabilite/Preuves");
            return EstSimplifiee(xnlPreuves);
        }

        /// <summary>
        /// Est-ce que la demande dsign est simplifiée
        /// La demande est simplifiée à la condition que toutes les questions soient simplifiées
        /// </summary>
        /// <param name="xnlPreuves"></param>
        /// <returns>bool</returns>
        public bool EstSimplifiee(XmlNodeList xnlPreuves)
        {
            // An empty list returns true: with no proofs, nothing blocks the simplified path.
            foreach (XmlNode preuve in xnlPreuves)
            {
                // The comparison is exact and case-sensitive, accent included; a proof whose value
                // differs in any character stops the simplified path.
                if (preuve.Attributes?["TypeAssurabilite"]?.Value != "Simplifiée")
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Détermine si une plateforme est valide ou non.
        /// </summary>
        /// <param name="plateforme">Plateforme.</param>
        /// <param name="plateformesAcceptees">Plateformes Acceptees.</param>
        public virtual bool EstPlateFormeAcceptee(string plateforme, List<string> plateformesAcceptees)
        {
            return plateformesAcceptees.Contains(plateforme);
        }

        /// <summary>
        /// Détermine si la liste des entreprises contient des preneurs
        /// </summary>
        /// <param name="listeEntreprise">Liste d'entreprise.</param>
        /// <returns>
        /// Boolean
        /// </returns>
        public virtual bool ContientAucunPreneurEntreprise(ICollection<IPAEntreprise> listeEntreprise)
        {
            // True when no company is a policyholder, including for an empty list.
            return !listeEntreprise.Any(entreprise => entreprise.IPA_EstPreneur);
        }

        /// <summary>
        /// Détermine si les assurés contiennent des mineurs
        /// </summary>
        /// <param name="insuredCoverages">Liste des assurés</param>
        /// <param name="policyIssueDate">Date d'émission de la police</param>
        /// <returns>
        /// Boolean
        /// </returns>
        public virtual bool ContientAucunAssureMineur(List<IPAInsuredCoverageEx> insuredCoverages, DateTime policyIssueDate)
        {
            foreach (var insuredCoverage in insuredCoverages)
            {
                // Age is computed from the birth date to the policy issue date when one is
                // present; otherwise the stored age is used, and Age.Value throws if that is also
                // absent.
                var age = (insuredCoverage.Insured.Participant.HasDateOfBirth && insuredCoverage.Insured.Participant.DateOfBirth != null) ? _dateTool.GetAge(AgeCalculationMethod.BirthDayToPolicyDate, (DateTime)insuredCoverage.Insured.Participant.DateOfBirth, policyIssueDate) : insuredCoverage.Insured.Participant.Age.Value;
                // The first insured under 18 ends the check with false; exactly 18 passes.
                if (age < 18) { return false; }

            }
            return true;
        }

        public virtual bool ContientUniquementGarantieAcceptee(List<IPACoverageEx> couvertures, List<string> productCodesAcceptes)
        {
            // Codes are compared as the enum's integer text, so the accepted list must hold
            // numbers such as "12", not enum names.
            var codes = couvertures.Select(x => ((int)x.ProductCode).ToString()).Distinct().ToList();
            return EstCodesProduitAcceptees(codes, productCodesAcceptes);
        }

        public virtual bool ContientUniquementCouverturePrincipaleAcceptee(List<IPACoverageEx> couvertures, List<string> famillesAcceptees)
        {
            var famillesCouvertures = ObtenirFamillesCouverturesPrincipales(couvertures);
            return EstCodesProduitAcceptees(famillesCouvertures, famillesAcceptees);
        }

        public List<string> ObtenirFamillesCouverturesPrincipales(List<IPACoverageEx> couvertures)
        {
            var famillesCouvertures = new List<string>();
            foreach (var couverture in couvertures)
            {
                // A coverage whose family lookup fails is left out of the result, so it can never
                // cause a rejection.
                var famille = _serviceProduitProtection.ObtenirFamille(couverture.ProductCode, couverture.EstCotationSpeciale);
                if (famille.EstSucces)
                {
                    // The family is turned into its integer text and added once, giving a distinct
                    // list in first-seen order.
                    var familleEnCharChaine = ((int)famille.Donnees).ToString();

                    if (!famillesCouvertures.Contains(familleEnCharChaine))
                    {
                        famillesCouvertures.Add(familleEnCharChaine);
                    }
                }
            }
            return famillesCouvertures;
        }

        public bool EstCodesProduitAcceptees(List<string> codesDesCouvertures, List<string> codesAcceptees)
        {
            var reponse = true;
            foreach (var familleCouverture in codesDesCouvertures)
            {
                // Every coverage code must appear in the accepted list; an empty code list returns
                // true, and an empty accepted list rejects any code.
                if (codesAcceptees.All(x => x != familleCouverture)) { reponse = false; }
            }
            return reponse;
        }
    }
}

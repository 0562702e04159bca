/*
 * Declares boolean checks on a policy's data. They test whether proof XML is simplified, whether
 * any policyholder is a company, and whether any insured person is a minor as of an issue date.
 * Others test whether product codes, main-coverage families, guarantees and the platform fall
 * within accepted lists, and one member lists the main-coverage families.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using System;
using System.Collections.Generic;
using System.Xml;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IAiguilleur
    {
        /// <summary>
        /// There are two overloads: one inspects a whole XML document and the other a node list of
        /// proofs that has already been selected, so callers holding either form can run the test.
        /// </summary>
        bool EstSimplifiee(XmlDocument xmlDsignP);
        bool EstSimplifiee(XmlNodeList xnlPreuves);
        bool ContientAucunPreneurEntreprise(ICollection<IPAEntreprise> listeEntreprise);
        bool ContientAucunAssureMineur(List<IPAInsuredCoverageEx> insuredCoverages, DateTime policyIssueDate);
        bool EstCodesProduitAcceptees(List<string> codesDesCouvertures, List<string> codesAcceptees);
        bool ContientUniquementCouverturePrincipaleAcceptee(List<IPACoverageEx> policyId, List<string> famillesAcceptees);
        bool ContientUniquementGarantieAcceptee(List<IPACoverageEx> couvertures, List<string> productCodesAcceptes);
        List<string> ObtenirFamillesCouverturesPrincipales(List<IPACoverageEx> couvertures);
        bool EstPlateFormeAcceptee(string plateforme, List<String> list);
    }
}

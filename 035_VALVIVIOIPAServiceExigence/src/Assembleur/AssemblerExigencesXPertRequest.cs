/*
 * Converts an IPA requirements request into the rules service's request in two parallel forms. The
 * Local methods fill the contract Request types with Lists for the in-process service. The other
 * methods fill the TPP42 proxy types with arrays for the remote client. In each form, the request
 * method copies four header fields and calls its own assurés method, which calls its own
 * couvertures method for each insured. The two forms never share code, so any mapping change must
 * be made in both.
 */
#region

using System.Collections.Generic;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;
using TPP42;

#endregion

namespace VALVIVIO.IPA.Service.Exigence.Assembleur
{
    /// <summary>
    /// classe assembleur d'assemble la requete XPert pour le service TPP
    /// </summary>
    public class AssemblerExigencesXPertRequest
    {

        /// <summary>
        /// assemble la requete recue en IPA pour la requete attendue par TPP
        /// </summary>
        /// <param name="requestIPA">Request IPA</param>
        /// <returns></returns>
        public VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.ObtenirReglesExigencesRequest AssemblerRequestLocal(IExigencesRequest requestIPA)
        {
            // The full name is needed because TPP42 is imported and also has an
            // ObtenirReglesExigencesRequest, which the short name would resolve to.
            VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.ObtenirReglesExigencesRequest result = new VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.ObtenirReglesExigencesRequest();
            result.Systeme = requestIPA.CodeSysteme;
            result.LigneAffaire = requestIPA.LigneAffaire;
            result.Reseau = requestIPA.ReseauDistribution;
            result.TypePreneur = requestIPA.TypePreneur;
            // ListeInfoAssureXPert must not be null, because the foreach in AssemblerAssuresLocal
            // would throw a NullReferenceException.
            result.Assures = AssemblerAssuresLocal(requestIPA.ListeInfoAssureXPert);

            return result;
        }

        /// <summary>
        /// Same header mapping as AssemblerRequestLocal, but it builds the TPP42 proxy request that
        /// ServiceTPP sends to the remote client.
        /// </summary>
        public ObtenirReglesExigencesRequest AssemblerRequest(IExigencesRequest requestIPA)
        {
            ObtenirReglesExigencesRequest result = new ObtenirReglesExigencesRequest();
            result.Systeme = requestIPA.CodeSysteme;
            result.LigneAffaire = requestIPA.LigneAffaire;
            result.Reseau = requestIPA.ReseauDistribution;
            result.TypePreneur = requestIPA.TypePreneur;
            // AssemblerAssures sizes its array from the list's Count, so a null list throws here
            // as well.
            result.Assures = AssemblerAssures(requestIPA.ListeInfoAssureXPert);

            return result;
        }
        /// <summary>
        /// assemble les assurés XPert recus pour l'IPA 
        /// </summary>
        /// <param name="listeInfoAssureXPert">liste des request assuré recue par IPA</param>
        /// <returns>assurés requis par TPP</returns>
        public List<VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.InfoCouvertureAssure> AssemblerAssuresLocal(List<IInfoAssureXPert> listeInfoAssureXPert)
        {
            // The list starts empty, so an empty input gives an empty list rather than null.
            List<VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.InfoCouvertureAssure> assures = new List<VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.InfoCouvertureAssure>();

            //ajoute un élément à la liste 
            foreach (IInfoAssureXPert assure in listeInfoAssureXPert)
            {
                // Each insured becomes one entry, in input order, and its ListeCouvertureXPert,
                // which must not be null, goes through AssemblerCouverturesLocal.
                assures.Add(new VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.InfoCouvertureAssure()
                {
                    Age = assure.AgeAssuree,
                    Identifiant = assure.IdentifiantAssure,
                    Couvertures = AssemblerCouverturesLocal(assure.ListeCouvertureXPert)
                });
            }

            return assures;
        }
        /// <summary>
        /// Array form of AssemblerAssuresLocal: for example, 3 insured give an array of length 3,
        /// with slot 0 holding the first, and the loop fills every slot.
        /// </summary>
        public InfoCouvertureAssure[] AssemblerAssures(List<IInfoAssureXPert> listeInfoAssureXPert)
        {
            InfoCouvertureAssure[] assures = new InfoCouvertureAssure[listeInfoAssureXPert.Count];
            for (int i = 0; i < listeInfoAssureXPert.Count; i++)
            {
                assures[i] = new InfoCouvertureAssure()
                {
                    Age = listeInfoAssureXPert[i].AgeAssuree,
                    Identifiant = listeInfoAssureXPert[i].IdentifiantAssure,
                    Couvertures = AssemblerCouvertures(listeInfoAssureXPert[i].ListeCouvertureXPert)
                };
            }

            return assures;
        }
        /// <summary>
        /// assemble les couvertures XPert recus pour l'IPA 
        /// </summary>
        /// <param name="listeCouvertureXPert">liste des couvertures recus par le service IPA</param>
        /// <returns>couvertures requis par TPP</returns>
        public Couverture[] AssemblerCouvertures(List<ICouvertureXPert> listeCouvertureXPert)
        {
            // The array length comes from the input count, so every slot is filled and none stays
            // null; an empty list gives a zero-length array.
            Couverture[] result = new Couverture[listeCouvertureXPert.Count];
            for (int i = 0; i < listeCouvertureXPert.Count; i++)
            {
                // The field names differ on each side: IndicateurPreferentiel goes to IndTauxPref,
                // MontantCouvertureEquivalent to Montant, CodePlan to Plan and CategorieProtection
                // to TypeProtection, while TypeDemande keeps its name.
                result[i] = new Couverture()
               {
                   IndTauxPref = listeCouvertureXPert[i].IndicateurPreferentiel,
                   Montant = listeCouvertureXPert[i].MontantCouvertureEquivalent,
                   Plan = listeCouvertureXPert[i].CodePlan,
                   TypeDemande = listeCouvertureXPert[i].TypeDemande,
                   TypeProtection = listeCouvertureXPert[i].CategorieProtection
               };
            }

            return result;
        }

        /// <summary>
        /// assemble les couvertures XPert recus pour l'IPA 
        /// </summary>
        /// <param name="listeCouvertureXPert">liste des couvertures recus par le service IPA</param>
        /// <returns>couvertures requis par TPP</returns>
        public List<VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.Couverture> AssemblerCouverturesLocal(List<ICouvertureXPert> listeCouvertureXPert)
        {
            // List form of AssemblerCouvertures with the same five field pairs, which must be kept
            // in step with it.
            List<VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.Couverture> result = new List<VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.Couverture>();
            foreach (ICouvertureXPert couverture in listeCouvertureXPert)
            {
                // One entry is added per coverage, in input order, with no filtering or merging.
                result.Add(new VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request.Couverture()
                {
                    IndTauxPref = couverture.IndicateurPreferentiel,
                    Montant = couverture.MontantCouvertureEquivalent,
                    Plan = couverture.CodePlan,
                    TypeDemande = couverture.TypeDemande,
                    TypeProtection = couverture.CategorieProtection
                });
            }

            return result;
        }

    }
}

/*
 * Runs the equivalent-age calculation for an illustration by calling the business component's
 * steps in order and packaging the result. A single insured is returned as is, and a group that
 * fails the size, age or product checks gets message code 0001 and no age. Otherwise the adjusted
 * ages are sorted and combined pairwise into one final age, which is then bounded and reported as
 * a male non-smoker. The adjusted list, including combined ages written into it, is left on the
 * illustration passed in.
 */
using System.Linq;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Garantie.BusinessWorkflow
{
    using VALVIVIO.IPA.Service.Garantie.Entities;  // inside: VALVIVIO.IPA.Service.Illustration (a namespace) would hide Entities.Illustration
    public class AgeEquivalent : IAgeEquivalent
    {
        #region Attributs privés

        /// <summary>
        /// Business-component steps, held through the interface but always built as the concrete
        /// class by the constructor.
        /// </summary>
        private VALVIVIO.IPA.Service.Garantie.BusinessComponent.IAgeEquivalent _ageEquivalent;

        #endregion Attributs privés

        #region Constructeur

        public AgeEquivalent()
        {
            _ageEquivalent = new VALVIVIO.IPA.Service.Garantie.BusinessComponent.AgeEquivalent();
        }

        #endregion Constructeur

        #region Méthodes publiques

        public AssureEquivalent ObtenirAgeEquivalent(Illustration infosIllustration)
        {
            AssureEquivalent ageEquivalent = new AssureEquivalent();

            // traitementTermine ends the pairing loop. poursuivreTraitementAgeEquiv stays true
            // only when a group passes every check.
            bool traitementTermine = false;
            bool poursuivreTraitementAgeEquiv = true;
            // Index of the next insured to combine with the running result kept at position 0.
            int compteur = 1;
            int ageEquivalentIntermediaire;
            int ajustementAgeEquivalentFinal;
            int ageEquivalentFinal = 0;

            //On valide s'il n'y qu'un assuré dans la liste
            if (!_ageEquivalent.TraiterProtectIndiv(infosIllustration.ListeAssure))
            {
                // The group passed the size and age check, but still needs an admissible plan
                // code.
                if (!_ageEquivalent.ValiderMaxAssureDepasse(infosIllustration.ListeAssure, infosIllustration.TypeProtection))
                {
                    if (!_ageEquivalent.EstProduitAdmissible(infosIllustration.CodePlanProtection))
                    {
                        poursuivreTraitementAgeEquiv = false;
                        ageEquivalent.codeMessage = "0001";                        
                    }                    
                }
                else
                {
                    poursuivreTraitementAgeEquiv = false;
                    ageEquivalent.codeMessage = "0001";
                }
            }
            else
            {
                // A single insured's own age, sex and smoker status are returned unchanged, and no
                // adjustment is done.
                ageEquivalent.Age = infosIllustration.ListeAssure[0].Age;
                ageEquivalent.Sexe = infosIllustration.ListeAssure[0].Sexe;
                ageEquivalent.StatutFumeur = infosIllustration.ListeAssure[0].StatutFumeur;
                poursuivreTraitementAgeEquiv = false;
            }

            if (poursuivreTraitementAgeEquiv)
            {
                // Only the three protection types accepted by ValiderMaxAssureDepasse reach here,
                // with at most five insured for JointFirstToDie and at most two otherwise.
                infosIllustration.ListeAssureAjuste = _ageEquivalent.AjusterInfosAssure(infosIllustration.ListeAssure, infosIllustration.TypeProtection);

                //Du plus jeune au plus vieil
                infosIllustration.ListeAssureAjuste = infosIllustration.ListeAssureAjuste.OrderBy(o => o.AgeAjustee).ToList();

                while (!traitementTermine)
                {
                    AssureAjuste plusJeune;
                    AssureAjuste plusVieux;

                    // Both ages must be compared because, after a JointFirstToDie round, position
                    // 0 holds a combined age that can exceed the next insured's adjusted age.
                    if (infosIllustration.ListeAssureAjuste[0].AgeAjustee > infosIllustration.ListeAssureAjuste[compteur].AgeAjustee)
                    {
                        plusJeune = infosIllustration.ListeAssureAjuste[compteur];
                        plusVieux = infosIllustration.ListeAssureAjuste[0];
                    }
                    else
                    {
                        plusJeune = infosIllustration.ListeAssureAjuste[0];
                        plusVieux = infosIllustration.ListeAssureAjuste[compteur];
                    }

                    //Étape 6 : Calculer l’âge équivalent intermédiaire
                    ageEquivalentIntermediaire = _ageEquivalent.CalculerAgeEquivalentIntermediaire(plusJeune, plusVieux, infosIllustration.TypeProtection);
                    
                    //Étape 7 : Obtenir la valeur d’ajustement de l’âge équivalent final sur la tableECI
                    ajustementAgeEquivalentFinal = _ageEquivalent.ObtenirValeurAjustementAgeEquivFinal(plusJeune, plusVieux, infosIllustration.TypeProtection);

                    //Étape 8 : Calculer l’âge équivalent final
                    ageEquivalentFinal = _ageEquivalent.CalculAgeEquivalentFinal(ageEquivalentIntermediaire, ajustementAgeEquivalentFinal);

                    //Vérifier le type de protection :                    
                    if (infosIllustration.TypeProtection == CoverageLivesType.JointFirstToDie)
                    {
                        compteur++;

                        //Vérifier si le compteur n'a pas dépassé le nb d'assuré dans la liste:
                        if (compteur <= infosIllustration.ListeAssureAjuste.Count - 1)
                        {
                            // Folds the result into position 0 so the next round pairs it with the
                            // next insured. With sorted adjusted ages 30, 40 and 50, round one
                            // combines 30 and 40 into some F, round two combines F with 50, and
                            // that second result is final.
                            infosIllustration.ListeAssureAjuste[0].AgeAjustee = ageEquivalentFinal;
                        }
                        else
                        {
                            traitementTermine = true;
                        }
                    }
                    else
                    {
                        //Il ne reste pas de temps de livraison pour le DDSE, donc on retourne la valeur dans AgeEquivalent.Age                               
                        traitementTermine = true;
                    }

                }

                //Étape 9 : Ajuster l’âge équivalent final selon les ages minimums et maximums.
                ageEquivalent.Age = _ageEquivalent.AjusterAgeEquivalentFinal(infosIllustration.TypeProtection, infosIllustration.NomProduit, ageEquivalentFinal);                

                // The combined result is always given as a male non-smoker, whatever the members'
                // sexes and smoker statuses.
                ageEquivalent.Sexe = Types.Enums.Sexe.Homme;
                ageEquivalent.StatutFumeur = false;
            }

            return ageEquivalent;
        }

        #endregion Méthodes publiques
    }
}

/*
 * Finds an insured person's monthly premium rates for a coverage, with the discount and, when the
 * table provides them, without it. ObtenirTaux builds the query from the current coverage and the
 * whole set of coverages and lets the inherited ElementsVariationsPresent act on it. For a
 * coverage whose IndicateurOptionObligatoire is 0, it then calls MettreAJourRetourTaux. That
 * method resolves a data-access object from CalculFactory, reads the rate rows and hands them to
 * RemplirObjectTauxAvecRetour. Subclasses can change the detail type, the rate type and
 * ConcerverProduitBase through the virtual members.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using System;
using System.Collections.Generic;
using System.Data;
using AL = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using CPT = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDePrimeAssure : VarieParEVs, ITauxDePrimeAssure
    {
        private readonly CalculFactory _factory;

        public TauxDePrimeAssure()
        {
            _factory = new CalculFactory();
        }

        /// <summary>
        /// Detail type CA is the default; overriding it lets a subclass query another detail type
        /// through the same flow.
        /// </summary>
        protected virtual string ObtenirTypeDetailVariationProduit()
        {
            return "CA";
        }

        protected virtual string ObtenirTypeDeTaux()
        {
            return "COI";
        }

        /// <summary>
        /// retourne le taux de prime mensuel de l'asuure ( non tarifé ) avec ou sans rabais selon l'IndicateurRMCPotentielVerifie defini dans le retour 
        /// </summary>
       
        public virtual DTO.IRetourTauxRMC ObtenirTaux(int plateformeProduit, DTO.IDonneesCouvertures donneesCouvs, DTO.IDonneesCouverture donneesCouvCourante, DTO.IAssure assure)
        {
            // The discount indicator starts as the coverage's IndicateurRMCPotentiel;
            // RemplirObjectTauxAvecRetour may later set it to false.
            DTO.IRetourTauxRMC retour = new VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.RetourTauxRMC { IndicateurRMCPotentielVerifie = donneesCouvCourante.IndicateurRMCPotentiel };

            ENV.ElementsVariationsBd elementsVariations = new ENV.ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = ObtenirTypeDetailVariationProduit(),
                TypeDeTaux = ObtenirTypeDeTaux(),
                Age = assure.Age,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                MontantCouverture = donneesCouvCourante.MontantAssurance,
                IndicateurOptionObligatoire = donneesCouvCourante.IndicateurOptionObligatoire,
                ProvincePreneur = donneesCouvs.ProvincePreneur,
                RabaisCouple = donneesCouvCourante.RabaisCouple,
                CodeNbreEnfants = donneesCouvs.CodeNbreEnfants,
            };
            
            // The RMC indicator goes into the query only on platforms other than Individuelle; on
            // Individuelle the query keeps its default value.
            if (donneesCouvs.PlateformeProduit != CPT.PlateformeProduit.Individuelle)
            {
                elementsVariations.IndicateurRMCPotentiel = donneesCouvCourante.IndicateurRMCPotentiel;
            }

            ElementsVariationsPresent(elementsVariations, donneesCouvCourante, assure);

            //Seulement si la couverture de base n'est pas optionnelle
            if (elementsVariations.IndicateurOptionObligatoire == 0) //false
            {
                // When IndicateurOptionObligatoire is anything but 0, no lookup happens and retour
                // comes back with no rates added.
                MettreAJourRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariations, retour);
            }

            return retour;
        }

        /// <summary>
        /// ObtenirTaux and subclasses share this method. It updates the query, looks up the rows
        /// and fills retour. Whenever no distinct undiscounted rates were found, it ends with
        /// TauxSansRabais pointing at the Taux list.
        /// </summary>
        protected void MettreAJourRetourTaux(int plateformeProduit, DTO.IDonneesCouverture donneesCouvCourante, ENV.ElementsVariationsBd elementsVariations, DTO.IRetourTauxRMC retour)
        {
            ActualiseElementsVariationsRequete(plateformeProduit, donneesCouvCourante, elementsVariations);

            // Unlike the commission lookup, the detail type also takes part in choosing the
            // data-access object here.
            DataTable taux = _factory.Resolve<AL.ITauxBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit).ObtenirTauxDurees(elementsVariations);
            RemplirObjectTauxAvecRetour(taux, retour);

            if (retour.TauxSansRabais.Count == 0)
            {
                // This assigns the same list reference, not a copy, so anything later added to
                // either list shows in both.
                retour.TauxSansRabais = retour.Taux;
            }
        }

        /// <summary>
        /// Remplir la taux avec rabais dans la varibale <paramref name="retour"/>.Taux.
        /// Et Remplir les taux sans rabais dans la varibale <paramref name="retour"/>.TauxSansRabais si la founction IndicateurRMCPotentielVerifie est a true
        /// </summary>
        private void RemplirObjectTauxAvecRetour(DataTable taux, DTO.IRetourTauxRMC retour)
        {
            // A null table, zero rows or more than two rows leave retour untouched. Row 0 feeds
            // Taux; the optional row 1 feeds TauxSansRabais.
            if (taux != null)
            {
                if (taux.Rows.Count == 1 || taux.Rows.Count == 2)
                {
                    object[] arrTabTaux = taux.Rows[0].ItemArray;
                    object[] arrTabTauxSansRabais = null;

                    if (taux.Rows.Count == 1)
                    {
                        // A single row means there are no separate undiscounted rates, so the
                        // indicator is cleared and the loop reads row 0 only.
                        retour.IndicateurRMCPotentielVerifie = false;
                    }
                    else if (taux.Rows.Count == 2)
                    {
                        arrTabTauxSansRabais = taux.Rows[1].ItemArray;
                    }

                    int arrLength = arrTabTaux.GetLength(0);

                    Boolean IsValeurTauxDif = false;

                    List<decimal> listTauxSansRabais = new List<decimal>();

                    for (int iCompteur = 0; iCompteur < arrLength; iCompteur++)
                    {
                        retour.Taux.Add(Convert.ToDecimal(arrTabTaux[iCompteur]));

                        // The indicator is cleared above when there is one row, so
                        // arrTabTauxSansRabais is non-null whenever this branch runs.
                        if (retour.IndicateurRMCPotentielVerifie)
                        {
                            listTauxSansRabais.Add(Convert.ToDecimal(arrTabTauxSansRabais[iCompteur]));

                            // Flags any column that differs. For example, rows {0.50, 0.60} and
                            // {0.55, 0.60} differ at index 0, so TauxSansRabais becomes {0.55,
                            // 0.60} and the indicator stays true.
                            if (Convert.ToDecimal(arrTabTaux[iCompteur]) != Convert.ToDecimal(arrTabTauxSansRabais[iCompteur]))
                            {
                                IsValeurTauxDif = true;
                            }
                        }
                    }

                    // Identical rows, or a second row ignored because the indicator was false,
                    // reset TauxSansRabais to a new empty list and clear the indicator.
                    // MettreAJourRetourTaux then points TauxSansRabais at Taux.
                    if (!IsValeurTauxDif)
                    {
                        retour.IndicateurRMCPotentielVerifie = false;
                        retour.TauxSansRabais = new List<decimal>();
                    }
                    else
                    {
                        retour.TauxSansRabais.AddRange(listTauxSansRabais);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the current product code and version into the base fields. Callers run it before
        /// overwriting CodeProduit and VersionProduit so the base product is kept.
        /// </summary>
        protected virtual void ConcerverProduitBase(ENV.ElementsVariationsBd elementsVariations)
        {
            elementsVariations.CodeProduitBase = elementsVariations.CodeProduit;
            elementsVariations.VersionProduitBase = elementsVariations.VersionProduit;
        }
    }
}

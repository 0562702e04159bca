/*
 * Answers twelve rate interfaces without any data lookup; every method builds its result from a
 * fresh 121-entry list from ListeTaux. Most return zeros, but the two premium-adjustment
 * interfaces return 10000000 in every slot. Results wrapped in RetourTauxRMC always report
 * IndicateurRMCPotentielVerifie as false. One public method can answer several of the listed
 * interfaces that share its signature, while same-named methods whose signatures collide are
 * implemented explicitly and are reachable only through their interface.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxZero : ITauxDePrimeAssure,
                            ITauxDeSurprimeAllegeAssure,
                            ITauxDePrimeUniqueNetteAssure,
                            ITauxDeValeurRachatAssure,
                            ITauxQXAssure,
                            ITauxDividende,
                            ITauxDeValeurRachatBAL,
                            ITauxDividendeBAL,
                            ITauxCoutBAL,
                            ITauxCoutT1,
                            ITauxAjustementDePrimeAssure,
                            ITauxAjustementDePrimeAssureSansRabais
    {
        /// <summary>
        /// Explicit so that ITauxDePrimeAssure, ITauxAjustementDePrimeAssure and
        /// ITauxAjustementDePrimeAssureSansRabais can each have their own ObtenirTaux with the same
        /// parameters.
        /// </summary>
        IRetourTauxRMC ITauxDePrimeAssure.ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return new RetourTauxRMC
            {
                Taux = ListeTaux(),
                IndicateurRMCPotentielVerifie = false
            };
        }

        List<decimal> ITauxDeSurprimeAllegeAssure.ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return ListeTaux();
        }

        /// <summary>
        /// Public, so it answers every listed interface that declares this signature, such as
        /// ITauxDeValeurRachatAssure and ITauxQXAssure.
        /// </summary>
        public List<decimal> ObtenirValeurTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return ListeTaux();
        }

        IRetourTauxRMC ITauxAjustementDePrimeAssure.ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return new RetourTauxRMC
            {
                Taux = ListeTaux(10000000m),
                IndicateurRMCPotentielVerifie = false
            };
        }

        IRetourTauxRMC ITauxAjustementDePrimeAssureSansRabais.ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return new RetourTauxRMC
            {
                Taux = ListeTaux(10000000m),
                IndicateurRMCPotentielVerifie = false
            };
        }

        public List<decimal> ObtenirValeurs(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return ListeTaux();
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. The loop runs i from 0
        /// to 120 inclusive, giving 121 entries, each 0 with the default argument.
        /// </summary>
        private List<decimal> ListeTaux(decimal tauxDefault = 0)
        {
            List<decimal> taux = new List<decimal>();

            for (int i = 0; i <= 120; i++)
            {
                taux.Add(tauxDefault);
            }

            return taux;
        }

        /// <summary>
        /// Takes a detail-variation code but, like every other argument here, does not use it.
        /// </summary>
        public List<decimal> ObtenirValeursTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure, string codeTypeDetailVariationProduit)
        {
            return ListeTaux();
        }

        public List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure, string codeTypeDetailVariationProduit)
        {
            return ListeTaux();
        }

        /// <summary>
        /// ITauxCoutBAL and ITauxCoutT1 share this signature with
        /// ITauxDeSurprimeAllegeAssure.ObtenirTaux, and each is implemented explicitly and reached
        /// only through a reference of that interface type.
        /// </summary>
        List<decimal> ITauxCoutBAL.ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return ListeTaux();
        }

        List<decimal> ITauxCoutT1.ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            return ListeTaux();
        }
    }
}

/*
 * Carries out the enhanced supplement rate calculation on coverage data. Validation collects an
 * error number for each bad field. A separate step forces smoker status to 1 for anyone under 18.
 * The rate and a unit value are then read through the database access layer, and the rate is
 * scaled from them. The workflow calls these in the order validate, adjust, obtain.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using DonneesCouverture = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities.DonneesCouverture;

namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents
{
    public class TauxAmelioreSupplementAssurance : ITauxAmelioreSupplementAssurance
    {
        /// <summary>
        /// The only source of the stored rate and unit value. The constructor requires it.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers.ITauxBdAmelioreSupplementAssurance _tauxBDCalcul;

        public VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers.ITauxBdAmelioreSupplementAssurance TauxBDCalcul => _tauxBDCalcul;

        public TauxAmelioreSupplementAssurance(VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers.ITauxBdAmelioreSupplementAssurance tauxBDCalcul)
        {
            _tauxBDCalcul = tauxBDCalcul ?? throw new ArgumentNullException("tauxBdCalcul");
        }

        /// <summary>
        /// Valider les données de couvertures pour la validité des entiers et des dates
        /// </summary>
        /// <param name="donneesCouverture">paddings de type DonnesCouverture</param>
        /// <returns>Liste des messages d'erreurs à retourner en cas d'erreur aux api
        /// Publique : Non</returns>
        public List<IMessageCalcul> ValiderDonneesCouverture(DonneesCouverture donneesCouverture)
        {
            // Every check runs even after an earlier one fails, so the caller gets all errors at
            // once. An empty list means the data passed.
            var messages = new List<IMessageCalcul>();

            ValiderChaine(messages, donneesCouverture.CodeProduit, "journal.0027");
            ValiderEntier(messages, donneesCouverture.Assure.Age, "journal.0011");
            ValiderDate(messages, donneesCouverture.DateEffectiveCouverture, "journal.0006");
            ValiderDate(messages, donneesCouverture.DateTarificationCouverture, "journal.0089");
            Valider12(messages, donneesCouverture.Assure.Sexe, "journal.0010");
            Valider12(messages, donneesCouverture.Assure.StatutFumeur, "journal.0012");

            return messages;
        }

        /// <summary>
        /// Rétribuer le taux d'amélioration supplémentaire de la famille réclamée
        /// pour un assuré.
        /// </summary>
        /// <param name="donneesCouverture">Envelope contenant les champs de l'envelope</param>
        /// <returns>Taux amelioré supplément assurance 
        /// Publique : Non</returns>
        public decimal ObtenirTauxAmelioreSupplementAssurance(DonneesCouverture donneesCouverture)
        {
            // The rate and the unit value come from two separate lookups on the same coverage
            // data.
            decimal taux = TauxBDCalcul.ObtenirTauxBdAmelioreSupplementAssurance(donneesCouverture);
            decimal valeurUnitaire = TauxBDCalcul.ObtenirValeurUnitaireBdAmelioreSupplementAssurance(donneesCouverture);
            // A zero unit value is replaced by one so that the division in the formatting step
            // never divides by zero.
            return FormatterTauxAmelioreSupplementAssurance(taux, valeurUnitaire == decimal.Zero ? decimal.One : valeurUnitaire);
        }

        /// <summary>
        /// Ajuste les données de couverture pour un mineur
        /// </summary>
        /// <param name="donneesCouverture">DonneesCouverture de l'entité Envelope</param>
        /// <returns>Les données de couverture ajustées pour un mineur
        /// Publique : Oui</returns>
        public void AjusterDonneesCouverturePourMineur(DonneesCouverture donneesCouverture)
        {
            // Only ages 0 to 17 are affected. Because the workflow validates first, the smoker
            // status was already checked before it is overwritten here.
            if (donneesCouverture.Assure.Age < 18)
            {
                donneesCouverture.Assure.StatutFumeur = 1;
            }
        }

        /// <summary>
        /// Scales the stored rate down by 100000, then divides by the unit value. For example,
        /// 250000 with unit value 10 gives 2.5 / 10 = 0.25.
        /// </summary>
        private decimal FormatterTauxAmelioreSupplementAssurance(decimal taux, decimal valeurUnitaire)
        {
            taux /= 100000;
            taux /= valeurUnitaire;
            return taux;
        }

        #region validations

        /// <summary>
        /// Both null and empty strings count as missing.
        /// </summary>
        private void ValiderChaine(List<IMessageCalcul> messages, String chaine, String message)
        {
            if (String.IsNullOrEmpty(chaine))
            {
                messages.Add(new MessageCalcul() { NoMessage = message });
            }
        }

        /// <summary>
        /// Only negative values fail, so an age of zero is accepted.
        /// </summary>
        private void ValiderEntier(List<IMessageCalcul> messages, int entier, String message)
        {
            if (entier < 0)
            {
                messages.Add(new MessageCalcul() { NoMessage = message });
            }
        }

        /// <summary>
        /// DateTime.MinValue and DateTime.MaxValue are treated as a date that was never set.
        /// </summary>
        private void ValiderDate(List<IMessageCalcul> messages, DateTime date, String message)
        {
            if (date == DateTime.MaxValue || date == DateTime.MinValue)
            {
                messages.Add(new MessageCalcul() { NoMessage = message });
            }
        }

        /// <summary>
        /// Only the codes 1 and 2 pass.
        /// </summary>
        private void Valider12(List<IMessageCalcul> messages, int champ, String message)
        {
            if (champ < 1 || champ > 2)
            {
                messages.Add(new MessageCalcul() { NoMessage = message });
            }
        }
        #endregion
    }

}

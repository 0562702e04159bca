using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Requete.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using System;
using System.Globalization;
using System.Linq;
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Requete
{
    /// <summary>
    /// Représente une classe d'assembleur de requêtes pour les cotations.
    /// </summary>
    public class AssembleurCotationRequete : IAssembleurCotationRequete
    {
        /// <summary>
        /// Assembler la requête de récupération d'une cotation spéciale.
        /// </summary>
        /// <param name="policeId">Identifiant unique de la police.</param>
        /// <returns>Retourne la requête pour la récupération d'une cotation spéciale.</returns>
        public IObtenirCotationSpecialeRequete AssemblerObtenirCotationSpecialeRequete(int policeId)
        {
            return new ObtenirCotationSpecialeRequete()
            {
                PoliceId = policeId
            };
        }

        /// <summary>
        /// Assembler la requête de récupération d'une cotation spéciale avec toutes les propriétés du côté client.
        /// </summary>
        /// <param name="policeId">Identifiant unique de la police.</param>
        /// <returns>Retourne la requête pour la récupération d'une cotation spéciale.</returns>
        public IObtenirCotationSpecialePoliceRequete AssemblerObtenirCotationSpecialePoliceRequete(int policeId)
        {
            return new ObtenirCotationSpecialePoliceRequete()
            {
                PoliceId = policeId,
            };            
        }

        /// <summary>
        /// Assembler la requête de modification d'une cotation.
        /// </summary>
        /// <param name="fieldChangeModel">Le modèle d'un champ ayant changé de valeur.</param>
        /// <returns>Retourne la requête pour la modification de la cotation.</returns>
        public IModifierCotationRequete AssemblerModifierCotationRequete(FieldChangeInputModel fieldChangeModel)
        {
            // Each request starts from a fresh entity wrapped by Observateur, and only the single
            // property named by FieldName is assigned below.
            var modifierCotationRequete = new ModifierCotationRequete()
            {
                PoliceId = fieldChangeModel.PolicyId,
                ProtectionId = fieldChangeModel.ProtectionId,
                ConnectionId = fieldChangeModel.ConnectionId,
                CotationSpeciale = Observateur.Observer<ICotationSpeciale>(new CotationSpeciale()),
                Command = { ActionType = CommandActionType.Update }
            };

            // An unrecognised field name leaves the entity untouched, but the request is still
            // returned with its Update command.
            switch (fieldChangeModel.FieldName)
            {
                case nameof(CotationSpeciale.EstCotationSpeciale):
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case and
                    // throws FormatException on other text. A null value gives false.
                    modifierCotationRequete.CotationSpeciale.EstCotationSpeciale = Convert.ToBoolean(fieldChangeModel.FieldValue);
                    break;

                case nameof(CotationSpeciale.PourcentageAjustementPrime):
                    modifierCotationRequete.CotationSpeciale.PourcentageAjustementPrime = ObtenirDecimale(fieldChangeModel.FieldValue);
                    break;

                case nameof(CotationSpeciale.DureeAjustementPrime):
                    modifierCotationRequete.CotationSpeciale.DureeAjustementPrime = ObtenirEntier(fieldChangeModel.FieldValue);
                    break;

                case nameof(CotationSpeciale.PourcentageAjustementCommission):
                    modifierCotationRequete.CotationSpeciale.PourcentageAjustementCommission = ObtenirDecimale(fieldChangeModel.FieldValue);
                    break;

                case nameof(CotationSpeciale.DateTarification):
                    modifierCotationRequete.CotationSpeciale.DateTarification = ObtenirDateTimeNullable(fieldChangeModel.FieldValue);
                    break;

                case nameof(CotationSpeciale.SexeEquivalent):
                    modifierCotationRequete.CotationSpeciale.SexeEquivalent = Transcodeur.ConvertirGenre(fieldChangeModel.FieldValue);
                    break;

                case nameof(CotationSpeciale.AgeEquivalent):
                    modifierCotationRequete.CotationSpeciale.AgeEquivalent = ObtenirEntierNullable(fieldChangeModel.FieldValue);
                    break;

                // This case uses a literal rather than nameof because the screen field is named
                // StatutEquivalent, but its smoker status is stored in TauxEquivalent as a
                // nullable boolean.
                case "StatutEquivalent":
                    modifierCotationRequete.CotationSpeciale.TauxEquivalent = ConvertirStatutFumeurToBoolean(fieldChangeModel.FieldValue);
                    break;

                case nameof(CotationSpeciale.CodeDePlan):
                    // The plan code is passed through exactly as typed, with no trimming or
                    // validation.
                    modifierCotationRequete.CotationSpeciale.CodeDePlan = fieldChangeModel.FieldValue;
                    break;
            }

            return modifierCotationRequete;
        }

        /// <summary>
        /// Assembler la requête de modification d'une cotation spéciale.
        /// </summary>
        /// <param name="fieldChangeModel">Le modèle d'un champ ayant changé de valeur.</param>
        /// <returns>Retourne la requête pour la modification de la cotation spéciale de la police.</returns>
        public IModifierCotationSpecialePoliceRequete AssemblerModifierCotationSpecialePoliceRequete(FieldChangeInputModel fieldChangeModel)
        {
            var modifierCotationSpecialeRequete = new ModifierCotationSpecialePoliceRequete()
            {
                PoliceId = fieldChangeModel.PolicyId,
                CotationSpecialePolice = Observateur.Observer<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.ICotationSpecialePolice>(new VALVIVIO.IPA.Service.Illustration.BusinessEntity.CotationSpecialePolice()),
            };

            // Field names here are matched against the Illustration CotationSpecialePolice entity,
            // not the Protection CotationSpeciale used for the quote request.
            switch (fieldChangeModel.FieldName)
            {
                case nameof(VALVIVIO.IPA.Service.Illustration.BusinessEntity.CotationSpecialePolice.EstCotationSpeciale):
                    // As above, any text other than "True" or "False" makes Convert.ToBoolean
                    // throw, and null gives false.
                    modifierCotationSpecialeRequete.CotationSpecialePolice.EstCotationSpeciale = Convert.ToBoolean(fieldChangeModel.FieldValue);
                    break;

                case nameof(VALVIVIO.IPA.Service.Illustration.BusinessEntity.CotationSpecialePolice.AppliquerFraisPoliceSecondaire):
                    modifierCotationSpecialeRequete.CotationSpecialePolice.AppliquerFraisPoliceSecondaire = Convert.ToBoolean(fieldChangeModel.FieldValue);
                    break;

                case nameof(VALVIVIO.IPA.Service.Illustration.BusinessEntity.CotationSpecialePolice.DesactiverCalculRabais):
                    modifierCotationSpecialeRequete.CotationSpecialePolice.DesactiverCalculRabais = Convert.ToBoolean(fieldChangeModel.FieldValue);
                    break;
            }

            return modifierCotationSpecialeRequete;
        }

        /// <summary>
        /// Méthode d'obtenir la valeur décimale.
        /// </summary>
        /// <param name="valeur">La valeur à convertir en décimale.</param>
        /// <returns>Retourne la valeur décimale.</returns>
        private decimal ObtenirDecimale(string valeur)
        {
            decimal valeurDecimale;

            if (!decimal.TryParse(valeur, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out valeurDecimale))
            {
                // When the current culture cannot parse the value, each other supported culture is
                // tried in list order, and the first one that succeeds wins. The current culture
                // is excluded because it has already failed.
                var cultures = LocalizationHelper.SUPPORTED_CULTURES.Where(x => x != CultureInfo.CurrentCulture.Name).Select(x => new CultureInfo(x));

                foreach (var culture in cultures)
                {
                    if (decimal.TryParse(valeur, NumberStyles.Number, culture, out valeurDecimale))
                    {
                        return valeurDecimale;
                    }
                }
            }

            // If no culture parses the value, this returns 0, because a failed TryParse leaves its
            // out value at zero. An empty or invalid field therefore becomes a 0 % adjustment
            // rather than an error.
            return valeurDecimale;
        }

        /// <summary>
        /// Méthode d'obtenir la valeur entière.
        /// </summary>
        /// <param name="valeur">La valeur à convertir en entier.</param>
        /// <returns>Retourne la valeur entière.</returns>
        private int ObtenirEntier(string valeur)
        {
            var valeurEntiere = 0;
            // Empty, non-numeric or out-of-range text yields 0, because a failed TryParse sets the
            // out value to zero.
            int.TryParse(valeur, out valeurEntiere);

            return valeurEntiere;
        }

        /// <summary>
        /// Méthode d'obtenir la valeur entière nullable.
        /// </summary>
        /// <param name="valeur">La valeur à convertir en entier nullable.</param>
        /// <returns>Retourne la valeur entière nullable.</returns>
        private int? ObtenirEntierNullable(string valeur)
        {
            int? valeurEntiere = null;
            int entier = 0;

            // Unlike ObtenirEntier, this version keeps null when the text does not parse, so an
            // empty age field clears the equivalent age instead of setting it to 0.
            if (int.TryParse(valeur, out entier))
            {
                valeurEntiere = entier;
            }

            return valeurEntiere;
        }

        /// <summary>
        /// Méthode d'obtenir la valeur de type DateTime nullable.
        /// </summary>
        /// <param name="valeur">La valeur à convertir en DateTime nullable.</param>
        /// <returns>Retourne la valeur de type DateTime nullable.</returns>
        private DateTime? ObtenirDateTimeNullable(string valeur)
        {
            DateTime? valeurDate = null;
            DateTime date;

            if (DateTime.TryParse(valeur, out date))
            {
                // A parsed DateTime.MinValue counts as "no date", the same as text that does not
                // parse, so both clear the rating date.
                if (date == DateTime.MinValue)
                {
                    return null;
                }

                valeurDate = date;
            }

            return valeurDate;
        }
        
        /// <summary>
        /// Méthode de conversion d'une string représentant le statut fumeur en boolean.
        /// </summary>
        /// <param name="fieldValue">Les informations du statut fumeur.</param>
        /// <returns>Retourne la valeur booléenne selon une conversion à partir d'une string.</returns>
        private bool? ConvertirStatutFumeurToBoolean(string fieldValue)
        {
            bool? statutFumeur = null;
            if (!string.IsNullOrWhiteSpace(fieldValue))
            {
                // Any non-numeric text becomes 0 through ObtenirEntier before the cast. Only the P
                // and R codes give a value; every other code leaves the status null.
                switch ((StatutFumeurAbrg)ObtenirEntier(fieldValue))
                {
                    case StatutFumeurAbrg.P:
                        // Status P maps to false and status R maps to true.
                        return statutFumeur = false;

                    case StatutFumeurAbrg.R:
                        return statutFumeur = true;
                }
            }

            return statutFumeur;
        }
    }
}

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modèle en entrée pour le changement de valeur d'un champ de l'UI
    /// </summary>
    public class FieldChangeInputModel
    {
        /// <summary>
        /// The field that changed and the entity it belongs to. A null EntityId means no specific
        /// entity.
        /// </summary>
        public int? EntityId { get; set; }

        public int PolicyId { get; set; }

        public string FieldName { get; set; }

        public string FieldValue { get; set; }

        /// <summary>
        /// Identifies the client connection the change came from.
        /// </summary>
        public string ConnectionId { get; set; }

        public int ProtectionId { get; set; }

        public int PlacementId { get; set; }

        public int ClientId { get; set; }

        public string CovOption { get; set; }

        public string RootCovOptionId { get; set; }

        public string UniqueIdentifier { get; set; }

        public string ProductCode { get; set; }

        public string TypeSurprime { get; set; }

        public string OngletCourant { get; set; }

        public string Plateforme { get; set; }

        /// <summary>
        /// Held as a string, not a bool, and passed on as received.
        /// </summary>
        public string SupprimerAvenantSoinsDentaire { get; set; }

        /// <summary>
        /// Indique si l'avenant medicament doit etre cree
        /// </summary>
        public bool CreerAvenantMedicament { get; set; }
    }
}

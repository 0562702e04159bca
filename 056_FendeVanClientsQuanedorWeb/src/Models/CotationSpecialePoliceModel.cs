namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// ViewModel pour la requête de cotation spéciale ou police, envoyé sous forme de JSON
    /// </summary>
    public class CotationSpecialePoliceModel
    {
        /// <summary>
        /// Special or policy quote options sent as JSON; the names must match the client-side JSON
        /// keys for binding to work.
        /// </summary>
        public bool EstCotationSpeciale { get; set; }

        public bool AppliquerFraisPoliceSecondaire { get; set; }

        public bool DesactiverCalculRabais { get; set; }
    }
}

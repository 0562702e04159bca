namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modele pour l'affichage sommaire de la prestation
    /// </summary>
    public class SommairePrestationViewModel : SommaireProtectionViewModel
    {
        /// <summary>
        /// A benefit summary is never joint, so this override always returns false whatever the
        /// base class would compute.
        /// </summary>
        public override bool EstConjointe
        {
            get { return false; }
        }

        ///<summary>
        /// Cette propriété contient la période d'attente sélectionnée de la prestation mensuelle.
        /// </summary>
        public string Attente { get; set; }

        ///<summary>
        /// Cette propriété contient la période d'indemnisation sélectionnée de la prestation mensuelle.
        /// </summary>
        public string Indemnisation { get; set; }
    }
}

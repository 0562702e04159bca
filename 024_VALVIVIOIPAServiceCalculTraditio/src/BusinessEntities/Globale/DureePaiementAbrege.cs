namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Globale
{
    /// <summary>
    /// Cette class c'est pour calculer la duree d'eclipse
    /// </summary>
    public class DureePaiementAbrege
    {

        /// <summary>
        /// Holds the eclipse duration and a flag telling whether to ignore it.
        /// </summary>
        public int DureeEclipse { get; set; }
        public bool IgnorerEclipse { get; set; }
    }
}

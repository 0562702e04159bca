using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// Durations, in months, used by the temporary projection of one coverage.
    /// </summary>
    public class DureesProjTemp : IDureesProjTemp
    {
        //Durée d'ajustement de la prime (le même pour toutes les couvertures)
        public int DureeAjustementPrime { get; set; }

        //Fin de projection totale de la table temporaire: FinProjectionVU = Max(FinPmtDesPrimesCouvVU; FinProjectionDesTauxCouvVU)
        public int FinProjectionVU { get; set; }

        //Permet d'associer le nombre de mois total pour les projections d'illustration.
        public int FinProjectionIllustrationVU { get; set; }

        //Correspond à la fin de projection utilisable pour trier les taux.
        public int FinProjectionDesTauxVU { get; set; }

        //Correspond à la fin de projection utilisable pour trier les primes.
        public int FinPmtDesPrimesVU { get; set; }

        //Correspond à la durée entre la date effective et la date d'interrogation c'est à dire la date pour laquelle l'usager
        //veut déterminer la valeur de fermeture de la couverture
        public int NombreDeMoisVU { get; set; }

        //Durée de saisie (durée de saisie du fichier OLI)
        public int DureeSaisieCouverture { get; set; }
    }
}

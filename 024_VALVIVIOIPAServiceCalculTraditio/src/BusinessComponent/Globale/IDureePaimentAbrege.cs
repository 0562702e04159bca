/*
 * Declares the steps of the abbreviated-payment (PAR) calculation that work on a Tableau together
 * with the coverage data. Several of the steps take scenario and iteration indexes along with a
 * list of booleans that marks which eclipses are possible. The two Calculer methods also take an
 * eclipse duration and an ignore flag.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale
{
    public interface IDureePaimentAbrege
    {
        void ObtenirDureeTentative(int scenario, int iteration, Tableau tableau, IDonneesCouvertures donneesCouvs);
        void ProjectionIterationPAR(Tableau tableau, Tableau tableauDestination, System.Collections.Generic.IList<bool> eclipsesPossible, IDonneesCouvertures donneesCouvs);
        void ProjectionScenarioPAR(Tableau tableau, IDonneesCouvertures donneesCouvs);
        void ProjectionScenarioPAREclipseDePrimes(Tableau tableau, IDonneesCouvertures donneesCouvs);
        bool AssignerPaiementAbregePossible(Tableau tableau, int scenario, int finPmtDesPrimesIllustration, int finProjectionIllustration, System.Collections.Generic.IList<bool> eclipsesPossiblesCourante);
        bool IgnorerEclipse(int scenario, int iteration, System.Collections.Generic.IList<bool> eclipsesPossiblesCourante);
        /// <summary>
        /// The index order here is iteration first, then scenario, which is the reverse of
        /// IgnorerEclipse and ObtenirDureeTentative.
        /// </summary>
        int ObtenirDureeEclipse(int iteration, int scenario, Tableau tableauDureeTentative, System.Collections.Generic.IList<bool> eclipsesPossible);
        void CalculerPrimeAnnuelleVerseePAR(Tableau tableau, IDonneesCouvertures donneesCouvs, int dureeEclipse, bool ignorerEclipse);
        void CalculerSurprimeTotalePAR(Tableau tableau, IDonneesCouvertures donneesCouvs, int dureeEclipse, bool ignorerEclipse);
    }
}

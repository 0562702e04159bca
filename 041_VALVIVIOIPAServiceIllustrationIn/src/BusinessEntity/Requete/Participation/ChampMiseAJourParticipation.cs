/*
 * Names the participation field an update targets. Both MettreAJourParticipationRequete and
 * CalculerMontantsSupplementAssuranceRequete carry one in NomChamps next to an object Valeur.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation
{
    public enum ChampMiseAJourParticipation
    {
        /// <summary>
        /// Zero is the enum default, so a request whose NomChamps is never set reads as Vide.
        /// </summary>
        Vide = 0,

        OptionParticipation = 1,
        TauxImpot = 2,
        PaiementAbrege = 3,
        TypePaiementAbregeSpecifie = 4,
        DureePaiementAbregeSpecifie = 5,
        CodePaiementAbregeSpecifie = 6,
        CodeDureeSupplement = 7,
        MontantAssuranceProtection = 8,
        MontantAssuranceSupplementaire = 9,
        MontantTotalAssurance = 10,
        IndicateurMontantAssuranceSupplementaireMax = 11,
        // A failed earlier update attempt: the component refuses it.
        EchecTentativeMajParticipation = 12
    }
}

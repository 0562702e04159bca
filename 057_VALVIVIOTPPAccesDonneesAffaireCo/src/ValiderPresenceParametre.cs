/*
 * Checks that each configured XML element or attribute has a non-empty value. Each missing one is
 * recorded once in the report, and the chain then continues with the same request and report.
 */
namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    public class ValiderPresenceParametre : ValidateurBase<IRequeteXML, CritereValidationXML>
    {
        public override RapportExecution<CritereValidationXML> Executer(IRequeteXML requete, RapportExecution<CritereValidationXML> rapport = null)
        {
            foreach (var critere in Criteres)
            {
                // Null and empty strings both count as missing.
                if (string.IsNullOrEmpty(requete.GetValeur(critere.NomElementXml, critere.NomAttributXml)))
                {
                    // The report is created only on the first failure, so it stays null if nothing
                    // is missing and none was passed in.
                    if (rapport == null)
                    {
                        rapport = new RapportExecution<CritereValidationXML>();
                    }

                    var monException = new VALVIVIO.TPP.Exceptions.Commun.TPPException(VALVIVIO.TPP.Exceptions.Commun.Message.ObtenirMessageErreurFonctionnel(critere.NoMessage));
                    // The Contains check stops a criterion from being listed twice when the shared
                    // report already holds it from an earlier operation.
                    if (rapport.CriteresEnErreur.Contains(critere) == false)
                    {
                        rapport.AjouterCritereEnErreur(critere);
                    }
                }
            }
            return ExecuterProchaineOperationSiNecessaire(requete, rapport);
        }
    }
}

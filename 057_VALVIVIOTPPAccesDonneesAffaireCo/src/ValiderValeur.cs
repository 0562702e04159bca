/*
 * Checks each XML value against the allowed values held in its criterion. Each mismatch is
 * recorded once in the report, and the chain then continues.
 */
using System.Linq;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    public class ValiderValeur : ValidateurBase<IRequeteXML, CritereValidationXML>
    {
        public override RapportExecution<CritereValidationXML> Executer(IRequeteXML requete, RapportExecution<CritereValidationXML> rapport = null)
        {
            foreach (var critere in Criteres)
            {
                // A criterion whose Valeur is null sets no limit. Otherwise the value read from
                // the request must be found by critere.Valeur.Contains, or the criterion fails.
                if ((critere.Valeur != null) && (!critere.Valeur.Contains(requete.GetValeur(critere.NomElementXml, critere.NomAttributXml))))
                {
                    // The report is created only on the first mismatch, so it can still be null
                    // when passed on.
                    if (rapport == null)
                    {
                        rapport = new RapportExecution<CritereValidationXML>();
                    }

                    var monException = new VALVIVIO.TPP.Exceptions.Commun.TPPException(VALVIVIO.TPP.Exceptions.Commun.Message.ObtenirMessageErreurFonctionnel(critere.NoMessage));
                    // This guard keeps the criterion from being added twice if an earlier
                    // operation in the chain already flagged it.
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

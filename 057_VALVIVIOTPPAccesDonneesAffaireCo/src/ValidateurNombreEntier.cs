/*
 * Checks that each configured XML element or attribute, when it has a value, parses as a 32-bit
 * integer. Each failing criterion is added to the report, and the request and report are then
 * passed to ExecuterProchaineOperationSiNecessaire.
 */
using System;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Validation d'un nombre entier
    /// </summary>
    public class ValidateurNombreEntier : ValidateurBase<IRequeteXML, CritereValidationXML>
    {
        public override RapportExecution<CritereValidationXML> Executer(IRequeteXML requete, RapportExecution<CritereValidationXML> rapport = null)
        {
            foreach (var item in Criteres)
            {
                string valeur = requete.GetValeur(item.NomElementXml, item.NomAttributXml);
                // A null or empty value is skipped, so a missing value is not an error for this
                // validator.
                if (!string.IsNullOrEmpty(valeur))
                {
                    int result = 0;
                    // int.TryParse rejects text such as "12.5" or "3000000000" (above 2147483647),
                    // so the criterion fails.
                    if (!int.TryParse(valeur, out result))
                    {
                        // The report is only created on the first failure, so it stays null when
                        // every criterion passes and none was passed in.
                        if (rapport == null)
                        {
                            rapport = new RapportExecution<CritereValidationXML>();
                        }

                        var monException = new VALVIVIO.TPP.Exceptions.Commun.TPPException(VALVIVIO.TPP.Exceptions.Commun.Message.ObtenirMessageErreurFonctionnel(item.NoMessage));
                        rapport.AjouterCritereEnErreur(item);
                    }
                }
            }
            return ExecuterProchaineOperationSiNecessaire(requete, rapport);
        }

    }
}

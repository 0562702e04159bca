/*
 * Checks the value of each configured criterion in an XML request against the exact date format
 * held in FormatDate. Failing criteria are recorded in an execution report, which is then handed
 * on through the chain logic of the base class.
 */
using VALVIVIO.TPP.AccesDonneesAffaire.Commun;
using VALVIVIO.TPP.Exceptions.Commun;
using System;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Permet de valider une commande par rapport a sa format de date
    /// </summary>    
    public class ValidateurDate : ValidateurBase<IRequeteXML, CritereValidationXML>
    {
        /// <summary>
        /// This is the exact format given to TryParseExact. It has no default, so it must be set
        /// before Executer runs.
        /// </summary>
        private string _FormatDate;
        public ValidateurDate()
        {
        }

        public string FormatDate
        {
            get
            {
                return _FormatDate;
            }

            set
            {
                _FormatDate = value;
            }
        }

        public override RapportExecution<CritereValidationXML> Executer(IRequeteXML requete, RapportExecution<CritereValidationXML> rapport = null)
        {
            foreach (CritereValidationXML item in this.Criteres)
            {
                string valeurAControler = requete.GetValeur(item.NomElementXml, item.NomAttributXml, 1);

                if (string.IsNullOrEmpty(valeurAControler) == false) //ce controle se fait a part car cette validation n'est pas bloquante
                {
                    // Parsing uses the current culture (null provider) and DateTimeStyles.None, so
                    // surrounding spaces also fail, and the parsed value is discarded. With format
                    // "dd/MM/yyyy", a value whose month part is 13 is rejected.
                    if (System.DateTime.TryParseExact(valeurAControler, _FormatDate, null, System.Globalization.DateTimeStyles.None, out _) == false)
                    {
                        if (rapport == null)
                        {
                            rapport = new RapportExecution<CritereValidationXML>();
                        }

                        new TPPException(Message.ObtenirMessageErreurFonctionnel(item.NoMessage));                        
                        rapport.AjouterCritereEnErreur(item);
                    }
                }
            }

            return ExecuterProchaineOperationSiNecessaire(requete, rapport);
        }
    }
}

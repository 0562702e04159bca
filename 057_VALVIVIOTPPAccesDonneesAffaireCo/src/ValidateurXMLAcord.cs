/*
 * Validates the whole XML request against a schema whose location comes from the application
 * setting named by CleXsd. When validation fails, the chain stops and an error report is returned.
 * When it passes, the request is marked valid, the current culture is set from the request's
 * language, and control moves on to the next operation.
 */
using System.Configuration;
using VALVIVIO.TPP.Exceptions.Commun;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    public class ValidateurXmlAcord : ValidateurBase<IRequeteXML, CritereValidationXML>
    {
        private string _CleXsd;

        /// <summary>
        /// Key looked up in ConfigurationManager.AppSettings to find the schema passed to
        /// Utilitaires.ValiderDocumentXml.
        /// </summary>
        public string CleXsd
        {
            get
            {
                return _CleXsd;
            }
            set
            {
                _CleXsd = value;
            }
        }

        public override RapportExecution<CritereValidationXML> Executer(IRequeteXML requete, RapportExecution<CritereValidationXML> rapport = null)
        {

            if (rapport == null)
            {
                rapport = new RapportExecution<CritereValidationXML>();
            }

            // On failure the report gets result code 5 and the message of TPPException 19992. It
            // returns at once, so later operations in the chain never run.
            if (!Utilitaires.ValiderDocumentXml(requete.requete, ConfigurationManager.AppSettings[CleXsd]))
            {
                rapport.CodeResultat = 5;
                rapport.RequeteValide = false;
                var tppException = new TPPException(19992);
                rapport.Message = tppException.Message;
                return rapport;
            }
            else
            {
                rapport.RequeteValide = true;
            }
            ConfigurerLangue(requete);
            return ExecuterProchaineOperationSiNecessaire(requete, rapport);
        }

        private void ConfigurerLangue(IRequeteXML Commande)
        {

            // Reads attribute tc of element CurrentLanguage. A null result leaves the current
            // culture unchanged.
            string strlangue = Commande.GetValeur("CurrentLanguage", "tc");
            if (strlangue != null)
            {
                Culture.ModificationCultureInfo(strlangue);
            }
        }
    }
}

/*
 * Checks the value of each configured criterion in an XML request against an alphanumeric pattern
 * and an exact length. Failing criteria are recorded in an execution report, which is then passed
 * on to the next link of the chain through the base class.
 */
using VALVIVIO.TPP.Exceptions.Commun;
using System.Text.RegularExpressions;



namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Permet de valider une commande par rapport a une expression reguliere alphanumerique et a une longueur donnee
    /// </summary>
    public class ValidateurAlphaNumerique : ValidateurBase<IRequeteXML, CritereValidationXML>
    {
        /// <summary>
        /// Every non-empty value must match this pattern. It defaults to ASCII letters and digits
        /// only and can be replaced through RegularExpression.
        /// </summary>
        private string _Regex;

        public ValidateurAlphaNumerique()
        {
            //caractere alphanumerique
            _Regex = "^[a-zA-Z0-9]+$";
        }

        public string RegularExpression
        {
            get
            {
                return _Regex;
            }

            set
            {
                _Regex = value;
            }
        }

        public override RapportExecution<CritereValidationXML> Executer(IRequeteXML requete, RapportExecution<CritereValidationXML> rapport = null)
        {
            foreach (CritereValidationXML item in this.Criteres)
            {
                string valeurAControler = requete.GetValeur(item.NomElementXml, item.NomAttributXml, 1);

                if (!string.IsNullOrEmpty(valeurAControler)) //ce controle se fait a part car cette validation n'est pas bloquante
                {
                    // Both tests always run because & does not short-circuit, so every criterion
                    // needs Valeur[0] to hold an integer length. With Valeur {"6"}, "AB12C3"
                    // passes, "AB-123" fails the pattern and "AB12" fails the length.
                    if (!(Regex.IsMatch(valeurAControler, _Regex)  & valeurAControler.Length == int.Parse(item.Valeur[0])))
                    {
                        if (rapport == null)
                        {
                            // The report is created only on the first failure, so a null report
                            // passed in stays null when every value passes.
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

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Le critere de validation defini tout les parametre
    /// </summary>
    public class CritereValidationXML
    {
        private string _NomElementXml;
        private string _NomAttributXml;
        private string[] _Valeur;
        private string _NoMessage;

        public CritereValidationXML(string NomElementXml, string NoMessage)
        {
            _NomElementXml = NomElementXml;
            _NoMessage = NoMessage;
        }

        public CritereValidationXML(string NomElementXml, string NomAttributXml, string NoMessage)
        {
            _NomElementXml = NomElementXml;
            _NomAttributXml = NomAttributXml;
            _NoMessage = NoMessage;
        }

        /// <summary>
        /// Valeur holds the criterion's parameters. ValidateurAlphaNumerique reads Valeur[0] as the
        /// exact length required.
        /// </summary>
        public CritereValidationXML(string NomElementXml, string NomAttributXml, string NoMessage, params string[] Valeur)
        {
            _NomElementXml = NomElementXml;
            _NomAttributXml = NomAttributXml;
            _Valeur = Valeur;
            _NoMessage = NoMessage;
        }

        public string[] Valeur
        {
            get { return _Valeur; }
            set { _Valeur = value; }
        }

        public string NoMessage { get { return _NoMessage; } set { _NoMessage = value; } }

        public string NomAttributXml { get { return _NomAttributXml; } set { _NomAttributXml = value; } }
        public string NomElementXml { get { return _NomElementXml; } set { _NomElementXml = value; } }

        /// <summary>
        /// la comparaison est fait par rapport uniquement au nom de l'element. 
        /// En effet pour un element donnée on ne peut pas tester 2 elements de meme nom mais de valeur differente a la fois(ex-ami-prenom1,ami-prenom2)
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Equals(object o)
        {
            // Equality compares only NomElementXml, so two criteria on different attributes of the
            // same element count as equal. GetHashCode is not overridden, so hash-based
            // collections do not match them.
            var objetComparaison = o as CritereValidationXML;

            if (objetComparaison == null)
            {
                return false;
            }
            else
            {
                return this.NomElementXml.Equals(objetComparaison.NomElementXml);
            }
        }
    }
}

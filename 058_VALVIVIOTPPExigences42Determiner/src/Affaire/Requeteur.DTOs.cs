namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Affaire
{
    /// <summary>
    /// Objet transferts de donn├®es d'informations de l'affaire.
    /// </summary>
    public class RequeteInfosDTO
    {
        #region Attributs
            #region Priv├®s
        /// <summary>
        /// Plain holder with no validation; each value stays null until it is set.
        /// </summary>
        private string _Systeme;
        private string _LigneAffaire;
        private string _Reseau;
        #endregion
        #endregion

        #region Constructeurs
        /// <summary>
        /// Cr├®ation de nouvelle instance.
        /// </summary>
        public RequeteInfosDTO() { }
        #endregion

        #region Propri├®t├®s

        /// <summary>
        /// Syst├¿me.
        /// </summary>
        public string Systeme
        {
            // The property reads and writes the backing field directly, with no trimming or
            // checks.
            get { return _Systeme; }
            set { _Systeme = value; }
        }

        /// <summary>
        /// Ligne d'affaires.
        /// </summary>
        public string LigneAffaire
        {
            // Like the other properties, it stores whatever the caller supplies, null included.
            get { return _LigneAffaire; }
            set { _LigneAffaire = value; }
        }


        /// <summary>
        /// R├®seau.
        /// </summary>
        public string Reseau
        {
            // The string is kept as given, with no normalisation of case or whitespace.
            get { return _Reseau; }
            set { _Reseau = value; }
        }
        #endregion

    }
}

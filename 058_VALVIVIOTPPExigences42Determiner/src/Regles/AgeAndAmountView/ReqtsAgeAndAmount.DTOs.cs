namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.AgeAndAmountView
{
    /// <summary>
    /// Informations de l'age et du montant.
    /// </summary>
    public class AgeMontantDTO
    {
        #region Attributs
        #region Priv├®s
        /// <summary>
        /// Age of the insured, matched against the integer age bands of the chart.
        /// </summary>
        private int _Age;
        /// <summary>
        /// Amount matched against the decimal amount bands; a decimal keeps exact band boundaries.
        /// </summary>
        private decimal _Montant;
        #endregion
        #endregion

        #region Constructeurs
        /// <summary>
        /// Cr├®ation de nouvelle instance.
        /// </summary>
        public AgeMontantDTO() { }
        #endregion

        #region Propri├®t├®s

        /// <summary>
        /// ├ôge de l'assur├®.
        /// </summary>
        public int Age
        {
            get { return _Age; }
            set { _Age = value; }
        }

        /// <summary>
        /// Montant.
        /// </summary>
        public decimal Montant
        {
            get { return _Montant; }
            set { _Montant = value; }
        }
        #endregion
    }

    /// <summary>
    /// Inputs for the age-and-amount lookup; the three XPert codes are concatenated to form the
    /// outer dictionary key.
    /// </summary>
    public class InputReqtsAgeAndAmountDTO
    {
        #region Attributs
        #region Prives
        /// <summary>
        /// The value "Default" skips the lookup entirely and yields an empty list.
        /// </summary>
        private string _ChartNameXPert;
        private string _TypeDemandeXPert;
        private string _PlanCodeXPert;
        /// <summary>
        /// Must be set before a lookup whenever the chart is not "Default", or reading Age and
        /// Montant fails.
        /// </summary>
        private AgeMontantDTO _AgeMontant;
        #endregion
        #endregion

        #region Constructeurs
        /// <summary>
        /// Cr├®ation de nouvelle instance.
        /// </summary>
        public InputReqtsAgeAndAmountDTO() { }
        #endregion

        #region Proprietes

        /// <summary>
        /// Nom de la carte Xpert.
        /// </summary>
        public string ChartNameXPert
        {
            get { return _ChartNameXPert; }
            set { _ChartNameXPert = value; }
        }

        /// <summary>
        /// Code type de demande de la carte Xpert.
        /// </summary>
        public string TypeDemandeXPert
        {
            get { return _TypeDemandeXPert; }
            set { _TypeDemandeXPert = value; }
        }

        /// <summary>
        /// Code plan de la carte Xpert.
        /// </summary>
        public string PlanCodeXPert
        {
            get { return _PlanCodeXPert; }
            set { _PlanCodeXPert = value; }
        }

        /// <summary>
        /// Age et montant.
        /// </summary>
        public AgeMontantDTO AgeMontant
        {
            get { return _AgeMontant; }
            set { _AgeMontant = value; }
        }
        #endregion
    }
}

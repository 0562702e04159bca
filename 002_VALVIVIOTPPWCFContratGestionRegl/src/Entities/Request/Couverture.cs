/*
 * Plain mutable holder for one item of InfoCouvertureAssure.Couvertures. It has four string fields
 * and one double amount, each exposed through a get/set property with no validation or conversion.
 */
namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request
{
    public class Couverture
    {
        /// <summary>
        /// String fields left unset stay null; nothing here replaces them with an empty string.
        /// </summary>
        private string _TypeProtection;
        private string _Plan;
        private string _IndTauxPref;
        /// <summary>
        /// Defaults to 0 when never set; any double, including a negative value or NaN, is stored
        /// as given.
        /// </summary>
        private double _Montant;
        private string _TypeDemande;

        public string TypeProtection
        {
            get
            {
                return _TypeProtection;
            }
            set
            {
                _TypeProtection = value;
            }
        }

        public string Plan
        {
            get
            {
                return _Plan;
            }
            set
            {
                _Plan = value;
            }
        }

        public string IndTauxPref
        {
            get
            {
                return _IndTauxPref;
            }
            set
            {
                _IndTauxPref = value;
            }
        }

        public double Montant
        {
            get
            {
                return _Montant;
            }
            set
            {
                _Montant = value;
            }
        }

        public string TypeDemande
        {
            get
            {
                return _TypeDemande;
            }
            set
            {
                _TypeDemande = value;
            }
        }
    }
}

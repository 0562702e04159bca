/*
 * Request-side entry pairing the inherited Identifiant with an age and a list of Couverture items;
 * ObtenirReglesExigencesRequest.Assures holds a list of these.
 */
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities;
using System.Collections.Generic;

namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request
{
    public class InfoCouvertureAssure : Assure
    {
        /// <summary>
        /// Defaults to 0 if never set, with no range check.
        /// </summary>
        private int _Age;
        /// <summary>
        /// Starts null, so callers must assign a list before adding Couverture items.
        /// </summary>
        private List<Couverture> _Couvertures;

        public InfoCouvertureAssure()
            : base()
        {
        }

        public int Age
        {
            get
            {
                return _Age;
            }
            set
            {
                _Age = value;
            }
        }

        public List<Couverture> Couvertures
        {
            get
            {
                return _Couvertures;
            }
            set
            {
                _Couvertures = value;
            }
        }
    }
}

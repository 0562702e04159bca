/*
 * Response-side counterpart of InfoCouvertureAssure: the inherited Identifiant plus the list of
 * Exigence items for that entry.
 */
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities;
using System.Collections.Generic;

namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response
{
    public class ExigencesAssure : Assure
    {
        /// <summary>
        /// Left null unless the producer assigns a list.
        /// </summary>
        private List<Exigence> _Exigences;

        public ExigencesAssure()
            : base()
        {
        }

        public List<Exigence> Exigences
        {
            get
            {
                return _Exigences;
            }
            set
            {
                _Exigences = value;
            }
        }
    }
}

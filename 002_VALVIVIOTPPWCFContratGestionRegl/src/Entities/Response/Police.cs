/*
 * Holds the Exigence list the response attaches at Police level rather than to one ExigencesAssure
 * entry; the list starts null.
 */
using System.Collections.Generic;

namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response
{
    public class Police
    {
        private List<Exigence> _Exigences;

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

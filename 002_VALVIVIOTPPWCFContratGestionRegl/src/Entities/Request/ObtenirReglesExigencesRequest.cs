/*
 * Top-level input of ObtenirReglesExigences. It holds four string fields plus a list of
 * InfoCouvertureAssure entries, and each entry carries its own Couverture list, so the data nests
 * from request to entry to item.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request
{
    /// <summary>
    /// Under the operation's XmlSerializerFormat, XmlSerializer writes the public read/write
    /// properties by its own rules; this DataContract name and namespace apply when
    /// DataContractSerializer is used.
    /// </summary>
    [DataContract(Namespace = "urn:VALVIVIO.TPP.WCF.ObtenirReglesExigences/DTO", Name = "ObtenirReglesExigencesRequest")]
    public class ObtenirReglesExigencesRequest
    {
        private string _Systeme;
        private string _LigneAffaire;
        private string _Reseau;
        private string _TypePreneur;
        /// <summary>
        /// Null until assigned, so callers create the list before adding entries.
        /// </summary>
        private List<InfoCouvertureAssure> _Assures;

        public ObtenirReglesExigencesRequest()
            : base()
        {
        }

        [DataMember()]
        public string Systeme
        {
            get
            {
                return _Systeme;
            }
            set
            {
                _Systeme = value;
            }
        }

        [DataMember()]
        public string LigneAffaire
        {
            get
            {
                return _LigneAffaire;
            }
            set
            {
                _LigneAffaire = value;
            }
        }

        [DataMember()]
        public string Reseau
        {
            get
            {
                return _Reseau;
            }
            set
            {
                _Reseau = value;
            }
        }

        [DataMember()]
        public string TypePreneur
        {
            get
            {
                return _TypePreneur;
            }
            set
            {
                _TypePreneur = value;
            }
        }

        [DataMember()]
        public List<InfoCouvertureAssure> Assures
        {
            get
            {
                return _Assures;
            }
            set
            {
                _Assures = value;
            }
        }
    }
}

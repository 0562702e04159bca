/*
 * Top-level result of ObtenirReglesExigences: a code string, a list of ExigencesAssure and a
 * Police object. Each of these carries its own Exigence list, so result items sit either at entry
 * level or at Police level.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response
{
    /// <summary>
    /// Shares the request's DTO namespace; the operation's XmlSerializerFormat means XmlSerializer,
    /// not these DataContract settings, shapes that operation's messages.
    /// </summary>
    [DataContract(Namespace = "urn:VALVIVIO.TPP.WCF.ObtenirReglesExigences/DTO", Name = "ObtenirReglesExigencesResponse")]
    public class ObtenirReglesExigencesResponse
    {
        private string _CodeAdmissibilite;
        /// <summary>
        /// The list and Police both start null; a consumer reading Police.Exigences needs Police
        /// set first.
        /// </summary>
        private List<ExigencesAssure> _Assures;
        private Police _Police;

        public ObtenirReglesExigencesResponse()
            : base()
        {
        }

        [DataMember()]
        public string CodeAdmissibilite
        {
            get
            {
                return _CodeAdmissibilite;
            }
            set
            {
                _CodeAdmissibilite = value;
            }
        }

        [DataMember()]
        public List<ExigencesAssure> Assures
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

        [DataMember()]
        public Police Police
        {
            get
            {
                return _Police;
            }
            set
            {
                _Police = value;
            }
        }
    }
}

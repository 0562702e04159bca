/*
 * Declares one WCF operation that takes the request DTO and returns the response DTO. It uses
 * XmlSerializer message formatting and declares TPPExceptionFaultWrapper as its fault detail.
 */
using VALVIVIO.TPP.Exceptions.Commun;
using System.ServiceModel;

namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences
{
    [ServiceContractAttribute(Namespace = "urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02", Name = "IGestionReglesExigences")]
    public interface IGestionReglesExigences
    {
        [OperationContractAttribute(Name = "ObtenirReglesExigences")]
        [FaultContract(typeof(TPPExceptionFaultWrapper))]
        [XmlSerializerFormatAttribute()]
        Entities.Response.ObtenirReglesExigencesResponse ObtenirReglesExigences(Entities.Request.ObtenirReglesExigencesRequest request);
    }
}

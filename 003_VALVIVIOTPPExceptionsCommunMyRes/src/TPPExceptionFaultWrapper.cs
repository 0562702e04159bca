using System.Runtime.Serialization;

namespace VALVIVIO.TPP.Exceptions.Commun
{
    /// <summary>
    /// Détail des fautes WCF de TPP, sous le nom et l'espace de noms que les clients connaissent.
    /// </summary>
    [DataContract(Name = "TPPExceptionFaultWrapper", Namespace = "http://schemas.datacontract.org/2004/07/VALVIVIO.TPP.Commun")]
    public class TPPExceptionFaultWrapper
    {
        [DataMember]
        public string ExceptionDetail { get; set; }

        [DataMember]
        public string MessageFrancais { get; set; }

        [DataMember]
        public string MessageAnglais { get; set; }
    }
}

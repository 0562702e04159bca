using System.Xml.Linq;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity
{
    /// <summary>
    /// Document ACORD de la proposition.
    /// </summary>
    public interface IAcordXML
    {
        XElement TXLife { get; set; }
    }
}

/*
 * Holds an ACORD TXLife XML tree. A new instance starts with an empty TXLife root holding empty
 * TXLifeRequest, TXLifeResponse and OLifEExtension children, in that order.
 */
using VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity;
using System.Xml.Linq;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity
{
    public class AcordXML : IAcordXML
    {
        public XElement TXLife { get; set; }

        public AcordXML() {
            TXLife = new XElement("TXLife");
            TXLife.Add(new XElement("TXLifeRequest"));
            TXLife.Add(new XElement("TXLifeResponse"));
            TXLife.Add(new XElement("OLifEExtension"));
        }
    }
}

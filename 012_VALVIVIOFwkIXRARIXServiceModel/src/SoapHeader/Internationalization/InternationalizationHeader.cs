using System.Runtime.Serialization;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.SoapHeader.Internationalization
{
    /// <summary>
    /// Contenu de l'en-tête SOAP "International" (http://www.w3.org/2005/09/ws-i18n) : la culture,
    /// la culture d'interface et le fuseau horaire RFC 822 de l'appelant.
    /// </summary>
    [DataContract(Name = "International", Namespace = "http://www.w3.org/2005/09/ws-i18n")]
    public class InternationalizationHeader
    {
        [DataMember(Name = "locale", Order = 0)]
        public string locale { get; set; }

        [DataMember(Name = "localeUI", Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string localeUI { get; set; }

        [DataMember(Name = "tz", Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public string Tz { get; set; }
    }
}

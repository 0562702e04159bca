/*
 * Holds one translated value as an English and a French string. The class has default internal
 * access.
 */
using VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity
{
    class DsignPValue : IDsignPValue
    {
        public string valeurAnglais { get; set; }
        public string valeurFrancais { get; set; }
    }
}

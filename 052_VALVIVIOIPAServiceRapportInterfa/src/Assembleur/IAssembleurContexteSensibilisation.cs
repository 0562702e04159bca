/*
 * Declares the contract that builds a ContexteTextesSensibilisation from an XDocument.
 */
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.Interface.Assembleur
{
    public interface IAssembleurContexteSensibilisation
    {
        ContexteTextesSensibilisation AssemblerContexte(XDocument xml111);
    }
}

/*
 * Sends a commission request XDocument to the illustration engine and returns its
 * IllustrationResponse.
 */
using FendeVan.Engine.Library.Interface;
using System.Xml.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer
{
    public interface ICommissionIllustrationServer
    {
        IllustrationResponse CalculerCommissions(XDocument requeteCommission);
    }
}

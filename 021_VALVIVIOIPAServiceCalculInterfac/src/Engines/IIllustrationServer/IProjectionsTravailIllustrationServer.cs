/*
 * Sends a projection illustration request XDocument to the engine and returns its
 * IllustrationResponse.
 */
using FendeVan.Engine.Library.Interface;
using System.Xml.Linq;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer
{
    public interface IProjectionsTravailIllustrationServer
    {
       IllustrationResponse CalculerProjection(XDocument illustrationRequest);   
    }
}

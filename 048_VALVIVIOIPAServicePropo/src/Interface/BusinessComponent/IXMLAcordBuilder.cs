using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent
{
    /// <summary>
    /// Construit le XML ACORD DSign_P à partir du XML d'illustration et des résultats de calcul.
    /// </summary>
    public interface IXMLAcordBuilder
    {
        /// <summary>
        /// Le document ACORD construit.
        /// </summary>
        IAcordXML xmlAcord { get; }

        void ChargerXML(XDocument reponseIllustrationRequest, XDocument responseCalcul, string baseNomFichier, CultureInfo currentCulture, List<IPAPlacement> placements);

        void ModifierNoeudTXLifeRequest(int policyId);

        void ModifierNoeudTXLifeResponse();

        void ModifierNoeudOlifEExtension();
    }
}

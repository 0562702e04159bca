/*
 * Produces the ACORD TXLife element by driving the injected builder through a fixed sequence. The
 * builder keeps the loaded documents and the xmlAcord tree between calls, so ChargerXML must run
 * first, then the TXLifeRequest, TXLifeResponse and OLifEExtension edits, before xmlAcord.TXLife
 * is read. The returned element belongs to the builder's state rather than being a copy.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;
using ShortBus;
using FendeVan.Engine.Library.Interface;
using FendeVan.Core.Tools.Interfaces;
using System.Xml.Linq;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Propo.BusinessComponent;
using FendeVan.Core.Models.Constants;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Web;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using System.Globalization;

namespace VALVIVIO.IPA.Service.Propo.BusinessWorkflow
{
    public class CreerXMLAcord : ICreerXMLAcord
    {
        private IMediator _mediator;
        private readonly IIllustrationServer _serviceCalculs;
        private IXMLAcordBuilder _xmlAcordBuilder;

        public CreerXMLAcord(IMediator mediator, IIllustrationServer serviceCalculs, IXMLAcordBuilder xmlAcordBuilder)
        {
            _mediator = mediator;
            _serviceCalculs = serviceCalculs;
            _xmlAcordBuilder = xmlAcordBuilder;
        }

        /// <summary>
        /// The loaded inputs include the illustration request, the parsed calculation results, the
        /// file name, the culture and the placement funds; policyId is used only by the
        /// request-node step.
        /// </summary>
        public async Task<XElement> CreerXMLACORD(int policyId, string nomFichier, XDocument xml111_DSign_I, XDocument resultatsCalcul, CultureInfo currentCulture, List<IPAPlacement> placements)
        {
                       
            _xmlAcordBuilder.ChargerXML(xml111_DSign_I, resultatsCalcul, nomFichier, currentCulture, placements);
            _xmlAcordBuilder.ModifierNoeudTXLifeRequest(policyId);

            _xmlAcordBuilder.ModifierNoeudTXLifeResponse();
            _xmlAcordBuilder.ModifierNoeudOlifEExtension();

            return _xmlAcordBuilder.xmlAcord.TXLife;
        }       
    }
}

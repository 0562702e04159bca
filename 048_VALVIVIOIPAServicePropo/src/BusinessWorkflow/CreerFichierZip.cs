/*
 * Packages the signed ACORD XML for a policy as a zip in memory. It first gets a base file name
 * and the policy's platform code, then has the assembler build the signed XmlDocument. That
 * document is written as a single "<base>.xml" entry, and the zip stream comes back with the name
 * "<base>.zip" inside a service response.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Propo.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent.Reponse;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Xml;

namespace VALVIVIO.IPA.Service.Propo.BusinessWorkflow
{
    public class CreerFichierZIP : ICreerFichierZIP
    {
        private IIllustration _serviceIllustration;
        private IAssemblerXML _assembleurXML { get; set; }
        private IFichierZip _fichierZipBC { get; set; }

        public CreerFichierZIP(IAssemblerXML assembleur, IFichierZip fichierZip, IIllustration serviceIllustration)
        {
            _assembleurXML = assembleur;
            _fichierZipBC = fichierZip;
            _serviceIllustration = serviceIllustration;
            
        }
        
        /// <summary>
        /// For example, a base name "ABC" gives the entry "ABC.xml" and the file name "ABC.zip".
        /// </summary>
        public async Task<ReponseService<ICreerZipReponse>> CreerZIP_DSIGN_P(int policyId, System.Globalization.CultureInfo currentCulture)
        {
            var nomBaseFichier = await _fichierZipBC.GenererNomFichierXml(policyId, currentCulture);

            // The platform code chooses which PDFs the assembler embeds.
            var plateforme = _serviceIllustration.ObtenirPolice(policyId).Donnees.Plateforme;
            
            XmlDocument xmlDsignP = await _assembleurXML.AssemblerXML_DSIGN_P(policyId, nomBaseFichier, currentCulture, plateforme);
           
            var zipInMemoryStream = new MemoryStream();
            // leaveOpen is true so that disposing the archive writes the zip's central directory
            // while keeping the MemoryStream usable afterwards.
            using (var archive = new ZipArchive(zipInMemoryStream, ZipArchiveMode.Create, true))
            {
                var fichierXMLDSIGN_P = archive.CreateEntry(string.Concat(nomBaseFichier, ".xml"));

                using (Stream entryStream = fichierXMLDSIGN_P.Open())
                {
                    // Disposing the writer flushes the XML text into the entry before the archive
                    // closes.
                    using (StreamWriter streamWriter = new StreamWriter(entryStream))
                    {
                        streamWriter.Write(xmlDsignP.OuterXml);
                    }
                }
            }
            // The stream is rewound only after the archive is disposed, so readers start at the
            // first byte of a complete zip; the caller owns and must dispose it.
            zipInMemoryStream.Position = 0;

            var donneRetour = new CreerZipReponse()
            {
                NomFichier = string.Format("{0}.zip", nomBaseFichier),
                contenuFichierZip = zipInMemoryStream,
                XmlDsignP = xmlDsignP
            };
            
            // The result is always marked successful with an empty message list; only exceptions
            // from the calls above signal failure.
            var reponseService = new ReponseService<ICreerZipReponse>()
            {
                Donnees = new CreerZipReponse()
                {
                    NomFichier = string.Format("{0}.zip", nomBaseFichier),
                    contenuFichierZip = zipInMemoryStream,
                    XmlDsignP = xmlDsignP
                },
                EstSucces = true,
                Messages = new System.Collections.Generic.List<Message>()
            };
            
            return reponseService;
        }
    }
}

/*
 * Builds a TXLife XML document inside the injected IAcordXML from an illustration request and a
 * calculation response. ChargerXML must run first: it loads both documents and sets Plateforme,
 * the premium or deposit totals and the file base name that later steps read.
 * ModifierNoeudTXLifeRequest then builds Holding, Policy, Life and each Coverage. It copies
 * request values found by XPath and turns codes into output values through IDSignTranslator keys.
 * Writing the coverages fills _listeCorrespondances, ListeCouvTraitees and TableauAvenantsTraites,
 * which the Party, Relation, RequirementInfo and proof nodes read afterwards, so Holding must be
 * built before them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Propo.BusinessEntity;
using VALVIVIO.IPA.Service.Propo.BusinessEntity.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Core.Models.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Data.Entity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;

namespace VALVIVIO.IPA.Service.Propo.BusinessComponent {
    /// <summary>
    /// Holds per-document state across calls: the loaded documents, the party map, and the coverage
    /// and rider numbering. Nothing here clears the maps between builds, so entries from an earlier
    /// build stay in a reused instance.
    /// </summary>
    public class XMLAcordBuilder : IXMLAcordBuilder {
        /// <summary>
        /// Product codes, as the decimal text of CoverageProductCode values, for which
        /// AjouterNoeudCoverageOLifEExtensionCategorieProduit writes CategorieProduit even when the
        /// coverage type is not one it accepts. The set is static, so the helper that fills it must
        /// be static too.
        /// </summary>
        private static readonly HashSet<String> _garantiesPourOLifEExtensionCategorieProduit = new HashSet<string>(new[] { CastCoverageProductCodeToString(CoverageProductCode.soins),
                                                                                                                          CastCoverageProductCodeToString(CoverageProductCode.SoinsJeune),
                                                                                                                          CastCoverageProductCodeToString(CoverageProductCode.baseImm),
                                                                                                                          CastCoverageProductCodeToString(CoverageProductCode.baseC),
                                                                                                                          CastCoverageProductCodeToString(CoverageProductCode.exondJ),
                                                                                                                          CastCoverageProductCodeToString(CoverageProductCode.exond),
                                                                                                                          CastCoverageProductCodeToString(CoverageProductCode.SoinsExtIndependant)
                                                                                                                        });
        /// <summary>
        /// Second set checked by the same CategorieProduit rule; a product code in either set is
        /// enough.
        /// </summary>
        private static readonly HashSet<string> _garantiesInvaliditeCategorieProduit = new HashSet<string>(new[] {CastCoverageProductCodeToString(CoverageProductCode.ipApresSeulePeriodePermanente),
                                                                                                                  CastCoverageProductCodeToString(CoverageProductCode.exp),
                                                                                                                  CastCoverageProductCodeToString(CoverageProductCode.expPPLGPPPH),
                                                                                                                  CastCoverageProductCodeToString(CoverageProductCode.IpApresSeulePeriodePermanente2)
                                                                                                                });
        /// <summary>
        /// Rider product codes whose CovOption gets PeriodeProfHabitCode and
        /// PeriodeProfHabitCodeSommaire copied from the request; other riders get empty elements.
        /// </summary>
        private static readonly HashSet<string> _avenantsPPPH = new HashSet<string>(new[] { CastCoverageProductCodeToString(CoverageProductCode.exd),
                                                                                            CastCoverageProductCodeToString(CoverageProductCode.exp),
                                                                                            CastCoverageProductCodeToString(CoverageProductCode.expPPLGPPPH),
                                                                                            CastCoverageProductCodeToString(CoverageProductCode.exndPPPH),
                                                                                            CastCoverageProductCodeToString(CoverageProductCode.SoinsExtIndependant),
                                                                                            CastCoverageProductCodeToString(CoverageProductCode.SoinsExtIndepBenefPut)});

        /// <summary>
        /// Rider product codes that, on platform 1037400004, take their InitCovAmt from the
        /// calculation's MontantRenteTotale instead of the request.
        /// </summary>
        private static readonly HashSet<string> _avenantsIP = new HashSet<string>(new[] { CastCoverageProductCodeToString(CoverageProductCode.exd),
                                                                                          CastCoverageProductCodeToString(CoverageProductCode.exp),
                                                                                          CastCoverageProductCodeToString(CoverageProductCode.expPPLGPPPH),
                                                                                          CastCoverageProductCodeToString(CoverageProductCode.exndPPPH),
                                                                                          CastCoverageProductCodeToString(CoverageProductCode.IpApresSeulePeriodePermanente2)});

        /// <summary>
        /// Fixed Approval entries, written in this order only under the OLifEExtension of the
        /// declaration-and-signature attachment; the strings are copied into attributes as they
        /// stand.
        /// </summary>
        private static readonly IEnumerable<Approval> _approvals = new List<Approval>() 
        {
            new Approval("ProductApproval1","874","250", "0.25", "2.75"),
            new Approval("ProductApproval2","65","405", "35.75", "1"),
            new Approval("ProductApproval3","874","250", "0.25", "3"),
            new Approval("ProductApproval4","60","405", "40", "0.75")
        };

        /// <summary>
        /// Maps a request coverage id to its 1-based output position (index + 1). Each id is
        /// written once, when its coverage node is built, and read for CouvertureID, CodeRelation
        /// and CodeRelationGRP. A lookup of an id not yet added yields 0 through TryGetValue.
        /// </summary>
        public virtual Dictionary<string, int> ListeCouvTraitees { get; set; }
        public virtual string Plateforme { get; set; }
        /// <summary>
        /// Maps a request rider id to its AvenantId number, from 1000 upward.
        /// AjouterNoeudsCovOption fills it, and it is read for CodeRelation of coverages other than
        /// types 3 and 4, and for CodeRelationGRP.
        /// </summary>
        public virtual Dictionary<string, int> TableauAvenantsTraites { get; set; }

        /// <summary>
        /// Illustration request loaded by ChargerXML; the source of nearly every value read through
        /// ObtenirValeurXPath.
        /// </summary>
        private XmlDocument _request;
        /// <summary>
        /// Calculation response; supplies premiums, deposits, disbursements and indicators, matched
        /// by coverage id where they are per coverage.
        /// </summary>
        private XmlDocument _responseCalcul;
        private readonly IDSignTranslator _designTranslator;

        /// <summary>
        /// Set by ChargerXML only when Plateforme is not 1037400002; otherwise they stay null.
        /// </summary>
        private string _primeAnnuelleTotaleVS;
        private string _primeModaleTotaleVS;
        /// <summary>
        /// Set by ChargerXML only when Plateforme is 1037400002.
        /// </summary>
        private string _depotMensuel;
        private string _depotAnnuel;

        /// <summary>
        /// Fund placements, kept only for platform 1037400002 and iterated by
        /// AjouterNoeudOLifEExtension under the same platform test.
        /// </summary>
        private List<IPAPlacement> _placements;
        /// <summary>
        /// Base for the attachment file names and for the .zip source name.
        /// </summary>
        private string _baseNomFichier;

        private readonly IAcordXML _xmlAcord;
        /// <summary>
        /// Maps a request party id to output identifiers: a partyId GUID, an assureId and the
        /// insured and child flags. Only AjouterNoeudLifeParticipant adds entries, so every reader
        /// that indexes it needs the party to have appeared as a coverage participant first;
        /// otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, ICorrespondances> _listeCorrespondances;
        /// <summary>
        /// Last assureId handed out. It is incremented before use, so the first new party gets "1"
        /// and the second "2".
        /// </summary>
        private int _dernierAssureIdDSingP;
        /// <summary>
        /// Next rider number. It starts at 1000 in the constructor and grows by one per rider
        /// across the whole document.
        /// </summary>
        private int _avenantId;

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IObtenirRenseignementsProfessionnels _obtenirRenseignementsProfessionnels;

        /// <summary>
        /// Exposes the document under construction so callers can read the result after the build
        /// steps.
        /// </summary>
        public IAcordXML xmlAcord { get { return _xmlAcord; } }

        private int AvenantId
        {
            get { return _avenantId; }
            set { _avenantId = value; }
        }

        public XMLAcordBuilder(IAcordXML acordXML, IDSignTranslator designTranslator, IFendeVanDbContextFactory dbContextFactory, IObtenirRenseignementsProfessionnels obtenirRenseignementsProfessionnels) {
            _xmlAcord = acordXML;
            _designTranslator = designTranslator;
            _listeCorrespondances = new Dictionary<string, ICorrespondances>();
            ListeCouvTraitees = new Dictionary<string, int>();
            TableauAvenantsTraites = new Dictionary<string, int>();
            _dernierAssureIdDSingP = 0;

            _dbContextFactory = dbContextFactory;
            _obtenirRenseignementsProfessionnels = obtenirRenseignementsProfessionnels;

            // Rider numbering starts here; for example, the third rider processed in the document
            // gets 1002.
            AvenantId = 1000;
        }

        /// <summary>
        /// Must be called before any build method. Reads Plateforme from the request's policy
        /// ProductCode, then pulls either deposit totals (platform 1037400002) or premium totals
        /// from the response. Each of those nodes must exist, or InnerText throws
        /// NullReferenceException.
        /// </summary>
        public void ChargerXML(XDocument reponseIllustrationRequest, XDocument responseCalcul, string baseNomFichier, CultureInfo currentCulture, List<IPAPlacement> placements) {
            // The culture is set first so every later Translate call in this build uses it.
            _designTranslator.DefinirCultureCourante(currentCulture);
            _request = new XmlDocument();
            // Converts the LINQ documents into XmlDocument so the XmlNode XPath API used
            // throughout the class can query them.
            _request.Load(reponseIllustrationRequest.CreateReader());
            // Plateforme drives nearly every branch below. A request without this node makes
            // InnerText throw.
            Plateforme = _request.SelectSingleNode("/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode").InnerText;

            _responseCalcul = new XmlDocument();
            _responseCalcul.Load(responseCalcul.CreateReader());

            if (Plateforme == "1037400002") {
                _depotMensuel = _responseCalcul.SelectSingleNode(".//DepotMensuel").InnerText;
                _depotAnnuel = _responseCalcul.SelectSingleNode(".//DepotAnnuel").InnerText;
                // Placements are stored only on this platform. For the others _placements stays
                // null and is not iterated, because AjouterNoeudOLifEExtension checks the same
                // platform value.
                _placements = placements;
            }
            else {
                _primeAnnuelleTotaleVS = _responseCalcul.SelectSingleNode(".//PrimeAnnuelleTotaleVS").InnerText;
                _primeModaleTotaleVS = _responseCalcul.SelectSingleNode(".//PrimeModaleTotaleVS").InnerText;
            }
            _baseNomFichier = baseNomFichier;
        }

        /// <summary>
        /// Entry point for the request side. The single primaryObjectID GUID becomes the Holding id
        /// and the OriginatingObjectID of every Relation, which links them.
        /// </summary>
        public void ModifierNoeudTXLifeRequest(int policyId) {
            var primaryObjectID = Guid.NewGuid();

            var noeudTXLifeRequest = _xmlAcord.TXLife.Element("TXLifeRequest");
            noeudTXLifeRequest.SetAttributeValue("PrimaryObjectID", primaryObjectID.ToString());
            // TransRefGUID is a separate fresh GUID on each call, unrelated to primaryObjectID.
            noeudTXLifeRequest.Add(new XElement("TransRefGUID", Guid.NewGuid().ToString()));
            noeudTXLifeRequest.Add(new XElement("TransType", new XAttribute("tc", 111)));
            // TransExeDate and TransExeTime are added empty; nothing in this class fills them.
            noeudTXLifeRequest.Add(new XElement("TransExeDate"));
            noeudTXLifeRequest.Add(new XElement("TransExeTime"));
            noeudTXLifeRequest.Add(new XElement("TransMode", "Original", new XAttribute("tc", 2)));
            noeudTXLifeRequest.Add(new XElement("IllustrationRequest"));

            AjouterNoeudOLifE(noeudTXLifeRequest, primaryObjectID, policyId);
        }

        /// <summary>
        /// The order matters: AjouterNoeudHolding writes the coverages and fills
        /// _listeCorrespondances, which AjouterNoeudsParty and AjouterNoeudRelationHoldingParty
        /// then walk. Calling those two first would emit no Party or Relation nodes.
        /// </summary>
        public void AjouterNoeudOLifE(XElement noeudTXLifeRequest, Guid primaryObjectID, int policyId) {
            noeudTXLifeRequest.Add(new XElement("OLifE"));
            var noeudOLifE = noeudTXLifeRequest.Element("OLifE");
            AjouterNoeudHolding(noeudOLifE, primaryObjectID);
            AjouterNoeudsParty(noeudOLifE, primaryObjectID.ToString(), policyId);
            AjouterNoeudRelationHoldingParty(noeudOLifE, primaryObjectID.ToString());
        }

        /// <summary>
        /// Emits a Party only for mapped parties that the request marks as insured, through a
        /// Relation whose RelationRoleCode has tc 32 and the text Insured. A party known only as a
        /// child still gets a Relation later, but no Party here.
        /// </summary>
        public void AjouterNoeudsParty(XElement noeudOLifE, string primaryObjectId, int policyId) {
            foreach (var item in _listeCorrespondances) {
                var idAssureDesignI = item.Key;
                // The XPath requires both the RelatedObjectID and the role element's tc and text
                // to match; the request party id is inserted into the expression as is.
                var RelationNodeAssure = _request.SelectSingleNode(string.Format(".//Relation[ @RelatedObjectID = '{0}' and RelationRoleCode[@tc = '32'] = 'Insured' ]", idAssureDesignI));

                if (RelationNodeAssure != null) {
                    AjouterNoeudParty(noeudOLifE, idAssureDesignI, policyId);
                }
            }
        }

        /// <summary>
        /// Builds one Party under its new GUID; the request party id is used only to locate the
        /// source values.
        /// </summary>
        public void AjouterNoeudParty(XElement noeudOLifE, string partyIdDesignI, int policyId) {
            var partyId = _listeCorrespondances[partyIdDesignI].partyId;

            var noeudParty = new XElement("Party");
            noeudParty.SetAttributeValue("id", partyId);
            noeudParty.Add(new XElement("PartyTypeCode", "Person", new XAttribute("tc", 1)));
            // A missing source node gives an empty string through ObtenirValeurXPath, so FullName
            // is then present but empty.
            noeudParty.Add(new XElement("FullName", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/FullName", partyIdDesignI))));
            AjouterNoeudPerson(noeudParty, _listeCorrespondances[partyIdDesignI].assureId, partyIdDesignI, policyId);

            // Employment is added after Person, so Person comes before Employment inside Party.
            AjouterNoeudEmployement(noeudParty, _request, partyIdDesignI);

            noeudOLifE.Add(noeudParty);
        }

        /// <summary>
        /// Employment/OLifEExtension is attached only when at least one of the two codes is
        /// present. When only one is set, the other is still written with tc="". For example,
        /// MajorationRevenu set and RegroupementContrat missing gives both children, the second one
        /// empty.
        /// </summary>
        public virtual void AjouterNoeudEmployement(XElement noeudParty, XmlDocument document, string partyIdDesignI) {
            var noeudEmployment = new XElement("Employment");
            var noeudOLifEExtension = new XElement("OLifEExtension");

            string majorationRevenu = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Employment/OLifEExtension/MajorationRevenu/@tc", partyIdDesignI));
            noeudOLifEExtension.Add(new XElement("MajorationRevenu", new XAttribute("tc", majorationRevenu)));

            string regroupementContrat = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Employment/OLifEExtension/RegroupementContrat/@tc", partyIdDesignI));
            noeudOLifEExtension.Add(new XElement("RegroupementContrat", new XAttribute("tc", regroupementContrat)));

            if (!String.IsNullOrEmpty(majorationRevenu) || !String.IsNullOrEmpty(regroupementContrat)) {
                noeudEmployment.Add(noeudOLifEExtension);
                noeudParty.Add(noeudEmployment);
            }
        }

        /// <summary>
        /// Returns the birth-date text so callers can reuse it; AjouterNoeudParty ignores the
        /// return value.
        /// </summary>
        public string AjouterNoeudPerson(XElement noeudParty, string idAssure, string partyIdDesignI, int policyId) {
            noeudParty.Add(new XElement("Person"));
            var noeudPerson = noeudParty.Element("Person");

            // Prefix, Suffix and NetIncomeAmt are written as empty placeholders.
            noeudPerson.Add(new XElement("Prefix"));
            noeudPerson.Add(new XElement("FirstName", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/FirstName", partyIdDesignI))));
            noeudPerson.Add(new XElement("MiddleName", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/MiddleName", partyIdDesignI))));
            noeudPerson.Add(new XElement("LastName", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/LastName", partyIdDesignI))));
            noeudPerson.Add(new XElement("Suffix"));

            noeudPerson.Add(new XElement("Gender"));
            var genderTC = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/Gender/@tc", partyIdDesignI));
            noeudPerson.Element("Gender").SetAttributeValue("tc", genderTC);
            // The Gender text is the translation of the request's gender tc, and the tc itself is
            // copied unchanged.
            var genderDSignP = ObtenirValeurDesignP("party.person.gender.value.{0}.dsignp", genderTC);
            noeudPerson.Element("Gender").Value = genderDSignP;

            noeudPerson.Add(new XElement("BirthDate"));
            var birthDate = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/BirthDate", partyIdDesignI));
            noeudPerson.Element("BirthDate").Value = birthDate;

            // Age is taken from the request's ActualAge, not computed from BirthDate.
            noeudPerson.Add(new XElement("Age", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/ActualAge", partyIdDesignI))));
            noeudPerson.Add(new XElement("NetIncomeAmt"));

            // Occupation is placed between NetIncomeAmt and the Person OLifEExtension.
            AjouterOccupation(noeudPerson, _request, partyIdDesignI, policyId);

            noeudPerson.Add(new XElement("OLifEExtension"));
            var noeudOLifEExtension = noeudPerson.Element("OLifEExtension");
            noeudOLifEExtension.Add(new XElement("AssureID"));
            // AssureID is the sequential number given when the party was first seen as a coverage
            // participant.
            noeudOLifEExtension.Element("AssureID").Value = _listeCorrespondances[partyIdDesignI].assureId;

            return birthDate;
        }

        /// <summary>
        /// Writes nothing when ProfessionCode is missing. With a profession but no industry,
        /// Occupation holds only the ProfessionCode attribute. With both codes, it also holds the
        /// industry code and two ResourceData entries whose French and English names come from the
        /// professional-information service.
        /// </summary>
        public virtual void AjouterOccupation(XElement noeudPerson, XmlDocument document, string partyIdDesignI, int policyId) {
            var noeudOccupation = new XElement("Occupation");
            string professionCode = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/Occupation/@ProfessionCode", partyIdDesignI));

            if (!String.IsNullOrEmpty(professionCode)) {
                noeudOccupation.Add(new XAttribute("ProfessionCode", professionCode));
                var noeudOccupationOLifEExtension = new XElement("OLifEExtension");

                var industrieCode = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/Occupation/OLifEExtension/Industrie/@CodeIndustrie", partyIdDesignI));
                if (!String.IsNullOrEmpty(industrieCode)) {
                    noeudOccupationOLifEExtension.Add(new XElement("Industrie", new XAttribute("CodeIndustrie", industrieCode)));

                    // The service is called with the policy id and null, so the names are what it
                    // returns for the policy; they are placed under this party's codes. The call
                    // happens once per party that has both codes, and Donnees must not be null.
                    var professionIndustrieNom = _obtenirRenseignementsProfessionnels.Obtenir(policyId, null).Donnees;

                    var noeudOccupationOLifEExtensionResourceDataProfession = new XElement("ResourceData",
                        new XAttribute("classKey", "Profession"),
                        new XAttribute("name", professionCode),
                        new XElement("value", new XAttribute("culture", "fr-CA"), professionIndustrieNom.ProfessionNoms?["fr"] ?? String.Empty),
                        new XElement("value", new XAttribute("culture", "en-US"), professionIndustrieNom.ProfessionNoms?["en"] ?? String.Empty)
                    );
                    noeudOccupationOLifEExtension.Add(noeudOccupationOLifEExtensionResourceDataProfession);

                    var noeudOccupationOLifEExtensionResourceDataIndustrie = new XElement("ResourceData",
                        new XAttribute("classKey", "Industrie"),
                        new XAttribute("name", industrieCode),
                        new XElement("value", new XAttribute("culture", "fr-CA"), professionIndustrieNom.IndustrieNoms?["fr"] ?? String.Empty),
                        new XElement("value", new XAttribute("culture", "en-US"), professionIndustrieNom.IndustrieNoms?["en"] ?? String.Empty)
                    );
                    noeudOccupationOLifEExtension.Add(noeudOccupationOLifEExtensionResourceDataIndustrie);

                    noeudOccupation.Add(noeudOccupationOLifEExtension);
                }

                noeudPerson.Add(noeudOccupation);
            }
        }

        /// <summary>
        /// Writes one Relation per role flag. A party flagged both insured and child, which the
        /// IP-dispos update in AjouterNoeudLifeParticipant can produce, gets two Relation nodes,
        /// each with its own GUID.
        /// </summary>
        public void AjouterNoeudRelationHoldingParty(XElement noeudOLifE, string primaryObjectId) {
            foreach (var item in _listeCorrespondances) {

                if (_listeCorrespondances[item.Key].IndicateurAssure) {
                    AjouterNoeudRElationHoldingPartyRelationRoleCode(noeudOLifE, primaryObjectId, item, RelationRoleCode.Insured);
                }

                if (_listeCorrespondances[item.Key].IndicateurEnfant) {
                    AjouterNoeudRElationHoldingPartyRelationRoleCode(noeudOLifE, primaryObjectId, item, RelationRoleCode.Child);
                }
            }
        }

        /// <summary>
        /// RelatedObjectID is the party's new GUID and OriginatingObjectID is the Holding id.
        /// RelationRoleCode carries the enum name as text and its integer value as tc.
        /// </summary>
        private void AjouterNoeudRElationHoldingPartyRelationRoleCode(XElement noeudOLifE, string primaryObjectId, KeyValuePair<string, ICorrespondances> item, RelationRoleCode relationRoleCode) {
            var id = Guid.NewGuid();

            var noeudRelation = new XElement("Relation");
            noeudRelation.SetAttributeValue("id", id.ToString());
            noeudRelation.SetAttributeValue("OriginatingObjectID", primaryObjectId);
            noeudRelation.SetAttributeValue("RelatedObjectID", _listeCorrespondances[item.Key].partyId);
            noeudRelation.Add(new XElement("OriginatingObjectType", "Holding", new XAttribute("tc", 4)));
            noeudRelation.Add(new XElement("RelatedObjectType", "Party", new XAttribute("tc", 6)));
            noeudRelation.Add(new XElement("RelationRoleCode", relationRoleCode.ToString(), new XAttribute("tc", (int)relationRoleCode)));

            noeudOLifE.Add(noeudRelation);
        }

        /// <summary>
        /// Policy, and with it every coverage and the party map, is built before the attachments
        /// and the empty Children extension.
        /// </summary>
        public void AjouterNoeudHolding(XElement noeudOLifE, Guid primaryObjectID) {
            noeudOLifE.Add(new XElement("Holding"));
            var noeudHolding = noeudOLifE.Element("Holding");
            noeudHolding.SetAttributeValue("id", primaryObjectID.ToString());
            noeudHolding.Add(new XElement("HoldingTypeCode", "Policy", new XAttribute("tc", 2)));
            AjouterNoeudPolicy(noeudHolding);
            AjouterNoeudsAttachment(noeudHolding);
            noeudHolding.Add(new XElement("OLifEExtension"));
            noeudHolding.Element("OLifEExtension").Add(new XElement("Children"));
        }

        /// <summary>
        /// Policy children come in this order: LineOfBusiness, an empty ProductCode, Life, an empty
        /// FinancialActivity, PaymentMode, PaymentAmt, AnnualPaymentAmt, RequirementInfo,
        /// OLifEExtension. Life comes before RequirementInfo because RequirementInfo needs the
        /// party map that Life fills.
        /// </summary>
        public void AjouterNoeudPolicy(XElement noeudHolding) {
            noeudHolding.Add(new XElement("Policy"));
            var noeudPolicy = noeudHolding.Element("Policy");
            noeudPolicy.Add(new XElement("LineOfBusiness", "Life", new XAttribute("tc", 1)));
            noeudPolicy.Add(new XElement("ProductCode"));
            AjouterNoeudLife(noeudPolicy);
            noeudPolicy.Add(new XElement("FinancialActivity"));
            AjouterNoeudPaymentMode(noeudPolicy);

            // For PaymentAmt, a request PaymentMode tc of "1" selects the annual amount. Any other
            // value, including a missing mode, selects the monthly or modal amount; for example,
            // platform 1037400002 with tc 4 writes _depotMensuel.
            if (Plateforme == "1037400002") {
                if (ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc") == 1.ToString()) {
                    noeudPolicy.Add(new XElement("PaymentAmt", _depotAnnuel));
                }
                else {
                    noeudPolicy.Add(new XElement("PaymentAmt", _depotMensuel));
                }
            }
            else {
                if (ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc") == 1.ToString()) {
                    noeudPolicy.Add(new XElement("PaymentAmt", _primeAnnuelleTotaleVS));
                }
                else {
                    noeudPolicy.Add(new XElement("PaymentAmt", _primeModaleTotaleVS));
                }
            }

            // On 1037400002, AnnualPaymentAmt is filled only in annual mode and left empty
            // otherwise. On other platforms it is always the annual total.
            if (Plateforme == "1037400002") {
                if (ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc") == 1.ToString()) {
                    noeudPolicy.Add(new XElement("AnnualPaymentAmt", _depotAnnuel));
                }
                else {
                    noeudPolicy.Add(new XElement("AnnualPaymentAmt", String.Empty));
                }
            }
            else {
                noeudPolicy.Add(new XElement("AnnualPaymentAmt", _primeAnnuelleTotaleVS));
            }

            // Requires _listeCorrespondances to be filled, which is why it runs after
            // AjouterNoeudLife.
            AjouterNoeudRequirementInfo(noeudPolicy, _request.SelectNodes("/TXLife/TXLifeRequest/OLifE/Holding/Policy/RequirementInfo").OfType<XmlNode>(), _listeCorrespondances);
            noeudPolicy.Add(new XElement("OLifEExtension"));
            var noeudPolicyOLifEExtension = noeudPolicy.Element("OLifEExtension");

            // Only tc "1" counts as true. A missing value or any other value writes False with tc
            // 0.
            if (ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndValeurRachat/@tc") == "1") {
                noeudPolicyOLifEExtension.Add(new XElement("IndValeurRachat", "True", new XAttribute("tc", 1)));
            }
            else {
                noeudPolicyOLifEExtension.Add(new XElement("IndValeurRachat", "False", new XAttribute("tc", 0)));
            }

            // IndProduitCPP copies the request's IndProdCPP text, which several checks below
            // compare with "1".
            noeudPolicyOLifEExtension.Add(new XElement("IndProduitCPP", ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP")));
            // The version comes from the translator's application.version key, not from the
            // request.
            noeudPolicyOLifEExtension.Add(new XElement("VersionSystemeIllustration", ObtenirValeurDesignP("application.version")));

            ObtenirNoeudGroupeAffinite(noeudPolicyOLifEExtension, _request);

            // NumeroABF and Reference are optional: when they are absent or empty in the request,
            // no element is written.
            string numeroABF = ObtenirValeurXPath(_request, "/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/NumeroABF");
            
            if (!String.IsNullOrEmpty(numeroABF)) {
                noeudPolicyOLifEExtension.Add(new XElement("NumeroABF", numeroABF));
            }

            string numeroReference = ObtenirValeurXPath(_request, "/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/Reference/NumeroReference");

            if (!String.IsNullOrEmpty(numeroReference)) {
                XElement referenceNumeroReference = new XElement("Reference");
                referenceNumeroReference.Add(new XElement("NumeroReference", numeroReference));
                noeudPolicyOLifEExtension.Add(referenceNumeroReference);
            }
        }

        /// <summary>
        /// Adds GroupeAffinite only when the request has a non-empty CodeGroupe.
        /// </summary>
        public virtual void ObtenirNoeudGroupeAffinite(XElement noeudPolicyOlifEExtension, XmlDocument document) {
            var codeGroupe = ObtenirValeurXPath(document, "/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/GroupeAffinite/@CodeGroupe");

            if (!String.IsNullOrEmpty(codeGroupe)) {
                noeudPolicyOlifEExtension.Add(new XElement("GroupeAffinite", new XAttribute("CodeGroupe", codeGroupe)));
            }
        }

        /// <summary>
        /// Copies only RequirementInfo entries that carry AppliesToPartyID, and rewrites that id to
        /// the party's new GUID. The rewrite throws KeyNotFoundException if the party never
        /// appeared as a coverage participant. Each ReqCode element must carry a tc attribute.
        /// </summary>
        public void AjouterNoeudRequirementInfo(XElement noeudPolicy, IEnumerable<XmlNode> listeRequirementInfo, Dictionary<string, ICorrespondances> listeCorrespondances) {
            foreach (XmlNode noeud in listeRequirementInfo) {
                XmlAttribute appliesToPartyID = noeud.Attributes["AppliesToPartyID"];

                if (appliesToPartyID != null) {
                    var reqCode = noeud.SelectSingleNode("ReqCode").Attributes["tc"].Value;

                    // Code 143 is written as 241; every other code passes through unchanged.
                    if (reqCode == "143") {
                        reqCode = "241";
                    }

                    noeudPolicy.Add(new XElement("RequirementInfo", new XAttribute("AppliesToPartyID", listeCorrespondances[appliesToPartyID.Value].partyId), new XElement("ReqCode", new XAttribute("tc", reqCode))));
                }
            }
        }

        /// <summary>
        /// Writes the coverages first, then InitialPremAmt, DivType and the Life OLifEExtension.
        /// That last element reads the party map the coverages fill.
        /// </summary>
        public void AjouterNoeudLife(XElement noeudPolicy) {
            noeudPolicy.Add(new XElement("Life"));
            var noeudLife = noeudPolicy.Element("Life");
            AjouterNoeudsCoverage(noeudLife);

            switch (Plateforme) {
                case "1037400002":
                    // On 1037400002, only PaymentMode tc 4 writes the monthly deposit; every other
                    // mode writes an empty InitialPremAmt. Other platforms always write the modal
                    // total.
                    if (ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc") == 4.ToString()) {
                        noeudLife.Add(new XElement("InitialPremAmt", _depotMensuel));
                    }
                    else {
                        noeudLife.Add(new XElement("InitialPremAmt", string.Empty));
                    }
                    break;

                default:
                    noeudLife.Add(new XElement("InitialPremAmt", _primeModaleTotaleVS));
                    break;
            }

            AjouterNoeudDivType(noeudLife);
            AjouterNoeudOLifEExtension(noeudLife);
        }

        /// <summary>
        /// Selects the top-level coverages, sorts them by OrdreTriProtection and numbers them with
        /// a running index. Children of the two IP-dispos products are emitted right after their
        /// parent and share the same counter. For example, parent A at index 0, its two children at
        /// 1 and 2 and the next coverage B at 3 give ListeCouvTraitees values 1, 2, 3 and 4.
        /// </summary>
        public void AjouterNoeudsCoverage(XElement noeudLife) {
            var doc = XElement.Parse(_request.OuterXml);
            // Both filters drop children of products 1037419009 and 1037419010, coverages with
            // IndicateurProduitCapsil 0, GRP protections, and coverages whose CoverageType tc is
            // not 1 with category HL_SOLOSS or Health. Platform 1037400004 also drops such
            // coverages with category DI.
            var xpathProduitsRequest = Plateforme == "1037400004"
                ? ".//Coverage[not(OLifEExtension/ParentCoverageID and ProductCode = '1037419009') and not(OLifEExtension/ParentCoverageID and ProductCode = '1037419010') and not(OLifEExtension/IndicateurProduitCapsil = '0') and not(OLifEExtension/CodeProtection = 'GRP') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'DI') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'HL_SOLOSS') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'Health')]"
                : ".//Coverage[not(OLifEExtension/ParentCoverageID and ProductCode = '1037419009') and not(OLifEExtension/ParentCoverageID and ProductCode = '1037419010') and not(OLifEExtension/IndicateurProduitCapsil = '0') and not(OLifEExtension/CodeProtection = 'GRP') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'HL_SOLOSS') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'Health')]";

            // int.Parse requires every selected coverage to have a numeric OrdreTriProtection.
            // OrderBy is stable, so equal values keep document order.
            var listeProduitsRequest = doc.XPathSelectElements(xpathProduitsRequest).OrderBy(x => int.Parse(x.Element("OLifEExtension").Element("OrdreTriProtection").Value));

            int index = 0;

            foreach (var item in listeProduitsRequest) {
                string idAvenant = item.Attribute("id").Value;
                AjouterNoeudCoverage(noeudLife, idAvenant, index);
                index++;

                var parentProductCode = item.Element("ProductCode").Value;

                if (parentProductCode == CastCoverageProductCodeToString(CoverageProductCode.IPDispozMlade) || parentProductCode == CastCoverageProductCodeToString(CoverageProductCode.IPDispozFamille)) {
                    // index is passed by ref so that the emitted children advance the shared
                    // counter.
                    AjouterNoeudsEnfantsDuParent(doc, idAvenant, noeudLife, ref index);
                }

            }
        }

        /// <summary>
        /// Matches children by ParentCoverageID alone, whatever their product or type, and sorts
        /// them by OrdreTriProtection before numbering.
        /// </summary>
        public void AjouterNoeudsEnfantsDuParent(XElement doc, string coverageIdDSignI, XElement noeudLife, ref int index) {
            var listeCouvertureEnfant = ((IEnumerable<object>)doc
                .XPathEvaluate(string.Format(".//Coverage[OLifEExtension/ParentCoverageID = '{0}']", coverageIdDSignI))).Cast<XElement>()
                .OrderBy(x => int.Parse(x.Element("OLifEExtension").Element("OrdreTriProtection").Value));

            foreach (var enfant in listeCouvertureEnfant) {
                var enfantid = enfant.Attribute("id").Value;
                AjouterNoeudCoverage(noeudLife, enfantid, index);
                index++;
            }
        }

        /// <summary>
        /// Splits ShortName at the first underscore: "ABC_12" gives codePlan "ABC" and codeBareme
        /// "12", and "A_B_C" gives "A" and "B_C". A ShortName without an underscore makes IndexOf
        /// return -1, and Substring(0, -1) throws ArgumentOutOfRangeException. The lookups chain:
        /// classification is the translation of codePlan, and productCode the translation of
        /// classification.
        /// </summary>
        public virtual void ObtenirInfosPlanName(string coverageIdDSignI, out string planName, out string codePlan, out string codeBareme, out string productCode, out string productCodeDSignI, out string classification) {
            planName = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ShortName", coverageIdDSignI));
            codePlan = planName.Substring(0, planName.IndexOf('_'));
            codeBareme = planName.Substring(planName.IndexOf('_') + 1);
            classification = ObtenirValeurDesignP("policy.coverage.productcode.{0}.dsignp", codePlan);
            productCode = ObtenirValeurDesignP("policy.coverage.productcode.code.{0}.dsignp", classification);
            productCodeDSignI = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", coverageIdDSignI));
        }

        /// <summary>
        /// Builds one output Coverage under a fresh GUID. The request id serves only as the key
        /// into ListeCouvTraitees and the response.
        /// </summary>
        public virtual void AjouterNoeudCoverage(XElement noeudLife, string coverageIdDSignI, int index) {

            //ajout dans listeCouvTraitees
            if (!ListeCouvTraitees.ContainsKey(coverageIdDSignI)) {
                ListeCouvTraitees.Add(coverageIdDSignI, index + 1);
            }

            var noeudCoverageTemporaire = new XElement("Coverage");
            noeudCoverageTemporaire.SetAttributeValue("id", Guid.NewGuid());

            string planName, codePlan, codeBareme, classification, productCode, productCodeDSignI;

            ObtenirInfosPlanName(coverageIdDSignI, out planName, out codePlan, out codeBareme, out productCode, out productCodeDSignI, out classification);

            noeudCoverageTemporaire.Add(new XElement("PlanName", ObtenirValeurDesignP("policy.coverage.planname.{0}.dsignp", classification)));
            noeudCoverageTemporaire.Add(new XElement("ProductCode", productCode));

            // The extension is built before LifeParticipant, and its CouvertureID reads the
            // position stored just above. A child's CodeRelation reads its parent's position,
            // which is already stored because parents are emitted first.
            AjouterNoeudCoverageOLifEExtension(noeudCoverageTemporaire, coverageIdDSignI, classification, codePlan, codeBareme, index, productCode);

            // This call is where parties enter _listeCorrespondances.
            AjouterNoeudsLifeParticipant(noeudCoverageTemporaire, coverageIdDSignI);

            // Coverages of the fracture type get InitCovAmt 0 instead of the request amount.
            if (EstCouvertureTypeFracture(productCode, coverageIdDSignI)) {
                noeudCoverageTemporaire.Add(new XElement("InitCovAmt", 0));
            }
            else { AjouterNoeudInitCovAmt(noeudCoverageTemporaire, coverageIdDSignI); }

            // The response coverage is matched by CouvertureID equal to the request id. The path
            // is relative to the document, so the response root element must be Illustration.
            var ChoixCouverture = _responseCalcul.SelectSingleNode(string.Format("Illustration/Couvertures/Couverture[@CouvertureID ='{0}']", coverageIdDSignI));

            // Premiums come from one of three sources. Type-1 CI coverages outside a CPP product
            // use the MG totals; otherwise platform 1037400002 uses the monthly and annual
            // insurance cost, and other platforms use PrimeModale and PrimeAnnuelle. When the
            // response has no entry for the coverage, only that last case writes empty elements;
            // the first two need the entry and its child nodes.
            if (ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc", coverageIdDSignI)) == CastCoverageTypeToString(CoverageType.Coverage)
                && ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CategorieProduit", coverageIdDSignI)) == "CI"
                && ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP") != "1") {
                noeudCoverageTemporaire.Add(new XElement("ModalPremAmt", ChoixCouverture.SelectSingleNode("./PrimeModaleTotaleMG").InnerText));
                noeudCoverageTemporaire.Add(new XElement("AnnualPremAmt", ChoixCouverture.SelectSingleNode("./PrimeAnnuelleTotaleMG").InnerText));
            }
            else if (Plateforme == "1037400002") {
                noeudCoverageTemporaire.Add(new XElement("ModalPremAmt", ChoixCouverture.SelectSingleNode("./CoutAssuranceMensuel").InnerText));
                noeudCoverageTemporaire.Add(new XElement("AnnualPremAmt", ChoixCouverture.SelectSingleNode("./CoutAssuranceAnnuel").InnerText));
            }
            else {
                if (ChoixCouverture != null) {
                    noeudCoverageTemporaire.Add(new XElement("ModalPremAmt", ChoixCouverture.SelectSingleNode("./PrimeModale").InnerText));
                    noeudCoverageTemporaire.Add(new XElement("AnnualPremAmt", ChoixCouverture.SelectSingleNode("./PrimeAnnuelle").InnerText));
                }
                else {
                    noeudCoverageTemporaire.Add(new XElement("ModalPremAmt"));
                    noeudCoverageTemporaire.Add(new XElement("AnnualPremAmt"));
                }
            }

            noeudCoverageTemporaire.Add(new XElement("LivesType"));
            // The LivesType text is always the translated value. Its tc is the translated code
            // only for CoverageType tc 1, and "0" for every other type.
            string livesTypeTc = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LivesType/@tc", coverageIdDSignI));
            string livesTypeTcDesignP = ObtenirValeurDesignP("policy.coverage.livestype.code.{0}.dsignp", livesTypeTc);
            string typeCouverture = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc", coverageIdDSignI));
            string livesTypeValeur = ObtenirValeurDesignP("policy.coverage.livestype.value.{0}.dsignp", livesTypeTc);

            switch (typeCouverture) {
                case "1":
                    noeudCoverageTemporaire.Element("LivesType").SetAttributeValue("tc", livesTypeTcDesignP);
                    break;
                default:
                    noeudCoverageTemporaire.Element("LivesType").SetAttributeValue("tc", "0");
                    break;
            }


            noeudCoverageTemporaire.Element("LivesType").Value = livesTypeValeur;
            // IssueDate copies the request coverage's EffDate.
            string issueDate = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/EffDate", coverageIdDSignI));
            noeudCoverageTemporaire.Add(new XElement("IssueDate", issueDate));

            // Duration is filled from CoverageDuration only on 1037400002; other platforms write
            // an empty element.
            if (Plateforme == "1037400002") {
                noeudCoverageTemporaire.Add(new XElement("Duration", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageDuration", coverageIdDSignI))));
            }
            else {
                noeudCoverageTemporaire.Add(new XElement("Duration"));
            }

            noeudCoverageTemporaire.Add(new XElement("LifeCovTypeCode", new XAttribute("tc", 0)));
            // The request is reparsed as an XElement for each coverage, so the CovOption lookups
            // can use LINQ to XML queries.
            AjouterNoeudsCovOption(noeudCoverageTemporaire, coverageIdDSignI, XElement.Parse(_request.OuterXml));

            // Each of the three period elements is added only when the request gives a tc for it.
            ObtenirEliminationPeriod(coverageIdDSignI, noeudCoverageTemporaire, _request);

            ObtenirElimPeriodAcc(coverageIdDSignI, noeudCoverageTemporaire, _request);

            ObtenirBenefitPeriod(coverageIdDSignI, noeudCoverageTemporaire, _request);

            // ParticipatingInd is written last and skipped for complementary guarantees.
            AjouterNoeudParticipatingInd(noeudCoverageTemporaire, coverageIdDSignI);

            // The finished node is attached only after all its children are in place.
            noeudLife.Add(noeudCoverageTemporaire);
        }

        /// <summary>
        /// Copies BenefitPeriod tc from the request coverage and omits the element when the tc is
        /// missing or empty.
        /// </summary>
        public virtual void ObtenirBenefitPeriod(string coverageIdDSignI, XElement noeudCoverageTemporaire, XmlDocument document) {
            string benefitPeriod = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/BenefitPeriod/@tc", coverageIdDSignI));
            if (!String.IsNullOrEmpty(benefitPeriod)) {
                noeudCoverageTemporaire.Add(new XElement("BenefitPeriod", new XAttribute("tc", benefitPeriod)));
            }
        }

        /// <summary>
        /// Same rule for ElimPeriodAcc.
        /// </summary>
        public virtual void ObtenirElimPeriodAcc(string coverageIdDSignI, XElement noeudCoverageTemporaire, XmlDocument document) {
            string elimPeriodAcc = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ElimPeriodAcc/@tc", coverageIdDSignI));
            if (!String.IsNullOrEmpty(elimPeriodAcc)) {
                noeudCoverageTemporaire.Add(new XElement("ElimPeriodAcc", new XAttribute("tc", elimPeriodAcc)));
            }
        }

        /// <summary>
        /// Same rule for EliminationPeriod.
        /// </summary>
        public virtual void ObtenirEliminationPeriod(string coverageIdDSignI, XElement noeudCoverageTemporaire, XmlDocument document) {
            string eliminationPeriod = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/EliminationPeriod/@tc", coverageIdDSignI));
            if (!String.IsNullOrEmpty(eliminationPeriod)) {
                noeudCoverageTemporaire.Add(new XElement("EliminationPeriod", new XAttribute("tc", eliminationPeriod)));
            }
        }

        /// <summary>
        /// Returns true for product 133105, for product 133126 with CoverageType tc 2, and for
        /// every coverage on platform 1037400005. productCodeDSignP is the translated code from
        /// ObtenirInfosPlanName, not the request ProductCode.
        /// </summary>
        public bool EstCouvertureTypeFracture(string productCodeDSignP, string coverageIdDSignI) {
            bool estTypeFracture = false;
            var coverageType = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc", coverageIdDSignI));
            if (productCodeDSignP == "133105" || (productCodeDSignP == "133126" && coverageType == "2") || Plateforme == "1037400005") {
                estTypeFracture = true;
            }
            return estTypeFracture;
        }

        /// <summary>
        /// Drops everything from the first '.': "250000.00" becomes "250000", and "250000" stays as
        /// it is. There is no rounding, so "99.99" becomes "99". An empty amount gives an empty
        /// element.
        /// </summary>
        public void AjouterNoeudInitCovAmt(XElement noeudCoverageTemporaire, string coverageIdDSignI) {
            var valeurInitCovAmt = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/InitCovAmt", coverageIdDSignI));

            if (valeurInitCovAmt.Contains(".")) {
                var valeurInitCovAmtSansDecimal = valeurInitCovAmt.Substring(0, valeurInitCovAmt.IndexOf('.'));
                noeudCoverageTemporaire.Add(new XElement("InitCovAmt", valeurInitCovAmtSansDecimal));
            }
            else {
                noeudCoverageTemporaire.Add(new XElement("InitCovAmt", valeurInitCovAmt));
            }
        }

        /// <summary>
        /// Builds the coverage extension in a fixed child order. ProductType is translated from the
        /// policy ProductCode, so every coverage of a policy shares it.
        /// </summary>
        public void AjouterNoeudCoverageOLifEExtension(XElement noeudCoverage, string coverageIdDSignI, string classification, string codePlan, string codeBareme, int index, string productCode) {
            noeudCoverage.Add(new XElement("OLifEExtension"));
            var noeudOLifEExtension = noeudCoverage.Element("OLifEExtension");
            noeudOLifEExtension.Add(new XElement("ProductType", ObtenirValeurDesignPFromXpath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode", coverageIdDSignI), "policy.coverage.producttype.{0}.dsignp")));
            // Reuses the ProductCode that AjouterNoeudCoverage added just before. Without that
            // element, Element returns null and .Value throws.
            noeudOLifEExtension.Add(new XElement("ProductCodeResourceKey", noeudCoverage.Element("ProductCode").Value));
            noeudOLifEExtension.Add(new XElement("ProductCategory", ObtenirValeurDesignP("policy.coverage.productcategorie.{0}.dsignp", classification)));
            noeudOLifEExtension.Add(new XElement("PremiumDurationCode", ObtenirValeurDesignP("policy.coverage.premiumdurationcode.{0}.dsignp", classification)));

            // HealthPlanType is written only on platform 1037400005.
            if (Plateforme == "1037400005") {
                var healthPlanType = ObtenirValeurDesignPFromXpath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", coverageIdDSignI), "healthplantype.{0}.dsignp");
                noeudOLifEExtension.Add(new XElement("HealthPlanType", healthPlanType));
            }

            noeudOLifEExtension.Add(new XElement("OptionCode"));

            var typeCouverture = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc", coverageIdDSignI));

            // TypeProtectionCouvCode is filled only for type-1 coverages: from the policy
            // SituationFamiliale on 1037400005, and from this coverage's LivesType tc elsewhere.
            // Other types get an empty value.
            if (typeCouverture == CastCoverageTypeToString(CoverageType.Coverage)) {
                if (Plateforme == "1037400005") {
                    noeudOLifEExtension.Add(new XElement("TypeProtectionCouvCode", ObtenirValeurDesignPFromXpath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/SituationFamiliale", "policy.coverage.livestype.couvcode.smd.{0}.dsignp")));
                }
                else {
                    noeudOLifEExtension.Add(new XElement("TypeProtectionCouvCode", ObtenirValeurDesignPFromXpath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LivesType/@tc", coverageIdDSignI), "policy.coverage.livestype.couvcode.{0}.dsignp")));
                }
            }
            else { noeudOLifEExtension.Add(new XElement("TypeProtectionCouvCode", string.Empty)); }

            // Placeholders: these are written empty, except AvanceMGCouv and AvanceMG, which are
            // "0".
            noeudOLifEExtension.Add(new XElement("DureeProtectionCie"));
            noeudOLifEExtension.Add(new XElement("NbrMaladies"));
            noeudOLifEExtension.Add(new XElement("AccumulateurCouv"));
            noeudOLifEExtension.Add(new XElement("AngioplastieCouv"));
            noeudOLifEExtension.Add(new XElement("UniteAvanceMGCouv"));
            noeudOLifEExtension.Add(new XElement("AvanceMGCouv", "0"));
            noeudOLifEExtension.Add(new XElement("AvanceMG", "0"));
            // Needs ListeCouvTraitees to already hold this id; the top of AjouterNoeudCoverage
            // adds it.
            AjouterNoeudCoverageOLifEExtensionCouvertureId(noeudOLifEExtension, coverageIdDSignI);
            AjouterNoeudCoverageOLifEExtensionCodeRelation(noeudOLifEExtension, coverageIdDSignI, _request);
            noeudOLifEExtension.Add(new XElement("CodePlan", codePlan));
            noeudOLifEExtension.Add(new XElement("CodeBareme", codeBareme));
            noeudOLifEExtension.Add(new XElement("ProductCodeDSignI", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", coverageIdDSignI))));
            noeudOLifEExtension.Add(new XElement("CodeSousTable1", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeSousTable1", coverageIdDSignI))));

            var couvertureAvecRMC = _responseCalcul.SelectSingleNode(string.Format(".//Couverture[@CouvertureID = '{0}']/IndicateurRMCCouverture", coverageIdDSignI));

            // On 1037400001, a response IndicateurRMCCouverture of "1" replaces CodeSousTable2
            // with "RMU". In every other case the request value is copied.
            if (Plateforme == "1037400001" && couvertureAvecRMC != null && couvertureAvecRMC.InnerText == "1") {
                noeudOLifEExtension.Add(new XElement("CodeSousTable2", "RMU"));
            }
            else {
                noeudOLifEExtension.Add(new XElement("CodeSousTable2", ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeSousTable2", coverageIdDSignI))));
            }

            // An empty or whitespace age writes an empty element rather than omitting it.
            var AgeEquivalent = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/EquivalentAge", coverageIdDSignI));

            if (!String.IsNullOrWhiteSpace(AgeEquivalent)) {
                noeudOLifEExtension.Add(new XElement("AgeEquivalentCouv", AgeEquivalent));
            }
            else { noeudOLifEExtension.Add(new XElement("AgeEquivalentCouv")); }

            // Two lookups chain: the request tc gives a uwclass code, and that code gives the
            // display value. A whitespace result writes an empty element.
            var statutEquivalentCouvTc = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id= '{0}']/TobaccoPremiumBasis/@tc", coverageIdDSignI));
            var statutEquivalentCouvDsignI = ObtenirValeurDesignP("uwclass.code.{0}.dsignp", statutEquivalentCouvTc);
            var statutEquivalentCouv = ObtenirValeurDesignP("policy.coverage.uwclass.value.{0}.dsignp", statutEquivalentCouvDsignI);

            if (!String.IsNullOrWhiteSpace(statutEquivalentCouv)) {
                noeudOLifEExtension.Add(new XElement("StatutEquivalentCouvCode", statutEquivalentCouv));
            }
            else { noeudOLifEExtension.Add(new XElement("StatutEquivalentCouvCode")); }

            // The request IssueGender tc is translated to a code; an empty or whitespace result
            // writes an empty element.
            var sexeEquivalentCouvTc = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id= '{0}']/IssueGender/@tc", coverageIdDSignI));
            var sexeEquivalentCouv = ObtenirValeurDesignP("party.person.gender.code.{0}.dsignp", sexeEquivalentCouvTc);

            if (!String.IsNullOrWhiteSpace(sexeEquivalentCouv)) {
                noeudOLifEExtension.Add(new XElement("SexeEquivalentCouvCode", sexeEquivalentCouv));
            }
            else { noeudOLifEExtension.Add(new XElement("SexeEquivalentCouvCode")); }

            noeudOLifEExtension.Add(new XElement("IndAvanceMG"));
            // May query the database and waits for the result before continuing.
            AjouterNoeudCoverageOLifEExtensionVersionProduit(noeudOLifEExtension, coverageIdDSignI, codePlan);

            // Complementary guarantees (ProductTypeCode 1037409000) get no OptionsProductCode.
            if (!EstGarantieComplementaire(coverageIdDSignI)) {
                AjouterNoeudCoverageOLifEExtensionOptionProductCode(noeudOLifEExtension, coverageIdDSignI);
            }

            // Applies only to type-1 coverages of a CPP product. The response must hold the four
            // SansEPI disbursement nodes. The coverage must list a CodePlanSupp whose Type tc is
            // 5, or First throws InvalidOperationException. That entry supplies CodePlan and, from
            // Bareme, CodeBareme.
            if (ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP") == "1" && typeCouverture == CastCoverageTypeToString(CoverageType.Coverage)) {
                var noeudDureeProtectionCPP = new XElement("DureeProtectionCPP");

                AjouterNoeudCoverageOLifEExtension_Debourse(_responseCalcul, noeudDureeProtectionCPP);

                var requestTemporaire = XElement.Parse(_request.OuterXml);

                var listePlansSupp = ((IEnumerable<object>)requestTemporaire.XPathEvaluate(string.Format(".//Coverage[@id = '{0}']/OLifEExtension/CodePlanSupp", coverageIdDSignI))).Cast<XElement>();

                var planDeProtection = listePlansSupp.First(x => x.Element("Type").Attribute("tc").Value == "5");

                noeudDureeProtectionCPP.SetAttributeValue("CodePlan", planDeProtection.Element("CodePlan").Value);
                noeudDureeProtectionCPP.SetAttributeValue("CodeBareme", planDeProtection.Element("Bareme").Value);

                noeudOLifEExtension.Add(noeudDureeProtectionCPP);
            }

            var productCodeDSignI = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", coverageIdDSignI));
            // Writes the category, then the supplementary category, then the nominal value, in
            // that order.
            AjouterNoeudCoverageOLifEExtensionCategorieProduit(noeudOLifEExtension, typeCouverture, productCodeDSignI, coverageIdDSignI);
            AjouterNoeudCoverageOLifEExtensionCategorieProduitSupplementaire(noeudOLifEExtension, coverageIdDSignI, _request);
            AjouterNoeudCoverageOLifEExtensionValeurNominale(noeudOLifEExtension, coverageIdDSignI, _request);
        }

        /// <summary>
        /// Writes CategorieProduit for CoverageType tc 1, 4 or 5, or when the request ProductCode
        /// is in either static set. The value is copied from the request and may be empty.
        /// </summary>
        public virtual void AjouterNoeudCoverageOLifEExtensionCategorieProduit(XElement noeudOLifEExtension, string coverageTypetc, string productCode, string coverageIdDSignI) {
            if (coverageTypetc == CastCoverageTypeToString(CoverageType.Coverage)
                || coverageTypetc == "4"
                || coverageTypetc == "5"
                || _garantiesPourOLifEExtensionCategorieProduit.Contains(productCode)
                || _garantiesInvaliditeCategorieProduit.Contains(productCode)) {
                string categorieProduit = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CategorieProduit", coverageIdDSignI));
                noeudOLifEExtension.Add(new XElement("CategorieProduit", categorieProduit));
            }
        }

        /// <summary>
        /// Adds the element only when the request element has non-empty text; FirstChild is its
        /// text node.
        /// </summary>
        public virtual void AjouterNoeudCoverageOLifEExtensionCategorieProduitSupplementaire(XElement noeudOLifEExtension, string coverageIdDSignI, XmlDocument xmlDsignI) {
            var valeurCategorieProduitSuppPresente = xmlDsignI
                .SelectSingleNode(String.Format(".//Coverage[@id = '{0}']/OLifEExtension/CategorieProduitSupplementaire", coverageIdDSignI));

            if (!String.IsNullOrEmpty(valeurCategorieProduitSuppPresente?.FirstChild?.Value)) {
                noeudOLifEExtension.Add(new XElement("CategorieProduitSupplementaire", valeurCategorieProduitSuppPresente?.FirstChild?.Value));
            }
        }

        /// <summary>
        /// Takes the request InitCovAmt. For a type-3 coverage without one, it falls back to the
        /// parent's InitCovAmt. The value is cut at '.' as in AjouterNoeudInitCovAmt, so a parent
        /// amount of "50000.00" gives ValeurNominale "50000". No element is written when neither
        /// has a value.
        /// </summary>
        public virtual void AjouterNoeudCoverageOLifEExtensionValeurNominale(XElement noeudOLifEExtension, string coverageIdDSignI, XmlDocument xmlDsignI) {
            var coverage = xmlDsignI.SelectSingleNode(String.Format(".//Coverage[@id = '{0}']", coverageIdDSignI));
            // The descendant search takes the first InitCovAmt found anywhere under the coverage.
            var valeurInitCovAmtCoverage = coverage?.SelectSingleNode(".//InitCovAmt")?.FirstChild?.Value;

            if (String.IsNullOrEmpty(valeurInitCovAmtCoverage) && coverage?.SelectSingleNode(".//OLifEExtension/CoverageType/@tc")?.FirstChild?.Value == "3") {
                var parentCoverageId = coverage.SelectSingleNode(".//OLifEExtension/ParentCoverageID")?.FirstChild?.Value;
                valeurInitCovAmtCoverage = xmlDsignI.SelectSingleNode(String.Format(".//Coverage[@id = '{0}']/InitCovAmt", parentCoverageId))?.FirstChild?.Value;
            }

            if (!String.IsNullOrEmpty(valeurInitCovAmtCoverage)) {
                string valeurNominaleCouverture;
                if (valeurInitCovAmtCoverage.Contains(".")) {
                    valeurNominaleCouverture = valeurInitCovAmtCoverage.Substring(0, valeurInitCovAmtCoverage.IndexOf('.'));
                }
                else {
                    valeurNominaleCouverture = valeurInitCovAmtCoverage;
                }
                noeudOLifEExtension.Add(new XElement("ValeurNominale", valeurNominaleCouverture));
            }
        }

        /// <summary>
        /// Each of the four nodes is searched anywhere in the response and must exist, or InnerText
        /// throws. Every CPP coverage reads the same four values.
        /// </summary>
        public void AjouterNoeudCoverageOLifEExtension_Debourse(XmlDocument responseCalcul, XElement noeudDureeProtectionCPP) {

            noeudDureeProtectionCPP.SetAttributeValue("DebourseCompagnieAnnuel", responseCalcul.SelectSingleNode(".//DebourseCompagnieAnnuelSansEPI").InnerText);
            noeudDureeProtectionCPP.SetAttributeValue("DebourseCompagnieMensuel", responseCalcul.SelectSingleNode(".//DebourseCompagnieMensuelSansEPI").InnerText);
            noeudDureeProtectionCPP.SetAttributeValue("DebourseActionnaireAnnuel", responseCalcul.SelectSingleNode(".//DebourseActionnaireAnnuelSansEPI").InnerText);
            noeudDureeProtectionCPP.SetAttributeValue("DebourseActionnaireMensuel", responseCalcul.SelectSingleNode(".//DebourseActionnaireMensuelSansEPI").InnerText);
        }

        /// <summary>
        /// Returns true only for ProductTypeCode 1037409000.
        /// </summary>
        public bool EstGarantieComplementaire(string coverageIdDSignI) {
            bool estGarantieComplementaire = false;
            var productTypeCode = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/ProductTypeCode", coverageIdDSignI));
            if (productTypeCode == "1037409000") {
                estGarantieComplementaire = true;
            }
            return estGarantieComplementaire;
        }

        /// <summary>
        /// Platform 1037400001 lists option children. Platform 1037400003 writes a single option
        /// with tc 1 from the policy's TypeGarantieSupplement, only when that translation is
        /// non-empty. Other platforms add nothing.
        /// </summary>
        public void AjouterNoeudCoverageOLifEExtensionOptionProductCode(XElement noeudOLifEExtension, string coverageIdDSignI) {
            if (Plateforme == "1037400001") {
                AjoutOptionsPourOptionsProductCodeTrad(noeudOLifEExtension, coverageIdDSignI);
            }
            else if (Plateforme == "1037400003") {
                var typeGarantieSupplementaire = ObtenirValeurDesignPFromXpath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/TypeGarantieSupplement", "TypeGarantieSupplement.Code.{0}.dsignp");
                if (!String.IsNullOrEmpty(typeGarantieSupplementaire)) {
                    var noeudOptionProductCode = new XElement("OptionProductCode", typeGarantieSupplementaire, new XAttribute("tc", "1"));
                    var noeudOptionsProductCode = new XElement("OptionsProductCode");
                    noeudOptionsProductCode.Add(noeudOptionProductCode);
                    noeudOLifEExtension.Add(noeudOptionsProductCode);
                    AjouterAttributCoverageOLifEExtensionOptionInsuranceAmt(noeudOptionProductCode, coverageIdDSignI);
                }
            }
        }

        /// <summary>
        /// Selects this coverage's children with CoverageType tc 4 that have
        /// IndicateurProduitCapsil 0 or CodeProtection GRP. It sorts them by OrdreTriOption and
        /// numbers them 1, 2 and so on in tc. When none match, nothing is written, not even an
        /// empty container.
        /// </summary>
        private void AjoutOptionsPourOptionsProductCodeTrad(XElement noeudOLifEExtension, string coverageIdDSignI) {
            XElement doc = XElement.Parse(_request.OuterXml);
            var listeCouvertureOption = ((IEnumerable<object>)doc.XPathEvaluate(String.Format(".//Coverage[OLifEExtension/ParentCoverageID = '{0}' and ((OLifEExtension/IndicateurProduitCapsil = '0') or (OLifEExtension/CodeProtection = 'GRP')) and OLifEExtension/CoverageType/@tc = 4]", coverageIdDSignI))).Cast<XElement>().OrderBy(x => Int32.Parse(x.Element("OLifEExtension").Element("OrdreTriOption").Value));
            if (listeCouvertureOption.Any()) {
                int index = 1;
                var NodeOptionsProductCode = new XElement("OptionsProductCode");
                noeudOLifEExtension.Add(NodeOptionsProductCode);
                foreach (var couvOptionCourant in listeCouvertureOption) {
                    string planName = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ShortName", couvOptionCourant.Attribute("id")?.Value));
                    // Split allows a missing bareme: "GRPD" gives codeBareme "" and "GRPD_05"
                    // gives "05". With more than one underscore, only the first part is used and
                    // the bareme stays empty.
                    var tabPlanName = planName.Split('_');
                    var codePlan = tabPlanName[0];
                    var codeBareme = String.Empty;
                    if (tabPlanName.Length == 2) {
                        codeBareme = tabPlanName[1];
                    }

                    // On CPP products, a GRPD plan looks up the key built from "GRPD_CPP".
                    if (codePlan == "GRPD" && ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP") == "1") {
                        codePlan += "_CPP";
                    }
                    var codePlanTrad = ObtenirValeurDesignP("optionproductcode.lmg.{0}.dsignp", codePlan);

                    var noeudOptionProductCode = new XElement("OptionProductCode", codePlanTrad, new XAttribute("tc", index));

                    NodeOptionsProductCode.Add(noeudOptionProductCode);

                    // Plan, bareme and premiums are added only for children with
                    // IndicateurProduitCapsil 1. Each premium attribute is skipped when the
                    // response has no value for it.
                    if (ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/IndicateurProduitCapsil", couvOptionCourant.Attribute("id")?.Value)) == "1") {
                        var couvertureCalcul = _responseCalcul.SelectSingleNode(string.Format("Illustration/Couvertures/Couverture[@CouvertureID ='{0}']", couvOptionCourant.Attribute("id")?.Value));
                        var valuePrimeAnnuelle = couvertureCalcul?.SelectSingleNode("./PrimeAnnuelle")?.InnerText;
                        var valuePrimeMensuelle = couvertureCalcul?.SelectSingleNode("./PrimeModale")?.InnerText;

                        noeudOptionProductCode.Add(new XAttribute("CodePlan", codePlan));
                        noeudOptionProductCode.Add(new XAttribute("CodeBareme", codeBareme));

                        if (valuePrimeAnnuelle != null) {
                            noeudOptionProductCode.Add(new XAttribute("PrimeAnnuelle", valuePrimeAnnuelle));
                        }

                        if (valuePrimeMensuelle != null) {
                            noeudOptionProductCode.Add(new XAttribute("PrimeMensuelle", valuePrimeMensuelle));
                        }
                    }

                    var produitCode = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", couvOptionCourant.Attribute("id")?.Value));

                    noeudOptionProductCode.Add(new XAttribute("ProductCodeDSignI", produitCode));
                    // Unlike the lookups above, this reads the id without the null-conditional, so
                    // each selected child must carry an id attribute.
                    AjouterAttributCoverageOLifEextensionOptionProductCodeCodeProtection(noeudOptionProductCode, couvOptionCourant.Attribute("id").Value);

                    // CI children get no CategorieProduit attribute.
                    if (!EstCategorieProduitCI(couvOptionCourant.Attribute("id")?.Value)) {
                        AjouterAttributCoverageOLifEextensionOptionProductCodeTradCategorieProduit(noeudOptionProductCode, couvOptionCourant.Attribute("id").Value);
                    }

                    index++;
                }
            }
        }

        /// <summary>
        /// Returns true only when the request CategorieProduit is "CI".
        /// </summary>
        public bool EstCategorieProduitCI(string coverageOptionIdDSignI) {
            bool estCategorieProduitCI = false;
            var categorieProduit = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CategorieProduit", coverageOptionIdDSignI));
            if (categorieProduit == "CI") {
                estCategorieProduitCI = true;
            }
            return estCategorieProduitCI;
        }

        /// <summary>
        /// The attribute is always added, empty when the request has no CodeProtection.
        /// </summary>
        public virtual void AjouterAttributCoverageOLifEextensionOptionProductCodeCodeProtection(XElement noeudOptionProductCode, string coverageOptionIdDSignI) {
            string codeProtection = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeProtection", coverageOptionIdDSignI));
            noeudOptionProductCode.Add(new XAttribute("CodeProtection", codeProtection));
        }

        /// <summary>
        /// The attribute is always added, empty when the request has no CategorieProduit.
        /// </summary>
        public virtual void AjouterAttributCoverageOLifEextensionOptionProductCodeTradCategorieProduit(XElement noeudOptionProductCode, string coverageOptionIdDSignI) {
            string categorieProduit = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CategorieProduit", coverageOptionIdDSignI));
            noeudOptionProductCode.Add(new XAttribute("CategorieProduit", categorieProduit));
        }

        /// <summary>
        /// OptionInsuranceAmt comes from the policy-level MontantSupplementAssurance, so every
        /// coverage gets the same value. The attribute is omitted when that value is empty.
        /// </summary>
        public virtual void AjouterAttributCoverageOLifEExtensionOptionInsuranceAmt(XElement noeudOptionProductCode, string coverageIdDSignI) {
            var montantSupplementAssurance = ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/MontantSupplementAssurance");

            if (!String.IsNullOrEmpty(montantSupplementAssurance)) {
                noeudOptionProductCode.Add(new XAttribute("OptionInsuranceAmt", montantSupplementAssurance));
            }
        }

        /// <summary>
        /// The version defaults to 1 when DateTarification is missing or unparsable, or when no
        /// database row matches.
        /// </summary>
        private void AjouterNoeudCoverageOLifEExtensionVersionProduit(XElement noeudOLifEExtension, string coverageIdDSignI, string codePlan) {

            int noVersion = 1;
            var dateTarification = ObtenirValeurDateXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/DateTarification", coverageIdDSignI));

            if (dateTarification != null) {
                // Task.Run executes the async query on a pool thread, and .Result blocks until it
                // finishes. A database exception surfaces wrapped in an AggregateException.
                var versionProduit = Task.Run(() => RecupererVersionProduit(dateTarification.Value, codePlan)).Result;

                if (versionProduit != null) {
                    noVersion = versionProduit.NoVersion;
                }
            }

            noeudOLifEExtension.Add(new XElement("VersionProduit", noVersion));
        }

        /// <summary>
        /// Returns the row for codePlan with the latest DateDebut not after the rating date, or
        /// null if there is none. For example, rows starting at D1 &lt; D2 &lt; D3 and a rating
        /// date between D2 and D3 return D2's row. Proxies, lazy loading and tracking are off, so
        /// the entity comes back as a plain detached object.
        /// </summary>
        private async Task<IPAVersionProduitActive> RecupererVersionProduit(DateTime dateTarification, string codePlan) {

            // The context is disposed after the await. The cast requires the factory's context for
            // SchemaName.IPA to be that concrete type.
            using (IPAFendeVanDbContext contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA)) {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var versionProduitActive = await contexteBD.IPAVersionProduitActive.AsNoTracking().Where(c => c.CodePlan == codePlan && c.DateDebut <= dateTarification).OrderByDescending(x => x.DateDebut).FirstOrDefaultAsync();

                return versionProduitActive;
            }
        }

        /// <summary>
        /// Writes CodeRelation only for coverages that have a ParentCoverageID.
        /// </summary>
        public virtual void AjouterNoeudCoverageOLifEExtensionCodeRelation(XElement noeudOLifEExtension, string coverageIdDSignI, XmlDocument document) {
            string coverageType = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc", coverageIdDSignI));
            string ParentCoverageId = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/ParentCoverageID", coverageIdDSignI));

            if (!String.IsNullOrWhiteSpace(ParentCoverageId)) {
                AjouterNoeudCodeRelation(noeudOLifEExtension, coverageType, ParentCoverageId);
            }
        }

        /// <summary>
        /// Types 3 and 4 point to the parent's coverage position; other types point to the parent's
        /// rider number. TryGetValue leaves 0 when the parent is not recorded, so CodeRelation 0
        /// means no match. For example, a parent at position 2 gives CodeRelation 2.
        /// </summary>
        public virtual void AjouterNoeudCodeRelation(XElement noeudOLifEExtension, string coverageType, string parentCoverageId) {

            if (coverageType == "3" || coverageType == "4") {
                int parentCoverageIdTraite;
                ListeCouvTraitees.TryGetValue(parentCoverageId, out parentCoverageIdTraite);
                noeudOLifEExtension.Add(new XElement("CodeRelation", parentCoverageIdTraite));
            }
            else {
                int parentCoverageIdTraite;
                TableauAvenantsTraites.TryGetValue(parentCoverageId, out parentCoverageIdTraite);
                noeudOLifEExtension.Add(new XElement("CodeRelation", parentCoverageIdTraite));
            }
        }

        /// <summary>
        /// CouvertureID is omitted when the id is not in ListeCouvTraitees.
        /// </summary>
        private void AjouterNoeudCoverageOLifEExtensionCouvertureId(XElement noeudOLifEExtension, string coverageId) {
            int index;
            if (ListeCouvTraitees.ContainsKey(coverageId) && ListeCouvTraitees.TryGetValue(coverageId, out index)) {
                noeudOLifEExtension.Add(new XElement("CouvertureID", index));
            }
        }

        /// <summary>
        /// Writes one LifeParticipant per request participant of this coverage, in document order.
        /// </summary>
        public void AjouterNoeudsLifeParticipant(XElement noeudCoverage, string coverageIdDSignI) {
            var listeLifeParticipant = _request.SelectNodes(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LifeParticipant", coverageIdDSignI));
            for (int index = 0; index < listeLifeParticipant.Count; index++) {
                AjouterNoeudLifeParticipant(noeudCoverage, listeLifeParticipant, index, coverageIdDSignI);
            }
        }

        /// <summary>
        /// Maps the request party to output identifiers the first time it is seen, then writes a
        /// LifeParticipant carrying the party's new GUID.
        /// </summary>
        public void AjouterNoeudLifeParticipant(XElement noeudCoverage, XmlNodeList lifeParticipant, int index, string coverageIdDSignI) {
            var noeudLifeParticipant = new XElement("LifeParticipant");
            var correspondance = new Correspondances();
            var newPartyIdDSignP = Guid.NewGuid();
            // The party id is taken from the first attribute of the request LifeParticipant,
            // whatever that attribute is named.
            var partyIdDSignI = lifeParticipant[index].Attributes[0].Value;
            var productCode = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", coverageIdDSignI));
            var coverageType = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc", coverageIdDSignI));
            // SelectSingleNode returns the TypeAssure of this coverage's first LifeParticipant,
            // whichever index is being processed.
            var typeAssure = ObtenirValeurXPath(String.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LifeParticipant/OLifEExtension/TypeAssure", coverageIdDSignI));
            // The role code is "3" when the coverage is a child coverage or TypeAssure is "3", and
            // "1" otherwise.
            var lifeParticipantRoleCode = DeterminerLifeParticipantRoleCode(productCode, coverageType, typeAssure);
            string tobaccoUseCode;

            // On first sight, assureId takes the next number in sequence, so the first party gets
            // "1" and the second "2". The party is flagged either child or insured, never both at
            // this point.
            if (!_listeCorrespondances.ContainsKey(partyIdDSignI)) {
                _dernierAssureIdDSingP++;
                correspondance.assureId = _dernierAssureIdDSingP.ToString();
                correspondance.partyId = newPartyIdDSignP.ToString();
                bool indicateurCouvertureEnfant = EstCouvertureEnfant(productCode, coverageType, lifeParticipantRoleCode);
                correspondance.IndicateurEnfant = indicateurCouvertureEnfant;
                correspondance.IndicateurAssure = !indicateurCouvertureEnfant;
                _listeCorrespondances.Add(partyIdDSignI, correspondance);
            }
            else {
                // On later sightings, only the two IP-dispos products change the flags:
                // CoverageType 3 adds the child flag, and any other type adds the insured flag.
                // Flags are only ever set to true here; other products leave the first flags as
                // they are.
                if (productCode == CastCoverageProductCodeToString(CoverageProductCode.IPDispozMlade) || productCode == CastCoverageProductCodeToString(CoverageProductCode.IPDispozFamille)) {
                    if (coverageType == "3") {
                        _listeCorrespondances[partyIdDSignI].IndicateurEnfant = true;
                    }
                    else {
                        _listeCorrespondances[partyIdDSignI].IndicateurAssure = true;
                    }
                }

            }

            var newIdNoeudLifeParticipant = "LifeParticipant_" + Guid.NewGuid();
            noeudLifeParticipant.SetAttributeValue("PartyID", _listeCorrespondances[partyIdDSignI].partyId);
            noeudLifeParticipant.SetAttributeValue("id", newIdNoeudLifeParticipant);

            noeudLifeParticipant.Add(new XElement("LifeParticipantRoleCode"));
            noeudLifeParticipant.Element("LifeParticipantRoleCode").SetAttributeValue("tc", lifeParticipantRoleCode);

            // ParticipantName, IssueGender and TobaccoPremiumBasis must exist in the request
            // participant. For the last two, Attributes[0] is taken as the tc.
            var lifeParticipantNode = lifeParticipant[index].SelectSingleNode("ParticipantName");
            var participantName = lifeParticipantNode.InnerText;
            noeudLifeParticipant.Add(new XElement("ParticipantName", participantName));

            lifeParticipantNode = lifeParticipant[index].SelectSingleNode("IssueGender");
            var issueGenderTc = lifeParticipantNode.Attributes[0].Value;
            var issueGenderValue = ObtenirValeurDesignP("party.person.gender.value.{0}.dsignp", issueGenderTc);
            noeudLifeParticipant.Add(new XElement("IssueGender", issueGenderValue, new XAttribute("tc", issueGenderTc)));

            lifeParticipantNode = lifeParticipant[index].SelectSingleNode("TobaccoPremiumBasis");
            var tobaccoPremiumBasisTc = lifeParticipantNode.Attributes[0].Value;
            // tobaccoUseCode is the translated class code. It becomes the tc, and a second lookup
            // turns it into the text.
            tobaccoUseCode = ObtenirValeurDesignP("uwclass.code.{0}.dsignp", tobaccoPremiumBasisTc);
            var underwritingClassValue = ObtenirValeurDesignP("policy.coverage.lifeparticipant.uwclass.value.{0}.dsignp", tobaccoUseCode);
            noeudLifeParticipant.Add(new XElement("UnderwritingClass", underwritingClassValue, new XAttribute("tc", tobaccoUseCode)));

            AjouterNoeudLifeParticipantEmploymentClass(lifeParticipant[index], noeudLifeParticipant);
            // lifeParticipantNode is the TobaccoPremiumBasis node at this point; the callee
            // switches to UnderwritingClass when it needs that node.
            AjouterNoeudLifeParticipantOlifeExtension(lifeParticipant, index, coverageIdDSignI, noeudLifeParticipant, lifeParticipantNode, tobaccoUseCode);

            noeudCoverage.Add(noeudLifeParticipant);
        }

        /// <summary>
        /// Returns true for CoverageType 3 of the IP-dispos products, or on 1037400005 when the
        /// role code is "3". Because &amp;&amp; binds tighter than ||, the platform test stands on
        /// its own.
        /// </summary>
        public bool EstCouvertureEnfant(string productCode, string coverageType, string lifeParticipantRoleCode) {
            bool indicateurEnfant = false;
            if ((productCode == CastCoverageProductCodeToString(CoverageProductCode.IPDispozMlade) || productCode == CastCoverageProductCodeToString(CoverageProductCode.IPDispozFamille)) && coverageType == "3"
                || (Plateforme == "1037400005" && lifeParticipantRoleCode == "3")) {
                indicateurEnfant = true;
            }
            return indicateurEnfant;
        }

        /// <summary>
        /// Called with typeAssure in the role-code position. For example, platform 1037400005 with
        /// TypeAssure "3" gives "3", and an IP-dispos coverage of type 3 gives "3" whatever
        /// TypeAssure is. Anything else gives "1".
        /// </summary>
        public String DeterminerLifeParticipantRoleCode(string productCode, string coverageType, string typeAssure) {
            string estTypeAssure = "1";
            if (EstCouvertureEnfant(productCode, coverageType, typeAssure) || typeAssure == "3") {
                estTypeAssure = "3";
            }
            return estTypeAssure;
        }

        /// <summary>
        /// ClassePrefAssureCode is filled only for ProductTypeCode "2". The key joins the
        /// translated tobacco code with the first attribute of the request UnderwritingClass, so
        /// codes "X" and "Y" give the key part "XY". Other product types get an empty element.
        /// </summary>
        private void AjouterNoeudLifeParticipantOlifeExtension(XmlNodeList lifeParticipant, int index, string coverageIdDSignI, XElement noeudLifeParticipant, XmlNode participant, string tobaccoUseCode) {
            noeudLifeParticipant.Add(new XElement("OLifEExtension"));
            var productTypeCode = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/ProductTypeCode", coverageIdDSignI));

            if (productTypeCode == 2.ToString()) {
                participant = lifeParticipant[index].SelectSingleNode("UnderwritingClass");
                var classePrefAssure = _designTranslator.Translate(String.Format("policy.coverage.lifeparticipant.classeprefassurecode.{0}{1}.dsignp", tobaccoUseCode, participant.Attributes[0].Value));
                noeudLifeParticipant.Element("OLifEExtension").Add(new XElement("ClassePrefAssureCode", classePrefAssure));
            }
            else { noeudLifeParticipant.Element("OLifEExtension").Add(new XElement("ClassePrefAssureCode")); }
        }

        /// <summary>
        /// Writes nothing when EmploymentClass or its tc is missing or empty. Otherwise
        /// RelevementClasse tc is "0" when the ClasseProfessionnelleBase tc equals the class tc,
        /// and "1" in every other case, including a missing base. An EmploymentClass element
        /// without a tc attribute makes .Value throw.
        /// </summary>
        private void AjouterNoeudLifeParticipantEmploymentClass(XmlNode lifeParticipantCourant, XElement noeudLifeParticipant) {
            var lifeParticipantLifeCovTypeCode = new XElement("EmploymentClass");

            var employementClassCode = lifeParticipantCourant.SelectSingleNode("EmploymentClass")?.Attributes["tc"].Value;
            if (!string.IsNullOrEmpty(employementClassCode)) {
                noeudLifeParticipant.Add(lifeParticipantLifeCovTypeCode);
                lifeParticipantLifeCovTypeCode.SetAttributeValue("tc", employementClassCode);
                XElement lifeParticipantLifeCovTypeCodeOLifeExtension = new XElement("OLifEExtension");
                lifeParticipantLifeCovTypeCode.Add(lifeParticipantLifeCovTypeCodeOLifeExtension);
                XElement lifeParticipantLifeCovTypeCodeOLifeExtensionrelevementClasse = new XElement("RelevementClasse");
                lifeParticipantLifeCovTypeCodeOLifeExtension.Add(lifeParticipantLifeCovTypeCodeOLifeExtensionrelevementClasse);
                var employementClassCodeBase =
                    lifeParticipantCourant.SelectSingleNode("EmploymentClass/OLifEExtension/ClasseProfessionnelleBase")?
                        .Attributes["tc"].Value;
                if (employementClassCodeBase == employementClassCode) {
                    lifeParticipantLifeCovTypeCodeOLifeExtensionrelevementClasse.SetAttributeValue("tc", "0");
                }
                else {
                    lifeParticipantLifeCovTypeCodeOLifeExtensionrelevementClasse.SetAttributeValue("tc", "1");
                }
            }
        }

        /// <summary>
        /// Adds two attachment nodes, or three on 1037400002 and 1037400003, each with a fresh id.
        /// In document order the head-office table comes first, then the illustration; each is then
        /// looked up by id and filled.
        /// </summary>
        public void AjouterNoeudsAttachment(XElement noeudHolding) {
            Guid gIdAttachmentSiegeSocial = Guid.NewGuid();
            Guid gIdAttachmentIllustration = Guid.NewGuid();

            noeudHolding.Add(new XElement("Attachment", new XAttribute("id", gIdAttachmentSiegeSocial.ToString())));
            noeudHolding.Add(new XElement("Attachment", new XAttribute("id", gIdAttachmentIllustration.ToString())));

            AjouterNoeudAttachment(
                noeudHolding.Elements("Attachment").FirstOrDefault(x => x.Attribute("id").Value == gIdAttachmentIllustration.ToString()),
                (int)typeAttachment.PDF_Illustration
            );
            AjouterNoeudAttachment(
                noeudHolding.Elements("Attachment").FirstOrDefault(x => x.Attribute("id").Value == gIdAttachmentSiegeSocial.ToString()),
                (int)typeAttachment.PDF_TableauSiegeSocial
            );

            if (Plateforme == "1037400002" || Plateforme == "1037400003") {
                Guid gIdAttachmentDeclarationEtSignature = Guid.NewGuid();
                noeudHolding.Add(new XElement("Attachment", new XAttribute("id", gIdAttachmentDeclarationEtSignature.ToString())));
                AjouterNoeudAttachment(
                    noeudHolding.Elements("Attachment").FirstOrDefault(x => x.Attribute("id").Value == gIdAttachmentDeclarationEtSignature.ToString()),
                    (int)typeAttachment.PDF_DeclarationEtSignature
                );
            }
        }

        /// <summary>
        /// Adds the children common to every attachment; AttachmentType tc is the enum number (7,
        /// 1002 or 1009). The file name joins the translated prefix and the base name, so prefix
        /// "P" with base "B" gives "P_B.pdf" and the source "B.zip".
        /// </summary>
        public void AjouterNoeudAttachment(XElement noeudAttachment, int attachmentType) {
            noeudAttachment.Add(new XElement("AttachmentData"));
            noeudAttachment.Add(new XElement("AttachmentBasicType", "File", new XAttribute("tc", 3)));
            noeudAttachment.Add(new XElement("AttachmentType", new XAttribute("tc", attachmentType.ToString())));
            noeudAttachment.Add(new XElement("TransferEncodingTypeTC", "Base64", new XAttribute("tc", 4)));
            noeudAttachment.Add(new XElement("ReceivedDate"));
            noeudAttachment.Add(new XElement("MimeTypeTC", "image/PDF", new XAttribute("tc", 17)));
            noeudAttachment.Add(new XElement("AttachmentLocation", "Inline", new XAttribute("tc", 1)));
            string nomFichierAttachment;

            // Any type other than the first two takes the declaration-and-signature file name.
            switch ((typeAttachment)attachmentType) {
                case typeAttachment.PDF_Illustration:
                    nomFichierAttachment = _designTranslator.Translate("nomfichier.pdf.illustration.dsignp");
                    break;
                case typeAttachment.PDF_TableauSiegeSocial:
                    nomFichierAttachment = _designTranslator.Translate("nomfichier.pdf.siegesocial.dsignp");
                    break;
                default:
                    nomFichierAttachment = _designTranslator.Translate("nomfichier.pdf.declarationsignature.dsignp");
                    break;
            }

            noeudAttachment.Add(new XElement("FileName", String.Format("{0}_{1}.pdf", nomFichierAttachment, _baseNomFichier)));
            noeudAttachment.Add(new XElement("AttachmentSource", _baseNomFichier + ".zip"));

            // Only the declaration attachment receives the Approval entries.
            if (attachmentType == (int)typeAttachment.PDF_DeclarationEtSignature) {
                var noeudOLifEExtension = new XElement("OLifEExtension");
                noeudAttachment.Add(noeudOLifEExtension);

                foreach (Approval item in _approvals) {
                    var noeudApproval = new XElement("Approval");
                    noeudOLifEExtension.Add(noeudApproval);
                    noeudApproval.Add(new XAttribute("id", item.Id));
                    noeudApproval.Add(new XAttribute("width", item.Width));
                    noeudApproval.Add(new XAttribute("height", item.Height));
                    noeudApproval.Add(new XAttribute("x", item.X));
                    noeudApproval.Add(new XAttribute("y", item.Y));
                }
            }
        }

        /// <summary>
        /// Copies the DivType tc; the tc is an empty string when the request has none.
        /// </summary>
        public void AjouterNoeudDivType(XElement noeudLife) {
            var typeDividende = ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/DivType/@tc");
            noeudLife.Add(new XElement("DivType", new XAttribute("tc", typeDividende)));
        }

        /// <summary>
        /// Children come in this order: TypesProtections, PreuvesAssurabilite,
        /// ModalitesPaiementSuvriq, PlacementSuvriq entries (1037400002 only, by fund Ordre),
        /// DateEcheance, MontantsGrillesParAssure. All of them come after the coverages, so the
        /// party map is complete.
        /// </summary>
        public void AjouterNoeudOLifEExtension(XElement noeudLife) {
            var noeudOlifeExtensionTemporaire = new XElement("OLifEExtension");
            AjouterNoeudTypesProtection(noeudOlifeExtensionTemporaire);
            AjouterNoeudsPreuves(noeudOlifeExtensionTemporaire);
            AjouterNoeudModalitesPaiementSuvriq(noeudOlifeExtensionTemporaire);

            if (Plateforme == "1037400002") {
                // _placements must not be null here, and ChargerXML sets it only on this platform.
                foreach (var placementCourant in _placements.OrderBy(x => x.IPAFonds.Ordre)) {
                    AjouterNoeudPlacementSuvriq(noeudOlifeExtensionTemporaire, placementCourant);
                }
            }

            AjouterNoeudDateEcheance(noeudOlifeExtensionTemporaire);
            // The request's Life/OLifEExtension must exist. If SelectSingleNode returns null, the
            // callee throws when it queries the node.
            AjouterNoeudMontantsGrillesParAssure(noeudOlifeExtensionTemporaire, _request.SelectSingleNode("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/OLifEExtension"), _listeCorrespondances);

            noeudLife.Add(noeudOlifeExtensionTemporaire);
        }

        /// <summary>
        /// For each request Party id that is mapped and covered by at least one coverage, writes a
        /// Protections node with four indicator attributes, each 1 or 0. TypesProtections stays
        /// empty when no party qualifies.
        /// </summary>
        private void AjouterNoeudTypesProtection(XElement noeudOlifeExtensionTemporaire) {
            var noeudTypesProtection = new XElement("TypesProtections");
            var listePartyId = _request.SelectNodes("/TXLife/TXLifeRequest/OLifE/Party/@id").OfType<XmlNode>();
            var doc = XElement.Parse(_request.OuterXml);

            foreach (var party in listePartyId) {
                var couverturesDuClient = ObtenirCouverturesDuClient(party, doc);
                if (_listeCorrespondances.ContainsKey(party.Value) && couverturesDuClient.Any()) {
                    var noeudProtection = new XElement("Protections");
                    var clientCourant = _listeCorrespondances[party.Value];
                    noeudProtection.SetAttributeValue("PartyID", clientCourant.partyId);
                    AjouterAttributIndDeces(noeudProtection, couverturesDuClient);
                    // IndMaladieGrave is 1 when any of the party's coverages has CategorieProduit
                    // "CI".
                    noeudProtection.SetAttributeValue("IndMaladieGrave",
                        couverturesDuClient.Any(x => x.Element("OLifEExtension").Element("CategorieProduit") != null && x.Element("OLifEExtension").Element("CategorieProduit").Value == "CI")
                        ? 1
                        : 0
                    );

                    noeudProtection.SetAttributeValue("IndInvalidite", ObtenirIndInvalidite(couverturesDuClient));
                    // IndSante needs both a GRP coverage and IndProdCPP "1"; the ternary applies
                    // to the whole && expression.
                    noeudProtection.SetAttributeValue("IndSante",
                        couverturesDuClient.Any(x => x.Element("OLifEExtension").Element("CodeProtection") != null && x.Element("OLifEExtension").Element("CodeProtection").Value == "GRP")
                        && ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP") == "1" ? 1 : 0
                    );

                    noeudTypesProtection.Add(noeudProtection);
                }
            }

            noeudOlifeExtensionTemporaire.Add(noeudTypesProtection);
        }

        /// <summary>
        /// Returns 1 when any coverage has CategorieProduit "DI". Every coverage must have an
        /// OLifEExtension element.
        /// </summary>
        public int ObtenirIndInvalidite(IEnumerable<XElement> couvertures) {
            return couvertures.Any(x =>
                x.Element("OLifEExtension").Element("CategorieProduit") != null && x.Element("OLifEExtension").Element("CategorieProduit").Value == "DI"
            ) ? 1 : 0;
        }

        /// <summary>
        /// IndDeces is 1 when some coverage has category or supplementary category Life and also
        /// either CoverageType tc 1, 4 or 5 or one of the four listed ProductCodes. A CoverageType
        /// element without a tc makes Attribute("tc").Value throw.
        /// </summary>
        public void AjouterAttributIndDeces(XElement protection, IEnumerable<XElement> couvertures) {
            protection.SetAttributeValue("IndDeces", (couvertures.Any(x =>
                            ((x.Element("OLifEExtension").Element("CategorieProduit") != null && x.Element("OLifEExtension").Element("CategorieProduit").Value == "Life")
                            || (x.Element("OLifEExtension").Element("CategorieProduitSupplementaire") != null && x.Element("OLifEExtension").Element("CategorieProduitSupplementaire").Value == "Life"))
                            && ((x.Element("OLifEExtension").Element("CoverageType") != null && x.Element("OLifEExtension").Element("CoverageType").Attribute("tc").Value == CastCoverageTypeToString(CoverageType.Coverage))
                            || (x.Element("OLifEExtension").Element("CoverageType") != null && x.Element("OLifEExtension").Element("CoverageType").Attribute("tc").Value == "4")
                            || (x.Element("OLifEExtension").Element("CoverageType") != null && x.Element("OLifEExtension").Element("CoverageType").Attribute("tc").Value == "5")
                            || (x.Element("ProductCode") != null && x.Element("ProductCode").Value == "1037419004")
                            || (x.Element("ProductCode") != null && x.Element("ProductCode").Value == "1037429004")
                            || (x.Element("ProductCode") != null && x.Element("ProductCode").Value == "1037419001")
                            || (x.Element("ProductCode") != null && x.Element("ProductCode").Value == "1037429001")
                            ))
                    ? 1
                    : 0));
        }

        /// <summary>
        /// Returns every request coverage that lists this party in a LifeParticipant PartyID,
        /// except type-3 coverages of products 1037419009 and 1037419010. ToList lets the repeated
        /// Any calls reuse a single pass.
        /// </summary>
        public IEnumerable<XElement> ObtenirCouverturesDuClient(XmlNode party, XElement doc) {
            return doc.XPathSelectElements(".//Coverage[not(OLifEExtension/CoverageType/@tc = '3' and ProductCode = '1037419009') and not(OLifEExtension/CoverageType/@tc = '3' and ProductCode = '1037419010')]")
                .Where(couverture => couverture.Elements("LifeParticipant").Select(participant => participant.Attribute("PartyID")?.Value).Contains(party.Value)).ToList();
        }

        /// <summary>
        /// Writes one Preuves per mapped party that has requirements, in map insertion order, then
        /// the requirements that carry no attributes.
        /// </summary>
        public void AjouterNoeudsPreuves(XElement OLifEExtension) {
            var noeudPreuvesAssurabilite = new XElement("PreuvesAssurabilite");
            foreach (var item in _listeCorrespondances) {
                AjouterNoeudPreuve(noeudPreuvesAssurabilite, item.Key);
            }
            AjouterNoeudsPreuvesSansParty(noeudPreuvesAssurabilite);
            OLifEExtension.Add(noeudPreuvesAssurabilite);
        }

        /// <summary>
        /// Orders the party's requirement codes by their Tri value, translates each one and drops
        /// blank translations. For example, Tri 2 with code A and Tri 1 with code B give B's
        /// translation, a comma, then A's. Every matched RequirementInfo needs a ReqCode and a
        /// numeric OLifEExtension/Tri.
        /// </summary>
        public void AjouterNoeudPreuve(XElement noeudPreuvesAssurabilite, string appliesToParty) {
            var noeudPreuves = new XElement("Preuves");
            var listeNoeudsRequirementInfoApplyToParty = _request.SelectNodes(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/RequirementInfo[@AppliesToPartyID = '{0}']", appliesToParty)).OfType<XmlNode>();

            if (listeNoeudsRequirementInfoApplyToParty.Any()) {
                // AssureID and PartyID use the new identifiers; the request id only selects the
                // nodes.
                noeudPreuves.SetAttributeValue("AssureID", _listeCorrespondances[appliesToParty].assureId);
                var exigenceAssureCodes = listeNoeudsRequirementInfoApplyToParty.OfType<XmlNode>()
                    .Select(node => new
                    {
                        ReqCode = node.SelectSingleNode("ReqCode").Attributes[0].Value,
                        OrdreTri = Convert.ToInt32(node.SelectSingleNode("OLifEExtension/Tri").InnerText)
                    })
                    .OrderBy(x => x.OrdreTri)
                    .Select(x => ObtenirValeurDesignP("preuves.value.{0}.dsignp", x.ReqCode));

                var exigenceAssureCode = string.Join(",", exigenceAssureCodes.Where(x => !string.IsNullOrWhiteSpace(x)));

                noeudPreuves.SetAttributeValue("ExigenceAssureCode", exigenceAssureCode);
                noeudPreuves.SetAttributeValue("PartyID", _listeCorrespondances[appliesToParty].partyId);
                // When the request has no matching Preuves node, TypeAssurabilite is null and
                // SetAttributeValue leaves the attribute out; so does a node without that
                // attribute.
                noeudPreuves.SetAttributeValue("TypeAssurabilite", _request.SelectSingleNode(string.Format(".//PreuvesAssurabilite/Preuves[@PartyID = '{0}']", appliesToParty))?.Attributes?["TypeAssurabilite"]?.Value);
                noeudPreuvesAssurabilite.Add(noeudPreuves);
            }
        }

        /// <summary>
        /// Takes only RequirementInfo entries with no attributes at all. They are sorted by
        /// Int32.Parse of the node's InnerText, which concatenates all descendant text, so that
        /// combined text must be an integer. Codes 697, 860 and 1037423101 are skipped, and the
        /// rest are translated.
        /// </summary>
        public void AjouterNoeudsPreuvesSansParty(XElement noeudPreuvesAssurabilite) {
            var listeNoeudsRequirementInfo = _request.SelectNodes("/TXLife/TXLifeRequest/OLifE/Holding/Policy/RequirementInfo[not(@*)]")
                .OfType<XmlNode>();

            foreach (var item in listeNoeudsRequirementInfo.OrderBy(x => Int32.Parse(x.InnerText))) {
                var exigenceAssureCode = item.SelectSingleNode("ReqCode").Attributes[0].Value;
                if (exigenceAssureCode != "697" && exigenceAssureCode != "860" && exigenceAssureCode != "1037423101") {
                    var noeudPreuves = new XElement("Preuves");
                    noeudPreuves.SetAttributeValue("ExigenceAssureCode", ObtenirValeurDesignP("preuves.value.{0}.dsignp", exigenceAssureCode));
                    noeudPreuvesAssurabilite.Add(noeudPreuves);
                }
            }
        }

        /// <summary>
        /// The element is always present; it is filled only when the request has an IssueDate.
        /// </summary>
        public void AjouterNoeudDateEcheance(XElement noeudOLifeEExtension) {
            noeudOLifeEExtension.Add(new XElement("DateEcheance"));
            var valeurDateEmission = ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/IssueDate");

            if (!String.IsNullOrEmpty(valeurDateEmission)) {
                // DateTime.Parse uses the current culture. AddMonths keeps the day unless the
                // target month is shorter: the 31st of a month landing in a 30-day month gives the
                // 30th. The result is written as yyyy-MM-dd.
                DateTime dateEmission = DateTime.Parse(valeurDateEmission).AddMonths(6);
                noeudOLifeEExtension.Element("DateEcheance").Value = dateEmission.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Copies each GrilleAssure, replacing PartyID with the party's new GUID. Each PartyID must
        /// be mapped, and each MontantGrille must carry Type and Preferentiel attributes. A missing
        /// section writes nothing.
        /// </summary>
        public void AjouterNoeudMontantsGrillesParAssure(XElement noeudOLifeEExtension, XmlNode polifyLifeOlifExtension, Dictionary<string, ICorrespondances> listeCorrespondances) {
            var montantsGrillesParAssure = polifyLifeOlifExtension.SelectSingleNode("MontantsGrillesParAssure");

            if (montantsGrillesParAssure != null && !String.IsNullOrEmpty(montantsGrillesParAssure.OuterXml)) {
                var docMontantsGrillesParAssure = XElement.Parse(montantsGrillesParAssure.OuterXml);
                var noeudMontantsGrillesParAssure = new XElement("MontantsGrillesParAssure");
                noeudOLifeEExtension.Add(noeudMontantsGrillesParAssure);

                foreach (var montantGrilleParAssure in docMontantsGrillesParAssure.Elements("GrilleAssure")) {
                    var stringClient = montantGrilleParAssure.Attribute("PartyID")?.Value;

                    var noeudgrilleAssure = new XElement("GrilleAssure", new XAttribute("PartyID", listeCorrespondances[stringClient].partyId));
                    noeudMontantsGrillesParAssure.Add(noeudgrilleAssure);

                    foreach (var montantGrilleDuClient in montantGrilleParAssure.Elements("MontantGrille")) {
                        noeudgrilleAssure.Add(new XElement("MontantGrille", new XAttribute("Type", montantGrilleDuClient.Attribute("Type").Value), new XAttribute("Preferentiel", montantGrilleDuClient.Attribute("Preferentiel").Value), montantGrilleDuClient.Value));
                    }
                }
            }
        }


        /// <summary>
        /// Builds one element made of attributes. Most take real values only on 1037400002 and
        /// fixed defaults on other platforms.
        /// </summary>
        private void AjouterNoeudModalitesPaiementSuvriq(XElement noeudOLifeEExtension) {
            noeudOLifeEExtension.Add(new XElement("ModalitesPaiementSuvriq"));
            var noeudSuvriq = noeudOLifeEExtension.Element("ModalitesPaiementSuvriq");
            // TypeTraditionnel is the translation of the policy ProductCode.
            noeudSuvriq.SetAttributeValue("TypeTraditionnel", ObtenirValeurDesignPFromXpath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode", "policy.platform.type.{0}.dsignp"));
            noeudSuvriq.SetAttributeValue("DateEtablissement", ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/IssueDate"));

            if (Plateforme == "1037400002") {
                var listeDurees = new List<int>();

                // NbAnsPolice is the largest CoverageDuration over all coverages, so 10 and 20
                // give 20. Each duration must parse as an integer, and Max on an empty list throws
                // InvalidOperationException.
                foreach (XmlNode x in _request.SelectNodes("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage/OLifEExtension/CoverageDuration")) {
                    listeDurees.Add(Convert.ToInt32(x.InnerText));
                }

                noeudSuvriq.SetAttributeValue("NbAnsPolice", listeDurees.Max());
            }

            if (Plateforme == "1037400002") {
                // Here PaymentMode/@tc must exist; a direct .Value is used instead of
                // ObtenirValeurXPath.
                string freqDepotCode = _request.SelectSingleNode("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc").Value;
                if (freqDepotCode == 1.ToString()) {
                    noeudSuvriq.SetAttributeValue("PrimeAnnuelle", _depotAnnuel);
                    noeudSuvriq.SetAttributeValue("PrimeMensuelle", String.Empty);
                }
                else {
                    noeudSuvriq.SetAttributeValue("PrimeAnnuelle", String.Empty);
                    noeudSuvriq.SetAttributeValue("PrimeMensuelle", _depotMensuel);
                }
            }
            else {
                noeudSuvriq.SetAttributeValue("PrimeAnnuelle", _primeAnnuelleTotaleVS);
                noeudSuvriq.SetAttributeValue("PrimeMensuelle", _primeModaleTotaleVS);
            }

            noeudSuvriq.SetAttributeValue("Depot1ereAnneeSuvriq", 0.ToString());
            noeudSuvriq.SetAttributeValue("FreqDepotCode", ObtenirValeurDesignPFromXpath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc", "policy.paymentmode.code.{0}.dsignp"));
            noeudSuvriq.SetAttributeValue("TypeFraisPoliceCode", "");

            if (Plateforme == "1037400002") {
                noeudSuvriq.SetAttributeValue("CapitalDecesCode", "ValeurCodes_390001");
            }
            else {
                noeudSuvriq.SetAttributeValue("CapitalDecesCode", "");
            }

            // Each IllustrationTxn tested below must contain IllusTxnPrimaryType with a tc; the
            // filters read further nodes once the first test passes.
            var baseVariable = _request.SelectNodes("/TXLife/TXLifeRequest/IllustrationRequest/IllustrationTxn").OfType<XmlNode>();

            if (Plateforme == "1037400002") {
                // ModeDepotCode is the translated secondary type of the first transaction with
                // primary tc 3. When there is none, the value is null, SetAttributeValue removes
                // the attribute, and so it is omitted.
                var retraitsPartiellesApresRente = baseVariable
                    .Where(x => x.SelectSingleNode(".//IllusTxnPrimaryType").Attributes["tc"].Value == "3")
                    .Select(node => new { TxnSecondaryTypeTc = node.SelectSingleNode(".//IllusTxnSecondaryType").Attributes["tc"].Value })
                    .Select(x => ObtenirValeurDesignP("policy.modedepot.{0}.dsignp", x.TxnSecondaryTypeTc))
                    .FirstOrDefault();

                noeudSuvriq.SetAttributeValue("ModeDepotCode", retraitsPartiellesApresRente);
            }
            else { noeudSuvriq.SetAttributeValue("ModeDepotCode", ""); }

            if (Plateforme == "1037400002") {
                // TauxImpotSuvriq is the IllusTxnAmt of the first transaction with primary tc 2
                // and secondary tc 20; it is omitted when none matches.
                var ordreRetrait = baseVariable
                    .Where(x => x.SelectSingleNode(".//IllusTxnPrimaryType").Attributes["tc"].Value == "2" && x.SelectSingleNode(".//IllusTxnSecondaryType").Attributes["tc"].Value == "20")
                    .Select(node => new { IllusTxnAmt = node.SelectSingleNode(".//IllusTxnAmt").InnerText })
                    .Select(x => x.IllusTxnAmt)
                    .FirstOrDefault();

                noeudSuvriq.SetAttributeValue("TauxImpotSuvriq", ordreRetrait);
            }
            else { noeudSuvriq.SetAttributeValue("TauxImpotSuvriq", "0"); }

            if (Plateforme == "1037400002") {
                // RendementSuvriq is the amount of the first transaction with primary tc 8,
                // secondary tc 82 and StartDuration 1.
                var retraitAnticipeDepotMaximal = baseVariable
                    .Where(x => x.SelectSingleNode(".//IllusTxnPrimaryType").Attributes["tc"].Value == "8" && x.SelectSingleNode(".//IllusTxnSecondaryType").Attributes["tc"].Value == "82" && x.SelectSingleNode(".//OLifEExtension/StartDuration").InnerText == "1")
                    .Select(node => new { IllusTxnAmt = node.SelectSingleNode(".//IllusTxnAmt").InnerText })
                    .Select(x => x.IllusTxnAmt)
                    .FirstOrDefault();

                noeudSuvriq.SetAttributeValue("RendementSuvriq", retraitAnticipeDepotMaximal);
            }
            else { noeudSuvriq.SetAttributeValue("RendementSuvriq", "0"); }

            // The minimum and maximum deposits come from the annual response nodes when
            // PaymentMode tc is 1, and from the monthly ones otherwise. Both nodes must exist.
            if (Plateforme == "1037400002") {
                string depotMinimum;
                string depotMaximum;

                if (ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc") == 1.ToString()) {
                    depotMinimum = ".//DepotMinimumAnnuel";
                    depotMaximum = ".//DepotMaximumAnnuel";
                }
                else {
                    depotMinimum = ".//DepotMinimumMensuel";
                    depotMaximum = ".//DepotMaximumMensuel";
                }

                noeudSuvriq.SetAttributeValue("PrimeMinimaleSuvriq", _responseCalcul.SelectSingleNode(depotMinimum).InnerText);
                noeudSuvriq.SetAttributeValue("PrimeMaximaleSuvriq", _responseCalcul.SelectSingleNode(depotMaximum).InnerText);
            }
            else {
                noeudSuvriq.SetAttributeValue("PrimeMinimaleSuvriq", 0.ToString());
                noeudSuvriq.SetAttributeValue("PrimeMaximaleSuvriq", 0.ToString());
            }

            // TxRendementVariable is 1 when there are two or more 8/82 transactions; a single one
            // gives 0.
            if (Plateforme == "1037400002") {
                var retraitsAnticipees = baseVariable.Where(x => x.SelectSingleNode(".//IllusTxnPrimaryType").Attributes["tc"].Value == "8" && x.SelectSingleNode(".//IllusTxnSecondaryType").Attributes["tc"].Value == "82");
                noeudSuvriq.SetAttributeValue("TxRendementVariable", retraitsAnticipees.Count() > 1 ? 1 : 0);
            }
            else {
                noeudSuvriq.SetAttributeValue("TxRendementVariable", 0.ToString());
            }

            // RabaisMultiCouverture copies the response IndicateurRMC text, or writes 0 when that
            // node is absent.
            XmlNode indicateurRMC = _responseCalcul.SelectSingleNode(".//IndicateurRMC");

            if (indicateurRMC == null) {
                noeudSuvriq.SetAttributeValue("RabaisMultiCouverture", 0);
            }
            else {
                noeudSuvriq.SetAttributeValue("RabaisMultiCouverture", indicateurRMC.InnerText);
            }

            // The province is translated from the policy Jurisdiction tc.
            noeudSuvriq.SetAttributeValue("ProvincePreneurId", ObtenirValeurDesignPFromXpath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Jurisdiction/@tc", "province.code.{0}.dsignp"));

            // AvecEpargne is 1 when any value in the Fonds projection column is non-zero. Values
            // are parsed with the invariant culture, so '.' is the decimal separator; for example
            // "0", "0.00" and "12.5" give 1. The column must exist.
            if (Plateforme == "1037400002") {
                var fondList = _responseCalcul
                    .SelectSingleNode("/Illustration/ProjectionGlobale/Colonnes/Colonne[@NomColonne='Fonds']/Valeurs")
                    .ChildNodes.OfType<XmlNode>();

                bool epargnePresente = fondList.Any(x => decimal.Parse(x.InnerText, CultureInfo.InvariantCulture) != decimal.Zero);

                noeudSuvriq.SetAttributeValue("AvecEpargne", epargnePresente ? 1 : 0);
            }
            else {
                noeudSuvriq.SetAttributeValue("AvecEpargne", 0);
            }
        }

        /// <summary>
        /// Writes one PlacementSuvriq per placement. DescFondID prefixes the fund id with "Taux_",
        /// and the plan, bareme and category come from the linked IPAFonds, which must be loaded.
        /// </summary>
        private void AjouterNoeudPlacementSuvriq(XElement noeudOLifeEExtension, IPAPlacement placement) {
            var noeudOLifeExtensionPlacementSuvriq = new XElement("PlacementSuvriq");
            noeudOLifeExtensionPlacementSuvriq.SetAttributeValue("FondID", placement.IdFonds);
            noeudOLifeExtensionPlacementSuvriq.SetAttributeValue("DescFondID", "Taux_" + placement.IdFonds);
            noeudOLifeExtensionPlacementSuvriq.SetAttributeValue("PrcntFond", placement.Repartition / 100);
            noeudOLifeExtensionPlacementSuvriq.SetAttributeValue("CodePlanFond", placement.IPAFonds.CodePlan);
            noeudOLifeExtensionPlacementSuvriq.SetAttributeValue("CodeBaremeFond", placement.IPAFonds.Bareme);
            noeudOLifeExtensionPlacementSuvriq.SetAttributeValue("CodeCategorie", placement.IPAFonds.CodeCategorie);
            noeudOLifeEExtension.Add(noeudOLifeExtensionPlacementSuvriq);
        }

        /// <summary>
        /// Copies both the PaymentMode text and its tc; missing values give empty ones.
        /// </summary>
        private void AjouterNoeudPaymentMode(XElement noeudPolicy) {
            noeudPolicy.Add(new XElement("PaymentMode", ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode")));
            noeudPolicy.Element("PaymentMode").SetAttributeValue("tc", ObtenirValeurXPath("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc"));
        }

        /// <summary>
        /// Skipped for complementary guarantees (ProductTypeCode 1037409000). Otherwise tc is 1 on
        /// 1037400003 and 0 on every other platform.
        /// </summary>
        public void AjouterNoeudParticipatingInd(XElement noeudCoverageTemporaire, string coverageIdDSignI) {
            var productTypeCode = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/ProductTypeCode", coverageIdDSignI));
            if (productTypeCode != "1037409000") {
                if (Plateforme == "1037400003") {
                    noeudCoverageTemporaire.Add(new XElement("ParticipatingInd", new XAttribute("tc", 1)));
                }
                else {
                    noeudCoverageTemporaire.Add(new XElement("ParticipatingInd", new XAttribute("tc", 0)));
                }
            }
        }

        /// <summary>
        /// Runs only on 1037400004 and 1037400005. Every descendant of this coverage, at any depth,
        /// becomes a CovOption with the next AvenantId, which is also stored in
        /// TableauAvenantsTraites. Dictionary.Add throws ArgumentException if a rider id is reached
        /// a second time in the same build.
        /// </summary>
        public virtual void AjouterNoeudsCovOption(XElement noeudCoverage, string parentCoverageIdDSignI, XElement doc) {
            if (Plateforme == "1037400004" || Plateforme == "1037400005") {
                var couverturesLieesEnfant = ObtenirCouverturesLieesEnfant(doc, parentCoverageIdDSignI);

                foreach (var item in couverturesLieesEnfant) {
                    var coverageIdDSignI = item.Attribute("id")?.Value;
                    TableauAvenantsTraites.Add(coverageIdDSignI, AvenantId);
                    TraiterChaqueCovOption(noeudCoverage, coverageIdDSignI, item, AvenantId);
                    // AvenantId grows across the whole document: two riders under the first
                    // coverage get 1000 and 1001, and the first rider under the next coverage gets
                    // 1002.
                    AvenantId++;
                }

            }
        }

        /// <summary>
        /// Collects all descendants recursively, then sorts them by OrdreTriProtection. Int32.Parse
        /// throws ArgumentNullException when a descendant has no OrdreTriProtection.
        /// </summary>
        public virtual IEnumerable<XElement> ObtenirCouverturesLieesEnfant(XElement doc, string coverageIdDSignI) {
            var noeudCouverturesEnfant = new List<XElement>();

            ObtenirCouvertureEnfant(noeudCouverturesEnfant, doc, coverageIdDSignI);

            var couverturesOrdonnees = noeudCouverturesEnfant.OrderBy(x => Int32.Parse(x.Element("OLifEExtension")?.Element("OrdreTriProtection")?.Value)).ToList();

            return couverturesOrdonnees;

        }

        /// <summary>
        /// Works depth first: grandchildren are added before the direct children of the node being
        /// visited. For example, P with children C1 and C2, where C1 has child G, gives G, C1, C2
        /// before the sort. A cycle in ParentCoverageID would recurse without end.
        /// </summary>
        public virtual void ObtenirCouvertureEnfant(List<XElement> listeCouvertureEnfant, XElement doc, string parentId) {
            var coverageElements = doc.XPathSelectElements(String.Format(".//Coverage[OLifEExtension/ParentCoverageID = '{0}']", parentId));

            foreach (var coverageElement in coverageElements) {
                ObtenirCouvertureEnfant(listeCouvertureEnfant, doc, coverageElement.Attribute("id").Value);
            }

            // XPathSelectElements is lazy, so Count() and AddRange each run the query again.
            if (coverageElements != null && coverageElements.Count() > 0) {
                listeCouvertureEnfant.AddRange(coverageElements);
            }
        }

        /// <summary>
        /// The caller passes the rider's own id as coverageIdDSignI, and the same rider as avenant;
        /// index is its AvenantId.
        /// </summary>
        public virtual void TraiterChaqueCovOption(XElement noeudCoverage, string coverageIdDSignI, XElement avenant, int index) {
            var noeudCovOption = new XElement("CovOption");
            noeudCoverage.Add(noeudCovOption);
            // CovOption is attached to the coverage before its content is added; its id comes from
            // the overridable CovOptionGuid.
            CovOptionGuid(noeudCovOption);

            var idAvenant = avenant.Attribute("id").Value;

            string planName, codePlan, codeBareme, productCode, productCodeDSignI, classification;

            ObtenirInfosPlanName(idAvenant, out planName, out codePlan, out codeBareme, out productCode, out productCodeDSignI, out classification);

            noeudCovOption.Add(new XElement("ProductCode", productCode));
            var noeudOLifEExtension = new XElement("OLifEExtension");
            noeudCovOption.Add(noeudOLifEExtension);
            noeudOLifEExtension.Add(new XElement("ProductCodeDSignI", productCodeDSignI));
            noeudOLifEExtension.Add(new XElement("ProductCodeResourceKey", productCode));

            AjouterPeriodeProfHabitCode(avenant, noeudOLifEExtension);
            AjouterPeriodeProfHabitCodeSommaire(avenant, noeudOLifEExtension);

            // Premiums are read from the response entry for this rider; a missing entry or child
            // element gives empty elements.
            var valuePrimeAnnuelle = _responseCalcul.SelectSingleNode(string.Format("Illustration/Couvertures/Couverture[@CouvertureID ='{0}']", coverageIdDSignI))?.SelectSingleNode("./PrimeAnnuelle");
            var valuePrimeMensuelle = _responseCalcul.SelectSingleNode(string.Format("Illustration/Couvertures/Couverture[@CouvertureID ='{0}']", coverageIdDSignI))?.SelectSingleNode("./PrimeModale");

            noeudOLifEExtension.Add(new XElement("AvenantID", index));
            AjouterNoeudCodeRelationGRPCovOption(noeudOLifEExtension, coverageIdDSignI, _request);
            AjouterNoeudValeurNominaleCovOption(noeudOLifEExtension, idAvenant);
            noeudOLifEExtension.Add(new XElement("CodePlan", codePlan));
            noeudOLifEExtension.Add(new XElement("CodeBareme", codeBareme));

            AjouterCodeSousTableCovOption(noeudOLifEExtension, coverageIdDSignI, _request);
            AjouterOrdreSommaireCovOption(noeudOLifEExtension, coverageIdDSignI, _request);
            AjouterNoeudInitCovAmtCovOption(noeudCovOption, coverageIdDSignI, _request, _responseCalcul);
            noeudCovOption.Add(new XElement("ModalPremAmt", valuePrimeMensuelle?.InnerText));
            noeudCovOption.Add(new XElement("AnnualPremAmt", valuePrimeAnnuelle?.InnerText));
        }

        /// <summary>
        /// Cuts InitCovAmt at the first '.', so "10000.50" becomes "10000". A missing value gives
        /// an empty element.
        /// </summary>
        public void AjouterNoeudValeurNominaleCovOption(XElement noeudOLifEExtension, string coverageIdDSignI) {
            var valeurInitCovAmt = ObtenirValeurXPath(string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/InitCovAmt", coverageIdDSignI));

            if (valeurInitCovAmt.Contains(".")) {
                valeurInitCovAmt = valeurInitCovAmt.Substring(0, valeurInitCovAmt.IndexOf('.'));
            }

            noeudOLifEExtension.Add(new XElement("ValeurNominale", valeurInitCovAmt));
        }

        /// <summary>
        /// Applies only to CodeProtection GRPI. CodeRelationGRP is the parent's coverage position
        /// when the parent is CoverageType 1, and otherwise the parent's AvenantId; it is 0 when
        /// the parent is not recorded.
        /// </summary>
        public virtual void AjouterNoeudCodeRelationGRPCovOption(XElement noeudOLifEExtension, string coverageIdDSignI, XmlDocument document) {
            var codeProtection = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeProtection", coverageIdDSignI));
            if (codeProtection == "GRPI") {

                var coverageParentIdDSignI = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/ParentCoverageID", coverageIdDSignI));
                var coverageParentType = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc", coverageParentIdDSignI));

                if (coverageParentType == CastCoverageTypeToString(CoverageType.Coverage)) {
                    int couvCodeRelation;
                    ListeCouvTraitees.TryGetValue(coverageParentIdDSignI, out couvCodeRelation);
                    noeudOLifEExtension.Add(new XElement("CodeRelationGRP", couvCodeRelation));
                }
                else {
                    int covCodeRelation;
                    TableauAvenantsTraites.TryGetValue(coverageParentIdDSignI, out covCodeRelation);
                    noeudOLifEExtension.Add(new XElement("CodeRelationGRP", covCodeRelation));
                }


            }
        }

        /// <summary>
        /// Chooses InitCovAmt by platform: "0" on 1037400005; on 1037400004, for riders in
        /// _avenantsIP, the calculation's MontantRenteTotale with its decimals kept; otherwise the
        /// request InitCovAmt cut at '.'. No element is written when the value ends up empty.
        /// </summary>
        public virtual void AjouterNoeudInitCovAmtCovOption(XElement noeudcovOption, string coverageIdDSignI, XmlDocument document, XmlDocument responseCalcul) {

            string initCovAmt = string.Empty;
            bool preferenceImmediate = true;

            var productCode = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", coverageIdDSignI));

            if (Plateforme == "1037400005") {
                initCovAmt = "0";

            }
            else if (Plateforme == "1037400004" && _avenantsIP.Contains(productCode)) {
                // MontantRenteTotale is matched by TypeAvenant equal to the rider's product code,
                // so two riders of the same product read the same amount.
                var montantRenteTotale = ObtenirValeurXPath(responseCalcul, string.Format(".//ValeursGlobales/Avenants/Avenant[@TypeAvenant= '{0}']/MontantRenteTotale", productCode));

                if (!String.IsNullOrEmpty(montantRenteTotale)) {
                    initCovAmt = montantRenteTotale;
                    preferenceImmediate = false;
                }
            }
            else {
                var valeurInitCovAmt = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/InitCovAmt", coverageIdDSignI));
                if (!String.IsNullOrEmpty(valeurInitCovAmt)) {
                    initCovAmt = valeurInitCovAmt;
                }
            }

            // Only non-response values are cut: request "25000.00" becomes "25000", while response
            // "1234.56" on the IP-rider branch stays "1234.56".
            if (preferenceImmediate) {
                if (initCovAmt.Contains(".")) {
                    initCovAmt = initCovAmt.Substring(0, initCovAmt.IndexOf('.'));
                }
            }

            if (!String.IsNullOrEmpty(initCovAmt)) {
                noeudcovOption.Add(new XElement("InitCovAmt", initCovAmt));
            }
        }

        /// <summary>
        /// Gives each CovOption a fresh GUID as its id.
        /// </summary>
        public virtual void CovOptionGuid(XElement noeudCovOption) {
            noeudCovOption.SetAttributeValue("id", Guid.NewGuid());
        }

        /// <summary>
        /// For riders in _avenantsPPPH, copies PeriodeProfessionHabituelle. The null-conditional
        /// gives null when it is missing, which writes an empty element, as for other riders.
        /// </summary>
        public virtual void AjouterPeriodeProfHabitCode(XElement avenant, XElement noeudOLifEExtension) {

            var productCode = avenant.Element("ProductCode").Value;

            string valeurPPHH = "";

            if (_avenantsPPPH.Contains(productCode)) {
                valeurPPHH = avenant.Element("OLifEExtension")?.Element("PeriodeProfessionHabituelle")?.Value;
            }

            noeudOLifEExtension.Add(new XElement("PeriodeProfHabitCode", valeurPPHH));
        }

        /// <summary>
        /// Same rule, reading PeriodePHSommaire.
        /// </summary>
        public virtual void AjouterPeriodeProfHabitCodeSommaire(XElement avenant, XElement noeudOLifEExtension) {

            var productCode = avenant.Element("ProductCode").Value;

            string valeurPPHS = "";

            if (_avenantsPPPH.Contains(productCode)) {
                valeurPPHS = avenant.Element("OLifEExtension")?.Element("PeriodePHSommaire")?.Value;
            }

            noeudOLifEExtension.Add(new XElement("PeriodeProfHabitCodeSommaire", valeurPPHS));
        }

        /// <summary>
        /// Copies both sub-table codes; missing ones give empty elements.
        /// </summary>
        public virtual void AjouterCodeSousTableCovOption(XElement noeudOLifEExtension, string coverageIdDSignI, XmlDocument document) {
            noeudOLifEExtension.Add(new XElement("CodeSousTable1", ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeSousTable1", coverageIdDSignI))));
            noeudOLifEExtension.Add(new XElement("CodeSousTable2", ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeSousTable2", coverageIdDSignI))));
        }

        /// <summary>
        /// When the policy lists AvenantsAInclureDansSommaire, the order is the Sequence of the
        /// entry whose ProductCode matches, and it is empty when none matches. Without that list,
        /// it falls back to the coverage's OrdreTriOption.
        /// </summary>
        public virtual void AjouterOrdreSommaireCovOption(XElement noeudOLifEExtension, string coverageIdDSignI, XmlDocument document) {
            string valeurOrdreSommaire;
            if (document.SelectSingleNode("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension[AvenantsAInclureDansSommaire]") != null) {
                var productCode = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode", coverageIdDSignI));
                valeurOrdreSommaire = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/AvenantsAInclureDansSommaire/Avenant[@ProductCode ='{0}']/@Sequence", productCode));
            }
            else {
                valeurOrdreSommaire = ObtenirValeurXPath(document, string.Format("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/OrdreTriOption", coverageIdDSignI));
            }

            noeudOLifEExtension.Add(new XElement("OrdreSommaire", valeurOrdreSommaire));
        }

        /// <summary>
        /// Adds an empty response skeleton. TXLifeResponse must already exist in the document, or
        /// Element returns null and Add throws.
        /// </summary>
        public void ModifierNoeudTXLifeResponse() {
            var noeudTXLifeResponse = _xmlAcord.TXLife.Element("TXLifeResponse");
            noeudTXLifeResponse.Add(new XElement("IllustrationRequest"));
            noeudTXLifeResponse.Add(new XElement("IllustrationResult"));
            noeudTXLifeResponse.Element("IllustrationResult").Add(new XElement("ResultBasis"));
        }

        /// <summary>
        /// The source file name is the base plus ".zip", the same value written in each
        /// AttachmentSource. The template must already contain this OLifEExtension.
        /// </summary>
        public void ModifierNoeudOlifEExtension() {
            var noeudOlifeExtension = _xmlAcord.TXLife.Element("OLifEExtension");
            noeudOlifeExtension.Add(new XElement("Attachments"));
            noeudOlifeExtension.Element("Attachments").Add(new XElement("SourceFile", new XAttribute("name", _baseNomFichier + ".zip")));
        }



        /// <summary>
        /// Reads the request text at xmlPath and formats it into masque before translating. For
        /// example, tc "1" with the mask "province.code.{0}.dsignp" translates the key
        /// "province.code.1.dsignp".
        /// </summary>
        public virtual String ObtenirValeurDesignPFromXpath(string xmlPath, string masque) {
            string resultat = string.Empty;
            string valeurADsignerBase = ObtenirValeurXPath(xmlPath);

            if (valeurADsignerBase != null) {
                resultat = ObtenirValeurDesignP(masque, valeurADsignerBase);
            }

            return resultat;
        }

        /// <summary>
        /// A missing node gives an empty string, never null. InnerText joins all descendant text,
        /// and an attribute path gives the attribute's value.
        /// </summary>
        public virtual string ObtenirValeurXPath(string xmlPath) {
            string noeudTexte = string.Empty;
            XmlNode noeud = _request.SelectSingleNode(xmlPath);

            if (noeud != null) {
                noeudTexte = noeud.InnerText;
            }

            return noeudTexte;
        }

        /// <summary>
        /// Same lookup as above, against any supplied document.
        /// </summary>
        public virtual string ObtenirValeurXPath(XmlDocument document, string xmlPath) {
            string noeudTexte = string.Empty;
            XmlNode noeud = document.SelectSingleNode(xmlPath);

            if (noeud != null) {
                noeudTexte = noeud.InnerText;
            }

            return noeudTexte;
        }

        /// <summary>
        /// Returns null for missing, whitespace or unparsable text. TryParse uses the current
        /// culture.
        /// </summary>
        private DateTime? ObtenirValeurDateXPath(string xmlPath) {
            DateTime? retour = null;
            XmlNode noeud = _request.SelectSingleNode(xmlPath);

            string noeudTexte = noeud?.InnerText;
            if (!string.IsNullOrWhiteSpace(noeudTexte)) {
                DateTime date;
                if (DateTime.TryParse(noeudTexte, out date)) {
                    retour = date;
                }
            }

            return retour;
        }

        /// <summary>
        /// Inserts valeurDSignI at {0}: the mask "uwclass.code.{0}.dsignp" with "2" asks for
        /// "uwclass.code.2.dsignp".
        /// </summary>
        public virtual string ObtenirValeurDesignP(string masque, string valeurDSignI) {
            return _designTranslator.Translate(String.Format(masque, valeurDSignI));
        }

        /// <summary>
        /// The key is translated as given, with no formatting.
        /// </summary>
        public virtual string ObtenirValeurDesignP(string masque) {
            return _designTranslator.Translate(masque);
        }

        /// <summary>
        /// Uses the translator passed in, not the injected one.
        /// </summary>
        public virtual string ObtenirValeurDesignP(IDSignTranslator designTranslator, string masque) {
            return designTranslator.Translate(masque);
        }

        /// <summary>
        /// Gives the enum value as decimal text, for comparison with request tc strings.
        /// </summary>
        private string CastCoverageTypeToString(CoverageType coverageType) {
            return ((int)coverageType).ToString();
        }

        /// <summary>
        /// Static because the static HashSet initialisers call it.
        /// </summary>
        private static string CastCoverageProductCodeToString(CoverageProductCode coverageProductCode) {
            return ((int)coverageProductCode).ToString();
        }

        /// <summary>
        /// Read-only holder for the geometry strings of one approval entry.
        /// </summary>
        private class Approval {
            public readonly string Id;
            public readonly string Width;
            public readonly string Height;
            public readonly string X;
            public readonly string Y;

            public Approval(string id, string width, string height, string x, string y) {
                Id = id;
                Width = width;
                Height = height;
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// These values are written as the AttachmentType tc. AjouterNoeudAttachment treats any
        /// value other than the first two as the declaration.
        /// </summary>
        public enum typeAttachment {
            PDF_Illustration = 7,
            PDF_TableauSiegeSocial = 1002,
            PDF_DeclarationEtSignature = 1009
        }
    }
}

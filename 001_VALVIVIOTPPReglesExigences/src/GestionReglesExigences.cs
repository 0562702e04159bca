/*
 * Implements the rules-and-requirements service by filling the shared static Injection.Container
 * once and then delegating each request to the IReglesExigencesBw resolved from it. The first
 * constructed instance registers the framework wrappers and exception helpers first and the TPP42
 * types after them. Most registrations are lazy type mappings, but two steps build objects during
 * registration: a single DonneesRegles instance, and the four fixed constructor arguments of
 * LecteurReglesXML. Two implementations of IDeterminerExigencesAccesDonnees are registered under
 * different names, one for database access and one for the XML reader, so callers must resolve
 * that interface by name.
 */
using VALVIVIO.LORREVEX.Fwk.GestionErreurs.Interfaces;
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.LORREVEX.Fwk.IOWrappers;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using VALVIVIO.TPP.Exceptions.Commun.Utilities;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.ExigenceSelection;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.RelationExigence;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.AgeAndAmountView;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions.GestionParamExpression;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes;
using VALVIVIO.TPP.Exigences.Commun;
using VALVIVIO.TPP.Exigences.Commun.AccesDonnees;
using VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR;
using static VALVIVIO.TPP.Exigences.Commun.ConstantesExigences;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response;
using Unity;
using Unity.Injection;

namespace VALVIVIO.TPP.ReglesExigences
{
    public class GestionReglesExigences : IGestionReglesExigences
    {
        /// <summary>
        /// Processing unit of the SDR and XPert data access of the connected mode.
        /// </summary>
        private const string UniteTraitement = "TPP42";

        /// <summary>
        /// Static, so the lock and the flag are shared by every instance in the process; the flag
        /// is only read and written while this lock is held.
        /// </summary>
        private static readonly object verrouEnregistrement = new object();
        private static bool typesEnregistres;

        /// <summary>
        /// The first instance registers all types in the shared Injection.Container, under a lock.
        /// Later instances reuse those registrations, so a single DonneesRegles instance and a
        /// single set of fixed lecteur dependencies are created.
        /// </summary>
        public GestionReglesExigences()
        {
            // Without the lock, two instances constructed at once could both register, and the
            // second RegisterInstance would replace the first DonneesRegles.
            lock (verrouEnregistrement)
            {
                if (!typesEnregistres)
                {
                    EnregistrerTypesIoCDesAssemblies();
                    // Set only after registration returns. If a registration throws, the exception
                    // leaves the lock with the flag still false, and the next constructed instance
                    // runs the whole registration again.
                    typesEnregistres = true;
                }
            }
        }

        public ObtenirReglesExigencesResponse ObtenirReglesExigences(ObtenirReglesExigencesRequest request)
        {
            // RegisterType with no lifetime manager is transient in Unity, so each call builds a
            // new ReglesExigencesBw and its dependency graph. The shared DonneesRegles instance is
            // the exception, since it is registered as an instance.
            return Injection.Container.Resolve<Exigences._42.DeterminerRegles.Affaire.IReglesExigencesBw>().ObtenirReglesExigences(request);
        } 

        private void EnregistrerTypesIoCDesAssemblies()
        {
            // Must come before InjecterTPP42, because some TPP42 steps resolve objects immediately
            // and need these framework mappings to already exist.
            InjecterFwkLORREVEX();
            Injection.Container.RegisterType<IAssistantExceptions, AssistantExceptions>();
            Injection.Container.RegisterType<IGenerateurChecksum, GenerateurChecksum>();

            InjecterTPP42();
        }

        private void InjecterFwkLORREVEX()
        {
            Injection.Container.RegisterType<IXmlDocumentWrapper, XmlDocumentWrapper>();
            Injection.Container.RegisterType<IConfigurationManager, ConfigurationManagerWrapper>();
            Injection.Container.RegisterType<IRandomWrapper, RandomWrapper>();
            Injection.Container.RegisterType<ISQLWrapper, SQLWrapper>();
            Injection.Container.RegisterType<IGestionnaireExceptions, VALVIVIO.LORREVEX.Fwk.GestionErreurs.GestionnaireExceptions>();
        }

        private void InjecterTPP42()
        {
            // Objects resolved inside InjecterObtenirDonnees are built from what is registered at
            // that moment. The mappings from InjecterRegles and IValidateurDomaineValeurs are
            // added after it.
            InjecterAffaire();
            InjecterExigences();
            InjecterObtenirDonnees();
            InjecterRegles();

            Injection.Container.RegisterType<IValidateurDomaineValeurs, ValidateurDomaineValeurs>();
        }

        private void InjecterAffaire()
        {
            // This is the entry type resolved on every call to ObtenirReglesExigences.
            Injection.Container.RegisterType<Exigences._42.DeterminerRegles.Affaire.IReglesExigencesBw, Exigences._42.DeterminerRegles.Affaire.ReglesExigencesBw>();
            Injection.Container.RegisterType<Exigences._42.DeterminerRegles.Affaire.IValidateurRequete, Exigences._42.DeterminerRegles.Affaire.ValidateurRequete>();
        }

        private void InjecterExigences()
        {
            Injection.Container.RegisterType<IExigencesSelection, ExigencesSelection>();
            Injection.Container.RegisterType<IRelationsExigence, RelationsExigence>();
        }

        private void InjecterObtenirDonnees()
        {
            Injection.Container.RegisterType<IModeConnexion, ModeConnexion>();

            InjecterDonnees();
            InjecterAccesDonnees();
            // InjecterLireReglesXML resolves its wrapper and validator types during registration,
            // so it must run after the framework registrations in InjecterFwkLORREVEX.
            InjecterLireReglesXML();
        }

        private void InjecterDonnees()
        {
            Injection.Container.RegisterType<IChargementDonneesRegles, ChargementDonneesRegles>();
            Injection.Container.RegisterType<IContextDonneesRegles, ContextDonneesRegles>();

            // Built once during registration with an IChargementDonneesRegles resolved from the
            // mapping just above, so that line must come first. Every later resolution of
            // IDonneesRegles, in any instance or request, returns this same object.
            Injection.Container.RegisterInstance<IDonneesRegles>(new DonneesRegles(Injection.Container.Resolve<IChargementDonneesRegles>()));
        }

        /// <summary>
        /// The database source of the connected mode (TPP42ModeConnecteBD), registered under its
        /// name as the XML reader is under its own.
        /// </summary>
        private void InjecterAccesDonnees()
        {
            // Named registration only. With no unnamed mapping for this interface, a caller
            // resolves it with the AccesDonnees or LectXML name, each taken from the enum's
            // ToString.
            Injection.Container.RegisterType<IDeterminerExigencesAccesDonnees, DeterminerExigencesAccesDonnees>(IdClassesIDeterminerExigenceAccesDonnees.AccesDonnees.ToString());
            // The InjectionConstructor makes Unity call the constructor taking a single string and
            // passes UniteTraitement ("TPP42"). The SDR registration below does the same.
            Injection.Container.RegisterType<IAccesDonneesExigencesXPert, AccesDonneesExigencesXPert>(new InjectionConstructor(UniteTraitement));
            Injection.Container.RegisterType<IAccesDonneesExigencesSDR, AccesDonneesExigencesSDR>(new InjectionConstructor(UniteTraitement));
            Injection.Container.RegisterType<IListesDonneesSDR, ListesDonneesSDR>();
            Injection.Container.RegisterType<IReaderRequete, ReaderRequete>();
        }

        private void InjecterLireReglesXML()
        {
            // These three mappings must exist before EnregistrerTypeLecteurReglesXML, because that
            // method resolves them right away.
            Injection.Container.RegisterType<IValidateurChecksumReglesXML, ValidateurChecksumReglesXML>();
            Injection.Container.RegisterType<IDeserialisateurXML, DeserialisateurXML>();
            Injection.Container.RegisterType<IPathReglesXML, PathReglesXML>();

            EnregistrerTypeLecteurReglesXML();
        }

        private void EnregistrerTypeLecteurReglesXML()
        {
            string id = IdClassesIDeterminerExigenceAccesDonnees.LectXML.ToString();
            // Built here, so its arguments are resolved during registration and not when a reader
            // is requested.
            InjectionConstructor injectionConstructor = ObtenirLecteurXMLInjectionConstructor();

            // A second named mapping for IDeterminerExigencesAccesDonnees, next to the
            // AccesDonnees one. Unity picks the LecteurReglesXML constructor whose parameter types
            // match the four supplied objects.
            Injection.Container.RegisterType<IDeterminerExigencesAccesDonnees, LecteurReglesXML>(id, injectionConstructor);
        }

        /// <summary>
        /// The four dependencies are resolved now, at registration time, and passed as fixed
        /// values. Every LecteurReglesXML resolved later gets these same objects, and types
        /// registered after this point cannot change them. IXmlDocumentWrapper must already be
        /// registered, which InjecterFwkLORREVEX does earlier in the constructor.
        /// </summary>
        private InjectionConstructor ObtenirLecteurXMLInjectionConstructor()
        {
            // Each Resolve runs now and produces the object captured in the InjectionConstructor.
            // A missing mapping for any of these four interfaces makes registration throw here.
            return new InjectionConstructor(Injection.Container.Resolve<IXmlDocumentWrapper>(),
                                            Injection.Container.Resolve<IValidateurChecksumReglesXML>(),
                                            Injection.Container.Resolve<IDeserialisateurXML>(),
                                            Injection.Container.Resolve<IPathReglesXML>());
        }

        private void InjecterRegles()
        {
            Injection.Container.RegisterType<IReqtsAgeAndAmount, ReqtsAgeAndAmount>();

            InjecterRuleExpressions();
            InjecterTableCodes();
        }

        /// <summary>
        /// Apart from the resolves in InjecterDonnees and ObtenirLecteurXMLInjectionConstructor,
        /// these calls only add mappings. Their order among themselves therefore does not change
        /// what is later resolved.
        /// </summary>
        private void InjecterRuleExpressions()
        {
            InjecterGestionParamExpression();

            Injection.Container.RegisterType<IEvaluateurRuleExpression, EvaluateurRuleExpression>();
            Injection.Container.RegisterType<IReqtsRuleExpressions, ReqtsRuleExpressions>();
            Injection.Container.RegisterType<IGenerateurIdUnique, GenerateurIdUnique>();
        }

        private void InjecterGestionParamExpression()
        {
            Injection.Container.RegisterType<IGenerateurDictParamExpression, GenerateurDictParamExpression>();
            Injection.Container.RegisterType<IParamExpression, ParamExpression>();
        }

        private void InjecterTableCodes()
        {
            Injection.Container.RegisterType<IMapperCodes, MapperCodes>();
            Injection.Container.RegisterType<INomVariablesXPert, NomVariablesXPert>();
            Injection.Container.RegisterType<IValeursXPert, ValeursXPert>();
        }
    }
}

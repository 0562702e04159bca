/*
 * Chooses the plan code for a coverage and returns it as a formatted string. The main entry point,
 * DeterminerCodePlan, handles two special cases first: an option coverage with no insured
 * coverages, and a coverage with a non-empty ShortName. Otherwise it loads a plan-code definition
 * for the coverage's product at a reference date and switches on the definition's method code, "1"
 * to "13", to one of the private strategies. Each strategy searches IPAListeCodePlan by a
 * different key and returns null Donnees when no row matches. DeterminerCodePlanEXO and
 * DeterminerCodePlanMG are separate public paths that skip this dispatch. Services are injected
 * through the constructor, except IPrestation, which is resolved from the kernel on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Core.Constants;
using VALVIVIO.IPA.Service.Illustration.Properties;
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.Protection.Services;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using Ninject;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using IPrestation = VALVIVIO.IPA.Service.Protection.Interface.Services.IPrestation;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class DeterminationCodePlan : IDeterminationCodePlan
    {
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IGestionCodeDePlan _serviceGestionCodeDePlan;
        private readonly IProduitProtection _serviceProduitProtection;
        /// <summary>
        /// Not readonly, because the ServicePrestation getter fills it on first use and its setter
        /// can replace it.
        /// </summary>
        private IPrestation _servicePrestation;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProduitPolice _serviceProduitPolice;
        /// <summary>
        /// Used only to resolve IPrestation inside the ServicePrestation getter.
        /// </summary>
        private readonly IKernel _kernel;

        /// <summary>
        /// Takes the plan definition from the EXOGarantiComp guarantee of the policy's product, not
        /// from _serviceGestionCodeDePlan. It picks the row whose IPAPrimeNivelee equals the flag
        /// of the supplementary product. CodeProduitSupplementaire must have a value, because
        /// .Value throws InvalidOperationException otherwise. First throws when no row carries that
        /// flag. Failures therefore surface as exceptions, and EstSucces is true whenever this
        /// method returns.
        /// </summary>
        public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanEXO(
            DeterminerCodePlanRequete requete)
        {
            // Reference date order: the tarification date, then the request date, then the current
            // time. DeterminerCodePlanMG and DeterminerCodePlan use the same chain. The GRP,
            // DUneOption and SelonOptions paths use only requete.Date ?? Today.
            DateTime dateReference = requete.Protection.IPA_DateTarification ?? requete.Date ?? DateTimeIPA.Now;
            
            // The extension is cast to IPACoverageProductOLifEExtension. An extension of any other
            // type throws InvalidCastException here.
            var indicateurPrimeNivelee =
                ((IPACoverageProductOLifEExtension)_serviceProduitProtection
                    .ObtenirProduit(requete.Protection.CodeProduitSupplementaire.Value, dateReference, requete.Protection.EstCotationSpeciale).Donnees.OLifEExtension).IPAPrimeNivelee;
            
            var gestionCodePlan =
                ((IPACovOptionOLifEExtension)
                    _serviceProduitGarantie.ObtenirGarantie(requete.Protection.Policy.PolicyProductCode, CoverageProductCode.EXOGarantiComp, false).Donnees
                        .OLifEExtension).IPAGarantieComp.IPAGestionCodePlan;

            IInfoCodePlan informationCodePlan = new InfoCodePlan();
            // The matching row's code and bareme are copied into an InfoCodePlan so that
            // CodePlanFormatte can build the returned string.
            var codePlan =
                gestionCodePlan.IPAListeCodePlan.First(x => x.IPAPrimeNivelee == indicateurPrimeNivelee);
            informationCodePlan.CodePlan = codePlan.IPACodePlan;
            informationCodePlan.Bareme = codePlan.IPABareme;

            return new ReponseService<DeterminerCodePlanReponse>()
            {
                EstSucces = true,
                Donnees = new DeterminerCodePlanReponse()
                {
                    CodePlan = informationCodePlan?.CodePlanFormatte
                }
            };
        }

        /// <summary>
        /// Loads the definition by the supplementary product code, not by the coverage's own
        /// product code. It then takes the row whose IPACombinaisonOptionMG is the fixed value 1.
        /// No other input takes part in the choice.
        /// </summary>
        public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanMG(DeterminerCodePlanRequete requete)
        {
            DateTime dateReference = requete.Protection.IPA_DateTarification ?? requete.Date ?? DateTimeIPA.Now;

            // CodeProduitSupplementaire.Value throws InvalidOperationException when the
            // supplementary product code is absent.
            var gestionCodePlan =
                _serviceGestionCodeDePlan.ObtenirDefinition(requete.Protection.CodeProduitSupplementaire.Value,
                    dateReference,
                    requete.Protection.Policy.PolicyProductCode).Donnees;

            var codePlan =
                gestionCodePlan.IPAListeCodePlan
                    .FirstOrDefault(x => x.IPACombinaisonOptionMG == 1);

            IInfoCodePlan informationCodePlan = new InfoCodePlan();
            informationCodePlan.CodePlan = codePlan.IPACodePlan;
            informationCodePlan.Bareme = codePlan.IPABareme;

            return new ReponseService<DeterminerCodePlanReponse>()
            {
                EstSucces = true,
                Donnees = new DeterminerCodePlanReponse()
                {
                    CodePlan = informationCodePlan?.CodePlanFormatte
                }
            };
        }
        
        /// <summary>
        /// Method code "9". Finds the option coverage that is a child of this coverage and whose
        /// product code is in ProductCodesGRP; First throws if there is none. It then matches that
        /// option's product code against IPAProductCodeGRP. The constant set is written out in full
        /// because the CoverageProductCode alias at the top refers to the FendeVan.Core type.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanCPP(
            DeterminerCodePlanRequete requete, IPAGestionCodePlan gestionCodePlan)
        {
            var optionGRP = requete.Protection.Policy.Coverages.First(x => x.CoverageType == CoverageType.Option
                                                                           && x.ParentCoverageId == requete.Protection
                                                                               .CoverageId
                                                                           && FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.ProductCodesGRP
                                                                               .Contains(x.ProductCode));

            var codePlan = gestionCodePlan.IPAListeCodePlan.FirstOrDefault(x =>
                x.IPAProductCodeGRP == optionGRP.ProductCode);

            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan()
                    {
                       CodePlan = codePlan.IPACodePlan,
                       Bareme = codePlan.IPABareme
                    }
            };
        }

        /// <summary>
        /// Method code "11". Matches plan rows on the product code of the parent coverage. A
        /// coverage without a ParentCoverageId is rejected with an exception, so this path is
        /// usable only for child coverages.
        /// </summary>
        public ReponseService<IInfoCodePlan> DeterminerCodePlanAvenantSelonProtectionParent(DeterminerCodePlanRequete requete, IPAGestionCodePlan gestionCodePlan)
        {
            if (requete.Protection.ParentCoverageId == null)
            {
                throw new Exception(Resources.journal_0007);
            }

            // Reads ParentCoverage, the navigation object, while the guard above checked only
            // ParentCoverageId.
            var productCodeParent = requete.Protection.ParentCoverage.ProductCode;
            
	        IInfoCodePlan informationCodePlan = null;
	        var codePlan = gestionCodePlan.IPAListeCodePlan.FirstOrDefault(x => x.ProductCode == productCodeParent);
            if (codePlan != null)
            {
	            informationCodePlan = new InfoCodePlan
	            {
		            CodePlan = codePlan.IPACodePlan,
		            Bareme = codePlan.IPABareme
	            };
            }
            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = informationCodePlan != null,
                Donnees = informationCodePlan
            };
        }
        
        /// <summary>
        /// Method code "10". Fetches the policy's prestations through ServicePrestation and matches
        /// the product code of the first one returned against the plan rows. First throws when the
        /// policy has no prestations.
        /// </summary>
        public ReponseService<IInfoCodePlan> DeterminerCodePlanAvenant(DeterminerCodePlanRequete requete,
            IPAGestionCodePlan gestionCodePlan)
        {
            // Task.Run moves the call to the thread pool, and GetAwaiter().GetResult() blocks the
            // current thread until it finishes. An exception is rethrown directly rather than
            // wrapped in an AggregateException.
            var protection = Task.Run(() => ServicePrestation.ObtenirPrestations(new ObtenirPrestationsRequete
            {
                PoliceId = requete.Protection.PolicyId
            })).ConfigureAwait(false).GetAwaiter().GetResult().Donnees.First();
            
            IInfoCodePlan informationCodePlan = null;
            var codePlan = gestionCodePlan.IPAListeCodePlan.FirstOrDefault(x => x.ProductCode == protection.ProductCode);
            if (codePlan != null)
            {
                informationCodePlan = new InfoCodePlan
                {
                    CodePlan = codePlan.IPACodePlan,
                    Bareme = codePlan.IPABareme
                };
            }
            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = informationCodePlan != null,
                Donnees = informationCodePlan
            };
        }
        
        /// <summary>
        /// Method codes "12" and "13". Keeps rows for the insured type of the first insured
        /// coverage; First throws if InsuredCoverages is empty. When a supplementary product code
        /// is present, rows are narrowed further to that product, and the first remaining row wins.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanSoinsSante(
            DeterminerCodePlanRequete requete, IPAGestionCodePlan gestionCodePlan)
        {
            var typeAssure = requete.Protection.InsuredCoverages.First().InsuredType;
            // Where is deferred, so both filters are applied together only when FirstOrDefault
            // enumerates the sequence.
            var codePlans = gestionCodePlan.IPAListeCodePlan.Where(x => x.IPATypeAssure == typeAssure);
            if (requete.Protection.CodeProduitSupplementaire.HasValue)
            {
                codePlans =
                    codePlans.Where(x => x.ProductCode == requete.Protection.CodeProduitSupplementaire.Value);
            }
        
            var codePlan =
                codePlans
                    .FirstOrDefault();

            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan
                    {
                        CodePlan = codePlan.IPACodePlan,
                        Bareme = codePlan.IPABareme
                    }
            };
        }
        
        /// <summary>
        /// Method code "8". Builds a bit-flag discriminant and looks for the row with that
        /// IPADiscriminantGRP. Example: a CPPIncluantEXO request whose parent has a LES child, a
        /// weight of 20 and a nonzero IPACPP gives 1 + 4 + 16 = 21. The parent coverage is found by
        /// ParentCoverageId, and First throws if it is missing.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanGRP(DeterminerCodePlanRequete requete,
            IPAGestionCodePlan gestionCodePlan)
        {
            var protection =
                requete.Protection.Policy.Coverages.First(x => x.CoverageId == requete.Protection.ParentCoverageId);
            var protectionSecondaire =
                protection.ChildCoverages.Any(x => x.ProductCode == CoverageProductCode.LES
                                                   || x.ProductCode == CoverageProductCode.LES2000);

            // Stays -1 unless the product family is in _famillesAvecPoidsHierarchique. In that
            // case none of the 2, 4 or 8 bits can be set.
            var poidsHierarchique = -1;
            var coverageExtension = _serviceProduitProtection.ObtenirProduit(
                protection.ProductCode,
                requete.Date ?? DateTimeIPA.Today,
                ((IPAPolicyEx)requete.Protection.Policy).EstCotationSpeciale).Donnees;
            
            if (_famillesAvecPoidsHierarchique.Contains(
                ((IPACoverageProductOLifEExtension)coverageExtension.OLifEExtension).IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc))
            {
                // The dynamic member access is bound at run time. It throws RuntimeBinderException
                // if the extension has no IPAPoidsHierarchique member or if the value cannot be
                // converted to int.
                poidsHierarchique = ((dynamic)coverageExtension.OLifEExtension).IPAPoidsHierarchique;
            }

            var produitPolice =
                _serviceProduitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees;

            // A null IPACPP counts as 0, so only an explicit nonzero value sets the 16 bit.
            var ippCpp = (produitPolice.OLifEExtension.IPACPP ?? 0) != 0;

            var discriminant = 0;

            if ((requete.Protection.ProductCode == CoverageProductCode.CPP
                 || requete.Protection.ProductCode == CoverageProductCode.CPPIncluantEXO) && protectionSecondaire)
            {
                discriminant += 1;
            }

            // The weight is a single value, so at most one of the 2, 4 and 8 bits is added. All
            // three apply only to CPPIncluantEXO.
            if (requete.Protection.ProductCode == CoverageProductCode.CPPIncluantEXO && poidsHierarchique == 10)
            {
                discriminant += 2;
            }
            
            if (requete.Protection.ProductCode == CoverageProductCode.CPPIncluantEXO && poidsHierarchique == 20)
            {
                discriminant += 4;
            }

            if (requete.Protection.ProductCode == CoverageProductCode.CPPIncluantEXO && poidsHierarchique == 100)
            {
                discriminant += 8;
            }

            if (ippCpp)
            {
                discriminant += 16;
            }
            
            // With no matching row the result is unsuccessful with null data. DeterminerCodePlan
            // then reports a null CodePlan.
            var codePlan = gestionCodePlan.IPAListeCodePlan.FirstOrDefault(x => x.IPADiscriminantGRP == discriminant);
            
            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan
                    {
                        CodePlan = codePlan.IPACodePlan,
                        Bareme = codePlan.IPABareme
                    }
            };
        }


        /// <summary>
        /// Compared with the tc attribute string of the product family. ToString gives each enum
        /// member's name, so tc must hold that name for a match.
        /// </summary>
        private static readonly HashSet<string> _famillesAvecPoidsHierarchique = new HashSet<string>
        {
            PolicyProductType.PrincipalHabituel.ToString(),
            PolicyProductType.CreditCredit.ToString()
        };

        /// <summary>
        /// The values 1, 2 and 4 are distinct powers of two. A sum of distinct option values
        /// therefore identifies exactly which options are combined.
        /// </summary>
        private static readonly Dictionary<CoverageProductCode, int> ValeurOptionMGParProductCodes = new Dictionary<CoverageProductCode, int>
        {
            { CoverageProductCode.LesSoinsHospitaliers, 1 },
            { CoverageProductCode.LesSoinsMedicaux, 2 },
            { CoverageProductCode.GarantieComplementaireHorsQuebec, 4 }
        };

        /// <summary>
        /// Method code "7". Works from the parent coverage, and requires at least one child whose
        /// product code is a key of ValeurOptionMGParProductCodes. Without such a child it throws
        /// InvalidOperationException. The definition is loaded for the parent's product code, which
        /// is why the dispatcher passes no definition to this method.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanDUneOption(DeterminerCodePlanRequete requete)
        {
            var protection =
                (IPACoverageEx)requete.Protection.Policy.Coverages.First(x => x.CoverageId == requete.Protection.ParentCoverageId);

            var protectionsChildMalades = protection.ChildCoverages.Where(x =>
                ValeurOptionMGParProductCodes.Keys.Contains(x.ProductCode)).ToList();

            if (!protectionsChildMalades.Any())
            {
                throw new InvalidOperationException();
            }

            var gestionCodePlan =
                _serviceGestionCodeDePlan.ObtenirDefinition(protection.ProductCode,
                    requete.Date ?? DateTimeIPA.Today, protection.Policy.PolicyProductCode).Donnees;

            // Exactly one such child gives 0. With more children, the value of the request's own
            // product code is used; the indexer throws KeyNotFoundException if that code is not a
            // key. Example: children LesSoinsHospitaliers and LesSoinsMedicaux with a request for
            // LesSoinsMedicaux gives 2.
            var valeurMG = protectionsChildMalades.Count == 1
                ? 0
                : ValeurOptionMGParProductCodes[requete.Protection.ProductCode];

            var produitPolice =
                _serviceProduitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees;

            // When the parent's policy product has IPACPP == 1, no row is searched and the result
            // is unsuccessful.
            var codePlan = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPACPP == 1
                ? null
                : gestionCodePlan.IPAListeCodePlan.FirstOrDefault(x => x.IPACombinaisonOptionMG == valeurMG);
            
            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan
                    {
                        CodePlan = codePlan.IPACodePlan,
                        Bareme = codePlan.IPABareme
                    }
            };
        }

        /// <summary>
        /// Method code "6". Adds up IPATypeOptionMG over every option child of this coverage,
        /// calling the guarantee service once per option, and looks for a row with that
        /// combination. Example: options worth 1 and 4 give 5.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanSelonOptions(DeterminerCodePlanRequete requete,
            IPAGestionCodePlan gestionCodePlan)
        {
            var id = requete.Protection.CoverageId;

            var protections = requete.Protection.Policy.Coverages.Where(x =>
                x.ParentCoverageId == id && x.CoverageType == CoverageType.Option);

            // Sum over int? skips nulls, including options whose guarantee comes back with null
            // Donnees. With no options, or only null values, the sum is 0 rather than null.
            var valeurOptions = protections.Select(x => _serviceProduitGarantie.ObtenirIPAGarantieComp(requete.Protection.Policy.PolicyProductCode
                , x.ProductCode, requete.Date ?? DateTimeIPA.Today,
                    ((IPAPolicyEx)requete.Protection.Policy).EstCotationSpeciale).Donnees?.IPATypeOptionMG).Sum();

            var codePlan =
                gestionCodePlan.IPAListeCodePlan.FirstOrDefault(x => x.IPACombinaisonOptionMG == valeurOptions);

            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan
                    {
                        CodePlan = codePlan.IPACodePlan,
                        Bareme = codePlan.IPABareme
                    }
            };
        }
        
        /// <summary>
        /// Method code "5". Rows are matched on the participation's supplement duration code. When
        /// the participation option is anything other than RegimeSupplementaire, the literal "NA"
        /// is used instead.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanSupplementGaranti(DeterminerCodePlanRequete requete
            , IPAGestionCodePlan gestionCodePlan)
        {
            var participation = ((IPAPolicyEx)requete.Protection.Policy).IPAParticipation;
            var codeDureeSupplement = participation.CodeOptionParticipation ==
                                      CodeOptionParticipation.RegimeSupplementaire
                ? participation.CodeDureeSupplement
                : "NA";

            var codePlan =
                gestionCodePlan.IPAListeCodePlan.FirstOrDefault(f => f.IPASupplementGaranti == codeDureeSupplement);

            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan
                    {
                        CodePlan = codePlan.IPACodePlan,
                        Bareme = codePlan.IPABareme
                    }
            };
        }

        /// <summary>
        /// Method code "1". Takes the first row of the definition. First throws
        /// InvalidOperationException when the list is empty.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanUnique(IPAGestionCodePlan gestionCodePlan)
        {
            var codePlan =
                gestionCodePlan.IPAListeCodePlan.First();

            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan
                    {
                        CodePlan = codePlan.IPACodePlan,
                        Bareme = codePlan.IPABareme
                    }
            };
        }
        
        /// <summary>
        /// The kernel is asked for IPrestation only while the field is null. A value set through
        /// the setter is returned unchanged from then on.
        /// </summary>
        public IPrestation ServicePrestation
        {
            get
            {
                if (_servicePrestation == null)
                {
                    _servicePrestation = _kernel.Get<IPrestation>();
                }
                return _servicePrestation;
            }
            set => _servicePrestation = value;
        }
        
        public DeterminationCodePlan(IProduitGarantie serviceProduitGarantie, IGestionCodeDePlan serviceGestionCodeDePlan
            , IProduitProtection serviceProduitProtection , IFendeVanDbContextFactory 
                dbContextFactory, IProduitPolice serviceProduitPolice, IKernel kernel)
        {
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceGestionCodeDePlan = serviceGestionCodeDePlan;
            _serviceProduitProtection = serviceProduitProtection;
            _dbContextFactory = dbContextFactory;
            _serviceProduitPolice = serviceProduitPolice;
            _kernel = kernel;
        }

        /// <summary>
        /// Returns EstSucces = true on every path. A missing match is reported as a null CodePlan,
        /// and a broken input surfaces as an exception from a strategy.
        /// </summary>
        public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(DeterminerCodePlanRequete requete)
        {
            // An option coverage with no insured coverages gets an empty string, as distinct from
            // the null used when no definition exists.
            if (requete.Protection.CoverageType == CoverageType.CovOption && requete.Protection.InsuredCoverages == null)
            {
                return new ReponseService<DeterminerCodePlanReponse>()
                {
                    EstSucces = true,
                    Donnees = new DeterminerCodePlanReponse()
                    {
                        CodePlan = string.Empty
                    }
                };
            }
            // A non-empty ShortName is returned as the plan code without loading any definition.
            if (!string.IsNullOrEmpty(requete.Protection.ShortName))
            {
                return new ReponseService<DeterminerCodePlanReponse>()
                {
                    EstSucces = true,
                    Donnees = new DeterminerCodePlanReponse()
                    {
                        CodePlan = requete.Protection.ShortName
                    }
                };
            }

            DateTime dateReference = requete.Protection.IPA_DateTarification ?? requete.Date ?? DateTimeIPA.Now;

            // The definition is keyed by the coverage's own product code, the reference date and
            // the policy's product code.
            var gestionCodePlan =
                _serviceGestionCodeDePlan.ObtenirDefinition(requete.Protection.ProductCode, dateReference,
                    requete.Protection.Policy.PolicyProductCode).Donnees;

            // Any tc value that no case handles keeps this empty InfoCodePlan, so the response
            // carries whatever CodePlanFormatte gives for it. A strategy that finds no row returns
            // null Donnees, and the ?. below then yields a null CodePlan.
            IInfoCodePlan informationCodePlan = new InfoCodePlan();
            if (gestionCodePlan != null)
            {
                switch (gestionCodePlan.IPAMethodeGestionCodePlan.Attributes.tc)
                {
                    case "1":
                        informationCodePlan = DeterminerCodePlanUnique(gestionCodePlan).Donnees;
                        break;
                    case "2":
                        informationCodePlan =
                            DeterminerCodePlanGarantiCompPaimentLimite(requete, gestionCodePlan).Donnees;
                        break;
                    case "3":
                        informationCodePlan =
                            DeterminerCodePlanPrimeNivelee(requete, gestionCodePlan).Donnees;
                        break;
                    case "4":
                        informationCodePlan =
                            DeterminerCodePlanNiveauProtection(requete, gestionCodePlan).Donnees;
                        break;
                    case "5":
                        informationCodePlan =
                            DeterminerCodePlanSupplementGaranti(requete, gestionCodePlan).Donnees;
                        break;
                    case "6":
                        informationCodePlan =
                            DeterminerCodePlanSelonOptions(requete, gestionCodePlan).Donnees;
                        break;
                    case "7":
                        informationCodePlan =
                            DeterminerCodePlanDUneOption(requete).Donnees;
                        break;
                    case "8":
                        informationCodePlan =
                            DeterminerCodePlanGRP(requete, gestionCodePlan).Donnees;
                        break;
                    case "9":
                        informationCodePlan =
                            DeterminerCodePlanCPP(requete, gestionCodePlan).Donnees;
                        break;
                    case "10":
                        informationCodePlan =
                            DeterminerCodePlanAvenant(requete, gestionCodePlan).Donnees;
                        break;
	                case "11":
		                informationCodePlan =
			                DeterminerCodePlanAvenantSelonProtectionParent(requete, gestionCodePlan).Donnees;
		                break;
                    case "12":
                    case "13":
                        informationCodePlan =
                            DeterminerCodePlanSoinsSante(requete, gestionCodePlan).Donnees;
                        break;
                }

                return new ReponseService<DeterminerCodePlanReponse>()
                {
                    EstSucces = true,
                    Donnees = new DeterminerCodePlanReponse()
                    {
                        CodePlan = informationCodePlan?.CodePlanFormatte
                    }
                };
            }

            return new ReponseService<DeterminerCodePlanReponse>
            {
                EstSucces = true,
                Donnees = new DeterminerCodePlanReponse
                {
                    CodePlan = null
                }
            };
        }

        /// <summary>
        /// Détermine la plus grande valeur des IPAPoidsHierarchique parmi les protections ACORD de la police.
        /// Cela détermine si les tables pour FCLAF ou FCLMA doivent être comparées.
        /// </summary>
        private int DeterminerPoidHierarchiquePlusEleve(DeterminerCodePlanRequete requete)
        {
            // Only the first insured of the coverage is considered. All of that insured's Coverage
            // coverages are scanned, not only those on this policy.
            var protections = requete.Protection.InsuredCoverages.First().Insured.InsuredCoverages.Where(w =>
                w.Coverage.CoverageType == CoverageType.Coverage).Select(s => (IPACoverageEx)s.Coverage).ToList();

            // Loads every protection product for the policy's platform. It keeps those that match
            // a product code held by the insured.
            var produitsProtections = _serviceProduitProtection.ObtenirProduitsPourPlateforme(((IPAPolicyEx)requete.Protection.Policy).PolicyProductCode, ((IPAPolicyEx)requete.Protection.Policy).EstCotationSpeciale).Donnees;
            // Sorting ascending and taking Last gives the highest weight. Last throws when none of
            // the insured's product codes appears among the platform's products.
            var produitPrincipalHabituel = produitsProtections
                    .Where(x => protections.Select(y => y.ProductCode).Contains(x.ProductCode))
                    .OrderBy(o => o.OLifEExtension.IPAPoidsHierarchique)
                    .Last();

            return (int)produitPrincipalHabituel.OLifEExtension.IPAPoidsHierarchique;
        }

        /// <summary>
        /// Pour une garantie comp, il faut chercher le code plan associé au poids hiérarchique de l'ancienne prestation,
        /// au poids hiérarchique le plus élevé.
        /// Par exemple, l'assureur offre les produit FCLF2025 et FCLMA. La protection secondaire FCLMA
        /// peut recours aux plans des deux tables.
        /// Si l'assuré a une prestation PH sur FCLMA et FCLF2025, il faut regarder la table FCLAF.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanGarantiCompPaimentLimite(
            DeterminerCodePlanRequete requete, IPAGestionCodePlan gestionCodePlan)
        {
            // Uses the highest weight among all Coverage-type coverages of the first insured.
            // Example: weights 10 and 20 choose the row whose IPAPoidsHierarchique is 20.
            var poids = DeterminerPoidHierarchiquePlusEleve(requete);
            // First throws when no plan row has that weight.
            var codePlanProtection = gestionCodePlan.IPAListeCodePlan.First(x => x.IPAPoidsHierarchique == poids);
            var informationCodePlanProtection = new InfoCodePlan
            {
                CodePlan = codePlanProtection.IPACodePlan,
                Bareme = codePlanProtection.IPABareme
            };

            return new ReponseService<IInfoCodePlan>
            {
                EstSucces = true,
                Donnees = informationCodePlanProtection
            };
        }

        /// <summary>
        /// Reads Coverage-type coverages for the policy from the database, so it sees the stored
        /// state rather than the request's in-memory policy.
        /// </summary>
        private IEnumerable<CoverageProductCode> ObtenirProductCodesProtectionsPrincPolice(int policyId)
        {
            using (var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Core) )
            {
                // The HashSet removes duplicates, and its constructor runs the query while the
                // context is still open. Returning the query unenumerated would fail once the
                // using block disposes the context.
                return new HashSet<CoverageProductCode>(dbContext.Coverages
                    .Where(i => i.PolicyId == policyId && i.CoverageType == CoverageType.Coverage)
                    .Select(s => s.ProductCode));
            }
        }

        /// <summary>
        /// Returns 1 only when at least one product was found and none has an IPAPrimeNivelee of 0.
        /// Examples: flags [1, 1] give 1, [1, 0] give 0, and no products give 0.
        /// </summary>
        private int ObtenirIndicateurPrimeNivelee(IEnumerable<CoverageProductCode> productCodes
            , bool estCotationSpeciale)
        {
            var indicateurPrimeNivelees = _serviceProduitProtection.ObtenirProduits(productCodes, estCotationSpeciale).Donnees
                .Select(x => ((IPACoverageProductOLifEExtension)x.OLifEExtension).IPAPrimeNivelee).ToList();
            
            return indicateurPrimeNivelees.Any() && !indicateurPrimeNivelees.Contains(0)
                ? 1
                : 0;
        }

        /// <summary>
        /// Method code "3". The level-premium flag is computed from the policy's stored main
        /// coverages rather than from this coverage alone. First throws when no row has the
        /// resulting flag.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanPrimeNivelee(
            DeterminerCodePlanRequete requete, IPAGestionCodePlan gestionCodePlan)
        {
            var productCodes = ObtenirProductCodesProtectionsPrincPolice(requete.Protection.PolicyId);
            var indicateurPrimeNivelee = ObtenirIndicateurPrimeNivelee(productCodes, requete.Protection.EstCotationSpeciale);

            var codePlan =
                gestionCodePlan.IPAListeCodePlan.First(x => x.IPAPrimeNivelee == indicateurPrimeNivelee);
            var informationCodePlan = new InfoCodePlan
            {
                CodePlan = codePlan.IPACodePlan,
                Bareme = codePlan.IPABareme
            };

            return new ReponseService<IInfoCodePlan>
            {
                EstSucces = true,
                Donnees = informationCodePlan
            };
        }
        
        /// <summary>
        /// Method code "4". Compares the integer value of the request's CoverageType enum with
        /// IPANiveauProtection.
        /// </summary>
        private ReponseService<IInfoCodePlan> DeterminerCodePlanNiveauProtection(
            DeterminerCodePlanRequete requete, IPAGestionCodePlan gestionCodePlan)
        {
            var codePlan =
                gestionCodePlan.IPAListeCodePlan.FirstOrDefault(x =>
                    x.IPANiveauProtection == (int)requete.Protection.CoverageType);
            return new ReponseService<IInfoCodePlan>()
            {
                EstSucces = codePlan != null,
                Donnees = codePlan == null
                    ? null
                    : new InfoCodePlan
                    {
                        CodePlan = codePlan.IPACodePlan,
                        Bareme = codePlan.IPABareme
                    }
            };
        }
    }
}

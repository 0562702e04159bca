/*
 * Resolves calculation components from a Ninject kernel using named bindings. Each name is built
 * from a product's platform, protection family, product code and version, an optional binding key,
 * and optionally a second, linked product. The static NomBinding methods turn those inputs into
 * name strings. The TryResolve overloads try a fixed sequence of names, from most to least
 * specific, and return null when nothing is bound. The Resolve overloads wrap TryResolve and throw
 * ActivationException instead of returning null. The public static readonly fields precompute
 * names for common platform, family and key combinations using the same builders, so they equal
 * the strings the single-product lookups search for.
 */
using Ninject;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;

namespace VALVIVIO.IPA.Service.Calcul.Infrastructure
{
    /// <summary>
    /// Its only state is the kernel reference, so two instances behave alike whenever
    /// InjectionKernel.Instance gives them the same kernel.
    /// </summary>
    public class CalculFactory
    {
        /// <summary>
        /// Every lookup in this class, named or unnamed, goes through this kernel.
        /// </summary>
        private readonly IKernel _kernel;

        public CalculFactory()
        {
            // Binding changes made on that kernel after construction are visible to this factory,
            // since only the reference is kept.
            _kernel = InjectionKernel.Instance;
        }

        /// <summary>
        /// Asks the kernel for T with no name constraint; Ninject's Get throws ActivationException
        /// when it cannot produce an instance, rather than returning null.
        /// </summary>
        public T Resolve<T>() where T : class
        {
            return _kernel.Get<T>();
        }

        /// <summary>
        /// Goes through the full fallback chain with only a platform. The code and family steps are
        /// skipped, leaving the platform-only name, the empty name, and finally the unnamed
        /// binding.
        /// </summary>
        public T Resolve<T>(int plateformeProduit) where T : class
        {
            return Resolve<T>(plateformeProduit, null);
        }

        /// <summary>
        /// Passes null for family and codes, so only the platform-based and catch-all steps of
        /// TryResolve can match.
        /// </summary>
        public T Resolve<T>(int? plateformeProduit, string cleBinding) where T : class
        {
            return Resolve<T>(plateformeProduit, null, null, null, cleBinding);
        }

        /// <summary>
        /// Null-returning counterpart of the overload above; cleBinding defaults to null, which
        /// skips both the key suffix and the retry without a key.
        /// </summary>
        public T TryResolve<T>(int? plateformeProduit, string cleBinding = null) where T : class
        {
            return TryResolve<T>(plateformeProduit, null, null, null, cleBinding);
        }

        /// <summary>
        /// Same as the five-argument Resolve with no binding key.
        /// </summary>
        public T Resolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit) where T : class
        {
            return Resolve<T>(plateformeProduit, famille, codeProduit, codeVersionProduit, null);
        }

        /// <summary>
        /// Throws only when the whole TryResolve chain fails. That chain ends with an unnamed
        /// binding, so this fires only when T has no unnamed binding either.
        /// </summary>
        public T Resolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit, string cleBinding) where T : class
        {
            var o = TryResolve<T>(plateformeProduit, famille, codeProduit, codeVersionProduit, cleBinding);
            if (o == null)
                throw new ActivationException(string.Format("Erreur Resolve object : {0}. ", typeof(T))
                    + string.Format("Clé Recherché : \"{0}\"", NomBindingComplet(plateformeProduit.ToString(),famille.ToString(),codeProduit,codeVersionProduit,cleBinding)));
            return o;
        }

        /// <summary>
        /// Linked-product lookup without a binding key. familleLiee is non-nullable here but widens
        /// to the nullable parameter of the next overload.
        /// </summary>
        public T Resolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit, int? plateformeProduitLiee, FamilleProtection familleLiee, string codeProduitLiee, string codeVersionProduitLiee) where T : class
        {
            return Resolve<T>(plateformeProduit, famille, codeProduit, codeVersionProduit, plateformeProduitLiee, familleLiee, codeProduitLiee, codeVersionProduitLiee, null);
        }

        /// <summary>
        /// Unlike the single-product Resolve, this wraps a chain with no unnamed fallback. It
        /// therefore throws whenever none of the linked names is bound.
        /// </summary>
        public T Resolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit, int? plateformeProduitLiee, FamilleProtection familleLiee, string codeProduitLiee, string codeVersionProduitLiee, string cleBinding) where T : class
        {
            var o = TryResolve<T>(plateformeProduit, famille, codeProduit, codeVersionProduit, plateformeProduitLiee, familleLiee, codeProduitLiee, codeVersionProduitLiee, cleBinding);
            if (o == null)
                throw new ActivationException(string.Format("Erreur Resolve object : {0}. ", typeof(T))
                    + string.Format("Clé Recherché : \"{0}\"", NomBindingCompletLiee(plateformeProduit.ToString(), famille.ToString(), codeProduit, codeVersionProduit, plateformeProduitLiee.ToString(), familleLiee.ToString(), codeProduitLiee, codeVersionProduitLiee, cleBinding) ));
            return o;
        }

        /// <summary>
        /// Single-product lookup without a binding key; it is also the target of the key-less retry
        /// inside the next overload.
        /// </summary>
        public T TryResolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit) where T : class
        {
            return TryResolve<T>(plateformeProduit, famille, codeProduit, codeVersionProduit, null);
        }

        /// <summary>
        /// Tries names from most to least specific and stops at the first non-null result.
        /// Ninject's TryGet returns null when no matching binding is found, which is what lets each
        /// step test o == null.
        /// </summary>
        public T TryResolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit, string cleBinding) where T : class
        {
            // The exact product-and-version name is tried only when both strings are non-empty.
            // With code "ABC", version "V1" and key "Sommaire", the name is "__ABC_V1_Sommaire".
            T o = !string.IsNullOrEmpty(codeProduit) && !string.IsNullOrEmpty(codeVersionProduit) ?
                    _kernel.TryGet<T>(NomBindingCodeProduit(codeProduit, codeVersionProduit, cleBinding))
                    : null;

            // Same product code with the version dropped; "ABC" with key "Sommaire" gives
            // "__ABC__Sommaire".
            if (o == null && !string.IsNullOrEmpty(codeProduit))
                o = _kernel.TryGet<T>(NomBindingCodeProduit(codeProduit, null, cleBinding));

            // Platform and family together, e.g. platform value 3, family Permanentes and key
            // "Fiscalite" give "3_Permanentes___Fiscalite".
            if (o == null && plateformeProduit != null && famille != null)
                o = _kernel.TryGet<T>(NomBindingPlateformeFamille(plateformeProduit, famille, cleBinding));

            // Family alone, with an empty platform segment, so one family-level binding serves
            // every platform.
            if (o == null && famille != null)
                o = _kernel.TryGet<T>(NomBindingPlateformeFamille(null, famille, cleBinding));

            // Platform alone, with an empty family segment.
            if (o == null && plateformeProduit != null)
                o = _kernel.TryGet<T>(NomBindingPlateformeFamille(plateformeProduit, null, cleBinding));

            // Runs whatever the inputs; with no key the name is "___", and with key "X" it is
            // "____X".
            if (o == null)
                o = _kernel.TryGet<T>(NomBindingPlateformeFamille(null, null, cleBinding));

            // When a key was given and nothing matched, the whole chain reruns without it. Keyed
            // bindings therefore override the general ones but fall back to them. The rerun has a
            // null key, so it cannot recurse again.
            if (o == null && !string.IsNullOrEmpty(cleBinding))
                o = TryResolve<T>(plateformeProduit, famille, codeProduit, codeVersionProduit);
            // Last resort: a binding registered without any name, selected through the binding
            // metadata.
            if (o == null)
                o = _kernel.TryGet<T>(m => m.Name == null);

            return o;
        }

        /// <summary>
        /// Linked lookup without a binding key.
        /// </summary>
        public T TryResolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit, int? plateformeProduitLiee, FamilleProtection? familleLiee, string codeProduitLiee, string codeVersionProduitLiee) where T : class
        {
            return TryResolve<T>(plateformeProduit, famille, codeProduit, codeVersionProduit, plateformeProduitLiee, familleLiee, codeProduitLiee, codeVersionProduitLiee, null);
        }

        /// <summary>
        /// Looks up a component for a pair of products. Each name is two single-product names
        /// joined by "+". There is neither a retry without the key nor an unnamed fallback, so null
        /// comes back when every step misses.
        /// </summary>
        public T TryResolve<T>(int? plateformeProduit, FamilleProtection? famille, string codeProduit, string codeVersionProduit, int? plateformeProduitLiee, FamilleProtection? familleLiee, string codeProduitLiee, string codeVersionProduitLiee, string cleBinding) where T : class
        {
            // All four codes must be non-empty; codes "A"/"1" linked to "B"/"2" with no key give
            // "__A_1+__B_2".
            T o = !string.IsNullOrEmpty(codeProduit) && !string.IsNullOrEmpty(codeVersionProduit) && !string.IsNullOrEmpty(codeProduitLiee) && !string.IsNullOrEmpty(codeVersionProduitLiee) 
                ?_kernel.TryGet<T>(NomBindingCodeProduitLiee(codeProduit, codeVersionProduit, codeProduitLiee, codeVersionProduitLiee, cleBinding))
                :null;

            // Both product codes without their versions, e.g. "__A_+__B_".
            if (o == null && !string.IsNullOrEmpty(codeProduit) && !string.IsNullOrEmpty(codeProduitLiee))
                o = _kernel.TryGet<T>(NomBindingCodeProduitLiee(codeProduit, null, codeProduitLiee, null, cleBinding));

            // Needs all four platform and family values; platform 3 family Temporaires linked to
            // platform 4 family Permanentes gives "3_Temporaires__+4_Permanentes__".
            if (o == null && plateformeProduit != null && famille != null && plateformeProduitLiee != null && familleLiee != null)
                o = _kernel.TryGet<T>(NomBindingPlateformeFamilleLiee(plateformeProduit, famille, plateformeProduitLiee, familleLiee, cleBinding));

            // Families on both sides, with both platform segments empty.
            if (o == null && famille != null && familleLiee != null)
                o = _kernel.TryGet<T>(NomBindingPlateformeFamilleLiee(null, famille, null, familleLiee, cleBinding));

            // Platforms on both sides, with both family segments empty; its result is returned
            // directly, null included.
            if (o == null && plateformeProduit != null && plateformeProduitLiee != null)
                return _kernel.TryGet<T>(NomBindingPlateformeFamilleLiee(plateformeProduit, null, plateformeProduitLiee, null, cleBinding));

            return o;
        }

        /// <summary>
        /// Same name as the three-argument overload with a null key; a null version leaves an empty
        /// version segment.
        /// </summary>
        public static string NomBindingCodeProduit(string codeProduit, string codeVersionProduit = null)
        {
            return NomBindingComplet(null, null, codeProduit, codeVersionProduit, null);
        }

        /// <summary>
        /// Linked product-code name without a key.
        /// </summary>
        public static string NomBindingCodeProduitLiee(string codeProduit, string codeVersionProduit, string codeProduitLiee, string codeVersionProduitLiee = null)
        {
            return NomBindingCodeProduitLiee(codeProduit, codeVersionProduit, codeProduitLiee, codeVersionProduitLiee, null);
        }

        /// <summary>
        /// The key is inserted as given at the end of each half, with no underscore in front; key
        /// "X" turns "__A_1+__B_2" into "__A_1X+__B_2X".
        /// </summary>
        public static string NomBindingCodeProduitLiee(string codeProduit, string codeVersionProduit, string codeProduitLiee, string codeVersionProduitLiee, string cleBinding)
        {
            return NomBindingLiee(NomBindingComplet(null, null, codeProduit, codeVersionProduit, cleBinding),
                                  NomBindingComplet(null, null, codeProduitLiee, codeVersionProduitLiee, cleBinding));
        }

        /// <summary>
        /// Name used by the product-code steps of TryResolve.
        /// </summary>
        public static string NomBindingCodeProduit(string codeProduit, string codeVersionProduit, string cleBinding)
        {
            // Prefixes a non-empty key with "_" so it forms its own segment. A null or empty key
            // becomes "", giving the same string as the two-argument overload.
            cleBinding = string.IsNullOrEmpty(cleBinding) ? "" : string.Format("_{0}", cleBinding);
            return NomBindingComplet(null, null, codeProduit, codeVersionProduit, cleBinding);
        }
        
        /// <summary>
        /// A null platform or family becomes an empty segment, because ToString on an empty
        /// nullable returns "". Family Temporaires with no platform gives "_Temporaires__".
        /// </summary>
        public static string NomBindingPlateformeFamille(int? plateforme = null, FamilleProtection? famille = null)
        {
            return NomBindingComplet(plateforme.ToString(), famille.ToString(), null, null, null);
        }

        /// <summary>
        /// Linked platform/family name without a key.
        /// </summary>
        public static string NomBindingPlateformeFamilleLiee(int? plateforme, FamilleProtection? famille, int? plateformeLiee, FamilleProtection? familleLiee)
        {
            return NomBindingPlateformeFamilleLiee(plateforme, famille, plateformeLiee, familleLiee, null);
        }

        /// <summary>
        /// As with the linked product-code name, the key is appended to each half as given, without
        /// a leading underscore.
        /// </summary>
        public static string NomBindingPlateformeFamilleLiee(int? plateforme, FamilleProtection? famille, int? plateformeLiee, FamilleProtection? familleLiee, string cleBinding)
        {
            return NomBindingLiee(NomBindingComplet(plateforme.ToString(), famille.ToString(), null, null, cleBinding), 
                                  NomBindingComplet(plateformeLiee.ToString(), familleLiee.ToString(), null, null, cleBinding));
        }

        /// <summary>
        /// Name used by the platform and family steps of TryResolve and by every keyed field below;
        /// key "Globale" with no platform or family gives "____Globale".
        /// </summary>
        public static string NomBindingPlateformeFamille(int? plateforme, FamilleProtection? famille, string cleBinding)
        {
            // Same separator rule as the product-code overload, so an empty key and a null key
            // both produce the unkeyed name.
            cleBinding = string.IsNullOrEmpty(cleBinding) ? "" : string.Format("_{0}", cleBinding);
            return NomBindingComplet(plateforme.ToString(), famille.ToString(), null, null, cleBinding);
        }
        
        /// <summary>
        /// Appends the key directly after three empty segments; key "X" gives "___X".
        /// </summary>
        public static string NomBindingAvecCle(string cleBinding)
        {
            return NomBindingComplet(null, null, null, null, cleBinding);
        }

        /// <summary>
        /// Every builder ends here. The output always has four segments joined by three
        /// underscores, and the key is concatenated after the fourth with no separator of its own.
        /// </summary>
        private static string NomBindingComplet(string plateformeProduit, string famille, string codeProduit, string codeVersionProduit, string cleBinding)
        {
            return string.Format("{0}_{1}_{2}_{3}{4}", plateformeProduit, famille, codeProduit, codeVersionProduit, cleBinding);
        }

        /// <summary>
        /// Builds both halves with the same key value, then joins them with "+".
        /// </summary>
        private static string NomBindingCompletLiee(string plateformeProduit, string famille, string codeProduit, string codeVersionProduit, string plateformeProduitLiee, string familleLiee, string codeProduitLiee, string codeVersionProduitLiee, string cleBinding)
        {
            return NomBindingLiee(NomBindingComplet(plateformeProduit, famille, codeProduit, codeVersionProduit, cleBinding),
                                  NomBindingComplet(plateformeProduitLiee, familleLiee, codeProduitLiee, codeVersionProduitLiee, cleBinding));
        }

        /// <summary>
        /// The "+" joiner is what distinguishes linked names from single-product names.
        /// </summary>
        private static string NomBindingLiee(string partie1, string partie2)
        {
            return string.Format("{0}+{1}", partie1, partie2);
        }
        
        /// <summary>
        /// Family-only names with an empty platform segment, matching the family-only step of
        /// TryResolve.
        /// </summary>
        public static readonly string NomBindingTraditionnelFamilleTemporaires = NomBindingPlateformeFamille(null, FamilleProtection.Temporaires);
        public static readonly string NomBindingTraditionnelFamillePermanentes = NomBindingPlateformeFamille(null, FamilleProtection.Permanentes);
        public static readonly string NomBindingTraditionnelFamilleMaladiesGravesTemporaires = NomBindingPlateformeFamille(null, FamilleProtection.MaladiesGravesTemporaires);
        public static readonly string NomBindingTraditionnelFamilleMaladiesGravesPermanentes = NomBindingPlateformeFamille(null, FamilleProtection.MaladiesGravesPermanentes);
        public static readonly string NomBindingTraditionnelFamilleGarantiesComplementaires = NomBindingPlateformeFamille(null, FamilleProtection.GarantiesComplementaires);
			   
        /// <summary>
        /// Empty platform and family with key "Globale", the string the catch-all step builds when
        /// called with that key.
        /// </summary>
        public static readonly string NomBindingTraditionnelBindingGlobale = NomBindingPlateformeFamille(null, null, "Globale");

        /// <summary>
        /// Platform-only names, matching the platform-only step; PlateformeProduit values are
        /// passed as the int platform argument.
        /// </summary>
        public static readonly string NomBindingPlateformeTraditionnel = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, null);

        public static readonly string NomBindingPlateformeTraditionnelFamilleTemporaires = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Temporaires);
        public static readonly string NomBindingPlateformeTraditionnelFamillePermanentes = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Permanentes);
        public static readonly string NomBindingPlateformeTraditionnelFamilleGarantiesComplementaires = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.GarantiesComplementaires);
        public static readonly string NomBindingPlateformeTraditionnelFamilleMaladiesGravesTemporaires = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.MaladiesGravesTemporaires);
        public static readonly string NomBindingPlateformeTraditionnelFamilleMaladiesGravesPermanentes = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.MaladiesGravesPermanentes);
        public static readonly string NomBindingPlateformeTraditionnelFamilleMaladiesGravesCPP = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.MaladiesGravesCPP);
        
        /// <summary>
        /// Keyed platform-and-family names; each equals what TryResolve builds at its
        /// platform-and-family step when given this platform, family and key.
        /// </summary>
        public static readonly string NomBindingPlateformeTraditionnelFamilleTemporairesBindingSommaire = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Temporaires, "Sommaire");
        public static readonly string NomBindingPlateformeTraditionnelFamilleTemporairesBindingProjections = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Temporaires, "Projections");
        public static readonly string NomBindingPlateformeTraditionnelFamilleTemporairesBindingFiscalite = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Temporaires, "Fiscalite");
        public static readonly string NomBindingPlateformeTraditionnelFamilleTemporairesBindingCommission = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Temporaires, "Commission");
        
        public static readonly string NomBindingPlateformeTraditionnelFamillePermanentesBindingSommaire = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Permanentes, "Sommaire");
        public static readonly string NomBindingPlateformeTraditionnelFamillePermanentesBindingProjections = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Permanentes, "Projections");
        public static readonly string NomBindingPlateformeTraditionnelFamillePermanentesBindingFiscalite = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Permanentes, "Fiscalite");
        public static readonly string NomBindingPlateformeTraditionnelFamillePermanentesBindingCommission = NomBindingPlateformeFamille(PlateformeProduit.Traditionnel, FamilleProtection.Permanentes, "Commission");
        
        /// <summary>
        /// Invalidite platform alone, then paired with each of its families.
        /// </summary>
        public static readonly string NomBindingPlateformeInvalidite = NomBindingPlateformeFamille(PlateformeProduit.Invalidite, null);
        public static readonly string NomBindingPlateformeInvaliditeFamilleSoloEssentiel = NomBindingPlateformeFamille(PlateformeProduit.Invalidite, FamilleProtection.SoloEssentiel);
        public static readonly string NomBindingPlateformeInvaliditeFamilleSoloSalaire = NomBindingPlateformeFamille(PlateformeProduit.Invalidite, FamilleProtection.SoloSalaire);
        public static readonly string NomBindingPlateformeInvaliditeFamilleSoloProprio = NomBindingPlateformeFamille(PlateformeProduit.Invalidite, FamilleProtection.SoloProprio);
        public static readonly string NomBindingPlateformeInvaliditeFamilleAvenantInvalidite = NomBindingPlateformeFamille(PlateformeProduit.Invalidite, FamilleProtection.AvenantInvalidite);

        /// <summary>
        /// VieParticipante names; every keyed entry here is built with the Permanentes family.
        /// </summary>
        public static readonly string NomBindingPlateformeVieParticipante = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, null);
        public static readonly string NomBindingPlateformeVieParticipanteFamillePermanentes = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, FamilleProtection.Permanentes);
        public static readonly string NomBindingPlateformeVieParticipanteFamillePermanentesBindingSommaire = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, FamilleProtection.Permanentes, "Sommaire");
        public static readonly string NomBindingPlateformeVieParticipanteFamillePermanentesBindingProjections = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, FamilleProtection.Permanentes, "Projections");
        public static readonly string NomBindingPlateformeVieParticipanteFamillePermanentesBindingFiscalite = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, FamilleProtection.Permanentes, "Fiscalite");
        public static readonly string NomBindingPlateformeVieParticipanteFamilleTemporairesBindingCommission = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, FamilleProtection.Permanentes, "Commission");
        /// <summary>
        /// Ends in the key text followed by a hyphen; the next field's string is this one with more
        /// characters appended.
        /// </summary>
        public static readonly string NomBindingPlateformeVieParticipanteFamillePermanentesBindingFiscaliteT1Prefix = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, FamilleProtection.Permanentes, "FiscaliteT1-");
        public static readonly string NomBindingPlateformeVieParticipanteFamillePermanentesBindingFiscaliteT1 = NomBindingPlateformeFamille(PlateformeProduit.VieParticipante, FamilleProtection.Permanentes, "FiscaliteT1-32");

        /// <summary>
        /// VieUniverselle platform alone, without a family or key.
        /// </summary>
        public static readonly string NomBindingPlateformeVieUniverselle = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, null);

        /// <summary>
        /// VieUniverselle keys with an empty family segment, found at the platform-only step when
        /// the same key is passed.
        /// </summary>
        public static readonly string NomBindingPlateformeVieUniverselleBindingGlobale = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, null, "Globale");
        public static readonly string NomBindingPlateformeVieUniverselleBindingCommissionDepot = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, null, "CommissionDepot");
        public static readonly string NomBindingPlateformeVieUniverselleBindingGlobaleScenario = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, null, "GlobaleScenario");
        public static readonly string NomBindingPlateformeVieUniverselleBindingGlobaleScenarioCumul = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, null, "GlobaleScenarioCumul");
        public static readonly string NomBindingPlateformeVieUniverselleBindingGlobaleCumul = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, null, "GlobalCumul");
        
        /// <summary>
        /// VieUniverselle platform paired with each family and no key.
        /// </summary>
        public static readonly string NomBindingPlateformeVieUniverselleFamilleTemporaires = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Temporaires);
        public static readonly string NomBindingPlateformeVieUniverselleFamillePermanentes = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Permanentes);
        public static readonly string NomBindingPlateformeVieUniverselleFamilleGarantiesComplementaires = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.GarantiesComplementaires);

        /// <summary>
        /// VieUniverselle family-level keyed names, each built with the three-argument overload and
        /// a "_"-prefixed key.
        /// </summary>
        public static readonly string NomBindingPlateformeVieUniverselleFamilleTemporairesBindingProjections = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Temporaires, "Projections");
        public static readonly string NomBindingPlateformeVieUniverselleFamilleTemporairesBindingFiscalite = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Temporaires, "Fiscalite");
        public static readonly string NomBindingPlateformeVieUniverselleFamilleTemporairesBindingCommission = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Temporaires, "Commission");
        
        public static readonly string NomBindingPlateformeVieUniverselleFamillePermanentesBindingProjections = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Permanentes, "Projections");
        public static readonly string NomBindingPlateformeVieUniverselleFamillePermanentesBindingFiscalite = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Permanentes, "Fiscalite");
        public static readonly string NomBindingPlateformeVieUniverselleFamillePermanentesBindingCommission = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.Permanentes, "Commission");

        /// <summary>
        /// Only the Commission key is given a precomputed name for the GarantiesComplementaires
        /// family.
        /// </summary>
        public static readonly string NomBindingPlateformeVieUniverselleFamilleGarantiesComplementairesBindingCommission = NomBindingPlateformeFamille(PlateformeProduit.VieUniverselle, FamilleProtection.GarantiesComplementaires, "Commission");
    }
}

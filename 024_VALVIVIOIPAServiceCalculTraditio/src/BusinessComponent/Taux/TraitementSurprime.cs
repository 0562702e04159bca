/*
 * Answers whether a product gets the lightened surcharge treatment, through two independent
 * lookups. One path hands a table to the inherited EstTypeTraitement, together with the platform,
 * family, code and version. That table maps names built by CalculFactory, from either a platform
 * and protection family or a product code, to a surcharge type. The other path checks a plain
 * product code against a fixed list of enum member names. Each instance builds both tables itself,
 * and the code here does not modify them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    /// <summary>
    /// The base is closed over TypeSurprime, the same enum that _listeProduit uses for its values
    /// and that EstProduitSurprimeAllege passes as the wanted type.
    /// </summary>
    public class TraitementSurprime : EstTraitement<TraitementSurprime.TypeSurprime>, ITraitementSurprime
    {
        /// <summary>
        /// Keys come from two CalculFactory builders: platform plus family for the first four
        /// entries, which map to the lightened type, and product code for the twelve others, which
        /// map to standard. The collection initializer calls Add, so if two entries ever produced
        /// the same key, building an instance would throw ArgumentException.
        /// </summary>
        private Dictionary<string, TypeSurprime> _listeProduit = new Dictionary<string, TypeSurprime>() 
        { 
            //LISTE PRODUITS STANDARDS
            //WF
            { CalculFactory.NomBindingPlateformeFamille(CatalogueProduitPlateforme.WEB, FamilleProtection.PRET), TypeSurprime.TypeSurprimeAllegement },
            //AUTO
            { CalculFactory.NomBindingPlateformeFamille(CatalogueProduitPlateforme.WEB, FamilleProtection.AUTOMOBILE), TypeSurprime.TypeSurprimeAllegement },
            { CalculFactory.NomBindingPlateformeFamille(CatalogueProduitPlateforme.WEB, FamilleProtection.MOTO), TypeSurprime.TypeSurprimeAllegement },
            { CalculFactory.NomBindingPlateformeFamille(CatalogueProduitPlateforme.EVOLUTION, FamilleProtection.PRET), TypeSurprime.TypeSurprimeAllegement},
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_CAPDECES_RIST18.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IP_RIST22.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPT_RIST26.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPT_RIST30.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPT_CI_RIST31.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPTH_RIST34.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPTH_CI_RIST35.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPTH1_RIST38.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPTH2_RIST39.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPTH3_RIST44.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPTH4_RIST45.ToString()), TypeSurprime.TypeSurprimeStandard },
            { CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PRET_IMMO_IPPTH5_RIST46.ToString()), TypeSurprime.TypeSurprimeStandard }
        };

        /// <summary>
        /// Products are listed by enum member name, since ToString on an enum yields the name, so
        /// matching against the 32 entries is an exact, case-sensitive string comparison done by
        /// linear scan.
        /// </summary>
        private List<string> _listeProduiteSurprimeAllege = new List<string>()
        {
            //LISTE PRODUITS ALLEGES
            ProduitsDisponible.WF_RISTOURNE.ToString(),
            ProduitsDisponible.WF_RISTOURNE_GROUPE.ToString(),
            ProduitsDisponible.WF_RISTOURNE_MALADIE.ToString(),
            ProduitsDisponible.AUTO_RISTOURNE.ToString(),
            ProduitsDisponible.AUTO_RISTOURNE_GROUPE.ToString(),
            ProduitsDisponible.AUTO_RISTOURNE_MALADIE.ToString(),
            ProduitsDisponible.MOTO_RISTOURNE.ToString(),
            ProduitsDisponible.MOTO_RISTOURNE_GROUPE.ToString(),
            ProduitsDisponible.MOTO_RISTOURNE_MALADIE.ToString(),
            ProduitsDisponible.VELO_RISTOURNE.ToString(),
            ProduitsDisponible.VELO_RISTOURNE_GROUPE.ToString(),
            ProduitsDisponible.VELO_RISTOURNE_MALADIE.ToString(),
            ProduitsDisponible.EVLT_WF_RISTOURNE.ToString(),
            ProduitsDisponible.EVLT_WF_RISTOURNE_GROUPE.ToString(),
            ProduitsDisponible.EVLT_WF_RISTOURNE_MALADIE.ToString(),
            ProduitsDisponible.PRET_IMMO_RISTOURNE1.ToString(),
            ProduitsDisponible.PRET_IMMO_IP_RISTOURNE4.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPT_RISTOURNE7.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPT_CI_RISTOURNE8.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPTH_RISTOURNE11.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPTH_CI_RISTOURNE12.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPTH1_RISTOURNE15.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPTH2_RISTOURNE16.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPTH3_RISTOURNE21.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPTH4_RISTOURNE22.ToString(),
            ProduitsDisponible.PRET_IMMO_IPPTH5_RISTOURNE23.ToString(),
            ProduitsDisponible.EL_LPS_RISQUE.ToString(),
            ProduitsDisponible.EL_LPS_RISQUE_GROUPE.ToString(),
            ProduitsDisponible.EL_LPS_RISQUE_MALADIE.ToString(),
            ProduitsDisponible.EL_LPMH_RISQUE.ToString(),
            ProduitsDisponible.EL_LPMH_RISQUE_GROUPE.ToString(),
            ProduitsDisponible.EL_LPMH_RISQUE_MALADIE.ToString()
        };

        /// <summary>
        /// Nothing to set up: both tables come from field initializers, which run before this body,
        /// once per instance.
        /// </summary>
        public TraitementSurprime()
        {

        }

        public bool EstProduitSurprimeAllege(int plateformeProduit, FamilleProtection familleProtection, string codeProduit, string codeVersionProduit)
        {
            // The whole mapping and the wanted lightened type go to the inherited matcher, along
            // with every descriptor of the product.
            bool? res = EstTypeTraitement(_listeProduit, TypeSurprime.TypeSurprimeAllegement, plateformeProduit, familleProtection, codeProduit, codeVersionProduit);
            // A null result is folded into false, so callers see only true or false.
            return res ?? false;
        }

        /// <summary>
        /// This overload ignores _listeProduit entirely. Only codes present in
        /// _listeProduiteSurprimeAllege answer true, so a code mapped to TypeSurprimeStandard
        /// above, an unknown code, or null gives false.
        /// </summary>
        public bool EstProduitSurprimeAllege(string codeProduit)
        {
            return _listeProduiteSurprimeAllege.Contains(codeProduit);
        }

        /// <summary>
        /// Standard is the first member, so it is the value of default(TypeSurprime).
        /// </summary>
        public enum TypeSurprime
        {
            TypeSurprimeStandard,
            TypeSurprimeAllegement
        }
    }
}

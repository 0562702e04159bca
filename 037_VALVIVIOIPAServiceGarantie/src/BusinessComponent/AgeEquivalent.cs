/*
 * Computes one equivalent age for a group of insured people covered together, as steps that the
 * workflow class calls in order. Each insured first gets an adjusted age: the real age plus a
 * table adjustment chosen by sex and smoker status. Two adjusted ages are then combined into an
 * intermediate age, using a table keyed by their difference. A second table adjustment gives the
 * final age, and a last step applies minimum ages by protection type and product. Every table
 * lookup goes through IDonneesBdGarantie in two calls, one to turn a value into a row position and
 * one to read that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Garantie.DataAccess;
using VALVIVIO.IPA.Service.Garantie.Entities;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Garantie.BusinessComponent
{
    public class AgeEquivalent : IAgeEquivalent
    {
        #region Attributs privés
        
        /// <summary>
        /// Minimum for final ages. It is also the age under which an insured is marked as a smoker,
        /// and under which a group with the protection type cast from 1037400001 is refused.
        /// </summary>
        private const int _AGE_MAJEUR = 18;

        /// <summary>
        /// Source of every adjustment table. The constructor creates it, and each private lookup
        /// method reads from it.
        /// </summary>
        private IDonneesBdGarantie _donneesBdGarantie;        

        /// <summary>
        /// Admissible plan codes mapped to product names, with several codes sharing each name.
        /// EstProduitAdmissible and ObtenirNomProduit both read this map, so a code accepted by one
        /// never makes the other throw.
        /// </summary>
        private readonly Dictionary<int, string> _produitsParCode = new Dictionary<int, string>
        {
            //T100
            { 1037411110, "T100" },
            { 1037411111, "T100" },
            { 1037411112, "T100" },
            { 1037411113, "T100" },

            //VIE10
            { 1037411010, "VIE10" },
            { 1037411011, "VIE10" },
            { 1037411012, "VIE10" },
            { 1037411013, "VIE10" },

            //VIE15
            { 1037411015, "VIE15" },
            { 1037411016, "VIE15" },
            { 1037411017, "VIE15" },
            { 1037411018, "VIE15" },

            //VIE20
            { 1037411020, "VIE20" },
            { 1037411021, "VIE20" },
            { 1037411022, "VIE20" },
            { 1037411023, "VIE20" },

            //VIE65
            { 1037411065, "VIE65" },
            { 1037411066, "VIE65" },
            { 1037411067, "VIE65" },
            { 1037411068, "VIE65" },

            //VIE_ENTIERE
            { 1037411100, "VIE_ENTIERE" },
            { 1037411101, "VIE_ENTIERE" },
            { 1037411102, "VIE_ENTIERE" },
            { 1037411103, "VIE_ENTIERE" },

            //VT00
            { 1037421110, "VT00" },
            { 1037421111, "VT00" },
            { 1037421112, "VT00" },
            { 1037421113, "VT00" },

            { 1037431100, "VT00" },
            { 1037431101, "VT00" },
            { 1037431102, "VT00" },
            { 1037431103, "VT00" },

            { 1037431200, "VT00" },
            { 1037431201, "VT00" },
            { 1037431202, "VT00" },
            { 1037431203, "VT00" },

            //VIE20
            { 1037431020, "VIE20" },
            { 1037431021, "VIE20" },
            { 1037431022, "VIE20" },
            { 1037431023, "VIE20" },

            { 1037431220, "VIE20" },
            { 1037431221, "VIE20" },
            { 1037431222, "VIE20" },
            { 1037431223, "VIE20" }
        };

        #endregion Attributs privés

        #region Constructeur

        public AgeEquivalent()
        {
            _donneesBdGarantie = new DonneesBdGarantie();
        }

        #endregion Constructeur

        #region Méthodes publiques

        /// <summary>
        /// Returns true only for exactly one insured. An empty list returns false, as does any
        /// group of two or more, which sends the caller on to group validation.
        /// </summary>
        public bool TraiterProtectIndiv(List<Assure> listeAssure)
        {
            if (listeAssure.Count == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the request must be refused: too many insured for the protection type,
        /// or, for the type cast from 1037400001, a member under 18. Any other protection type
        /// falls through to true, so only these three types can go on to the age calculation.
        /// </summary>
        public bool ValiderMaxAssureDepasse(List<Assure> listeInfosAssure, CoverageLivesType typeProtection)
        {
            var nombreAssure = listeInfosAssure.Count();

            switch (typeProtection)
            {
                case CoverageLivesType.JointFirstToDie:
                    return ValiderMaxAssureDepassePD(nombreAssure);
                case CoverageLivesType.JointLastToDie:
                    return ValiderMaxAssureDepasseDDSE(nombreAssure);
                case (CoverageLivesType)1037400001:
                    return ValiderMaxAssureDepasseDDAE(nombreAssure, listeInfosAssure);
            }
            return true;
        }

        public bool EstProduitAdmissible(int codeProduit)
        {
            return _produitsParCode.ContainsKey(codeProduit);
        }

        /// <summary>
        /// Builds one adjusted record per insured, in input order. Sorting by adjusted age is left
        /// to the caller.
        /// </summary>
        public List<AssureAjuste> AjusterInfosAssure(List<Assure> listeAssure, CoverageLivesType typeProtection)
        {
            List<AssureAjuste> listeAssurAjuste = new List<AssureAjuste>();
            AssureAjuste infosAssureAjuste;

            //Pour chaque assure, obtenir infos AssureAjuste
            foreach (Assure infosAssure in listeAssure)
            {
                infosAssureAjuste = new AssureAjuste();
                infosAssureAjuste = ObtenirInfosAssureAjuste(infosAssure, typeProtection);
                listeAssurAjuste.Add(infosAssureAjuste);
            }
            return listeAssurAjuste;
        }

        /// <summary>
        /// Adds the gap-based table adjustment to the older member's adjusted age for
        /// JointFirstToDie, and to the younger member's for any other type. For example, adjusted
        /// ages 30 and 40 with an adjustment of 2 give 42 for JointFirstToDie and 32 otherwise. A
        /// negative sum is raised to 0.
        /// </summary>
        public int CalculerAgeEquivalentIntermediaire(AssureAjuste infosAssureAjustePlusJeune, AssureAjuste infosAssureAjustePlusVieux, CoverageLivesType typeProtection)
        {
            int ageEquivalentIntermediaire;

            //Etape 1: Obtenir la valeur d'ajustement de l'âge équivalent intermédiaire sur la tableECI 
            int ajustementAgeEquivalentInter = ObtenirValeurAjustementAgeEquivInter(infosAssureAjustePlusJeune, infosAssureAjustePlusVieux, typeProtection);

            //Etape 2
            if(typeProtection == CoverageLivesType.JointFirstToDie)
            {
                ageEquivalentIntermediaire = ajustementAgeEquivalentInter + infosAssureAjustePlusVieux.AgeAjustee;
            }
            else
            {
                ageEquivalentIntermediaire = ajustementAgeEquivalentInter + infosAssureAjustePlusJeune.AgeAjustee;
            }

            //"Si l’âge équivalent intermédiaire < 0 : L’âge équivalent intermédiaire = 0"
            if (ageEquivalentIntermediaire < 0)
            {
                ageEquivalentIntermediaire = 0;
            }

            return ageEquivalentIntermediaire;
        }

        /// <summary>
        /// JointFirstToDie reads a row chosen by the younger adjusted age and a column chosen by
        /// the older one. The type cast from 1037400001 adds a value looked up from the older
        /// adjusted age to one looked up from the gap between the two ages. Every other type gets
        /// 0.
        /// </summary>
        public int ObtenirValeurAjustementAgeEquivFinal(AssureAjuste infosAssureAjustePlusJeune, AssureAjuste infosAssureAjustePlusVieux, CoverageLivesType typeProtection)
        {
            if (typeProtection == CoverageLivesType.JointFirstToDie)
            {                
                return ObtenirValeurAjustementAgeEquivFinalPD(infosAssureAjustePlusJeune, infosAssureAjustePlusVieux);
            }

            if ((int)typeProtection == 1037400001)
            {
                int ajustementDDAEPlusVieilAge = ObtenirValeurAjustementAgeEquivFinalDDAEPlusVieilAge(infosAssureAjustePlusVieux);
                // The gap is older minus younger, which is non-negative only when the caller
                // passes the pair ordered by adjusted age.
                int ajustementDDAEDiffAbso = ObtenirValeurAjustementAgeEquivFinalDDAEDiffAbso(infosAssureAjustePlusVieux.AgeAjustee - infosAssureAjustePlusJeune.AgeAjustee);
                return ajustementDDAEPlusVieilAge + ajustementDDAEDiffAbso;
            }

            return 0;
        }

        /// <summary>
        /// Sums the intermediate age and the final adjustment, then floors the result at 0. So 37
        /// with an adjustment of -40 gives 0, and 37 with 3 gives 40.
        /// </summary>
        public int CalculAgeEquivalentFinal(int ageIntermediaire, int ajustementAge)
        {
            int ageEquivalentFinal =  ageIntermediaire + ajustementAge; ;

            ageEquivalentFinal = ageEquivalentFinal < 0 ? 0 : ageEquivalentFinal;

            return ageEquivalentFinal;
        }

        /// <summary>
        /// Applies lower bounds to the final age; no upper bound is applied. For JointFirstToDie
        /// the floor of 18 comes first, then VIE10, VIE15, VIE20 and VIE65 ages from 19 to 55 drop
        /// by one: 30 becomes 29, 19 becomes 18, and 12 becomes 18. The type cast from 1037400001
        /// has a floor of 19, and every other type a floor of 18.
        /// </summary>
        public int AjusterAgeEquivalentFinal(CoverageLivesType typeProtection, string nomProduit, int ageEquivalentFinal)
        {
            if (typeProtection == CoverageLivesType.JointFirstToDie)
            {
                //Rajuster pour les produits demandés
                ageEquivalentFinal = ageEquivalentFinal < _AGE_MAJEUR ? _AGE_MAJEUR : ageEquivalentFinal;

                if (nomProduit == "VIE10" || nomProduit == "VIE15" || nomProduit == "VIE20" || nomProduit == "VIE65")
                {
                    if (ageEquivalentFinal >= 19 && ageEquivalentFinal <= 55)
                    {
                        ageEquivalentFinal -= 1;
                    }
                }
            }
            else if ((int)typeProtection == 1037400001)
            {
                ageEquivalentFinal = ageEquivalentFinal < 19 ? 19 : ageEquivalentFinal;
            }
            else
            {
                ageEquivalentFinal = ageEquivalentFinal < _AGE_MAJEUR ? _AGE_MAJEUR : ageEquivalentFinal;
            }
            
            return ageEquivalentFinal;
        }

        /// <summary>
        /// Throws ArgumentException for a code missing from the map, instead of returning a default
        /// name.
        /// </summary>
        public string ObtenirNomProduit(int codeProduit)
        {
            string nomProduit;
            if (!_produitsParCode.TryGetValue(codeProduit, out nomProduit))
            {
                throw new ArgumentException("Code de plan non valide!");
            }

            return nomProduit;
        }

        #endregion Méthodes publiques

        #region Méthodes privées
        /// <summary>
        /// More than five insured exceeds the JointFirstToDie limit.
        /// </summary>
        private bool ValiderMaxAssureDepassePD(int nbAssure)
        {
            if (nbAssure <= 5)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refuses more than two insured. It also refuses a group of up to two when any member's
        /// real age is under 18.
        /// </summary>
        private bool ValiderMaxAssureDepasseDDAE(int nbAssure, List<Assure> listeInfosAssure)
        {
            if (nbAssure <= 2)
            {
                foreach (var infosAssure in listeInfosAssure)
                {
                    if (infosAssure.Age < _AGE_MAJEUR)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// More than two insured exceeds the JointLastToDie limit.
        /// </summary>
        private bool ValiderMaxAssureDepasseDDSE(int nbAssure)
        {
            if (nbAssure <= 2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The real age is raised to 0 if negative, added to the table adjustment, and the sum is
        /// floored at 0. For example, real age 40 with an adjustment of -3 gives 37, and real age
        /// -2 with an adjustment of 1 gives 1.
        /// </summary>
        private AssureAjuste ObtenirInfosAssureAjuste(Assure infosAssure, CoverageLivesType typeProtection)
        {
            int ajustementPositif;
            int ajustementNonFinal;            
            AssureAjuste infosAssureAjuste = new AssureAjuste();
            infosAssureAjuste.InfosAssure = new Assure();

            infosAssureAjuste.InfosAssure = infosAssure;

            // An insured under 18 is marked as a smoker on InfosAssure, whatever status was
            // declared.
            if (EstConsidereFumeur(infosAssure.Age))
            {
                infosAssureAjuste.InfosAssure.StatutFumeur = true;
            }

            ajustementPositif = ObtenirValeurAjustementCalculAgeAjuste(infosAssure, typeProtection);

            ajustementNonFinal = infosAssure.Age < 0 ? 0 : infosAssure.Age;
            infosAssureAjuste.AgeAjustee = ajustementNonFinal + ajustementPositif;

            if (infosAssureAjuste.AgeAjustee < 0)
            {
                infosAssureAjuste.AgeAjustee = 0;
            }

            return infosAssureAjuste;
        }

        /// <summary>
        /// Finds the row for the real age, then uses the first-death table for JointFirstToDie and
        /// the last-death table otherwise. The column is picked by sex and smoker status, and any
        /// sex other than Homme uses the female columns.
        /// </summary>
        private int ObtenirValeurAjustementCalculAgeAjuste(Assure infosAssure, CoverageLivesType typeProtection)
        {
            int ajustement;                

            int posTableAjustement = _donneesBdGarantie.ObtenirPosTableAjustementAgeCalcule(infosAssure.Age);

            AjustementAgeCalcule infosAjustementAgeCalcule;

            if (typeProtection == CoverageLivesType.JointFirstToDie)
            {                
                infosAjustementAgeCalcule = _donneesBdGarantie.ObtenirAjustementPremierDeces(posTableAjustement);
            }
            else
            {
                infosAjustementAgeCalcule = _donneesBdGarantie.ObtenirAjustementDernierDeces(posTableAjustement);
            }

            if (infosAssure.Sexe == Types.Enums.Sexe.Homme)
            {                
                if (!infosAssure.StatutFumeur)
                {
                    ajustement = infosAjustementAgeCalcule.AjustementHommeNonFumeur;
                }
                else
                {
                    ajustement = infosAjustementAgeCalcule.AjustementHommeFumeur;
                }
            }
            else
            {
                if (!infosAssure.StatutFumeur)
                {                    
                    ajustement = infosAjustementAgeCalcule.AjustementFemmeNonFumeuse;
                }
                else
                {                    
                    ajustement = infosAjustementAgeCalcule.AjustementFemmeFumeuse;
                }
            }
            return ajustement;
        }

        /// <summary>
        /// The row is chosen by the absolute gap between the two adjusted ages, so swapping the
        /// arguments does not change it. The column depends only on whether the type is
        /// JointFirstToDie.
        /// </summary>
        private int ObtenirValeurAjustementAgeEquivInter(AssureAjuste infosAssureAjustePlusJeune, AssureAjuste infosAssureAjustePlusVieux, CoverageLivesType typeProtection)
        {
            int posTableAjustement = _donneesBdGarantie.ObtenirPosTableAgeEquivalentInter(Math.Abs(infosAssureAjustePlusVieux.AgeAjustee - infosAssureAjustePlusJeune.AgeAjustee));

            AjustementAgeEquivInter infosAjustementAgeEquivInter = _donneesBdGarantie.ObtenirAjustementAgeEquivInter(posTableAjustement);

            if (typeProtection == CoverageLivesType.JointFirstToDie)
            {
                return infosAjustementAgeEquivInter.AjustementPremierDeces;
            }
            else
            {
                return infosAjustementAgeEquivInter.AjustementDernierDeces;
            }
        }

        /// <summary>
        /// The row comes from the younger adjusted age, and the column from the band holding the
        /// older one: 0–14, 15–27, 28–30, 31–33, or 34 and up. Only a negative older age reaches
        /// the exception, and adjusted ages floored at 0 never produce one.
        /// </summary>
        private int ObtenirValeurAjustementAgeEquivFinalPD(AssureAjuste infosAssureAjustePlusJeune, AssureAjuste infosAssureAjustePlusVieux)
        {

            int posTableAjustement = _donneesBdGarantie.ObtenirPosTableAjustementAgeEquivFinalPD(infosAssureAjustePlusJeune.AgeAjustee);
            AjustementAgeEquivFinalPD ajustementAgeEquivFinalPD;

            if (infosAssureAjustePlusVieux.AgeAjustee >= 0 && infosAssureAjustePlusVieux.AgeAjustee <= 14)
            {
                ajustementAgeEquivFinalPD = _donneesBdGarantie.ObtenirAjustementAgeEquivFinalPD(posTableAjustement);
                return ajustementAgeEquivFinalPD.AjustementPremierSerieAge;
            }
            else if (infosAssureAjustePlusVieux.AgeAjustee >= 15 && infosAssureAjustePlusVieux.AgeAjustee <= 27)
            {
                ajustementAgeEquivFinalPD = _donneesBdGarantie.ObtenirAjustementAgeEquivFinalPD(posTableAjustement);
                return ajustementAgeEquivFinalPD.AjustementDeuxiemeSerieAge;
            }
            else if (infosAssureAjustePlusVieux.AgeAjustee >= 28 && infosAssureAjustePlusVieux.AgeAjustee <= 30)
            {
                ajustementAgeEquivFinalPD = _donneesBdGarantie.ObtenirAjustementAgeEquivFinalPD(posTableAjustement);
                return ajustementAgeEquivFinalPD.AjustementTroisiemeSerieAge;
            }
            else if (infosAssureAjustePlusVieux.AgeAjustee >= 31 && infosAssureAjustePlusVieux.AgeAjustee <= 33)
            {
                ajustementAgeEquivFinalPD = _donneesBdGarantie.ObtenirAjustementAgeEquivFinalPD(posTableAjustement);
                return ajustementAgeEquivFinalPD.AjustementQuatriemeSerieAge;
            }
            else if (infosAssureAjustePlusVieux.AgeAjustee >= 34)
            {
                ajustementAgeEquivFinalPD = _donneesBdGarantie.ObtenirAjustementAgeEquivFinalPD(posTableAjustement);
                return ajustementAgeEquivFinalPD.AjustementCinquiemeSerieAge;
            }
            else throw new Exception("Plus vieil âge ajusté non valide.");
        }

        /// <summary>
        /// Reads a single value for the older adjusted age, with no column choice.
        /// </summary>
        private int ObtenirValeurAjustementAgeEquivFinalDDAEPlusVieilAge(AssureAjuste infosAssureAjuste)
        {
            int posTableAjustement = _donneesBdGarantie.ObtenirPosTableAjustementAgeEquivFinalDDAEPlusVieilAge(infosAssureAjuste.AgeAjustee);

            return _donneesBdGarantie.ObtenirAjustementAgeEquivFinalDDAEPlusVieilAge(posTableAjustement);
        }

        /// <summary>
        /// Reads a single value for the gap between the two adjusted ages.
        /// </summary>
        private int ObtenirValeurAjustementAgeEquivFinalDDAEDiffAbso(int differenceAbsolueAge)
        {
            int posTableAjustement = _donneesBdGarantie.ObtenirPosTableAjustementDiffAbsolueAgeAjusteDDAE(differenceAbsolueAge);

            return _donneesBdGarantie.ObtenirAjustementAgeEquivFinalDDAEDiffAbso(posTableAjustement);
        }
        
        /// <summary>
        /// An age below 18 counts as smoker; at 18 and over, the declared status is kept.
        /// </summary>
        private bool EstConsidereFumeur(int age)
        {
            if (age < _AGE_MAJEUR)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion Méthodes privées
    }
}

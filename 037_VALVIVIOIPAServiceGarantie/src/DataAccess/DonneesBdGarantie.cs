/*
 * Holds in-memory tables of integer age adjustments and turns ages or age differences into row
 * positions for those tables. The constructor fills six lists once. Each Obtenir...(position)
 * getter then reads one list by index, and each ObtenirPosTable... method turns a raw value into
 * the position the matching list expects. Callers chain the two: they compute a position from a
 * value, then fetch the row at that position. Nothing checks that the range bounds in each
 * position method match the order of the Add calls in its Init method, so the two must be edited
 * together.
 */
using VALVIVIO.IPA.Service.Garantie.Entities;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Garantie.DataAccess
{
    /// <summary>
    /// Nothing is static, so each instance builds and owns its own six lists. Constructing an
    /// instance rebuilds every table.
    /// </summary>
    public class DonneesBdGarantie : IDonneesBdGarantie
    {
        #region Champs privés

        /// <summary>
        /// Ten rows, indexed by ObtenirPosTableAjustementAgeCalcule. The PremierDeces and
        /// DernierDeces lists share the same ten age bands.
        /// </summary>
        private List<AjustementAgeCalcule> _listeAjustementPremierDeces;
        private List<AjustementAgeCalcule> _listeAjustementDernierDeces;
        /// <summary>
        /// Ten rows, indexed by ObtenirPosTableAgeEquivalentInter.
        /// </summary>
        private List<AjustementAgeEquivInter> _listeAjustementAgeEquivInter;
        /// <summary>
        /// Seven rows, indexed by ObtenirPosTableAjustementAgeEquivFinalPD.
        /// </summary>
        private List<AjustementAgeEquivFinalPD> _listeAjustementAgeEquivFinalPD;
        /// <summary>
        /// Seven plain integers, indexed by ObtenirPosTableAjustementAgeEquivFinalDDAEPlusVieilAge.
        /// </summary>
        private List<int> _listeAjustementAgeEquivFinalDDAEPlusVieilAge;
        /// <summary>
        /// Six plain integers, indexed by ObtenirPosTableAjustementDiffAbsolueAgeAjusteDDAE.
        /// </summary>
        private List<int> _listeAjustementAgeEquivFinalDDAEDiffAbso;
        #endregion Champs privés

        #region Constructeurs

        /// <summary>
        /// Every list is filled before any getter can run. Each Init method touches only its own
        /// field, so the order of these six calls does not matter.
        /// </summary>
        public DonneesBdGarantie()
        {
            InitListeAjustementPremierDeces();
            InitListeAjustementDernierDeces();
            InitListeAjustementAgeInter();
            InitListeAjustementAgeEquivFinalPD();
            InitListeAjustementAgeEquivFinalDDAEPlusVieilAge();
            InitListeAjustementAgeEquivFinalDDAEDiffAbso();
        }
        #endregion Constructeurs

        #region Méthodes publiques

        /// <summary>
        /// Returns the stored row object itself, not a copy, so writing to its fields changes the
        /// table for every later call on this instance. A position outside 0–9 makes the List
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public AjustementAgeCalcule ObtenirAjustementPremierDeces(int positionAjustement)
        {
            return _listeAjustementPremierDeces[positionAjustement];
        }

        /// <summary>
        /// Uses the same ten bands and the same failure on a bad position as
        /// ObtenirAjustementPremierDeces, but reads the DernierDeces table.
        /// </summary>
        public AjustementAgeCalcule ObtenirAjustementDernierDeces(int positionAjustement)
        {
            return _listeAjustementDernierDeces[positionAjustement];
        }

        /// <summary>
        /// Expects a position from 0 to 9, as produced by ObtenirPosTableAgeEquivalentInter. The
        /// returned row is the shared stored instance.
        /// </summary>
        public AjustementAgeEquivInter ObtenirAjustementAgeEquivInter(int positionAjustement)
        {
            return _listeAjustementAgeEquivInter[positionAjustement];
        }

        /// <summary>
        /// Valid positions are 0 to 6; any other value throws from the List indexer.
        /// </summary>
        public AjustementAgeEquivFinalPD ObtenirAjustementAgeEquivFinalPD(int positionAjustement)
        {
            return _listeAjustementAgeEquivFinalPD[positionAjustement];
        }

        /// <summary>
        /// The value stored at each position equals the position itself, so position 4 returns 4.
        /// Valid positions are 0 to 6.
        /// </summary>
        public int ObtenirAjustementAgeEquivFinalDDAEPlusVieilAge(int positionAjustement)
        {
            return _listeAjustementAgeEquivFinalDDAEPlusVieilAge[positionAjustement];
        }

        /// <summary>
        /// Valid positions are 0 to 5, which return 5, 6, 9, 11, 14 and 18 in that order.
        /// </summary>
        public int ObtenirAjustementAgeEquivFinalDDAEDiffAbso(int positionAjustement)
        {
            return _listeAjustementAgeEquivFinalDDAEDiffAbso[positionAjustement];
        }

        /// <summary>
        /// Maps an age to one of ten bands for both death tables. For example, age 50 falls in
        /// 48–54 and yields 2. In the PremierDeces table that row gives 0 for a male non-smoker, +6
        /// for a male smoker, -3 for a female non-smoker and +2 for a female smoker.
        /// </summary>
        public int ObtenirPosTableAjustementAgeCalcule(int ageReel)
        {
            // A negative age is moved to 0, so it lands in the first band instead of reaching the
            // exception.
            if (ageReel < 0)
                ageReel = 0;

            // Bands are tested from youngest upward. Every age of 73 or more shares position 9.
            if (ageReel >= 0 && ageReel <= 43)
                return 0;
            else
            if (ageReel >= 44 && ageReel <= 47)
                return 1;
            else
            if (ageReel >= 48 && ageReel <= 54)
                return 2;
            else
            if (ageReel >= 55 && ageReel <= 57)
                return 3;
            else
            if (ageReel >= 58 && ageReel <= 59)
                return 4;
            else
            if (ageReel >= 60 && ageReel <= 63)
                return 5;
            else
            if (ageReel >= 64 && ageReel <= 65)
                return 6;
            else
            if (ageReel >= 66 && ageReel <= 68)
                return 7;
            else
            if (ageReel >= 69 && ageReel <= 72)
                return 8;
            else
            if (ageReel >= 73)
                return 9;
            else
                throw new ArgumentException("Age réel non valide.");
        }

        /// <summary>
        /// Maps a difference between adjusted ages into ten bands. Zero and any negative value both
        /// return position 0, so a signed difference below zero gets the same row as equal ages.
        /// For example, a difference of 12 falls in 11–13 and gives position 5, whose row holds
        /// AjustementPremierDeces 4 and AjustementDernierDeces -3.
        /// </summary>
        public int ObtenirPosTableAgeEquivalentInter(int differenceAgeAjustes)
        {
            if (differenceAgeAjustes <= 0)
                return 0;
            else
            if (differenceAgeAjustes >= 1 && differenceAgeAjustes <= 2)
                return 1;
            else
            if (differenceAgeAjustes >= 3 && differenceAgeAjustes <= 5)
                return 2;
            else
            if (differenceAgeAjustes >= 6 && differenceAgeAjustes <= 7)
                return 3;
            else
            if (differenceAgeAjustes >= 8 && differenceAgeAjustes <= 10)
                return 4;
            else
            if (differenceAgeAjustes >= 11 && differenceAgeAjustes <= 13)
                return 5;
            else
            if (differenceAgeAjustes >= 14 && differenceAgeAjustes <= 15)
                return 6;
            else
            if (differenceAgeAjustes >= 16 && differenceAgeAjustes <= 19)
                return 7;
            else
            if (differenceAgeAjustes >= 20 && differenceAgeAjustes <= 24)
                return 8;
            else
            if (differenceAgeAjustes >= 25)
                return 9;
            else
                throw new ArgumentException("Différence absolue des âges ajustés non valide.");
        }

        /// <summary>
        /// Uses seven bands, and 21, 22, 23 and 24 each get a position of their own. For example,
        /// 22 yields 3. Any value of 14 or below, including a negative one, returns 0, and any
        /// value of 25 or above returns 6.
        /// </summary>
        public int ObtenirPosTableAjustementAgeEquivFinalPD(int plusJeuneAgeAjuste)
        {
            if (plusJeuneAgeAjuste <= 14)
                return 0;
            else
            if (plusJeuneAgeAjuste >= 15 && plusJeuneAgeAjuste <= 20)
                return 1;
            else
            if (plusJeuneAgeAjuste == 21)
                return 2;
            else
            if (plusJeuneAgeAjuste == 22)
                return 3;
            else
            if (plusJeuneAgeAjuste == 23)
                return 4;
            else
            if (plusJeuneAgeAjuste == 24)
                return 5;
            else
            if (plusJeuneAgeAjuste >= 25)
                return 6;
            else
                throw new ArgumentException("Plus jeune âge ajusté non valide.");
        }

        /// <summary>
        /// Values of 49 or below return 0, and values of 76 or above return 6. For example, 72
        /// falls in 72–73 and yields 4, which the matching list turns into an adjustment of 4.
        /// </summary>
        public int ObtenirPosTableAjustementAgeEquivFinalDDAEPlusVieilAge(int plusVieuxAgeAjuste)
        {
            if (plusVieuxAgeAjuste <= 49)
                return 0;
            else
            if (plusVieuxAgeAjuste >= 50 && plusVieuxAgeAjuste <= 59)
                return 1;
            else
            if (plusVieuxAgeAjuste >= 60 && plusVieuxAgeAjuste <= 69)
                return 2;
            else
            if (plusVieuxAgeAjuste >= 70 && plusVieuxAgeAjuste <= 71)
                return 3;
            else
            if (plusVieuxAgeAjuste >= 72 && plusVieuxAgeAjuste <= 73)
                return 4;
            else
            if (plusVieuxAgeAjuste >= 74 && plusVieuxAgeAjuste <= 75)
                return 5;
            else
            if (plusVieuxAgeAjuste >= 76)
                return 6;
            else
                throw new ArgumentException("Plus vieux âge ajusté non valide.");
        }

        /// <summary>
        /// Maps an absolute age difference into six bands. For example, 30 falls in 25–34 and gives
        /// position 2, which ObtenirAjustementAgeEquivFinalDDAEDiffAbso turns into 9. A negative
        /// value is not rejected and falls into position 0.
        /// </summary>
        public int ObtenirPosTableAjustementDiffAbsolueAgeAjusteDDAE(int diffAbsolueAge)
        {
            if (diffAbsolueAge <= 14)
                return 0;
            else
            if (diffAbsolueAge >= 15 && diffAbsolueAge <= 24)
                return 1;
            else
            if (diffAbsolueAge >= 25 && diffAbsolueAge <= 34)
                return 2;
            else
            if (diffAbsolueAge >= 35 && diffAbsolueAge <= 39)
                return 3;
            else
            if (diffAbsolueAge >= 40 && diffAbsolueAge <= 49)
                return 4;
            else
            if (diffAbsolueAge >= 50)
                return 5;
            else
                throw new ArgumentException("Différence absolue des âges ajustés non valide.");
        }
        #endregion Méthodes publiques

        #region Méthodes privées

        /// <summary>
        /// Adds one row per age band, in the band order of ObtenirPosTableAjustementAgeCalcule, so
        /// the trailing comment on each Add gives the ages that list index covers.
        /// AjustementHommeNonFumeur is 0 in every row. The other three columns never rise from one
        /// band to the next.
        /// </summary>
        private void InitListeAjustementPremierDeces()
        {
            _listeAjustementPremierDeces = new List<AjustementAgeCalcule>();

            // A new object is created before each Add, so every row in the list is a separate
            // instance even though the local variable is reused.
            AjustementAgeCalcule ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 7;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 3;
            _listeAjustementPremierDeces.Add(ajustement);  //  0-43

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 6;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 3;
            _listeAjustementPremierDeces.Add(ajustement);  //  44-47

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 6;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 2;
            _listeAjustementPremierDeces.Add(ajustement);  //  48-54

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 5;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 2;
            _listeAjustementPremierDeces.Add(ajustement);  //  55-57

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 5;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 1;
            _listeAjustementPremierDeces.Add(ajustement);  //  58-59

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 4;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 1;
            _listeAjustementPremierDeces.Add(ajustement);  //  60-63

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 3;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 1;
            _listeAjustementPremierDeces.Add(ajustement);  //  64-65

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 3;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 0;
            _listeAjustementPremierDeces.Add(ajustement);  //  66-68

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 2;
            ajustement.AjustementFemmeNonFumeuse = -3;
            ajustement.AjustementFemmeFumeuse = 0;
            _listeAjustementPremierDeces.Add(ajustement);  //  69-72

            // The 73+ row is the only one where AjustementFemmeNonFumeuse is -1 instead of -3.
            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 1;
            ajustement.AjustementFemmeNonFumeuse = -1;
            ajustement.AjustementFemmeFumeuse = 0;
            _listeAjustementPremierDeces.Add(ajustement);  //  73+
        }

        /// <summary>
        /// Holds the same bands and values as the PremierDeces table except
        /// AjustementFemmeNonFumeuse, which is -2 here in the first nine rows instead of -3. The
        /// 73+ row is the same in both tables, with 0, 1, -1 and 0.
        /// </summary>
        private void InitListeAjustementDernierDeces()
        {
            _listeAjustementDernierDeces = new List<AjustementAgeCalcule>();

            AjustementAgeCalcule ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 7;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 3;
            _listeAjustementDernierDeces.Add(ajustement);  //  0-43

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 6;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 3;
            _listeAjustementDernierDeces.Add(ajustement);  // 44-47

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 6;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 2;
            _listeAjustementDernierDeces.Add(ajustement);  // 48-54

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 5;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 2;
            _listeAjustementDernierDeces.Add(ajustement);  // 55-57

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 5;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 1;
            _listeAjustementDernierDeces.Add(ajustement);  // 58-59

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 4;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 1;
            _listeAjustementDernierDeces.Add(ajustement);  // 60-63

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 3;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 1;
            _listeAjustementDernierDeces.Add(ajustement);  // 64-65

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 3;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 0;
            _listeAjustementDernierDeces.Add(ajustement);  // 66-68

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 2;
            ajustement.AjustementFemmeNonFumeuse = -2;
            ajustement.AjustementFemmeFumeuse = 0;
            _listeAjustementDernierDeces.Add(ajustement);  // 69-72

            ajustement = new AjustementAgeCalcule();
            ajustement.AjustementHommeNonFumeur = 0;
            ajustement.AjustementHommeFumeur = 1;
            ajustement.AjustementFemmeNonFumeuse = -1;
            ajustement.AjustementFemmeFumeuse = 0;
            _listeAjustementDernierDeces.Add(ajustement);  // 73+
        }

        /// <summary>
        /// Bands follow ObtenirPosTableAgeEquivalentInter. AjustementPremierDeces drops by one per
        /// band until it reaches 2 at 16–19 and then stays at 2. AjustementDernierDeces rises by
        /// one per band from -8 until it reaches 0 at 20–24. Rows 8 and 9 hold the same values, so
        /// every difference of 20 or more gets the same adjustments.
        /// </summary>
        private void InitListeAjustementAgeInter()
        {
            _listeAjustementAgeEquivInter = new List<AjustementAgeEquivInter>();

            AjustementAgeEquivInter ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 9;
            ajustement.AjustementDernierDeces = -8;
            _listeAjustementAgeEquivInter.Add(ajustement); // PlusVieilAgeAjuste - PlusJeuneAgeAjuste = 0

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 8;
            ajustement.AjustementDernierDeces = -7;
            _listeAjustementAgeEquivInter.Add(ajustement); // 1-2

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 7;
            ajustement.AjustementDernierDeces = -6;
            _listeAjustementAgeEquivInter.Add(ajustement); // 3-5

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 6;
            ajustement.AjustementDernierDeces = -5;
            _listeAjustementAgeEquivInter.Add(ajustement); // 6-7

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 5;
            ajustement.AjustementDernierDeces = -4;
            _listeAjustementAgeEquivInter.Add(ajustement); // 8-10

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 4;
            ajustement.AjustementDernierDeces = -3;
            _listeAjustementAgeEquivInter.Add(ajustement); // 11-13

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 3;
            ajustement.AjustementDernierDeces = -2;
            _listeAjustementAgeEquivInter.Add(ajustement); // 14-15

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 2;
            ajustement.AjustementDernierDeces = -1;
            _listeAjustementAgeEquivInter.Add(ajustement); // 16-19

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 2;
            ajustement.AjustementDernierDeces = 0;
            _listeAjustementAgeEquivInter.Add(ajustement); // 20-24

            ajustement = new AjustementAgeEquivInter();
            ajustement.AjustementPremierDeces = 2;
            ajustement.AjustementDernierDeces = 0;
            _listeAjustementAgeEquivInter.Add(ajustement); // 25+
        }

        /// <summary>
        /// Holds five series columns per band, in the band order of
        /// ObtenirPosTableAjustementAgeEquivFinalPD. No column ever increases from one row to the
        /// next. AjustementPremierSerieAge is non-zero only in the 0–14 row, and the 25+ row is all
        /// zeros, so a value of 25 or more adds nothing in any series.
        /// </summary>
        private void InitListeAjustementAgeEquivFinalPD()
        {
            _listeAjustementAgeEquivFinalPD = new List<AjustementAgeEquivFinalPD>();

            AjustementAgeEquivFinalPD ajustement = new AjustementAgeEquivFinalPD();
            ajustement.AjustementPremierSerieAge = 3;
            ajustement.AjustementDeuxiemeSerieAge = 3;
            ajustement.AjustementTroisiemeSerieAge = 2;
            ajustement.AjustementQuatriemeSerieAge = 2;
            ajustement.AjustementCinquiemeSerieAge = 1;
            _listeAjustementAgeEquivFinalPD.Add(ajustement); //  0-14

            ajustement = new AjustementAgeEquivFinalPD();
            ajustement.AjustementPremierSerieAge = 0;
            ajustement.AjustementDeuxiemeSerieAge = 3;
            ajustement.AjustementTroisiemeSerieAge = 2;
            ajustement.AjustementQuatriemeSerieAge = 2;
            ajustement.AjustementCinquiemeSerieAge = 1;
            _listeAjustementAgeEquivFinalPD.Add(ajustement); //  15-20

            ajustement = new AjustementAgeEquivFinalPD();
            ajustement.AjustementPremierSerieAge = 0;
            ajustement.AjustementDeuxiemeSerieAge = 3;
            ajustement.AjustementTroisiemeSerieAge = 2;
            ajustement.AjustementQuatriemeSerieAge = 1;
            ajustement.AjustementCinquiemeSerieAge = 1;
            _listeAjustementAgeEquivFinalPD.Add(ajustement); //  21

            ajustement = new AjustementAgeEquivFinalPD();
            ajustement.AjustementPremierSerieAge = 0;
            ajustement.AjustementDeuxiemeSerieAge = 3;
            ajustement.AjustementTroisiemeSerieAge = 2;
            ajustement.AjustementQuatriemeSerieAge = 1;
            ajustement.AjustementCinquiemeSerieAge = 0;
            _listeAjustementAgeEquivFinalPD.Add(ajustement); //  22

            ajustement = new AjustementAgeEquivFinalPD();
            ajustement.AjustementPremierSerieAge = 0;
            ajustement.AjustementDeuxiemeSerieAge = 2;
            ajustement.AjustementTroisiemeSerieAge = 2;
            ajustement.AjustementQuatriemeSerieAge = 1;
            ajustement.AjustementCinquiemeSerieAge = 0;
            _listeAjustementAgeEquivFinalPD.Add(ajustement); //  23

            ajustement = new AjustementAgeEquivFinalPD();
            ajustement.AjustementPremierSerieAge = 0;
            ajustement.AjustementDeuxiemeSerieAge = 1;
            ajustement.AjustementTroisiemeSerieAge = 1;
            ajustement.AjustementQuatriemeSerieAge = 0;
            ajustement.AjustementCinquiemeSerieAge = 0;
            _listeAjustementAgeEquivFinalPD.Add(ajustement); //  24

            ajustement = new AjustementAgeEquivFinalPD();
            ajustement.AjustementPremierSerieAge = 0;
            ajustement.AjustementDeuxiemeSerieAge = 0;
            ajustement.AjustementTroisiemeSerieAge = 0;
            ajustement.AjustementQuatriemeSerieAge = 0;
            ajustement.AjustementCinquiemeSerieAge = 0;
            _listeAjustementAgeEquivFinalPD.Add(ajustement); //  25+
        }

        /// <summary>
        /// Seven entries in the band order of
        /// ObtenirPosTableAjustementAgeEquivFinalDDAEPlusVieilAge, each one equal to its index.
        /// </summary>
        private void InitListeAjustementAgeEquivFinalDDAEPlusVieilAge()
        {
            _listeAjustementAgeEquivFinalDDAEPlusVieilAge = new List<int>();

            _listeAjustementAgeEquivFinalDDAEPlusVieilAge.Add(0);  // 0-49
            _listeAjustementAgeEquivFinalDDAEPlusVieilAge.Add(1);  // 50-59
            _listeAjustementAgeEquivFinalDDAEPlusVieilAge.Add(2);  // 60-69
            _listeAjustementAgeEquivFinalDDAEPlusVieilAge.Add(3);  // 70-71
            _listeAjustementAgeEquivFinalDDAEPlusVieilAge.Add(4);  // 72-73
            _listeAjustementAgeEquivFinalDDAEPlusVieilAge.Add(5);  // 74-75
            _listeAjustementAgeEquivFinalDDAEPlusVieilAge.Add(6);  // 76+
        }

        /// <summary>
        /// Six increasing values in the band order of
        /// ObtenirPosTableAjustementDiffAbsolueAgeAjusteDDAE. The steps between neighbouring bands
        /// are uneven: 1, 3, 2, 3 and 4.
        /// </summary>
        private void InitListeAjustementAgeEquivFinalDDAEDiffAbso()
        {
            _listeAjustementAgeEquivFinalDDAEDiffAbso = new List<int>();

            _listeAjustementAgeEquivFinalDDAEDiffAbso.Add(5); // 0-14
            _listeAjustementAgeEquivFinalDDAEDiffAbso.Add(6); // 15-24
            _listeAjustementAgeEquivFinalDDAEDiffAbso.Add(9); // 25-34
            _listeAjustementAgeEquivFinalDDAEDiffAbso.Add(11); // 35-39
            _listeAjustementAgeEquivFinalDDAEDiffAbso.Add(14); // 40-49
            _listeAjustementAgeEquivFinalDDAEDiffAbso.Add(18); // 50+
        }
        #endregion Méthodes privées
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Entree
{

    /// <summary>
    /// Classe d'extracteur prenant les informations de la requête (111) d'un calcul de vie universelle
    /// </summary>
    public class ExtracteurPolicy : Service.Calcul.Assembleurs.Entree.ExtracteurPolicy, IExtracteurPolicy
    {
        /// <summary>
        /// Absolute path, so this selects every IllustrationTxn in the request. The primary,
        /// secondary and tertiary type paths and the amount and duration paths below are relative
        /// to one of those nodes.
        /// </summary>
        private readonly XPathExpression _XPathIllustrationTxn =
            XPathExpression.Compile("/TXLife/TXLifeRequest/IllustrationRequest/IllustrationTxn");

        private readonly XPathExpression _XPathIllusTxnPrimaryType =
            XPathExpression.Compile("IllusTxnPrimaryType/@tc");

        private readonly XPathExpression _XPathIllusTxnSecondaryType =
            XPathExpression.Compile("IllusTxnSecondaryType/@tc");

        private readonly XPathExpression _XPathIllusTxnTertiaryType =
            XPathExpression.Compile("IllusTxnTertiaryType/@tc");

        private readonly XPathExpression _XPathDureeFinDepot =
            XPathExpression.Compile("/TXLife/TXLifeRequest/IllustrationRequest/OLifEExtension/DureeFinDepot");

        private readonly XPathExpression _XPathDureeDepot =
            XPathExpression.Compile("OLifEExtension/Duration");

        private readonly XPathExpression _XPathMontant =
            XPathExpression.Compile("IllusTxnAmt");

        private readonly XPathExpression _XPathStartDuration =
            XPathExpression.Compile("OLifEExtension/StartDuration");

        private readonly XPathExpression _XPathEndDuration =
            XPathExpression.Compile("OLifEExtension/EndDuration");

        private readonly XPathExpression _XPathDateEffectiveIllustration =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/IssueDate");

        private readonly XPathExpression _XPathDateTarification =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/DateTarification");

        private readonly XPathExpression _XPathFrequencePrime =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc");

        private readonly XPathExpression _XPathTypeCommission =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/EchelleCommission/@tc");

        private readonly XPathExpression _XPathTauxCommissionDepot =
            XPathExpression.Compile(
                "/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/TauxCommissionDepot");

        private readonly XPathExpression _XPathPourcentageBoni =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/PourcentageBoni");

        private readonly XPathExpression _XPathProvincePreneur =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Jurisdiction/@tc");

        private readonly XPathExpression _XPathCalculerTriRachat =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/CalculTriRachat");

        private readonly XPathExpression _XPathCalculerTriDeces =
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/CalculTriDeces");

        /// <summary>
        /// Only the sub-account whose SubAccountType tc is 3 supplies the current rate. With none
        /// present, the rate falls back to 0.
        /// </summary>
        private readonly XPathExpression _XPathTauxRendementCT = 
            XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Investment/SubAccount[SubAccountType/@tc=\"3\"]/CurrRate");

        private const int IllPriPmtschd = 3;
        private const int IllSecPmtschdSpecprem = 30;

        private const int IllPriIntrate = 8;
        private const int IllSecIntrateCurrent = 82;
        private const int tcTxRendementScenario1 = 1037400001;
        private const int tcTxRendementScenario2 = 1037400002;
        private const int tcTxRendementPrimeMax = 1037400003;

        private const int IllPriTaxbrack = 2;
        private const int IllSecTaxbrackSpecAMT = 20;

        private const int IllPriNetPmt = 4;
        private const int IllSecNetPmtPremTXN = 41;

        private const int IllPriDist = 5;
        private const int IllSecDistSurrpartial = 52;

        /// <summary>
        /// Tertiary type codes of a partial-surrender transaction. They select how the withdrawal
        /// amount relates to the tax rate.
        /// </summary>
        private const int IllTerTxnAMTBfrtax = 3501; //type de retrait selon taux impot
        private const int IllTerTxnAMtAftrTaxGross = 3502; //type de retrait sans taux impot

        #region IExtractuerPolicy members

        /// <summary>
        /// Extraire les informations du XML d'entrée
        /// </summary>
        /// <param name="couvs">couverture à extraire</param>
        public void ExtraireInfos(Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs)
        {
            // on va chercher la requete (TransRef/requestRef = 111)
            XPathDocument xDoc = new XPathDocument(new StringReader(couvs.DonneesCouvs.Xml111));
            // Document-level values below use absolute paths from this root navigator.
            // Per-transaction values use relative paths evaluated against each IllustrationTxn
            // node.
            XPathNavigator nav = xDoc.CreateNavigator();
            //Obtenir les infos
            ObtenirInfoPolice(couvs, nav);
            // Police data must run first, because it resets and fills the illustration fields. The
            // investment step only adds TauxRendementCT.
            ObtenirInfoInvestment(couvs, nav);
        }
        #endregion

        /// <summary>
        /// Obtenir les infos de la police
        /// </summary>
        /// <param name="couvs"></param>
        /// <param name="navXML111">requete du calcul</param>
        private void ObtenirInfoPolice(Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs,
            XPathNavigator navXML111)
        {
            //Obtenir les noeuds Illustrations
            this.ObtenirIllustrationRequest(couvs, navXML111);

            //Date effective
            couvs.DonneesCouvs.DateEffectiveIllustration = XPath.ObtenirValeurAsDatetime
                (navXML111, this._XPathDateEffectiveIllustration); ;
            //Date de tarification
            couvs.DonneesCouvs.DateTarification = XPath.ObtenirValeurAsDatetime
                (navXML111, this._XPathDateTarification);
            //Frequence prime
            couvs.DonneesCouvs.FrequencePrime = XPath
                .ObtenirValeurAsInt(navXML111, this._XPathFrequencePrime, -1);
            //Type comission
            couvs.DonneesCouvs.TypeCommission = XPath
                .ObtenirValeurAsInt(navXML111, this._XPathTypeCommission, 0);
            //Taux de comission depot
            couvs.DonneesCouvs.TauxDeCommissionDepotVU = XPath
                .ObtenirValeurAsDecimal(navXML111, this._XPathTauxCommissionDepot, 0m);
            //pourcentage de boni
            couvs.DonneesCouvs.PourcentageBoni = XPath
                .ObtenirValeurAsDecimal(navXML111, this._XPathPourcentageBoni, 0m);
            //Province Preneur
            couvs.DonneesCouvs.ProvincePreneur = XPath
                .ObtenirValeurAsInt(navXML111, this._XPathProvincePreneur);
            //Indicateur du calcul du tri au rachat
            couvs.DonneesCouvs.CalculerTriRachat = XPath
                .ObtenirValeurAsBoolean(navXML111, this._XPathCalculerTriRachat, false);
            // Indicateur du calcul du tri au décès
            couvs.DonneesCouvs.CalculerTriDeces = XPath
                .ObtenirValeurAsBoolean(navXML111, this._XPathCalculerTriDeces, false);
        }

        /// <summary>
        /// Obtenir les informations de l'investment
        /// </summary>
        /// <param name="couvs">couverture</param>
        /// <param name="navXML111">Xml de la requete</param>
        private void ObtenirInfoInvestment(Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs,
            XPathNavigator navXML111)
        {
            //Taux actuel investisment
            couvs.DonneesCouvs.TauxRendementCT = XPath.ObtenirValeurAsDecimal(navXML111, this._XPathTauxRendementCT, 0m);
        }

        #region Illustration
        /// <summary>
        /// Extracteur du noeud Illustration pour ajouter dans les propietes de la Couverture
        /// </summary>
        /// <param name="couvs">Couverture</param>
        /// <param name="navXML111">Xml de la requete</param>
        private void ObtenirIllustrationRequest(Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs,
            XPathNavigator navXML111)
        {
            //creation des Tables temporaire
            decimal[] versementsForfaitairesTemporaire = new decimal[100];
            // Both arrays have 100 slots, one per duration. Slots not named by any transaction
            // stay 0, so the lists built from them always have 100 entries, with zero meaning no
            // lump sum or withdrawal that year.
            decimal[] retraitsTemporaire = new decimal[100];

            //limite établie à un achat initial (_99) + 99 achats subséquents.

            //noeud temporaire Iinitatilistion
            couvs.DonneesCouvs.MontantDepotSpecifieInitial = -1.0m;
            // These defaults stand when the request has no matching transaction. -1 marks an
            // absent specified initial deposit and an absent subsequent rate period, while the
            // initial rate and scenario rates default to 0. MontantDepotSpecifieSubsequent and
            // DureeDepot are not reset here, so they keep whatever they already held before the
            // call.
            couvs.DonneesCouvs.TxRendementInitial = 0.0m;
            couvs.DonneesCouvs.DureeDebutTxRendementInitial = 0;
            couvs.DonneesCouvs.DureeFinTxRendementInitial = 0;
            couvs.DonneesCouvs.TxRendementSubsequent = -1.0m;
            couvs.DonneesCouvs.DureeDebutTxRendementSubsequent = -1;
            couvs.DonneesCouvs.DureeFinTxRendementSubsequent = -1;
            couvs.DonneesCouvs.TxRendementScenario1 = 0.0m;
            couvs.DonneesCouvs.TxRendementScenario2 = 0.0m;
            couvs.DonneesCouvs.VersementsForfaitaires = new List<decimal>();
            couvs.DonneesCouvs.Retraits = new List<decimal>();
            couvs.DonneesCouvs.TypeRetrait = 0;

            //Cherche dans le Scenario d'illustration les montants des noeuds specifie par le PrimmaryType et SecundaryType.
            couvs.DonneesCouvs.DureeFinDepot = XPath
                .ObtenirValeurAsInt(navXML111, this._XPathDureeFinDepot, 0);

            //On parse tout les noeuds TXn pour modifier toutes les valeurs de couvs.
            XPathNodeIterator nodeIteratorTXn = navXML111
                .Select(this._XPathIllustrationTxn);
            // Each transaction is offered to every handler below, and each handler tests its own
            // primary and secondary type. A transaction is therefore stored only by the handler
            // whose type pair it matches. Scalar fields take the value of the last matching
            // transaction in document order.
            while (nodeIteratorTXn.MoveNext())
            {
                XPathNavigator noeudIllustrationTxnCourant = nodeIteratorTXn.Current;
                //mode de depot (paiment flexible ou paiment structurer)
                if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant,
                    this._XPathIllusTxnPrimaryType) == IllPriPmtschd)
                {
                    // ModeDepot is set from the secondary type of any payment-schedule
                    // transaction, not only from specified-premium ones. The last such transaction
                    // in the document decides it.
                    couvs.DonneesCouvs.ModeDepot = XPath
                        .ObtenirValeurAsInt(noeudIllustrationTxnCourant,
                            this._XPathIllusTxnSecondaryType);
                }

                //Montant de depot specifique
                MiseAJourSiDepot(noeudIllustrationTxnCourant, couvs);

                //Taux de rendement Invesment
                MiseAJourSiTauxRendement(noeudIllustrationTxnCourant, couvs);

                //Taux de roulement scenario 1 et 2
                MiseAJourSiTauxRendementScenario1et2(noeudIllustrationTxnCourant, couvs);

                //Taux de rendement prime max
                MiseAJourSiTauxRendementPrimeMax(noeudIllustrationTxnCourant, couvs);

                //Versements Forfaitaires
                MiseAJourSiVersementsForfaitaires(noeudIllustrationTxnCourant, versementsForfaitairesTemporaire);

                //Retrait
                MiseAJourSiRetraits(noeudIllustrationTxnCourant, couvs, retraitsTemporaire);
                //permet d'établir si les retrait son structurer pour faire un retrait sur la provision maths ou sur la VR.
                //Type de retrait (Rien ici on ne fait que la sélection du retrait effectuer!!!)
                MiseAJourSiTypeRetrait(noeudIllustrationTxnCourant, couvs);

                //Taux d'impot max
                MiseAjoursSiTauxImpot(noeudIllustrationTxnCourant, couvs);
            }

            //Permet de changer les tableaux temporaire en liste pour mieux les utiliser dans l'application.
            couvs.DonneesCouvs.VersementsForfaitaires = versementsForfaitairesTemporaire.ToList();
            // The lists built here replace the empty lists assigned before the loop. Callers
            // therefore always see 100 entries after extraction, even when the request has no lump
            // sums or withdrawals.
            couvs.DonneesCouvs.Retraits = retraitsTemporaire.ToList();
        }

        /// <summary>
        /// Mise à jour du montant de depo si la requête est un dépôt
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">noeud Txn Courant</param>
        /// <param name="couvs">Couverture</param>
        private void MiseAJourSiDepot(XPathNavigator noeudIllustrationTxnCourant,
            Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs)
        {
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriPmtschd &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                IllSecPmtschdSpecprem)
            {
                // A deposit transaction with a Duration element is a subsequent deposit. Its
                // amount and duration are appended to two parallel lists in document order, so
                // index i of MontantDepotSpecifieSubsequent pairs with index i of DureeDepot. A
                // Duration node that is present but empty still counts as subsequent and records
                // duration 0.
                if (XPath.ObtenirNoeud(noeudIllustrationTxnCourant, this._XPathDureeDepot, false) != null)
                {
                    //Montant de depo subsequent
                    couvs.DonneesCouvs.MontantDepotSpecifieSubsequent.Add(XPath
                    .ObtenirValeurAsDecimal
                    (noeudIllustrationTxnCourant,
                        this._XPathMontant, -1));
                    //Duree de depo subsequent
                    couvs.DonneesCouvs.DureeDepot.Add(XPath
                    .ObtenirValeurAsInt(noeudIllustrationTxnCourant,
                        this._XPathDureeDepot, 0));
                }
                else
                {
                    //Montant de depo Initial
                    couvs.DonneesCouvs.MontantDepotSpecifieInitial = XPath
                        .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant,
                            this._XPathMontant, -1);
                }
            }
        }

        /// <summary>
        /// Mettre à jour si le noeud est un taux de rendement
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">noeud Txn Courant</param>
        /// <param name="couvs">Couverture</param>
        private void MiseAJourSiTauxRendement(XPathNavigator noeudIllustrationTxnCourant,
            Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs)
        {
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriIntrate &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                IllSecIntrateCurrent)
            {
                // Any StartDuration other than 1, including a missing one, is treated as the
                // subsequent rate. If several such transactions appear, the last one in document
                // order wins.
                if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathStartDuration)
                    != 1)
                {
                    //Taux pour les suivants
                    couvs.DonneesCouvs.TxRendementSubsequent = XPath
                        .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant,
                            this._XPathMontant);
                    couvs.DonneesCouvs.DureeDebutTxRendementSubsequent = XPath
                        .ObtenirValeurAsInt(noeudIllustrationTxnCourant,
                            this._XPathStartDuration);
                    couvs.DonneesCouvs.DureeFinTxRendementSubsequent = XPath
                        .ObtenirValeurAsInt(noeudIllustrationTxnCourant,
                            this._XPathEndDuration);
                }
                else
                {
                    //Taux initial.
                    couvs.DonneesCouvs.TxRendementInitial = XPath
                        .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant,
                            this._XPathMontant);
                    // The initial rate always starts at duration 1, since that is the only case
                    // that reaches this branch. Only its end duration is read from the request.
                    couvs.DonneesCouvs.DureeDebutTxRendementInitial = 1;
                    couvs.DonneesCouvs.DureeFinTxRendementInitial = XPath
                        .ObtenirValeurAsInt(noeudIllustrationTxnCourant,
                            this._XPathEndDuration);
                }
            }
        }

        /// <summary>
        /// Mettre à jour si le noeud est un taux de rendement pour les scenario 1 et 2
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">noeud Txn Courant</param>
        /// <param name="couvs">Couverture</param>
        private void MiseAJourSiTauxRendementScenario1et2(XPathNavigator noeudIllustrationTxnCourant,
            Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs)
        {
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriIntrate &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                tcTxRendementScenario1)
            {
                // Scenario rates use custom secondary codes under the interest-rate primary type.
                // The rate value is carried in IllusTxnAmt, like the other rates.
                couvs.DonneesCouvs.TxRendementScenario1 = XPath
                    .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant,
                        this._XPathMontant);
            }

            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriIntrate &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                tcTxRendementScenario2)
            {
                couvs.DonneesCouvs.TxRendementScenario2 = XPath
                    .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant,
                        this._XPathMontant);
            }
        }

        /// <summary>
        /// Mettre à jour si le noeud est un taux de rendement pour la prime max
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">noeud Txn Courant</param>
        /// <param name="couvs">Couverture</param>
        private void MiseAJourSiTauxRendementPrimeMax(XPathNavigator noeudIllustrationTxnCourant,
            Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs)
        {
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriIntrate &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                tcTxRendementPrimeMax)
            {
                // TxRendementPrimeMax is not reset before the loop, so without a matching
                // transaction it keeps its prior value.
                couvs.DonneesCouvs.TxRendementPrimeMax = XPath
                    .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant,
                        this._XPathMontant);
            }
        }

        /// <summary>
        /// Mise à jour du montant de versements Forfaitaires si le noeud est un versement forfaitaire
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">n&oeud courant</param>
        /// <param name="versementsForfaitairesTemporaire">Versement forfaitaire temporaire</param>
        private void MiseAJourSiVersementsForfaitaires(XPathNavigator noeudIllustrationTxnCourant,
            decimal[] versementsForfaitairesTemporaire)
        {
            //versement forfaitaires
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriNetPmt &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                IllSecNetPmtPremTXN)
            {
                // Lump sums are stored by their Duration slot, not by position in the document.
                MiseAJourTableauTemporaireVersementRetraits(noeudIllustrationTxnCourant, versementsForfaitairesTemporaire);
            }
        }

        /// <summary>
        /// Mise à jour du montant des retraits si le noeud est un retrait
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">n&oeud courant</param>
        /// <param name="couvs">Couverture</param>
        /// <param name="retraitsTemporaire">Retraits temporaires</param>
        private void MiseAJourSiRetraits(XPathNavigator noeudIllustrationTxnCourant,
            Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs,
            decimal[] retraitsTemporaire)
        {
            //Retraits
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriDist &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                IllSecDistSurrpartial)
            {
                // Withdrawals follow the same slot rule as lump sums, one amount per duration.
                MiseAJourTableauTemporaireVersementRetraits(noeudIllustrationTxnCourant, retraitsTemporaire);
            }
        }

        /// <summary>
        /// Mise à jour du type de retrait couvs.TypeRetrait si le noeud est un retrait
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">n&oeud courant</param>
        /// <param name="couvs">Couverture</param>
        private void MiseAJourSiTypeRetrait(XPathNavigator noeudIllustrationTxnCourant,
            Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs)
        {
            //cherche dans le scenario le couvs.TypeRetrait
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnPrimaryType) ==
                IllPriDist &&
                XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType) ==
                IllSecDistSurrpartial)
            {
                // The tertiary type defaults to 0 when absent. That matches neither branch, so
                // TypeRetrait keeps its earlier value: 0 from initialization, or the value set by
                // an earlier withdrawal.
                if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnTertiaryType, 0)
                    == IllTerTxnAMTBfrtax)
                {
                    // 0 means the withdrawal amount is before tax and is grossed with the tax
                    // rate. 1 means the amount is taken without applying the tax rate.
                    couvs.DonneesCouvs.TypeRetrait = 0;
                }
                else if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnTertiaryType, 0)
                    == IllTerTxnAMtAftrTaxGross)
                {
                    // Any tertiary code other than these two leaves TypeRetrait as it was.
                    couvs.DonneesCouvs.TypeRetrait = 1;
                }
            }
        }

        /// <summary>
        /// Mise à jour des tableaux temporaire de depo et de retrait et niveau de la durée correspondante par valeur du Tableaux.
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">Noeud Courant</param>
        /// <param name="tableauTemporaire">Table temporaire</param>
        private void MiseAJourTableauTemporaireVersementRetraits(XPathNavigator noeudIllustrationTxnCourant,
            decimal[] tableauTemporaire)
        {
            // A missing Duration yields null, and then the amount is dropped rather than stored.
            // Two transactions with the same Duration overwrite each other, so the last one in
            // document order wins.
            int? dureeElement = XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathDureeDepot,
                    null);

            if (dureeElement != null)
            {
                // Duration is 1-based: Duration 1 fills slot 0 and Duration 100 fills slot 99. A
                // Duration of 0 or below, or above 100, indexes outside the 100-slot array and
                // throws IndexOutOfRangeException, which aborts the whole extraction.
                int index = dureeElement.Value - 1;
                tableauTemporaire[index] = XPath
                    .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant,
                        this._XPathMontant);
            }
        }

        /// <summary>
        /// Mise à jour du taux d'impôt si le noeud est un taux d'impôt.
        /// </summary>
        /// <param name="noeudIllustrationTxnCourant">Noeud Courant</param>
        /// <param name="couvs">Couverture</param>
        private void MiseAjoursSiTauxImpot(XPathNavigator noeudIllustrationTxnCourant,
                 Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow.ICouvertures couvs)
        {
            if(XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant,this._XPathIllusTxnPrimaryType)==IllPriTaxbrack 
                && XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, this._XPathIllusTxnSecondaryType)==
                IllSecTaxbrackSpecAMT)
            {
                // TauxImpot is not reset before the loop either, and the last matching transaction
                // wins.
                couvs.DonneesCouvs.TauxImpot = XPath
                    .ObtenirValeurAsDecimal(noeudIllustrationTxnCourant, this._XPathMontant);
            }
        }
        #endregion
    }
}

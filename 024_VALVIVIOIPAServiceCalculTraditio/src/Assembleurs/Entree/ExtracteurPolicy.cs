/*
 * Reads policy-level settings from the XML request text held in couvs.DonneesCouvs.Xml111 and
 * writes them back as typed fields on that same DonneesCouvs object. ExtraireInfos parses the
 * string into an XPathDocument and passes its navigator to ObtenirInfoPolice. ObtenirInfoPolice
 * first resolves the tax rate from the IllustrationTxn nodes, then reads each other value through
 * the XPath helper using absolute paths from the document root. The compiled expressions are
 * instance fields, built once per extractor and reused on every call.
 */
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;
using XPath = VALVIVIO.IPA.Service.Calcul.Utilitaires.XPath;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree
{
    /// <summary>
    /// ExtraireInfos is declared new, so it hides the base member rather than overriding it: a call
    /// made through a variable typed as the base class runs the base version, not this one.
    /// </summary>
    public class ExtracteurPolicy : Service.Calcul.Assembleurs.Entree.ExtracteurPolicy, Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree.IExtracteurPolicy, Service.Calcul.Interfaces.Assembleurs.Entree.IExtracteurPolicy
    {
        /// <summary>
        /// Compared with the tc code of IllusTxnPrimaryType; only a transaction whose primary code
        /// equals this value and whose secondary code equals IllSecTaxbrackSpecAMT supplies
        /// TauxImpot.
        /// </summary>
        private const int IllPriTaxbrack = 2;
        private const int IllSecTaxbrackSpecAMT = 20;
        /// <summary>
        /// An absolute path that can match several IllustrationTxn nodes;
        /// ObtenirIllustrationRequest visits every match.
        /// </summary>
        private readonly XPathExpression _XPathIllustrationTxn = XPathExpression.Compile("/TXLife/TXLifeRequest/IllustrationRequest/IllustrationTxn");
        /// <summary>
        /// This expression and the next two are relative, so they are only evaluated against a
        /// single IllustrationTxn node and not against the document root.
        /// </summary>
        private readonly XPathExpression _XPathIllusTxnPrimaryType = XPathExpression.Compile("IllusTxnPrimaryType/@tc");
        private readonly XPathExpression _XPathIllusTxnSecondaryType = XPathExpression.Compile("IllusTxnSecondaryType/@tc");
        private readonly XPathExpression _XPathMontant = XPathExpression.Compile("IllusTxnAmt");
        private readonly XPathExpression _XPathPaymentModeTc = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc");
        private readonly XPathExpression _XPathDivTypeTc = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/DivType/@tc");
        private readonly XPathExpression _XPathTauxInteretCapitalisation = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/TauxCapitalisation");
        private readonly XPathExpression _XPathPourcentageBoni = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/PourcentageBoni");
        private readonly XPathExpression _XPathTypeCommission = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/EchelleCommission/@tc");
        private readonly XPathExpression _XPathIndicateurFraisDeBase = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndicateurFraisBaseSurCouverture/@tc");
        private readonly XPathExpression _XPathIndicateurFraisSupplementaire = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndicateurFraisSupplementaire/@tc");
        private readonly XPathExpression _XPathCalculerTriRachat = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/CalculTriRachat");
        private readonly XPathExpression _XPathCalculerTriDeces = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/CalculTriDeces");
        private readonly XPathExpression _XPathMontantSupplement = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/MontantSupplementAssurance");
        private readonly XPathExpression _XPathDureeGarantieOptionSupplement = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/TypeGarantieSupplement");
        private readonly XPathExpression _XPathCodePaiementAbrege = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/CodePaiementAbrege");
        private readonly XPathExpression _XPathTypePaiementAbrege = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/TypePaiementAbrege");
        private readonly XPathExpression _XPathDureePaiementAbrege = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/DureePaiementAbrege");
        private readonly XPathExpression _XPathIndicateurCPP = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP");
        private readonly XPathExpression _XPathProvincePreneur = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Jurisdiction/@tc");
        private readonly XPathExpression _XPathCodeNbreEnfants = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/CodeNbreEnfants");
        private readonly XPathExpression _XPathSituationFamiliale = XPathExpression.Compile("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/SituationFamiliale");
        public new void ExtraireInfos(ICouvertures couvs) 
        {
            // The constructor reads the whole string at once; malformed XML makes it throw an
            // XmlException, and a null string makes StringReader throw, so no field below is set
            // in either case.
            var monXmlDoc = new XPathDocument(new System.IO.StringReader(couvs.DonneesCouvs.Xml111));
            var navXML111 = monXmlDoc.CreateNavigator();
            ObtenirInfoPolice(couvs, navXML111);
        }

        public void ObtenirInfoPolice(ICouvertures couvs, XPathNavigator navXML111)
        {
            // Obtention du ratio d'impôt dans la requête.
            ObtenirIllustrationRequest(couvs, navXML111);
            // Passes -1 as the fallback argument, while most reads below use the helper's
            // two-argument form.
            couvs.DonneesCouvs.FrequencePrime = XPath.ObtenirValeurAsInt(navXML111, _XPathPaymentModeTc, -1);
            couvs.DonneesCouvs.OptionParticipation = XPath.ObtenirValeurAsInt(navXML111, _XPathDivTypeTc);
            couvs.DonneesCouvs.TauxInteretCapitalisation = XPath.ObtenirValeurAsDecimal(navXML111, _XPathTauxInteretCapitalisation);
            couvs.DonneesCouvs.PourcentageBoni = XPath.ObtenirValeurAsDecimal(navXML111, _XPathPourcentageBoni);
            couvs.DonneesCouvs.TypeCommission = XPath.ObtenirValeurAsInt(navXML111, _XPathTypeCommission);
            couvs.DonneesCouvs.IndicateurFraisDeBase = XPath.ObtenirValeurAsBoolean(navXML111, _XPathIndicateurFraisDeBase);
            couvs.DonneesCouvs.IndicateurFraisSupplementaire = XPath.ObtenirValeurAsBoolean(navXML111, _XPathIndicateurFraisSupplementaire);
            couvs.DonneesCouvs.CalculerTriRachat = XPath.ObtenirValeurAsBoolean(navXML111, _XPathCalculerTriRachat);
            couvs.DonneesCouvs.CalculerTriDeces = XPath.ObtenirValeurAsBoolean(navXML111, _XPathCalculerTriDeces);
            couvs.DonneesCouvs.MontantSupplement = XPath.ObtenirValeurAsDecimal(navXML111, _XPathMontantSupplement);
            // Kept as a string rather than converted to a number, with "0" passed as the fallback.
            couvs.DonneesCouvs.DureeGarantieOptionSupplement = XPath.ObtenirValeur(navXML111, _XPathDureeGarantieOptionSupplement, "0");
            couvs.DonneesCouvs.CodePaiementAbrege = XPath.ObtenirValeurAsInt(navXML111, _XPathCodePaiementAbrege);
            // Passes 1 as the fallback instead of using the two-argument form; SituationFamiliale
            // below does the same.
            couvs.DonneesCouvs.TypePaiementAbrege = XPath.ObtenirValeurAsInt(navXML111, _XPathTypePaiementAbrege, 1);
            couvs.DonneesCouvs.DureePaiementAbrege = XPath.ObtenirValeurAsInt(navXML111, _XPathDureePaiementAbrege);
            couvs.DonneesCouvs.IndicateurCPP = XPath.ObtenirValeurAsInt(navXML111, _XPathIndicateurCPP);
            couvs.DonneesCouvs.ProvincePreneur = XPath.ObtenirValeurAsInt(navXML111, _XPathProvincePreneur);
            couvs.DonneesCouvs.CodeNbreEnfants = XPath.ObtenirValeurAsInt(navXML111, _XPathCodeNbreEnfants);
            couvs.DonneesCouvs.SituationFamiliale = XPath.ObtenirValeurAsInt(navXML111, _XPathSituationFamiliale, 1);
        }

        private void ObtenirIllustrationRequest(ICouvertures couvs, XPathNavigator navXML111)
        {
            // Reset to -1 before the loop, so -1 stays in place when there is no IllustrationTxn
            // or none of them carries the expected type pair. When several match, each assignment
            // replaces the previous one and the last matching node in document order wins.
            couvs.DonneesCouvs.TauxImpot = -1;
            XPathNodeIterator noeudIllustrationTxn = navXML111.Select(_XPathIllustrationTxn);
            while (noeudIllustrationTxn.MoveNext())
            {
                var noeudIllustrationTxnCourant = noeudIllustrationTxn.Current;
                MiseAjoursSiTauxImpot(noeudIllustrationTxnCourant, couvs);
            }
        }

        private void MiseAjoursSiTauxImpot(XPathNavigator noeudIllustrationTxnCourant, ICouvertures couvs)
        {
            // Both codes must match. For example, primary 2 with secondary 20 copies IllusTxnAmt
            // into TauxImpot, while primary 2 with secondary 5 leaves the current value unchanged.
            if (XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, _XPathIllusTxnPrimaryType) == IllPriTaxbrack && XPath.ObtenirValeurAsInt(noeudIllustrationTxnCourant, _XPathIllusTxnSecondaryType) == IllSecTaxbrackSpecAMT)
            {
                couvs.DonneesCouvs.TauxImpot = XPath.ObtenirValeurAsDecimal(noeudIllustrationTxnCourant, _XPathMontant);
            }
        }
    }

}

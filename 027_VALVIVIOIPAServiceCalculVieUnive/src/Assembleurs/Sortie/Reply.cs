/*
 * Turns a calculation result into the text of an XML document whose root is Illustration. Assemble
 * returns an empty string when both inputs are null; otherwise ObtenirXmlIllustration adds its
 * children in a fixed order: Couvertures, the two projection nodes (only when the global
 * AnneeIllustrationVU column exists), ValeursGlobales, TotauxParAssure and finally Messages.
 * Scalar fields take element 0 of a column found by its Id in a coverage's or the global column
 * table. Projection columns are renamed through ICorrespondanceColonnes mappings obtained from the
 * factory. That factory is the only state the instance holds.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie
{
    public class Reply : IReply
    {
        /// <summary>
        /// Created once per instance and used only to obtain column-name mappings for the
        /// projection nodes.
        /// </summary>
        private readonly CalculFactory _factory;

        public Reply()
        {
            _factory = new CalculFactory();
        }

        /// <summary>
        /// Result is an empty string when both arguments are null, and the XML text otherwise. A
        /// non-null couvertures must also implement the VieUniverselle ICouvertures, because the
        /// explicit cast below throws InvalidCastException for any other type. A null reference
        /// passes through the cast unchanged.
        /// </summary>
        public string Assemble(VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures couvertures, IMessageCalcul messageCalculErreur)
        {
            var xmlIllustration = string.Empty;
            if (couvertures != null || messageCalculErreur != null)
            {
                var xelem = new XDocument();
                xelem.Add(ObtenirXmlIllustration((ICouvertures)couvertures, messageCalculErreur));
                xmlIllustration = xelem.ToString();
            }
            return xmlIllustration;
        }

        /// <summary>
        /// When couvertures is null, Assemble has already ensured that messageCalculErreur is not
        /// null, so the result is an Illustration holding only Messages.
        /// </summary>
        private XElement ObtenirXmlIllustration(ICouvertures couvertures, IMessageCalcul messageCalculErreur)
        {
            var xelem = new XElement("Illustration");

            if (couvertures != null)
            {
                xelem.Add(ObtenirNoeudCouvertures(couvertures));

                if (ProjectionsExiste(couvertures))
                {
                    ObtenirNoeudProjectionParCouvertures(xelem, couvertures);
                    ObtenirNoeudProjectionGlobale(xelem, couvertures);
                }

                xelem.Add(ObtenirNoeudValeursGlobales(couvertures));
                xelem.Add(ObtenirNoeudTotauxParAssure(couvertures));
            }

            // Runs even without coverages. In that case the error-message branch of GererMessages
            // is taken, so couvertures is never dereferenced.
            GererMessages(xelem, couvertures, messageCalculErreur);

            return xelem;
        }

        private XElement ObtenirNoeudCouvertures(ICouvertures couvertures)
        {
            var couverturesElement = new XElement("Couvertures");

            // A null coverage list gives an empty Couvertures element rather than no element.
            if (couvertures.DonneesCouvs.ListeCouvertures != null)
            {
                foreach (var couverture in couvertures.DonneesCouvs.ListeCouvertures)
                {
                    couverturesElement.Add(CouvertureXElement(couverture, couvertures));
                }
            }

            return couverturesElement;
        }

        private XElement CouvertureXElement(ICouverture couverture, ICouvertures couvertures)
        {
            var couvertureElement = new XElement("Couverture");
            // Every column Id looked up below must exist in this coverage's table and hold at
            // least one element. Find returns null for a missing Id, and Elements[0] then fails.
            var colonnesCouverture = couverture.DonneesCouvCourante.TableauColonne.ColonneElements;

            couvertureElement.SetAttributeValue("CouvertureID", couverture.DonneesCouvCourante.IDCouverture);
            // Only the first value of each column vector is written here. The full vectors appear
            // only in the projection nodes.
            couvertureElement.Add(new XElement("CoutAssuranceAnnuel", colonnesCouverture.Find(c => c.Id == "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouv").Elements[0]));
            couvertureElement.Add(new XElement("CoutAssuranceMensuel", colonnesCouverture.Find(c => c.Id == "DeductionMensuelleCOICouvertureVU").Elements[0]));

            var typeCommission = couvertures.DonneesCouvs.TypeCommission;
            // The five commission fields are emitted only when the commission type is non-zero.
            if (typeCommission != 0)
            {
                var pourcentageAjustementCommission = couverture.DonneesCouvCourante.PourcentageAjustementCommission;
                couvertureElement.Add(new XElement("PrimeCommissionable", colonnesCouverture.Find(c => c.Id == "DeductionMensuelleCOICouverturePourCommissionVUCumulAnnuelParCouv").Elements[0]));
                // The stored rate is divided by 100000 and the coverage's adjustment percentage is
                // added. Math.Max then floors the result at zero, so a sum of -0.03 is written as
                // 0.
                couvertureElement.Add(new XElement("TauxDeCommission", Math.Max(decimal.Zero, ((couverture.DonneesCouvCourante.TauxDeCommissionVU[0] / 100000) + pourcentageAjustementCommission))));
                couvertureElement.Add(new XElement("MontantCommission", colonnesCouverture.Find(c => c.Id == "CommissionVU").Elements[0]));
                couvertureElement.Add(new XElement("BoniCommission", colonnesCouverture.Find(c => c.Id == "CommissionBoniVU").Elements[0]));
                couvertureElement.Add(new XElement("CommissionTotale", colonnesCouverture.Find(c => c.Id == "CommissionTotaleCouvertureVU").Elements[0]));
            }

            return couvertureElement;
        }

        /// <summary>
        /// Presence of the AnneeIllustrationVU column is the only test. Its values are not
        /// inspected, so a column with no elements or only zeros still turns projections on.
        /// </summary>
        private bool ProjectionsExiste(ICouvertures couvertures)
        {
            bool projectionsExiste = false;
            var colonneAnneeIllustration = couvertures.DonneesCouvs.TableauColonne.ColonneElements.Find(c => c.Id == "AnneeIllustrationVU");
            if (colonneAnneeIllustration != null)
            {
                projectionsExiste = true;
            }

            return projectionsExiste;
        }

        private void ObtenirNoeudProjectionParCouvertures(XElement xelem, ICouvertures couvertures)
        {
            var projectionParCouverturesElement = new XElement("ProjectionParCouvertures");

            // ListeCouvertures is iterated without a null check, so it must be non-null whenever
            // projections exist.
            foreach (var couverture in couvertures.DonneesCouvs.ListeCouvertures)
            {
                // The mapping is keyed by platform, protection family, product code and version. A
                // coverage with no mapping is left out of ProjectionParCouvertures but still
                // appears in Couvertures.
                var correspondanceColonnes = _factory.TryResolve<ICorrespondanceColonnes>(couvertures.DonneesCouvs.PlateformeProduit,
                                                                                        couverture.DonneesCouvCourante.FamilleProtection,
                                                                                        couverture.DonneesCouvCourante.CodeProduit,
                                                                                        couverture.DonneesCouvCourante.CodeVersionProduit);
                if (correspondanceColonnes != null)
                    projectionParCouverturesElement.Add(ProjectionParCouvertureXElement(couverture, correspondanceColonnes));
            }

            xelem.Add(projectionParCouverturesElement);
        }

        private XElement ProjectionParCouvertureXElement(ICouverture couverture, ICorrespondanceColonnes correspondanceColonnes)
        {
            var projectionParCouvertureElement = new XElement("ProjectionParCouverture");

            projectionParCouvertureElement.SetAttributeValue("CouvertureID", couverture.DonneesCouvCourante.IDCouverture);
            // A coverage with a null column list still produces a ProjectionParCouverture, holding
            // only its CouvertureID attribute.
            if (couverture.DonneesCouvCourante.TableauColonne.ColonneElements != null)
            {
                projectionParCouvertureElement.Add(ObtenirNoeudColonnesParCouverture(couverture.DonneesCouvCourante.TableauColonne.ColonneElements, correspondanceColonnes));
            }

            return projectionParCouvertureElement;
        }

        private XElement ObtenirNoeudColonnesParCouverture(IEnumerable<IColonne> colonnes, ICorrespondanceColonnes correspondance)
        {
            var colonnesElement = new XElement("Colonnes");

            foreach (var colonne in colonnes)
            {
                AjouterColonnesParCouverture(colonnesElement, colonne, correspondance);
            }

            return colonnesElement;
        }

        private void AjouterColonnesParCouverture(XElement parent, IColonne colonne, ICorrespondanceColonnes correspondance)
        {
            // A column is written only if it has values, at least one of them is non-zero, and the
            // mapping gives it a name. For example, [0, 0, 0] is skipped, and [0, 12.5] is written
            // under the mapped name. The global projection keeps all-zero columns instead.
            if (colonne.Elements != null && colonne.Elements.Any(o => o != decimal.Zero) && correspondance.Obtenir(colonne.Id, out string nomColonne))
            {
                AjouterVecteurValeurs(parent, nomColonne, colonne.Elements);
            }
        }

        private XElement ObtenirNoeudValeurs(IEnumerable<decimal> valeurs)
        {
            var valeursElement = new XElement("Valeurs");

            // Invariant culture keeps the decimal point as "." whatever the server culture is.
            var formatProvider = CultureInfo.InvariantCulture;
            foreach (var valeur in valeurs)
            {
                // The format drops trailing zeros and allows up to 30 decimals, which covers
                // decimal's maximum scale of 28. So 12.50m becomes "12.5", 3.000m becomes "3" and
                // -0.25m becomes "-0.25".
                valeursElement.Add(new XElement("Valeur", valeur.ToString("0.##############################", formatProvider)));
            }

            return valeursElement;
        }

        private void ObtenirNoeudProjectionGlobale(XElement xelem, ICouvertures couvertures)
        {
            var projectionGlobaleElement = new XElement("ProjectionGlobale");

            // An empty global column table produces an empty ProjectionGlobale element.
            if (couvertures.DonneesCouvs.TableauColonne.ColonneElements.Any())
            {
                // Unlike the per-coverage lookup, this one is keyed only by platform and the fixed
                // key "Globale", and it uses Resolve rather than TryResolve.
                var correspondanceColonnes = _factory.Resolve<ICorrespondanceColonnes>(couvertures.DonneesCouvs.PlateformeProduit, "Globale");
                projectionGlobaleElement.Add(ObtenirNoeudColonnesGlobale(couvertures.DonneesCouvs.TableauColonne.ColonneElements, correspondanceColonnes));
            }

            xelem.Add(projectionGlobaleElement);
        }

        private XElement ObtenirNoeudColonnesGlobale(IEnumerable<IColonne> colonnes, ICorrespondanceColonnes correspondance)
        {
            var colonnesElement = new XElement("Colonnes");

            foreach (var colonne in colonnes)
            {
                AjouterColonnesGlobale(colonnesElement, colonne, correspondance);
            }

            return colonnesElement;
        }

        private void AjouterColonnesGlobale(XElement parent, IColonne colonne, ICorrespondanceColonnes correspondance)
        {
            // No non-zero filter is applied here, so all-zero global columns are kept. A null
            // element list skips the column.
            if (colonne.Elements != null && correspondance.Obtenir(colonne.Id, out string valeur))
            {
                // One mapping value can name several output columns separated by ";". For "A;B",
                // two Colonne elements with identical values are written, named A and B.
                var valeurs = valeur.Split(';');
                foreach (var nomColonne in valeurs)
                {
                    AjouterVecteurValeurs(parent, nomColonne, colonne.Elements);
                }
            }
        }

        /// <summary>
        /// Every Id read here must be present in the global column table with at least one element,
        /// for the same reason as in CouvertureXElement. Child order follows the order of the Add
        /// calls.
        /// </summary>
        private XElement ObtenirNoeudValeursGlobales(ICouvertures couvertures)
        {
            var valeurGlobale = new XElement("ValeursGlobales");
            var colonnesCouvertures = couvertures.DonneesCouvs.TableauColonne.ColonneElements;

            valeurGlobale.Add(new XElement("DepotAnnuel", colonnesCouvertures.Find(c => c.Id == "VersementDeBaseVUCumulAnnuel").Elements[0]));
            valeurGlobale.Add(new XElement("DepotMensuel", colonnesCouvertures.Find(c => c.Id == "VersementDeBaseVU").Elements[0]));

            valeurGlobale.Add(new XElement("DepotPoliceAnnuel", colonnesCouvertures.Find(c => c.Id == "VersementDeBaseDansPoliceVUCumulAnnuel_1").Elements[0]));
            valeurGlobale.Add(new XElement("DepotPoliceMensuel", colonnesCouvertures.Find(c => c.Id == "VersementDeBaseDansPoliceVU_1").Elements[0]));

            valeurGlobale.Add(new XElement("DepotCTAnnuel", colonnesCouvertures.Find(c => c.Id == "VersementDeBaseDansCTVUCumulAnnuel_1").Elements[0]));
            valeurGlobale.Add(new XElement("DepotCTMensuel", colonnesCouvertures.Find(c => c.Id == "VersementDeBaseDansCTVU_1").Elements[0]));

            valeurGlobale.Add(new XElement("CoutAssuranceAnnuel", colonnesCouvertures.Find(c => c.Id == "DeductionMensuelleCOICouvertureTotalVUCumulAnnuel").Elements[0]));
            valeurGlobale.Add(new XElement("CoutAssuranceMensuel", colonnesCouvertures.Find(c => c.Id == "DeductionMensuelleCOICouvertureTotalVU").Elements[0]));

            valeurGlobale.Add(new XElement("TaxesAnnuelles", colonnesCouvertures.Find(c => c.Id == "MontantTaxeTotalVUCumulAnnuel_1").Elements[0]));
            valeurGlobale.Add(new XElement("TaxesMensuelles", colonnesCouvertures.Find(c => c.Id == "MontantTaxeSurVersementDeBasePoliceVU_1").Elements[0]));

            valeurGlobale.Add(new XElement("EpargneAnnuelle", colonnesCouvertures.Find(c => c.Id == "EpargneVUCumulAnnuel_1").Elements[0]));
            valeurGlobale.Add(new XElement("EpargneMensuelle", colonnesCouvertures.Find(c => c.Id == "EpargneVU_1").Elements[0]));

            valeurGlobale.Add(new XElement("DepotMinimumAnnuel", colonnesCouvertures.Find(c => c.Id == "VersementMinimumVUCumulAnnuel").Elements[0]));
            valeurGlobale.Add(new XElement("DepotMinimumMensuel", colonnesCouvertures.Find(c => c.Id == "VersementMinimumVU").Elements[0]));

            valeurGlobale.Add(new XElement("DepotMaximumAnnuel", colonnesCouvertures.Find(c => c.Id == "PrimeMaximaleAnnuelleVUCumulAnnuel_1").Elements[0]));
            valeurGlobale.Add(new XElement("DepotMaximumMensuel", colonnesCouvertures.Find(c => c.Id == "PrimeMaximaleMensuelleVUCumulAnnuel_1").Elements[0]));

            valeurGlobale.Add(new XElement("FondsAccumule", colonnesCouvertures.Find(c => c.Id == "FondsAccumuleFinVUCumulAnnuel_1").Elements[0]));

            if (couvertures.DonneesCouvs.TypeCommission != 0)
            {
                valeurGlobale.Add(new XElement("PrimeCommissionableDepot", colonnesCouvertures.Find(c => c.Id == "PrimeCommissionableVU").Elements[0]));
                // This rate comes straight from a property, not from a column vector, so no zero
                // floor or scaling is applied to it.
                valeurGlobale.Add(new XElement("TauxDeCommissionDepot", couvertures.DonneesCouvs.TauxDeCommissionDepotVU));
                valeurGlobale.Add(new XElement("MontantCommissionDepot", colonnesCouvertures.Find(c => c.Id == "CommissionDepotPoliceVU").Elements[0]));
                valeurGlobale.Add(new XElement("BoniCommissionDepot", colonnesCouvertures.Find(c => c.Id == "CommissionBoniDepotPoliceVU").Elements[0]));
                valeurGlobale.Add(new XElement("CommissionTotaleDepot", colonnesCouvertures.Find(c => c.Id == "CommissionTotaleDepotPoliceVU").Elements[0]));
                valeurGlobale.Add(new XElement("CommissionTotale", colonnesCouvertures.Find(c => c.Id == "CommissionTotaleAvecDepotVU").Elements[0]));
            }

            return valeurGlobale;
        }

        /// <summary>
        /// Wraps the single Assures element produced by TotauxParAssureXElement.
        /// </summary>
        private XElement ObtenirNoeudTotauxParAssure(ICouvertures couvertures)
        {
            var totauxParAssure = new XElement("TotauxParAssure");

            totauxParAssure.Add(TotauxParAssureXElement(couvertures));

            return totauxParAssure;
        }

        private XElement TotauxParAssureXElement(ICouvertures couvertures)
        {
            var totauxParAssureElement = new XElement("Assures");

            // A null list of insured IDs yields an empty Assures element.
            if (couvertures.DonneesCouvs.ListeIdAssures != null)
            {
                // Insured persons are matched to columns by position, not by ID. The i-th ID pairs
                // with the i-th column carrying each total Id.
                for (var index = 0; index < couvertures.DonneesCouvs.ListeIdAssures.Count; index++)
                {
                    totauxParAssureElement.Add(AssureXElement(couvertures, index));
                }
            }

            return totauxParAssureElement;
        }

        private XElement AssureXElement(ICouvertures couvertures, int identifiantAssure)
        {
            var assureElement = new XElement("Assure");
            assureElement.SetAttributeValue("AssureID", couvertures.DonneesCouvs.ListeIdAssures[identifiantAssure]);

            // FindAll keeps table order. With IDs [X, Y] and two matching columns, X gets the
            // first column and Y the second. There must be at least as many matching columns as
            // IDs. The search is repeated for every insured.
            var colonnesAssure = couvertures.DonneesCouvs.TableauColonne.ColonneElements.FindAll(c => c.Id == "DeductionMensuelleCOICouvertureVUCumulAnnuelParCouvTotal");
            assureElement.Add(new XElement("CoutAssuranceTotalAssAnnuel", colonnesAssure[identifiantAssure].Elements[0]));

            var colonnesAssureMensute = couvertures.DonneesCouvs.TableauColonne.ColonneElements.FindAll(c => c.Id == "DeductionMensuelleCOICouvertureVUCumulMensuelParCouvTotal");
            assureElement.Add(new XElement("CoutAssuranceTotalAssMensuel", colonnesAssureMensute[identifiantAssure].Elements[0]));
            return assureElement;
        }

        /// <summary>
        /// An explicit error message replaces all other messages: when one is given, coverage and
        /// global messages are ignored. Otherwise messages are gathered from each coverage in list
        /// order and then from the global table. Each of those lists must be non-null, since
        /// List.AddRange throws on null.
        /// </summary>
        private void GererMessages(XElement xelem, ICouvertures couvertures, IMessageCalcul messageCalculErreur)
        {
            XElement messagesElement = null;

            if (messageCalculErreur != null)
            {
                messagesElement = new XElement("Messages");
                messagesElement.Add(ObtenirMessage(messageCalculErreur));
            }
            else
            {
                var messages = new List<IMessageCalcul>();
                foreach (var couverture in couvertures.DonneesCouvs.ListeCouvertures)
                {
                    messages.AddRange(couverture.DonneesCouvCourante.TableauColonne.MessagesCalcul);
                }
                messages.AddRange(couvertures.DonneesCouvs.TableauColonne.MessagesCalcul);

                if (messages.Any())
                {
                    messagesElement = new XElement("Messages");
                    foreach (var message in messages)
                    {
                        messagesElement.Add(ObtenirMessage(message));
                    }
                }
            }

            // The Messages element is left out entirely when there is nothing to report, rather
            // than being written empty.
            if (messagesElement != null)
            {
                xelem.Add(messagesElement);
            }
        }

        private XElement ObtenirMessage(IMessageCalcul messageCalcul)
        {
            var msg = new XElement("Message");
            msg.Add(new XElement("NoMessage", messageCalcul.NoMessage));
            msg.Add(new XElement("Severite", messageCalcul.Severite));
            // A null parameter list omits Parametres, while an empty list gives an empty
            // Parametres element.
            if (messageCalcul.Parametres != null)
            {
                msg.Add(ObtenirParametres(messageCalcul.Parametres));
            }

            return msg;
        }

        private XElement ObtenirParametres(List<object> parametres)
        {
            var parametresElement = new XElement("Parametres");

            foreach (var parametre in parametres)
            {
                // Each parameter is turned into text by LINQ to XML's own conversion of element
                // content, not by the explicit number format used in ObtenirNoeudValeurs.
                parametresElement.Add(new XElement("Parametre", parametre));
            }

            return parametresElement;
        }

        /// <summary>
        /// Despite its name, valeur is the output column name written to NomColonne. Elements
        /// becomes the Valeurs child through ObtenirNoeudValeurs.
        /// </summary>
        private void AjouterVecteurValeurs(XElement parent, string valeur, List<decimal> elements)
        {
            var colonne = new XElement("Colonne");
            colonne.SetAttributeValue("NomColonne", valeur);
            colonne.Add(ObtenirNoeudValeurs(elements));
            parent.Add(colonne);
        }
    }
}

/*
 * Turns calculated coverages into the XML text of an Illustration reply. Each value is read out of
 * column tables, where every column is an Id plus a list of decimal elements. Assemble builds the
 * root, then ObtenirXmlIllustration adds, in this order, Couvertures, the two projection nodes
 * when the global table holds an AnneeIllustration column, ValeursGlobales with its Avenants
 * child, TotauxParAssure, and last a Messages node. Column names in the projections come from
 * mapping objects resolved through a CalculFactory that each instance creates. Most optional
 * values are written only when their column exists and holds a nonzero element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using Ninject;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
{
    /// <summary>
    /// Assemble is the public entry point, and ObtenirNoeudAvenants is public too. Apart from the
    /// two fields set in the constructor, no state is kept between calls, so one instance can
    /// assemble several replies in turn.
    /// </summary>
    public class Reply : VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IReply
    {
        /// <summary>
        /// Resolves mapping objects by keys. It gives the prime mapping here and, on every call,
        /// the projection mappings: TryResolve per coverage, where a null result is handled, and
        /// Resolve for the global mapping.
        /// </summary>
        readonly CalculFactory _factory;
        /// <summary>
        /// Maps the logical names PrimeAnnuelle and PrimeModale to the column Id that holds them
        /// for a given product code. It is resolved once in the constructor under the name
        /// PrimeAnnuelleModale and shared by every CouvertureXElement call.
        /// </summary>
        readonly ICorrespondanceColonnesParCodeProduit _correspondancePrimeAnnuelleModale;

        public Reply()
        {
            _factory = new CalculFactory();
            _correspondancePrimeAnnuelleModale = _factory.Resolve<ICorrespondanceColonnesParCodeProduit>(null, "PrimeAnnuelleModale");
        }

        /// <summary>
        /// Returns an empty string when both arguments are null; otherwise returns the serialized
        /// Illustration document, without an XML declaration since XDocument.ToString leaves it
        /// out. The generic coverages are cast to the traditional ICouvertures interface. An object
        /// that does not implement it throws InvalidCastException, while a null passes the cast
        /// unchanged.
        /// </summary>
        public string Assemble(VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures couvertures, IMessageCalcul messageCalculErreur)
        {
            string reponse = string.Empty;
            if (couvertures != null || messageCalculErreur != null)
            {
                var doc = new System.Xml.Linq.XDocument();
                doc.Add(ObtenirXmlIllustration((ICouvertures)couvertures, messageCalculErreur));
                reponse = doc.ToString();
            }

            return reponse;
        }

        /// <summary>
        /// When couvertures is null, only the Messages part is built, and it then comes entirely
        /// from messageCalculErreur. Otherwise the children follow a fixed order: Couvertures,
        /// optional projections, ValeursGlobales, TotauxParAssure, then Messages.
        /// </summary>
        System.Xml.Linq.XElement ObtenirXmlIllustration(ICouvertures couvertures, IMessageCalcul messageCalculErreur)
        {
            var noeudIllustration = new System.Xml.Linq.XElement("Illustration");
            if (couvertures != null)
            {

                // The AnneeIllustration test is made once on the global table and passed down, so
                // the per-coverage MG totals and both projection nodes appear or vanish together.
                var projectionExiste = VerifierSiProjectionsExiste(couvertures);
                noeudIllustration.Add(ObtenirNoeudCouvertures(couvertures, projectionExiste));

                if (projectionExiste)
                {
                    // Adds ProjectionParCouvertures into noeudIllustration itself rather than
                    // returning it; the next call does the same with ProjectionGlobale.
                    ObtenirNoeudProjectionParCouvertures(noeudIllustration, couvertures);
                    ObtenirNoeudProjectionGlobale(plateformeProduit: couvertures.DonneesCouvs.PlateformeProduit, xelem: noeudIllustration, couvertures: couvertures);
                }

                noeudIllustration.Add(ObtenirNoeudValeursGlobales(couvertures));
                noeudIllustration.Add(ObtenirNoeudTotauxParAssure(couvertures));
            }

            GererMessages(noeudIllustration, couvertures, messageCalculErreur);
            return noeudIllustration;
        }

        /// <summary>
        /// An explicit error message replaces every calculated message: when messageCalculErreur is
        /// set, the coverage and global MessagesCalcul lists are not read at all. Otherwise
        /// messages are gathered coverage by coverage in list order, then the global ones. For
        /// example, two coverages holding 1 and 2 messages plus one global message yield three
        /// Message nodes in that sequence. Coming from Assemble, couvertures is never null on the
        /// else branch, because a null couvertures arrives only with a non-null error.
        /// </summary>
        void GererMessages(System.Xml.Linq.XElement xelem, ICouvertures couvertures, IMessageCalcul messageCalculErreur)
        {
            System.Xml.Linq.XElement messages = null;

            if (messageCalculErreur != null)
            {
                messages = new System.Xml.Linq.XElement("Messages");
                messages.Add(ObtenirMessage(messageCalcul: messageCalculErreur));
            }
            else
            {
                var messageCalculs = new List<IMessageCalcul>();

                foreach (var couverture in couvertures.DonneesCouvs.ListeCouvertures)
                {
                    messageCalculs.AddRange(couverture.DonneesCouvCourante.TableauColonne.MessagesCalcul);
                }

                messageCalculs.AddRange(couvertures.DonneesCouvs.TableauColonne.MessagesCalcul);

                if (messageCalculs.Any())
                {
                    messages = new System.Xml.Linq.XElement("Messages");
                    foreach (var messageCalcul in messageCalculs)
                    {
                        messages.Add(ObtenirMessage(messageCalcul: messageCalcul));
                    }
                }
            }

            // No Messages node is added when there is nothing to report, so its absence means no
            // messages rather than an empty list.
            if (messages != null)
            {
                xelem.Add(messages);
            }
        }

        /// <summary>
        /// Each message becomes NoMessage and Severite. IdProtection is added only when it is
        /// neither null nor empty, and Parametres only when the list is not null; an empty but
        /// non-null list still gives an empty Parametres node.
        /// </summary>
        System.Xml.Linq.XElement ObtenirMessage(IMessageCalcul messageCalcul)
        {
            var messageXElement = new System.Xml.Linq.XElement("Message");
            messageXElement.Add(new System.Xml.Linq.XElement("NoMessage", messageCalcul.NoMessage));
            messageXElement.Add(new System.Xml.Linq.XElement("Severite", messageCalcul.Severite));
            if (!string.IsNullOrEmpty(messageCalcul.IdProtection))
            {
                messageXElement.Add(new System.Xml.Linq.XElement("IdProtection", messageCalcul.IdProtection));
            }

            if (messageCalcul.Parametres != null)
            {
                messageXElement.Add(ObtenirParametres(messageCalcul.Parametres));
            }

            return messageXElement;
        }

        /// <summary>
        /// Adds one Parametre child per object, in list order. LINQ to XML turns each object into
        /// element text, so the list may mix strings and numbers.
        /// </summary>
        System.Xml.Linq.XElement ObtenirParametres(List<Object> parametres)
        {
            var elementParametres = new System.Xml.Linq.XElement("Parametres");
            foreach (var parametre in parametres)
            {
                elementParametres.Add(new System.Xml.Linq.XElement("Parametre", parametre));
            }
            return elementParametres;
        }

        /// <summary>
        /// True when the global table has a column with Id AnneeIllustration; List.Find returns
        /// null when none matches. Only the presence of that column, not its contents, decides
        /// whether projections are written.
        /// </summary>
        bool VerifierSiProjectionsExiste(ICouvertures couvertures)
        {
            return (couvertures.DonneesCouvs.TableauColonne.ColonneElements.Find(c => c.Id == "AnneeIllustration")) != null;
        }

        /// <summary>
        /// A null ListeCouvertures yields an empty Couvertures node rather than no node.
        /// </summary>
        System.Xml.Linq.XElement ObtenirNoeudCouvertures(ICouvertures couvertures, bool projectionExiste)
        {
            var noeudCouvertures = new System.Xml.Linq.XElement("Couvertures");
            if (couvertures.DonneesCouvs.ListeCouvertures != null)
            {
                foreach (var couverture in couvertures.DonneesCouvs.ListeCouvertures)
                {
                    noeudCouvertures.Add(CouvertureXElement(couverture, projectionExiste));
                }
            }

            return noeudCouvertures;
        }

        /// <summary>
        /// Each coverage carries its CouvertureID attribute and the first element of the columns
        /// mapped for PrimeAnnuelle and PrimeModale under its product code. Those two columns are
        /// required: the mapping must give an Id present in the coverage table with at least one
        /// element, because the Find result and Elements[0] are used without checks. Everything
        /// after them is optional and written only under its own condition.
        /// </summary>
        System.Xml.Linq.XElement CouvertureXElement(ICouverture couverture, bool projectionExiste)
        {
            var couvertureXElement = new System.Xml.Linq.XElement("Couverture");
            couvertureXElement.SetAttributeValue("CouvertureID", couverture.DonneesCouvCourante.IDCouverture);

            string colonnePrimeAnnuelle;
            // The boolean result of Obtenir is not consulted here; the out value is used as the
            // column Id just as it comes back.
            _correspondancePrimeAnnuelleModale.Obtenir("PrimeAnnuelle", couverture.DonneesCouvCourante.CodeProduit, out colonnePrimeAnnuelle);
            couvertureXElement.Add(new System.Xml.Linq.XElement("PrimeAnnuelle", couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == colonnePrimeAnnuelle).Elements[0]));

            string colonnePrimeModale;
            _correspondancePrimeAnnuelleModale.Obtenir("PrimeModale", couverture.DonneesCouvCourante.CodeProduit, out colonnePrimeModale);
            couvertureXElement.Add(new System.Xml.Linq.XElement("PrimeModale", couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == colonnePrimeModale).Elements[0]));

            // The MG totals are copied from the fixed columns PrimeAnnuelle and PrimeMensuelle,
            // not from the mapped ones. They are written only for MIXTE or GRP coverages, and only
            // when projections exist.
            if (projectionExiste)
            {
                //Si MIXTE ou GRP
                if (couverture.DonneesCouvCourante.FamilleProtection == FamilleProtection.MIXTE ||
                    couverture.DonneesCouvCourante.FamilleProtection == FamilleProtection.GRP)
                {
                    couvertureXElement.Add(
                        new System.Xml.Linq.XElement("PrimeAnnuelleTotaleMG",
                            couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeAnnuelle").Elements[0]));
                    couvertureXElement.Add(
                        new System.Xml.Linq.XElement("PrimeModaleTotaleMG",
                            couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeMensuelle").Elements[0]));
                }
            }

            //RMC au niveau de la couverture
            if (couverture.DonneesCouvCourante.IndicateurRMCPotentiel)
            {
                // Written only when the flag is true, so the element's value is always 1 here.
                couvertureXElement.Add(new System.Xml.Linq.XElement("IndicateurRMCCouverture",
                    (couverture.DonneesCouvCourante.IndicateurRMCPotentiel ? 1 : 0)));
            }

            //Montant assurance EPI
            var colonneEPI = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantAssuranceEPI");
            // The EPI amount appears only when the column exists and has at least one element. Its
            // first element is taken even when it is zero, unlike the later checks that require a
            // nonzero value.
            if (colonneEPI != null && colonneEPI.Elements.Any())
            {
                couvertureXElement.Add(new System.Xml.Linq.XElement("MontantAssuranceEPI", colonneEPI.Elements[0]));
            }

            // Montant d'invalidite partielle pour le Sommaire
            if (couverture.DonneesCouvCourante.FamilleProtection == FamilleProtection.INP)
            {
                // Looked up only for INP coverages; other families never emit
                // MontantInvaliditePartielle even if the column is present.
                var colonneInvPartielle = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "MontantInvaliditePartielle");
                if (colonneInvPartielle != null && colonneInvPartielle.Elements.Any())
                {
                    couvertureXElement.Add(new System.Xml.Linq.XElement("MontantInvaliditePartielle", colonneInvPartielle.Elements[0]));
                }
            }

            // Durée dépassés GRP
            var colonneDureeGRPTropElevee = couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "DureeGRPTropEleveeParCouvLiee");
            // The nonzero test only decides whether the element is present; the value written
            // comes from GestionListeValeur.ObtenirElement for the column.
            if (colonneDureeGRPTropElevee != null)
            {
                if (colonneDureeGRPTropElevee.Elements.Any(o => o != 0))
                {
                    couvertureXElement.Add(new System.Xml.Linq.XElement("DureeGRPTropElevee", GestionListeValeur.ObtenirElement(colonneDureeGRPTropElevee)));
                }
            }

            return couvertureXElement;
        }

        /// <summary>
        /// A coverage is listed only when a column mapping can be found for it; coverages without
        /// one are left out silently, so ProjectionParCouvertures may hold fewer children than
        /// Couvertures. The node itself is always added, even when empty.
        /// </summary>
        void ObtenirNoeudProjectionParCouvertures(System.Xml.Linq.XElement xelem, ICouvertures couvertures)
        {
            var projectionParCouvertures = new System.Xml.Linq.XElement("ProjectionParCouvertures");

            foreach (var couverture in couvertures.DonneesCouvs.ListeCouvertures)
            {
                var correspondanceColonnes = ObtenirCorrespondancesColonnesParCouv(couvertures, couverture);
                if (correspondanceColonnes != null)
                {
                    projectionParCouvertures.Add(ProjectionParCouvertureXElement(couvertures.DonneesCouvs.PlateformeProduit, couverture, correspondanceColonnes, couvertures.DonneesCouvs.ListeCouvertures));
                }
            }

            xelem.Add(projectionParCouvertures);
        }

        /// <summary>
        /// Wraps the coverage's own columns under its CouvertureID. estGlobal is false here, so
        /// only columns with a nonzero element are written. With null ColonneElements, the element
        /// carries only its attribute.
        /// </summary>
        System.Xml.Linq.XElement ProjectionParCouvertureXElement(int plateformeProduit, ICouverture couverture, ICorrespondanceColonnes correspondanceColonnes, List<ICouverture> listeCouvertures)
        {
            var projectionParCouverture = new System.Xml.Linq.XElement("ProjectionParCouverture");
            projectionParCouverture.SetAttributeValue("CouvertureID", couverture.DonneesCouvCourante.IDCouverture);

            if (couverture.DonneesCouvCourante.TableauColonne.ColonneElements != null)
            {
                projectionParCouverture.Add(ObtenirNoeudColonnes(plateformeProduit: plateformeProduit, estGlobal: false, colonnes: couverture.DonneesCouvCourante.TableauColonne.ColonneElements, correspondance: correspondanceColonnes));
            }

            return projectionParCouverture;
        }
        /// <summary>
        /// Prefers a mapping keyed on the coverage paired with a linked child: the first coverage
        /// in the list whose CouvertureParentID equals this coverage's IDCouverture, ignoring
        /// children with product codes GRPD, GAV and GMGE. When no such child exists, or the
        /// eight-key lookup yields null, it falls back to the four keys of the coverage alone; if
        /// both are null, the caller skips the coverage. Example: coverage 5 with children 8 (GAV)
        /// and 9 (another code) pairs with 9.
        /// </summary>
        ICorrespondanceColonnes ObtenirCorrespondancesColonnesParCouv(ICouvertures couvertures, ICouverture couverture)
        {
            ICorrespondanceColonnes correspondanceColonnes = null;

            var couvLiee = couvertures.DonneesCouvs.ListeCouvertures.ToList().Find(x =>
                x.DonneesCouvCourante.CodeProduit != "GRPD" &&
                x.DonneesCouvCourante.CodeProduit != "GAV" &&
                x.DonneesCouvCourante.CodeProduit != "GMGE" &&
                x.DonneesCouvCourante.CouvertureParentID == couverture.DonneesCouvCourante.IDCouverture);

            if (couvLiee != null)
            {
                correspondanceColonnes =
                    _factory.TryResolve<ICorrespondanceColonnes>(
                        couvertures.DonneesCouvs.PlateformeProduit,
                        couverture.DonneesCouvCourante.FamilleProtection,
                        couverture.DonneesCouvCourante.CodeProduit,
                        couverture.DonneesCouvCourante.CodeVersionProduit,
                        couvertures.DonneesCouvs.PlateformeProduit,
                        couvLiee.DonneesCouvCourante.FamilleProtection,
                        couvLiee.DonneesCouvCourante.CodeProduit,
                        couvLiee.DonneesCouvCourante.CodeVersionProduit
                    );
            }

            if (correspondanceColonnes == null)
            {
                correspondanceColonnes =
                    _factory.TryResolve<ICorrespondanceColonnes>(
                        couvertures.DonneesCouvs.PlateformeProduit,
                        couverture.DonneesCouvCourante.FamilleProtection,
                        couverture.DonneesCouvCourante.CodeProduit,
                        couverture.DonneesCouvCourante.CodeVersionProduit
                    );
            }

            return correspondanceColonnes;
        }

        /// <summary>
        /// Columns are visited in table order, and each adds zero or one Colonne child following
        /// the rules in AjouterColonnes.
        /// </summary>
        System.Xml.Linq.XElement ObtenirNoeudColonnes(int plateformeProduit, bool estGlobal, IEnumerable<IColonne> colonnes, ICorrespondanceColonnes correspondance)
        {
            var noeudcolonne = new System.Xml.Linq.XElement("Colonnes");

            foreach (var colonne in colonnes)
            {
                AjouterColonnes(plateformeProduit, estGlobal, noeudcolonne, colonne, correspondance);
            }

            return noeudcolonne;
        }

        /// <summary>
        /// The &amp;&amp; binds tighter than ||, so the test reads (plateforme 1037400003 and
        /// global) or any nonzero element. For a global table on that plateforme even an all-zero
        /// column such as [0, 0, 0] is written; per coverage, or on another plateforme, it is
        /// dropped. A column is also dropped when the mapping has no name for its Id, so the
        /// mapping both selects columns and renames their Ids to NomColonne. A null Elements list
        /// is always skipped.
        /// </summary>
        void AjouterColonnes(int plateformeProduit, bool estGlobal, System.Xml.Linq.XElement parent, IColonne colonne, ICorrespondanceColonnes correspondance)
        {
            if (colonne.Elements != null)
            {
                if (plateformeProduit == 1037400003 && estGlobal || colonne.Elements.Any(o => o != 0))
                {
                    string nomColonne;
                    if (correspondance.Obtenir(colonne.Id, out nomColonne))
                    {
                        var colonneXelem = new System.Xml.Linq.XElement("Colonne");
                        colonneXelem.SetAttributeValue("NomColonne", nomColonne);
                        colonneXelem.Add(ObtenirNoeudValeurs(colonne.Elements));
                        parent.Add(colonneXelem);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one Valeur per decimal, in order, with the invariant culture so the separator is
        /// always a dot. The format drops trailing zeros: 1234.50m becomes "1234.5", 2.000m becomes
        /// "2" and 0m becomes "0". Thirty optional digits exceed the 28-digit scale of decimal, so
        /// no fractional digit is ever rounded away.
        /// </summary>
        System.Xml.Linq.XElement ObtenirNoeudValeurs(IEnumerable<decimal> valeurs)
        {
            var noeudValeurs = new System.Xml.Linq.XElement("Valeurs");

            var formatInvariant = CultureInfo.InvariantCulture;
            foreach (var valeurColonne in valeurs)
            {
                noeudValeurs.Add(new System.Xml.Linq.XElement("Valeur", valeurColonne.ToString(format: "0.##############################", provider: formatInvariant)));
            }

            return noeudValeurs;
        }

        /// <summary>
        /// The global mapping is taken with Resolve, under the name Globale, only when the global
        /// table has at least one column. The ProjectionGlobale node is added in both cases and is
        /// empty when the table is empty. At the only call site, plateformeProduit equals
        /// couvertures.DonneesCouvs.PlateformeProduit.
        /// </summary>
        void ObtenirNoeudProjectionGlobale(int plateformeProduit, System.Xml.Linq.XElement xelem, ICouvertures couvertures)
        {
            var projectionGlobale = new System.Xml.Linq.XElement("ProjectionGlobale");
            if (couvertures.DonneesCouvs.TableauColonne.ColonneElements.Any())
            {
                ICorrespondanceColonnes correspondance = _factory.Resolve<ICorrespondanceColonnes>(couvertures.DonneesCouvs.PlateformeProduit, "Globale");

                projectionGlobale.Add(ObtenirNoeudColonnes(plateformeProduit: plateformeProduit, estGlobal: true, colonnes: couvertures.DonneesCouvs.TableauColonne.ColonneElements, correspondance: correspondance));
            }

            xelem.Add(projectionGlobale);
        }

        /// <summary>
        /// PrimeAnnuelleTotale and PrimeMensuelleTotale are required columns with at least one
        /// element; their first elements become the VS totals. Unlike the Valeurs nodes, these
        /// decimals are not passed through the trimming format. The remaining values are optional,
        /// and the node ends with the Avenants part.
        /// </summary>
        System.Xml.Linq.XElement ObtenirNoeudValeursGlobales(ICouvertures couvertures)
        {
            var cols = couvertures.DonneesCouvs.TableauColonne.ColonneElements;

            var noeudColonne = new System.Xml.Linq.XElement("ValeursGlobales");
            noeudColonne.Add(new System.Xml.Linq.XElement("PrimeAnnuelleTotaleVS", cols.Find(c => c.Id == "PrimeAnnuelleTotale").Elements[0]));
            noeudColonne.Add(new System.Xml.Linq.XElement("PrimeModaleTotaleVS", cols.Find(c => c.Id == "PrimeMensuelleTotale").Elements[0]));

            var colonnePrimeAnnuelleTotaleBaseSante = cols.Find(c => c.Id == "PrimeAnnuelleTotaleBaseSante");
            // Zero counts as absent: each BaseSante total is written only when ObtenirElement
            // returns a nonzero value.
            decimal primeAnnuelleTotaleBaseSante = GestionListeValeur.ObtenirElement(colonnePrimeAnnuelleTotaleBaseSante);
            if (primeAnnuelleTotaleBaseSante != 0)
            {
                noeudColonne.Add(new System.Xml.Linq.XElement("PrimeAnnuelleTotaleBaseSante", primeAnnuelleTotaleBaseSante));
            }

            var colonnePrimeMensuelleTotaleBaseSante = cols.Find(c => c.Id == "PrimeMensuelleTotaleBaseSante");
            decimal primeMensuelleTotaleBaseSante = GestionListeValeur.ObtenirElement(colonnePrimeMensuelleTotaleBaseSante);
            if (primeMensuelleTotaleBaseSante != 0)
            {
                noeudColonne.Add(new System.Xml.Linq.XElement("PrimeMensuelleTotaleBaseSante", primeMensuelleTotaleBaseSante));
            }

            // With IndicateurCPP equal to 1, the company and shareholder totals and percentages
            // come from the global table, while the SansEPI variants come only from the first
            // coverage's own table. ListeCouvertures must then be non-empty, since First throws on
            // an empty sequence. Each value is written only when its column exists and has at
            // least one nonzero element.
            if (couvertures.DonneesCouvs.IndicateurCPP == 1)
            {
                // Read once so that all four SansEPI lookups below use the same first coverage.
                var colonnesUneCouverture = couvertures.DonneesCouvs.ListeCouvertures.First().DonneesCouvCourante.TableauColonne.ColonneElements;

                var colonneDebourseAnnuelCie = cols.Find(c => c.Id == "DebourseAnnuelCieTotal");
                if (colonneDebourseAnnuelCie != null)
                {
                    if (colonneDebourseAnnuelCie.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseCompagnieAnnuel", GestionListeValeur.ObtenirElement(colonneDebourseAnnuelCie)));
                    }
                }

                var colonneDebourseAnnuelCieEPI = colonnesUneCouverture.Find(c => c.Id == "DebourseAnnuelCie");
                if (colonneDebourseAnnuelCieEPI != null)
                {
                    if (colonneDebourseAnnuelCieEPI.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseCompagnieAnnuelSansEPI", GestionListeValeur.ObtenirElement(colonneDebourseAnnuelCieEPI)));
                    }
                }

                var colonneDebourseMensuelCie = cols.Find(c => c.Id == "DebourseMensuelCieTotal");
                if (colonneDebourseMensuelCie != null)
                {
                    if (colonneDebourseMensuelCie.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseCompagnieMensuel", GestionListeValeur.ObtenirElement(colonneDebourseMensuelCie)));
                    }
                }

                var colonneDebourseMensuelCieEPI = colonnesUneCouverture.Find(c => c.Id == "DebourseMensuelCie");
                if (colonneDebourseMensuelCieEPI != null)
                {
                    if (colonneDebourseMensuelCieEPI.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseCompagnieMensuelSansEPI", GestionListeValeur.ObtenirElement(colonneDebourseMensuelCieEPI)));
                    }
                }

                var colonneDebourseAnnuelActionnaireTotal = cols.Find(c => c.Id == "DebourseAnnuelActionnaireTotal");
                if (colonneDebourseAnnuelActionnaireTotal != null)
                {
                    if (colonneDebourseAnnuelActionnaireTotal.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseActionnaireAnnuel", GestionListeValeur.ObtenirElement(colonneDebourseAnnuelActionnaireTotal)));
                    }
                }

                var colonneDebourseAnnuelActionnaireEPI = colonnesUneCouverture.Find(c => c.Id == "DebourseAnnuelActionnaire");
                if (colonneDebourseAnnuelActionnaireEPI != null)
                {
                    if (colonneDebourseAnnuelActionnaireEPI.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseActionnaireAnnuelSansEPI", GestionListeValeur.ObtenirElement(colonneDebourseAnnuelActionnaireEPI)));
                    }
                }

                var colonneDebourseMensuelActionnaireTotal = cols.Find(c => c.Id == "DebourseMensuelActionnaireTotal");
                if (colonneDebourseMensuelActionnaireTotal != null)
                {
                    if (colonneDebourseMensuelActionnaireTotal.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseActionnaireMensuel", GestionListeValeur.ObtenirElement(colonneDebourseMensuelActionnaireTotal)));
                    }
                }

                var colonneDebourseMensuelActionnaireEPI = colonnesUneCouverture.Find(c => c.Id == "DebourseMensuelActionnaire");
                if (colonneDebourseMensuelActionnaireEPI != null)
                {
                    if (colonneDebourseMensuelActionnaireEPI.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("DebourseActionnaireMensuelSansEPI", GestionListeValeur.ObtenirElement(colonneDebourseMensuelActionnaireEPI)));
                    }
                }

                var colonnePctDebourseCie = cols.Find(c => c.Id == "PctDebourseCie");
                if (colonnePctDebourseCie != null)
                {
                    if (colonnePctDebourseCie.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("PourcentageDebourseCie", GestionListeValeur.ObtenirElement(colonnePctDebourseCie)));
                    }
                }

                var colonnePctDebourseActionnaire = cols.Find(c => c.Id == "PctDebourseActionnaire");
                if (colonnePctDebourseActionnaire != null)
                {
                    if (colonnePctDebourseActionnaire.Elements.Any(o => o != 0))
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("PourcentageDebourseActionnaire", GestionListeValeur.ObtenirElement(colonnePctDebourseActionnaire)));
                    }
                }

            }

            // Either discount flag writes IndicateurRMC as 1 unconditionally. The amounts after it
            // still depend on their columns existing and being non-empty, so the indicator can
            // appear alone.
            if (couvertures.DonneesCouvs.RabaisPresentSurIllustration || couvertures.DonneesCouvs.RabaisFraisPresentSurIllustration)
            {
                var colonneRabaisModal = couvertures.DonneesCouvs.TableauColonne.ColonneElements.Find(c => c.Id == "RabaisModalTotal");
                noeudColonne.Add(new System.Xml.Linq.XElement("IndicateurRMC", 1));
                if (colonneRabaisModal != null && colonneRabaisModal.Elements.Count > 0)
                {
                    noeudColonne.Add(new System.Xml.Linq.XElement("RabaisModalTotal", colonneRabaisModal.Elements[0]));
                }


                var colonneRabaisAnnuel = couvertures.DonneesCouvs.TableauColonne.ColonneElements.Find(c => c.Id == "RabaisModalCumulAnnuel");
                if (colonneRabaisAnnuel != null && colonneRabaisAnnuel.Elements.Count > 0)
                {
                    noeudColonne.Add(new System.Xml.Linq.XElement("RabaisAnnuelTotal", colonneRabaisAnnuel.Elements[0]));
                }

                // The cumulative discount source depends on the plateforme. For value 1037400005
                // it is the RabaisModalCumulAnnuelDixAns column through ObtenirElement. Otherwise
                // it is the tenth element (index 9) of RabaisCumulatifCumulAnnuel, which needs at
                // least ten elements, so a column with nine elements writes no RabaisCumulatif.
                if (couvertures.DonneesCouvs.PlateformeProduit == 1037400005)
                {
                    var colonneCumulatif = couvertures.DonneesCouvs.TableauColonne.ColonneElements.Find(c => c.Id == "RabaisModalCumulAnnuelDixAns");
                    if (colonneCumulatif != null && colonneCumulatif.Elements.Count > 0)
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("RabaisCumulatif", GestionListeValeur.ObtenirElement(colonneCumulatif)));
                    }
                }
                else
                {
                    var colonneCumulatif = couvertures.DonneesCouvs.TableauColonne.ColonneElements.Find(c => c.Id == "RabaisCumulatifCumulAnnuel");
                    if (colonneCumulatif != null && colonneCumulatif.Elements.Count > 9)
                    {
                        noeudColonne.Add(new System.Xml.Linq.XElement("RabaisCumulatif", colonneCumulatif.Elements[9]));
                    }
                }
            }

            // Applies only on plateforme 1037400003 with a nonzero CodePaiementAbrege; the two
            // elements come from ObtenirElement on DureeEclipse with the arguments 3 and 4.
            if (couvertures.DonneesCouvs.PlateformeProduit == 1037400003 && couvertures.DonneesCouvs.CodePaiementAbrege != 0)
            {
                noeudColonne.Add(new System.Xml.Linq.XElement("DureeEclipse_3", GestionListeValeur.ObtenirElement(couvertures.DonneesCouvs.DureeEclipse, 3)));
                noeudColonne.Add(new System.Xml.Linq.XElement("DureeEclipse_4", GestionListeValeur.ObtenirElement(couvertures.DonneesCouvs.DureeEclipse, 4)));
            }

            ObtenirNoeudAvenants(noeudColonne, couvertures);

            return noeudColonne;
        }

        /// <summary>
        /// Adds into xelem rather than returning a node, so a caller gets no Avenants element at
        /// all when no coverage qualifies.
        /// </summary>
        public void ObtenirNoeudAvenants(System.Xml.Linq.XElement xelem, ICouvertures couvertures)
        {
            var avenants = new System.Xml.Linq.XElement("Avenants");

            // The first Where tests only the plateforme, so it keeps every coverage or none;
            // values other than 1037400004 and 1037400005 give no avenants. A coverage qualifies
            // when it is in the COLLECTIVITE_FRAIS_MEDICAUX family, is not one of the two excluded
            // product codes, and has a positive CodeTypeProduit. GroupBy keeps groups in order of
            // first appearance, so codes 7, 9, 7 yield 7 then 9, one Avenant each.
            var codeTypesProduit = couvertures.DonneesCouvs.ListeCouvertures
                .Where(x => couvertures.DonneesCouvs.PlateformeProduit == 1037400004 || couvertures.DonneesCouvs.PlateformeProduit == 1037400005)
                .Where(x => x.DonneesCouvCourante.FamilleProtection == FamilleProtection.COLLECTIVITE_FRAIS_MEDICAUX
                     && x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.O5240_V1RDB.ToString()
                     && x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.O5241_V1RDB.ToString()
                     && x.DonneesCouvCourante.CodeTypeProduit > 0)
                     .GroupBy(y => y.DonneesCouvCourante.CodeTypeProduit).Select(x => x.First().DonneesCouvCourante.CodeTypeProduit);

            // The query is deferred, so Any and the foreach each run it over the list; both see
            // the same coverages because nothing changes the list in between.
            if (codeTypesProduit.Any())
            {
                foreach (var codeTypeProduit in codeTypesProduit)
                {
                    // Appended before being filled; later Adds on the same XElement still show in
                    // the tree because the parent holds the element itself.
                    var avenant = new System.Xml.Linq.XElement("Avenant");
                    avenants.Add(avenant);

                    avenant.SetAttributeValue("TypeAvenant", codeTypeProduit);

                    var cols = couvertures.DonneesCouvs.TableauColonne.ColonneElements;

                    // Per-type totals live in global columns named with the type code as a suffix,
                    // for example PrimeAnnuelleTotaleAvenant_7 for type 7.
                    var colonne = cols.Find(c => c.Id == string.Format("{0}_{1}", "PrimeAnnuelleTotaleAvenant", codeTypeProduit));
                    if (colonne != null)
                    {
                        if (colonne.Elements.Any(o => o != 0))
                        {
                            avenant.Add(new System.Xml.Linq.XElement("PrimeAnnuelleTotaleAvenant", GestionListeValeur.ObtenirElement(colonne)));
                        }
                    }

                    colonne = cols.Find(c => c.Id == string.Format("{0}_{1}", "PrimeMensuelleTotaleAvenant", codeTypeProduit));
                    if (colonne != null)
                    {
                        if (colonne.Elements.Any(o => o != 0))
                        {
                            avenant.Add(new System.Xml.Linq.XElement("PrimeMensuelleTotaleAvenant", GestionListeValeur.ObtenirElement(colonne)));
                        }
                    }

                    // For type codes 1037448610 and 1037448611, the global MontantRenteTotale is
                    // written without the existence or nonzero checks used above, so avenants of
                    // both types carry the same value.
                    if (codeTypeProduit == 1037448610 || codeTypeProduit == 1037448611)
                    {
                        var colRente = cols.Find(c => c.Id == "MontantRenteTotale");
                        avenant.Add(new System.Xml.Linq.XElement("MontantRenteTotale", GestionListeValeur.ObtenirElement(colRente)));
                    }
                }
                xelem.Add(avenants);
            }
        }

        /// <summary>
        /// Wraps the Assures list in a TotauxParAssure node, which is added even when there are no
        /// insured persons.
        /// </summary>
        System.Xml.Linq.XElement ObtenirNoeudTotauxParAssure(ICouvertures couvertures)
        {
            var totauxParAssure = new System.Xml.Linq.XElement("TotauxParAssure");
            totauxParAssure.Add(TotauxParAssureXElement(couvertures));
            return totauxParAssure;
        }

        /// <summary>
        /// Builds one Assure per entry of ListeIdAssures, passing the position rather than the id;
        /// a null list gives an empty Assures node.
        /// </summary>
        System.Xml.Linq.XElement TotauxParAssureXElement(ICouvertures couvertures)
        {
            var assures = new System.Xml.Linq.XElement("Assures");
            if (couvertures.DonneesCouvs.ListeIdAssures != null)
            {
                for (var i = 0; i < couvertures.DonneesCouvs.ListeIdAssures.Count(); i++)
                {

                    assures.Add(AssureXElement(couvertures, i));
                }
            }

            return assures;
        }

        /// <summary>
        /// Per-insured totals are matched by position: FindAll keeps table order, so the i-th
        /// PrimeAnnuelleTotaleAss and PrimeModaleTotaleAss columns belong to the i-th id. With ids
        /// 11 and 12, id 12 uses the second column of each kind. The table therefore needs at least
        /// as many columns of each kind as there are ids, each with a first element.
        /// </summary>
        System.Xml.Linq.XElement AssureXElement(ICouvertures couvertures, int identifiantAssure)
        {
            var assure = new System.Xml.Linq.XElement("Assure");
            assure.SetAttributeValue("AssureID", couvertures.DonneesCouvs.ListeIdAssures[identifiantAssure]);


            var primeAnnuelleTotaleAss = couvertures.DonneesCouvs.TableauColonne.ColonneElements.FindAll(c => c.Id == "PrimeAnnuelleTotaleAss");

            assure.Add(new System.Xml.Linq.XElement("PrimeAnnuelleTotaleAss", primeAnnuelleTotaleAss[identifiantAssure].Elements[0]));


            var primeModaleTotaleAss = couvertures.DonneesCouvs.TableauColonne.ColonneElements.FindAll(c => c.Id == "PrimeModaleTotaleAss");

            assure.Add(new System.Xml.Linq.XElement("PrimeModaleTotaleAss", primeModaleTotaleAss[identifiantAssure].Elements[0]));

            return assure;
        }
    }
}

/*
 * Declares the script and style bundles the web application serves. Each bundle maps a virtual
 * path such as ~/bundles/core to a list of files, which System.Web.Optimization joins into one
 * response and minifies when optimizations are enabled. There is a jQuery bundle, a vendor bundle
 * of libraries, a core bundle and a shared bundle, then one bundle per screen area, and a single
 * stylesheet bundle. A bundle is requested by its virtual path, so renaming a path breaks anything
 * that still renders it under the old name.
 */
using System.Web;
using System.Web.Optimization;

namespace FendeVan.Clients.Quanedor.Web
{
    public class BundleConfig
    {
        /// <summary>
        /// Must run at application start, before any page renders a bundle. Files in a bundle are
        /// served together, so a script that uses another script must come after it in its own
        /// bundle or sit in a bundle that loads earlier.
        /// </summary>
        public static void RegisterBundles(BundleCollection bundles)
        {            
            // jQuery has a bundle to itself so it can load ahead of the vendor bundle, whose
            // Bootstrap, validation, DataTables and inputmask plugins all extend jQuery. The
            // folder pins version 2.2.3.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
                        "~/public/lib/externe/jquery/2.2.3/jquery.min.js"));
            
            // Third-party and internal libraries. The French bootstrap-datepicker locale comes
            // after the datepicker script it adds to, and dataTables.fixedColumns comes after the
            // DataTables build it extends. Highcharts is also delivered here, so every page that
            // renders the vendor bundle downloads it.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/vendor").Include(
                        "~/public/lib/externe/bootstrap/3.3.6/js/bootstrap.js",
                        "~/public/lib/externe/modernizr/modernizr.js",
                        "~/public/lib/interne/fwd-bootstrap/3.3/js/fwd-bootstrap.js",
                        "~/public/lib/externe/json2/json2.js",
                        "~/public/lib/externe/eternicode-bootstrap-datepicker/1.7.0/js/bootstrap-datepicker.min.js",
                        "~/public/lib/externe/eternicode-bootstrap-datepicker/1.7.0/locales/bootstrap-datepicker.fr.js",
                        "~/public/lib/externe/respond/respond.min.js",
                        "~/public/lib/externe/jquery-validation/1.17.0/jquery.validate.min.js",
                        "~/public/lib/externe/datatables/1.10.10/js/jquery.dataTables.min.js",
                        "~/public/lib/externe/jquery-inputmask/3.0/js/jquery.inputmask.bundle.js",
                        "~/public/lib/externe/jquery-ext/dataTables.fixedColumns.min.js",
                        "~/public/lib/externe/hightCharts/4.2.1/highcharts.js"
                        ));
            
            // Application core. IPA.js and Hub.js come first, then the scripts under modules/core,
            // then the stickyNavigation and scrollUp modules.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/core").Include(
                        "~/public/app/IPA.js",
                        "~/public/app/Hub.js",
                        "~/public/app/modules/core/IPA-UI.js",
                        "~/public/app/modules/core/Microtransactions.js",
                        "~/public/app/modules/core/ipaCore.js",
                        "~/public/app/modules/core/resized.js",
                        "~/public/app/modules/stickyNavigation.js",
                        "~/public/app/modules/scrollUp.js"
                        ));

            // Modules shared across screens: modale, modaleEtapes, util and popover.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/commun").Include(
                        "~/public/app/modules/modale.js",
                        "~/public/app/modules/modaleEtapes.js",
                        "~/public/app/modules/util.js",
                        "~/public/app/modules/popover.js"
                        ));

            // Scripts for the page header: the comparer, renommer and sauvegarde modules, the
            // jquery.fileDownload plugin, and the shared header, tabs and representant views.
            // jquery.fileDownload is in this bundle rather than the vendor bundle, so only pages
            // that render entete receive it.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/entete").Include(
                        "~/public/app/modules/comparer.js",
                        "~/public/app/modules/renommer.js",
                        "~/public/app/modules/sauvegarde.js",
                        "~/public/lib/externe/jquery.fileDownload/jquery.fileDownload.js",
                        "~/public/app/views/shared/headerView.js",
                        "~/public/app/views/shared/tabsView.js",                        
                        "~/public/app/views/representant/representantView.js"
                        ));

            // Four client-related views. sommaireView.js is also in the produit, concept and depot
            // bundles, and clientView.js is also in concept, so a page that renders two of these
            // bundles loads those files twice.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/client").Include(
                        "~/public/app/views/client/clientView.js",
                        "~/public/app/views/sommaire/sommaireView.js",
                        "~/public/app/views/entreprise/entrepriseView.js",
                        "~/public/app/views/preneur/preneurView.js"
                        ));

            // A single-file bundle for the cotation view.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/cotation").Include(
                        "~/public/app/views/cotation/cotationView.js"));
                        
            // The produit view, together with renseignementProfessionnelView.js (which also has
            // its own single-file bundle below) and sommaireView.js.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/produit").Include(
                        "~/public/app/views/produit/produitView.js",
                        "~/public/app/views/renseignementProfessionnel/renseignementProfessionnelView.js",
                        "~/public/app/views/sommaire/sommaireView.js"
                        ));                       

            // The renseignementProfessionnel view alone, for pages that need it without the
            // produit bundle.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/renseignementsProfessionnels").Include(
                        "~/public/app/views/renseignementProfessionnel/renseignementProfessionnelView.js"));            

            // A single-file bundle for the statistiques view.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/statistiques").Include(
                        "~/public/app/views/statistiques/statistiquesView.js"
                        ));

            // A single-file bundle for the rapport view.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/rapport").Include(
                        "~/public/app/views/rapport/rapportView.js"));

            // The representant search view and its view model come first, then the general
            // recherche view.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/recherche").Include(
                        "~/public/app/views/recherche/rechercheRepresentantView.js",
                        "~/public/app/views/recherche/rechercheRepresentantViewModel.js",
                        "~/public/app/views/recherche/rechercheView.js"));

            // A single-file bundle for the resultat view.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/resultat").Include(
                        "~/public/app/views/resultat/resultatView.js"));

            // The concepts view, together with copies of clientView.js and sommaireView.js that
            // are also bundled elsewhere.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/concept").Include(
                        "~/public/app/views/client/clientView.js",
                        "~/public/app/views/concepts/conceptsView.js",
                        "~/public/app/views/sommaire/sommaireView.js"
                        ));

            // The depot view, its two modal scripts (depotSpecifiqueModal and
            // versementForfaitaireModal), and sommaireView.js.
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/depot").Include(
                        "~/public/app/views/depot/depotView.js",
                        "~/public/app/views/depot/depotSpecifiqueModal.js",
                        "~/public/app/views/depot/versementForfaitaireModal.js",
                        "~/public/app/views/sommaire/sommaireView.js"
                        ));

            // One stylesheet bundle for the whole site. Each file gets a CssRewriteUrlTransform,
            // which rewrites relative url() references so images and fonts still resolve once the
            // CSS is served from ~/Content/css instead of its own folder. fwd-bootstrap.css is the
            // only file that uses a different transform, CssRewriteUrlTransformFixed. Vendor
            // sheets come first, then the site's base, layout, view and partial sheets, and
            // ie-fixes.css comes last, so later rules win over earlier rules of equal specificity.
            BundleTable.Bundles.Add(new StyleBundle("~/Content/css").Include(
                        "~/public/lib/externe/bootstrap/3.3.6/css/bootstrap.min.css", new CssRewriteUrlTransform())
                        .Include("~/public/lib/externe/eternicode-bootstrap-datepicker/1.7.0/css/bootstrap-datepicker3.min.css", new CssRewriteUrlTransform())
                        .Include("~/public/lib/externe/datatables/1.10.10/css/jquery.dataTables.min.css", new CssRewriteUrlTransform())
                        .Include("~/public/lib/interne/fwd-bootstrap/3.3/css/fwd-bootstrap.css", new CssRewriteUrlTransformFixed())
                        .Include("~/public/css/main.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/base/reset.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/base/typography.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/helpers/utils.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/layout/grid.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/layout/layout.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/layout/header.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/layout/footer.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/layout/colonne-droite-fix.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/sommaire.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/produits.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/rensProf.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/cotations.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/rapport.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/representant.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/sauvegardePartial.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/apparierReferencePartial.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/resultats.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/recherche.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/reattribution.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/clients.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/depot.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/views/concepts.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/buttons.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/list.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/popoverProfil.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/popoverSurprime.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/spinner.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/dropdown.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/infobulles.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/inputs.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/label.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/links.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/modal.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/modalComparerIllustration.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/form.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/navigation.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/tab.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/icon.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/tableau.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/panel.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/notifications.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/partials/select.css", new CssRewriteUrlTransform())
                        .Include("~/public/css/base/ie-fixes.css", new CssRewriteUrlTransform())
                        );
        }
    }
}

// The results tab (bundle ~/bundles/resultat, Views/Resultat/Resultat.cshtml): the form marked
// data-tableau asks ResultatController.ChangerScenario for the scenario chosen, whose answer holds
// the table's html under Data.TableauResultat; it goes into the element named.
document.addEventListener("submit", function (evenement) {
    var formulaire = evenement.target;
    if (!formulaire.hasAttribute("data-tableau")) return;
    evenement.preventDefault();
    IPA.envoyer("GET", formulaire.action, IPA.encoder(formulaire), function (texte) {
        IPA.placer(formulaire.getAttribute("data-tableau"), JSON.parse(texte).Data.TableauResultat);
    });
});

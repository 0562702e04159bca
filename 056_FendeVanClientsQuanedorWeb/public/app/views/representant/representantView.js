// The business card (Views/Representant/_RepresentantPartial.cshtml, bundle ~/bundles/entete): a
// network chosen gets its financial centres and designations from RepresentantController.ModifierReseau,
// its default designation chosen; no network, no centres or designations.
document.addEventListener("change", function (evenement) {
    var reseau = evenement.target;
    if (reseau.name !== "CodeReseau" || !reseau.hasAttribute("data-url")) return;
    var remplir = function (nom, liste, choisi) {
        var select = reseau.form.elements[nom];
        select.innerHTML = "";
        Object.keys(liste || {}).forEach(function (id) { select.add(new Option(liste[id], id, false, id === String(choisi))); });
    };
    if (!reseau.value) {
        remplir("CentreFinancierDirectionRegionaleId");
        remplir("DesignationProfessionnelleId");
        return;
    }
    IPA.envoyer("GET", reseau.getAttribute("data-url"), "reseauId=" + encodeURIComponent(reseau.value), function (texte) {
        var reponse = JSON.parse(texte);
        remplir("CentreFinancierDirectionRegionaleId", reponse.CentresFinanciers);
        remplir("DesignationProfessionnelleId", reponse.DesignationsProfessionnelles, reponse.designationParDefaut);
    });
});

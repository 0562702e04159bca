// Field changes (bundle ~/bundles/core): a changed input of a fieldset carrying data-url (see
// Views/Shared/_ChampsModifiables.cshtml) is posted alone to that field-change action, as its
// FieldChangeInputModel (PolicyId, EntityId, FieldName, FieldValue, and the other members the
// action reads, held by the fieldset's data-valeurs), and the callbacks of the answer are replayed
// (Hub.js).
document.addEventListener("change", function (evenement) {
    var champ = evenement.target;
    var bloc = champ.closest && champ.closest("fieldset[data-url]");
    if (!bloc || !champ.name) return;
    var donnees = {
        PolicyId: document.body.getAttribute("data-policy-id") || "0",
        EntityId: bloc.getAttribute("data-entity-id") || "",
        FieldName: champ.name,
        FieldValue: champ.type === "checkbox" ? String(champ.checked) : champ.value,
        ConnectionId: "",
        OngletCourant: (document.getElementById("onglets") || document.body).getAttribute("data-onglet") || ""
    };
    var corps = Object.keys(donnees).map(function (cle) { return encodeURIComponent(cle) + "=" + encodeURIComponent(donnees[cle]); }).join("&");
    if (bloc.getAttribute("data-valeurs")) corps += "&" + bloc.getAttribute("data-valeurs");
    IPA.envoyer("POST", bloc.getAttribute("data-url"), corps, function (texte) { IPA.traiterJson(texte, null); });
});

// The page's plain behaviour (bundle ~/bundles/core): links and forms marked data-cible load the
// HTML their action returns into the element named; those marked data-json post (or get) and
// replay the callbacks of the JSON answer (IPA.hub.rejouer, Hub.js), putting its html into the
// element named, if any (its value, for an input; after its content, for a link marked data-ajout:
// the action answers the new row only); a refusal's message is shown in #MessageModal; a form's
// links marked data-adresse take the answer's members into their address (IPA.remplirLiens); a
// link or form marked data-retirer takes out the elements of that selector once its answer
// succeeded (IPA.retirer).
var IPA = window.IPA || {};

IPA.envoyer = function (methode, url, donnees, suite) {
    var requete = new XMLHttpRequest();
    if (methode === "GET" && donnees) {
        url += (url.indexOf("?") < 0 ? "?" : "&") + donnees;
        donnees = null;
    }
    requete.open(methode, url);
    requete.setRequestHeader("X-Requested-With", "XMLHttpRequest");
    if (donnees && typeof donnees === "string") {
        requete.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    }
    requete.onload = function () { suite(requete.responseText, requete); };
    requete.send(donnees);
};

IPA.encoder = function (formulaire) {
    var paires = [];
    Array.prototype.forEach.call(formulaire.elements, function (champ) {
        if (!champ.name || champ.disabled || ((champ.type === "checkbox" || champ.type === "radio") && !champ.checked)) return;
        paires.push(encodeURIComponent(champ.name) + "=" + encodeURIComponent(champ.value));
    });
    if (formulaire.hasAttribute("data-ouvertes")) IPA.ouvertes().forEach(function (illustration, i) {
        paires.push("listeInfoPolicesOuverte[" + i + "].id=" + encodeURIComponent(illustration.id), "listeInfoPolicesOuverte[" + i + "].nom=" + encodeURIComponent(illustration.nom));
    });
    return paires.join("&");
};

// The open illustrations ({ id, nom }, IllustrationSessionStorageViewModel), kept in the tab's
// session storage: each page of an illustration adds its own, a link marked data-fermer (closing
// without saving) takes it out, and a form marked data-ouvertes posts them (AfficherComparer).
IPA.ouvertes = function (liste) {
    if (liste) sessionStorage.setItem("illustrationsOuvertes", JSON.stringify(liste));
    return JSON.parse(sessionStorage.getItem("illustrationsOuvertes") || "[]");
};

document.addEventListener("DOMContentLoaded", function () {
    var id = document.body.getAttribute("data-policy-id"), nom = document.querySelector("#onglets span");
    if (!id || id === "0") return;
    IPA.ouvertes(IPA.ouvertes().filter(function (o) { return o.id !== id; }).concat([{ id: id, nom: nom ? nom.textContent : id }]));
});

document.addEventListener("click", function (evenement) {
    var lien = evenement.target.closest && evenement.target.closest("a[data-fermer]");
    if (lien) IPA.ouvertes(IPA.ouvertes().filter(function (o) { return o.id !== lien.getAttribute("data-fermer"); }));
});

IPA.placer = function (cible, html, ajout) {
    var element = cible && document.querySelector(cible);
    if (element && element.tagName === "INPUT" && typeof html === "string") element.value = html;
    else if (element && ajout && typeof html === "string") element.insertAdjacentHTML("beforeend", html);
    else if (element && typeof html === "string") element.innerHTML = html;
};

// The JSON answers carry their callbacks under callbacks, Callbacks, notifications, Notifications,
// ListeCallback or DataList (see the controllers and their workflows), and their html under
// content, html, vueModel or Data (a field's new value under nouvelleValeur); a refusal
// (success false: the controllers' and IPAHandleErrorAttribute's) its message. Returns the answer.
IPA.traiterJson = function (texte, cible, ajout) {
    var reponse;
    try { reponse = JSON.parse(texte); } catch (e) { IPA.placer(cible, texte); return; }
    if (reponse && reponse.Data && reponse.Data.html !== undefined) reponse = reponse.Data;
    if (reponse.success === false && reponse.message) document.getElementById("MessageModal").textContent = reponse.message;
    IPA.placer(cible, reponse.content || reponse.html || reponse.vueModel || reponse.nouvelleValeur, ajout);
    IPA.hub.rejouer(reponse.callbacks || reponse.Callbacks || reponse.notifications || reponse.Notifications || reponse.ListeCallback || reponse.DataList || []);
    return reponse;
};

// The links of a form marked data-adresse (e.g. "...?guid={GuidFichierXml}", "{fileUri}") get that
// address with the members of the form's JSON answer in its braces, and are shown once they have
// them all. Returns the answer.
IPA.remplirLiens = function (formulaire, reponse) {
    Array.prototype.forEach.call(formulaire.querySelectorAll("a[data-adresse]"), function (lien) {
        var adresse = lien.getAttribute("data-adresse").replace(/\{(\w+)\}/g, function (tout, nom) { return reponse && reponse[nom] ? reponse[nom] : tout; });
        lien.hidden = /\{\w+\}/.test(adresse);
        if (!lien.hidden) lien.href = adresse;
    });
    return reponse;
};

// The elements a deletion took out (data-retirer of its link or form: a selector, braces holding
// members of the answer, e.g. {idFondSupprime}), once its answer says it succeeded.
IPA.retirer = function (source, reponse) {
    var selecteur = source.getAttribute("data-retirer");
    if (!selecteur || !reponse || !(reponse.success || reponse.Resultat)) return;
    Array.prototype.forEach.call(document.querySelectorAll(selecteur.replace(/\{(\w+)\}/g, function (tout, nom) { return reponse[nom]; })), function (element) { element.parentNode.removeChild(element); });
};

document.addEventListener("click", function (evenement) {
    var lien = evenement.target.closest && evenement.target.closest("a[data-cible], a[data-json], a[data-modale]");
    if (!lien) return;
    evenement.preventDefault();
    IPA.envoyer("GET", lien.href, null, function (texte) {
        if (lien.hasAttribute("data-json")) IPA.retirer(lien, IPA.traiterJson(texte, lien.getAttribute("data-json"), lien.hasAttribute("data-ajout")));
        else IPA.placer(lien.getAttribute("data-cible") || "#MessageModal", texte);
    });
});

document.addEventListener("submit", function (evenement) {
    var formulaire = evenement.target;
    if (!formulaire.hasAttribute("data-cible") && !formulaire.hasAttribute("data-json")) return;
    evenement.preventDefault();
    var bouton = document.activeElement && document.activeElement.form === formulaire ? document.activeElement : null;
    var url = (bouton && bouton.getAttribute("formaction")) || formulaire.action;
    var methode = ((bouton && bouton.getAttribute("formmethod")) || formulaire.method || "GET").toUpperCase();
    IPA.envoyer(methode, url, IPA.encoder(formulaire), function (texte) {
        if (formulaire.hasAttribute("data-json")) IPA.retirer(formulaire, IPA.remplirLiens(formulaire, IPA.traiterJson(texte, formulaire.getAttribute("data-json"))));
        else IPA.placer(formulaire.getAttribute("data-cible"), texte);
    });
});

window.IPA = IPA;

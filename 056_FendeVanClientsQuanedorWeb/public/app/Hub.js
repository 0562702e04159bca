// Replays the callbacks a field change returns (bundle ~/bundles/core). On the server, the
// notification handlers call the hub's clients (DummySignalR), which records each call as
// { Nom, Arguments }; here each one is applied to the page, by its name.
var IPA = window.IPA || {};

IPA.hub = {
    client: {},

    rejouer: function (callbacks) {
        (callbacks || []).forEach(function (callback) {
            var nom = callback.Nom || callback.nom;
            var arguments_ = callback.Arguments || callback.arguments || [];
            var methode = IPA.hub.client[nom] || IPA.hub.parDefaut(nom);
            if (methode) methode.apply(null, arguments_);
            else if (window.console) console.log("callback " + nom, arguments_);
        });
    },

    // The calls named after what they do: SetFieldValueFor<Entity>([id,] field, value),
    // Remplacer/Refresh/Rafraichir<Section>([id,] html, ...), Enable/Disable<Button>(...).
    parDefaut: function (nom) {
        if (/^SetField/.test(nom)) return IPA.hub.affecterChamp;
        if (/^(Remplacer|Refresh|Rafraichir|Actualiser|MettreAJour)/.test(nom)) {
            return function () { IPA.hub.remplacer(nom.replace(/^(Remplacer|Refresh|Rafraichir|Actualiser|MettreAJour)/, ""), arguments); };
        }
        var bouton = /^(Enable|Disable)(.*)$/.exec(nom);
        if (bouton) {
            return function () {
                var element = document.getElementById(bouton[2]);
                if (element) element.disabled = bouton[1] === "Disable" && arguments[0] !== false;
            };
        }
        return null;
    },

    affecterChamp: function () {
        var valeur = arguments[arguments.length - 1];
        var champ = arguments[arguments.length - 2];
        var portee = arguments.length > 2 ? document.querySelector('[data-entity-id="' + arguments[0] + '"]') : document;
        Array.prototype.forEach.call((portee || document).querySelectorAll('[name="' + champ + '"]'), function (element) {
            if (element.type === "checkbox") element.checked = valeur === true || valeur === "true";
            else element.value = valeur === null || valeur === undefined ? "" : valeur;
        });
    },

    // The html argument (the first string starting with "<") goes into the element whose id is
    // the section's name (its content), or in place of the entity given by the argument before it.
    remplacer: function (section, args) {
        var index = Array.prototype.findIndex.call(args, function (a) { return typeof a === "string" && a.trim().charAt(0) === "<"; });
        var element = index > 0 ? document.querySelector('[data-entity-id="' + args[index - 1] + '"]') : document.getElementById(section);
        // The summary's pushes (RefreshSommaire, …Prime, …Detail), rendered outside the page's
        // request, have no element of their own: the summary beside the page is asked again.
        // Asked once for all the pushes of one answer.
        if (index < 0 || (!element && /^Sommaire/.test(section))) {
            var sommaire = document.getElementById("sommaire");
            if (sommaire && /Sommaire/.test(section) && !IPA.hub.sommaireDemande) {
                IPA.hub.sommaireDemande = true;
                setTimeout(function () {
                    IPA.envoyer("GET", sommaire.getAttribute("data-url"), null, function (html) { sommaire.innerHTML = html; IPA.hub.sommaireDemande = false; });
                }, 0);
            }
            return;
        }
        if (element && index > 0) element.outerHTML = args[index];
        else if (element) element.innerHTML = args[index];
    }
};

IPA.hub.client.RedirectToUrl = function (url) { window.location.href = url || window.location.href; };
IPA.hub.client.RetirerMessageSommaire = function (id) { IPA.hub.retirer('[id="' + id + '"]'); };
IPA.hub.client.RetirerMessageSommaireDebutePar = function (debut) { IPA.hub.retirer('[id^="' + debut + '"]'); };
IPA.hub.client.RetirerMessageSommaireContenant = function (partie) { IPA.hub.retirer('[id*="' + partie + '"]'); };
IPA.hub.client.AfficherMessageSommaire = function (id, html) {
    IPA.hub.client.RetirerMessageSommaire(id);
    var messages = document.getElementById("MessagesSommaire");
    if (messages) messages.insertAdjacentHTML("beforeend", '<div id="' + id + '">' + html + "</div>");
};
IPA.hub.client.AfficherMessageModal = function (html) { IPA.placer("#MessageModal", html); };
// The Produit tab's pushes that name what they replace after its html: a guarantee by its product
// code (AjouterGarantieBC), the options of a coverage (OptionsHelper).
IPA.hub.client.AjouterGarantie = function (html, code) { IPA.hub.remplacer("", [code, html]); };
IPA.hub.client.AfficherOptions = function (id, html) { IPA.placer('[data-options="' + id + '"]', html); };
IPA.hub.client.SupprimerOptions = function (id) { IPA.placer('[data-options="' + id + '"]', ""); };
// A guarantee's coverage removed (SupprimerGarantieBC: its id, and whether the guarantee itself went
// with it): its box unticked, or the guarantee's and all its lines'.
IPA.hub.client.DecocherGarantie = function (id, racine) {
    var bloc = document.querySelector('.garantie fieldset[data-entity-id="' + id + '"]');
    if (bloc && racine) bloc = bloc.closest(".garantie");
    if (bloc) Array.prototype.forEach.call(bloc.querySelectorAll("[name=Selected]"), function (champ) { champ.checked = false; });
};
// A rider chosen (AvenantWorkflow: its product code, its detail's value, its coverage) or removed
// (its product code): its box, its detail, and the coverage its next changes name (ProtectionId).
IPA.hub.client.CocherAvenant = function (code, valeur, protectionId) {
    var bloc = document.querySelector('fieldset.avenant[data-valeurs$="ProductCode=' + code + '"]');
    if (!bloc) return;
    bloc.setAttribute("data-entity-id", protectionId || "");
    bloc.setAttribute("data-valeurs", "ProtectionId=" + (protectionId || "") + "&ProductCode=" + code);
    var detail = bloc.querySelector("[name=PeriodeProlongation], [name=ProduitSupplementaire], [name=Amount]");
    bloc.querySelector("[name=selectionne]").checked = !!protectionId;
    if (detail && protectionId && valeur !== null) detail.value = valeur;
};
IPA.hub.client.DecocherAvenant = function (code) { IPA.hub.client.CocherAvenant(code); };
// The participation's option (OptionParticipationNotificationHandler): its fields again with the
// supplement's (their html), or without them; the abbreviated payment: disabled or not, its code
// (by name), the specified payment's type and duration.
IPA.hub.client.AfficherSupplementAssurance = function (html) { IPA.placer("#SectionParticipation", html); };
IPA.hub.client.SupprimerSupplementAssurance = function () { IPA.placer("#SupplementAssurance", ""); };
IPA.hub.client.AssignerVisibilitePaiementAbrege = function (desactive, code, specifieVisible, type, duree) {
    var choix = document.querySelector("#SectionParticipation [name=CodePaiementAbrege]");
    if (choix) choix.disabled = desactive;
    IPA.hub.affecterChamp("CodePaiementAbrege", code);
    IPA.hub.affecterChamp("TypeDureePaiementAbrege", type);
    IPA.hub.affecterChamp("DureePaiementAbrege", duree);
};
// The final return rate is of use while the initial rate's period is shorter than the projection's
// (DureeRendementInitialFieldChangedNotificationHandler: true when they are equal; DepotController's
// RendementFinalActif).
IPA.hub.client.GererDisponibiliteTauxRendementFinal = function (egales) {
    Array.prototype.forEach.call(document.querySelectorAll("[name=TauxRendementFinal]"), function (champ) { champ.disabled = egales; });
    IPA.hub.affecterChamp("RendementFinalActif", !egales);
};
// A coverage's insureds (rows .assure, "coverage-insured"): the row of an insured added, by "Ajouter
// assuré" or the joint type (AjouterAssureCoverageFieldChangedNotificationHandler: { id, html }),
// after the coverage's rows; an insured removed (SupprimerAssure…: the coverage, the insured); the
// single type's (CoverageLivesType…: { coverageId, insuredId }) keeps its one insured. The add and
// remove links shown as the coverage takes or may lose an insured (its id, then both flags).
IPA.hub.client.SetCoverageTypeToJoint = function (data) {
    var assures = document.querySelectorAll('.protection[data-entity-id="' + data.id + '"] .assure');
    if (assures.length) assures[assures.length - 1].insertAdjacentHTML("afterend", data.html);
};
IPA.hub.client.DeleteInsured = function (id, assureId) { IPA.hub.retirer('.assure[data-entity-id="' + id + "-" + assureId + '"]', document); };
IPA.hub.client.SetCoverageTypeToSingle = function (data) {
    IPA.hub.retirer('.protection[data-entity-id="' + data.coverageId + '"] .assure:not([data-entity-id="' + data.coverageId + "-" + data.insuredId + '"])', document);
};
IPA.hub.client.HandleAddInsuredButton = function (id, peutAjouter, peutRetirer) {
    var protection = document.querySelector('.protection[data-entity-id="' + id + '"]');
    Array.prototype.forEach.call(protection ? protection.querySelectorAll("a[href*=AjouterAssure], a[href*=SupprimerAssure]") : [], function (lien) {
        lien.hidden = !(/AjouterAssure/.test(lien.href) ? peutAjouter : peutRetirer);
    });
};

IPA.hub.retirer = function (selecteur, portee) {
    var messages = portee || document.getElementById("MessagesSommaire") || document;
    Array.prototype.forEach.call(messages.querySelectorAll(selecteur), function (element) { element.parentNode.removeChild(element); });
};

window.IPA = IPA;

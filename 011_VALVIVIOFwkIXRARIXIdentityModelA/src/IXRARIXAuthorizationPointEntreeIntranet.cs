/*
 * Decides whether an internal caller may reach the entry points named in a request header. The
 * public check turns the header into entry-point entities, takes the user code from the identity
 * name and takes group ids from group claims. It then runs validations in order: non-empty input,
 * required fields, repository lookups whose sizes must match the distinct requested values,
 * existence of every entry point, and at least one group. Only after all of these pass does it ask
 * the repository which entry points the groups may use, and it succeeds when every requested one
 * comes back. The rule methods share a message list and a validity flag that they can only clear,
 * and a single-entry variant also returns an access mode code.
 */
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEIntranet;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;
using PointEntree = VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader.PointEntree;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Claims;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{
    internal partial class IXRARIXAuthorizationPointEntreeIntranet
    {
        /// <summary>
        /// Repository behind every lookup in this class; the constructor creates it, so each
        /// instance holds its own.
        /// </summary>
        private IXRARIXRepository mSecurityRepository;

        private IXRARIXRepository SecurityRepository
        {
            get
            {
                return mSecurityRepository;
            }
        }

        public IXRARIXAuthorizationPointEntreeIntranet()
        {
            mSecurityRepository = null;
            // The null assignment above is replaced at once, so only this new repository is ever
            // used.
            mSecurityRepository = new IXRARIXRepository();
        }

        /// <summary>
        /// Autoriser accès dossiers utilisateur interne
        /// </summary>
        /// <param name="nomPhysiqueApplication">Nom physique d'application</param>
        /// <param name="targetRessource">ressource cible</param>
        /// <param name="callerIdentity">Identité de l'usager</param>
        /// <param name="pteHeader">Point d'entrées du header</param>
        /// <returns>Vraie si l'accès aux dossiers est autorisé</returns>
        public bool AutoriserAccesDossiersUtilisateurInterne(string nomPhysiqueApplication, string targetRessource, ClaimsIdentity callerIdentity, PointEntreeCollection pteHeader)
        {
            // isSuccess starts false, so every path that does not reach the success branch reports
            // a refusal.
            bool isSuccess = false;
            string codeUsager = string.Empty;
            List<PointEntreeSystemeEntity> pointsEntree = null;
            List<int> groupesUtilisateur = null;
            List<MessageEntity> messages = null;
            List<PointEntreAutoriseEntity> pointsEntreeAutorise = null;

            try
            {
                // messages is local and is not returned: the message ids collected here only reach
                // the log.
                messages = new List<MessageEntity>();

                // Fills codeUsager, pointsEntree and groupesUtilisateur from the header and the
                // identity; a null identity, or a system id or group claim that is not an integer,
                // throws here and ends in the catch below.
                AssemblerParamEntreeAutorisationAccesDossierUtilsInterne(pteHeader, callerIdentity, ref codeUsager, ref pointsEntree, ref groupesUtilisateur);

                // Validation stops at the first failing stage, so the repository is asked for
                // authorized entry points only when the request is complete and consistent.
                if (!AppliquerValidations(targetRessource, codeUsager, pointsEntree, groupesUtilisateur, messages))
                {
                    Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Messages d'erreurs : {0}", string.Join(",", messages.Select(msg => msg.IdMessage).ToArray()));
                    isSuccess = false;
                }
                else
                {
                    // The authorization lookup runs once with the full list, not once per entry
                    // point.
                    pointsEntreeAutorise = SecurityRepository.GetPointEntreeAutorise(pointsEntree, groupesUtilisateur);

                    // Success needs one authorized row per requested entry point. With three
                    // requested and two returned, 3 != 2, so IXRARIX0504C is logged and the result
                    // is false; a null reply also refuses.
                    if (pointsEntreeAutorise != null && pointsEntree.Count == pointsEntreeAutorise.Count)
                    {
                        Tracing.Information(MethodBase.GetCurrentMethod().Name, "IXRARIX0234I : Tous les points d'entrées demandés sont autorisés.");
                        messages.Add(new MessageEntity("IXRARIX0234I"));
                        isSuccess = true;
                    }
                    else
                    {
                        Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "IXRARIX0504C : Certains points d'entrées demandés ne sont pas autorisés.");
                        messages.Add(new MessageEntity("IXRARIX0504C"));
                        isSuccess = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged with the method name and rethrown with throw;,
                // which keeps the original stack trace, so they never turn into a false result.
                Tracing.Exception(MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            return isSuccess;
        }

        #region AutoriserAccesPointEntreeIntranet

        /// <summary>
        /// Autoriser l'accès d'un Point d'entrées de l'intranet
        /// </summary>
        /// <param name="pointsEntree">Point d'entrées</param>
        /// <param name="listeGroupeUtils">Liste de l'identifiant des groupes d'utilisateurs</param>
        /// <param name="indAutorise">Indicateur d'autorisation</param>
        /// <param name="codeModeAcces">Code du mode d'accès</param>
        internal void AutoriserAccesPointEntreeIntranet(PointEntreeSystemeEntity pointsEntree, List<int> listeGroupeUtils,
                                                            ref bool indAutorise, ref string codeModeAcces)
        {
            List<PointEntreAutoriseEntity> listePointEntreAutoriseEntity = null;
            List<PointEntreeSystemeEntity> listePointEntreeSystemeEntity = new System.Collections.Generic.List<
                                                                                PointEntreeSystemeEntity>();

            // The single entry point is wrapped in a one-item list so it can use the same
            // list-based repository calls as the bulk check.
            listePointEntreeSystemeEntity.Add(pointsEntree);

            listePointEntreAutoriseEntity = SecurityRepository.GetPointEntreeAutorise(listePointEntreeSystemeEntity, listeGroupeUtils);

            // Authorized only when exactly one row comes back; zero rows, null or more than one
            // row fall to the else branch, where indAutorise and codeModeAcces keep the values the
            // caller passed in.
            if (listePointEntreAutoriseEntity != null && listePointEntreAutoriseEntity.Count == 1)
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Le point d'entrée est autorisé.");

                indAutorise = true;

                // The access mode is looked up only after authorization, with the same one-item
                // list and groups.
                codeModeAcces = SecurityRepository.GetCodeModeAccesPermissif(listePointEntreeSystemeEntity, listeGroupeUtils);
            }
            else
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Le point d'entrée n'est pas autorisé.");
            }
        }

        #endregion

        /// <summary>
        /// Appliquer les validations
        /// </summary>
        /// <param name="targetRessource">Ressource cible</param>
        /// <param name="codeUsager">Code de l'usager</param>
        /// <param name="pointsEntree">Liste des points d'entrée</param>
        /// <param name="groupesUtilisateur">Liste des groupes de l'utilisateur</param>
        /// <param name="messages">Liste des messages</param>
        /// <returns>Vrai si les validations sont réussies</returns>
        private bool AppliquerValidations(string targetRessource, string codeUsager, List<PointEntreeSystemeEntity> pointsEntree, List<int> groupesUtilisateur, List<MessageEntity> messages)
        {
            // A null or empty entry list fails before any rule runs and adds no message, so the
            // caller logs an empty message list.
            if (pointsEntree == null || pointsEntree.Count == 0)
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Aucun point d'entrée.");
                return false;
            }

            // Required-field rules run before any repository call, so a failure here keeps the
            // later stages from querying with empty keys or resources.
            if (!AppliquerValidationsUnitairesAutorisationAccesDossierUtilsInterne(codeUsager, targetRessource, pointsEntree, messages))
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Les validations unitaires ont échouées. Message(s) d'erreur(s) : {0}",
                                               string.Join(",", messages.Select(msg => msg.IdMessage).ToArray()));
                return false;
            }

            // Consistency stage: the repository must know the target resource and must find as
            // many groups, system keys, system ids and type codes as were requested.
            if (!AppliquerValidationsTraitementAutorisationAccesDossierUtilsInterne(targetRessource, groupesUtilisateur, pointsEntree, messages))
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Les validations de traitement ont échouées. Message(s) d'erreur(s) : {0}",
                                                            string.Join(",", messages.Select(msg => msg.IdMessage).ToArray()));
                return false;
            }

            // Checks that each requested entry point exists; this runs only after the lookups
            // above succeeded.
            if (!AppliquerValidationsPresenceDossier(pointsEntree, messages))
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Les validations de présence de dossier ont échouées. Message(s) d'erreur(s) : {0}",
                                                            string.Join(",", messages.Select(msg => msg.IdMessage).ToArray()));
                return false;
            }

            // The assembler always creates this list, so on that path only Count is tested; a
            // caller with no group claims fails here.
            if (groupesUtilisateur.Count == 0)
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Aucun groupe d'utilisateur n'a été trouvé.");
                return false;
            }

            return true;
        }

        #region AppliquerValidationsAccesPTE

        /// <summary>
        /// Appliquer les validations accès PTE
        /// </summary>
        /// <param name="targetRessource">Ressource cible</param>
        /// <param name="codeUsager">Code de l'usager</param>
        /// <param name="pointsEntree">Liste des points d'entrée</param>
        /// <param name="groupesUtilisateur">Liste des groupes de l'utilisateur</param>
        /// <param name="messages">Liste des messages</param>
        /// <returns>Booléen</returns>
        private bool AppliquerValidationsAccesPTE(string targetRessource, string codeUsager, List<PointEntreeSystemeEntity> pointsEntree, List<int> groupesUtilisateur,
                                                                                                                                              List<MessageEntity> messages)
        {
            // Same stages as AppliquerValidations minus the empty-list check and the
            // required-field rules, so pointsEntree must be non-null here or the loop in the
            // consistency stage throws.
            if (!AppliquerValidationsTraitementAutorisationAccesDossierUtilsInterne(targetRessource, groupesUtilisateur, pointsEntree, messages))
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Les validations de traitement ont échouées. Message(s) d'erreur(s) : {0}",
                                                                string.Join(",", messages.Select(msg => msg.IdMessage).ToArray()));
                return false;
            }

            if (!AppliquerValidationsPresenceDossier(pointsEntree, messages))
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Les validations de présence de dossier ont échouées. Message(s) d'erreur(s) : {0}",
                                                            string.Join(",", messages.Select(msg => msg.IdMessage).ToArray()));
                return false;
            }

            if (groupesUtilisateur.Count == 0)
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Aucun groupe d'utilisateur n'a été trouvé.");
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Appliquer les validations unitaires autorisation accès dossier utilisateur interne
        /// </summary>
        /// <param name="codeUsager">Code de l'usager</param>
        /// <param name="targetRessource">Ressource cible</param>
        /// <param name="pointsEntree">Liste des points d'entrée</param>
        /// <param name="messages">Liste des messages</param>
        /// <returns>Vrai si les validations sont réussies</returns>
        private static bool AppliquerValidationsUnitairesAutorisationAccesDossierUtilsInterne(string codeUsager, string targetRessource,
                                                                                                             List<PointEntreeSystemeEntity> pointsEntree, List<MessageEntity> messages)
        {
            // valide starts true and each rule can only clear it, so every rule runs and each
            // missing field adds its own message, even after an earlier failure.
            bool valide = true;
            PointEntreeSystemeEntity pe = null;

            Regle0252C(codeUsager, messages, ref valide); //Code de l'usager obligatoire

            Regle0494C(targetRessource, messages, ref valide); //ressource cible obligatoire

            // A null or empty list fails without adding any message.
            if (pointsEntree == null || pointsEntree.Count == 0)
                valide = false;

            // Guarded separately so a null list skips the loop instead of throwing.
            if (pointsEntree != null)
                foreach (var pointEntree in pointsEntree)
                {
                    pe = pointEntree;
                    // Each entry point is checked separately, so two entries missing a key add
                    // IXRARIX0495C twice.
                    Regle0495C(pe.CleSysteme, messages, ref valide); //Cle systeme obligatoire

                    Regle0063C(pe.CodeTypePointEntree, messages, ref valide);//Code Type Point d'entrée obligatoire
                }

            return valide;
        }

        /// <summary>
        /// Appliquer les validations unitaires traitement autorisation
        /// </summary>
        /// <param name="targetRessource">Ressource cible</param>
        /// <param name="listeIdGroupe">liste Id Groupe</param>
        /// <param name="pointsEntree">Liste des points d'entrée</param>
        /// <param name="messages">Liste des messages</param>
        /// <returns>Vrai si les validations sont réussies</returns>
        private bool AppliquerValidationsTraitementAutorisationAccesDossierUtilsInterne(string targetRessource, List<int> listeIdGroupe,
            List<PointEntreeSystemeEntity> pointsEntree, List<MessageEntity> messages)
        {
            bool valide = true;
            EntitesValidationEntity entitesValidationEntity = null;
            // Distinct values are collected per kind so each count can be compared with what the
            // repository resolves; entries (A,1,T) and (A,2,T) give [A], [1,2] and [T].
            List<string> listeCleSysteme = new List<string>();
            List<int> listeIdSysteme = new List<int>();
            List<string> listeCodeTypePTE = new List<string>();

            foreach (PointEntreeSystemeEntity pe in pointsEntree)
            {
                if (!listeCleSysteme.Contains(pe.CleSysteme))
                    listeCleSysteme.Add(pe.CleSysteme);

                if (!listeIdSysteme.Contains(pe.IdSysteme))
                    listeIdSysteme.Add(pe.IdSysteme);

                if (!listeCodeTypePTE.Contains(pe.CodeTypePointEntree))
                    listeCodeTypePTE.Add(pe.CodeTypePointEntree);
            }

            // One repository call resolves all five inputs together; the rules below compare sizes
            // only, not contents.
            entitesValidationEntity = SecurityRepository.GetEntitesValidationAutorisationPTEInterne(targetRessource, listeIdGroupe, listeCleSysteme, listeIdSysteme, listeCodeTypePTE);

            // The resource rule only needs a non-empty result, because a single target resource is
            // requested rather than a list.
            Regle0496C(entitesValidationEntity.ListeIdRessource, messages, ref valide);

            // The group ids are compared as read from the claims, with duplicates kept, while the
            // three lists built above hold distinct values.
            Regle0196C(listeIdGroupe, entitesValidationEntity.ListeIdGroupe, messages, ref valide);

            // Distinct system keys are matched against the entry-point ids found: two keys need
            // two ids.
            Regle0498C(listeCleSysteme, entitesValidationEntity.ListeIdPTESysteme, messages, ref valide);

            Regle0029C(listeIdSysteme, entitesValidationEntity.ListeIdSysteme, messages, ref valide);

            Regle0034C(listeCodeTypePTE, entitesValidationEntity.ListeCodeTypePTE, messages, ref valide);

            return valide;
        }

        /// <summary>
        /// Appliquer les validations présence dossier
        /// </summary>
        /// <param name="pointsEntree">Liste des point d'entrée</param>
        /// <param name="messages">Liste des messages</param>
        /// <returns>Vrai si les validations sont réussies</returns>
        private bool AppliquerValidationsPresenceDossier(List<PointEntreeSystemeEntity> pointsEntree, List<MessageEntity> messages)
        {
            bool valide = true;
            // Asks the repository which of the requested entry points exist; Regle0406C then
            // compares only the counts.
            var listePEExistant = SecurityRepository.GetPTESystemeExistant(pointsEntree);

            Regle0406C(pointsEntree, listePEExistant, messages, ref valide);

            return valide;
        }

        /// <summary>
        /// Assemble paramètre entrée autorisation accès dossier utils interne
        /// </summary>
        /// <param name="listePointEntreeHeader">Liste des points d'entré</param>
        /// <param name="callerIdentity">Identité de l'usager</param>
        /// <param name="codeUsager">Code de l'usager</param>
        /// <param name="pointsEntree">Liste des points d'entrée</param>
        /// <param name="groupesUtilisateur">Liste des codes de groupe d'utilisateurs</param>
        private static void AssemblerParamEntreeAutorisationAccesDossierUtilsInterne(PointEntreeCollection listePointEntreeHeader,
            System.Security.Claims.ClaimsIdentity callerIdentity, ref string codeUsager,
            ref List<PointEntreeSystemeEntity> pointsEntree, ref List<int> groupesUtilisateur)
        {
            PointEntree pointEntree = null;
            PointEntreeSystemeEntity pointEntreeSystemeEntity = null;
            System.Collections.Generic.IEnumerable<System.Security.Claims.Claim> result2 = null;
            System.Security.Claims.Claim claim2 = null;

            // The user code is the identity's Name; a null or empty name later fails rule 0252C,
            // and a null identity throws NullReferenceException here.
            codeUsager = callerIdentity.Name;

            // The entry list is always created, so a null header yields an empty list, which
            // AppliquerValidations then rejects.
            pointsEntree = new List<PointEntreeSystemeEntity>();

            if (listePointEntreeHeader != null)
            {
                foreach (PointEntree itemPointEntree in listePointEntreeHeader)
                {
                    pointEntree = itemPointEntree;
                    pointEntreeSystemeEntity = new PointEntreeSystemeEntity();
                    pointEntreeSystemeEntity.CleSysteme = pointEntree.CleSysteme;
                    // The system id is parsed with the invariant culture; a value that is not an
                    // integer throws instead of being skipped.
                    pointEntreeSystemeEntity.IdSysteme = Convert.ToInt32(pointEntree.IdSysteme, System.Globalization.CultureInfo.InvariantCulture);
                    pointEntreeSystemeEntity.CodeTypePointEntree = pointEntree.TypePointEntree;
                    pointsEntree.Add(pointEntreeSystemeEntity);
                }
            }

            groupesUtilisateur = new List<int>();

            // The claim type must match exactly, using an ordinal, case-sensitive comparison;
            // claims of any other type are ignored.
            result2 = callerIdentity.Claims.Where((System.Security.Claims.Claim x) => string.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/GroupeUtilisateur", StringComparison.Ordinal) == 0);


            if (result2 != null && result2.Count() > 0)
            {
                foreach (System.Security.Claims.Claim itemClaimResult2 in result2)
                {
                    claim2 = itemClaimResult2;
                    // Each matching claim value is parsed as an integer; a non-numeric value
                    // throws FormatException, and repeated values are added again.
                    groupesUtilisateur.Add(Convert.ToInt32(claim2.Value, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Code de l'usager obligatoire
        /// </summary>
        private static void Regle0252C(string codeUsager, List<MessageEntity> messages, ref bool valide)
        {
            // Null or empty counts as missing; a code made only of spaces passes this rule.
            if (string.IsNullOrEmpty(codeUsager))
            {
                messages.Add(new MessageEntity("IXRARIX0252C"));
                valide = false;
            }
        }

        /// <summary>
        /// Ressource cible obligatoire
        /// </summary>
        private static void Regle0494C(string targetRessource, List<MessageEntity> messages, ref bool valide)
        {
            // A resource made only of spaces passes here and is left to the repository lookup in
            // rule 0496C.
            if (string.IsNullOrEmpty(targetRessource))
            {
                valide = false;
                messages.Add(new MessageEntity("IXRARIX0494C"));
            }
        }

        /// <summary>
        /// Clé système obligatoire
        /// </summary>
        private static void Regle0495C(string cleSysteme, List<MessageEntity> messages, ref bool valide)
        {
            // Called once per entry point, so the message can appear several times in one run.
            if (string.IsNullOrEmpty(cleSysteme))
            {
                messages.Add(new MessageEntity("IXRARIX0495C"));
                valide = false;
            }
        }

        /// <summary>
        /// Code type point d'entrée obligatoire
        /// </summary>
        private static void Regle0063C(string codeTypePointEntree, List<MessageEntity> messages, ref bool valide)
        {
            if (string.IsNullOrEmpty(codeTypePointEntree))
            {
                messages.Add(new MessageEntity("IXRARIX0063C"));
                valide = false;
            }
        }

        /// <summary>
        /// La ressource cible doit exister
        /// </summary>
        private static void Regle0496C(List<int> listeIdRessource, List<MessageEntity> messages, ref bool valide)
        {
            // A null list from the repository is treated the same as an empty result.
            if (listeIdRessource == null || listeIdRessource.Count == 0)
            {
                messages.Add(new MessageEntity("IXRARIX0496C"));
                valide = false;
            }
        }

        /// <summary>
        /// Tous les points d'entrée demandés doivent exister
        /// </summary>
        private static void Regle0406C(List<PointEntreeSystemeEntity> listePeEntree, List<PointEntreAutoriseEntity> listePEExistant, List<MessageEntity> messages, ref bool valide)
        {
            // If either list is null the rule passes without a message; otherwise two requested
            // and one found gives 2 != 1 and IXRARIX0406C.
            if (listePeEntree != null && listePEExistant != null && listePeEntree.Count != listePEExistant.Count)
            {
                messages.Add(new MessageEntity("IXRARIX0406C"));
                valide = false;
            }
        }

        /// <summary>
        /// Tous les groupes d'utilisateur doivent être trouvés
        /// </summary>
        private static void Regle0196C(List<int> listeIdGroupeOriginaux, List<int> listeIdGroupe, List<MessageEntity> messages, ref bool valide)
        {
            // Both lists must be non-null or the Count access throws. For example, claims 10, 10
            // and 20 give three ids; if the repository resolves two, the counts differ and
            // IXRARIX0196C is added.
            if (listeIdGroupeOriginaux.Count != listeIdGroupe.Count)
            {
                messages.Add(new MessageEntity("IXRARIX0196C"));
                valide = false;
            }
        }

        /// <summary>
        /// Toutes les clés système doivent être trouvées
        /// </summary>
        private static void Regle0498C(List<string> listeCleSysteme, List<int> listeIdPointEntree, List<MessageEntity> messages, ref bool valide)
        {
            // Compares the number of distinct keys with the number of entry-point ids found; the
            // values themselves are not matched.
            if (listeCleSysteme.Count != listeIdPointEntree.Count)
            {
                messages.Add(new MessageEntity("IXRARIX0498C"));
                valide = false;
            }
        }

        /// <summary>
        /// Tous les systèmes doivent être trouvés
        /// </summary>
        private static void Regle0029C(List<int> listeIdSystemeOriginaux, List<int> listeIdSysteme, List<MessageEntity> messages, ref bool valide)
        {
            // Distinct requested system ids against the ids the repository resolved; only the
            // sizes are compared.
            if (listeIdSystemeOriginaux.Count != listeIdSysteme.Count)
            {
                messages.Add(new MessageEntity("IXRARIX0029C"));
                valide = false;
            }
        }

        /// <summary>
        /// Tous les codes de type de point d'entrée doivent être trouvés
        /// </summary>
        private static void Regle0034C(List<string> listeCodeTypePTEOrigninaux, List<string> listeCodeTypePTE, List<MessageEntity> messages, ref bool valide)
        {
            // Distinct requested type codes against the codes the repository found; for [T, U]
            // requested and [T] found, 2 != 1 adds IXRARIX0034C.
            if (listeCodeTypePTEOrigninaux.Count != listeCodeTypePTE.Count)
            {
                messages.Add(new MessageEntity("IXRARIX0034C"));
                valide = false;
            }
        }
    }
}

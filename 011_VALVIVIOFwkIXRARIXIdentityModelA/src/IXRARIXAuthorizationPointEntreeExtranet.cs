/*
 * Decides whether an external caller may reach every entry point it names, where an entry point is
 * a system key, a system id and an entry-point type taken from a request header. The public method
 * builds its inputs from the header and the caller's claims and runs the validations in order. It
 * then walks the entry points upward through a level hierarchy: each pass asks the repository
 * which entry points the user may reach for the access type, adds them to a running total and
 * marks the matched originals, and any original still unmatched is rewritten to its parent key and
 * tried again. A ref flag shared across the recursion makes only the first pass load the
 * hierarchy. Every rule method adds a message code to a shared list and clears a shared ref flag;
 * none sets it back to true, so one failure holds to the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using Microsoft.VisualBasic.CompilerServices;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEExtranet;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Caching;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;
using PointEntree = VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader.PointEntree;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{
  internal class IXRARIXAuthorizationPointEntreeExtranet
  {
    /// <summary>
    /// Set once in the constructor and used for every lookup; it is the class's only source of
    /// data.
    /// </summary>
    private IXRARIXRepository mSecurityRepository;
    /// <summary>
    /// The switch in VerifierAccesUtilisateurPTE and the check in
    /// VerifierRestrictionAccesFonctionnalite compare typeAcces against these same literal values.
    /// </summary>
    private const string TypeAccesClient = "0";
    private const string TypeAccesReseau = "1";
    private const string TypeAccesGroupeDossierIntrm = "2";
    private const string TypeAccesClientGrpDossrInterm = "3";
    private const string TypeNonApplicable = "4";

    private IXRARIXRepository SecurityRepository
    {
      get
      {
        return this.mSecurityRepository;
      }
    }

    /// <summary>
    /// Each instance builds its own repository; nothing is passed in.
    /// </summary>
    public IXRARIXAuthorizationPointEntreeExtranet()
    {
      this.mSecurityRepository = (IXRARIXRepository) null;
      this.mSecurityRepository = new IXRARIXRepository();
    }

    /// <summary>
    /// Returns true only if every validation passes and the recursive walk sets indAutorise. A
    /// validation failure returns false and traces the message codes, while an exception is traced
    /// and rethrown. The application name from the claims is used as the code application for the
    /// rule checks and the repository grants. The nomPhysiqueApplicationAppelante parameter selects
    /// the calling application's rights and the treatment validations.
    /// </summary>
    public bool AutoriserAccesDossiersUtilisateurExterne(string nomPhysiqueApplicationAppelante, RessourceAttributesInfo targetRessource, ClaimsIdentity callerIdentity, PointEntreeCollection pteHeader)
    {
      bool accesAutorise;
      bool indAutorise = false;
      string codeUsager = string.Empty;
      List<PointEntreeSystemeEntity> pointsEntree = (List<PointEntreeSystemeEntity>) null;
      string nomPhysiqueApplication = string.Empty;
      string typeAcces = string.Empty;
      // True makes the first pass of the walk load the entry-point hierarchy. The walk sets it to
      // false so deeper levels reuse that list.
      bool indObtenirHierarchiePTE = true;
      try
      {
        Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel au 3.4.1", new object[0]);
        List<MessageEntity> messages = new List<MessageEntity>();
        // The user code comes from the identity name, and the entry points come from the header.
        // The application and access type come from claims; if a claim is missing its value stays
        // empty, and the unit rules in AppliquerValidations reject it.
        IXRARIXAuthorizationPointEntreeExtranet.AssemblerParamEntreeAutorisationAccesDossierUtilsExterne(pteHeader, callerIdentity, ref typeAcces, ref nomPhysiqueApplication, ref codeUsager, ref pointsEntree);
        if (!this.AppliquerValidations(targetRessource.NomPhysique, codeUsager, pointsEntree, nomPhysiqueApplication, typeAcces, nomPhysiqueApplicationAppelante, messages))
        {
          Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Erreur de validation. Message(s) d'erreur(s) : {0}", (object[]) new object[1]
          {
            (object) string.Join(",", Enumerable.ToArray<string>(Enumerable.Select<MessageEntity, string>((IEnumerable<MessageEntity>) messages, (Func<MessageEntity, string>) (msg => msg.IdMessage))))
          });
          accesAutorise = false;
        }
        else
        {
          // These are the rights rows of the calling application. An empty collection turns off
          // the partitioning check in the walk.
          DroitAccesApplicationEntityCollection applicationEntityCollection = this.mSecurityRepository.GetDroitAccesApplicationByNomPhysqApplc(nomPhysiqueApplicationAppelante);
          // Shared by every level of the recursion, so grants from a parent level add to those
          // from lower levels.
          List<PointEntreeSystemeEntity> pointEntreeList = new List<PointEntreeSystemeEntity>();
          // Left null here; the first pass fills it through the ref argument of
          // VerifierAccesUtilisateurPTE and passes it down to later levels.
          List<HierarchiePointEntreeEntity> hierarchiePointEntreeList = (List<HierarchiePointEntreeEntity>) null;
          // The same list is passed as both the originals and the current level. The walk changes
          // those original objects: it sets IndAutorise and may rewrite their key and type to a
          // parent's.
          this.ObtenirAutorisationPTERecursif_341(typeAcces, codeUsager, nomPhysiqueApplication, targetRessource, applicationEntityCollection, pointsEntree, pointsEntree, pointEntreeList, hierarchiePointEntreeList, ref indObtenirHierarchiePTE, ref indAutorise, messages);
          if (!indAutorise)
          {
            // Added only when the walk ends without a grant, after any messages the walk itself
            // recorded.
            messages.Add(new MessageEntity("IXRARIX0504C"));
            Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Messages d'erreurs : {0}", (object[]) new object[1]
            {
              (object) string.Join(",", Enumerable.ToArray<string>(Enumerable.Select<MessageEntity, string>((IEnumerable<MessageEntity>) messages, (Func<MessageEntity, string>) (msg => msg.IdMessage))))
            });
          }
          accesAutorise = indAutorise;
        }
      }
      catch (Exception ex)
      {
        // Stores the exception in the Visual Basic runtime error state before tracing; the bare
        // throw keeps the original stack trace.
        ProjectData.SetProjectError(ex);
        Tracing.Exception(MethodBase.GetCurrentMethod().Name, ex);
        throw;
      }
      return accesAutorise;
    }

    /// <summary>
    /// Checks a single entry point with no input validation and no functional-relationship check.
    /// The caller's application name is used both to load the rights and as the code application
    /// for grants. The entity passed in is changed in place, so its IndAutorise flag and possibly
    /// its key and type reflect the outcome.
    /// </summary>
    internal bool AutoriserAccesPointEntreeExtranet(string nomPhysiqueApplicationAppelante, string typeAcces, string codeUsager, PointEntreeSystemeEntity pointsEntree)
    {
      List<MessageEntity> messages = new List<MessageEntity>();
      bool indAutorise = false;
      // The one-item list is used as both originals and current level, just like the list in the
      // public method.
      List<PointEntreeSystemeEntity> pointsEntreeListe = new List<PointEntreeSystemeEntity>();
      pointsEntreeListe.Add(pointsEntree);
      DroitAccesApplicationEntityCollection applicationEntityCollection = this.mSecurityRepository.GetDroitAccesApplicationByNomPhysqApplc(nomPhysiqueApplicationAppelante);
      List<PointEntreeSystemeEntity> pointsEntreeAutorisationTotal = new List<PointEntreeSystemeEntity>();
      List<HierarchiePointEntreeEntity> hierarchiePointEntreeList = (List<HierarchiePointEntreeEntity>) null;
      bool indObtenirHierarchiePTE = true;
      this.ObtenirAutorisationPTERecursif(typeAcces, codeUsager, nomPhysiqueApplicationAppelante, applicationEntityCollection, pointsEntreeListe, pointsEntreeListe, pointsEntreeAutorisationTotal, hierarchiePointEntreeList, ref indObtenirHierarchiePTE, ref indAutorise, messages);
      if (!indAutorise)
        Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "IXRARIX0504C - L'utilisateur n'a pas accès aux points d'entrée", (object) nomPhysiqueApplicationAppelante);
      // This trace runs whatever the outcome, so on success it may log an empty message list.
      Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Messages d'erreurs : {0}", (object[]) new object[1]
      {
        (object) string.Join(",", Enumerable.ToArray<string>(Enumerable.Select<MessageEntity, string>((IEnumerable<MessageEntity>) messages, (Func<MessageEntity, string>) (msg => msg.IdMessage))))
      });
      return indAutorise;
    }

    /// <summary>
    /// Runs three stages and stops at the first failure. It first checks for a non-empty list, then
    /// the unit rules, which need no repository, and only then the treatment rules, which query the
    /// repository. The query therefore never runs on input that is empty or malformed.
    /// </summary>
    private bool AppliquerValidations(string targetRessource, string codeUsager, List<PointEntreeSystemeEntity> pointsEntree, string codeApplication, string typeAcces, string nomPhysiqueApplication, List<MessageEntity> messages)
    {
      if (pointsEntree == null || pointsEntree.Count == 0)
      {
        Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Aucun point d'entrée.", new object[0]);
        return false;
      }
      if (!IXRARIXAuthorizationPointEntreeExtranet.AppliquerValidationsUnitairesAutorisationAccesDossierUtilsExterne(typeAcces, codeApplication, codeUsager, targetRessource, pointsEntree, messages))
      {
        Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Les validations unitaires ont échouées.", new object[0]);
        return false;
      }
      if (this.AppliquerValidationsTraitementAutorisationAccesDossierUtilsExterne(typeAcces, nomPhysiqueApplication, targetRessource, pointsEntree, messages))
        return true;
      Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Les validations de traitement ont échouées.", new object[0]);
      return false;
    }

    /// <summary>
    /// Asks the repository which of the requested entry points exist and compares counts through
    /// Regle0406C. The walk calls this at every level, so parent keys must also exist.
    /// </summary>
    private bool AppliquerValidationsPresenceDossier(List<PointEntreeSystemeEntity> pointsEntree, List<MessageEntity> messages)
    {
      bool valide = true;
      List<PointEntreAutoriseEntity> pteSystemeExistant = this.SecurityRepository.GetPTESystemeExistant(pointsEntree);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0406C(pointsEntree, pteSystemeExistant, messages, ref valide);
      return valide;
    }

    /// <summary>
    /// The rights collection is assumed non-empty here; both walk methods skip this call when it
    /// has no rows.
    /// </summary>
    private bool AppliquerValidationCloisonnementApplcPTE(List<PointEntreeSystemeEntity> pointsEntree, DroitAccesApplicationEntityCollection listeDroitAccesApplc, List<MessageEntity> messages)
    {
      bool valide = true;
      IXRARIXAuthorizationPointEntreeExtranet.Regle0500C(pointsEntree, listeDroitAccesApplc, messages, ref valide);
      return valide;
    }

    /// <summary>
    /// Reduces the entry points to distinct keys, ids and types, and asks the repository which of
    /// them it knows. A count mismatch means a requested value is unknown. For example, ("A",1,"X")
    /// and ("B",1,"X") give keys [A,B], ids [1] and types [X]; if only key A is known, Regle0498C
    /// compares 2 with 1 and fails.
    /// </summary>
    private bool AppliquerValidationsTraitementAutorisationAccesDossierUtilsExterne(string typeAcces, string nomPhysiqueApplication, string targetRessource, List<PointEntreeSystemeEntity> pointsEntree, List<MessageEntity> messages)
    {
      bool valide = true;
      List<string> listeCleSysteme = new List<string>();
      List<int> listeIdSysteme = new List<int>();
      List<string> listeCodeTypePTE = new List<string>();
      foreach (PointEntreeSystemeEntity pointEntree in pointsEntree)
      {
        if (!listeCleSysteme.Contains(pointEntree.CleSysteme))
          listeCleSysteme.Add(pointEntree.CleSysteme);
        if (!listeIdSysteme.Contains(pointEntree.IdSysteme))
          listeIdSysteme.Add(pointEntree.IdSysteme);
        if (!listeCodeTypePTE.Contains(pointEntree.CodeTypePointEntree))
          listeCodeTypePTE.Add(pointEntree.CodeTypePointEntree);
      }
      EntitesValidationEntity validationAutorisationPteExterne = this.SecurityRepository.GetEntitesValidationAutorisationPTEExterne(typeAcces, nomPhysiqueApplication, targetRessource, listeCleSysteme, listeIdSysteme, listeCodeTypePTE);
      // All six rules run even after one fails, so the message list collects every failed rule.
      IXRARIXAuthorizationPointEntreeExtranet.Regle0172C(validationAutorisationPteExterne.TypeAcces, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0497C(validationAutorisationPteExterne.CodeApplication, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0496C(validationAutorisationPteExterne.ListeIdRessource, validationAutorisationPteExterne.ListeIdRessource, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0498C(listeCleSysteme, validationAutorisationPteExterne.ListeCleSysteme, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0029C(listeIdSysteme, validationAutorisationPteExterne.ListeIdSysteme, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0034C(listeCodeTypePTE, validationAutorisationPteExterne.ListeCodeTypePTE, messages, ref valide);
      return valide;
    }

    /// <summary>
    /// Same traversal as ObtenirAutorisationPTERecursif_341 but without the functional relationship
    /// check. Each variant recurses into itself, so the restriction in the _341 variant applies
    /// at whichever level authorizes everything.
    /// </summary>
    private void ObtenirAutorisationPTERecursif(string typeAcces, string codeUsager, string codeApplication, DroitAccesApplicationEntityCollection listeDroitAccesApplc, List<PointEntreeSystemeEntity> pointsEntreeOriginaux, List<PointEntreeSystemeEntity> pointsEntree, List<PointEntreeSystemeEntity> pointsEntreeAutorisationTotal, List<HierarchiePointEntreeEntity> listeHierarchiePTE, ref bool indObtenirHierarchiePTE, ref bool indAutorise, List<MessageEntity> messages)
    {
      List<PointEntreeSystemeEntity> pointsEntreeNonAutorises = (List<PointEntreeSystemeEntity>) null;
      List<PointEntreeSystemeEntity> pointsEntreeAutorisation = (List<PointEntreeSystemeEntity>) null;
      // If the requested keys do not all exist at this level, the walk stops and indAutorise keeps
      // its current value.
      if (!this.AppliquerValidationsPresenceDossier(pointsEntree, messages))
        return;
      bool valide;
      bool presenceCloisonnement;
      // With no rights rows the partitioning check is skipped, and the repository is told no
      // partitioning is in force.
      if (listeDroitAccesApplc.Count == 0)
      {
        valide = true;
        presenceCloisonnement = false;
      }
      else
      {
        valide = this.AppliquerValidationCloisonnementApplcPTE(pointsEntree, listeDroitAccesApplc, messages);
        presenceCloisonnement = true;
      }
      if (!valide)
        return;
      Tracing.Information(MethodBase.GetCurrentMethod().Name, "Présence de cloisonnement.", new object[0]);
      // Only the first call passes true and a ref to the shared hierarchy. Later calls pass a
      // discarded variable, so the list loaded on the first pass is never replaced.
      if (indObtenirHierarchiePTE)
      {
        this.VerifierAccesUtilisateurPTE(typeAcces, codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, true, presenceCloisonnement, ref listeHierarchiePTE);
        indObtenirHierarchiePTE = false;
      }
      else
      {
        List<HierarchiePointEntreeEntity> hierarchieNonUtilisee = (List<HierarchiePointEntreeEntity>) null;
        this.VerifierAccesUtilisateurPTE(typeAcces, codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, false, presenceCloisonnement, ref hierarchieNonUtilisee);
      }
      if (pointsEntreeAutorisation != null && pointsEntreeAutorisation.Count > 0)
        pointsEntreeAutorisationTotal.AddRange((IEnumerable<PointEntreeSystemeEntity>) pointsEntreeAutorisation);
      // Each original found in the running total is marked IndAutorise, and this returns true only
      // when every original matches. Originals rewritten to a parent key can match a grant found
      // at that parent level.
      if (this.AppliquerVerificationAutorisationPTEExtranet(pointsEntreeOriginaux, pointsEntreeAutorisationTotal))
      {
        indAutorise = true;
      }
      else
      {
        // Without a hierarchy there is no parent to try, so the walk ends unauthorized.
        if (listeHierarchiePTE == null)
          return;
        Tracing.Information(MethodBase.GetCurrentMethod().Name, "Gestion de la hiérarchie des points d'entrée.", new object[0]);
        // Only entries whose matching original is not yet flagged IndAutorise climb a level;
        // entries granted in an earlier pass keep their flag because the originals are mutated in place.
        pointsEntreeNonAutorises = pointsEntree.FindAll((Predicate<PointEntreeSystemeEntity>) (pteRecherche => !pointsEntreeOriginaux.Exists((Predicate<PointEntreeSystemeEntity>) (pteOriginal => pteOriginal.IndAutorise && Operators.CompareString(pteOriginal.CleSysteme, pteRecherche.CleSysteme, false) == 0 && Operators.CompareString(pteOriginal.CodeTypePointEntree, pteRecherche.CodeTypePointEntree, false) == 0 && pteOriginal.IdSysteme == pteRecherche.IdSysteme))));
        // Builds the parent entry points and rewrites the matching originals to them in the same
        // step.
        List<PointEntreeSystemeEntity> superieurListe = this.ObtenirListePTESuperieur(pointsEntreeNonAutorises, listeHierarchiePTE, pointsEntreeOriginaux);
        // An empty list ends the recursion, which happens at level 1 or when no key has the
        // delimiter. Each pass removes one key segment and lowers the level by one, so the walk
        // always stops.
        if (superieurListe.Count <= 0)
          return;
        this.ObtenirAutorisationPTERecursif(typeAcces, codeUsager, codeApplication, listeDroitAccesApplc, pointsEntreeOriginaux, superieurListe, pointsEntreeAutorisationTotal, listeHierarchiePTE, ref indObtenirHierarchiePTE, ref indAutorise, messages);
      }
    }

    /// <summary>
    /// Identical to ObtenirAutorisationPTERecursif except when every original is granted. In that
    /// case indAutorise takes the result of VerifierRestrictionAccesFonctionnalite, so a full grant
    /// can still end as false.
    /// </summary>
    private void ObtenirAutorisationPTERecursif_341(string typeAcces, string codeUsager, string codeApplication, RessourceAttributesInfo ressource, DroitAccesApplicationEntityCollection listeDroitAccesApplc, List<PointEntreeSystemeEntity> pointsEntreeOriginaux, List<PointEntreeSystemeEntity> pointsEntree, List<PointEntreeSystemeEntity> pointsEntreeAutorisationTotal, List<HierarchiePointEntreeEntity> listeHierarchiePTE, ref bool indObtenirHierarchiePTE, ref bool indAutorise, List<MessageEntity> messages)
    {
      List<PointEntreeSystemeEntity> pointsEntreeNonAutorises = (List<PointEntreeSystemeEntity>) null;
      List<PointEntreeSystemeEntity> pointsEntreeAutorisation = (List<PointEntreeSystemeEntity>) null;
      if (!this.AppliquerValidationsPresenceDossier(pointsEntree, messages))
        return;
      bool valide;
      bool presenceCloisonnement;
      if (listeDroitAccesApplc.Count == 0)
      {
        valide = true;
        presenceCloisonnement = false;
      }
      else
      {
        valide = this.AppliquerValidationCloisonnementApplcPTE(pointsEntree, listeDroitAccesApplc, messages);
        presenceCloisonnement = true;
      }
      if (!valide)
        return;
      Tracing.Information(MethodBase.GetCurrentMethod().Name, "Présence de cloisonnement.", new object[0]);
      if (indObtenirHierarchiePTE)
      {
        this.VerifierAccesUtilisateurPTE(typeAcces, codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, true, presenceCloisonnement, ref listeHierarchiePTE);
        indObtenirHierarchiePTE = false;
      }
      else
      {
        List<HierarchiePointEntreeEntity> hierarchieNonUtilisee = (List<HierarchiePointEntreeEntity>) null;
        this.VerifierAccesUtilisateurPTE(typeAcces, codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, false, presenceCloisonnement, ref hierarchieNonUtilisee);
      }
      if (pointsEntreeAutorisation != null && pointsEntreeAutorisation.Count > 0)
        pointsEntreeAutorisationTotal.AddRange((IEnumerable<PointEntreeSystemeEntity>) pointsEntreeAutorisation);
      if (this.AppliquerVerificationAutorisationPTEExtranet(pointsEntreeOriginaux, pointsEntreeAutorisationTotal))
      {
        // This ends the walk: a false result here does not lead to a climb through the hierarchy.
        indAutorise = this.VerifierRestrictionAccesFonctionnalite(typeAcces, codeUsager, pointsEntreeAutorisationTotal, ressource);
      }
      else
      {
        if (listeHierarchiePTE == null)
          return;
        Tracing.Information(MethodBase.GetCurrentMethod().Name, "Gestion de la hiérarchie des points d'entrée.", new object[0]);
        pointsEntreeNonAutorises = pointsEntree.FindAll((Predicate<PointEntreeSystemeEntity>) (pteRecherche => !pointsEntreeOriginaux.Exists((Predicate<PointEntreeSystemeEntity>) (pteOriginal => pteOriginal.IndAutorise && Operators.CompareString(pteOriginal.CleSysteme, pteRecherche.CleSysteme, false) == 0 && Operators.CompareString(pteOriginal.CodeTypePointEntree, pteRecherche.CodeTypePointEntree, false) == 0 && pteOriginal.IdSysteme == pteRecherche.IdSysteme))));
        List<PointEntreeSystemeEntity> superieurListe = this.ObtenirListePTESuperieur(pointsEntreeNonAutorises, listeHierarchiePTE, pointsEntreeOriginaux);
        if (superieurListe.Count <= 0)
          return;
        // Later levels go through this same variant, so a grant reached by climbing the
        // hierarchy is also checked by VerifierRestrictionAccesFonctionnalite.
        this.ObtenirAutorisationPTERecursif_341(typeAcces, codeUsager, codeApplication, ressource, listeDroitAccesApplc, pointsEntreeOriginaux, superieurListe, pointsEntreeAutorisationTotal, listeHierarchiePTE, ref indObtenirHierarchiePTE, ref indAutorise, messages);
      }
    }

    /// <summary>
    /// For each unmatched entry, finds its hierarchy row by type and system id, then finds the row
    /// one level up in the same system. It cuts the key at its last delimiter. For example, key
    /// "100-20" with type T2 at level 2 and delimiter '-', where T1 is level 1 in the same system,
    /// gives parent ("100", T1). The matching original is rewritten to ("100", T1) so the next
    /// grant check can match it.
    /// </summary>
    private List<PointEntreeSystemeEntity> ObtenirListePTESuperieur(List<PointEntreeSystemeEntity> pointsEntreeNonAutorises, List<HierarchiePointEntreeEntity> listeHierarchiePTE, List<PointEntreeSystemeEntity> pointEntreeOrigninaux)
    {
      List<PointEntreeSystemeEntity> pointsEntreeSuperieurs = new List<PointEntreeSystemeEntity>();
      PointEntreeSystemeEntity pteSuperieur = (PointEntreeSystemeEntity) null;
      PointEntreeSystemeEntity pteOriginal = (PointEntreeSystemeEntity) null;
      foreach (PointEntreeSystemeEntity pointEntreeNonAutorise in pointsEntreeNonAutorises)
      {
        PointEntreeSystemeEntity pteSysteme = pointEntreeNonAutorise;
        HierarchiePointEntreeEntity hierarchieActuelle = listeHierarchiePTE.Find((Predicate<HierarchiePointEntreeEntity>) (rechercheHierarchie =>
        {
          if (Operators.CompareString(rechercheHierarchie.CodeTypePTE, pteSysteme.CodeTypePointEntree, false) == 0)
            return rechercheHierarchie.IdSysteme == pteSysteme.IdSysteme;
          return false;
        }));
        // A missing row or level 1 gives no parent, so that entry drops out of the next pass.
        if (hierarchieActuelle != null && hierarchieActuelle.CodeNiveau > 1)
        {
          HierarchiePointEntreeEntity hierarchieEnFonction = listeHierarchiePTE.Find((Predicate<HierarchiePointEntreeEntity>) (rechercheHierarchie =>
          {
            if (rechercheHierarchie.IdSysteme == pteSysteme.IdSysteme)
              return rechercheHierarchie.CodeNiveau == checked (hierarchieActuelle.CodeNiveau - 1);
            return false;
          }));
          if (hierarchieEnFonction != null && pteSysteme.CleSysteme.LastIndexOf(Convert.ToChar(hierarchieActuelle.Delimiteur)) != -1)
          {
            pteSuperieur = new PointEntreeSystemeEntity();
            pteSuperieur.IdSysteme = pteSysteme.IdSysteme;
            pteSuperieur.CodeTypePointEntree = hierarchieEnFonction.CodeTypePTE;
            // Only the last segment is removed, so a key with several delimiters climbs one level
            // per pass.
            pteSuperieur.CleSysteme = pteSysteme.CleSysteme.Substring(0, pteSysteme.CleSysteme.LastIndexOf(Convert.ToChar(hierarchieActuelle.Delimiteur)));
            pointsEntreeSuperieurs.Add(pteSuperieur);
            // On the first pass the current list is the originals list, so this finds the same
            // object. On later passes the current entries are new objects, and the originals were
            // already rewritten to match them.
            pteOriginal = pointEntreeOrigninaux.Find((Predicate<PointEntreeSystemeEntity>) (pteRecherche => Operators.CompareString(pteRecherche.CleSysteme, pteSysteme.CleSysteme, false) == 0 && Operators.CompareString(pteRecherche.CodeTypePointEntree, pteSysteme.CodeTypePointEntree, false) == 0 && pteRecherche.IdSysteme == pteSysteme.IdSysteme));
            pteOriginal.CleSysteme = pteSuperieur.CleSysteme;
            pteOriginal.CodeTypePointEntree = pteSuperieur.CodeTypePointEntree;
          }
        }
      }
      return pointsEntreeSuperieurs;
    }

    /// <summary>
    /// Runs every rule, even after one fails, so all message codes are collected. A null or empty
    /// list clears valide without adding a message.
    /// </summary>
    private static bool AppliquerValidationsUnitairesAutorisationAccesDossierUtilsExterne(string typeAcces, string nomPhysiqueApplication, string codeUsager, string targetRessource, List<PointEntreeSystemeEntity> pointsEntree, List<MessageEntity> messages)
    {
      bool valide = true;
      IXRARIXAuthorizationPointEntreeExtranet.Regle0169C(typeAcces, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0241C(nomPhysiqueApplication, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0252C(codeUsager, messages, ref valide);
      IXRARIXAuthorizationPointEntreeExtranet.Regle0494C(targetRessource, messages, ref valide);
      if (pointsEntree == null || pointsEntree.Count == 0)
        valide = false;
      if (pointsEntree != null)
      {
        foreach (PointEntreeSystemeEntity pointEntree in pointsEntree)
        {
          IXRARIXAuthorizationPointEntreeExtranet.Regle0495C(pointEntree.CleSysteme, messages, ref valide);
          IXRARIXAuthorizationPointEntreeExtranet.Regle0063C(pointEntree.CodeTypePointEntree, messages, ref valide);
        }
      }
      return valide;
    }

    private static void AssemblerParamEntreeAutorisationAccesDossierUtilsExterne(PointEntreeCollection listePTEHeader, ClaimsIdentity callerIdentity, ref string typeAcces, ref string nomPhysiqueApplication, ref string codeUsager, ref List<PointEntreeSystemeEntity> pointsEntree)
    {
      PointEntreeSystemeEntity pointEntreeSysteme = (PointEntreeSystemeEntity) null;
      // The identity's Name is the user code; an empty name is rejected later by Regle0252C.
      codeUsager = callerIdentity.Name;
      pointsEntree = new List<PointEntreeSystemeEntity>();
      if (listePTEHeader != null)
      {
        // A null header leaves the list empty, and AppliquerValidations rejects an empty list
        // before any query.
        foreach (PointEntree pointEntree in listePTEHeader)
        {
          pointEntreeSysteme = new PointEntreeSystemeEntity();
          pointEntreeSysteme.CleSysteme = pointEntree.CleSysteme;
          pointEntreeSysteme.IdSysteme = Convert.ToInt32(pointEntree.IdSysteme, (IFormatProvider) CultureInfo.InvariantCulture);
          pointEntreeSysteme.CodeTypePointEntree = pointEntree.TypePointEntree;
          pointsEntree.Add(pointEntreeSysteme);
        }
      }
      // When several claims of this type exist, the value of the first one is used.
      if (Enumerable.Count<Claim>((IEnumerable<Claim>) callerIdentity.Claims, (Func<Claim, bool>) (x => Operators.CompareString(x.Type, "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/application", false) == 0)) > 0)
        nomPhysiqueApplication = Enumerable.First<Claim>((IEnumerable<Claim>) callerIdentity.Claims, (Func<Claim, bool>) (x => Operators.CompareString(x.Type, "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/application", false) == 0)).Value;
      // If there is no access-type claim, typeAcces keeps its empty value, which Regle0169C
      // rejects.
      if (Enumerable.Count<Claim>((IEnumerable<Claim>) callerIdentity.Claims, (Func<Claim, bool>) (x => Operators.CompareString(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/TypeAccesPE", false) == 0)) <= 0)
        return;
      typeAcces = Enumerable.First<Claim>((IEnumerable<Claim>) callerIdentity.Claims, (Func<Claim, bool>) (x => Operators.CompareString(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/TypeAccesPE", false) == 0)).Value;
    }

    /// <summary>
    /// Forwards to the repository query that matches the access type. A value outside "0" to "4"
    /// matches no case and leaves pointsEntreeAutorisation null, so nothing is granted at this
    /// level.
    /// </summary>
    private void VerifierAccesUtilisateurPTE(string typeAcces, string codeUsager, string codeApplication, List<PointEntreeSystemeEntity> pointsEntree, ref List<PointEntreeSystemeEntity> pointsEntreeAutorisation, bool indObtenirHierarchie, bool indPresenceCloisonnement, ref List<HierarchiePointEntreeEntity> listeHierarchiePTE)
    {
      Tracing.Information(MethodBase.GetCurrentMethod().Name, "Type d'accès {0}", new object[1]
      {
        (object) typeAcces
      });
      switch (typeAcces)
      {
        case "0":
          this.SecurityRepository.GetPTEAutoriseAccesClient(codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, indObtenirHierarchie, indPresenceCloisonnement, ref listeHierarchiePTE);
          break;
        case "1":
          this.SecurityRepository.GetPTEAutoriseAccesReseau(codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, indObtenirHierarchie, indPresenceCloisonnement, ref listeHierarchiePTE);
          break;
        case "2":
          this.SecurityRepository.GetPTEAutoriseAccesGroupeDossierIntrm(codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, indObtenirHierarchie, indPresenceCloisonnement, ref listeHierarchiePTE);
          break;
        case "3":
          this.SecurityRepository.GetPTEAutoriseAccesClientEtGrpDossrIntrm(codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, indObtenirHierarchie, indPresenceCloisonnement, ref listeHierarchiePTE);
          break;
        case "4":
          this.SecurityRepository.GetPTEAutoriseAccesClientGrpDossrIntrmEtReseau(codeUsager, codeApplication, pointsEntree, ref pointsEntreeAutorisation, indObtenirHierarchie, indPresenceCloisonnement, ref listeHierarchiePTE);
          break;
      }
    }

    /// <summary>
    /// Marks IndAutorise on each entry point that has a grant with the same key, type and id, but
    /// never clears the flag on a miss. A miss still makes the result false, and an empty input
    /// list returns true.
    /// </summary>
    private bool AppliquerVerificationAutorisationPTEExtranet(List<PointEntreeSystemeEntity> pointsEntree, List<PointEntreeSystemeEntity> pointsEntreeAutorisation)
    {
      bool tousAutorises = true;
      foreach (PointEntreeSystemeEntity pointEntree in pointsEntree)
      {
        PointEntreeSystemeEntity pteSysteme = pointEntree;
        if (pointsEntreeAutorisation.Find((Predicate<PointEntreeSystemeEntity>) (pteRecherche =>
        {
          if (Operators.CompareString(pteRecherche.CleSysteme, pteSysteme.CleSysteme, false) == 0 && Operators.CompareString(pteRecherche.CodeTypePointEntree, pteSysteme.CodeTypePointEntree, false) == 0)
            return pteRecherche.IdSysteme == pteSysteme.IdSysteme;
          return false;
        })) != null)
        {
          Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation réussi sur le point d'entrée (clé système:={0}{1}code type de point d'entrée:={2}{3}Identifiant système:={4}).", new object[5]
          {
            (object) pteSysteme.CleSysteme,
            (object) Environment.NewLine,
            (object) pteSysteme.CodeTypePointEntree,
            (object) Environment.NewLine,
            (object) pteSysteme.IdSysteme.ToString()
          });
          pteSysteme.IndAutorise = true;
        }
        else
        {
          Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Autorisation refusé sur le point d'entrée (clé système:={0}{1}code type de point d'entrée:={2}{3}Identifiant système:={4}).", new object[5]
          {
            (object) pteSysteme.CleSysteme,
            (object) Environment.NewLine,
            (object) pteSysteme.CodeTypePointEntree,
            (object) Environment.NewLine,
            (object) pteSysteme.IdSysteme.ToString()
          });
          tousAutorises = false;
        }
      }
      return tousAutorises;
    }

    /// <summary>
    /// Only access types "2" and "3" are restricted; any other value returns true. The repository
    /// fills the resource's activity data through the ref argument. If the resource requires an
    /// owner relation, one shared-relation query decides the result. Otherwise the user's typed
    /// relations must pass first, and only then are the entry points' typed relations checked.
    /// </summary>
    private bool VerifierRestrictionAccesFonctionnalite(string typeAcces, string codeUsager, List<PointEntreeSystemeEntity> pointsEntreeAutorisees, RessourceAttributesInfo ressource)
    {
      bool indTypeRelationAutorisee = true;
      Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel au 3.4.11.", new object[0]);
      if (Operators.CompareString(typeAcces, "2", false) == 0 || Operators.CompareString(typeAcces, "3", false) == 0)
      {
        this.SecurityRepository.GetTypesActivitesByNomPhysiqueRessource(ref ressource);
        Tracing.Information(MethodBase.GetCurrentMethod().Name, "Propriétaire : {0}", new object[1]
        {
          (object) ressource.IndRequiertRelationProprietaire.ToString()
        });
        if (ressource.IndRequiertRelationProprietaire)
        {
          indTypeRelationAutorisee = this.SecurityRepository.GetTypesRelationsPartagees(codeUsager, pointsEntreeAutorisees);
        }
        else
        {
          indTypeRelationAutorisee = this.SecurityRepository.GetTypesRelationsTypeesByCodeUsager(codeUsager, ressource);
          Tracing.Information(MethodBase.GetCurrentMethod().Name, "Partagée ou typée pour l'usager : {0}", new object[1]
          {
            (object) indTypeRelationAutorisee.ToString()
          });
          if (indTypeRelationAutorisee)
          {
            indTypeRelationAutorisee = this.SecurityRepository.GetTypesRelationsTypeesByListePointsEntree(codeUsager, pointsEntreeAutorisees, ressource);
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Partagée ou typée pour les points d'entrée : {0}", new object[1]
            {
              (object) indTypeRelationAutorisee.ToString()
            });
          }
        }
      }
      return indTypeRelationAutorisee;
    }

    /// <summary>
    /// Rejects a null or empty system key on an entry point.
    /// </summary>
    private static void Regle0495C(string cleSysteme, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(cleSysteme))
        return;
      messages.Add(new MessageEntity("IXRARIX0495C"));
      valide = false;
    }

    /// <summary>
    /// Rejects a null or empty entry-point type.
    /// </summary>
    private static void Regle0063C(string codeTypePointEntree, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(codeTypePointEntree))
        return;
      messages.Add(new MessageEntity("IXRARIX0063C"));
      valide = false;
    }

    /// <summary>
    /// Fails when the repository returns no matching access type.
    /// </summary>
    private static void Regle0172C(string typeAcces, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(typeAcces))
        return;
      messages.Add(new MessageEntity("IXRARIX0172C"));
      valide = false;
    }

    /// <summary>
    /// Fails when the repository returns no matching application code.
    /// </summary>
    private static void Regle0497C(string codeApplication, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(codeApplication))
        return;
      messages.Add(new MessageEntity("IXRARIX0497C"));
      valide = false;
    }

    /// <summary>
    /// Fails when the second list is null or the first list is empty.
    /// </summary>
    private static void Regle0496C(List<int> listeNomPhysqRessrc, List<int> listeIdRessource, List<MessageEntity> messages, ref bool valide)
    {
      if (listeIdRessource != null && listeNomPhysqRessrc.Count != 0)
        return;
      messages.Add(new MessageEntity("IXRARIX0496C"));
      valide = false;
    }

    /// <summary>
    /// Compares counts only: the distinct requested keys against the keys the repository found.
    /// </summary>
    private static void Regle0498C(List<string> listeCleSystemeRecherche, List<string> listeCleSysteme, List<MessageEntity> messages, ref bool valide)
    {
      if (listeCleSystemeRecherche.Count == listeCleSysteme.Count)
        return;
      messages.Add(new MessageEntity("IXRARIX0498C"));
      valide = false;
    }

    /// <summary>
    /// Compares counts only: the distinct requested system ids against those found.
    /// </summary>
    private static void Regle0029C(List<int> listeIdSystemeOriginaux, List<int> listeIdSysteme, List<MessageEntity> messages, ref bool valide)
    {
      if (listeIdSystemeOriginaux.Count == listeIdSysteme.Count)
        return;
      messages.Add(new MessageEntity("IXRARIX0029C"));
      valide = false;
    }

    /// <summary>
    /// Compares counts only: the distinct requested types against those found.
    /// </summary>
    private static void Regle0034C(List<string> listeCodeTypePTEOrigninaux, List<string> listeCodeTypePTE, List<MessageEntity> messages, ref bool valide)
    {
      if (listeCodeTypePTEOrigninaux.Count == listeCodeTypePTE.Count)
        return;
      messages.Add(new MessageEntity("IXRARIX0034C"));
      valide = false;
    }

    /// <summary>
    /// Rejects an empty access type taken from the claims.
    /// </summary>
    private static void Regle0169C(string typeAcces, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(typeAcces))
        return;
      messages.Add(new MessageEntity("IXRARIX0169C"));
      valide = false;
    }

    /// <summary>
    /// Rejects an empty application name taken from the claims.
    /// </summary>
    private static void Regle0241C(string nomPhyiqueApplication, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(nomPhyiqueApplication))
        return;
      messages.Add(new MessageEntity("IXRARIX0241C"));
      valide = false;
    }

    /// <summary>
    /// Rejects an empty user code taken from the identity name.
    /// </summary>
    private static void Regle0252C(string codeUsager, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(codeUsager))
        return;
      messages.Add(new MessageEntity("IXRARIX0252C"));
      valide = false;
    }

    /// <summary>
    /// Rejects an empty physical name for the target resource.
    /// </summary>
    private static void Regle0494C(string targetRessource, List<MessageEntity> messages, ref bool valide)
    {
      if (!string.IsNullOrEmpty(targetRessource))
        return;
      valide = false;
      messages.Add(new MessageEntity("IXRARIX0494C"));
    }

    /// <summary>
    /// Passes when either list is null. Otherwise it fails when fewer or more entry points exist
    /// than were requested, for example 3 requested and 2 found.
    /// </summary>
    private static void Regle0406C(List<PointEntreeSystemeEntity> listePTE, List<PointEntreAutoriseEntity> listePTEExistant, List<MessageEntity> messages, ref bool valide)
    {
      if (listePTE == null || listePTEExistant == null || listePTE.Count == listePTEExistant.Count)
        return;
      messages.Add(new MessageEntity("IXRARIX0406C"));
      valide = false;
    }

    /// <summary>
    /// Each entry point must have a rights row for its system id and type. The loop checks all of
    /// them, but only one message is added however many are missing.
    /// </summary>
    private static void Regle0500C(List<PointEntreeSystemeEntity> listePTE, DroitAccesApplicationEntityCollection listeDroitAccesApplc, List<MessageEntity> messages, ref bool valide)
    {
      bool tousPresents = true;
      foreach (PointEntreeSystemeEntity pointEntree in listePTE)
      {
        if (listeDroitAccesApplc.GetByIdSystemeAndCodeTypePTE(pointEntree.IdSysteme, pointEntree.CodeTypePointEntree) == null)
          tousPresents = false;
      }
      if (tousPresents)
        return;
      messages.Add(new MessageEntity("IXRARIX0500C"));
      valide = false;
    }
  }
}
